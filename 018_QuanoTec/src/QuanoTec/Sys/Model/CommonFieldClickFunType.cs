/*
 * NA is 0, then UseExistMethod 1 and CreateNewMethod 2.
 */
namespace QuanoTec.Sys.Model
{
    public enum CommonFieldClickFunType
    {
        NA,

        UseExistMethod,

        CreateNewMethod
    }
}
