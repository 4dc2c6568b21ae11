/*
 * Writes a status result to the response: the JSON object gets a success flag and, when given, a
 * message, and is then placed between fixed text pieces from ResourceKeys and sent through
 * ResponseWriteContent together with ResourceKeys.ajkg().
 */
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util.Com;
using Core2;

namespace Storage
{
    internal class SiteInfoWriter
    {
        internal static void WriteSiteInfo(bool success, string message, JSON json, ZmActiveContext context)
        {
            // A null json is replaced with a new one, so callers may pass null to send only the
            // flag and the message.
            if (json == null)
            {
                json = new JSON();
            }
            json.AddBool(ResourceKeys.angr(), success);
            // A null or empty message adds no message key at all.
            if (!string.IsNullOrEmpty(message))
            {
                json.AddString(ResourceKeys.alfm(), message);
            }
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(ResourceKeys.angs());
            builder.AppendLine(ResourceKeys.angt());
            builder.AppendLine(ResourceKeys.angu());
            builder.AppendLine(ResourceKeys.angv());
            builder.Append(ResourceKeys.angw());
            // Because Append is used before it rather than AppendLine, the JSON text follows the
            // angw piece with no line break in between.
            json.AppendJsonTo(ref builder);
            builder.AppendLine(ResourceKeys.angx());
            builder.AppendLine(ResourceKeys.angy());
            builder.AppendLine(ResourceKeys.angz());
            builder.AppendLine(ResourceKeys.anha());
            builder.AppendLine(ResourceKeys.anhb());
            context.Request.ResponseWriteContent(builder.ToString(), ResourceKeys.ajkg());
        }
    }
}
