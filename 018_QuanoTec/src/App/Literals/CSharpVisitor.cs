/*
 * Binds the WinCSharp output language to the package visitor, passing options straight to the base
 * constructor with no other behaviour of its own.
 */
using Bindings;
using DallaRen;
using DallaRen.Expressions;
using Utilities;

namespace App.Literals
{
    internal class CSharpVisitor : PackageVisitorBase
    {
        public override LanguageType OutLanguage => LanguageType.WinCSharp;
        internal CSharpVisitor(Options options) : base(options) { }
    }
}
