/*
 * Four software kinds, from StandAlone (0, the default) to SaaSMES (3).
 */
namespace QuanoTec.Sys.Global
{
    public enum SoftType
    {
        StandAlone,

        NetWork,

        Platform,

        SaaSMES
    }
}
