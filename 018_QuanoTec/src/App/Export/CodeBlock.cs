/*
 * Collects one generated script block, made of a list of declarations plus name, category, text,
 * accessor and mode strings, and emits it through a LanguageWriter. WriteTo produces the full
 * block: declarations come first and the category and name lines come last. Render only walks the
 * declarations' RenderFields and returns the text they append. Setters are internal, so values are
 * filled inside the assembly; ScriptGenerator passes a fresh block to a node's BuildProperties.
 * Values are read back through the public getters.
 */
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;

namespace App.Export
{
    class CodeBlock
    {
        private string name;
        public string Name() { return name; }
        internal void Name(string c) { name = c; }


        private string category;
        public string Category() { return category; }
        internal void Category(string c) { category = c; }


        private string text;
        public string Text() { return text; }
        internal void Text(string c) { text = c; }


        private string fallback;
        public string Fallback() { return fallback; }
        internal void Fallback(string c) { fallback = c; }


        /// <summary>
        /// Each Has flag is separate from its string. A true flag with a null or empty string still
        /// writes a line, and Quote supplies its empty-value resource string.
        /// </summary>
        private bool hasSetter;
        public bool HasSetter() { return hasSetter; }
        internal void HasSetter(bool c) { hasSetter = c; }


        private string setter;
        public string Setter() { return setter; }
        internal void Setter(string c) { setter = c; }


        private bool hasGetter;
        public bool HasGetter() { return hasGetter; }
        internal void HasGetter(bool c) { hasGetter = c; }


        private string getter;
        public string Getter() { return getter; }
        internal void Getter(string c) { getter = c; }


        private bool hasInit;
        public bool HasInit() { return hasInit; }
        internal void HasInit(bool c) { hasInit = c; }


        private string init;
        public string Init() { return init; }
        internal void Init(string c) { init = c; }

        private bool isAbstract;
        public bool IsAbstract() { return isAbstract; }
        internal void IsAbstract(bool c) { isAbstract = c; }

        private string mode;
        public string Mode() { return mode; }
        internal void Mode(string c) { mode = c; }

        /// <summary>
        /// Mode is compared against the same two resource keys that ScriptGenerator's IsDefault and
        /// IsAlternate use for Target.
        /// </summary>
        public bool IsFunction()
        {
            return Mode() == Core2.ResourceKeys.aqyh();
        }

        public bool IsProperty()
        {
            return Mode() == Core2.ResourceKeys.ajvb();
        }

        public void AddDeclaration(Declaration c)
        {
            declarations.Add(c);
        }

        /// <summary>
        /// Output order is declarations, then Init alone or Getter and Setter, then Text or
        /// Fallback, then the abstract marker, and always category and name last. The context is
        /// handed unchanged to each declaration.
        /// </summary>
        internal void WriteTo(QuanoTec.Sys.GenCode.LanguageWriter c, GenerationContext e)
        {
            CodeBlock block = this;
            // The list is a public field that can be replaced, so a null list is skipped rather
            // than enumerated.
            if (block.declarations != null && block.declarations.Count > 0)
            {
                foreach (Declaration step in block.declarations)
                {
                    step.WriteDeclaration(c, e);
                }
            }

            // Init takes precedence: when HasInit is true, getter and setter are not written even
            // if their flags are set.
            if (HasInit())
            {
                c.WriteLine();
                c.WriteString(Core2.ResourceKeys.bddy() + Quote(Init()) + Core2.ResourceKeys.aums());
            }
            else
            {
                if (HasGetter())
                {
                    c.WriteLine();
                    c.WriteString(Core2.ResourceKeys.bddz() + Quote(Getter()) + Core2.ResourceKeys.aums());
                }

                if (HasSetter())
                {
                    c.WriteLine();

                    c.WriteString(Core2.ResourceKeys.bdea() + Quote(Setter()) + Core2.ResourceKeys.aums());
                }
            }
            // Text is written unquoted. When it is null or empty, Fallback is written in its place
            // with a different prefix, so exactly one of the two always appears.
            if (!string.IsNullOrEmpty(Text()))
            {
                c.WriteLine();
                c.WriteString(Core2.ResourceKeys.bdeb() + Text() + Core2.ResourceKeys.auit());
            }
            else
            {
                c.WriteLine();
                c.WriteString(Core2.ResourceKeys.bdec() + Fallback() + Core2.ResourceKeys.auit());
            }

            if (IsAbstract())
            {
                c.WriteLine();
                c.WriteString(Core2.ResourceKeys.bded());
            }
            c.WriteLine();
            c.WriteString(Core2.ResourceKeys.bdee() + Category() + Core2.ResourceKeys.bdef());
            c.WriteLine();
            c.WriteString(Core2.ResourceKeys.bdeg() + Name() + Core2.ResourceKeys.awkn());
        }

        /// <summary>
        /// Wraps a non-empty value in the same resource string Q on both sides, so "x" becomes Q +
        /// "x" + Q. Null or empty yields a separate fixed resource string instead of an empty pair.
        /// </summary>
        private string Quote(string c)
        {
            if (string.IsNullOrEmpty(c))
            {
                return Core2.ResourceKeys.ahwp();
            }
            return Core2.ResourceKeys.aiww() + c + Core2.ResourceKeys.aiww();
        }

        /// <summary>
        /// Writes each declaration's lines to the writer as a side effect and returns only what
        /// RenderFields appends to the shared builder. With no declarations it writes nothing and
        /// returns an empty string.
        /// </summary>
        internal string Render(QuanoTec.Sys.GenCode.LanguageWriter c)
        {
            StringBuilder output = new StringBuilder();
            CodeBlock block = this;
            if (block.declarations != null && block.declarations.Count > 0)
            {
                foreach (Declaration step in block.declarations)
                {
                    step.RenderFields(c, output);
                }
            }
            return output.ToString();
        }

        public List<Declaration> declarations = new List<Declaration>();
    }
}
