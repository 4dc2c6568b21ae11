/*
 * Builds an encrypted registration string. It checks the required inputs and gathers the machine's
 * MAC addresses. It then writes the values and every address as child elements under one XML root,
 * and DES-encrypts the XML text to Base64. Any failure returns false with a localized reason
 * appended to message, and payload stays empty.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using QuanoTec.Sys.Resources;
using QuanoTec.Util.Com;
using Core2;
using Storage;
using Services;

namespace Core
{
    internal class RegistrationPayloadBuilder
    {
		internal static bool BuildEncryptedPayload(string cultureId, string value1, string value2, string value3, string value4, string value5, out string payload, ref StringBuilder message)
        {
			payload = string.Empty;
			// Only the first four values are required. Checking stops at the first missing one, so
			// only that one's message is appended. value5 is written even if empty.
			if (!InputValidator.RequireValue(cultureId, value1, Lang.GetString(cultureId, ResourceKeys.avvd()), ref message) || !InputValidator.RequireValue(cultureId, value2, Lang.GetString(cultureId, ResourceKeys.avve()), ref message) || !InputValidator.RequireValue(cultureId, value3, Lang.GetString(cultureId, ResourceKeys.avvf()), ref message) || !InputValidator.RequireValue(cultureId, value4, Lang.GetString(cultureId, ResourceKeys.avvg()), ref message))
			{
				return false;
			}
			List<string> macAddress = new HardwareInfo().GetMacAddress();
			// A machine with no reported MAC address cannot be registered.
			if (macAddress.Count == 0)
			{
				message.AppendLine(Lang.GetString(cultureId, ResourceKeys.avvh()));
				return false;
			}
			XmlDocument xmlDocument = XmlHelper2.CreateDocument();
			XmlElement xmlElement = XmlHelper2.AppendElement(xmlDocument, ResourceKeys.avvi());
			XmlHelper2.AppendTextElement(xmlDocument, xmlElement, ResourceKeys.aqqu(), value1);
			XmlHelper2.AppendTextElement(xmlDocument, xmlElement, ResourceKeys.avvj(), value2);
			XmlHelper2.AppendTextElement(xmlDocument, xmlElement, ResourceKeys.avvk(), value3);
			XmlHelper2.AppendTextElement(xmlDocument, xmlElement, ResourceKeys.avvl(), value4);
			XmlHelper2.AppendTextElement(xmlDocument, xmlElement, ResourceKeys.avvm(), value5);
			// Each address becomes its own element with the same element name, so two adapters
			// give two sibling elements.
			foreach (string item in macAddress)
			{
				XmlHelper2.AppendTextElement(xmlDocument, xmlElement, ResourceKeys.arbq(), item);
			}
			// The key comes from ResourceKeys. The output is the Base64 text of the encrypted XML
			// string.
			payload = CryptKit.DESEncryptToBase64(xmlDocument.OuterXml, ResourceKeys.avvn());
			return true;
        }
    }
}
