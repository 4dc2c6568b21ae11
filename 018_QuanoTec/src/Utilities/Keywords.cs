/*
 * Holds keyword strings shared by the output visitors. Plain literals are compile-time constants,
 * while a few resource-backed names are static fields that are set once when the class is first
 * used. PhpVisitor writes WriterExtendsText into its namespace header.
 */
using Core2;

namespace Utilities
{
    internal class Keywords
    {
        internal const string BreakKeyword = "break";
        internal const string DelegateKeyword = "delegate";
        internal const string ClassKeyword = "class";
        internal const string InterfaceKeyword = "interface";
        internal const string ReturnKeyword = "return";
        internal const string VoidKeyword = "void";
        internal const string ExtendsKeyword = "extends";
        internal static string ObjectBaseName = ResourceKeys.ahwn();
        internal static string ClassBaseName = ResourceKeys.ahwr();
        internal static string WriterExtendsText = ResourceKeys.aifv();
        internal static string ArrayTypeName = ResourceKeys.aizc();
        internal static string ListTypeName = ResourceKeys.aizd();
        internal static string DictionaryTypeName = ResourceKeys.ahxq();
    }
}
