/*
 * Turns a data hash and its list of child hashes into one generated script file. WriteScriptFiles
 * first lets WriteSettings write the top-level values into Settings. It then calls WriteItem for
 * each entry of the item list, which spreads generated lines over the shared StringBuilder fields.
 * Finally it joins those builders in a fixed section order, adds any custom code, and writes the
 * text as UTF-8 under a directory built from a root path and the folder value. The builders are
 * never cleared, so a second export on the same instance appends to the text of the first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core2;
using Utilities;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace App.Export
{
    internal class FlowExporter
	{
		private ZmHash dataHash;

		/// <summary>
		/// 输出js脚本
		/// </summary>
		/// <param name="data"></param>
		internal void WriteScriptFiles(ZmHash data)
		{
			string name = data.GetStringValue(ResourceKeys.ahqd());
			string folder = data.GetStringValue(ResourceKeys.aqar());
			data.GetStringValue(ResourceKeys.bcsj());
			data.GetStringValue(ResourceKeys.asax());
			data.GetStringValue(ResourceKeys.bcmp());
			data.GetStringValue(ResourceKeys.bcsk());
			string customCode = data.GetStringValue(ResourceKeys.bcsl());
			data.GetStringValue(ResourceKeys.bcsm());
			data.GetBoolValue(ResourceKeys.bcsn());
			data.GetBoolValue(ResourceKeys.bcso());
			// flag later picks which of two base names the generated class header uses.
			bool flag = data.GetBoolValue(ResourceKeys.bcsp());
			data.GetStringValue(ResourceKeys.bcsq());
			data.GetStringValue(ResourceKeys.bcsr());
			data.GetStringValue(ResourceKeys.bcss());
			// WriteSettings runs before the item loop so that every top-level setting line comes
			// before any item line in the Settings section.
			this.WriteSettings(data);
			ZmHashList items = data.GetHashListValue(ResourceKeys.bcst());
			// index is the zero-based position of the item in the list, and WriteItem uses it only
			// to name items that have no name of their own.
			int index = 0;
			foreach (ZmHash item in items)
			{
				this.WriteItem(item, index);
				index++;
			}
			// The same identifier names both the generated class and its output file.
			string className = ToIdentifier(name);
			string baseName = flag ? ResourceKeys.bagd() : ResourceKeys.bage();
			string root = ResourceKeys.bcsu();
			// root and folder are concatenated with no separator, so any path separator has to
			// already be part of one of them.
			string scriptDir = root + folder;
			// Both directories are created up front, and Directory.CreateDirectory also creates
			// any missing parent directories.
			if (!Directory.Exists(scriptDir))
			{
				Directory.CreateDirectory(scriptDir);
			}
			string dataDir = root + ResourceKeys.bcsv() + folder;
			if (!Directory.Exists(dataDir))
			{
				Directory.CreateDirectory(dataDir);
			}
			// Layout: a header naming className and baseName, then the declarations, then the
			// bindings, invocations, assignments, registrations and settings sections, each opened
			// by its own line and closed by the same closing line. Custom code goes inside the
			// settings section, just before its closing line.
			StringBuilder script = new StringBuilder();
			script.AppendLine(ResourceKeys.bcsw() + className + ResourceKeys.bcsy() + baseName + ResourceKeys.bcsx());
			script.Append(this.Declarations);
			script.AppendLine(ResourceKeys.bcsz());
			script.Append(this.Bindings);
			script.AppendLine(ResourceKeys.bcta());
			script.AppendLine(ResourceKeys.bctb());
			script.Append(this.Invocations);
			script.AppendLine(ResourceKeys.bcta());
			script.AppendLine(ResourceKeys.bctc());
			script.Append(this.Assignments);
			script.AppendLine(ResourceKeys.bcta());
			script.AppendLine(ResourceKeys.bctd());
			script.Append(this.Registrations);
			script.AppendLine(ResourceKeys.bcta());
			script.AppendLine(ResourceKeys.bcte());
			script.Append(this.Settings);
			this.AppendCustomCode(script, customCode);
			script.AppendLine(ResourceKeys.bcta());
			script.AppendLine(ResourceKeys.bctf());
			// File.WriteAllText replaces any existing file of the same name.
			File.WriteAllText(Path.Combine(scriptDir, className + ResourceKeys.avna()), script.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// A null or empty customCode adds nothing. Otherwise two fixed replacements run in order,
		/// so the second one also sees text produced by the first, and the result sits between an
		/// opening line and a closing line.
		/// </summary>
		private void AppendCustomCode(StringBuilder builder, string customCode)
		{
			if (!string.IsNullOrEmpty(customCode))
			{
				builder.AppendLine(ResourceKeys.aukw());
				string text = customCode.Replace(ResourceKeys.ahrd(), ResourceKeys.bctn());
				text = text.Replace(ResourceKeys.ahre(), ResourceKeys.bcto());
				builder.AppendLine(text);
				builder.AppendLine(ResourceKeys.bags());
			}
		}

		public static string ToIdentifier(string name)
		{
			// The name is camel-cased, its first letter is upper-cased, one fixed substring is
			// replaced, and a fixed suffix is appended.
			return CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(name)).Replace(ResourceKeys.ajul(), ResourceKeys.ambl()) + ResourceKeys.apvu();
		}

		public ZmHash DataHash
		{
			get
			{
				return this.dataHash;
			}
			internal set
			{
				this.dataHash = value;
			}
		}

		/// <summary>
		/// Only two item types add lines to Declarations, Assignments, Registrations and Accessors,
		/// but every item, whatever its type, adds exactly one line to Settings that also lists its
		/// children.
		/// </summary>
		private void WriteItem(ZmHash item, int index)
		{
			string type = item.GetStringValue(ResourceKeys.ahqd());
			string name = item.GetStringValue(ResourceKeys.ajsv());
			string title = item.GetStringValue(ResourceKeys.bctp());
			bool flag = item.GetBoolValue(ResourceKeys.bctq());
			string typeName = this.ToTypeName(type, ResourceKeys.ambc());
			// An unnamed item falls back to typeName plus index; for example, typeName "Foo" at
			// index 3 gives "Foo3".
			name = this.DefaultName(name, typeName, index);
			// Only the variable identifier goes through MapVariableName, while the generated
			// string parts still use the unmapped name.
			string variable = this.MapVariableName(name);
			if (type == ResourceKeys.bctr())
			{
				this.Declarations.AppendLine(ResourceKeys.bcts() + variable + ResourceKeys.avpr());
				this.Assignments.AppendLine(variable + ResourceKeys.bctt() + name + ResourceKeys.awkn());
				this.Registrations.AppendLine(ResourceKeys.bctu() + name + ResourceKeys.avaw() + variable + ResourceKeys.aums());
				this.Accessors.AppendLine(ResourceKeys.bctv() + variable + ResourceKeys.bctw() + variable + ResourceKeys.bctx());
			}
			else if (type == ResourceKeys.bcty())
			{
				this.Declarations.AppendLine(ResourceKeys.bctz() + variable + ResourceKeys.avpr());
				this.Assignments.AppendLine(variable + ResourceKeys.bcua() + name + ResourceKeys.awkn());
				this.Registrations.AppendLine(ResourceKeys.bcub() + name + ResourceKeys.avaw() + variable + ResourceKeys.aums());
				this.Accessors.AppendLine(ResourceKeys.bctv() + variable + ResourceKeys.bcuc() + variable + ResourceKeys.bctx());
			}
			// Each child starts its argument list with its quoted, escaped label and name.
			ZmHashList options = item.GetHashListValue(ResourceKeys.bcud());
			List<string> children = new List<string>();
			foreach (ZmHash child in options)
			{
				List<string> args = new List<string>();
				string childType = child.GetStringValue(ResourceKeys.ahqd());
				string childLabel = child.GetStringValue(ResourceKeys.aizf());
				string childName = child.GetStringValue(ResourceKeys.ajsv());
				string childVariable = this.MapVariableName(childName);
				args.Add(ResourceKeys.aiww() + this.EscapeQuotes(childLabel) + ResourceKeys.aiww());
				args.Add(ResourceKeys.aiww() + this.EscapeQuotes(childName) + ResourceKeys.aiww());
				string childTypeName = this.ToTypeName(childType, ResourceKeys.ambc());
				// Children of these three types get their own declared variable, binding,
				// invocation and accessor, and only the first of the three types also gets an
				// option list argument.
				if (childType == ResourceKeys.bcue() || childType == ResourceKeys.bcuf() || childType == ResourceKeys.bcug())
				{
					string kind = ResourceKeys.aizl();
					string upperKind = StringUtil.FirstUpper(kind);
					this.Declarations.AppendLine(ResourceKeys.avpq() + kind + ResourceKeys.aiym() + childVariable + ResourceKeys.avpr());
					this.Bindings.AppendLine(childVariable + ResourceKeys.bcuh() + upperKind + ResourceKeys.bcui() + childName + ResourceKeys.awkn());
					this.Invocations.AppendLine(ResourceKeys.bcuj() + upperKind + ResourceKeys.bcui() + childName + ResourceKeys.avaw() + childVariable + ResourceKeys.aums());
					this.Accessors.AppendLine(ResourceKeys.bctv() + childVariable + ResourceKeys.bcuk() + childVariable + ResourceKeys.aums());
					if (childType == ResourceKeys.bcue())
					{
						this.AddOptions(child, args);
					}
				}
				// Each child becomes one entry built from its type name and its arguments joined
				// by commas.
				children.Add(ResourceKeys.bcul() + childTypeName + ResourceKeys.aiwz() + string.Join(',', args.ToArray()) + ResourceKeys.aixb());
			}
			// flag.ToString().ToLower() yields "true" or "false". The separator before the child
			// list is added only when children exist, so a childless item ends right after its
			// title.
			this.Settings.AppendLine(ResourceKeys.bcum() + typeName + ResourceKeys.aiwz() + this.Quote(name) + ResourceKeys.aixa() + flag.ToString().ToLower() + ResourceKeys.aixa() + this.Quote(title) + (children.Count > 0 ? ResourceKeys.aixa() : ResourceKeys.ahpr()) + string.Join<string>(',', children) + ResourceKeys.bcun());
		}

		private string EscapeQuotes(string text)
		{
			// Null and empty input both become the same fixed empty value.
			if (string.IsNullOrEmpty(text))
			{
				return ResourceKeys.ahpr();
			}
			// The replacement runs only when a double-quote character is present, and it replaces
			// the same token that Quote wraps around literals.
			if (text.Contains('"'))
			{
				return text.Replace(ResourceKeys.aiww(), ResourceKeys.akah());
			}
			return text;
		}

		private void AddOptions(ZmHash item, List<string> args)
		{
			// An empty option list adds nothing, so the child keeps only its label and name
			// arguments.
			ZmHashList options = item.GetHashListValue(ResourceKeys.bcuo());
			if (options.Count > 0)
			{
				List<string> entries = new List<string>();
				foreach (ZmHash option in options)
				{
					entries.Add(ResourceKeys.bcup() + this.EscapeQuotes(option.GetStringValue(ResourceKeys.aknj())) + ResourceKeys.awkt() + this.EscapeQuotes(option.GetStringValue(ResourceKeys.alls())) + ResourceKeys.bcuq());
				}
				// All option entries, each made of two escaped values, become one extra argument.
				args.Add(ResourceKeys.bcur() + string.Join<string>(',', entries) + ResourceKeys.ahoy());
			}
		}

		private string Quote(string text)
		{
			return ResourceKeys.aiww() + this.EscapeQuotes(text) + ResourceKeys.aiww();
		}

		/// <summary>
		/// Only null or empty names are replaced; any other name, even one made only of spaces, is
		/// kept as given.
		/// </summary>
		private string DefaultName(string name, string prefix, int index)
		{
			if (string.IsNullOrEmpty(name))
			{
				return prefix + index.ToString();
			}
			return name;
		}

		private string ToTypeName(string type, string suffix)
		{
			// Lowercasing and trimming come first, so letter case and surrounding spaces in type
			// do not change the result. type must not be null, because ToLower is called on it
			// directly.
			return CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(type.ToLower().Trim())) + suffix;
		}

		private void WriteSettings(ZmHash data)
		{
			// Lines follow the enumeration order of data.Keys.
			foreach (string key in data.Keys)
			{
				// Five keys are skipped here, among them the item list, folder, custom code and
				// name, which WriteScriptFiles handles itself.
				if (!(key == ResourceKeys.bcst()) && !(key == ResourceKeys.aqar()) && !(key == ResourceKeys.bcsl()) && !(key == ResourceKeys.bcsm()) && !(key == ResourceKeys.ahqd()))
				{
					// These four keys are written as unquoted lowercase true or false.
					if (key == ResourceKeys.bcsn() || key == ResourceKeys.bcso() || key == ResourceKeys.bcus() || key == ResourceKeys.bcsp())
					{
						this.Settings.AppendLine(ResourceKeys.bcut() + key + ResourceKeys.ahyg() + data.GetBoolValue(key).ToString().ToLower() + ResourceKeys.aiyq());
					}
					else
					{
						// All other keys are written as quoted strings, and one key gets an extra
						// fixed prefix before the opening quote.
						string prefix = key == ResourceKeys.asax() ? ResourceKeys.apnz() : ResourceKeys.ahpr();
						this.Settings.AppendLine(ResourceKeys.bcut() + key + ResourceKeys.ahyg() + prefix + ResourceKeys.aiww() + data.GetStringValue(key) + ResourceKeys.apjl());
					}
				}
			}
		}

		private string MapVariableName(string name)
		{
			// Two specific names are swapped for other identifiers, and every other name passes
			// through unchanged.
			if (name == ResourceKeys.aksu())
			{
				return ResourceKeys.bcuu();
			}
			if (name == ResourceKeys.aifs())
			{
				return ResourceKeys.bcuv();
			}
			return name;
		}

		/// <summary>
		/// These are shared output buffers: WriteSettings and WriteItem fill them, and
		/// WriteScriptFiles reads them. Because they are public, callers can also reach them
		/// outside an export.
		/// </summary>
		public StringBuilder Body = new StringBuilder();
		public StringBuilder Declarations = new StringBuilder();
		public StringBuilder Bindings = new StringBuilder();
		public StringBuilder Invocations = new StringBuilder();
		public StringBuilder Assignments = new StringBuilder();
		public StringBuilder Registrations = new StringBuilder();
		public StringBuilder Settings = new StringBuilder();
		public StringBuilder Accessors = new StringBuilder();
	}
}
