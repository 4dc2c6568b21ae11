/*
 * Describes one generated member as text pieces that ClassDef.BuildMemberText and AppendMembers
 * assemble into output, with its parameters held as ParamDef children. ReadFields and WriteFields
 * move the strings and the parameter list through IGetData/ISetData under ResourceKeys names, and
 * AddParameter appends new ParamDef entries.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Core2;

namespace Nodes;

internal class MethodDef : ModelBase2
{
	private string name;

	private string typeName;

	private string kind;

	private string condition;

	/// <summary>
	/// ElseText has no key in ReadFields or WriteFields, so it exists only on the in-memory object.
	/// BuildMemberText emits it only for members rendered with fieldEventName.
	/// </summary>
	private string elseText;

	private string prefix;

	private string bodyKind;

	private string body;

	private string access;

	/// <summary>
	/// Modifier and ExtraModifier are left out of C# output when empty or equal to nullString.
	/// </summary>
	private string modifier;

	private string extraModifier;

	/// <summary>
	/// An Option equal to fieldTray adds csBegin when a C# method is rendered.
	/// </summary>
	private string option;

	private string optionNote;

	/// <summary>
	/// Each parameter's Text feeds the check lines, while TypeName, Name and Kind feed a rendered
	/// method's parameter list. ReadFields replaces this list.
	/// </summary>
	public List<ParamDef> parameters = new List<ParamDef>();

	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	public string TypeName
	{
		get
		{
			return typeName;
		}
		set
		{
			typeName = value;
		}
	}

	public string Kind
	{
		get
		{
			return kind;
		}
		set
		{
			kind = value;
		}
	}

	public string Condition
	{
		get
		{
			return condition;
		}
		set
		{
			condition = value;
		}
	}

	public string ElseText
	{
		get
		{
			return elseText;
		}
		set
		{
			elseText = value;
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

	public string BodyKind
	{
		get
		{
			return bodyKind;
		}
		set
		{
			bodyKind = value;
		}
	}

	public string Body
	{
		get
		{
			return body;
		}
		set
		{
			body = value;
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

	public string Modifier
	{
		get
		{
			return modifier;
		}
		set
		{
			modifier = value;
		}
	}

	public string ExtraModifier
	{
		get
		{
			return extraModifier;
		}
		set
		{
			extraModifier = value;
		}
	}

	public string Option
	{
		get
		{
			return option;
		}
		set
		{
			option = value;
		}
	}

	public string OptionNote
	{
		get
		{
			return optionNote;
		}
		set
		{
			optionNote = value;
		}
	}

	/// <summary>
	/// Replaces parameters with the child list under fieldConditionExps. Condition and Prefix use
	/// the same keys as ClassDef's AttributeText and Prefix.
	/// </summary>
	internal override void ReadFields(IGetData data)
	{
		base.ReadFields(data);
		Name = data.GetStringValue(ResourceKeys.fieldConditionEvent());
		TypeName = data.GetStringValue(ResourceKeys.fieldConditionMethod());
		Kind = data.GetStringValue(ResourceKeys.fieldConditionMethodDesc());
		Condition = data.GetStringValue(ResourceKeys.fieldConditionTxt());
		Prefix = data.GetStringValue(ResourceKeys.fieldConditionEnd());
		BodyKind = data.GetStringValue(ResourceKeys.fieldConditionEndThen());
		Body = data.GetStringValue(ResourceKeys.fieldConditionEndElse());
		Access = data.GetStringValue(ResourceKeys.fieldConditionEndDesc());
		Modifier = data.GetStringValue(ResourceKeys.fieldConditionLoop());
		ExtraModifier = data.GetStringValue(ResourceKeys.fieldConditionLoopDesc());
		Option = data.GetStringValue(ResourceKeys.fieldConditionRange());
		OptionNote = data.GetStringValue(ResourceKeys.fieldConditionRangeDesc());
		parameters = this.ReadChildList<ParamDef>(data, ResourceKeys.fieldConditionExps());
	}

	/// <summary>
	/// Uses the same keys ReadFields reads, so a round trip keeps every property except ElseText.
	/// </summary>
	internal override void WriteFields(ISetData data)
	{
		base.WriteFields(data);
		data.SetValue(ResourceKeys.fieldConditionMethodDesc(), Kind);
		data.SetValue(ResourceKeys.fieldConditionTxt(), Condition);
		data.SetValue(ResourceKeys.fieldConditionEnd(), Prefix);
		data.SetValue(ResourceKeys.fieldConditionEndThen(), BodyKind);
		data.SetValue(ResourceKeys.fieldConditionEndElse(), Body);
		data.SetValue(ResourceKeys.fieldConditionEndDesc(), Access);
		data.SetValue(ResourceKeys.fieldConditionLoop(), Modifier);
		data.SetValue(ResourceKeys.fieldConditionRange(), Option);
		data.SetValue(ResourceKeys.fieldConditionRangeDesc(), OptionNote);
		data.SetValue(ResourceKeys.fieldConditionLoopDesc(), ExtraModifier);
		data.SetValue(ResourceKeys.fieldConditionEvent(), Name);
		data.SetValue(ResourceKeys.fieldConditionMethod(), TypeName);
		this.WriteChildList(data, ResourceKeys.fieldConditionExps(), parameters);
	}

	/// <summary>
	/// Kind starts as methodDescIsEmpty. Only a Kind equal to fieldConditionExp gets
	/// returnMethodString in front of the C# rendering.
	/// </summary>
	internal ParamDef AddParameter(string paramName, string paramType, string paramText)
	{
		ParamDef param = new ParamDef();
		param.Name = paramName;
		param.Kind = ResourceKeys.methodDescIsEmpty();
		param.Text = paramText;
		param.TypeName = paramType;
		ParamDef param2 = param;
		parameters.Add(param2);
		return param2;
	}
}
