/*
 * Placeholder type whose single getter-only property is never assigned, so it stays null.
 */
using System;
using System.ComponentModel;

namespace QuanoTec.StartViews
{
	[Browsable(false), Obsolete]
	public class HttpContextFake
	{
		public object ApplicationInstance { get; }
	}

}
