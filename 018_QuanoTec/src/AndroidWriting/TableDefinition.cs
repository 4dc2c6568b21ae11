/*
 * Holds the settings of one table-style script block, loads and saves them through key-value data
 * records, and emits generated code for the block. OnLoad, LoadRange and the tail and extension
 * hooks fill the scalar fields and replace the Rules, Fields and Relations lists. OnSave,
 * OnSaveTail and OnSaveExtension write the same values back under the same keys. During
 * generation, GenerateBody registers namespaces, calls WriteHeader (which stores Header and Footer
 * for later steps) and then runs the base generation. BuildClause joins the text that each entry
 * in Fields appends and decorates it with Label according to Sequence, while AddRule and AddField
 * create child entries tied to the current Note.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuanoTec.Sys;
namespace AndroidWriting
{
    #pragma warning disable 219
    /// <summary>
    /// Header, Note and Key stay readable after generation, so derived classes such as TableWriter
    /// can build their own output from them once GenerateBody has run.
    /// </summary>
    internal class TableDefinition : ActionModels.ScriptBlock2
    {
        /// <summary>
        /// Title2 is persisted with ReadString and WriteString rather than the plain data
        /// accessors, and GenerateBody uses it only when Subtitle selects the declaration.
        /// </summary>
        private string title2;
        private string subtitle;
        /// <summary>
        /// Sequence selects how BuildClause attaches Label: 2 gives one form and any other value
        /// gives the other; OnLoad infers 0 or 1 when the key is absent.
        /// </summary>
        private int sequence;
        private string label;
        /// <summary>
        /// Width, Precision, Offset and Rank are paired with Format, Prefix, Suffix and Comment
        /// respectively; when OnLoad finds no stored number, it derives each one from its paired
        /// string through ReadFlagValue.
        /// </summary>
        private int width;
        private string format;
        private int precision;
        private string prefix;
        private int offset;
        private string suffix;
        private int rank;
        private string comment;
        /// <summary>
        /// Note serves as the table name for child entries: AddRule copies it into each rule's
        /// Alias, AddField copies it into each field's Table, and TableWriter uses it as the
        /// alias-map key and first call argument.
        /// </summary>
        private string note;
        /// <summary>
        /// Owner is also set by ApplyPrefix, which stores the first character of a non-empty Note.
        /// </summary>
        private string owner;
        private string source;
        private string target;
        private int mode;
        private string expression;
        private string value;
        private string text;
        private int flags;
        /// <summary>
        /// Every load hook replaces this list with a new one from ReadChildList, so references to
        /// the old list held elsewhere no longer track the block; WriteHeader emits only the
        /// entries marked IsRequired.
        /// </summary>
        public System.Collections.Generic.List<Nodes.FieldConfig> Rules = new System.Collections.Generic.List<Nodes.FieldConfig>();
        /// <summary>
        /// These entries produce the clause text in BuildClause, each contributing one piece in
        /// list order.
        /// </summary>
        public System.Collections.Generic.List<Nodes.FieldDefinition> Fields = new System.Collections.Generic.List<Nodes.FieldDefinition>();
        public System.Collections.Generic.List<Nodes.RelationConfig> Relations = new System.Collections.Generic.List<Nodes.RelationConfig>();
        /// <summary>
        /// DataType is loaded and saved only in the tail hooks, and only when DefaultTitle is not
        /// bcwm; when it is set, WriteHeader renders it into Header.
        /// </summary>
        private CodeGen.Pages.NodeBase dataType;
        /// <summary>
        /// Key is read and written only by the extension hooks; TableWriter compares it to decide
        /// on a method-name prefix.
        /// </summary>
        private string key;
        /// <summary>
        /// Header and Footer are results of WriteHeader, not persisted settings; no save hook
        /// writes them.
        /// </summary>
        private string header;
        private string footer;
        public string GetTitle2()
        {
            return this.title2;
        }
        public void SetTitle2(string value)
        {
            this.title2 = value;
        }
        public string GetSubtitle()
        {
            return this.subtitle;
        }
        public void SetSubtitle(string value)
        {
            this.subtitle = value;
        }
        public int GetSequence()
        {
            return this.sequence;
        }
        public void SetSequence(int value)
        {
            this.sequence = value;
        }
        public string GetLabel()
        {
            return this.label;
        }
        public void SetLabel(string value)
        {
            this.label = value;
        }
        public int GetWidth()
        {
            return this.width;
        }
        public void SetWidth(int value)
        {
            this.width = value;
        }
        public string GetFormat()
        {
            return this.format;
        }
        public void SetFormat(string value)
        {
            this.format = value;
        }
        public int GetPrecision()
        {
            return this.precision;
        }
        public void SetPrecision(int value)
        {
            this.precision = value;
        }
        public string GetPrefix()
        {
            return this.prefix;
        }
        public void SetPrefix(string value)
        {
            this.prefix = value;
        }
        public int GetOffset()
        {
            return this.offset;
        }
        public void SetOffset(int value)
        {
            this.offset = value;
        }
        public string GetSuffix()
        {
            return this.suffix;
        }
        public void SetSuffix(string value)
        {
            this.suffix = value;
        }
        public int GetRank()
        {
            return this.rank;
        }
        public void SetRank(int value)
        {
            this.rank = value;
        }
        public string GetComment()
        {
            return this.comment;
        }
        public void SetComment(string value)
        {
            this.comment = value;
        }
        public string GetNote()
        {
            return this.note;
        }
        public void SetNote(string value)
        {
            this.note = value;
        }
        public string GetOwner()
        {
            return this.owner;
        }
        public void SetOwner(string value)
        {
            this.owner = value;
        }
        public string GetSource()
        {
            return this.source;
        }
        public void SetSource(string value)
        {
            this.source = value;
        }
        public string GetTarget()
        {
            return this.target;
        }
        public void SetTarget(string value)
        {
            this.target = value;
        }
        public int GetMode()
        {
            return this.mode;
        }
        public void SetMode(int value)
        {
            this.mode = value;
        }
        public string GetExpression()
        {
            return this.expression;
        }
        public void SetExpression(string value)
        {
            this.expression = value;
        }
        public string GetValue()
        {
            return this.value;
        }
        public void SetValue(string value)
        {
            this.value = value;
        }
        public string GetText()
        {
            return this.text;
        }
        public void SetText(string value)
        {
            this.text = value;
        }
        public int GetFlags()
        {
            return this.flags;
        }
        public void SetFlags(int value)
        {
            this.flags = value;
        }
        public CodeGen.Pages.NodeBase GetDataType()
        {
            return this.dataType;
        }
        public void SetDataType(CodeGen.Pages.NodeBase value)
        {
            this.dataType = value;
        }
        public string GetKey()
        {
            return this.key;
        }
        public void SetKey(string value)
        {
            this.key = value;
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);

            // This is the same test that OnSaveTail uses, so a block whose DefaultTitle is bcwm
            // neither reads nor writes DataType and keeps whatever value it already had.
            if (DefaultTitle != Core2.ResourceKeys.bcwm())
            {
                this.SetDataType(ReadNode(data, Core2.ResourceKeys.ayad()));
            }
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);

            // This condition must stay identical to the one in OnLoadTail, or saved records would
            // carry a DataType node that is never read back, or the reverse.
            if (DefaultTitle != Core2.ResourceKeys.bcwm())
            {
                this.WriteNode(data, Core2.ResourceKeys.ayad(), this.GetDataType());
            }
        }

        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            // Unlike OnLoad, this path reads Sequence straight from its key with no fallback
            // derived from Label. It leaves Width, Precision, Offset, Rank, DataType and Key
            // untouched.
            base.LoadRange(data);

            this.SetSequence(data.GetIntValue(Core2.ResourceKeys.bvyj()));
            this.SetLabel(data.GetStringValue(Core2.ResourceKeys.bvyk()));
            this.SetFormat(data.GetStringValue(Core2.ResourceKeys.bvyl()));
            this.SetPrefix(data.GetStringValue(Core2.ResourceKeys.bvym()));
            this.SetSuffix(data.GetStringValue(Core2.ResourceKeys.bvyn()));
            this.SetComment(data.GetStringValue(Core2.ResourceKeys.bumj()));
            // Here Note is read with GetStringValue, while OnLoadExtension reads the same key
            // through ReadString.
            this.SetNote(data.GetStringValue(Core2.ResourceKeys.akeq()));
            this.SetOwner(data.GetStringValue(Core2.ResourceKeys.apls()));
            this.SetSource(data.GetStringValue(Core2.ResourceKeys.bulx()));
            this.SetTarget(data.GetStringValue(Core2.ResourceKeys.bvyo()));
            this.SetMode(data.GetIntValue(Core2.ResourceKeys.bvyp()));
            this.SetExpression(data.GetStringValue(Core2.ResourceKeys.aqil()));
            this.SetValue(data.GetStringValue(Core2.ResourceKeys.buml()));
            this.SetText(data.GetStringValue(Core2.ResourceKeys.bvyq()));
            this.SetFlags(data.GetIntValue(Core2.ResourceKeys.bogo()));
            // The three child lists are replaced wholesale rather than merged with existing
            // entries.
            this.Rules = this.ReadChildList<Nodes.FieldConfig>(data, Core2.ResourceKeys.bcmu());
            this.Fields = this.ReadChildList<Nodes.FieldDefinition>(data, Core2.ResourceKeys.bkor());
            this.Relations = this.ReadChildList<Nodes.RelationConfig>(data, Core2.ResourceKeys.bulk());

            // ReadString matches the WriteString that OnSave uses for Title2.
            this.SetTitle2(this.ReadString(data, Core2.ResourceKeys.akrg()));
            this.SetSubtitle(data.GetStringValue(Core2.ResourceKeys.assu()));
        }

        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoad(data);

            // The key list separates a key that is present from one that is absent, so a stored 0
            // is kept while a missing key falls back to a value derived from a companion string.
            com.jalvanix.ixritec.appcom.common.framework.ZmStringList dylist = data.GetKeyList();

            // Label must be loaded before Sequence is chosen, because the fallback branch tests
            // it.
            this.SetLabel(data.GetStringValue(Core2.ResourceKeys.bvyk()));            
            // Example: with no Sequence key, an empty Label gives 0 and a Label of "X" gives 1; a
            // stored value, including 2, is used as is.
            if (dylist.Contains(Core2.ResourceKeys.bvyj()))
            {
                this.SetSequence(data.GetIntValue(Core2.ResourceKeys.bvyj()));
            }
            else if(string.IsNullOrEmpty(this.GetLabel()))
            {
                this.SetSequence(0);
            }
            else
            {
                this.SetSequence(1);
            }
            // Each string must be set before its paired number, because ReadFlagValue receives the
            // just-loaded string; keep the pairs Format/Width, Prefix/Precision, Suffix/Offset and
            // Comment/Rank in this order.
            this.SetFormat(data.GetStringValue(Core2.ResourceKeys.bvyl()));
            // Example: Format "abc" with no Width key gives Width 1, while an empty Format with no
            // Width key gives 0.
            this.SetWidth(this.ReadFlagValue(data, dylist, this.GetFormat(), Core2.ResourceKeys.bvyr()));
            this.SetPrefix(data.GetStringValue(Core2.ResourceKeys.bvym()));
            this.SetPrecision(this.ReadFlagValue(data, dylist, this.GetPrefix(), Core2.ResourceKeys.bvys()));
            this.SetSuffix(data.GetStringValue(Core2.ResourceKeys.bvyn()));
            this.SetOffset(this.ReadFlagValue(data, dylist, this.GetSuffix(), Core2.ResourceKeys.bvyt()));
            this.SetComment(data.GetStringValue(Core2.ResourceKeys.bumj()));
            this.SetRank(this.ReadFlagValue(data, dylist, this.GetComment(), Core2.ResourceKeys.bvyu()));
            this.SetOwner(data.GetStringValue(Core2.ResourceKeys.apls()));
            this.SetSource(data.GetStringValue(Core2.ResourceKeys.bulx()));
            this.SetTarget(data.GetStringValue(Core2.ResourceKeys.bvyo()));
            this.SetMode(data.GetIntValue(Core2.ResourceKeys.bvyp()));
            this.SetExpression(data.GetStringValue(Core2.ResourceKeys.aqil()));
            this.SetValue(data.GetStringValue(Core2.ResourceKeys.buml()));
            this.SetText(data.GetStringValue(Core2.ResourceKeys.bvyq()));
            this.SetFlags(data.GetIntValue(Core2.ResourceKeys.bogo()));
            this.Rules = this.ReadChildList<Nodes.FieldConfig>(data, Core2.ResourceKeys.bcmu());
            this.Fields = this.ReadChildList<Nodes.FieldDefinition>(data, Core2.ResourceKeys.bkor());
            this.Relations = this.ReadChildList<Nodes.RelationConfig>(data, Core2.ResourceKeys.bulk());
            this.SetTitle2(this.ReadString(data, Core2.ResourceKeys.akrg()));
            this.SetSubtitle(data.GetStringValue(Core2.ResourceKeys.assu()));
        }

        /// <summary>
        /// Returns the stored int when name is in keys. Otherwise it returns 0 for a null or empty
        /// text and 1 for any other text, so the number acts as an on/off flag that follows its
        /// companion string.
        /// </summary>
        private int ReadFlagValue(com.jalvanix.ixritec.appcom.common.framework.IGetData data, com.jalvanix.ixritec.appcom.common.framework.ZmStringList keys, string text, string name)
        {
            if(keys.Contains(name))
            {
                return data.GetIntValue(name);
            }
            else if(string.IsNullOrEmpty(text))
            {
                return 0;
            }
            return 1;
        }

        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            // Writes all of OnLoad's scalars, including Width, Precision, Offset and Rank
            // explicitly, so a reload takes the stored numbers instead of deriving them; Note and
            // Key are left to OnSaveExtension.
            base.OnSave(data);

            data.SetValue(Core2.ResourceKeys.buml(), this.GetValue());
            data.SetValue(Core2.ResourceKeys.bvyq(), this.GetText());
            data.SetValue(Core2.ResourceKeys.bogo(), this.GetFlags());
            // WriteString pairs with the ReadString that OnLoad and LoadRange use for Title2.
            this.WriteString(data, Core2.ResourceKeys.akrg(), this.GetTitle2());

            data.SetValue(Core2.ResourceKeys.bvym(), this.GetPrefix());
            data.SetValue(Core2.ResourceKeys.bvyn(), this.GetSuffix());
            data.SetValue(Core2.ResourceKeys.bumj(), this.GetComment());
            data.SetValue(Core2.ResourceKeys.apls(), this.GetOwner());
            data.SetValue(Core2.ResourceKeys.bulx(), this.GetSource());
            data.SetValue(Core2.ResourceKeys.bvyo(), this.GetTarget());
            data.SetValue(Core2.ResourceKeys.bvyp(), this.GetMode());
            data.SetValue(Core2.ResourceKeys.aqil(), this.GetExpression());
            data.SetValue(Core2.ResourceKeys.bvyj(), this.GetSequence());
            data.SetValue(Core2.ResourceKeys.bvyk(), this.GetLabel());
            data.SetValue(Core2.ResourceKeys.bvyl(), this.GetFormat());
            data.SetValue(Core2.ResourceKeys.bvyr(), this.GetWidth());
            data.SetValue(Core2.ResourceKeys.bvys(), this.GetPrecision());
            data.SetValue(Core2.ResourceKeys.bvyt(), this.GetOffset());
            data.SetValue(Core2.ResourceKeys.bvyu(), this.GetRank());
            
            // Each list is written under the same key that the load hooks pass to ReadChildList.
            this.WriteChildList(data, Core2.ResourceKeys.bcmu(), this.Rules);
            this.WriteChildList(data, Core2.ResourceKeys.bkor(), this.Fields);
            this.WriteChildList(data, Core2.ResourceKeys.bulk(), this.Relations);

            data.SetValue(Core2.ResourceKeys.assu(), this.GetSubtitle());
        }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            // Note and Key are restored only by this hook, so a load path that skips it leaves Key
            // unchanged.
            this.SetNote(this.ReadString(data, Core2.ResourceKeys.akeq()));
            this.SetKey(data.GetStringValue(Core2.ResourceKeys.buly()));
        }

        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            this.WriteString(data, Core2.ResourceKeys.akeq(), this.GetNote());
            data.SetValue(Core2.ResourceKeys.buly(), this.GetKey());
        }

        internal string GetHeader()
        {
            return this.header;
        }

        internal void SetHeader(string value)
        {
            this.header = value;
        }

        internal string GetFooter()
        {
            return this.footer;
        }

        internal void SetFooter(string value)
        {
            this.footer = value;
        }

        internal void WriteHeader(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            // Header is reset on every call, first to ahpr and then to RenderAlternate's result
            // when DataType is set, so a header from an earlier pass does not carry over.
            this.SetHeader(Core2.ResourceKeys.ahpr());

            if (this.GetDataType() != null)
            {
                this.SetHeader(this.RenderAlternate(this.GetDataType(), writer, catalog, options));
            }

            // Footer changes only inside this branch, when DefaultTitle is bcwn or bcwm; otherwise
            // it keeps whatever value it held before.
            if (this.DefaultTitle == Core2.ResourceKeys.bcwn() || this.DefaultTitle == Core2.ResourceKeys.bcwm())
            {
                writer.WriteLine();
                // The unique name from options is passed through writer.GetVariable, and the
                // result is both declared and stored in Footer so later output can refer to the
                // same variable.
                string variableKey = options.GetUniqueName(Core2.ResourceKeys.bvyv());
                string variableName = writer.GetVariable(variableKey);
                writer.WriteTypedStatement(variableName, Core2.ResourceKeys.bane(), null, null);
                this.SetFooter(variableName);

                // Only rules with IsRequired set, such as every rule made by AddRule, write a
                // column against that variable, in list order.
                foreach (Nodes.FieldConfig rule in this.Rules)
                {
                    if (rule.IsRequired)
                    {
                        rule.WriteColumn(writer, variableName, catalog, options);
                    }
                }
            }
        }


        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            //生成使用到的命名空间
            QuanoTec.Sys.GenCode.ZmNameSpace baseNameSpace = options.CreateSecondaryNameSpace(Core2.ResourceKeys.bane());
            // Namespaces are registered before any output is written, then the header, then the
            // optional Title2 declaration; base.GenerateBody runs last, so its output follows all
            // of these.
            writer.RegisterNameSpace(baseNameSpace);

            QuanoTec.Sys.GenCode.ZmNameSpace typeNameSpace = options.CreateSecondaryNameSpace(Core2.ResourceKeys.aslr());
            writer.RegisterNameSpace(typeNameSpace);

            writer.RegisterNameSpace(options.CreatePrimaryNameSpace(Core2.ResourceKeys.ajbc()));

            this.WriteHeader(writer, catalog, options);

            // The declaration appears only when Subtitle equals akmi. With an empty Title2 the
            // initializer is the fixed bkxd text followed by a semicolon; otherwise it is a
            // qualified call on bkpo with Title2 as its only argument.
            if (this.GetSubtitle() == Core2.ResourceKeys.akmi())
            {
                writer.WriteLine();

                writer.WriteTypedDeclaration(this.GetTitle(), Core2.ResourceKeys.aslr());
                writer.WriteTypeSeparator();
                if (string.IsNullOrEmpty(this.GetTitle2()))
                {
                    writer.WriteString(Core2.ResourceKeys.bkxd());
                    writer.WriteSemicolon();
                }
                else
                {
                    // The bkpo namespace is registered only in this branch, because only the
                    // qualified call refers to it.
                    writer.RegisterNameSpace(options.CreatePrimaryNameSpace(Core2.ResourceKeys.bkpo()));
                    writer.WriteQualifiedCall(Core2.ResourceKeys.bkxe(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(this.GetTitle2(), true) }, Core2.ResourceKeys.bkpo(), true);
                }
            }

            base.GenerateBody(writer, catalog, options);
        }

        internal override void ApplyDefaults(App.Export.TypeRegistry registry)
        {
            // Runs after the base defaults and resets every scalar setting except Title2,
            // Subtitle, DataType and Key; Title is set here as well, and the child lists are left
            // as they are.
            base.ApplyDefaults(registry);

            this.SetTitle(Core2.ResourceKeys.aqha());
            this.SetNote(Core2.ResourceKeys.ahpr());
            this.SetOwner(Core2.ResourceKeys.ahpr());
            this.SetSource(Core2.ResourceKeys.ahxr());
            this.SetTarget(Core2.ResourceKeys.aihr());
            this.SetMode(0);
            this.SetExpression(Core2.ResourceKeys.aqil());
            this.SetValue(Core2.ResourceKeys.aizx());
            this.SetText(Core2.ResourceKeys.aizx());
            this.SetFlags(0);
            this.SetComment(Core2.ResourceKeys.ahpr());
            this.SetSuffix(Core2.ResourceKeys.ahpr());
            this.SetPrefix(Core2.ResourceKeys.ahpr());
            this.SetFormat(Core2.ResourceKeys.ahpr());
            this.SetSequence(0);
            this.SetWidth(0);
            this.SetPrecision(0);
            this.SetOffset(0);
            this.SetRank(0);
            this.SetLabel(Core2.ResourceKeys.ahpr());
        }

        internal virtual void ApplyPrefix(string value)
        {
            // Note takes value even when it is null or empty. Owner changes only for a non-empty
            // value and then becomes its first character, so "Orders" gives "O" while an empty
            // value leaves Owner as it was.
            this.SetNote(value);
            if (!string.IsNullOrEmpty(this.GetNote()))
            {
                this.SetOwner(value.Substring(0, 1));
            }
        }

        internal Nodes.FieldConfig AddRule(string name, string source, string prefix, string typeName, int length =0, int precision =0, int scale =0)
        {
            // The new rule's Alias is Note at the time of the call, so Note must already be set;
            // length, precision and scale default to 0 and go into rule.extra along with typeName.
            Nodes.FieldConfig rule = new Nodes.FieldConfig();
            rule.ControlType = Core2.ResourceKeys.amhy();
            rule.Role = Core2.ResourceKeys.akjy();
            rule.Caption = Core2.ResourceKeys.ahpr();
            rule.Index = 0;
            rule.Alias = this.GetNote();
            rule.Name = name;
            rule.Source = source;
            rule.Prefix = prefix;
            // Marking the rule required ensures that WriteHeader will write its column.
            rule.IsRequired = true;
            rule.extra.SetTypeName(typeName);
            rule.extra.SetLength(length);
            rule.extra.SetPrecision(precision);
            rule.extra.SetScale(scale);

            this.Rules.Add(rule);

            return rule;
        }

        internal Nodes.FieldDefinition AddField(string kind, string operatorName, string operand, string column, string typeName, int length =0, int precision =0, int scale =0)
        {
            // Table is copied from Note when the field is created, so AppendClause can find the
            // field's alias under the Note key that TableWriter puts in the alias map. A later
            // change to Note does not update fields that already exist.
            Nodes.FieldDefinition field = new Nodes.FieldDefinition();
            field.SetKind(kind);
            field.SetOperator(operatorName);
            field.SetOperand(operand);
            field.SetTable(this.GetNote());
            field.SetColumn(column);
            field.Options.SetTypeName(typeName);
            field.Options.SetLength(length);
            field.Options.SetPrecision(precision);
            field.Options.SetScale(scale);

            this.Fields.Add(field);

            return field;
        }

        protected string BuildClause(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options, System.Collections.Generic.Dictionary<string, string> aliases)
        {
            // Example with Label "L" and joined text C: Sequence 2 gives apjt+C+aphd+bvyw+L+bvyx,
            // or bobu+L+bobv when C is blank. Any other Sequence gives apjt+C+aphd+aiym+L, or
            // aiym+L when C is blank.
            System.Collections.Generic.List<string> clauses = new System.Collections.Generic.List<string>();
            this.CollectClauses(writer, catalog, options, aliases, clauses);

            // An empty Fields list joins to an empty string, which then takes the blank-clause
            // branches below.
            string clause = string.Join(Core2.ResourceKeys.akgz(), clauses);

            // A null, empty or whitespace Label returns the joined text unchanged.
            if (!string.IsNullOrWhiteSpace(GetLabel()))
            {
                if (this.GetSequence() == 2)
                {
                    if (!string.IsNullOrWhiteSpace(clause))
                    {
                        // The auzn namespace is registered only when the wrapped form with bvyw is
                        // actually produced.
                        writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.auzn()));
                        clause = Core2.ResourceKeys.apjt() + clause + Core2.ResourceKeys.aphd();
                        clause = clause + Core2.ResourceKeys.bvyw() + this.GetLabel() + Core2.ResourceKeys.bvyx();
                    }
                    else
                    {
                        clause = Core2.ResourceKeys.bobu() + this.GetLabel() + Core2.ResourceKeys.bobv();
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(clause))
                    {
                        clause = Core2.ResourceKeys.apjt() + clause + Core2.ResourceKeys.aphd();
                    }
                    clause = clause + Core2.ResourceKeys.aiym() + this.GetLabel();
                }
            }

            return clause;
        }

        private void CollectClauses(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options, System.Collections.Generic.Dictionary<string, string> aliases, System.Collections.Generic.List<string> clauses)
        {
            // Each field adds exactly one entry, in Fields order, so the number of clauses always
            // equals Fields.Count.
            foreach (Nodes.FieldDefinition field in this.Fields)
            {
                field.AppendClause(aliases, clauses);
            }
        }
    }
}
