/*
 * Local configuration model holding AI connection settings, default output paths for each target
 * platform, and a list of SysProjectLocal entries. FormHash runs ModelBase's reader, sets each
 * property from its resource key, then rebuilds ProjectLocals from a hash list with one
 * SysProjectLocal per item. ToHash mirrors it: it writes the same keys and turns each
 * SysProjectLocal back into a ZmHash inside a list. Only FormHash and ToHash are overridden, so
 * writeToData and readFormData carry only ModelBase's fields.
 */
#pragma warning disable

using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;

using Core2;
namespace QuanoTec.Sys.Model{
	public class SysLocalConfig : ModelBase {
		
		private string aiType;
		/// <summary>
		/// The six AI settings (type, model name, release, base URL, client id and client secret)
		/// are all plain strings.
		/// </summary>
		public string AiType{
			get{return aiType;}
			set{aiType = value;}
		}
		private string aiModelName;
		public string AiModelName{
			get{return aiModelName;}
			set{aiModelName = value;}
		}
		private string aiRelease;
		public string AiRelease{
			get{return aiRelease;}
			set{aiRelease = value;}
		}
		private string aiBaseUrl;
		public string AiBaseUrl{
			get{return aiBaseUrl;}
			set{aiBaseUrl = value;}
		}
		private string aiClientId;
		public string AiClientId{
			get{return aiClientId;}
			set{aiClientId = value;}
		}
		private string aiClientSecret;
		public string AiClientSecret{
			get{return aiClientSecret;}
			set{aiClientSecret = value;}
		}
		/// <summary>
		/// Fourteen default-path properties follow, one per target platform, and each has its own
		/// key in FormHash and ToHash.
		/// </summary>
		private string defaultPathCSharp;
		public string DefaultPathCSharp{
			get{return defaultPathCSharp;}
			set{defaultPathCSharp = value;}
		}
		private string defaultPathPHP;
		public string DefaultPathPHP{
			get{return defaultPathPHP;}
			set{defaultPathPHP = value;}
		}
		private string defaultPathWeiXinApp;
		public string DefaultPathWeiXinApp{
			get{return defaultPathWeiXinApp;}
			set{defaultPathWeiXinApp = value;}
		}
		private string defaultPathJava;
		public string DefaultPathJava{
			get{return defaultPathJava;}
			set{defaultPathJava = value;}
		}
		private string defaultPathApp;
		public string DefaultPathApp{
			get{return defaultPathApp;}
			set{defaultPathApp = value;}
		}
		private string defaultPathRn;
		public string DefaultPathRn{
			get{return defaultPathRn;}
			set{defaultPathRn = value;}
		}
		private string defaultPathWebApp;
		public string DefaultPathWebApp{
			get{return defaultPathWebApp;}
			set{defaultPathWebApp = value;}
		}
		private string defaultPathElectron;
		public string DefaultPathElectron{
			get{return defaultPathElectron;}
			set{defaultPathElectron = value;}
		}
		private string defaultPathWinVue;
		public string DefaultPathWinVue{
			get{return defaultPathWinVue;}
			set{defaultPathWinVue = value;}
		}
		private string defaultPathMobiVue;
		public string DefaultPathMobiVue{
			get{return defaultPathMobiVue;}
			set{defaultPathMobiVue = value;}
		}
		private string defaultPathUniApp;
		public string DefaultPathUniApp{
			get{return defaultPathUniApp;}
			set{defaultPathUniApp = value;}
		}
		/// <summary>
		/// The last three path properties have internal setters, so code outside this assembly can
		/// read them but not assign them; FormHash still sets them.
		/// </summary>
		private string defaultPathPython;
		public string DefaultPathPython{
			get{return defaultPathPython;}
			internal set{defaultPathPython = value;}
		}
		private string defaultPathNodejs;
		public string DefaultPathNodejs{
			get{return defaultPathNodejs;}
			internal set{defaultPathNodejs = value;}
		}
		private string defaultPathNodets;
		public string DefaultPathNodets{
			get{return defaultPathNodets;}
			internal set{defaultPathNodets = value;}
		}

		/// <summary>
		/// Starts as an empty list so that ToHash works on a fresh instance.
		/// </summary>
		internal List<SysProjectLocal> ProjectLocals = new List<SysProjectLocal>();

		//FormHash
		public override void FormHash( ZmHash hash )
		{
			
			base.FormHash( hash );

			// Properties are read in a different order from their declarations. Order does not
			// matter, because each uses its own key, but every key here must match ToHash.
			AiType=hash.GetStringValue( ResourceKeys.aqun() );
			AiBaseUrl=hash.GetStringValue( ResourceKeys.aqup() );
			AiModelName=hash.GetStringValue( ResourceKeys.aquo() );
			AiRelease=hash.GetStringValue( ResourceKeys.aquq() );
			AiClientId=hash.GetStringValue( ResourceKeys.aqul() );
			AiClientSecret=hash.GetStringValue( ResourceKeys.aqum() );
			DefaultPathCSharp=hash.GetStringValue( ResourceKeys.aqte() );
			DefaultPathJava=hash.GetStringValue( ResourceKeys.aqtg() );
			DefaultPathPython=hash.GetStringValue( ResourceKeys.aqti() );
			DefaultPathNodejs=hash.GetStringValue( ResourceKeys.aqtk() );
			DefaultPathNodets=hash.GetStringValue( ResourceKeys.aqtm() );
			DefaultPathPHP=hash.GetStringValue( ResourceKeys.aqto() );
			DefaultPathWeiXinApp=hash.GetStringValue( ResourceKeys.aqtq() );
			DefaultPathApp=hash.GetStringValue( ResourceKeys.aqts() );
			DefaultPathRn=hash.GetStringValue( ResourceKeys.aqtu() );
			DefaultPathWebApp=hash.GetStringValue( ResourceKeys.aquc() );
			DefaultPathElectron=hash.GetStringValue( ResourceKeys.aque() );
			DefaultPathUniApp=hash.GetStringValue( ResourceKeys.aqtw() );
			DefaultPathWinVue=hash.GetStringValue( ResourceKeys.aqty() );
			DefaultPathMobiVue=hash.GetStringValue( ResourceKeys.aqua() );

			// Each item in the list under this key becomes a new SysProjectLocal, filled through
			// that class's own FormHash.
			ZmHashList list = hash.GetHashListValue( ResourceKeys.bori() );
			// Replacing the list drops entries from any earlier load, so calling FormHash twice
			// does not duplicate projects.
			ProjectLocals = new List<SysProjectLocal>();
			foreach(ZmHash item in list) {
				SysProjectLocal local = new SysProjectLocal();
				local.FormHash(item);
				ProjectLocals.Add(local);
			}

		}

		//to hash
		public override void ToHash( ZmHash hash )
		{
			
			base.ToHash( hash );

			// Writes each property under the same key FormHash reads it from, in the same order.
			hash.SetValue( ResourceKeys.aqun(), AiType);
			hash.SetValue( ResourceKeys.aqup(), AiBaseUrl);
			hash.SetValue( ResourceKeys.aquo(), AiModelName);
			hash.SetValue( ResourceKeys.aquq(), AiRelease);
			hash.SetValue( ResourceKeys.aqul(), AiClientId);
			hash.SetValue( ResourceKeys.aqum(), AiClientSecret);
			hash.SetValue( ResourceKeys.aqte(), DefaultPathCSharp);
			hash.SetValue( ResourceKeys.aqtg(), DefaultPathJava);
			hash.SetValue( ResourceKeys.aqti(), DefaultPathPython);
			hash.SetValue( ResourceKeys.aqtk(), DefaultPathNodejs);
			hash.SetValue( ResourceKeys.aqtm(), DefaultPathNodets);
			hash.SetValue( ResourceKeys.aqto(), DefaultPathPHP);
			hash.SetValue( ResourceKeys.aqtq(), DefaultPathWeiXinApp);
			hash.SetValue( ResourceKeys.aqts(), DefaultPathApp);
			hash.SetValue( ResourceKeys.aqtu(), DefaultPathRn);
			hash.SetValue( ResourceKeys.aquc(), DefaultPathWebApp);
			hash.SetValue( ResourceKeys.aque(), DefaultPathElectron);
			hash.SetValue( ResourceKeys.aqtw(), DefaultPathUniApp);
			hash.SetValue( ResourceKeys.aqty(), DefaultPathWinVue);
			hash.SetValue( ResourceKeys.aqua(), DefaultPathMobiVue);

			// Each project is written into a fresh ZmHash, in list order. The list of those hashes
			// is stored under the same key that FormHash reads back.
			List<ZmHash> locals = new List<ZmHash>();
			foreach(SysProjectLocal local in ProjectLocals) {
				ZmHash item = new ZmHash();
				local.ToHash(item);
				locals.Add(item);
			}
			hash.SetValue( ResourceKeys.bori(), locals);

		}
	}
}
#pragma warning restore
