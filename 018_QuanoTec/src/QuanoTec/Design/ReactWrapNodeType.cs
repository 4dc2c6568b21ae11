/*
 * Names loop and conditional wrapper node kinds, and how a scoped variable is bound.
 */
namespace QuanoTec.Design
{
    public enum ReactWrapNodeType
    {
        None,
        For,
        If,
        ElseIf,
        Else
    }
    public enum ScopeVariableType
    {
        Common,
        ForItem,
        ForIndex
    }
}
