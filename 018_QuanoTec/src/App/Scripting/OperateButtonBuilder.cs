/*
 * Builds a horizontal row of operation buttons for a generated page from a page view model's
 * configured operations, then renders them as markup. Attributes on the source HTML node set the
 * title bar, page type and operation type fields. ApplyNodeAttributes then calls BuildOperates,
 * which stores the page and layout models and routes by target type and those fields to
 * BuildOperateModel, AddOperates, BuildTitleBarOperates or a plain scan of configured operations.
 * Each route adds replacing operations at once, remembers overlaying ones, then creates the
 * default buttons still wanted. At write time MergeOperates nests child buttons under their parent
 * button.
 */
namespace App.Scripting;

/// <summary>
/// Layout container whose children are the generated buttons. Its three public fields, set from
/// node attributes or by Generate, decide which buttons BuildOperates produces and how WriteNode
/// and WriteBindAttributes render them.
/// </summary>
internal class OperateButtonBuilder : global::Containers.HorizontalLayout
{
	internal const string ButtonOperationTitle = "按钮操作";

	/// <summary>
	/// Chooses the route in BuildOperates, names the rendered title-type attribute and is stamped
	/// onto every button by MergeOperates. It keeps the enum's default value until an attribute or
	/// Generate sets it.
	/// </summary>
	internal QuanoTec.Sys.Core.GTitleBarType TitleBarType;

	/// <summary>
	/// Passed to MergeOperates as every button's inline mode at write time; when true it also stops
	/// IsMainListVisible from reporting the main-list case.
	/// </summary>
	private bool operateHidden;

	/// <summary>
	/// Read only for targets that are neither form nor report, where an operation matches when its
	/// PageType is All or equals this value.
	/// </summary>
	internal QuanoTec.Sys.Model.OpPageType OperatePageType;

	/// <summary>
	/// InRow or InEditRow sends form and report pages to BuildOperateModel instead of the title-bar
	/// routes; the value is also stamped on form save and cancel buttons and filters print sets.
	/// </summary>
	internal QuanoTec.Sys.Model.OpType OperateType;

	/// <summary>
	/// Set by BuildOperates or Generate. Most builder methods read it through GetPageModel without
	/// a null check, so it must be set before any of them runs.
	/// </summary>
	private global::Core.PageViewModel pageModel;

	/// <summary>
	/// Supplies the UI writer that WriteOperateScript appends operation scripts to.
	/// </summary>
	private global::CodeGen.Pages.CodeWriterBase layoutModel;

	internal bool GetOperateHidden()
	{
		return operateHidden;
	}

	internal void SetOperateHidden(bool c)
	{
		operateHidden = c;
	}

	/// <summary>
	/// True only for the MainList title bar while operations are not hidden; a List bar, or
	/// MainList with operateHidden true, gives false.
	/// </summary>
	internal bool IsMainListVisible()
	{
		if (TitleBarType == QuanoTec.Sys.Core.GTitleBarType.MainList)
		{
			return !GetOperateHidden();
		}
		return false;
	}

	/// <summary>
	/// Tag style and value text are set here, before any node attribute is applied.
	/// </summary>
	internal OperateButtonBuilder()
	{
		SetTagStyle(QuanoTec.Design.ModelTagStyle.FunOperates);
		SetValueText(global::Core2.ResourceKeys.OperatesValue());
	}

	internal override string GetEmptyValue()
	{
		return global::Core2.ResourceKeys.EmptyOperatesValue();
	}

	/// <summary>
	/// In the main-list case the main-list tag is registered as a component as well as returned;
	/// every other case lets the base class choose the tag.
	/// </summary>
	internal override string GetTargetTag()
	{
		if (IsMainListVisible())
		{
			RegisterComponent(global::Core2.ResourceKeys.MainListTag());
			return global::Core2.ResourceKeys.MainListTag();
		}
		return base.GetTargetTag();
	}

	/// <summary>
	/// Three attribute groups are tried in order (title bar, page type, operation type), each
	/// matched by its name, alias or short name. Only the first matching group is handled; an
	/// attribute matching none goes to the base class. A value that Enum.TryParse cannot read,
	/// case-insensitively, leaves the field as it was, so "mainlist" sets MainList while an unknown
	/// word changes nothing.
	/// </summary>
	internal override void ApplyAttribute(string c, string e, global::HtmlAgilityPack.AttributeValueQuote i, global::HtmlAgilityPack.HtmlNode l, global::Core.HtmlNodeProcessor n)
	{
		// These defaults are passed by ref, so TryMatchAttributeValue can replace them with the
		// attribute's value before parsing.
		string o = global::Core2.ResourceKeys.DefaultTitleBarText();
		string p = global::Core2.ResourceKeys.DefaultOpTypeText();
		string q = global::Core2.ResourceKeys.DefaultPageTypeText();
		if (TryMatchAttributeValue(c, e, ref o, new string[] { global::Core2.ResourceKeys.TitleBarAttrName(), global::Core2.ResourceKeys.TitleBarAttrAlias(), global::Core2.ResourceKeys.TitleBarAttrShort() }))
		{
			// The starting value is overwritten by TryParse's out parameter; only a successful
			// parse reaches the field.
			QuanoTec.Sys.Core.GTitleBarType s = QuanoTec.Sys.Core.GTitleBarType.MainList;
			if (System.Enum.TryParse<QuanoTec.Sys.Core.GTitleBarType>(o, ignoreCase: true, out s))
			{
				TitleBarType = s;
			}
		}
		else if (TryMatchAttributeValue(c, e, ref q, new string[] { global::Core2.ResourceKeys.PageTypeAttrName(), global::Core2.ResourceKeys.PageTypeAttrAlias(), global::Core2.ResourceKeys.PageTypeAttrShort() }))
		{
			QuanoTec.Sys.Model.OpPageType t = QuanoTec.Sys.Model.OpPageType.List;
			if (System.Enum.TryParse<QuanoTec.Sys.Model.OpPageType>(q, ignoreCase: true, out t))
			{
				OperatePageType = t;
			}
		}
		else if (TryMatchAttributeValue(c, e, ref p, new string[] { global::Core2.ResourceKeys.OpTypeAttrName(), global::Core2.ResourceKeys.OpTypeAttrAlias(), global::Core2.ResourceKeys.OpTypeAttrShort() }))
		{
			QuanoTec.Sys.Model.OpType v = QuanoTec.Sys.Model.OpType.Global;
			if (System.Enum.TryParse<QuanoTec.Sys.Model.OpType>(p, ignoreCase: true, out v))
			{
				OperateType = v;
			}
		}
		else
		{
			base.ApplyAttribute(c, e, i, l, n);
		}
	}

	internal global::Core.PageViewModel GetPageModel()
	{
		return pageModel;
	}

	internal void SetPageModel(global::Core.PageViewModel c)
	{
		pageModel = c;
	}

	internal global::CodeGen.Pages.CodeWriterBase GetLayoutModel()
	{
		return layoutModel;
	}

	internal void SetLayoutModel(global::CodeGen.Pages.CodeWriterBase c)
	{
		layoutModel = c;
	}

	/// <summary>
	/// A blank or whitespace condition becomes the always text when i is true and the never text
	/// when false. The trimmed, lowercased text is then compared: the always text adds no binding,
	/// the never text binds the never text, and any other text is bound as the visible condition in
	/// its trimmed original case. Example: e = "  Status &gt; 0 " binds "Status &gt; 0"; e = ""
	/// with i = true binds nothing.
	/// </summary>
	private void ApplyVisibleCondition(OperateButtonModel c, string e, bool i)
	{
		string text = e;
		if (string.IsNullOrEmpty(text) || string.IsNullOrWhiteSpace(text))
		{
			text = ((!i) ? global::Core2.ResourceKeys.VisibleNeverText() : global::Core2.ResourceKeys.VisibleAlwaysText());
		}
		text = text.Trim();
		if (!(text.ToLower() == global::Core2.ResourceKeys.VisibleAlwaysText()))
		{
			if (text.ToLower() == global::Core2.ResourceKeys.VisibleNeverText())
			{
				c.AddBinding(global::Core2.ResourceKeys.VisibleConditionAttr(), global::Core2.ResourceKeys.VisibleNeverText(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			}
			else
			{
				c.AddBinding(global::Core2.ResourceKeys.VisibleConditionAttr(), text, global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			}
		}
	}

	/// <summary>
	/// Only InRow and InEditRow buttons get row bindings: row data wrapping c's camel-case name in
	/// binding delimiters, the row index value, and a target naming the stored page model's target.
	/// Every button gets the operation type, and a note only when o is positive, so callers pass 0
	/// to suppress the caption.
	/// </summary>
	internal virtual void BuildOperateElement(global::Core.PageViewModel c, OperateButtonModel e, string i, QuanoTec.Sys.Core.GTitleBarType l, QuanoTec.Sys.Model.OpType n, int o = 1)
	{
		if (n == global::QuanoTec.Sys.Model.OpType.InRow || n == global::QuanoTec.Sys.Model.OpType.InEditRow)
		{
			string value = c.CamelCaseName();
			e.AddBinding(global::Core2.ResourceKeys.RowDataAttr(), global::Core2.ResourceKeys.BindingOpen() + value + global::Core2.ResourceKeys.BindingClose(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			e.AddBinding(global::Core2.ResourceKeys.RowIndexAttr(), global::Core2.ResourceKeys.RowIndexValue(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			// This target comes from GetPageModel rather than c, so the stored page model must be
			// set even though c is passed in.
			e.AddBinding(global::Core2.ResourceKeys.TargetAttr(), GetPageModel().TargetName(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
		e.SetOpType(n);
		AddNoteWhenPositive(e, i, o);
	}

	/// <summary>
	/// The element is built first and the configured operation overlaid afterwards, so its text,
	/// icon and visible condition replace what the build set.
	/// </summary>
	private void ApplySysOperateElement(global::Core.PageViewModel c, QuanoTec.Sys.Model.SysOperate e, OperateButtonModel i, string l, QuanoTec.Sys.Core.GTitleBarType n, QuanoTec.Sys.Model.OpType o, int p = 1)
	{
		BuildOperateElement(c, i, l, n, o, p);
		ApplySysOperate(e, i);
	}

	/// <summary>
	/// Used for DiffUpdate operations: the default detail's Name becomes the note text, both
	/// details are handed the configured operation through ApplyTo, and the configured operation is
	/// then overlaid on the button.
	/// </summary>
	private void ApplyDefaultDetailsWithOperate(global::Core.PageViewModel c, QuanoTec.Sys.Model.SysOperate e, OperateButtonModel i, QuanoTec.Sys.Model.DefaultOperateDetail l, QuanoTec.Sys.Model.DefaultOperateDetail n, QuanoTec.Sys.Core.GTitleBarType o, QuanoTec.Sys.Model.OpType p, int q = 1)
	{
		ApplyDefaultDetails(c, i, l, n, o, p, l.Name, false, e, q);
		ApplySysOperate(e, i);
	}

	/// <summary>
	/// Either detail may be null and is then skipped; q is passed to ApplyTo unchanged, and the
	/// element is built only after both details have been applied.
	/// </summary>
	private void ApplyDefaultDetails(global::Core.PageViewModel c, OperateButtonModel e, QuanoTec.Sys.Model.DefaultOperateDetail i, QuanoTec.Sys.Model.DefaultOperateDetail l, QuanoTec.Sys.Core.GTitleBarType n, QuanoTec.Sys.Model.OpType o, string p, bool q, QuanoTec.Sys.Model.SysOperate s, int t = 1)
	{
		i?.ApplyTo(s, q);
		l?.ApplyTo(s, q);
		BuildOperateElement(c, e, p, n, o, t);
	}

	/// <summary>
	/// A fresh empty SysOperate receives the two details and is then overlaid on the button, so
	/// only values the details supply reach it. When no note text is given, i.Name is used, so i
	/// must not be null in that case.
	/// </summary>
	private void BuildDefaultOperate(global::Core.PageViewModel c, OperateButtonModel e, QuanoTec.Sys.Model.DefaultOperateDetail i, QuanoTec.Sys.Model.DefaultOperateDetail l, QuanoTec.Sys.Core.GTitleBarType n, QuanoTec.Sys.Model.OpType o, int p = 1, string q = null)
	{
		global::QuanoTec.Sys.Model.SysOperate sysOperate = new global::QuanoTec.Sys.Model.SysOperate();
		if (string.IsNullOrEmpty(q))
		{
			q = i.Name;
		}
		ApplyDefaultDetails(c, e, i, l, n, o, q, false, sysOperate, p);
		ApplySysOperate(sysOperate, e);
	}

	/// <summary>
	/// A null operation changes nothing. Each non-empty field overrides one aspect: BindOrAlias
	/// becomes the inner text, Icon2 updates the binding targets, and the leading part of Hint3
	/// becomes the visible condition. The common settings are applied last in every non-null case.
	/// </summary>
	private void ApplySysOperate(global::QuanoTec.Sys.Model.SysOperate c, OperateButtonModel e)
	{
		if (c != null)
		{
			if (!string.IsNullOrEmpty(c.BindOrAlias))
			{
				e.InnerText = c.BindOrAlias;
			}
			if (!string.IsNullOrEmpty(c.Icon2))
			{
				e.UpdateBindingTargets(c.Icon2);
			}
			if (!string.IsNullOrEmpty(c.Hint3))
			{
				e.AddBinding(global::Core2.ResourceKeys.VisibleConditionAttr(), global::QuanoTec.Sys.Model.BoolConditionsInfo.GetLeadingPart(c.Hint3, true), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			}
			ApplyCommonOperate(e, c);
		}
	}

	/// <summary>
	/// Adds one button for a configured operation, labelled with BindOrAlias. A positive Width2
	/// gives a ref binding built from the prefix, the lowercased target name and the lowercased
	/// operation name, so target "Order" with name "Print" yields prefix + "orderprint"; such
	/// buttons later become parents in MergeOperates. Otherwise the button gets Icon2 as its event
	/// binding and ImageUrl as its spec.
	/// </summary>
	internal virtual void AddSysOperate(global::Core.PageViewModel c, global::DataAccess.ChildContainerModel e, global::QuanoTec.Sys.Model.SysOperate i, QuanoTec.Sys.Core.GTitleBarType l, QuanoTec.Sys.Model.OpType n)
	{
		OperateButtonModel button = new OperateButtonModel(i.BindOrAlias);
		if (i.Width2 > 0)
		{
			button.AddBinding(global::Core2.ResourceKeys.RefAttr(), global::Core2.ResourceKeys.RefPrefix() + c.TargetName().ToLower() + i.Name.ToLower(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
		else
		{
			((global::QuanoTec.Design.BaseAttr)button).AddEventBinding(i.Icon2);
			button.SetButtonSpec(i.ImageUrl);
		}
		// The button is added before the remaining settings are applied; those calls change the
		// same object in place.
		e.Children.Add(button);
		if (!string.IsNullOrEmpty(i.Hint3))
		{
			button.AddBinding(global::Core2.ResourceKeys.VisibleConditionAttr(), global::QuanoTec.Sys.Model.BoolConditionsInfo.GetLeadingPart(i.Hint3, true), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
		BuildCommonOperateElement(c, button, i, l, n);
	}

	/// <summary>
	/// Stores the common operate on the button, which MergeOperates later reads back through
	/// GetCommonOperate, and sets the operation target from Label. A non-empty Caption's leading
	/// part is wrapped into the title expression.
	/// </summary>
	private void ApplyCommonOperate(OperateButtonModel c, global::QuanoTec.Sys.Model.SysCommonOperate e)
	{
		c.SetCommonOperate(e);
		c.SetOpTarget(e.Label);
		if (!string.IsNullOrEmpty(e.Caption))
		{
			c.AddBinding(global::Core2.ResourceKeys.TitleAttr(), global::Core2.ResourceKeys.ExpressionOpen() + global::QuanoTec.Sys.Model.BoolConditionsInfo.GetLeadingPart(e.Caption, false) + global::Core2.ResourceKeys.BindingClose(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
		// Rank zero or below returns here, so the three custom attribute pairs below are bound
		// only for a positive Rank.
		if (e.Rank <= 0)
		{
			return;
		}
		// ClassName, Href and ConfirmMessage are used as attribute names, with ClickHandler,
		// Target and Hint as their values; each pair is bound only when both halves are non-empty.
		if (!string.IsNullOrEmpty(e.ClassName) && !string.IsNullOrEmpty(e.ClickHandler))
		{
			c.AddBinding(e.ClassName, e.ClickHandler ?? global::Core2.ResourceKeys.EmptyText(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
		if (!string.IsNullOrEmpty(e.Href) && !string.IsNullOrEmpty(e.Target))
		{
			c.AddBinding(e.Href, e.Target ?? global::Core2.ResourceKeys.EmptyText(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
		if (!string.IsNullOrEmpty(e.ConfirmMessage) && !string.IsNullOrEmpty(e.Hint))
		{
			c.AddBinding(e.ConfirmMessage, e.Hint ?? global::Core2.ResourceKeys.EmptyText(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
		}
	}

	/// <summary>
	/// Common settings go first and the element build second; the operation's Name is the note text
	/// and its Index decides whether a note is added, since only a positive Index adds one.
	/// </summary>
	private void BuildCommonOperateElement(global::Core.PageViewModel c, OperateButtonModel e, global::QuanoTec.Sys.Model.SysCommonOperate i, QuanoTec.Sys.Core.GTitleBarType l, QuanoTec.Sys.Model.OpType n)
	{
		ApplyCommonOperate(e, i);
		BuildOperateElement(c, e, i.Name, l, n, i.Index);
	}

	/// <summary>
	/// A null or empty list adds nothing. Each print set whose FormCode equals i and whose
	/// GetOpType equals l gets one button named with its Name plus the print suffix and carrying
	/// the default export operate. Buttons are added to c in list order, and each is added before
	/// its common settings and note are applied.
	/// </summary>
	internal virtual void AddPrintOperates(OperateButtonBuilder c, System.Collections.Generic.List<global::QuanoTec.Sys.Model.SysPrintSet> e, string i, QuanoTec.Sys.Model.OpType l, QuanoTec.Sys.Core.GTitleBarType n)
	{
		if (e == null || e.Count <= 0)
		{
			return;
		}
		foreach (global::QuanoTec.Sys.Model.SysPrintSet item in e)
		{
			if (!(item.FormCode != i) && item.GetOpType() == l)
			{
				OperateButtonModel button = new OperateButtonModel(item.Alias, item.Name + global::Core2.ResourceKeys.PrintButtonSuffix(), GetPageModel().DefaultExportOperate());
				button.SetTitleBarType(n);
				button.SetOpType(l);
				button.SetButtonSpec(item.ImageUrl);
				// True when the global print type is none; it wraps a Header condition in the
				// print display delimiters, or, without a Header, shows the button under the
				// mobile display condition.
				bool flag = GetPageModel().DataContext().GetGlobalSettings().GetPrintType() == QuanoTec.Sys.Model.SysPrintType.none;
				if (!string.IsNullOrEmpty(item.Header))
				{
					string t = global::QuanoTec.Sys.Model.BoolConditionsInfo.GetLeadingPart(item.Header, true);
					if (flag)
					{
						button.AddDisplayBinding(global::Core2.ResourceKeys.PrintDisplayOpen() + t + global::Core2.ResourceKeys.PrintDisplayClose());
					}
					else
					{
						button.AddDisplayBinding(t);
					}
				}
				else if (flag)
				{
					button.AddDisplayBinding(global::Core2.ResourceKeys.MobileDisplayCondition());
				}
				c.Children.Add(button);
				BuildCommonOperateElement(GetPageModel(), button, item, n, l);
			}
		}
	}

	/// <summary>
	/// Builds the edit-page title bar. Named operations (save, cancel, add, edit, delete, view)
	/// whose OpKind is Edit or Global are checked: Update adds the configured button at once and
	/// drops the default, DiffUpdate keeps the default and remembers the operation to overlay, and
	/// any other override just drops the default. Other Insert, SameName or Inner operations for
	/// All or Edit pages are added as Global. Defaults are then appended in the order add, delete,
	/// edit, view, save, cancel, followed by matching print buttons.
	/// </summary>
	protected virtual void AddFormOperates(global::Core.PageViewModel c, OperateButtonBuilder e, QuanoTec.Sys.Core.GTitleBarType i, global::QuanoTec.Sys.Model.SysSetForm l)
	{
		// flag and flag2 to flag6 record whether each default button (save, cancel, delete, add,
		// edit, view) is still wanted; the sysOperate fields hold the DiffUpdate operation to
		// overlay on it.
		bool flag = true;
		QuanoTec.Sys.Model.SysOperate sysOperate = null;
		QuanoTec.Sys.Model.SysOperate sysOperate2 = null;
		bool flag2 = true;
		bool flag3 = true;
		QuanoTec.Sys.Model.SysOperate sysOperate3 = null;
		bool flag4 = true;
		QuanoTec.Sys.Model.SysOperate sysOperate4 = null;
		bool flag5 = true;
		QuanoTec.Sys.Model.SysOperate sysOperate5 = null;
		bool flag6 = true;
		QuanoTec.Sys.Model.SysOperate sysOperate6 = null;
		// rowOp stays Global in this method, so add, edit, delete and view buttons here get the
		// Global operation type and no row bindings.
		QuanoTec.Sys.Model.OpType rowOp = QuanoTec.Sys.Model.OpType.Global;
		// Save, add, delete, edit and view defaults are created only for form targets; cancel is
		// not gated by this.
		bool flag7 = GetPageModel().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form;
		foreach (QuanoTec.Sys.Model.SysOperate item in GetPageModel().Operates())
		{
			// Only Edit and Global operations can replace or overlay a named default on this bar.
			bool flag8 = item.OpKind == QuanoTec.Sys.Model.OpType.Edit || item.OpKind == QuanoTec.Sys.Model.OpType.Global;
			// Save is matched only on form targets; elsewhere a save-named operation falls through
			// to the later branches.
			if (flag7 && item.Name == global::Core2.ResourceKeys.SaveOperateName() && flag8)
			{
				flag = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), e, item, i, QuanoTec.Sys.Model.OpType.Global);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					// DiffUpdate restores the flag cleared just above, so the default button is
					// still built and this operation is overlaid on it.
					flag = true;
					sysOperate = item;
				}
			}
			else if (item.Name == global::Core2.ResourceKeys.CancelOperateName() && flag8)
			{
				flag2 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), e, item, i, QuanoTec.Sys.Model.OpType.Global);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag2 = true;
					sysOperate2 = item;
				}
			}
			else if (item.Name == global::Core2.ResourceKeys.AddOperateName() && flag8)
			{
				flag4 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), e, item, i, rowOp);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag4 = true;
					sysOperate4 = item;
				}
			}
			else if (item.Name == global::Core2.ResourceKeys.EditOperateName() && flag8)
			{
				flag5 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), e, item, i, rowOp);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag5 = true;
					sysOperate5 = item;
				}
			}
			else if (item.Name == global::Core2.ResourceKeys.DeleteOperateName() && flag8)
			{
				flag3 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), e, item, i, rowOp);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag3 = true;
					sysOperate3 = item;
				}
			}
			else if (item.Name == global::Core2.ResourceKeys.ViewOperateName() && flag8)
			{
				flag6 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), e, item, i, rowOp);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag6 = true;
					sysOperate6 = item;
				}
			}
			else if ((item.Override == QuanoTec.Sys.Model.OpOverideType.Insert || item.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item.Override == QuanoTec.Sys.Model.OpOverideType.Inner) && (item.PageType == QuanoTec.Sys.Model.OpPageType.All || item.PageType == QuanoTec.Sys.Model.OpPageType.Edit))
			{
				// Operations that are not named defaults are added only when meant for All or Edit
				// pages, always with the Global operation type.
				AddSysOperate(GetPageModel(), e, item, i, QuanoTec.Sys.Model.OpType.Global);
			}
		}
		if (flag7 && flag4)
		{
			// Parse reads the form's detail filter with 1 and the default key; this edit-bar path
			// accepts an OperateType of 2 or 3, while the list and row paths accept 1 or 3.
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(GetPageModel().Form().GetDetailFilter(), 1, global::Core2.ResourceKeys.DefaultConditionKey());
			if (operateConditionsInfo.OperateType == 2 || operateConditionsInfo.OperateType == 3)
			{
				OperateButtonModel button = new OperateButtonModel(global::Core2.ResourceKeys.AddButtonAlias(), global::Core2.ResourceKeys.AddButtonName(), GetPageModel().DefaultAddOperate());
				if (sysOperate4 != null)
				{
					// A remembered DiffUpdate operation takes the default add operate and the edit
					// detail, then overlays its own settings.
					ApplyDefaultDetailsWithOperate(GetPageModel(), sysOperate4, button, GetPageModel().DefaultAddOperate(), operateConditionsInfo.EditOperateDetail, i, rowOp);
				}
				else
				{
					BuildDefaultOperate(GetPageModel(), button, GetPageModel().DefaultAddOperate(), operateConditionsInfo.EditOperateDetail, i, rowOp, 1);
					// Without an override, the edit conditions decide visibility; a blank
					// condition here means never shown, because i is false.
					ApplyVisibleCondition(button, operateConditionsInfo.EditConditions, false);
				}
				e.Children.Add(button);
			}
		}
		if (flag7 && flag3)
		{
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo2 = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(GetPageModel().Form().GetDetailScript(), 3, global::Core2.ResourceKeys.DefaultConditionKey());
			if (operateConditionsInfo2.OperateType == 2 || operateConditionsInfo2.OperateType == 3)
			{
				OperateButtonModel button2 = new OperateButtonModel(global::Core2.ResourceKeys.DeleteButtonAlias(), global::Core2.ResourceKeys.DeleteButtonName(), GetPageModel().DefaultDeleteOperate());
				if (sysOperate3 != null)
				{
					ApplyDefaultDetailsWithOperate(GetPageModel(), sysOperate3, button2, GetPageModel().DefaultDeleteOperate(), operateConditionsInfo2.EditOperateDetail, i, rowOp);
				}
				else
				{
					BuildDefaultOperate(GetPageModel(), button2, GetPageModel().DefaultDeleteOperate(), operateConditionsInfo2.EditOperateDetail, i, rowOp, 1);
					// For delete, a blank condition means always shown (i is true), and the edit
					// conditions pass through JoinVScriptNotPopUp first.
					ApplyVisibleCondition(button2, GetPageModel().Form().JoinVScriptNotPopUp(operateConditionsInfo2.EditConditions), true);
				}
				e.Children.Add(button2);
			}
		}
		if (flag7 && flag5)
		{
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo3 = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(GetPageModel().Form().GetDetailStyle(), 1, global::Core2.ResourceKeys.DefaultConditionKey());
			if (operateConditionsInfo3.OperateType == 2 || operateConditionsInfo3.OperateType == 3)
			{
				OperateButtonModel button3 = new OperateButtonModel(global::Core2.ResourceKeys.EditButtonAlias(), global::Core2.ResourceKeys.EditButtonName(), GetPageModel().DefaultEditOperate());
				if (sysOperate5 != null)
				{
					ApplyDefaultDetailsWithOperate(GetPageModel(), sysOperate5, button3, GetPageModel().DefaultEditOperate(), operateConditionsInfo3.EditOperateDetail, i, rowOp);
				}
				else
				{
					BuildDefaultOperate(GetPageModel(), button3, GetPageModel().DefaultEditOperate(), operateConditionsInfo3.EditOperateDetail, i, rowOp, 1);
					ApplyVisibleCondition(button3, GetPageModel().Form().JoinVScriptNotPopUp(operateConditionsInfo3.EditConditions), false);
				}
				e.Children.Add(button3);
			}
		}
		if (flag7 && flag6)
		{
			// The view default reads the detail class with 0 and the view condition key, unlike
			// the other three defaults.
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo4 = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(GetPageModel().Form().GetDetailClass(), 0, global::Core2.ResourceKeys.ViewConditionKey());
			if (operateConditionsInfo4.OperateType == 2 || operateConditionsInfo4.OperateType == 3)
			{
				OperateButtonModel button4 = new OperateButtonModel(global::Core2.ResourceKeys.ViewButtonAlias(), global::Core2.ResourceKeys.ViewButtonName(), GetPageModel().DefaultViewOperate());
				if (sysOperate6 != null)
				{
					ApplySysOperateElement(GetPageModel(), sysOperate6, button4, global::Core2.ResourceKeys.CallSuffix(), i, rowOp);
				}
				else
				{
					// Passing 0 as the last argument adds no note caption to the default view
					// button.
					BuildOperateElement(GetPageModel(), button4, global::Core2.ResourceKeys.CallSuffix(), i, rowOp, 0);
					ApplyVisibleCondition(button4, operateConditionsInfo4.EditConditions, false);
				}
				e.Children.Add(button4);
			}
		}
		// Save and cancel have no default operate: a remembered DiffUpdate operation is overlaid,
		// then the builder's OperateType and a fixed display binding are applied.
		if (flag7 && flag)
		{
			OperateButtonModel button5 = new OperateButtonModel(global::Core2.ResourceKeys.SaveButtonAlias(), global::Core2.ResourceKeys.SaveButtonName());
			if (sysOperate != null)
			{
				ApplySysOperate(sysOperate, button5);
			}
			button5.SetOpType(OperateType);
			button5.AddDisplayBinding(global::Core2.ResourceKeys.SaveFormDisplay());
			e.Children.Add(button5);
		}
		// Cancel depends only on its own flag, so non-form targets still get a cancel button.
		if (flag2)
		{
			OperateButtonModel button6 = new OperateButtonModel(global::Core2.ResourceKeys.CancelButtonAlias(), global::Core2.ResourceKeys.CancelButtonName());
			if (sysOperate2 != null)
			{
				ApplySysOperate(sysOperate2, button6);
			}
			button6.SetOpType(OperateType);
			button6.AddDisplayBinding(global::Core2.ResourceKeys.CancelFormDisplay());
			e.Children.Add(button6);
		}
		// Print sets are filtered by the edit print form code and the builder's OperateType.
		AddPrintOperates(e, GetPageModel().PrintSets(), global::Core2.ResourceKeys.EditPrintFormCode(), OperateType, i);
	}

	/// <summary>
	/// Adds list-bar buttons for selected rows. On form targets, Global delete and edit operations
	/// replace (Update, added as MutiSelect) or keep (DiffUpdate) their defaults. When n is true,
	/// InRow operations with Insert, SameName or Inner overrides for All, List or Report pages are
	/// also added, on a List bar as MutiSelect. Default delete and edit buttons follow, both bound
	/// to the target and shown under a combined display condition. Only when n is true do sub-form
	/// buttons and a save/cancel pair follow.
	/// </summary>
	protected virtual void AddListOperates(global::Core.PageViewModel c, OperateButtonBuilder e, QuanoTec.Sys.Core.GTitleBarType i, global::QuanoTec.Sys.Model.SysSetForm l, bool n, QuanoTec.Sys.Model.ListCommonSysOperateType o)
	{
		bool flag = true;
		bool flag2 = true;
		QuanoTec.Sys.Model.SysOperate sysOperate = null;
		bool flag3 = c.TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form;
		foreach (QuanoTec.Sys.Model.SysOperate item2 in c.Operates())
		{
			if (flag3 && item2.Name == global::Core2.ResourceKeys.DeleteOperateName() && item2.OpKind == QuanoTec.Sys.Model.OpType.Global)
			{
				flag = false;
				if (item2.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(c, e, item2, i, QuanoTec.Sys.Model.OpType.MutiSelect);
				}
				else if (item2.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag = true;
					sysOperate = item2;
				}
			}
			else if (flag3 && item2.Name == global::Core2.ResourceKeys.EditOperateName() && item2.OpKind == QuanoTec.Sys.Model.OpType.Global)
			{
				flag2 = false;
				if (item2.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(c, e, item2, i, QuanoTec.Sys.Model.OpType.MutiSelect);
				}
				else if (item2.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					// A DiffUpdate edit only keeps the default edit button; unlike delete, the
					// operation itself is not remembered or overlaid.
					flag2 = true;
				}
			}
			else if (n && (item2.Override == QuanoTec.Sys.Model.OpOverideType.Insert || item2.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item2.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item2.Override == QuanoTec.Sys.Model.OpOverideType.Inner) && (item2.PageType == QuanoTec.Sys.Model.OpPageType.All || item2.PageType == QuanoTec.Sys.Model.OpPageType.List || item2.PageType == QuanoTec.Sys.Model.OpPageType.Report) && item2.OpKind == QuanoTec.Sys.Model.OpType.InRow)
			{
				AddSysOperate(c, e, item2, QuanoTec.Sys.Core.GTitleBarType.List, QuanoTec.Sys.Model.OpType.MutiSelect);
			}
		}
		// text is the device display condition: with n it is set for the pc-edit-table list view
		// types with mobile table or custom views, without n for the MobiInLinePcTop and
		// InLineAndPcTop operation types; otherwise it stays the empty resource text.
		string text = global::Core2.ResourceKeys.EmptyText();
		if (n)
		{
			if (l.ListViewType == QuanoTec.Sys.Model.ListViewTypeEnum.pcEditTableMobiTable || l.ListViewType == QuanoTec.Sys.Model.ListViewTypeEnum.pcEditTableMobiCustom)
			{
				text = global::Core2.ResourceKeys.MobileDisplayCondition();
			}
		}
		else if (o == QuanoTec.Sys.Model.ListCommonSysOperateType.MobiInLinePcTop || o == QuanoTec.Sys.Model.ListCommonSysOperateType.InLineAndPcTop)
		{
			text = global::Core2.ResourceKeys.MobileDisplayCondition();
		}
		// text2 names the list reference from the form name; text3 is the selection condition,
		// built from the prefixed target name twice, or from text2 plus the list-selected
		// condition when n is true.
		string text2 = global::Core2.ResourceKeys.ListRefPrefix() + l.Name;
		string text3 = c.PrefixedTargetName() + global::Core2.ResourceKeys.ConditionJoiner() + c.PrefixedTargetName() + global::Core2.ResourceKeys.SelectedCondition();
		if (n)
		{
			text3 = text2 + global::Core2.ResourceKeys.ListSelectedCondition();
		}
		if (flag3 && flag)
		{
			// The main-list bar uses a fixed delete name; other bars append the delete suffix to
			// the target name.
			OperateButtonModel button = new OperateButtonModel(global::Core2.ResourceKeys.DeleteButtonAlias(), (i == QuanoTec.Sys.Core.GTitleBarType.MainList) ? global::Core2.ResourceKeys.MainDeleteButtonName() : (c.TargetName() + global::Core2.ResourceKeys.DeleteButtonSuffix()), c.DefaultDeleteOperate());
			button.AddBinding(global::Core2.ResourceKeys.TargetAttr(), c.TargetName(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			button.SetOpType(QuanoTec.Sys.Model.OpType.MutiSelect);
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(c.Form().GetDetailScript(), 3, global::Core2.ResourceKeys.DefaultConditionKey());
			// The default delete appears only when the detail script conditions give OperateType 1
			// or 3; a remembered DiffUpdate operation then replaces the visible condition
			// handling, where a blank list condition means always shown.
			if (operateConditionsInfo.OperateType == 1 || operateConditionsInfo.OperateType == 3)
			{
				if (sysOperate != null)
				{
					ApplySysOperate(sysOperate, button);
				}
				else
				{
					ApplyVisibleCondition(button, operateConditionsInfo.ListConditions, true);
				}
				ApplyCombinedDisplay(button, text, text3);
				e.Children.Add(button);
				// The note is added after the button joins the children; it names the default
				// delete operate and the target.
				AddFormattedNote(button, c.DefaultDeleteOperate().Name, c.TargetName());
			}
		}
		// flag4 is false here, so the default edit button depends only on the form target and
		// flag2, with no condition parsing.
		bool flag4 = false;
		if (flag3 && flag2 && !flag4)
		{
			OperateButtonModel button2 = new OperateButtonModel(global::Core2.ResourceKeys.EditButtonAlias(), (i == QuanoTec.Sys.Core.GTitleBarType.MainList) ? global::Core2.ResourceKeys.MainEditButtonName() : (c.TargetName() + global::Core2.ResourceKeys.EditButtonSuffix()), c.DefaultEditOperate());
			button2.AddBinding(global::Core2.ResourceKeys.TargetAttr(), c.TargetName(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			button2.SetOpType(QuanoTec.Sys.Model.OpType.MutiSelect);
			ApplyCombinedDisplay(button2, text, text3);
			AddFormattedNote(button2, c.DefaultEditOperate().Name, c.TargetName());
			e.Children.Add(button2);
		}
		// Without n the method ends here, so sub-form buttons and the save/cancel pair are only
		// for multi-select edit tables.
		if (!n)
		{
			return;
		}
		// Only children whose form has RunAt 0 get a button; it shows the child's alias and
		// default delete operate but is bound to the parent's target name.
		if (flag3 && c.children != null && c.children.Count > 0)
		{
			foreach (global::Core.PageViewModel item3 in c.children)
			{
				if (item3.Form().RunAt == 0)
				{
					OperateButtonModel button3 = new OperateButtonModel(item3.TargetAliasOrDefault(), global::Core2.ResourceKeys.SubFormButtonPrefix() + item3.TargetName(), item3.DefaultDeleteOperate());
					button3.AddBinding(global::Core2.ResourceKeys.TargetAttr(), c.TargetName(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
					button3.SetOpType(QuanoTec.Sys.Model.OpType.MutiSelect);
					if (!string.IsNullOrEmpty(text))
					{
						button3.AddDisplayBinding(text);
					}
					e.Children.Add(button3);
					AddFormattedNote(button3, item3.DefaultDeleteOperate().Name, c.TargetName());
				}
			}
		}
		if (flag3)
		{
			// Save and cancel are bound to the target and shown under the device condition joined
			// with a call naming the target and list reference, e.g. target "Order" and list "L"
			// give SaveButtonName + "Order" + separator + ListRefPrefix + "L" + close.
			OperateButtonModel button4 = new OperateButtonModel(global::Core2.ResourceKeys.SaveButtonAlias(), c.TargetName() + global::Core2.ResourceKeys.SaveButtonName());
			button4.AddBinding(global::Core2.ResourceKeys.TargetAttr(), c.TargetName(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			button4.SetOpType(QuanoTec.Sys.Model.OpType.MutiSelect);
			ApplyCombinedDisplay(button4, text, global::Core2.ResourceKeys.SaveButtonName() + c.TargetName() + global::Core2.ResourceKeys.ArgumentSeparator() + text2 + global::Core2.ResourceKeys.ArgumentClose());
			e.Children.Add(button4);
			button4 = new OperateButtonModel(global::Core2.ResourceKeys.CancelButtonAlias(), c.TargetName() + global::Core2.ResourceKeys.CancelButtonName());
			button4.AddBinding(global::Core2.ResourceKeys.TargetAttr(), c.TargetName(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			button4.SetOpType(QuanoTec.Sys.Model.OpType.MutiSelect);
			ApplyCombinedDisplay(button4, text, global::Core2.ResourceKeys.CancelButtonName() + c.TargetName() + global::Core2.ResourceKeys.ArgumentSeparator() + text2 + global::Core2.ResourceKeys.ArgumentClose());
			e.Children.Add(button4);
		}
	}

	/// <summary>
	/// Joins the two conditions: the joiner goes between them only when e is non-empty, and when i
	/// is empty e is used alone. Nothing is bound when the result is empty. Example: e = "a", i =
	/// "x" binds "a" + joiner + "x"; e = "", i = "x" binds the empty resource text followed by "x".
	/// </summary>
	private void ApplyCombinedDisplay(OperateButtonModel c, string e, string i)
	{
		string text = e;
		if (!string.IsNullOrEmpty(i))
		{
			text = text + (string.IsNullOrEmpty(text) ? global::Core2.ResourceKeys.EmptyText() : global::Core2.ResourceKeys.ConditionJoiner()) + i;
		}
		if (!string.IsNullOrEmpty(text))
		{
			c.AddDisplayBinding(text);
		}
	}

	/// <summary>
	/// Sets e's title bar type first, then branches. A List bar scans Global add operations and
	/// other Global operations for All, List or Report pages, adds a default add button named after
	/// the form when allowed, and hands over to AddListOperates for multi-select edit tables or
	/// forms with top operations. MainEdit goes to AddFormOperates. Any other bar gets a fixed
	/// save/cancel pair bound to the form name.
	/// </summary>
	private void BuildTitleBarOperates(global::Core.PageViewModel c, OperateButtonBuilder e, QuanoTec.Sys.Core.GTitleBarType i, global::QuanoTec.Sys.Model.SysSetForm l)
	{
		e.TitleBarType = i;
		if (i == QuanoTec.Sys.Core.GTitleBarType.List)
		{
			bool flag = true;
			QuanoTec.Sys.Model.SysOperate sysOperate = null;
			bool flag2 = GetPageModel().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form;
			foreach (QuanoTec.Sys.Model.SysOperate item3 in GetPageModel().Operates())
			{
				bool flag3 = item3.OpKind == QuanoTec.Sys.Model.OpType.Global;
				if (flag2 && item3.Name == global::Core2.ResourceKeys.AddOperateName() && flag3)
				{
					flag = false;
					if (item3.Override == QuanoTec.Sys.Model.OpOverideType.Update)
					{
						AddSysOperate(GetPageModel(), e, item3, QuanoTec.Sys.Core.GTitleBarType.List, QuanoTec.Sys.Model.OpType.Global);
					}
					else if (item3.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
					{
						flag = true;
						sysOperate = item3;
					}
				}
				else if ((item3.Override == QuanoTec.Sys.Model.OpOverideType.Insert || item3.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item3.Override == QuanoTec.Sys.Model.OpOverideType.Inner) && (item3.PageType == QuanoTec.Sys.Model.OpPageType.All || item3.PageType == QuanoTec.Sys.Model.OpPageType.List || item3.PageType == QuanoTec.Sys.Model.OpPageType.Report) && item3.OpKind == QuanoTec.Sys.Model.OpType.Global)
				{
					AddSysOperate(GetPageModel(), e, item3, QuanoTec.Sys.Core.GTitleBarType.List, QuanoTec.Sys.Model.OpType.Global);
				}
			}
			if (flag2 && flag)
			{
				QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(GetPageModel().Form().GetDetailFilter(), 1, global::Core2.ResourceKeys.DefaultConditionKey());
				// The default add button on a List bar needs OperateType 1 or 3 from the detail
				// filter; a blank list condition then means always shown.
				if (operateConditionsInfo.OperateType == 1 || operateConditionsInfo.OperateType == 3)
				{
					OperateButtonModel button = new OperateButtonModel(global::Core2.ResourceKeys.AddButtonAlias(), l.Name + global::Core2.ResourceKeys.AddButtonName(), GetPageModel().DefaultAddOperate());
					if (sysOperate != null)
					{
						ApplyDefaultDetailsWithOperate(GetPageModel(), sysOperate, button, GetPageModel().DefaultAddOperate(), operateConditionsInfo.ListOperateDetail, QuanoTec.Sys.Core.GTitleBarType.List, QuanoTec.Sys.Model.OpType.Global);
					}
					else
					{
						BuildDefaultOperate(GetPageModel(), button, GetPageModel().DefaultAddOperate(), operateConditionsInfo.ListOperateDetail, QuanoTec.Sys.Core.GTitleBarType.List, QuanoTec.Sys.Model.OpType.Global, 1);
						ApplyVisibleCondition(button, operateConditionsInfo.ListConditions, true);
					}
					e.Children.Add(button);
				}
			}
			// The multi-select list operations apply only to the three edit-table view types and
			// only when the form enables multi-select operations.
			bool flag4 = (l.ListViewType == QuanoTec.Sys.Model.ListViewTypeEnum.editTableAll || l.ListViewType == QuanoTec.Sys.Model.ListViewTypeEnum.pcEditTableMobiTable || l.ListViewType == QuanoTec.Sys.Model.ListViewTypeEnum.pcEditTableMobiCustom) && l.UseMutiSelectOperates;
			QuanoTec.Sys.Model.ListCommonSysOperateType viewType = QuanoTec.Sys.Model.ListCommonSysOperateType.None;
			bool flag5 = false;
			if (flag2)
			{
				flag5 = c.Form().HasTopOperates();
				viewType = c.Form().GetOperateType();
			}
			if (flag4 || flag5)
			{
				// After the list operations are added the method returns; when neither condition
				// holds the List branch simply ends.
				AddListOperates(c, e, i, l, flag4, viewType);
				return;
			}
		}
		else
		{
			if (i == QuanoTec.Sys.Core.GTitleBarType.MainEdit)
			{
				AddFormOperates(c, e, i, l);
				return;
			}
			// Fallback bars get a save and cancel pair whose display binding calls the save or
			// cancel name with the form name and call suffix; no configured operations are
			// consulted.
			OperateButtonModel button2 = new OperateButtonModel(global::Core2.ResourceKeys.SaveButtonAlias(), l.Name + global::Core2.ResourceKeys.SaveButtonName());
			button2.AddBinding(global::Core2.ResourceKeys.TargetAttr(), l.Name, global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			button2.SetOpType(QuanoTec.Sys.Model.OpType.Global);
			button2.AddDisplayBinding(global::Core2.ResourceKeys.SaveButtonName() + l.Name + global::Core2.ResourceKeys.CallSuffix());
			e.Children.Add(button2);
			button2 = new OperateButtonModel(global::Core2.ResourceKeys.CancelButtonAlias(), l.Name + global::Core2.ResourceKeys.CancelButtonName());
			button2.AddBinding(global::Core2.ResourceKeys.TargetAttr(), l.Name, global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
			button2.SetOpType(QuanoTec.Sys.Model.OpType.Global);
			button2.AddDisplayBinding(global::Core2.ResourceKeys.CancelButtonName() + l.Name + global::Core2.ResourceKeys.CallSuffix());
			e.Children.Add(button2);
		}
	}

	/// <summary>
	/// Builds the main-list bar. Top operations, when the form has them, come first through
	/// AddListOperates without multi-select. Configured Global operations follow: a Global add
	/// operation replaces or overlays the default add button, and Insert, SameName or Inner
	/// operations for All, List or Report pages are added directly. A default add button comes next
	/// when the conditions give OperateType 1 or 3, then matching print buttons.
	/// </summary>
	protected virtual void AddOperates(OperateButtonBuilder c)
	{
		bool flag = true;
		QuanoTec.Sys.Model.SysOperate sysOperate = null;
		bool flag2 = GetPageModel().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form;
		QuanoTec.Sys.Model.ListCommonSysOperateType viewType = QuanoTec.Sys.Model.ListCommonSysOperateType.None;
		bool flag3 = false;
		if (flag2)
		{
			flag3 = GetPageModel().Form().HasTopOperates();
			viewType = GetPageModel().Form().GetOperateType();
		}
		if (flag3)
		{
			AddListOperates(GetPageModel(), c, QuanoTec.Sys.Core.GTitleBarType.MainList, GetPageModel().Form(), false, viewType);
		}
		foreach (QuanoTec.Sys.Model.SysOperate item2 in GetPageModel().Operates())
		{
			bool flag4 = item2.OpKind == QuanoTec.Sys.Model.OpType.Global;
			if (flag2 && item2.Name == global::Core2.ResourceKeys.AddOperateName() && flag4)
			{
				flag = false;
				if (item2.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(GetPageModel(), c, item2, QuanoTec.Sys.Core.GTitleBarType.MainList, QuanoTec.Sys.Model.OpType.Global);
				}
				else if (item2.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag = true;
					sysOperate = item2;
				}
			}
			else if ((item2.Override == QuanoTec.Sys.Model.OpOverideType.Insert || item2.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item2.Override == QuanoTec.Sys.Model.OpOverideType.Inner) && (item2.PageType == QuanoTec.Sys.Model.OpPageType.All || item2.PageType == QuanoTec.Sys.Model.OpPageType.List || item2.PageType == QuanoTec.Sys.Model.OpPageType.Report) && item2.OpKind == QuanoTec.Sys.Model.OpType.Global)
			{
				AddSysOperate(GetPageModel(), c, item2, QuanoTec.Sys.Core.GTitleBarType.MainList, QuanoTec.Sys.Model.OpType.Global);
			}
		}
		if (flag2 && flag)
		{
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(GetPageModel().Form().GetDetailFilter(), 1, global::Core2.ResourceKeys.DefaultConditionKey());
			if (operateConditionsInfo.OperateType == 1 || operateConditionsInfo.OperateType == 3)
			{
				OperateButtonModel button = new OperateButtonModel(global::Core2.ResourceKeys.AddButtonAlias(), global::Core2.ResourceKeys.MainAddButtonName(), GetPageModel().DefaultAddOperate());
				// The operation type is set before the details are applied, so the Global value is
				// in place before any later setter runs.
				button.SetOpType(QuanoTec.Sys.Model.OpType.Global);
				if (sysOperate != null)
				{
					ApplyDefaultDetailsWithOperate(GetPageModel(), sysOperate, button, GetPageModel().DefaultAddOperate(), operateConditionsInfo.ListOperateDetail, QuanoTec.Sys.Core.GTitleBarType.MainList, QuanoTec.Sys.Model.OpType.Global);
				}
				else
				{
					BuildDefaultOperate(GetPageModel(), button, GetPageModel().DefaultAddOperate(), operateConditionsInfo.ListOperateDetail, QuanoTec.Sys.Core.GTitleBarType.MainList, QuanoTec.Sys.Model.OpType.Global, 1);
					ApplyVisibleCondition(button, operateConditionsInfo.ListConditions, true);
				}
				c.Children.Add(button);
			}
		}
		// Both branches of the condition select the list print form code, so non-form targets use
		// it too.
		AddPrintOperates(c, GetPageModel().PrintSets(), flag2 ? global::Core2.ResourceKeys.ListPrintFormCode() : global::Core2.ResourceKeys.ListPrintFormCode(), OperateType, QuanoTec.Sys.Core.GTitleBarType.MainList);
	}

	/// <summary>
	/// The note names the page's full target name and the given text.
	/// </summary>
	protected virtual void AddNote(OperateButtonModel c, string e)
	{
		AddFormattedNote(c, e, GetPageModel().FullTargetName());
	}

	/// <summary>
	/// Only a positive i adds the note; 0 or below leaves the caption unset.
	/// </summary>
	protected virtual void AddNoteWhenPositive(OperateButtonModel c, string e, int i)
	{
		if (i > 0)
		{
			AddFormattedNote(c, e, GetPageModel().FullTargetName());
		}
	}

	/// <summary>
	/// The caption is set only on selectable pages, as NotePrefix + i + NoteSeparator + e, e.g. i =
	/// "Order", e = "Delete" gives NotePrefix + "Order" + NoteSeparator + "Delete". MergeOperates
	/// copies captions into a parent's subOperateNames.
	/// </summary>
	protected virtual void AddFormattedNote(OperateButtonModel c, string e, string i)
	{
		if (GetPageModel().IsSelectable())
		{
			c.SetCaption(global::Core2.ResourceKeys.NotePrefix() + i + global::Core2.ResourceKeys.NoteSeparator() + e);
		}
	}

	/// <summary>
	/// The base class applies the node attributes first, so the title bar, page type and operation
	/// type fields are set before the buttons are built from the processor's options and source.
	/// </summary>
	internal override void ApplyNodeAttributes(global::HtmlAgilityPack.HtmlNode c, global::Core.HtmlNodeProcessor e)
	{
		base.ApplyNodeAttributes(c, e);
		BuildOperates(e.options, e.source);
	}

	/// <summary>
	/// Both models are stored before the null check, so the layout model is kept even when there is
	/// no page model and nothing is built. Form and report targets take the row path for InRow or
	/// InEditRow; otherwise forms use AddOperates for MainList and BuildTitleBarOperates for other
	/// bars, and reports always use AddOperates.
	/// </summary>
	internal void BuildOperates(global::Core.PageViewModel c, global::CodeGen.Pages.CodeWriterBase e)
	{
		SetPageModel(c);
		SetLayoutModel(e);
		if (GetPageModel() == null)
		{
			return;
		}
		if (GetPageModel().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form)
		{
			if (OperateType == QuanoTec.Sys.Model.OpType.InRow || OperateType == QuanoTec.Sys.Model.OpType.InEditRow)
			{
				// The row buttons are built in a separate layout, already merged with inline mode
				// on, and only its children are copied into this container.
				Children.AddRange(BuildOperateModel(GetPageModel(), TitleBarType, OperateType).Children);
			}
			else if (TitleBarType == QuanoTec.Sys.Core.GTitleBarType.MainList)
			{
				AddOperates(this);
			}
			else
			{
				BuildTitleBarOperates(GetPageModel(), this, TitleBarType, GetPageModel().Form());
			}
		}
		else if (GetPageModel().TargetType() == QuanoTec.Sys.Model.MenuTargetType.Report)
		{
			if (OperateType == QuanoTec.Sys.Model.OpType.InRow || OperateType == QuanoTec.Sys.Model.OpType.InEditRow)
			{
				Children.AddRange(BuildOperateModel(GetPageModel(), TitleBarType, OperateType).Children);
			}
			else
			{
				AddOperates(this);
			}
		}
		else
		{
			// Targets that are neither form nor report add each operation whose OpKind equals
			// OperateType and whose PageType is All or OperatePageType, always as Global, and
			// write its script through the layout model's UI writer.
			foreach (QuanoTec.Sys.Model.SysOperate item in GetPageModel().Operates())
			{
				if (item.OpKind == OperateType && (item.PageType == QuanoTec.Sys.Model.OpPageType.All || item.PageType == OperatePageType))
				{
					AddSysOperate(GetPageModel(), this, item, TitleBarType, QuanoTec.Sys.Model.OpType.Global);
					WriteOperateScript(GetPageModel(), item, GetLayoutModel().GetUiWriter());
				}
			}
			// Print buttons for these targets are added only on MainList and MainEdit bars,
			// filtered by the free page's name plus the print suffix.
			if (TitleBarType == QuanoTec.Sys.Core.GTitleBarType.MainList || TitleBarType == QuanoTec.Sys.Core.GTitleBarType.MainEdit)
			{
				AddPrintOperates(this, GetPageModel().PrintSets(), GetPageModel().FreePage().Name + global::Core2.ResourceKeys.FreePagePrintSuffix(), OperateType, TitleBarType);
			}
		}
	}

	/// <summary>
	/// Writes a script method only for top-level operations (Depth 0) that have both CardNo and
	/// Icon2. CardNo is converted into the writer's language; an empty result writes nothing.
	/// Otherwise a comma separator is written when needed, then a block with a comment naming
	/// DisplayName, a method named by Icon2, and the converted body.
	/// </summary>
	private void WriteOperateScript(global::Core.PageViewModel c, QuanoTec.Sys.Model.SysOperate e, global::QuanoTec.Sys.GenCode.UiTransWriter i)
	{
		if (e.Depth == 0 && !string.IsNullOrEmpty(e.CardNo) && !string.IsNullOrEmpty(e.Icon2))
		{
			string value = global::DataAccess2.SheetCodeGenerator.ConvertMethodScript(e.CardNo, i.Language);
			if (!string.IsNullOrEmpty(value))
			{
				i.WriteCommaIfNotEmpty();
				i.WriteStringLine(global::Core2.ResourceKeys.ScriptBlockOpen());
				i.WriteStringLine(global::Core2.ResourceKeys.ScriptCommentPrefix() + e.DisplayName);
				i.WriteStringLine(global::Core2.ResourceKeys.ScriptCommentClose());
				i.WriteStringLine(global::Core2.ResourceKeys.ScriptMethodPrefix() + e.Icon2 + global::Core2.ResourceKeys.ScriptMethodSuffix());
				i.WriteStringLine(global::Core2.ResourceKeys.ScriptBodyOpen());
				i.WriteStringLine(value);
				i.WriteStringLine(global::Core2.ResourceKeys.ScriptBodyClose());
			}
		}
	}

	internal override void WriteNode(global::QuanoTec.Sys.GenCode.UiTransWriter c, System.Collections.Generic.Dictionary<string, object> e)
	{
		// Merging runs just before output, so buttons added at any earlier stage take part; the
		// merged list replaces Children.
		Children = MergeOperates(Children, TitleBarType, GetOperateHidden());
		base.WriteNode(c, e);
	}

	/// <summary>
	/// The first pass stamps the title bar and inline mode on every button and indexes the buttons
	/// whose common operate has a positive Width2 by SerialNo; Dictionary.Add throws on a duplicate
	/// or null SerialNo. The second pass moves each button with Width2 below 1 whose Key matches an
	/// indexed SerialNo under that parent, in preview mode, adding its caption to the parent's
	/// subOperateNames. Example: A (SerialNo "10", Width2 1) and B (Key "10", Width2 0) give [A]
	/// with B nested in A.
	/// </summary>
	internal static System.Collections.Generic.List<global::QuanoTec.Design.BaseModel> MergeOperates(System.Collections.Generic.List<global::QuanoTec.Design.BaseModel> c, QuanoTec.Sys.Core.GTitleBarType e, bool i)
	{
		System.Collections.Generic.Dictionary<string, OperateButtonModel> dictionary = new System.Collections.Generic.Dictionary<string, OperateButtonModel>();
		foreach (global::QuanoTec.Design.BaseModel item in c)
		{
			if (item is OperateButtonModel button)
			{
				button.SetTitleBarType(e);
				button.SetInlineMode(i);
				QuanoTec.Sys.Model.SysCommonOperate sysCommonOperate = button.GetCommonOperate();
				if (sysCommonOperate != null && sysCommonOperate.Width2 > 0)
				{
					dictionary.Add(sysCommonOperate.SerialNo, button);
				}
			}
		}
		// With no parent buttons the input list itself is returned; otherwise a new list keeps the
		// remaining items in their original order.
		if (dictionary.Count > 0)
		{
			System.Collections.Generic.List<global::QuanoTec.Design.BaseModel> list = new System.Collections.Generic.List<global::QuanoTec.Design.BaseModel>();
			foreach (global::QuanoTec.Design.BaseModel item2 in c)
			{
				bool flag = false;
				if (item2 is OperateButtonModel button2)
				{
					global::QuanoTec.Sys.Model.SysCommonOperate sysCommonOperate2 = button2.GetCommonOperate();
					if (sysCommonOperate2 != null && sysCommonOperate2.Width2 < 1 && !string.IsNullOrEmpty(sysCommonOperate2.Key) && dictionary.ContainsKey(sysCommonOperate2.Key))
					{
						button2.SetPreview(true);
						dictionary[sysCommonOperate2.Key].Children.Add(button2);
						if (!string.IsNullOrEmpty(button2.GetCaption()))
						{
							dictionary[sysCommonOperate2.Key].subOperateNames.Add(button2.GetCaption());
						}
						flag = true;
					}
				}
				if (!flag)
				{
					list.Add(item2);
				}
			}
			return list;
		}
		return c;
	}

	/// <summary>
	/// After the base attributes, the title type is written as a prefix plus the lowercased enum
	/// name, so MainList becomes prefix + "mainlist".
	/// </summary>
	internal override void WriteBindAttributes(global::QuanoTec.Sys.GenCode.UiTransWriter c, System.Collections.Generic.Dictionary<string, object> e)
	{
		base.WriteBindAttributes(c, e);
		WriteAttribute(global::Core2.ResourceKeys.TitleTypeAttr(), global::Core2.ResourceKeys.TitleTypePrefix() + TitleBarType.ToString().ToLower(), c, e, global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
	}

	/// <summary>
	/// Builds row buttons into a new layout. InRow delete, edit and view operations on form targets
	/// replace (Update, added as InRow) or keep (DiffUpdate) their defaults, and other InRow
	/// operations for All, List or Report pages are added on a List bar. Default delete and view
	/// appear only for InRow, InEditRow adds a save/cancel pair and suppresses the default edit,
	/// and each RunAt 0 child gets a sub-form button. The layout is merged with inline mode on
	/// before it is returned.
	/// </summary>
	internal virtual global::Containers.HorizontalLayout BuildOperateModel(global::Core.PageViewModel c, QuanoTec.Sys.Core.GTitleBarType e, QuanoTec.Sys.Model.OpType i)
	{
		global::Containers.HorizontalLayout layout = new global::Containers.HorizontalLayout();
		bool flag = true;
		bool flag2 = true;
		bool flag3 = true;
		QuanoTec.Sys.Model.SysOperate sysOperate = null;
		QuanoTec.Sys.Model.SysOperate sysOperate2 = null;
		QuanoTec.Sys.Model.SysOperate sysOperate3 = null;
		bool flag4 = c.TargetType() == QuanoTec.Sys.Model.MenuTargetType.Form;
		foreach (QuanoTec.Sys.Model.SysOperate item in c.Operates())
		{
			bool flag5 = item.OpKind == QuanoTec.Sys.Model.OpType.InRow;
			if (flag4 && item.Name == global::Core2.ResourceKeys.DeleteOperateName() && flag5)
			{
				flag = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(c, layout, item, e, QuanoTec.Sys.Model.OpType.InRow);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag = true;
					sysOperate = item;
				}
			}
			else if (flag4 && item.Name == global::Core2.ResourceKeys.EditOperateName() && flag5)
			{
				flag2 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(c, layout, item, e, QuanoTec.Sys.Model.OpType.InRow);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag2 = true;
					sysOperate2 = item;
				}
			}
			else if (flag4 && item.Name == global::Core2.ResourceKeys.ViewOperateName() && flag5)
			{
				flag3 = false;
				if (item.Override == QuanoTec.Sys.Model.OpOverideType.Update)
				{
					AddSysOperate(c, layout, item, e, QuanoTec.Sys.Model.OpType.InRow);
				}
				else if (item.Override == QuanoTec.Sys.Model.OpOverideType.DiffUpdate)
				{
					flag3 = true;
					sysOperate3 = item;
				}
			}
			else if ((item.Override == QuanoTec.Sys.Model.OpOverideType.Insert || item.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item.Override == QuanoTec.Sys.Model.OpOverideType.SameName || item.Override == QuanoTec.Sys.Model.OpOverideType.Inner) && (item.PageType == QuanoTec.Sys.Model.OpPageType.All || item.PageType == QuanoTec.Sys.Model.OpPageType.List || item.PageType == QuanoTec.Sys.Model.OpPageType.Report) && item.OpKind == QuanoTec.Sys.Model.OpType.InRow)
			{
				AddSysOperate(c, layout, item, QuanoTec.Sys.Core.GTitleBarType.List, QuanoTec.Sys.Model.OpType.InRow);
			}
		}
		if (flag4 && flag && i == QuanoTec.Sys.Model.OpType.InRow)
		{
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(c.Form().GetDetailScript(), 3, global::Core2.ResourceKeys.DefaultConditionKey());
			// The default row delete needs OperateType 1 or 3 from the detail script; its name is
			// fixed on the main list and derived from the target name elsewhere.
			if (operateConditionsInfo.OperateType == 1 || operateConditionsInfo.OperateType == 3)
			{
				OperateButtonModel button = new OperateButtonModel(global::Core2.ResourceKeys.DeleteButtonAlias(), (e == QuanoTec.Sys.Core.GTitleBarType.MainList) ? global::Core2.ResourceKeys.MainRowDeleteButtonName() : (c.TargetName() + global::Core2.ResourceKeys.DeleteOperateName()), c.DefaultDeleteOperate());
				if (sysOperate != null)
				{
					// The default detail comes from GetPageModel, not c, so the stored page model
					// must be set first.
					ApplyDefaultDetailsWithOperate(c, sysOperate, button, GetPageModel().DefaultDeleteOperate(), operateConditionsInfo.ListOperateDetail, e, i);
				}
				else
				{
					BuildDefaultOperate(c, button, GetPageModel().DefaultDeleteOperate(), operateConditionsInfo.ListOperateDetail, e, i, 1);
					ApplyVisibleCondition(button, operateConditionsInfo.ListConditions, true);
				}
				layout.Children.Add(button);
			}
		}
		if (flag4 && flag3 && i == QuanoTec.Sys.Model.OpType.InRow)
		{
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo2 = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(c.Form().GetDetailClass(), 0, global::Core2.ResourceKeys.DefaultConditionKey());
			if (operateConditionsInfo2.OperateType == 1 || operateConditionsInfo2.OperateType == 3)
			{
				OperateButtonModel button2 = new OperateButtonModel(global::Core2.ResourceKeys.ViewButtonAlias(), (e == QuanoTec.Sys.Core.GTitleBarType.MainList) ? global::Core2.ResourceKeys.MainRowViewButtonName() : (c.TargetName() + global::Core2.ResourceKeys.ViewOperateName()), c.DefaultViewOperate());
				if (sysOperate3 != null)
				{
					// The last argument 0 means no note caption for the overridden view button,
					// while the default view below takes the default of 1.
					ApplySysOperateElement(c, sysOperate3, button2, global::Core2.ResourceKeys.CallSuffix(), e, i, 0);
				}
				else
				{
					BuildOperateElement(c, button2, global::Core2.ResourceKeys.CallSuffix(), e, i);
					ApplyVisibleCondition(button2, operateConditionsInfo2.ListConditions, false);
				}
				layout.Children.Add(button2);
			}
		}
		bool flag6 = false;
		if (i == QuanoTec.Sys.Model.OpType.InEditRow)
		{
			// InEditRow gives only a save and cancel pair, each noted with the default delete
			// operate's name, and stops the default edit button below.
			flag6 = true;
			OperateButtonModel button3 = new OperateButtonModel(global::Core2.ResourceKeys.SaveButtonAlias(), c.TargetName() + global::Core2.ResourceKeys.SaveButtonName());
			BuildOperateElement(c, button3, c.DefaultDeleteOperate().Name, e, i);
			layout.Children.Add(button3);
			button3 = new OperateButtonModel(global::Core2.ResourceKeys.CancelButtonAlias(), c.TargetName() + global::Core2.ResourceKeys.CancelButtonName());
			BuildOperateElement(c, button3, c.DefaultDeleteOperate().Name, e, i);
			layout.Children.Add(button3);
		}
		if (flag4 && flag2 && !flag6)
		{
			QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo3 = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(c.Form().GetDetailStyle(), 1, global::Core2.ResourceKeys.DefaultConditionKey());
			if (operateConditionsInfo3.OperateType == 1 || operateConditionsInfo3.OperateType == 3)
			{
				OperateButtonModel button4 = new OperateButtonModel(global::Core2.ResourceKeys.EditButtonAlias(), (e == QuanoTec.Sys.Core.GTitleBarType.MainList) ? global::Core2.ResourceKeys.MainRowEditButtonName() : (c.TargetName() + global::Core2.ResourceKeys.EditOperateName()), c.DefaultEditOperate());
				if (sysOperate2 != null)
				{
					ApplyDefaultDetailsWithOperate(c, sysOperate2, button4, c.DefaultEditOperate(), operateConditionsInfo3.ListOperateDetail, e, i);
				}
				else
				{
					BuildDefaultOperate(c, button4, c.DefaultEditOperate(), operateConditionsInfo3.ListOperateDetail, e, i, 1);
					ApplyVisibleCondition(button4, operateConditionsInfo3.ListConditions, true);
				}
				layout.Children.Add(button4);
			}
		}
		if (flag4 && c.children != null && c.children.Count > 0)
		{
			foreach (global::Core.PageViewModel item2 in c.children)
			{
				if (item2.Form().RunAt == 0)
				{
					// The child's button carries its default print operate; each form relation
					// adds a parameter attribute named after the lowercased main column and bound
					// to its camel-case name.
					OperateButtonModel button5 = new OperateButtonModel(item2.TargetAliasOrDefault(), global::Core2.ResourceKeys.SubFormButtonPrefix() + item2.TargetName(), item2.DefaultPrintOperate());
					foreach (QuanoTec.Sys.Model.SysSetFormRelation item3 in item2.FormRelations())
					{
						button5.AddBinding(global::Core2.ResourceKeys.ParameterAttrPrefix() + item3.MainCol.Name.ToLower(), global::Core2.ResourceKeys.BindingOpen() + item3.MainCol.CamelCaseName + global::Core2.ResourceKeys.BindingClose(), global::HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
					}
					// The sub-form's change note decides between a full default build with
					// visibility, for OperateType 1 or 3, and a plain element build.
					QuanoTec.Sys.Model.OperateConditionsInfo operateConditionsInfo4 = QuanoTec.Sys.Model.OperateConditionsInfo.Parse(item2.CurrentSubForm().GetChangeNote(), 1, global::Core2.ResourceKeys.DefaultConditionKey());
					if (operateConditionsInfo4.OperateType == 1 || operateConditionsInfo4.OperateType == 3)
					{
						// A note is requested only when the parent page is selectable, and its
						// text is the parent's default delete operate name.
						BuildDefaultOperate(c, button5, GetPageModel().DefaultPrintOperate(), operateConditionsInfo4.ListOperateDetail, e, i, c.IsSelectable() ? 1 : 0, c.DefaultDeleteOperate().Name);
						ApplyVisibleCondition(button5, operateConditionsInfo4.ListConditions, true);
					}
					else
					{
						BuildOperateElement(c, button5, c.DefaultDeleteOperate().Name, e, i);
					}
					layout.Children.Add(button5);
				}
			}
		}
		// Merging here, with inline mode on, nests any child buttons before the layout is returned
		// to BuildOperates or Generate.
		layout.Children = MergeOperates(layout.Children, e, true);
		return layout;
	}

	/// <summary>
	/// Builds only in-row buttons for a page. The title bar is MainList when there is no parent
	/// page or the form's RunAt is 0, else List; reports use the Report page type. When i is true
	/// the buttons become designs in l's children using counter o and holder n; otherwise they are
	/// marked as appended and added to l's children. l is cast through object, so it must be the
	/// matching container type or the cast throws.
	/// </summary>
	internal static void Generate(global::Core.PageViewModel c, global::CodeGen.Pages.CodeWriterBase e, bool i, global::QuanoTec.Design.BaseAttr l, global::App.Wrappers.ButtonEventHolder n, System.Func<int> o)
	{
		OperateButtonBuilder builder = new OperateButtonBuilder();
		builder.TitleBarType = ((c.ParentPage() == null || c.Form().RunAt == 0) ? QuanoTec.Sys.Core.GTitleBarType.MainList : QuanoTec.Sys.Core.GTitleBarType.List);
		builder.OperatePageType = ((c.TargetType() == QuanoTec.Sys.Model.MenuTargetType.Report) ? QuanoTec.Sys.Model.OpPageType.Report : QuanoTec.Sys.Model.OpPageType.List);
		builder.OperateType = QuanoTec.Sys.Model.OpType.InRow;
		builder.SetPageModel(c);
		builder.SetLayoutModel(e);
		global::Containers.HorizontalLayout layout = builder.BuildOperateModel(c, builder.TitleBarType, builder.OperateType);
		if (i)
		{
			OperateButtonModel.BuildButtonDesigns(layout.Children, o, ((global::DataAccess.ContainerModel2)(object)l).Children, n, 0);
		}
		else
		{
			OperateButtonModel.MarkAllAppended(layout.Children, n);
			((global::DataAccess.ChildContainerModel)(object)l).Children.AddRange(layout.Children);
		}
	}

	/// <summary>
	/// Returns an empty dictionary when c is false; otherwise one note attribute whose value
	/// follows the caption format NotePrefix + i + NoteSeparator + e.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, string> CreateNoteAttributes(bool c, string e, string i)
	{
		System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
		if (c)
		{
			dictionary.Add(global::Core2.ResourceKeys.NoteAttr(), global::Core2.ResourceKeys.NotePrefix() + i + global::Core2.ResourceKeys.NoteSeparator() + e);
		}
		return dictionary;
	}
}
