/*
 * Holds a label component's text properties and box size, and renders it. The constructor installs
 * horizontal and vertical layout attribute objects. SaveBindingsJson and LoadBindingsJson pair
 * each field with one key. OnRenderBefore writes a wrapper carrying the box sizes and registers a
 * page attribute built from the box and Formula. It also writes a statement with the same data to
 * InnerOutput. BoxSettings raises FontSize to at least 11 whenever it is loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Codegen;
using Attributes;
using Core;
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;

// ReSharper disable once CheckNamespace
namespace Models
{
	internal class LabelModel : BaseDesignModel
	{
		internal string Formula				= string.Empty;
		internal string Caption3				= string.Empty;
		internal string Note				= string.Empty;

		internal BoxSettings Box				= new BoxSettings();

		public LabelModel()
			: base()
		{
			// OffsetSettings is installed for the horizontal layout and LabelDefaults for the
			// vertical one.
			SetLayoutHorizontal(new OffsetSettings());
			SetLayoutVertical(new LabelDefaults());
		}

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddString(context, Formula, json, ResourceKeys.bpac());
			JsonHelper2.AddString(context, Caption3, json, ResourceKeys.bpam());
			JsonHelper2.AddString(context, Note, json, ResourceKeys.bpan());
			JsonHelper2.AddAttrAlways(context, Box, json, ResourceKeys.bpab());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Formula = JsonHelper2.GetString(context, json, ResourceKeys.bpac());
			Caption3 = JsonHelper2.GetString(context, json, ResourceKeys.bpam());
			Note = JsonHelper2.GetString(context, json, ResourceKeys.bpan());
			Box = JsonHelper2.GetAttr<BoxSettings>(context, json, ResourceKeys.bpab());
			#endregion

			#endregion
		}

		internal override List<string> GetClassList()
		{
			return new List<string>() { ResourceKeys.bpao() };
		}

		internal override void OnRenderBefore(HtmlPageWriter page)
		{
			LabelModel model = this;
			#region <<代码生成>>

			UiTransWriter ui = page.CurrentWriter();
			ui.WriteHeaderOpen();
			// Order is appended to the style, class and attribute names so that two labels on one
			// page do not collide.
			ui.WriteStyleAttribute(ResourceKeys.bpap() + model.Order.ToString());
			ui.WriteClassAttribute(new[] { ResourceKeys.bpaq() });
			ui.WriteIndent();
			ui.WriteVariantAttribute(new[] { ResourceKeys.asor() });
			ui.WriteLineElement(ResourceKeys.avtg());
			ui.WriteClassAttribute(new[] { ResourceKeys.bpar() + model.Order.ToString() });
			// Height, Width and FontSize come straight from Box. FontSize is therefore at least 11
			// after a load.
			ui.WriteQuotedAttribute(ResourceKeys.bpas(), model.Box.Height.ToString(), true);
			ui.WriteQuotedAttribute(ResourceKeys.bpat(), model.Box.Width.ToString(), true);
			ui.WriteQuotedAttribute(ResourceKeys.bkum(), model.Box.FontSize.ToString(), true);
			ui.WriteQuotedAttribute(ResourceKeys.bpau(), ResourceKeys.bpav() + model.Order.ToString() + ResourceKeys.aqcg(), true);
			ui.WriteSeparator();
			ui.WriteEmptyVariantDeclaration();
			// Formula has one key replaced by another in the same way here and in the InnerOutput
			// statement, so the two outputs embed the same text.
			String value = ResourceKeys.bpaw() + model.Box.Height + ResourceKeys.bpax() + model.Box.Width + ResourceKeys.aixa();
			value += ResourceKeys.bpay() + model.Formula.Replace(ResourceKeys.ahyd(), ResourceKeys.bpaz()) + ResourceKeys.apgm();
			value += ResourceKeys.bpba();
			value += ResourceKeys.bpbb();
			// The value is registered under a name that ends in Order. The page attribute and the
			// InnerOutput statement both repeat the box size and Formula.
			page.AddAttr(ResourceKeys.bpbc() + model.Order.ToString(), value);
			ui.WriteHeaderClose();
			page.InnerOutput.WriteLine();
			page.InnerOutput.WriteString(ResourceKeys.bpbd() + model.Order.ToString() + ResourceKeys.bpbe() + model.Order.ToString() + ResourceKeys.bpbf() + model.Box.Width + ResourceKeys.bpbg() + model.Box.Height + ResourceKeys.bpbh() + model.Formula.Replace(ResourceKeys.ahyd(), ResourceKeys.bpaz()) + ResourceKeys.bpbi());
			base.OnRenderBefore(page);
			#endregion
		}
	}

	/// <summary>
	/// Both overrides only delegate to the base and add no fields.
	/// </summary>
	internal class LabelDefaults : DefaultAttrA
	{
		public LabelDefaults()
			: base()
		{
		}
		internal override void WriteToJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
			=> base.WriteToJson(json, context);
		internal override void ReadFromJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
			=> base.ReadFromJson(json, context);

	}

	/// <summary>
	/// Adds OffsetX (int) and OffsetY (double), each under its own key, after the base data.
	/// </summary>
	internal class OffsetSettings : DefaultAttrB
	{
		public OffsetSettings()
			: base()
		{
		}

		public int OffsetX;
		public double OffsetY;

		internal override void WriteToJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.WriteToJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddInt(context, OffsetX, json, ResourceKeys.bpbj());
			JsonHelper2.AddDouble(context, OffsetY, json, ResourceKeys.bpbk());
			#endregion

			#endregion
		}

		internal override void ReadFromJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.ReadFromJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			OffsetX = JsonHelper2.GetInt(context, json, ResourceKeys.bpbj());
			OffsetY = JsonHelper2.GetDouble(context, json, ResourceKeys.bpbk());
			#endregion

			#endregion
		}
	}
}

namespace Attributes
{
	/// <summary>
	/// Width, Height and FontSize are all stored as doubles.
	/// </summary>
	internal class BoxSettings : BaseAttr
	{
		internal double Width;
		internal double Height;
		internal double FontSize;

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddDouble(context, Width, json, ResourceKeys.ajep());
			JsonHelper2.AddDouble(context, Height, json, ResourceKeys.aqbm());
			JsonHelper2.AddDouble(context, FontSize, json, ResourceKeys.azct());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Width = JsonHelper2.GetDouble(context, json, ResourceKeys.ajep());
			Height = JsonHelper2.GetDouble(context, json, ResourceKeys.aqbm());
			FontSize = JsonHelper2.GetDouble(context, json, ResourceKeys.azct());
			// FontSize is clamped only on load, not on save. For example, a loaded 9 becomes 11,
			// while 14 stays 14.
			if (FontSize < 11)
			{
				FontSize = 11;
			}
			#endregion

			#endregion
		}
	}
}
