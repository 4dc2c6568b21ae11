/*
 * A JavaWriter subclass whose only change is reporting LanguageType.WinJava as its output
 * language.
 */
using DallaRen;

namespace App.Literals
{
    internal class JavaVisitor : Bindings.JavaWriter
    {
        public override DallaRen.LanguageType OutLanguage
        {
            get { return DallaRen.LanguageType.WinJava; }
        }

        internal JavaVisitor(Options opt) : base(opt)
        {

        }
    }
}
