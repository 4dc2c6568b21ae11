/*
 * Holds a class script split into code, parameter lines, status, data JSON, prefix and suffix, and
 * rebuilds it from a ClassDef. ParseScript fills these parts from stored text. BuildScript or
 * BuildScriptWithContext then regenerates the code from the class definition when Status holds one
 * value, and otherwise returns Code as is. BuildForLanguage shows the full call order: Reset, then
 * fill the ClassDef through BuildFlow, then BuildScript for the chosen language.
 */
using System;
using System.Collections.Generic;
using ActionModels;
using Core;
using Core2;
using DataAccess2;
using Nodes;
using QuanoTec.Flow;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace App.Export
{
    internal class ScriptBuilder
	{
		private string code;
		private string parameters;
		private string dataJson;
		private ClassDef classDef;
		private string status;
		private string prefix;
		private string suffix;

		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}

		public string Params
		{
			get
			{
				return this.parameters;
			}
			set
			{
				this.parameters = value;
			}
		}

		public string DataJson
		{
			get
			{
				return this.dataJson;
			}
			set
			{
				this.dataJson = value;
			}
		}

		public ClassDef ClassDef
		{
			get
			{
				return this.classDef;
			}
			set
			{
				this.classDef = value;
			}
		}

		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		public string Prefix
		{
			get
			{
				return this.prefix;
			}
			set
			{
				this.prefix = value;
			}
		}

		public string Suffix
		{
			get
			{
				return this.suffix;
			}
			set
			{
				this.suffix = value;
			}
		}

		/// <summary>
		/// Sets Status to the value that makes the build methods regenerate, and gives the builder
		/// a fresh, non-null ClassDef.
		/// </summary>
		internal void Reset()
		{
			this.Status = ResourceKeys.aufm();
			this.Code = ResourceKeys.ahpr();
			this.Params = ResourceKeys.ahpr();
			this.DataJson = ResourceKeys.ahpr();
			this.Prefix = ResourceKeys.ahpr();
			this.Suffix = ResourceKeys.ahpr();
			this.ClassDef = new ClassDef();
		}

		internal void ParseScript(string script)
		{
			// Status is reset on every call, so a null or empty script changes only Status.
			this.Status = ResourceKeys.aufm();
			if (!string.IsNullOrEmpty(script))
			{
				if (script.Contains(AppEnvironment.SplitClassScript))
				{
					string[] parts = script.Split(AppEnvironment.SplitClassScript, StringSplitOptions.None);
					// With fewer than four parts, only Status changes and the other fields keep
					// their earlier values. Four parts leave Prefix and Suffix empty, and six
					// parts fill every field.
					if (parts.Length > 3)
					{
						this.Code = parts[0];
						this.Params = parts[1];
						this.Status = parts[2];
						this.DataJson = parts[3];
						ZmHash data = JsonHelper.JsonToHash(this.DataJson);
						// A fresh ClassDef is filled from the JSON, so fields from an earlier
						// parse do not carry over.
						this.ClassDef = new ClassDef();
						this.ClassDef.ReadFields(data);
						this.Prefix = ResourceKeys.ahpr();
						if (parts.Length > 4)
						{
							this.Prefix = parts[4];
						}
						this.Suffix = ResourceKeys.ahpr();
						if (parts.Length > 5)
						{
							this.Suffix = parts[5];
						}
					}
				}
				else
				{
					// Text without the separator becomes Code as a whole and gets the other
					// status, which makes BuildScript return it unchanged.
					this.Status = ResourceKeys.ajvb();
					this.Code = script;
				}
			}
		}

		/// <summary>
		/// 获取当前生成的代码
		/// </summary>
		/// <param name="language"></param>
		/// <returns></returns>
		internal string BuildScript(LanguageType language = LanguageType.ZmScript)
		{
			// Any other status skips regeneration and returns Code untouched.
			if (this.Status == ResourceKeys.aufm())
			{
				string separator = ResourceKeys.aizp();
				// DataJson is rebuilt from ClassDef before joining, so the stored data matches the
				// emitted members.
				this.DataJson = this.ClassDef.ToJson();
				List<string> members = new List<string>();
				List<string> lines = new List<string>();
				// Rows already in Params seed lines, and rows in Prefix seed items, before
				// AppendMembers adds to both lists.
				ClassDef.AddLines(lines, this.Params);
				List<string> items = new List<string>();
				ClassDef.AddSplitRows(items, this.Prefix);
				string kind = this.GetScriptKind(language);
				this.ClassDef.AppendMembers(kind, ResourceKeys.akqh(), members, lines, items);
				// ZmScript puts the same token on both sides of the separator, while other
				// languages use a different token before it.
				if (language == LanguageType.ZmScript)
				{
					this.Code = string.Join(ResourceKeys.aiym() + separator + ResourceKeys.aiym(), members);
				}
				else
				{
					this.Code = string.Join(ResourceKeys.bcsc() + separator + ResourceKeys.aiym(), members);
				}
				// Params is overwritten with the merged lines, so it matches what goes into
				// JoinClassScript.
				this.Params = string.Join(separator, lines);
				return SheetCodeGenerator.JoinClassScript(this.Code, this.Params, this.DataJson, string.Join<string>('|', items), this.Suffix);
			}
			return this.Code;
		}

		// 3. 根据模式类型返回对应的脚本、

		private string GetScriptKind(LanguageType language)
		{
			// Only JavaScript gets its own kind, and every other language gets the same fallback
			// value.
			if (LanguageType.JavaScript == language)
			{
				return ResourceKeys.aqyh();
			}
			return ResourceKeys.ajvb();
		}


		/// <summary>
		/// Works on the given classDef instead of the ClassDef property. Lines from extraParams come before the
		/// existing Params. Members are always joined with the ZmScript joiner whatever the
		/// language.
		/// </summary>
		internal string BuildScriptWithContext(ClassDef classDef, string extraCode, string extraParams, LanguageType language)
		{
			if (this.Status == ResourceKeys.aufm())
			{
				string separator = ResourceKeys.aizp();
				// DataJson comes from the passed classDef, and the builder's own ClassDef is left
				// unchanged.
				this.DataJson = classDef.ToJson();
				List<string> members = new List<string>();
				List<string> lines = new List<string>();
				ClassDef.AddLines(lines, extraParams);
				ClassDef.AddLines(lines, this.Params);
				string kind = GetScriptKind(language);
				List<string> items = new List<string>();
				ClassDef.AddSplitRows(items, this.Prefix);
				classDef.AppendMembers(kind, ResourceKeys.akqh(), members, lines, items);
				this.Code = string.Join(ResourceKeys.aiym() + separator + ResourceKeys.aiym(), members);
				this.Params = string.Join(separator, lines);
				return SheetCodeGenerator.JoinClassScript(this.Code, this.Params, this.DataJson, string.Join<string>('|', items), this.Suffix);
			}
			// In the other status, extraCode is appended after a separator and kept in Code, so
			// each call adds another copy.
			this.Code = this.Code + ResourceKeys.aizp() + extraCode;
			return this.Code;
		}

		internal static string GenerateJavaScript()
		{
			return BuildForLanguage(LanguageType.JavaScript);
		}

		internal static string GenerateZmScript()
		{
			return BuildForLanguage(LanguageType.ZmScript);
		}

		/// <summary>
		/// 生成代码
		/// </summary>
		/// <param name="language"></param>
		/// <returns></returns>
		internal static string BuildForLanguage(LanguageType language)
		{
			ScriptBuilder builder = new ScriptBuilder();
			// Reset is required here: it gives Status the value that lets BuildScript regenerate
			// and ensures ClassDef is not null.
			builder.Reset();
			ClassDef classDef = builder.ClassDef;
			SysGlobal global = AppEnvironment.CurGlobal;
			BuildFlow(classDef, language, global);
			return builder.BuildScript(language);
		}

		/// <summary>
		/// Creates one method holding one step, then attaches a node chain to it and emits the
		/// chain into the method.
		/// </summary>
		private static void BuildFlow(ClassDef classDef, LanguageType language, SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			MethodDef method = classDef.CreateMethod(ResourceKeys.bcsd(), ResourceKeys.aipx(), ResourceKeys.bcse());
			string stepName = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcsf(), ResourceKeys.aipx(), ResourceKeys.bcsg());
			method.ElseText = ResourceKeys.bcsh();
			string owner = ResourceKeys.aipx();
			// JavaScript gets the search imports and an empty owner label, while other languages
			// get the base imports and the default owner.
			if (language == LanguageType.JavaScript)
			{
				registry.AddSearchImports();
				owner = ResourceKeys.ahpr();
			}
			else
			{
				registry.AddBaseImports();
			}
			

			//创建流程
			KeyedLookupNode lookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			lookup.SetKey(ResourceKeys.alpw());
			lookup.SetLabel(owner);
			string reference = registry.AddType(ResourceKeys.alpw(), owner, ResourceKeys.ahpr(), ResourceKeys.ahpr());
			lookup.SetReference(reference);
			// The chain is built as follows: the lookup's expression carries the step name, its
			// child is the string node, and that node's child is a container whose body refers to
			// the type registered above.
			NamedValueNode stepValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			stepValue.SetValue(stepName);
			lookup.SetExpression(stepValue);
			SingleStringNode eventNode = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
			eventNode.SetValue(ResourceKeys.bcsi());
			lookup.Child = eventNode;
			ContainerStep container = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
			container.SetName(ResourceKeys.alrh());
			NamedValueNode referenceValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			referenceValue.SetValue(reference);
			container.SetBody(referenceValue);
			eventNode.Child = container;

			ScriptHelper.EmitStep(method, catalog, lookup, registry, global, language);
		}
	}
}
