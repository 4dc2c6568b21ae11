/*
 * Four calculation item kinds, from Field 0 to NotFoundField 3.
 */
namespace QuanoTec.Sys.Model
{
    public enum ColumnCalcItemType
    {
        Field,

        Constant,

        Operator,

        NotFoundField
    }
}
