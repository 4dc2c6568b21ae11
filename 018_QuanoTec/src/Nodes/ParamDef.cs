/*
 * Holds one parameter's name, type, kind and text. ClassDef renders these as a method parameter
 * and, when Text is non-empty, as a check line, while ReadFields and WriteFields persist all four
 * under keys shared with MethodDef's Name, TypeName and Condition.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Core2;

namespace Nodes;

internal class ParamDef : ModelBase2
{
	private string name;

	private string typeName;

	private string kind;

	private string text;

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

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	internal override void ReadFields(IGetData data)
	{
		base.ReadFields(data);
		Name = data.GetStringValue(ResourceKeys.fieldConditionEvent());
		TypeName = data.GetStringValue(ResourceKeys.fieldConditionMethod());
		Kind = data.GetStringValue(ResourceKeys.fieldConditionOper());
		Text = data.GetStringValue(ResourceKeys.fieldConditionTxt());
	}

	/// <summary>
	/// Writes the four keys ReadFields reads, so every property survives a round trip.
	/// </summary>
	internal override void WriteFields(ISetData data)
	{
		base.WriteFields(data);
		data.SetValue(ResourceKeys.fieldConditionOper(), Kind);
		data.SetValue(ResourceKeys.fieldConditionTxt(), Text);
		data.SetValue(ResourceKeys.fieldConditionEvent(), Name);
		data.SetValue(ResourceKeys.fieldConditionMethod(), TypeName);
	}
}
