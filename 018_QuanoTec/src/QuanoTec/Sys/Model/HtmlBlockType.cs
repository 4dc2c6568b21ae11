/*
 * Eleven block kinds, Text 0 through CusControl 10, numbered in declaration order.
 */
namespace QuanoTec.Sys.Model
{
    public enum HtmlBlockType
    {
        Text,

        Field,

        Table,

        DataTable,

        THead,

        TBody,

        TFoot,

        Select,

        Textarea,

        VData,

        CusControl
    }
}
