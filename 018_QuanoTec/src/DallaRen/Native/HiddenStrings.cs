// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace DallaRen.Native
{
    public static partial class Constant
    {
        public static readonly string CommaChar = "CommaChar";
        public static readonly string GetKeyWord = "GetKeyWord";
        public static readonly string JavaGetStartKeyChar = "JavaGetStartKeyChar";
        public static readonly string JavaSetStartKeyChar = "JavaSetStartKeyChar";
        public static readonly string JsConstructorTypeName = "JsConstructorTypeName";
        public static readonly string JsDateTimeTypeName = "JsDateTimeTypeName";
        public static readonly string NativeConsoleKeyword = "NativeConsoleKeyword";
        public static readonly string NativeCSharpKeyWord = "NativeCSharpKeyWord";
        public static readonly string NativeSystemKeyword = "NativeSystemKeyword";
        public static readonly string PHPStrChar = "PHPStrChar";
        public static readonly string SelfPhpStr = "SelfPhpStr";
        public static readonly string SetKeyWord = "SetKeyWord";
        public static readonly string ThisKeyWordFirst = "ThisKeyWordFirst";
        public static readonly string ZmGenericVariable = "ZmGenericVariable";
    }
}
