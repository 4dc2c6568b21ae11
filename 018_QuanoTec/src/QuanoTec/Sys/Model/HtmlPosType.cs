/*
 * After Text 0 and Field 1, each Open marker is even and its Close is the next odd value, from
 * TableOpen 2 to CusControlClose 17.
 */
namespace QuanoTec.Sys.Model
{
    public enum HtmlPosType
    {
        Text,

        Field,

        TableOpen,

        TableClose,

        THeadOpen,

        THeadClose,

        TBodyOpen,

        TBodyClose,

        TFootOpen,

        TFootClose,

        SelectOpen,

        SelectClose,

        TextareaOpen,

        TextareaClose,

        VDataOpen,

        VDataClose,

        CusControlOpen,

        CusControlClose,

    }
}
