/*
 * Two calculation operand kinds: Field is 0 and Constant is 1.
 */
namespace QuanoTec.Sys.Model
{
    public enum ColumnCalcType
    {
        Field,

        Constant,
    }
}
