/*
 * Carries two references for a script object: a connector of the IAiBigModelConnector type and a
 * script visitor. The second constructor can supply the connector, or SetConnector can set it
 * later. The visitor is set only through SetVisitor, so it stays null until that call.
 */
namespace App.Wrappers
{
	using System.Runtime.CompilerServices;
	using DallaRen.Expressions;
	using DallaRen.Native;

	internal class ConnectorBase2 : JsObject
	{
		private com.jalvanix.ixritec.appcom.common.framework.IAiBigModelConnector connector;
		private DallaRen.Expressions.IZmScriptVisitor visitor;

		internal ConnectorBase2(JsObject c) : base(c)
		{
		}

		internal ConnectorBase2(com.jalvanix.ixritec.appcom.common.framework.IAiBigModelConnector c, JsObject e) : base(e)
		{
			SetConnector(c);
		}

		[SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.framework.IAiBigModelConnector GetConnector()
		{
			return connector;
		}

		[SpecialName]
		internal virtual void SetConnector(com.jalvanix.ixritec.appcom.common.framework.IAiBigModelConnector c)
		{
			connector = c;
		}

		[SpecialName]
		internal IZmScriptVisitor GetVisitor()
		{
			return visitor;
		}

		[SpecialName]
		internal void SetVisitor(IZmScriptVisitor c)
		{
			visitor = c;
		}
	}
}
