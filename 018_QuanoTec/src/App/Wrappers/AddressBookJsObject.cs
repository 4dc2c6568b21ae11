/*
 * Wraps a script-engine JsObject so it also carries an address book connector and a script
 * visitor, each kept in one field and read or replaced through plain get/set pairs with no null
 * checks.
 */
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Wrappers
{
	internal class AddressBookJsObject : JsObject
	{
		private com.jalvanix.ixritec.appcom.common.framework.IAddressBookConnector addressBookConnector;
		/// <summary>
		/// Neither constructor assigns this, so it stays null until SetScriptVisitor is called.
		/// </summary>
		private IZmScriptVisitor scriptVisitor;

		internal AddressBookJsObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
		}

		/// <summary>
		/// Stores the connector through the virtual setter, so a subclass override of
		/// SetAddressBookConnector also runs here.
		/// </summary>
		internal AddressBookJsObject(com.jalvanix.ixritec.appcom.common.framework.IAddressBookConnector connector, DallaRen.Native.JsObject prototype) : base(prototype)
		{
			SetAddressBookConnector(connector);
		}

		internal virtual com.jalvanix.ixritec.appcom.common.framework.IAddressBookConnector GetAddressBookConnector()
		{
			return addressBookConnector;
		}

		internal virtual void SetAddressBookConnector(com.jalvanix.ixritec.appcom.common.framework.IAddressBookConnector connector)
		{
			addressBookConnector = connector;
		}

		internal IZmScriptVisitor GetScriptVisitor()
		{
			return scriptVisitor;
		}

		internal void SetScriptVisitor(IZmScriptVisitor visitor)
		{
			scriptVisitor = visitor;
		}
	}
}
