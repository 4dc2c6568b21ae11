/*
 * Three generated content kinds: Form 0, Report 1 and Frontface 2.
 */
namespace QuanoTec.Sys.Core
{
    public enum GenCodeContentType
    {
        Form,
        Report,

        Frontface
    }
}
