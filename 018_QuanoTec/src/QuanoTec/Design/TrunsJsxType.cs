/*
 * Lists three targets of one conversion, VueProp, XcxProp and InnerText, numbered 0 to 2.
 */
namespace QuanoTec.Design
{
    public enum TrunsJsxType
    {
        VueProp,
        XcxProp,
        InnerText
    }
}
