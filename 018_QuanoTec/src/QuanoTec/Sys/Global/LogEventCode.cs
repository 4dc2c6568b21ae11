/*
 * Holds event code strings as static readonly fields, each read from ResourceKeys once when the
 * class is first initialised. Three of them are public and the rest are internal to the assembly.
 */
namespace QuanoTec.Sys.Global
{
    public class LogEventCode
    {
        /// <summary>
        /// Because these are static readonly rather than const, other assemblies read the values at
        /// run time instead of compiling them into their own code.
        /// </summary>
        internal static readonly string EventCodeInternal01 = Core2.ResourceKeys.arbx();
        public static readonly string SYSTEM_PORTAL_GLOBAL_APPLICATION_END = Core2.ResourceKeys.arby();
        public static readonly string SYSTEM_PORTAL_GLOBAL_APPLICATION_ERROR = Core2.ResourceKeys.arbz();
        internal static readonly string EventCodeInternal02 = Core2.ResourceKeys.arca();
        internal static readonly string EventCodeInternal03 = Core2.ResourceKeys.arcb();
        internal static readonly string EventCodeInternal04 = Core2.ResourceKeys.arcc();
        internal static readonly string EventCodeInternal05 = Core2.ResourceKeys.arcd();
        public static readonly string SYSTEM_PORTAL_GLOBAL_START_SUCCESSFUL = Core2.ResourceKeys.arce();
        internal static readonly string EventCodeInternal06 = Core2.ResourceKeys.arcf();
        internal static readonly string EventCodeInternal07 = Core2.ResourceKeys.arcg();
        /// <summary>
        /// This reads the same ResourceKeys member as EventCodeInternal07 and EventCodeInternal10,
        /// so all three codes are equal strings and cannot be told apart once logged.
        /// </summary>
        internal static readonly string EventCodeInternal08 = Core2.ResourceKeys.arcg();
        internal static readonly string EventCodeInternal09 = Core2.ResourceKeys.arch();
        internal static readonly string EventCodeInternal10 = Core2.ResourceKeys.arcg();
        internal static readonly string EventCodeInternal11 = Core2.ResourceKeys.arci();
        internal static readonly string EventCodeInternal12 = Core2.ResourceKeys.arcj();
        internal static readonly string EventCodeInternal13 = Core2.ResourceKeys.arck();
        /// <summary>
        /// This shares its source with EventCodeInternal12, so the two codes are equal strings and
        /// any lookup or filter by code treats them as one.
        /// </summary>
        internal static readonly string EventCodeInternal14 = Core2.ResourceKeys.arcj();
        internal static readonly string EventCodeInternal15 = Core2.ResourceKeys.arcl();
        internal static readonly string EventCodeInternal16 = Core2.ResourceKeys.arcm();
        internal static readonly string EventCodeInternal17 = Core2.ResourceKeys.arcn();
        internal static readonly string EventCodeInternal18 = Core2.ResourceKeys.arco();
        internal static readonly string EventCodeInternal19 = Core2.ResourceKeys.arcp();
        internal static readonly string EventCodeInternal20 = Core2.ResourceKeys.arcq();
        internal static readonly string EventCodeInternal21 = Core2.ResourceKeys.arcr();
        internal static readonly string EventCodeInternal22 = Core2.ResourceKeys.arcs();
    }
}
