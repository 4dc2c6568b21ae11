/*
 * None 0, Design 1 and TableDesign 2.
 */
namespace QuanoTec.Sys.Model
{
    public enum ConnectorCatagoryType
    {
        None,

        Design,

        TableDesign
    }
}
