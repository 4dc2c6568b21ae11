/*
 * Grid column content kinds, from Text at 0 to ButtonOp at 5.
 */
namespace QuanoTec.Sys.Core
{
    public enum DrawingGridColumnType
    {
        Text,

        Image,

        File,

        Picklist,

        TextArea,

        ButtonOp
    }
}
