/*
 * Exposes a CommonVisitor and its context; GetContext calls the virtual GetVisitor, so an override
 * changes both.
 */
using DallaRen;

namespace Utilities{
	internal class VisitorHolder {
		private readonly CommonVisitor visitor;
		internal virtual CommonVisitor GetVisitor(){
			return this.visitor;
		}
		internal ScriptResolver GetContext(){
			return this.GetVisitor().Context;
		}
	}
}
