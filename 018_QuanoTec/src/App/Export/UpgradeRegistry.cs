/*
 * Builds, on first request, one shared registry holding two ordered chains of UpgradeBase steps: a
 * version chain and a configuration upgrade chain. Each chain is linked by tagging the previous
 * step with the next step's base title, so a step's tag names its successor. The final step in
 * each chain gets a minimum supported version from Config instead. GetInstance fills the upgrade
 * chain before the version chain.
 */
using System.Collections.Generic;

using QuanoTec.Sys.Global;

using QuanoTec.Upgrade; 

using CodeGen.Pages;



namespace App.Export
{
	internal class UpgradeRegistry
	{
		protected static UpgradeRegistry instance;

		internal List<UpgradeBase> Verions = new List<UpgradeBase>();

		internal List<UpgradeBase> upgrades = new List<UpgradeBase>();

		/// <summary>
		/// Creation and both registrations happen only on the first call; every later call returns
		/// the same instance with the same two lists.
		/// </summary>
		internal static UpgradeRegistry GetInstance()
		{
			if (instance == null)
			{
				instance = new UpgradeRegistry();
				instance.RegisterUpgrades();
				instance.RegisterVersions();
			}
			return instance;
		}
		
		private void RegisterVersions()
		{ 
			UpgradeBase last = new CodeTableUpgrade(); 
			Verions.Add(last);
			 
			last = this.AddVersion(new ScriptTableUpgrade(), last);
			last = this.AddVersion(new SettingTableUpgrade(), last);
			last = this.AddVersion(new ProjectTableUpgrade(), last);

			last.SetUpgradeTag(Config.MinSupportProjectVersion); 
		}
		 
		/// <summary>
		/// Virtual, so a subclass can register a different upgrade chain; GetInstance still calls
		/// it before RegisterVersions.
		/// </summary>
		protected virtual void RegisterUpgrades() 
		{ 
			UpgradeBase last = new PageSetupInstaller(); 
			upgrades.Add(last);
			 
			last = AddUpgrade(new ColumnSetupInstaller(), last);
			last = AddUpgrade(new ConfigDbUpgradeStep(), last);
			last = AddUpgrade(new FormDesignUpgradeStep(), last);
			last = AddUpgrade(new SysSettingUpgradeStep(), last);
			last = AddUpgrade(new GlobalSettingsInit(), last);
			last = AddUpgrade(new FreeControllerInit(), last);
			last = AddUpgrade(new SystemMenuInit(), last);
			last = AddUpgrade(new RolePermissionInit(), last);
			last = AddUpgrade(new SchemaUpgradeStep(), last);
			last = AddUpgrade(new ScriptUpgradeStep(), last);
			last = AddUpgrade(new WorkflowUpgradeStep(), last);  
			last = AddUpgrade(new ColumnUpgradeStep(), last);
			last = AddUpgrade(new SchemaUpgrade(), last);
			// The last step has no successor, so it carries the minimum supported configuration
			// version instead of a title.
			last.SetUpgradeTag(Config.MinSupportCfgVersion); 
		} 
		
		/// <summary>
		/// Returns the new item so the caller can pass it back in as the next "last", keeping the
		/// chain linked.
		/// </summary>
		private UpgradeBase AddVersion(UpgradeBase item, UpgradeBase last)
		{
			Verions.Add(item);
			last.SetUpgradeTag(item.GetBaseTitle()); 
			return item;
		}
		
		private UpgradeBase AddUpgrade(UpgradeBase item, UpgradeBase last)
		{
			upgrades.Add(item);
			last.SetUpgradeTag(item.GetBaseTitle()); 
			return item;
		}
		 
	}
}
