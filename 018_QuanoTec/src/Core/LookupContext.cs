/*
 * Holds a target object plus the path and label used to read from it, through plain getters and
 * setters with no checks.
 */
namespace Core;

internal class LookupContext
{
	private object target;

	private string path;

	private string label;

	internal bool isRequired;

	internal object Target()
	{
		return target;
	}

	internal void SetTarget(object value)
	{
		target = value;
	}

	internal string Path()
	{
		return path;
	}

	internal void SetPath(string value)
	{
		path = value;
	}

	internal string Label()
	{
		return label;
	}

	internal void SetLabel(string value)
	{
		label = value;
	}
}
