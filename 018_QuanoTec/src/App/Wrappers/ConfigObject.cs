/*
 * Holds the ZmConfig a script object stands for, creating a new ZmConfig when only a prototype is
 * given; the static LookupConfig reads a string setting straight from ZmConfig.GetConfigString.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Native;

namespace App.Wrappers
{
	internal  class ConfigObject: JsObject
	{
		ZmConfig config;

		internal ConfigObject(JsObject prototype):base(prototype)
		{
			SetConfig(new ZmConfig());
		}

		internal ConfigObject(ZmConfig classz, JsObject prototype):base(prototype)
		{
			SetConfig(classz);
		}
		internal virtual ZmConfig GetConfig()
		{
			return config;
		}

		internal virtual void SetConfig(ZmConfig value)
		{
			config = value;
		}

		internal static string LookupConfig(string jsonPath)
		{
			return ZmConfig.GetConfigString(jsonPath);
		}

	}
}
