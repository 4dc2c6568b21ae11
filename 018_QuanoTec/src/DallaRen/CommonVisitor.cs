/*
 * Gives each visitor its own ScriptResolver, created with the visitor.
 */
namespace DallaRen{
	public class CommonVisitor {
		internal Utilities.ScriptResolver Context = new Utilities.ScriptResolver();
	}
}
