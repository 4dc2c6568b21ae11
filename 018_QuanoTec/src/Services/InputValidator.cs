/*
 * Checks request values and appends one localized message per failed rule to sbrMsg. Each message
 * is read through Lang.GetString with cultureTag and formatted with the caption. Every Require
 * method returns false on failure, so callers chain them with || and stop at the first problem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Resources;

namespace Services
{
	internal static class InputValidator
	{
		internal static bool RequireNonEmpty(string cultureTag, string value, string caption, ref StringBuilder sbrMsg)
		{
			if (string.IsNullOrEmpty(value))
			{
				string message = Lang.GetString(cultureTag, "Exp_NoSNO");
				sbrMsg.AppendLine(string.Format(message, caption, "SNO"));
				return false;
			}
			return true;
		}

		internal static bool RequireNotNull(string cultureTag, object entity, string caption, ref StringBuilder sbrMsg)
		{
			if (entity == null)
			{
				string message = Lang.GetString(cultureTag, "Exp_NoEntity");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			return true;
		}

		internal static bool RequireAllowedValue(string cultureTag, string value, string caption, ref StringBuilder sbrMsg)
		{
			List<string> allowed = new List<string>
			{
				"administrator"
			};
			// A value that trims and lower-cases to an allow-list entry returns true without
			// identifier validation; for example " Administrator " becomes "administrator" and
			// passes at once. The IsNullOrEmpty guard keeps Trim from running on null.
			return (!string.IsNullOrEmpty(value) && allowed.Contains(value.Trim().ToLower())) || InputValidator.ValidateIdentifier(cultureTag, value, caption, ref sbrMsg);
		}

		internal static bool ValidateIdentifier(string cultureTag, string value, string caption, ref StringBuilder sbrMsg)
		{
			if (string.IsNullOrEmpty(value))
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDNull");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			// The length, reserved word and character checks all see the trimmed, lower-cased
			// form, so "  Root " is tested as "root". The second empty check catches input made
			// only of whitespace.
			string identifier = value.Trim().ToLower();
			if (string.IsNullOrEmpty(identifier))
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDNull");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			if (identifier.Length > 128)
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDTooLong");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			if (InputValidator.IsReservedWord(identifier))
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDReserved");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			// charKinds collects one bit per class seen: 1 for ASCII digits, 2 for underscore, 4
			// for ASCII letters, 8 for anything else. For example "user_1" gives 4|2|1 = 7 and
			// passes, while "_1" gives 3 and is rejected below.
			int position = 0;
			int charKinds = 0;
			foreach (int ch in identifier)
			{
				if (ch >= 48 && ch <= 57)
				{
					charKinds |= 1;
					// A digit in the first position fails at once, before the rest is scanned, so
					// "9abc" is rejected here.
					if (position == 0)
					{
						string message = Lang.GetString(cultureTag, "Exp_UserIDDigitStart");
						sbrMsg.AppendLine(string.Format(message, caption));
						return false;
					}
				}
				else if (ch == 95)
				{
					charKinds |= 2;
				}
				else if ((ch >= 65 && ch <= 90) || (ch >= 97 && ch <= 122))
				{
					charKinds |= 4;
				}
				else
				{
					charKinds |= 8;
				}
				position++;
			}
			// Any character outside the three allowed classes fails first. The equality tests
			// after it then reject every identifier that has no letter.
			if ((charKinds & 8) > 0)
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDInvalidSymbol");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			if (charKinds == 1)
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDOnlyDigits");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			if (charKinds == 2)
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDOnlyUnderscore");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			if (charKinds == 3)
			{
				string message = Lang.GetString(cultureTag, "Exp_UserIDOnlyDigitsUnderscore");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			return true;
		}

		internal static bool IsReservedWord(string word)
		{
			// A match needs the word to sit between two semicolons in ReservedWords, so only a
			// whole entry matches, not a prefix. Case is not folded here; ValidateIdentifier
			// passes lower-cased input.
			return InputValidator.ReservedWords.IndexOf(";" + word + ";") >= 0;
		}

		internal static bool HasContent(string value)
		{
			// Unlike RequireValue, whitespace-only text counts as empty here: "   " returns false.
			return !string.IsNullOrEmpty(value) && value.Trim().Length > 0;
		}

		internal static bool RequireValue(string cultureTag, string value, string caption, ref StringBuilder sbrMsg)
		{
			if (string.IsNullOrEmpty(value))
			{
				string message = Lang.GetString(cultureTag, "Exp_NoName");
				sbrMsg.AppendLine(string.Format(message, caption));
				return false;
			}
			return true;
		}

		private static string ReservedWords = "administrator;administrator1;admin;admin1;sa;sa1;root;root1;null;null1;undefined;undefined1;test;test1;default;default1;info;info1;mail;mail1;ftp;ftp1;www;www1;webmaster;webmaster1;wwwadmin;wwwadmin1;wwwadmins;wwwadmins1;postmaster;postmaster1;api;api1;apis;apis1";
	}
}
