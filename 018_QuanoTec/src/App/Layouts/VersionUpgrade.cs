/*
 * An upgrade step flagged for projects that, during schema upgrade, passes its own upgrade tag to
 * ProjectApi.ModelToJson and then runs the base schema upgrade.
 */
using System.Text;
using QuanoTec.Upgrade;
using App.Export;


namespace App.Layouts
{
	internal class VersionUpgrade  : UpgradeBase
	{
		internal override bool HasProjectFlag()
		{
			return true; 
		}
		
		internal override void UpgradeSchema(InstallContext srcProvider)
		{
			RunUpgradeStep(GetUpgradeTag(), srcProvider.LogBuilder);
			base.UpgradeSchema(srcProvider);
		}
		 
		/// <summary>
		/// Returns true whatever ModelToJson does; the log builder is passed in but not written
		/// here.
		/// </summary>
		public static bool RunUpgradeStep(string code, StringBuilder logInfo) 
		{   
			ProjectApi api = new ProjectApi();
			api.ModelToJson(code); 
			return true;
		}
		 
	}
}
