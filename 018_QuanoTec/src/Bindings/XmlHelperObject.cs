/*
 * Wraps an XmlHelper in a script object on the given prototype, creating one or storing the one
 * passed in.
 */
using System.Runtime.CompilerServices;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen.Native;

namespace Bindings
{
	internal class XmlHelperObject : JsObject
	{
		private XmlHelper xmlHelper;
		internal XmlHelperObject(JsObject prototype)
			: base(prototype)
		{
			SetXmlHelper(new XmlHelper());
		}

		internal XmlHelperObject(XmlHelper helper, JsObject prototype)
			: base(prototype)
		{
			SetXmlHelper(helper);
		}

		[SpecialName]
		internal virtual XmlHelper GetXmlHelper()
		{
			return xmlHelper;
		}

		[SpecialName]
		internal virtual void SetXmlHelper(XmlHelper value)
		{
			xmlHelper = value;
		}
	}
}
