/*
 * Three states; None is 0, so an unset value is neither Yes nor No.
 */
namespace QuanoTec.Sys.Model
{
    public enum DefaultYesNo
    {
        None,
        Yes,
        No
    }
}
