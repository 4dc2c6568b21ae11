/*
 * Holds a name, a text value and a DesignModelFactory parent, each set and read through a plain
 * method pair with no validation.
 */
#pragma warning disable CS0219
using Core;
using Newtonsoft.Json.Linq;

namespace Core
{
	internal class NamedItem
	{

		private string name;

		internal string GetName()
		{
			return this.name;
		}

		internal void SetName(string value)
		{
			this.name = value;
		}
		private string text;
		internal string GetText()
		{
			return this.text;
		}

		internal void SetText(string value)
		{
			this.text = value;
		}

		/// <summary>
		/// Set only through SetParent; stays null until then.
		/// </summary>
		private DesignModelFactory parent;
		internal DesignModelFactory Parent()
		{
			return this.parent;
		}

		internal void SetParent(DesignModelFactory value)
		{
			this.parent = value;
		}
	}
}
