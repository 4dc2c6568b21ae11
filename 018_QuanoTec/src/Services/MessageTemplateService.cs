/*
 * Stores message templates and keeps their names unique. Adding rejects any name that already
 * exists. Updating rejects a name held by a template with a different SerialNo. Cloning copies a
 * stored template under a new GUID serial after confirming the new name is free. Reads go through
 * the DAL or the base class, and the fetch overrides return false with found = null when the
 * template is null.
 */
namespace Services;

using Core2;
using DataAccess2;
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Resources;

internal class MessageTemplateService : BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>
{
	/// <summary>
	/// Name must pass both the value check and ValidateIdentifier. If SelectByName finds any
	/// template with that name, the localized duplicate message is formatted with the name, and
	/// nothing is written.
	/// </summary>
	internal override bool AddRecord(string lang, SysMsgTemplate template, ref StringBuilder errors)
	{
		if (InputValidator.RequireNotNull(lang, template, ResourceKeys.apxy(), ref errors) && InputValidator.RequireNonEmpty(lang, template.SerialNo, ResourceKeys.aiky(), ref errors) && InputValidator.RequireValue(lang, template.Name, ResourceKeys.apxz(), ref errors) && InputValidator.ValidateIdentifier(lang, template.Name, ResourceKeys.apxz(), ref errors))
		{
			SysMsgTemplate existing = null;
			if (BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.SelectByName(template, out existing, ref errors))
			{
				string format = Lang.GetString(lang, ResourceKeys.apya());
				errors.AppendLine(string.Format(format, template.Name));
				return false;
			}
			template.EditTime = DateTime.Now;
			template.CreatedTime = DateTime.Now;
			return base.AddRecord(lang, template, ref errors);
		}
		return false;
	}

	/// <summary>
	/// Lists templates by code, passing lang on to the DAL.
	/// </summary>
	internal bool FetchRecord(string lang, string code, out List<SysMsgTemplate> templates, ref StringBuilder errors)
	{
		return BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.SelectListByCode(lang, code, out templates, ref errors);
	}

	internal virtual bool GetAllTemplates(out List<SysMsgTemplate> templates, ref StringBuilder errors)
	{
		return BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.SelectAll(out templates, ref errors);
	}

	/// <summary>
	/// template supplies the source record to load together with the new Name and Alias. The name
	/// lookup runs first, and any hit means the new name is taken. The copy then gets a fresh GUID
	/// serial and goes through AddRecord, which repeats validation and the duplicate check. On a
	/// failure after the load, copy may still be non-null.
	/// </summary>
	internal bool CloneTemplate(string lang, SysMsgTemplate template, out SysMsgTemplate copy, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, template, ResourceKeys.apxy(), ref errors) || !InputValidator.RequireNonEmpty(lang, template.SerialNo, ResourceKeys.aiky(), ref errors) || !InputValidator.RequireValue(lang, template.Name, ResourceKeys.apxz(), ref errors))
		{
			copy = null;
			return false;
		}
		if (this.FetchByName(lang, template, out copy, ref errors) && copy != null)
		{
			string format = Lang.GetString(lang, ResourceKeys.apyb());
			errors.AppendLine(string.Format(format, template.Name));
			return false;
		}
		if (this.FetchRecord(lang, template, out copy, ref errors))
		{
			copy.SerialNo = AppEnvironment.NewGuidString();
			copy.Name = template.Name;
			copy.Alias = template.Alias;
			if (this.AddRecord(lang, copy, ref errors))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Loads the stored record first and deletes that instance, not the caller's object. When
	/// nothing is found, the raw ResourceKeys.apyc() value is appended without being looked up
	/// through Lang.
	/// </summary>
	internal override bool RemoveRecord(string lang, SysMsgTemplate template, ref StringBuilder errors)
	{
		if (InputValidator.RequireNotNull(lang, template, ResourceKeys.apxy(), ref errors) && InputValidator.RequireNonEmpty(lang, template.SerialNo, ResourceKeys.aiky(), ref errors))
		{
			SysMsgTemplate stored = null;
			if (!BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.SelectBySNO(template, out stored, ref errors))
			{
				errors.AppendLine(ResourceKeys.apyc());
				return false;
			}
			if (BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.DeleteCore(stored, ref errors))
			{
				return true;
			}
		}
		return false;
	}

	internal override bool FetchRecord(string lang, SysMsgTemplate template, out SysMsgTemplate found, ref StringBuilder errors)
	{
		if (template == null)
		{
			found = null;
			return false;
		}
		if (base.FetchRecord(lang, template, out found, ref errors))
		{
			return true;
		}
		return false;
	}

	internal override bool FetchByName(string lang, SysMsgTemplate template, out SysMsgTemplate found, ref StringBuilder errors)
	{
		if (template == null)
		{
			found = null;
			return false;
		}
		if (base.FetchByName(lang, template, out found, ref errors))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A name for which AllowList.ShouldSkip returns true is rejected. The name conflict check
	/// ignores a match with the same SerialNo, so saving a template under its own current name
	/// passes.
	/// </summary>
	internal override bool UpdateRecord(string lang, SysMsgTemplate template, ref StringBuilder errors)
	{
		if (InputValidator.RequireNotNull(lang, template, ResourceKeys.apxy(), ref errors) && InputValidator.RequireNonEmpty(lang, template.SerialNo, ResourceKeys.aiky(), ref errors) && InputValidator.RequireValue(lang, template.Name, ResourceKeys.apyf(), ref errors) && InputValidator.ValidateIdentifier(lang, template.Name, ResourceKeys.apxz(), ref errors))
		{
			if (AllowList.ShouldSkip(template.Name))
			{
				string format = Lang.GetString(lang, ResourceKeys.apyg());
				errors.AppendLine(string.Format(format, template.Name));
				return false;
			}
			SysMsgTemplate existing = null;
			if (BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.SelectByName(template, out existing, ref errors) && !template.SerialNo.Equals(existing.SerialNo))
			{
				string format = Lang.GetString(lang, ResourceKeys.apya());
				errors.AppendLine(string.Format(format, template.Name));
				return false;
			}
			template.EditTime = DateTime.Now;
			if (BasicCoreBase<SysMsgTemplate, MessageTemplateService, SysMsgTemplateDal>.DALInstance.Update(template, ref errors))
			{
				return true;
			}
		}
		return false;
	}
}
