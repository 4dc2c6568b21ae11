/*
 * Manages user accounts on top of SysUserDal. Input is checked with InputValidator, and the Phone
 * member, validated under the password caption, is replaced by its CryptKit.MD5 hash before
 * storing or matching. Adds and updates look up an existing match through FetchRecord first.
 * RemoveRecord by serial number refuses super users. Several overloads forward straight to a DAL
 * list query without validation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataAccess2;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace Services
{
	internal class UserService : BasicCoreBase<SysUser, UserService, SysUserDal>
	{
		internal override bool AddRecord(string cultureTag, SysUser user, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNotNull(cultureTag, user, GetTName() + Core2.ResourceKeys.UserEntitySuffix(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.UserID, Core2.ResourceKeys.UserIdCaption(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.Phone, Core2.ResourceKeys.PasswordCaption(), ref sbrMsg))
			{
				return false;
			}
			// A caller-supplied SerialNo is kept; only a missing one gets a fresh GUID string.
			if (string.IsNullOrEmpty(user.SerialNo))
			{
				user.SerialNo = AppEnvironment.NewGuidString();
			}
			SysUser existing;
			// Any match found through FindUser blocks the add. This message is appended without a
			// line break, unlike the validator messages.
			if (FetchRecord(cultureTag, user, out existing, ref sbrMsg))
			{
				string message = Lang.GetString(cultureTag, Core2.ResourceKeys.UserExistsKey());
				sbrMsg.Append(string.Format(message, user.UserID));
				return false;
			}
			// Hashing happens after the duplicate check and changes the caller's object. If the
			// same SysUser is passed in again, the already hashed value gets hashed a second time.
			string password = user.Phone;
			user.Phone = CryptKit.MD5(password);
			return base.AddRecord(cultureTag, user, ref sbrMsg);
		}

		internal bool AddSuperUser(string cultureTag, string userId, string password, ref StringBuilder sbrMsg)
		{
			// Phone carries the plain password here because AddRecord validates and hashes it. The
			// account is created as super and enabled.
			SysUser user = new SysUser
			{
				SerialNo = AppEnvironment.NewGuidString(),
				UserID = userId,
				Phone = password,
				IsSuper = true,
				IsEnabled = true
			};
			return AddRecord(cultureTag, user, ref sbrMsg);
		}

		internal override bool RemoveRecord(string cultureTag, string serialNo, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNonEmpty(cultureTag, serialNo, GetTName(), ref sbrMsg))
			{
				return false;
			}
			SysUser user;
			string message;
			if (!DALInstance.SelectBySNO(serialNo, out user, ref sbrMsg))
			{
				message = Lang.GetString(cultureTag, Core2.ResourceKeys.RecordNotFoundKey());
				sbrMsg.AppendLine(string.Format(message, GetTName()));
				return false;
			}
			// A super user record is refused with a message and never reaches DeleteCore from
			// here.
			if (user.IsSuper)
			{
				message = Lang.GetString(cultureTag, Core2.ResourceKeys.SuperUserDeleteKey());
				sbrMsg.AppendLine(string.Format(message, GetTName()));
				return false;
			}
			return DALInstance.DeleteCore(user, ref sbrMsg);
		}

		internal bool CanDeleteUser(string cultureTag, SysUser user, ref StringBuilder sbrMsg)
		{
			return false;
		}

		internal bool FetchRecord(string cultureTag, SysUser user, out SysUser result, ref StringBuilder sbrMsg)
		{
			// Both the entity and UserID must be present. result is null whenever validation
			// fails, and the lookup itself is left to FindUser.
			if (!InputValidator.RequireNotNull(cultureTag, user, GetTName() + Core2.ResourceKeys.UserEntitySuffix(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.UserID, Core2.ResourceKeys.UserIdCaption(), ref sbrMsg))
			{
				result = null;
				return false;
			}
			return DALInstance.FindUser(user, out result, ref sbrMsg);
		}

		internal bool FetchByName(string cultureTag, SysUser user, out SysUser result, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNotNull(cultureTag, user, GetTName() + Core2.ResourceKeys.UserEntitySuffix(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.UserID, Lang.GetString(cultureTag, Core2.ResourceKeys.UserIdCaptionKey()), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.Phone, Lang.GetString(cultureTag, Core2.ResourceKeys.PasswordCaptionKey()), ref sbrMsg))
			{
				result = null;
				return false;
			}
			// The supplied Phone is hashed in place before the lookup, so the data layer compares
			// hashes. The caller's object keeps the hash afterwards.
			string password = user.Phone;
			user.Phone = CryptKit.MD5(password);
			return DALInstance.FindByUserIdAndName(user, out result, ref sbrMsg);
		}

		internal bool FetchRecord(string cultureTag, string text, out List<SysUser> users, ref StringBuilder sbrMsg)
		{
			// These list overloads skip validation and only forward to the DAL; cultureTag is not
			// used.
			return DALInstance.ListByText(text, out users, ref sbrMsg);
		}

		internal bool FetchRecord(string cultureTag, bool flag, out List<SysUser> users, ref StringBuilder sbrMsg)
		{
			return DALInstance.ListByFlag(flag, out users, ref sbrMsg);
		}

		internal bool AddRecord(string cultureTag, out List<SysUser> users, ref StringBuilder sbrMsg)
		{
			return DALInstance.ListAll(out users, ref sbrMsg);
		}

		internal override bool UpdateRecord(string cultureTag, SysUser user, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNotNull(cultureTag, user, GetTName() + Core2.ResourceKeys.UserEntitySuffix(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.UserID, Core2.ResourceKeys.UserIdCaption(), ref sbrMsg))
			{
				return false;
			}
			SysUser existing;
			string message;
			// A match with a different SerialNo is another account, so the update is refused. A
			// match with the same SerialNo is the record itself and passes.
			if (FetchRecord(cultureTag, user, out existing, ref sbrMsg) && !user.SerialNo.Equals(existing.SerialNo))
			{
				message = Lang.GetString(cultureTag, Core2.ResourceKeys.UserExistsKey());
				sbrMsg.Append(string.Format(message, user.UserID));
				return false;
			}
			// The base lookup loads the stored record into existing, overwriting any match from
			// the previous step. Its Phone is needed below.
			if (!base.FetchRecord(cultureTag, user, out existing, ref sbrMsg))
			{
				message = Lang.GetString(cultureTag, Core2.ResourceKeys.UserNotFoundKey());
				sbrMsg.Append(message);
				return false;
			}
			// An empty Phone keeps the stored hash; any other value is hashed as a new password.
			// For example Phone "" copies existing.Phone without hashing it again.
			if (string.IsNullOrEmpty(user.Phone))
			{
				user.Phone = existing.Phone;
			}
			else
			{
				string password = user.Phone;
				user.Phone = CryptKit.MD5(password);
			}
			return base.UpdateRecord(cultureTag, user, ref sbrMsg);
		}

		internal bool AddRecord(string field, string value, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNonEmpty(value, field, Core2.ResourceKeys.UserCaption(), ref sbrMsg) || !InputValidator.RequireValue(value, value, Core2.ResourceKeys.ValueCaption(), ref sbrMsg))
			{
				return false;
			}
			return DALInstance.UpdateField(field, value, ref sbrMsg);
		}

		internal bool SetUserStatus(string cultureTag, string userId, bool enabled, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNonEmpty(cultureTag, userId, Core2.ResourceKeys.UserCaption(), ref sbrMsg))
			{
				return false;
			}
			return DALInstance.NoOpUpdate(userId, enabled, ref sbrMsg);
		}

		internal bool RemoveRecord(string cultureTag, SysUser user, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNotNull(cultureTag, user, Core2.ResourceKeys.UserCaption(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.UserID, Core2.ResourceKeys.UserCaption(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, user.Phone, Core2.ResourceKeys.PasswordCaption(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, cultureTag, Core2.ResourceKeys.ValueCaption(), ref sbrMsg))
			{
				return false;
			}
			return DALInstance.UpdateUserFields(user, ref sbrMsg);
		}

		public UserService()
		{
		}
	}
}
