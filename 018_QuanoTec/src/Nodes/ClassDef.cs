/*
 * Holds one class description (header text, name, base, interfaces, access, attribute and prefix
 * text, plus three lists of MethodDef members) and turns it into generated source text. ReadFields
 * and WriteFields move every field and child list through IGetData/ISetData under ResourceKeys
 * names, and ToJson reuses WriteFields. BuildClassSource drives generation. It calls
 * AppendMembers, which renders Properties, Events and Methods in that order through
 * BuildMemberText and gathers import lines and event rows cut out of method bodies. When withClass
 * is set, it wraps the joined members in the class header and closing text. Output differs between
 * the fileCs file type and every other fileType.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using App.Export;
using Core2;
using QuanoTec.Sys.Global;

namespace Nodes;

internal class ClassDef : ModelBase2
{
	private string header;

	private string preamble;

	private string className;

	private string baseClass;

	private string interfaces;

	private string access;

	private string attributeText;

	private string prefix;

	public List<MethodDef> Methods = new List<MethodDef>();

	public List<MethodDef> Events = new List<MethodDef>();

	public List<MethodDef> Properties = new List<MethodDef>();

	public string Header
	{
		get
		{
			return header;
		}
		set
		{
			header = value;
		}
	}

	public string Preamble
	{
		get
		{
			return preamble;
		}
		set
		{
			preamble = value;
		}
	}

	public string ClassName
	{
		get
		{
			return className;
		}
		set
		{
			className = value;
		}
	}

	public string BaseClass
	{
		get
		{
			return baseClass;
		}
		set
		{
			baseClass = value;
		}
	}

	public string Interfaces
	{
		get
		{
			return interfaces;
		}
		set
		{
			interfaces = value;
		}
	}

	public string Access
	{
		get
		{
			return access;
		}
		set
		{
			access = value;
		}
	}

	public string AttributeText
	{
		get
		{
			return attributeText;
		}
		set
		{
			attributeText = value;
		}
	}

	public string Prefix
	{
		get
		{
			return prefix;
		}
		set
		{
			prefix = value;
		}
	}

	/// <summary>
	/// Calls the base first, then reads each string under its key. The three lists are replaced by
	/// what ReadChildList returns rather than merged, so members added before a read are lost.
	/// </summary>
	internal override void ReadFields(IGetData data)
	{
		base.ReadFields(data);
		Header = data.GetStringValue(ResourceKeys.htmlAllInTxt());
		Preamble = data.GetStringValue(ResourceKeys.htmlStyle());
		BaseClass = data.GetStringValue(ResourceKeys.htmlStyleBack());
		ClassName = data.GetStringValue(ResourceKeys.htmlStyleSpace());
		Interfaces = data.GetStringValue(ResourceKeys.htmlStyleFont());
		Access = data.GetStringValue(ResourceKeys.fieldConditionEndDesc());
		AttributeText = data.GetStringValue(ResourceKeys.fieldConditionTxt());
		Prefix = data.GetStringValue(ResourceKeys.fieldConditionEnd());
		Methods = this.ReadChildList<MethodDef>(data, ResourceKeys.fieldConditions());
		Events = this.ReadChildList<MethodDef>(data, ResourceKeys.fieldRules());
		Properties = this.ReadChildList<MethodDef>(data, ResourceKeys.fieldLoops());
	}

	/// <summary>
	/// Writes the same keys ReadFields reads, so a write followed by a read restores every property
	/// and all three lists.
	/// </summary>
	internal override void WriteFields(ISetData data)
	{
		base.WriteFields(data);
		data.SetValue(ResourceKeys.htmlStyleSpace(), ClassName);
		data.SetValue(ResourceKeys.htmlStyleBack(), BaseClass);
		data.SetValue(ResourceKeys.htmlStyleFont(), Interfaces);
		data.SetValue(ResourceKeys.fieldConditionEndDesc(), Access);
		data.SetValue(ResourceKeys.fieldConditionTxt(), AttributeText);
		data.SetValue(ResourceKeys.fieldConditionEnd(), Prefix);
		data.SetValue(ResourceKeys.htmlAllInTxt(), Header);
		data.SetValue(ResourceKeys.htmlStyle(), Preamble);
		this.WriteChildList(data, ResourceKeys.fieldConditions(), Methods);
		this.WriteChildList(data, ResourceKeys.fieldRules(), Events);
		this.WriteChildList(data, ResourceKeys.fieldLoops(), Properties);
	}

	internal MethodDef AddMethod()
	{
		MethodDef member = NewMember();
		Methods.Add(member);
		return member;
	}

	internal MethodDef AddProperty()
	{
		MethodDef member = NewMember();
		Properties.Add(member);
		return member;
	}

	/// <summary>
	/// Modifier, ExtraModifier, Option and OptionNote start as nullString. BuildMemberText treats
	/// nullString like an empty value for both modifiers, so a fresh member's modifiers stay out of
	/// the output.
	/// </summary>
	private MethodDef NewMember()
	{
		MethodDef member = new MethodDef();
		member.Name = ResourceKeys.strEmpty();
		member.TypeName = ResourceKeys.strEmpty();
		member.Kind = ResourceKeys.methodDescIsEmpty();
		member.Condition = ResourceKeys.strEmpty();
		member.Prefix = ResourceKeys.strEmpty();
		member.BodyKind = ResourceKeys.strEmpty();
		member.Body = ResourceKeys.strEmpty();
		member.Access = ResourceKeys.accessDefault();
		member.Modifier = ResourceKeys.nullString();
		member.Option = ResourceKeys.nullString();
		member.OptionNote = ResourceKeys.nullString();
		member.ExtraModifier = ResourceKeys.nullString();
		return member;
	}

	/// <summary>
	/// Renders the head of one member. It starts with lineEnd and an optional condition block;
	/// then, for C# only, come the prefix, the provide lines, access, modifiers and type; the name
	/// comes last unless skipName is set. Check lines and the else line are built only when
	/// eventName equals fieldEventName and parameters exist. AppendMembers passes fieldEventName
	/// for Methods.
	/// </summary>
	internal string BuildMemberText(MethodDef member, string eventName, bool isCs, string lineEnd, bool skipName = false)
	{
		string text = ResourceKeys.strEmpty();
		text += lineEnd;
		string checks = ResourceKeys.strEmpty();
		string condition = member.Condition;
		string elseText = ResourceKeys.strEmpty();
		if (eventName == ResourceKeys.fieldEventName() && member.parameters != null && member.parameters.Count > 0)
		{
			foreach (ParamDef item in member.parameters)
			{
				if (!string.IsNullOrEmpty(item.Text))
				{
					// Only parameters with non-empty Text add a check line, so checks can stay
					// empty even when parameters exist.
					checks = checks + ResourceKeys.strMethodIn() + (isCs ? ResourceKeys.checkMethod() : ResourceKeys.checkMethodNot()) + ResourceKeys.methodScript1() + item.Name + ResourceKeys.methodScript1() + item.Text + lineEnd;
				}
			}
			// When checks exist but Condition is empty, Name becomes the condition so the block is
			// still emitted. Example: Condition empty plus one parameter with Text gives a block
			// headed by Name.
			if (!string.IsNullOrEmpty(checks) && string.IsNullOrEmpty(condition))
			{
				condition = member.Name;
			}
			if (!string.IsNullOrEmpty(member.ElseText))
			{
				elseText = ResourceKeys.strMethodIn() + (isCs ? ResourceKeys.elsMethod() : ResourceKeys.elsMethodFalse()) + ResourceKeys.methodScript1() + member.ElseText + lineEnd;
			}
		}
		// With an empty condition no block is written, and any checks or else text built above are
		// dropped with it.
		if (!string.IsNullOrEmpty(condition))
		{
			text = text + ResourceKeys.htmlIf() + lineEnd + ResourceKeys.strMethodIn() + condition + lineEnd + checks + elseText + ResourceKeys.htmlEnd();
			text += lineEnd;
		}
		if (isCs)
		{
			if (!string.IsNullOrEmpty(member.Prefix))
			{
				text = text + ResourceKeys.methodScript1() + member.Prefix;
				text += lineEnd;
			}
			// The provide kinds nest. descProvide adds one line, descProvideRange adds that line
			// plus the range line, and descProvideShow adds all three.
			if (member.Kind == ResourceKeys.descProvide() || member.Kind == ResourceKeys.descProvideRange() || member.Kind == ResourceKeys.descProvideShow())
			{
				text = text + ResourceKeys.strMethodProvide1() + member.Name + ResourceKeys.strMethodProvide2();
				text += lineEnd;
				if (member.Kind == ResourceKeys.descProvideRange() || member.Kind == ResourceKeys.descProvideShow())
				{
					text += ResourceKeys.strMethodProvideRange();
					text += lineEnd;
					if (member.Kind == ResourceKeys.descProvideShow())
					{
						text += ResourceKeys.strMethodProvideShow();
						text += lineEnd;
					}
				}
			}
			text = text + ResourceKeys.methodScript1() + member.Access;
			// Comparing with nullString as well as empty is what keeps NewMember's default
			// modifiers out of the text.
			if (!string.IsNullOrEmpty(member.Modifier) && member.Modifier != ResourceKeys.nullString())
			{
				text = text + ResourceKeys.methodScript1() + member.Modifier;
			}
			if (!string.IsNullOrEmpty(member.ExtraModifier) && member.ExtraModifier != ResourceKeys.nullString())
			{
				text = text + ResourceKeys.methodScript1() + member.ExtraModifier;
			}
			text = text + ResourceKeys.methodScript1() + member.TypeName;
		}
		if (!skipName)
		{
			text = text + ResourceKeys.methodScript1() + member.Name;
		}
		return text;
	}

	/// <summary>
	/// Returns the class text and overwrites imports with the collected import lines joined by
	/// endZM. With withClass false, the result is only methodScript1 followed by the joined
	/// members.
	/// </summary>
	internal string BuildClassSource(string fileType, bool withClass, string revision, ref string imports)
	{
		bool isCs = fileType == ResourceKeys.fileCs();
		string text = ResourceKeys.endZM();
		List<string> members = new List<string>();
		List<string> importList = new List<string>();
		List<string> events = new List<string>();
		AppendMembers(fileType, revision, members, importList, events);
		string text2 = ResourceKeys.strEmpty();
		if (withClass)
		{
			// strSemicolon is appended unless Header has ';' after its first character. "A;" gives
			// IndexOf 1 and adds nothing, while ";A" gives 0 and gets one.
			text2 = text2 + ResourceKeys.classHeader() + Header + ((Header.IndexOf(';') > 0) ? ResourceKeys.strEmpty() : ResourceKeys.strSemicolon()) + text;
			if (!string.IsNullOrEmpty(Preamble))
			{
				text2 = text2 + ResourceKeys.strMethodBetweenGt() + Preamble + text;
			}
			if (!string.IsNullOrEmpty(AttributeText))
			{
				text2 = text2 + ResourceKeys.strMethodProvideEvent() + AttributeText + ResourceKeys.methodScriptRule2() + text;
			}
			if (!string.IsNullOrEmpty(Prefix))
			{
				text2 = text2 + ResourceKeys.strMethodBetweenGt() + Prefix + text;
			}
			// Access and ClassName are always written. BaseClass and Interfaces add their
			// separators only when non-empty.
			text2 = text2 + ResourceKeys.strMethodBetweenGt() + Access + ResourceKeys.strBetweenStyle() + ClassName;
			if (!string.IsNullOrEmpty(BaseClass))
			{
				text2 = text2 + ResourceKeys.strBetweenBack() + BaseClass;
			}
			if (!string.IsNullOrEmpty(Interfaces))
			{
				text2 = text2 + ResourceKeys.strBetweenFont() + Interfaces;
			}
			text2 = text2 + ResourceKeys.strBetweenEnd() + text;
		}
		// C# members are concatenated directly; other file types put methodScriptArray2 between
		// them.
		if (isCs)
		{
			text2 = text2 + ResourceKeys.methodScript1() + string.Join(ResourceKeys.strEmpty(), members);
		}
		else
		{
			text2 = text2 + ResourceKeys.methodScript1() + string.Join(ResourceKeys.methodScriptArray2(), members);
		}
		if (withClass)
		{
			text2 = text2 + text + ResourceKeys.htmlEndEnd() + text;
		}
		imports = string.Join(text, importList);
		return text2;
	}

	/// <summary>
	/// Adds one rendered string per member to members, in the order Properties, Events, Methods.
	/// imports and events act as accumulators that only gain entries not already present.
	/// </summary>
	internal void AppendMembers(string fileType, string revision, List<string> members, List<string> imports, List<string> events)
	{
		bool isCs = fileType == ResourceKeys.fileCs();
		string text = ResourceKeys.endZM();
		foreach (MethodDef item in Properties)
		{
			string text2 = BuildMemberText(item, ResourceKeys.loopEventName(), isCs, text);
			// A non-empty Body follows loopLogicAdd in C# or logicAdd otherwise, and every C#
			// property ends with strSemicolon.
			if (!string.IsNullOrEmpty(item.Body))
			{
				text2 = ((!isCs) ? (text2 + ResourceKeys.logicAdd()) : (text2 + ResourceKeys.loopLogicAdd()));
				text2 += item.Body;
			}
			if (isCs)
			{
				text2 += ResourceKeys.strSemicolon();
			}
			text2 += text;
			// Outside C#, a property without Body contributes nothing.
			if (isCs || !string.IsNullOrEmpty(item.Body))
			{
				members.Add(text2);
			}
		}
		foreach (MethodDef item2 in Events)
		{
			string text3 = BuildMemberText(item2, ResourceKeys.methodEventName(), isCs, text);
			if (isCs)
			{
				text3 += ResourceKeys.strMethodRule();
			}
			else
			{
				text3 += ResourceKeys.strMethodRuleOther();
				text3 = text3 + ResourceKeys.loopMethodHas() + item2.TypeName;
				if (!string.IsNullOrEmpty(item2.Body))
				{
					text3 = text3 + ResourceKeys.loopLogicAdd2() + item2.Body;
				}
				text3 += ResourceKeys.strMethodRule2();
			}
			members.Add(text3);
		}
		foreach (MethodDef item3 in Methods)
		{
			string text4 = BuildMemberText(item3, ResourceKeys.fieldEventName(), isCs, text, skipName: true);
			if (isCs)
			{
				text4 = text4 + ResourceKeys.methodScript1() + item3.Name;
			}
			else
			{
				// Only revisionLib quotes the name with strQuotation; that revision also adds
				// strMethodRuleLib here and an extra strMethodPars2 after the body.
				string quote = ((!(revision == ResourceKeys.revisionLib())) ? ResourceKeys.strEmpty() : ResourceKeys.strQuotation());
				text4 = text4 + ResourceKeys.methodScript1() + quote + item3.Name + quote;
				text4 += ResourceKeys.logicAdd();
				if (revision == ResourceKeys.revisionLib())
				{
					text4 += ResourceKeys.strMethodRuleLib();
				}
				text4 += ResourceKeys.strMethodRuleLibEnd();
			}
			List<string> paramTexts = new List<string>();
			if (item3.parameters != null && item3.parameters.Count > 0)
			{
				foreach (ParamDef item4 in item3.parameters)
				{
					// In C# each parameter is type then name, with returnMethodString in front
					// when Kind equals fieldConditionExp. Other file types keep only the name, and
					// entries are joined with a bare comma.
					string paramPrefix = ((isCs && item4.Kind == ResourceKeys.fieldConditionExp()) ? ResourceKeys.returnMethodString() : ResourceKeys.strEmpty());
					paramTexts.Add(((!isCs) ? ResourceKeys.strEmpty() : (paramPrefix + item4.TypeName + ResourceKeys.methodScript1())) + item4.Name);
				}
			}
			text4 = text4 + ResourceKeys.strMethodPars1() + string.Join(',', paramTexts) + ResourceKeys.strMethodPars2();
			if (isCs && item3.Option == ResourceKeys.fieldTray())
			{
				text4 += ResourceKeys.csBegin();
			}
			text4 += ResourceKeys.strMethodBegin();
			text4 += text;
			if (!isCs)
			{
				text4 = text4 + ResourceKeys.csVar() + text;
			}
			string text5 = item3.Body;
			// A body holding SplitMethodScript is cut into segments. Segment 0 is emitted as the
			// body, segment 1 supplies import lines through SplitLines, and segment 4 supplies
			// event rows through AddSplitRows. With one separator there are two segments, so only
			// the body and imports apply; events need at least four separators.
			if (!string.IsNullOrEmpty(text5) && text5.IndexOf(AppEnvironment.SplitMethodScript) >= 0)
			{
				string[] array = text5.Split(AppEnvironment.SplitMethodScript);
				text5 = array[0];
				if (array.Length > 1)
				{
					List<string> lines = SplitLines(array[1]);
					if (lines.Count > 0)
					{
						foreach (string item5 in lines)
						{
							if (imports.IndexOf(item5) < 0)
							{
								imports.Add(item5);
							}
						}
					}
				}
				if (array.Length > 4)
				{
					string eventScript = array[4];
					AddSplitRows(events, eventScript);
				}
			}
			text4 += text5;
			text4 += text;
			text4 += ResourceKeys.strMethodRule2();
			if (!isCs && revision == ResourceKeys.revisionLib())
			{
				text4 += ResourceKeys.strMethodPars2();
			}
			text4 += text;
			members.Add(text4);
		}
	}

	/// <summary>
	/// Splits on '\n', trims each line, removes every csSpace occurrence, trims again and keeps the
	/// first copy of each result. With no csSpace in the text, "a\r\n a\n" splits into "a\r", " a"
	/// and "". These become "a", "a" and "", giving ["a", ""], so blank lines survive once as an
	/// empty string. A null or empty source gives an empty list.
	/// </summary>
	public static List<string> SplitLines(string source)
	{
		List<string> list = new List<string>();
		if (!string.IsNullOrEmpty(source))
		{
			string[] array = source.Split('\n');
			foreach (string text in array)
			{
				string text2 = text.Trim();
				text2 = text2.Replace(ResourceKeys.csSpace(), ResourceKeys.strEmpty());
				text2 = text2.Trim();
				if (list.IndexOf(text2) < 0)
				{
					list.Add(text2);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Serialises through WriteFields into a fresh ZmHash, so the JSON holds exactly the keys
	/// WriteFields sets.
	/// </summary>
	internal string ToJson()
	{
		ZmHash hash = new ZmHash();
		WriteFields(hash);
		return JsonHelper.HashToJson(hash);
	}

	/// <summary>
	/// Unlike SplitLines, pieces are neither trimmed nor dropped when empty, so "a" and "a " count
	/// as different rows.
	/// </summary>
	internal static void AddSplitRows(List<string> target, string source)
	{
		if (!string.IsNullOrEmpty(source))
		{
			string[] array = source.Split(ResourceKeys.SplitMethodRowScript());
			if (array.Length != 0)
			{
				string[] array2 = array;
				foreach (string text in array2)
				{
					if (target.IndexOf(text) < 0)
					{
						target.Add(text);
					}
				}
			}
		}
	}

	internal static void AddLines(List<string> target, string source)
	{
		List<string> list = SplitLines(source);
		if (list.Count > 0)
		{
			foreach (string item in list)
			{
				if (target.IndexOf(item) < 0)
				{
					target.Add(item);
				}
			}
		}
	}

	/// <summary>
	/// Checks Methods, then Properties, then Events, and returns at the first Name equal to
	/// memberName using ordinal, case-sensitive comparison.
	/// </summary>
	internal bool HasMember(string memberName)
	{
		if (Methods != null && Methods.Count > 0 && ContainsName(Methods, memberName))
		{
			return true;
		}
		if (Properties != null && Properties.Count > 0 && ContainsName(Properties, memberName))
		{
			return true;
		}
		if (Events != null && Events.Count > 0 && ContainsName(Events, memberName))
		{
			return true;
		}
		return false;
	}

	private bool ContainsName(List<MethodDef> list, string memberName)
	{
		foreach (MethodDef item in list)
		{
			if (item.Name == memberName)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Kind is set to strEmpty, replacing NewMember's methodDescIsEmpty; CreateProperty keeps that
	/// default.
	/// </summary>
	internal MethodDef CreateMethod(string memberName, string memberType, string memberCondition)
	{
		MethodDef member = AddMethod();
		member.Name = memberName;
		member.TypeName = memberType;
		member.Kind = ResourceKeys.strEmpty();
		member.Condition = memberCondition;
		return member;
	}

	internal MethodDef CreateProperty(string memberName, string memberType, string memberCondition)
	{
		MethodDef member = AddProperty();
		member.Name = memberName;
		member.TypeName = memberType;
		member.Condition = memberCondition;
		return member;
	}

	/// <summary>
	/// Goes through CreateProperty, so the member lands in Properties; outside C#, its Body is what
	/// makes it appear in the output.
	/// </summary>
	internal MethodDef CreateMethodWithBody(string memberName, string memberType, string memberCondition, string memberBody)
	{
		MethodDef member = CreateProperty(memberName, memberType, memberCondition);
		member.Body = memberBody;
		return member;
	}

	/// <summary>
	/// Stores kind as BodyKind and, for a kind exactly equal to one of the compared keys, sets Body
	/// to its paired value. douString maps to itself and nullString to strEmpty. The length and
	/// single-character switches only narrow the candidates before the full comparison, and a null
	/// or unmatched kind leaves Body as NewMember set it.
	/// </summary>
	internal MethodDef CreateTypedProperty(string memberName, string memberType, string memberCondition, string kind)
	{
		MethodDef member = CreateProperty(memberName, memberType, memberCondition);
		member.BodyKind = kind;
		if (kind != null)
		{
			switch (kind.Length)
			{
			case 11:
				switch (kind[5])
				{
				case 'S':
					if (kind == ResourceKeys.breakString())
					{
						member.Body = ResourceKeys.SaveEventElse();
					}
					break;
				case 'O':
					if (kind == ResourceKeys.continueString())
					{
						member.Body = ResourceKeys.SaveEventElse2();
					}
					break;
				}
				break;
			case 10:
				switch (kind[0])
				{
				case 'z':
					if (kind == ResourceKeys.returneString())
					{
						member.Body = ResourceKeys.htmlReturn();
					}
					break;
				case 'e':
					if (kind == ResourceKeys.elseifString())
					{
						member.Body = ResourceKeys.htmlElseIf();
					}
					break;
				}
				break;
			case 4:
				switch (kind[1])
				{
				case 'u':
					if (kind == ResourceKeys.douString())
					{
						member.Body = ResourceKeys.douString();
					}
					break;
				case 'o':
					if (kind == ResourceKeys.nullString())
					{
						member.Body = ResourceKeys.strEmpty();
					}
					break;
				}
				break;
			case 9:
				if (kind == ResourceKeys.elsString())
				{
					member.Body = ResourceKeys.htmlElse();
				}
				break;
			case 8:
				if (kind == ResourceKeys.trueString())
				{
					member.Body = ResourceKeys.htmlTrue();
				}
				break;
			}
		}
		return member;
	}
}
