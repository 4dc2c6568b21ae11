/*
 * Serves system settings from one cached record and resolves logo URLs from image files in the
 * application base directory. The cache is a static field shared by every instance.
 * GetCachedSetting fills it from the first loaded record, and a successful Add or Update clears it
 * so the next read reloads. The logo members check for their file on each call, so adding or
 * removing an image changes the returned URL without a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.Service
{
	public class SysSettingService : BasicCoreBase<SysSetting, SysSettingService, SysSettingDal>
	{
		private static SysSetting cachedSetting;

		protected override bool Add(string cultureTag, SysSetting obj, bool isUniqueName, ref StringBuilder sbrMsg)
		{
			if (base.Add(cultureTag, obj, isUniqueName, ref sbrMsg))
			{
				SysSettingService.cachedSetting = null;
				return true;
			}
			return false;
		}

		internal List<SysSetting> GetSettingList(string cultureTag, ref StringBuilder sbrMsg)
		{
			List<SysSetting> result = new List<SysSetting>();
			// The out parameter replaces the list created above. FetchRecord's boolean result is
			// not read, so a failed fetch shows up only as text in sbrMsg.
			base.FetchRecord(cultureTag, "", out result, ref sbrMsg);
			return result;
		}

		internal bool GetCachedSetting(string cultureTag, out SysSetting setting)
		{
			if (SysSettingService.cachedSetting != null)
			{
				setting = SysSettingService.cachedSetting;
				return true;
			}
			setting = null;
			// Load messages go into this local StringBuilder and are not passed back, so callers
			// see only false.
			StringBuilder stringBuilder = new StringBuilder();
			List<SysSetting> list = null;
			if (!base.AddRecord(cultureTag, out list, ref stringBuilder))
			{
				return false;
			}
			// An empty table leaves the cache null, so the next call tries the load again.
			if (list.Count < 1)
			{
				return false;
			}
			SysSettingService.cachedSetting = list[0];
			setting = SysSettingService.cachedSetting;
			return true;
		}

		protected override bool Update(string cultureTag, SysSetting obj, out SysSetting objSer, bool isUniqueName, ref StringBuilder sbrMsg)
		{
			if (base.Update(cultureTag, obj, out objSer, isUniqueName, ref sbrMsg))
			{
				SysSettingService.cachedSetting = null;
				return true;
			}
			return false;
		}

		internal string GetDefaultLogo()
		{
			// Unlike the other two logo members, a missing website logo yields an empty string
			// instead of a default URL.
			if (!File.Exists(this.websiteLogoPath))
			{
				return string.Empty;
			}
			return Core2.ResourceKeys.WebsiteLogoUrl();
		}

		internal string GetSiteLogo()
		{
			if (!File.Exists(this.androidLogoPath))
			{
				return Core2.ResourceKeys.DefaultAndroidLogoUrl();
			}
			return Core2.ResourceKeys.AndroidLogoUrl();
		}

		public string UserLogo
		{
			get
			{
				if (!File.Exists(this.userLogoPath))
				{
					return Core2.ResourceKeys.DefaultUserLogoUrl();
				}
				return Core2.ResourceKeys.UserLogoUrl();
			}
		}

		public SysSettingService()
		{
		}

		private string websiteLogoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "websiteLogo.png");

		private string androidLogoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "androidLogo.png");

		private string userLogoPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "userLogo.png");
	}
}
