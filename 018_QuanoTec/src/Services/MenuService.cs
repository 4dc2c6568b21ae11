/*
 * Manages menu records. Inserts and updates are validated and written through the shared
 * DALInstance, followed by formula calls through FormularForm. Menus form a tree in which a
 * record's Route holds its parent's SerialNo. LoadMenuRoot builds that tree under a synthetic root
 * from a flat list using ResolveChildren, and GetMenuTree then flattens its folders into an
 * indented list. Deleting a menu first deletes its whole subtree, depth-first, before the record
 * itself is removed.
 */
namespace Services;

using Core2;
using Core;
using DataAccess2;
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using com.jalvanix.ixritec.appcom.common.framework;

internal class MenuService : BasicCoreBase<SysMenu, MenuService, SysMenuDal>
{
	/// <summary>
	/// Validation short-circuits, so the first failed check stops the chain after appending its
	/// message to errors. On a successful insert, two formula calls run, and the value returned is
	/// the result of the second one.
	/// </summary>
	internal override bool AddRecord(string lang, SysMenu menu, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, menu, ResourceKeys.aqkb(), ref errors) || !InputValidator.RequireNonEmpty(lang, menu.SerialNo, ResourceKeys.aqkc(), ref errors) || !InputValidator.RequireNonEmpty(lang, menu.Route, ResourceKeys.aqkd(), ref errors) || !InputValidator.RequireValue(lang, menu.Name, ResourceKeys.aqke(), ref errors))
		{
			return false;
		}
		menu.EditTime = DateTime.Now;
		menu.CreatedTime = DateTime.Now;
		// RowNo 0 and 1 count as unassigned and are replaced by the DAL's next serial. For
		// example, CreatePageMenu sets RowNo = 1, so that menu ends up with the DAL's next serial
		// instead.
		if (menu.RowNo < 2)
		{
			menu.RowNo = BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.GetNextSerial(menu, ref errors);
		}
		bool result = BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.Add(menu, ref errors);
		if (result)
		{
			result = FormularForm.RunFormulaBatch(ResourceKeys.aiij(), menu.SerialNo, ResourceKeys.aqkf(), errors);
			result = FormularForm.RunFormulaNameCheck(ResourceKeys.aiij(), menu.SerialNo, errors);
		}
		return result;
	}

	/// <summary>
	/// Walks a nested node list recursively. A menu is written only for a node whose key is in
	/// selected, and its Route is set to parentKey. Recursion into a node's child list happens for
	/// every node, selected or not, and passes that node's key as the children's parentKey.
	/// </summary>
	internal bool AddMenuTree(string lang, string code, string parentKey, ZmHash selected, ZmHashList nodes, int depth, ref StringBuilder errors)
	{
		if (nodes == null || nodes.Count == 0)
		{
			return true;
		}
		// Sibling ordering restarts in each recursive call. The first three selected siblings get
		// RowNo 100, 110 and 120.
		int order = 100;
		bool result = true;
		foreach (ZmHash item in nodes)
		{
			string stringValue = item.GetStringValue(ResourceKeys.ajwg());
			if (selected.ContainsKey(stringValue))
			{
				SysMenu menu = new SysMenu
				{
					SerialNo = stringValue,
					EditTime = DateTime.Now,
					CreatedTime = DateTime.Now,
					RowNo = order
				};
				order += 10;
				menu.Name = item.GetStringValue(ResourceKeys.alls());
				menu.Route = parentKey;
				menu.TargetLayout = MenuTargetLayout.Default;
				menu.IconType = IconImageType.None;
				menu.TargetType = MenuTargetType.Nothing;
				menu.Tag = ResourceKeys.ahpr();
				menu.Order = 0;
				menu.Title = ResourceKeys.alkr();
				menu.Code = code;
				menu.Url = ResourceKeys.ahpr();
				menu.Target = ResourceKeys.ahpr();
				menu.IsEnabled = true;
				menu.Path = ResourceKeys.ahpr();
				menu.Remark = ResourceKeys.ahpr();
				// The Add result does not change result. Only the recursive calls and the final
				// formula checks do.
				BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.Add(menu, ref errors);
			}
			if (!this.AddMenuTree(lang, code, stringValue, selected, item.GetHashListValue(ResourceKeys.aqkg()), depth + 1, ref errors))
			{
				result = false;
			}
		}
		// The formula checks run once, in the outermost call (depth 0), after the whole tree has
		// been written.
		if (result && depth == 0)
		{
			result = FormularForm.RunFormulaListCheck(ResourceKeys.aihr(), ResourceKeys.ahpr(), errors);
			result = FormularForm.RunFormulaNameCheck(ResourceKeys.aihr(), ResourceKeys.ahpr(), errors);
		}
		return result;
	}

	/// <summary>
	/// Scans the whole flat list for items whose Route equals parent.SerialNo, sets their level and
	/// resolves each one recursively. A child is attached if its own resolution returns true or if
	/// includeAll is set. The method returns false only for a folder (TargetType Nothing) that ends
	/// with no children. Example: folder A holding only a Form item B is kept, because B returns
	/// true. An empty folder C is dropped unless includeAll is set.
	/// </summary>
	internal static bool ResolveChildren(int level, SysMenu parent, bool includeAll, List<SysMenu> menus)
	{
		foreach (SysMenu item in menus)
		{
			if (item.Route.Equals(parent.SerialNo))
			{
				item.SetLevel(level);
				if (MenuService.ResolveChildren(level + 1, item, includeAll, menus) || includeAll)
				{
					parent.SetEnabled(true);
					parent.GetChildren().Add(item);
				}
			}
		}
		// Enabled is recomputed from the child count and overrides any SetEnabled(true) made in
		// the loop. A leaf with a real target therefore ends disabled but still returns true.
		parent.SetEnabled(parent.GetChildren().Count > 0);
		if (!parent.GetEnabled() && parent.TargetType == MenuTargetType.Nothing)
		{
			return false;
		}
		return true;
	}

	internal override bool RemoveRecord(string lang, SysMenu menu, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, menu, ResourceKeys.aqkb(), ref errors) || !InputValidator.RequireNonEmpty(lang, menu.SerialNo, ResourceKeys.aqkc(), ref errors))
		{
			return false;
		}
		return this.DeleteMenuTree(menu, ref errors);
	}

	/// <summary>
	/// Loads every menu whose field named by ResourceKeys.aqkh() matches key, through the base
	/// LoadListByRawField.
	/// </summary>
	internal bool FetchRecord(string lang, string key, out List<SysMenu> menus, ref StringBuilder errors)
	{
		return this.LoadListByRawField(lang, ResourceKeys.aqkh(), key, out menus, ref errors);
	}

	/// <summary>
	/// Deletes each menu tree matched by FetchRecord. It returns true even if some deletes fail;
	/// those failures appear only in errors.
	/// </summary>
	internal bool AddRecord(string lang, string key, ref StringBuilder errors)
	{
		if (this.FetchRecord(lang, key, out var menus, ref errors))
		{
			foreach (SysMenu item in menus)
			{
				this.DeleteMenuTree(item, ref errors);
			}
		}
		return true;
	}

	/// <summary>
	/// Deletes depth-first: every direct child subtree first, then this record. The result is true
	/// if any child delete or this record's delete succeeded. When formula settings exist, the
	/// result becomes the outcome of the last formula check.
	/// </summary>
	private bool DeleteMenuTree(SysMenu menu, ref StringBuilder errors)
	{
		List<SysMenu> children;
		bool result = false;
		// The filter carries only Route = this menu's SerialNo, which is the value its direct
		// children store as their Route.
		SysMenu filter = new SysMenu
		{
			Route = menu.SerialNo
		};
		ZmHashList settings;
		ZmHashList formulas;
		if (BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.SelectSubMenus(filter, out children, ref errors))
		{
			foreach (SysMenu item in children)
			{
				if (this.DeleteMenuTree(item, ref errors))
				{
					result = true;
				}
			}
		}
		// Settings and the formula list are captured before DeleteCore, so the checks below
		// receive the state from before the record was removed.
		settings = FormularForm.LoadFormulaSettings(menu.SerialNo);
		formulas = FormularForm.QueryFormulaList(menu.SerialNo, ResourceKeys.aqkf());
		if (BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.DeleteCore(menu, ref errors))
		{
			result = true;
			if (settings.Count > 0)
			{
				ZmHashList added = new ZmHashList();
				ZmHashList changed = new ZmHashList();
				result = FormularForm.CheckFormulaCall(ResourceKeys.ahvg(), added, changed, formulas, errors);
				result = FormularForm.CheckFormulaCallResult(ResourceKeys.ahvg(), added, changed, settings, errors);
			}
		}
		return result;
	}

	/// <summary>
	/// A menu with a non-empty Path is kept only when Path equals the session's culture id,
	/// ignoring case. A menu with an empty Path passes for every culture. After that, only the five
	/// listed target types are kept; any other TargetType value is dropped.
	/// </summary>
	internal static void FilterVisibleMenus(UserSession session, List<SysMenu> menus, out List<SysMenu> visible, ref StringBuilder errors)
	{
		visible = new List<SysMenu>();
		foreach (SysMenu item in menus)
		{
			if (!string.IsNullOrEmpty(item.Path) && string.Compare(session.GetCultureId(), item.Path, ignoreCase: true) != 0)
			{
				continue;
			}
			switch (item.TargetType)
			{
			case MenuTargetType.Nothing:
				visible.Add(item);
				break;
			case MenuTargetType.Form:
				visible.Add(item);
				break;
			case MenuTargetType.Report:
				visible.Add(item);
				break;
			case MenuTargetType.FreePage:
				visible.Add(item);
				break;
			case MenuTargetType.Url:
				visible.Add(item);
				break;
			}
		}
	}

	internal bool SelectChildren(SysMenu menu, out List<SysMenu> children, ref StringBuilder errors)
	{
		return BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.SelectSubMenus(menu, out children, ref errors);
	}

	/// <summary>
	/// Loads the full tree (includeAll true) and keeps only folder menus: each top-level folder
	/// followed by its nested folders in depth-first order. Non-folder items and anything beneath
	/// them are left out. If loading fails, an empty list is returned.
	/// </summary>
	internal List<SysMenu> GetMenuTree(UserSession session, string key, ref StringBuilder errors)
	{
		if (this.LoadMenuRoot(session, true, key, out var root, ref errors))
		{
			List<SysMenu> list = new List<SysMenu>();
			foreach (SysMenu item in root.GetChildren())
			{
				if (item.TargetType == MenuTargetType.Nothing)
				{
					list.Add(item);
					this.AppendFolderMenus(list, item.GetChildren(), 1);
				}
			}
			return list;
		}
		return new List<SysMenu>();
	}

	/// <summary>
	/// Changes Name on the shared SysMenu objects themselves, so the indented names also appear on
	/// the items inside the tree.
	/// </summary>
	private void AppendFolderMenus(List<SysMenu> target, List<SysMenu> children, int depth)
	{
		if (children == null || children.Count <= 0)
		{
			return;
		}
		string indent = this.BuildIndent(depth);
		foreach (SysMenu item in children)
		{
			if (item.TargetType == MenuTargetType.Nothing)
			{
				item.Name = indent + ResourceKeys.aiym() + item.Name;
				target.Add(item);
				this.AppendFolderMenus(target, item.GetChildren(), depth + 1);
			}
		}
	}

	/// <summary>
	/// Depth 0 yields just the ResourceKeys.ahpr() value. Depth n appends ResourceKeys.aqki() n
	/// times, so depth 2 adds it twice.
	/// </summary>
	private string BuildIndent(int depth)
	{
		string text = ResourceKeys.ahpr();
		for (int i = 0; i < depth; i++)
		{
			text += ResourceKeys.aqki();
		}
		return text;
	}

	/// <summary>
	/// The root's SerialNo is ResourceKeys.aljy(), the same Route that CreateDefaultMenu gives new
	/// menus, so those menus resolve as the root's direct children. The method returns true
	/// whenever SelectList succeeds, even if the tree is empty.
	/// </summary>
	internal bool LoadMenuRoot(UserSession session, bool includeAll, string key, out SysMenu root, ref StringBuilder errors)
	{
		root = new SysMenu
		{
			SerialNo = ResourceKeys.aljy()
		};
		Dictionary<string, object> conditions = new Dictionary<string, object>();
		if (!string.IsNullOrEmpty(key))
		{
			conditions.Add(ResourceKeys.aqkj(), key);
		}
		if (!BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.SelectList(includeAll, conditions, ResourceKeys.ahpr(), out var menus, ref errors))
		{
			return false;
		}
		int level = 0;
		if (session != null)
		{
			// With includeAll set, the unfiltered list is used as is.
			List<SysMenu> visible = (includeAll ? menus : null);
			if (!includeAll)
			{
				MenuService.FilterVisibleMenus(session, menus, out visible, ref errors);
			}
			MenuService.ResolveChildren(level, root, includeAll, visible);
			// The filtered list is passed here. Menus dropped as empty folders are therefore
			// appended at root level as well.
			this.AppendOrphanMenus(root, visible);
		}
		else
		{
			MenuService.ResolveChildren(level, root, includeAll, menus);
		}
		return true;
	}

	/// <summary>
	/// Any menu that cannot be found anywhere under root is attached directly to root, with the
	/// ResourceKeys.aqkk() value appended to its Name. The orphans are collected first and then
	/// attached.
	/// </summary>
	private void AppendOrphanMenus(SysMenu root, List<SysMenu> menus)
	{
		List<SysMenu> orphans = new List<SysMenu>();
		foreach (SysMenu item in menus)
		{
			if (!this.ContainsMenu(root, item.SerialNo))
			{
				orphans.Add(item);
			}
		}
		foreach (SysMenu orphan in orphans)
		{
			orphan.Name += ResourceKeys.aqkk();
			root.GetChildren().Add(orphan);
		}
	}

	/// <summary>
	/// Searches the whole subtree depth-first by SerialNo, not only root's direct children.
	/// </summary>
	private bool ContainsMenu(SysMenu parent, string serialNo)
	{
		foreach (SysMenu item in parent.GetChildren())
		{
			if (item.SerialNo == serialNo)
			{
				return true;
			}
			if (this.ContainsMenu(item, serialNo))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only EditTime is refreshed, so CreatedTime keeps its stored value.
	/// </summary>
	internal override bool UpdateRecord(string lang, SysMenu menu, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, menu, ResourceKeys.aqkl(), ref errors) || !InputValidator.RequireNonEmpty(lang, menu.SerialNo, ResourceKeys.amkp(), ref errors) || !InputValidator.RequireValue(lang, menu.Name, ResourceKeys.aqkm(), ref errors))
		{
			return false;
		}
		menu.EditTime = DateTime.Now;
		bool result = BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.Update(menu, ref errors);
		if (result)
		{
			result = FormularForm.RunFormulaBatch(ResourceKeys.aiji(), menu.SerialNo, ResourceKeys.aqkf(), errors);
			result = FormularForm.RunFormulaNameCheck(ResourceKeys.aiji(), menu.SerialNo, errors);
		}
		return result;
	}

	/// <summary>
	/// Uses the same validation and formula calls as UpdateRecord, but writes through the DAL's
	/// UpdateMenu instead of Update.
	/// </summary>
	internal virtual bool UpdateMenu(string lang, SysMenu menu, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, menu, ResourceKeys.aqkl(), ref errors) || !InputValidator.RequireNonEmpty(lang, menu.SerialNo, ResourceKeys.amkp(), ref errors) || !InputValidator.RequireValue(lang, menu.Name, ResourceKeys.aqkm(), ref errors))
		{
			return false;
		}
		menu.EditTime = DateTime.Now;
		bool result = BasicCoreBase<SysMenu, MenuService, SysMenuDal>.DALInstance.UpdateMenu(menu, ref errors);
		if (result)
		{
			result = FormularForm.RunFormulaBatch(ResourceKeys.aiji(), menu.SerialNo, ResourceKeys.aqkf(), errors);
			result = FormularForm.RunFormulaNameCheck(ResourceKeys.aiji(), menu.SerialNo, errors);
		}
		return result;
	}

	internal override bool FetchRecord(string lang, SysMenu menu, out SysMenu found, ref StringBuilder errors)
	{
		return base.FetchRecord(lang, menu, out found, ref errors);
	}

	internal SysMenu CreateDefaultMenu()
	{
		SysMenu sysMenu = new SysMenu();
		SysSetupBuilder.InitBasicFields(sysMenu);
		sysMenu.SerialNo = QuanoTec.Util.Com.SNO.NEW;
		sysMenu.Route = ResourceKeys.aljy();
		sysMenu.TargetLayout = MenuTargetLayout.Default;
		sysMenu.Order = 0;
		sysMenu.Tag = ResourceKeys.ahpr();
		sysMenu.TargetType = MenuTargetType.Nothing;
		sysMenu.Title = ResourceKeys.ahpr();
		sysMenu.Css = ResourceKeys.ahpr();
		sysMenu.Description = ResourceKeys.ahpr();
		sysMenu.Target = AiUtil.GetDefaultSoftName();
		sysMenu.IconType = AiUtil.GetDefaultIconType();
		return sysMenu;
	}

	/// <summary>
	/// For PageId 4, a folder menu titled with the page title is added first, and the new menu is
	/// routed under it. For PageId 2, the menu is routed to page.PageName. Any other PageId keeps
	/// the default top-level Route. If the folder insert fails, the menu is still added at top
	/// level.
	/// </summary>
	internal bool CreatePageMenu(string lang, PageModelBase page, string code, MenuTargetType targetType, string title, string name, out SysMenu menu, ref StringBuilder errors)
	{
		menu = this.CreateDefaultMenu();
		SysSetupBuilder.InitBasicFields(menu);
		menu.TargetType = targetType;
		menu.Title = title;
		// Css holds the page's SerialNo.
		menu.Css = page.SerialNo;
		menu.Name = name;
		menu.Code = code;
		menu.PackageNo = page.PackageNo;
		if (page.PageId == 4)
		{
			SysMenu sysMenu = this.CreateDefaultMenu();
			sysMenu.Name = page.PageTitle;
			sysMenu.Code = code;
			sysMenu.PackageNo = page.PackageNo;
			if (this.AddRecord(lang, sysMenu, ref errors))
			{
				menu.Route = sysMenu.SerialNo;
				menu.RowNo = 1;
			}
		}
		else if (page.PageId == 2)
		{
			menu.Route = page.PageName;
			menu.RowNo = 1;
		}
		if (this.AddRecord(lang, menu, ref errors))
		{
			return true;
		}
		return false;
	}
}
