/*
 * Targets LanguageType.IPhone on top of CSharpStyleVisitor, writing two Core2 resource keys as the
 * default using entries.
 */
using Bindings;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Literals;

internal class IPhoneWriter : CSharpStyleVisitor
{
    public override LanguageType OutLanguage => LanguageType.IPhone;

    internal IPhoneWriter(Options options) : base(options)
    {
    }

    public override void WriteDefaultUsingData()
    {
        WriteUsingData(Core2.ResourceKeys.__a);
        WriteUsingData(Core2.ResourceKeys.__b);
    }
}
