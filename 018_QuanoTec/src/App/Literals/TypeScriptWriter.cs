/*
 * Reuses SlashImportVisitor output unchanged, only reporting LanguageType.NodeTypeScript as its
 * output language.
 */
using Bindings;
using DallaRen;

namespace App.Literals;

internal class TypeScriptWriter : SlashImportVisitor 
{
    public override LanguageType OutLanguage => LanguageType.NodeTypeScript;

    internal TypeScriptWriter(Options options) : base(options)
    {
    }
}
