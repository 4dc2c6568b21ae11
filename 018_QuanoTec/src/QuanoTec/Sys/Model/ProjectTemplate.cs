/*
 * Project template record built on CusModel. It has thirteen private fields (ten strings and three
 * integers) with internal get/set method pairs, plus hash conversion. FormHash and ToHash first
 * run CusModel's versions, then read or write each field under its own resource key, visiting the
 * fields in the same order. Only these two methods are overridden, so writeToData and readFormData
 * come from CusModel and carry only CusModel's fields, not the template's.
 */
#pragma warning disable

using com.jalvanix.ixritec.appcom.common.framework;

using Core2;
namespace QuanoTec.Sys.Model{
	public class ProjectTemplate : CusModel {
		
		/// <summary>
		/// FormHash assigns these backing fields directly, without going through the setters.
		/// </summary>
		private string alias;
		private string category;
		private string description;
		private string iconPath;
		private string language;
		private string framework;
		private int priority;
		private int version;
		private string author;
		private string url;
		private string remark;
		private int sort;
		private string extra;

		/// <summary>
		/// The accessors are internal methods rather than properties, so they can be used only
		/// inside this assembly.
		/// </summary>
		internal string GetAlias(){ return alias; }
		internal void SetAlias(string value){ alias = value; }
		internal string GetCategory(){ return category; }
		internal void SetCategory(string value){ category = value; }
		internal string GetDescription(){ return description; }
		internal void SetDescription(string value){ description = value; }
		internal string GetIconPath(){ return iconPath; }
		internal void SetIconPath(string value){ iconPath = value; }
		internal string GetLanguage(){ return language; }
		internal void SetLanguage(string value){ language = value; }
		internal string GetFramework(){ return framework; }
		internal void SetFramework(string value){ framework = value; }
		internal int GetPriority(){ return priority; }
		internal void SetPriority(int value){ priority = value; }
		internal int GetVersion(){ return version; }
		internal void SetVersion(int value){ version = value; }
		internal string GetAuthor(){ return author; }
		internal void SetAuthor(string value){ author = value; }
		internal string GetUrl(){ return url; }
		internal void SetUrl(string value){ url = value; }
		internal string GetRemark(){ return remark; }
		internal void SetRemark(string value){ remark = value; }
		internal int GetSort(){ return sort; }
		internal void SetSort(int value){ sort = value; }
		internal string GetExtra(){ return extra; }
		internal void SetExtra(string value){ extra = value; }

		public override void FormHash( ZmHash hash )
		{
			
			base.FormHash( hash );
			

			// Fields are read in declaration order, each under the key that ToHash writes for it.
			alias=hash.GetStringValue( ResourceKeys.bryy() );
			

			category=hash.GetStringValue( ResourceKeys.ajvm() );
			

			description=hash.GetStringValue( ResourceKeys.bryz() );
			

			iconPath=hash.GetStringValue( ResourceKeys.ajsv() );
			

			language=hash.GetStringValue( ResourceKeys.brza() );
			

			framework=hash.GetStringValue( ResourceKeys.asqy() );
			

			// priority, version and sort are read with GetIntValue; every other field is read as a
			// string.
			priority=hash.GetIntValue( ResourceKeys.asrb() );
			

			version=hash.GetIntValue( ResourceKeys.asrd() );
			

			author=hash.GetStringValue( ResourceKeys.asre() );
			

			url=hash.GetStringValue( ResourceKeys.ajwu() );
			

			remark=hash.GetStringValue( ResourceKeys.ajxu() );
			

			sort=hash.GetIntValue( ResourceKeys.asrg() );
			

			extra=hash.GetStringValue( ResourceKeys.asrh() );

		}

		//to hash
		public override void ToHash( ZmHash hash )
		{
			
			base.ToHash( hash );
			

			// Keys match FormHash one for one, so a field added to one method needs the same key
			// in the other.
			hash.SetValue( ResourceKeys.bryy(), alias);
			

			hash.SetValue( ResourceKeys.ajvm(), category);
			

			hash.SetValue( ResourceKeys.bryz(), description);
			

			hash.SetValue( ResourceKeys.ajsv(), iconPath);
			

			hash.SetValue( ResourceKeys.brza(), language);
			

			hash.SetValue( ResourceKeys.asqy(), framework);
			

			hash.SetValue( ResourceKeys.asrb(), priority);
			

			hash.SetValue( ResourceKeys.asrd(), version);
			

			hash.SetValue( ResourceKeys.asre(), author);
			

			hash.SetValue( ResourceKeys.ajwu(), url);
			

			hash.SetValue( ResourceKeys.ajxu(), remark);
			

			hash.SetValue( ResourceKeys.asrg(), sort);
			

			hash.SetValue( ResourceKeys.asrh(), extra);

		}

	}
}
#pragma warning restore
