/*
 * Turns models into generated code. BuildModelResult creates a CodeWriter for a language, template
 * engine and value map, applies the model's context to it and writes the model's wrapped prefix;
 * the render methods then copy that text to an output writer. Names referenced by every rendered
 * model are gathered in imports, so a writer that renders several models keeps one list without
 * repeats. It also holds a name path, the UI and output writers, and a replacement map for
 * subclasses.
 */
using System.Collections.Generic;
using App.Codegen;
using CodeGeneration;
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.ZmTemplate;
using DallaRen;

namespace CodeGen.Pages
{
    internal class CodeWriterBase : OutputPathWriter
    {
        private string namePath;
        private UiTransWriter uiWriter;
        private OutPutWriter outputWriter;

        /// <summary>
        /// Grows over the writer's lifetime; entries keep first-seen order and are never removed
        /// here.
        /// </summary>
        public List<string> imports = new List<string>();
        internal Dictionary<string, string> replacements = new Dictionary<string, string>();

        internal virtual TemplateEngine ResolveTemplateEngine => LanguageSet().Template;

        internal virtual void RenderModel(BaseModel model)
        {
            // Uses the writer's own script language, template engine and language-set values;
            // RenderTo is the variant with caller-supplied values and destination.
            CodeWriter result = BuildModelResult(model, ScriptLanguage(), ResolveTemplateEngine, LanguageSet().ExtraValues);
            this.CollectImports(model, result);
            Writer().WriteString(result.CurrentWriter().ToString());
        }

        private void CollectImports(BaseModel model, CodeWriter result)
        {
            // Each name is checked with Contains before adding, so a name referenced by many
            // models appears once.
            foreach (string name in result.ReferencedNames)
            {
                if (!imports.Contains(name))
                {
                    imports.Add(name);
                }
            }
        }

        internal void RenderTo(OutPutWriter output, BaseModel model, LanguageType language, TemplateEngine engine, Dictionary<string, string> values)
        {
            CodeWriter result = BuildModelResult(model, language, engine, values);
            this.CollectImports(model, result);
            output.WriteString(result.CurrentWriter().ToString());
        }

        internal string GetNamePath()
        {
            return namePath;
        }

        internal void SetNamePath(string value)
        {
            namePath = value;
        }

        /// <summary>
        /// Appends one segment with axcr() as separator and returns the new path: from empty, "A"
        /// gives "A", then "B" gives "A", the separator, then "B".
        /// </summary>
        internal string AppendName(string name)
        {
            if (string.IsNullOrEmpty(GetNamePath()))
            {
                SetNamePath(name);
            }
            else
            {
                SetNamePath(GetNamePath() + ResourceKeys.axcr() + name);
            }
            return GetNamePath();
        }

        internal UiTransWriter GetUiWriter()
        {
            return uiWriter;
        }

        internal void SetUiWriter(UiTransWriter writer)
        {
            uiWriter = writer;
        }

        internal virtual void AddReplacement(string key, string value)
        {
            // Dictionary.Add throws ArgumentException when the key is already present, so each key
            // can be registered only once.
            replacements.Add(key, value);
        }

        internal static CodeWriter BuildModelResult(BaseModel model, LanguageType language, TemplateEngine engine, Dictionary<string, string> values)
        {
            CodeWriter result = CreateResult(language, engine, values);
            // The context is applied first; the prefix is then written into the result's current
            // writer using the result's own Values.
            model.ApplyContext(result);
            model.WriteWrapPrefix(result.CurrentWriter(), result.Values, true);
            return result;
        }

        internal static CodeWriter CreateResult(LanguageType language, TemplateEngine engine, Dictionary<string, string> values)
        {
            CodeWriter result = new CodeWriter();
            result.Language = language;
            result.Engine = engine;
            // Outputs refers to the caller's dictionary itself, so later changes through either
            // reference are seen by both.
            result.Outputs = values;
            return result;
        }

        /// <summary>
        /// Empty hook; FreePageBuilder overrides it and calls its base only when FreeType is below
        /// 1.
        /// </summary>
        internal virtual void OnWriting(UiTransWriter writer)
        {
        }

        internal OutPutWriter GetOutputWriter()
        {
            return outputWriter;
        }

        internal void SetOutputWriter(OutPutWriter writer)
        {
            outputWriter = writer;
        }
    }
}
