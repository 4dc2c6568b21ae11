/*
 * Models part of a page script for a code generator and writes it out as source text. Each model
 * saves and loads its fields under ResourceKeys names through IGetData and ISetData, so a field
 * only round-trips if its read and write use the same key. PageScript.GenerateCode writes text
 * blocks, an optional request step, declarations and Parts to a LanguageWriter in a fixed order.
 * StatementGroup emits either its Invocations joined by a separator chosen from Kind, or raw Text,
 * depending on Mode. Invocation renders a source, operator and operand. In ActionModels,
 * BlockNode2 and SectionNode are LineEndWriter nodes, and SectionNode also stores a list of
 * StatementGroups.
 */
namespace Nodes {
    using System.Collections.Generic;
    using Core2;
    using App.Export;
    using CodeGen.Pages;

    using AndroidWriting;

    using DataAccess2;

    using com.jalvanix.ixritec.appcom.common.framework;

    using QuanoTec.Sys.GenCode;

    using QuanoTec.Util.Com;
    using VariableDeclaration = CodeGen.Pages.VariableDeclaration;
    /// <summary>
    /// Each private field below has a getter and a setter that share one method name: Title() reads
    /// the field and Title(x) writes it. The other fields follow the same pattern.
    /// </summary>
    internal class PageScript : ModelBase2 {
        private string title;

        private string description;

        private string prefix;

        private string suffix;

        private VariableDeclaration header;

        private VariableDeclaration body;

        private VariableDeclaration footer;
        /// <summary>
        /// Parts is public and ReadFields replaces it with a new list object, so a reference taken
        /// before loading will not see the loaded items. It can be null, which GenerateCode checks
        /// for.
        /// </summary>
        public List<VariableDeclaration> Parts = new List<VariableDeclaration>();

        /// <summary>
        /// ShowNotice is neither read nor written by ReadFields or WriteFields here. It must be set
        /// before GenerateCode runs, and when true it appends a notice after everything else.
        /// </summary>
        public bool ShowNotice;

        /// <summary>
        /// The modifier is loaded with ReadOptionalChild, so it may be null, and GenerateCode skips
        /// it in that case.
        /// </summary>
        private HttpRequestStep modifier;

        private Block opening;

        private Block declaration;

        private Block prologue;

        private Block epilogue;

        private Block trailer;

        public string Title () {
            return title;
        }

        public void Title (string c) {
            title = c;
        }

        public string Description () {
            return description;
        }

        public void Description (string c) {
            description = c;
        }

        public string Prefix () {
            return prefix;
        }

        public void Prefix (string c) {
            prefix = c;
        }

        public string Suffix () {
            return suffix;
        }

        public void Suffix (string c) {
            suffix = c;
        }

        public VariableDeclaration Header () {
            return header;
        }

        public void Header (VariableDeclaration c) {
            header = c;
        }

        public VariableDeclaration Body () {
            return body;
        }

        public void Body (VariableDeclaration c) {
            body = c;
        }

        public VariableDeclaration Footer () {
            return footer;
        }

        public void Footer (VariableDeclaration c) {
            footer = c;
        }

        public HttpRequestStep Modifier () {
            return modifier;
        }

        public void Modifier (HttpRequestStep c) {
            modifier = c;
        }

        public Block Opening () {
            return opening;
        }

        public void Opening (Block c) {
            opening = c;
        }

        public Block Declaration () {
            return declaration;
        }

        public void Declaration (Block c) {
            declaration = c;
        }

        public Block Prologue () {
            return prologue;
        }

        public void Prologue (Block c) {
            prologue = c;
        }

        public Block Epilogue () {
            return epilogue;
        }

        public void Epilogue (Block c) {
            epilogue = c;
        }

        public Block Trailer () {
            return trailer;
        }

        public void Trailer (Block c) {
            trailer = c;
        }

        /// <summary>
        /// Calls the base first, then loads the blocks, the four strings and the child nodes.
        /// Header, Body and Footer use ReadChild, while Modifier uses ReadOptionalChild.
        /// </summary>
        internal override void ReadFields (IGetData c) {
            base.ReadFields (c);
            this.Opening (this.ReadBlock ( c, ResourceKeys.bodh () ));
            this.Declaration (this.ReadBlock ( c, ResourceKeys.bodi () ));
            this.Prologue (this.ReadBlock ( c, ResourceKeys.bodj () ));
            this.Epilogue (this.ReadBlock ( c, ResourceKeys.bodk () ));

            this.Title ( c.GetStringValue ( ResourceKeys.bodl () ) );
            this.Description ( c.GetStringValue ( ResourceKeys.bnaz () ) );
            this.Prefix ( c.GetStringValue ( ResourceKeys.bodm () ) );
            this.Suffix ( c.GetStringValue ( ResourceKeys.bodn () ) );
            this.Trailer ( this.ReadBlock ( c, ResourceKeys.bodo () ) );
            this.Modifier ( this.ReadOptionalChild<HttpRequestStep> ( c, ResourceKeys.bodp () ) );
            this.Header ( this.ReadChild<VariableDeclaration> ( c, ResourceKeys.bodq () ) );
            this.Body ( this.ReadChild<VariableDeclaration> ( c, ResourceKeys.bodr () ) );
            this.Footer ( this.ReadChild<VariableDeclaration> ( c, ResourceKeys.bods () ) );
            this.Parts = this.ReadChildList<VariableDeclaration> ( c, ResourceKeys.bodt () );
        }

        /// <summary>
        /// Writes the same keys that ReadFields reads, field for field. The base fields are written
        /// last here but read first in ReadFields.
        /// </summary>
        internal override void WriteFields (ISetData c) {
            this.WriteChild ( c, ResourceKeys.bodh (), this.Opening () );
            this.WriteChild ( c, ResourceKeys.bodi (), this.Declaration () );
            this.WriteChild ( c, ResourceKeys.bodj (), this.Prologue () );
            this.WriteChild ( c, ResourceKeys.bodk (), this.Epilogue () );

            c.SetValue ( ResourceKeys.bodl (), this.Title () );
            c.SetValue ( ResourceKeys.bnaz (), this.Description () );
            c.SetValue ( ResourceKeys.bodm (), this.Prefix () );
            c.SetValue ( ResourceKeys.bodn (), this.Suffix () );
            this.WriteChild ( c, ResourceKeys.bodo (), this.Trailer () );
            this.WriteChild ( c, ResourceKeys.bodp (), this.Modifier () );
            this.WriteChild ( c, ResourceKeys.bodq (), this.Header () );
            this.WriteChild ( c, ResourceKeys.bodr (), this.Body () );
            this.WriteChild ( c, ResourceKeys.bods (), this.Footer () );
            this.WriteChildList<VariableDeclaration> ( c, ResourceKeys.bodt (), this.Parts );
            base.WriteFields ( c );
        }

        /// <summary>
        /// Output order is fixed: two namespace registrations, then Opening, an optional wrap
        /// start, Prologue, the modifier body, Epilogue, the wrap end, Trailer, the declarations
        /// that depend on Description, each of the Parts, Declaration, and last the optional
        /// notice.
        /// </summary>
        internal virtual void GenerateCode (LanguageWriter c, ItemCatalog e, WriteOptions i) {
            c.RegisterNameSpace ( i.CreatePrimaryNameSpace ( ResourceKeys.ajbc () ) );
            c.RegisterNameSpace ( i.CreateTertiaryNameSpace ( ResourceKeys.bkpn () ) );
            string trim = ResourceKeys.aiyk ();
            // t joins two key strings. It is passed to every WriteItem call and is the first
            // argument of the final qualified call in the table branch.
            string t = ResourceKeys.akpm () + trim;
            this.WriteBlock ( c, this.Opening () );
            // isTb is true only when Prefix equals one specific key value and Suffix is non-empty.
            // When it is, the lines written just below and after Epilogue enclose Prologue, the
            // modifier and Epilogue as a matched pair, with Suffix placed inside the opening line.
            bool isTb = this.Prefix () == ResourceKeys.alpa () && !string.IsNullOrEmpty ( this.Suffix () );
            if (isTb) {
                c.WriteLine ();
                c.WriteString ( ResourceKeys.axdq () + this.Suffix () + ResourceKeys.axdr () );
                c.WriteLine ();
            }
            this.WriteBlock ( c, this.Prologue () );
            // UseAltName and SkipWrap are set on the stored step itself, so the values remain on the
            // model after generation.
            if (Modifier () != null) {
                Modifier ().UseAltName = true;
                Modifier ().SkipWrap = false;
                this.Modifier ().GenerateBody ( c, e, i );
            }
            this.WriteBlock ( c, this.Epilogue () );
            if (isTb) {
                c.WriteLine ();
                c.WriteString ( ResourceKeys.ahoy () );
                c.WriteLine ();
            }
            this.WriteBlock ( c, this.Trailer () );
            // When Description equals this key, nothing is written here. Any other value,
            // including null, takes one of the two branches below.
            if (Description () != ResourceKeys.akjy ()) {
                // Only this exact Description value selects the table branch. Any other value
                // falls to Header.WriteItem, so Header must be non-null in that case.
                bool isTable = Description () == ResourceKeys.alos ();

                // The table branch reads Body and Footer without a null check, so both must be
                // set. It declares Body and then Footer, then a combined value built from both
                // names with fixed text around them.
                if (isTable) {
                    c.WriteLine ();
                    c.WriteTypedDeclaration ( Body ().GetName (), ResourceKeys.aipx () );
                    c.WriteTypeSeparator ();
                    Body ().WriteCode ( c, e, i );
                    c.WriteSemicolon ();
                    c.WriteLine ();
                    c.WriteTypedDeclaration ( Footer ().GetName (), ResourceKeys.aipx () );
                    c.WriteTypeSeparator ();
                    Footer ().WriteCode ( c, e, i );
                    c.WriteSemicolon ();
                    c.WriteLine ();
                    c.WriteTypedDeclaration ( ResourceKeys.bodw (), ResourceKeys.aipx () );
                    c.WriteTypeSeparator ();
                    c.WriteString ( ResourceKeys.bler () + Body ().GetName () + ResourceKeys.bodx () + Footer ().GetName () );
                    c.WriteSemicolon ();
                    // This namespace is registered before the qualified call below, which is
                    // qualified by the same bkrt key.
                    c.RegisterNameSpace ( i.CreateTertiaryNameSpace ( ResourceKeys.bkrt () ) );
                    c.WriteLine ();
                    c.WriteTypedDeclaration ( ResourceKeys.beno (), ResourceKeys.aipx () );
                    c.WriteTypeSeparator ();
                    // The value declared from the combined Body and Footer names is passed by its
                    // key name to this call, whose result gets its own declaration.
                    c.WriteQualifiedCall ( ResourceKeys.bodz (), new ParamInfo[] {
                        new ParamInfo ( ResourceKeys.bodw () )
                    }, ResourceKeys.bkrt (), true );
                    c.WriteLine ();
                    c.WriteTypedDeclaration ( ResourceKeys.boea (), ResourceKeys.aipx () );
                    c.WriteTypeSeparator ();
                    c.WriteString ( ResourceKeys.boeb () );
                    c.WriteSemicolon ();
                    c.WriteLine ();
                    // The second argument is built with an extra true flag, unlike the other two,
                    // and the third refers to the value declared just above.
                    c.WriteQualifiedCall ( ResourceKeys.boec (), new ParamInfo[] {
                        new ParamInfo ( t ),
                        new ParamInfo ( ResourceKeys.aklj (), true ),
                        new ParamInfo ( ResourceKeys.boea () )
                    }, ResourceKeys.bkpn (), true );
                } else {
                    this.Header ().WriteItem ( c, e, i, t );
                }

            }
            // Each part goes on a new line and gets the same t argument as Header.
            if (Parts != null && Parts.Count > 0) {
                foreach (var it in Parts) {
                    c.WriteLine ();
                    it.WriteItem ( c, e, i, t );
                }
            }
            // Declaration is written after all the declarations and Parts, not next to Opening.
            this.WriteBlock ( c, this.Declaration () );
            if (ShowNotice) {
                c.WriteLine ();
                c.WriteString ( ResourceKeys.boed () );
            }
        }


        /// <summary>
        /// Writes nothing, not even the line break, when the block is null or its content is null
        /// or empty, so absent blocks leave no blank lines.
        /// </summary>
        private void WriteBlock (LanguageWriter c, Block e) {
            if (e != null) {
                string entryCode = e.GetContent ();
                if (!string.IsNullOrEmpty ( entryCode )) {
                    c.WriteLine ();
                    c.WriteString ( entryCode );
                }
            }
        }
    }


    /// <summary>
    /// StatementGroup holds a Caption, a Text, a list of Invocations, and two integers: Kind picks
    /// the joining separator and Mode picks what Emit writes.
    /// </summary>
    internal class StatementGroup : ModelBase2 {
        private string text;

        private string caption;

        /// <summary>
        /// Kind 0 and 1 each pick their own separator in GetSeparator, and every other value picks
        /// a third one.
        /// </summary>
        private int kind;

        /// <summary>
        /// In Emit, Mode 0 writes the Invocations and Mode 1 writes Text. Any other value writes
        /// nothing. IsMultiLine tests for 9.
        /// </summary>
        private int mode;

        public List<Invocation> Invocations = new List<Invocation> ();

        /// <summary>
        /// This stored separator is saved and loaded, but Emit takes its separator from
        /// GetSeparator, which depends only on Kind.
        /// </summary>
        private string separator;

        private bool isInline;

        public string Text () {
            return this.text;
        }

        public void Text (string c) {
            this.text = c;
        }

        public string Caption () {
            return this.caption;
        }

        public void Caption (string c) {
            this.caption = c;
        }

        public int Kind () {
            return this.kind;
        }

        public void Kind (int c) {
            this.kind = c;
        }

        public int Mode () {
            return this.mode;
        }

        public void Mode (int c) {
            this.mode = c;
        }

        public bool IsMultiLine () {
            return ( this.Mode () == 9 );
        }

        /// <summary>
        /// The counter j puts the separator only between items: with three invocations the output
        /// is inv1, sep, inv2, sep, inv3, and an empty list writes nothing. Each invocation gets
        /// the result of Mode() == 9 as its wrapping flag.
        /// </summary>
        internal virtual void Emit (LanguageWriter c, ItemCatalog e, WriteOptions i) {
            if (Mode () == 0) {
                int j = 0;
                foreach (Invocation o in this.Invocations) {
                    if (j > 0) {
                        c.WriteString ( this.GetSeparator () );
                    }
                    o.Emit ( this.Mode () == 9, c, e, i );
                    j++;
                }
            }
            else if (Mode () == 1) {
                c.WriteString ( Text () );
            }
        }

        /// <summary>
        /// For example, Kind 1 returns ahwh and Kind 5 falls through to aiym.
        /// </summary>
        public string GetSeparator () {
            if (Kind () == 0) {
                return ResourceKeys.ahwd ();
            }
            else if (Kind () == 1) {
                return ResourceKeys.ahwh ();
            }
            return ResourceKeys.aiym ();
        }

        public string Separator () {
            return this.separator;
        }

        public void Separator (string c) {
            this.separator = c;
        }

        public bool IsInline () {
            return this.isInline;
        }

        /// <summary>
        /// The setter is internal while the getter is public. isInline is not saved or loaded by
        /// WriteFields or ReadFields.
        /// </summary>
        internal void IsInline (bool c) {
            this.isInline = c;
        }

        /// <summary>
        /// Invocations is replaced with a fresh list, and each stored record becomes a new
        /// Invocation that loads itself. Text is read last, under the same key that WriteFields
        /// uses.
        /// </summary>
        internal override void ReadFields (IGetData c) {
            base.ReadFields ( c );
            this.Caption ( c.GetStringValue ( ResourceKeys.ajsv () ) );
            this.Kind ( c.GetIntValue ( ResourceKeys.boee () ) );
            this.Mode ( c.GetIntValue ( ResourceKeys.aitm () ) );
            this.Separator ( c.GetStringValue ( ResourceKeys.akhd () ) );
            List<IGetData> lstList2 = c.GetIGetDataListValue ( ResourceKeys.bjwv () );
            this.Invocations = new List<Invocation> ();
            foreach (IGetData temp in lstList2) {
                Invocation node = new Invocation ();
                node.ReadFields ( temp );
                this.Invocations.Add ( node );
            }
            this.Text ( c.GetStringValue ( ResourceKeys.ajup () ) );
        }

        /// <summary>
        /// Each invocation is written into its own child record made by CreateISetData, and the
        /// records are then stored as one list under the key that ReadFields reads.
        /// </summary>
        internal override void WriteFields (ISetData c) {
            c.SetValue ( ResourceKeys.ajsv (), this.Caption () );
            c.SetValue ( ResourceKeys.boee (), this.Kind () );
            c.SetValue ( ResourceKeys.aitm (), this.Mode () );
            c.SetValue ( ResourceKeys.akhd (), this.Separator () );
            c.SetValue ( ResourceKeys.ajup (), this.Text () );
            List<ISetData> lstList = new List<ISetData> ();
            foreach (Invocation temp in this.Invocations) {
                ISetData iSetData;
                iSetData = c.CreateISetData ();
                temp.WriteFields ( iSetData );
                lstList.Add ( iSetData );
            }
            c.SetISetListDataValue ( ResourceKeys.bjwv (), lstList );
            base.WriteFields ( c );
        }

        /// <summary>
        /// The node is added to Invocations and also returned, so the caller can set Member, Target
        /// and ValueSuffix, which CreateInvocation leaves unset.
        /// </summary>
        internal Invocation AddInvocation (string c, string e, string i, string l, string n, string o, string p, string q, string s) {
            Invocation node = StatementGroup.CreateInvocation ( c, e, i, l, n, o, p, q, s );
            this.Invocations.Add ( node );
            return node;
        }

        /// <summary>
        /// The arguments do not map in order. c, e, i and l go to Source, the fifth argument n
        /// becomes the Operator, and o, p, q and s go to ArgumentSegments.
        /// </summary>
        internal static Invocation CreateInvocation (string c, string e, string i, string l, string n, string o, string p, string q, string s) {
            Invocation node = new Invocation ();
            node.Operator ( n );
            node.Source.SetKind ( c );
            node.Source.SetPath ( e );
            node.Source.SetColumn ( i );
            node.Source.SetTable ( l );
            node.ArgumentSegments.Kind = o;
            node.ArgumentSegments.Text = p;
            node.ArgumentSegments.Target = q;
            node.ArgumentSegments.FunctionName = s;
            return node;
        }

        /// <summary>
        /// Kind is fixed at 0, so GetSeparator returns the ahwd key value whatever Separator holds.
        /// c becomes the Mode.
        /// </summary>
        internal static StatementGroup CreateSeparated (int c, string e) {
            StatementGroup wrap = new StatementGroup ();
            wrap.Kind ( 0 );
            wrap.Mode ( c );
            wrap.Caption ( e );
            wrap.Separator ( SNO.NEW );
            return wrap;
        }

        /// <summary>
        /// Mode 1 makes Emit write Text as it is, ignoring any Invocations.
        /// </summary>
        internal static StatementGroup CreateFromText (string c) {
            StatementGroup wrap = StatementGroup.CreateSeparated ( 1, ResourceKeys.ahpr () );
            wrap.Text ( c );
            return wrap;
        }
    }


    /// <summary>
    /// Source and ArgumentSegments are created with the object. They read and write on the
    /// invocation's own record rather than under child keys, so their keys share one flat record
    /// with Member, Target, Operator and ValueSuffix.
    /// </summary>
    internal class Invocation : ModelBase2 {
        public ContainerReader Source = new ContainerReader ();

        public Operand ArgumentSegments = new Operand ();

        private string member;

        private string target;

        private string operatorText;

        private string valueSuffix;

        public string Member () {
            return this.member;
        }

        public void Member (string c) {
            this.member = c;
        }

        public string Target () {
            return this.target;
        }

        public void Target (string c) {
            this.target = c;
        }

        public string Operator () {
            return this.operatorText;
        }

        public void Operator (string c) {
            this.operatorText = c;
        }

        public string ValueSuffix () {
            return this.valueSuffix;
        }

        public void ValueSuffix (string c) {
            this.valueSuffix = c;
        }

        internal override void ReadFields (IGetData c) {
            base.ReadFields ( c );
            this.Member ( c.GetStringValue ( ResourceKeys.boef () ) );
            this.Target ( c.GetStringValue ( ResourceKeys.atyc () ) );
            this.Operator ( c.GetStringValue ( ResourceKeys.bobs () ) );
            this.ValueSuffix ( c.GetStringValue ( ResourceKeys.boeg () ) );
            this.Source.ReadFields ( c );
            this.ArgumentSegments.ReadFields ( c );
        }

        internal override void WriteFields (ISetData c) {
            c.SetValue ( ResourceKeys.boef (), this.Member () );
            c.SetValue ( ResourceKeys.atyc (), this.Target () );
            c.SetValue ( ResourceKeys.bobs (), this.Operator () );
            c.SetValue ( ResourceKeys.boeg (), this.ValueSuffix () );
            this.Source.WriteFields ( c );
            this.ArgumentSegments.WriteFields ( c );
            base.WriteFields ( c );
        }

        /// <summary>
        /// When the flag c is true, the output is wrapped as Target, Member, then the body, then
        /// ValueSuffix. The body depends on Operator: the bdao and ajbw pair writes Source, with
        /// fixed text around it unless the target is JavaScript; the asmp and asmo pair writes
        /// Source alone; any other operator writes Source, then the operator text, then
        /// ArgumentSegments.
        /// </summary>
        internal virtual void Emit (bool c, LanguageWriter e, ItemCatalog i, WriteOptions l) {
            if (c) {
                e.WriteString ( this.Target () );
                e.WriteString ( this.Member () );
            }
            if (this.Operator () == ResourceKeys.bdao () || this.Operator () == ResourceKeys.ajbw ()) {
                // For JavaScript, Source is written without the surrounding text and without
                // registering a namespace.
                if (e.Language == DallaRen.LanguageType.JavaScript) {
                    if (this.Operator () == ResourceKeys.ajbw ())
                        e.WriteString ( ResourceKeys.ajva () );
                    this.Source.WriteCode ( e, i, l );
                } else {
                    // When there are no options, the namespace registration is skipped, but
                    // Source.WriteCode below still receives the null options.
                    if (l != null) {
                        e.RegisterNameSpace ( l.CreateTertiaryNameSpace ( ResourceKeys.auzn () ) );
                    }

                    // ajbw, like asmo further down, adds the ajva text in front of the source.
                    if (this.Operator () == ResourceKeys.ajbw ())
                        e.WriteString ( ResourceKeys.ajva () );

                    e.WriteString ( ResourceKeys.boeh () );
                    this.Source.WriteCode ( e, i, l );
                    e.WriteString ( ResourceKeys.aixb () );
                }
            } else if (this.Operator () == ResourceKeys.asmp () || this.Operator () == ResourceKeys.asmo ()) {
                if (this.Operator () == ResourceKeys.asmo ())
                    e.WriteString ( ResourceKeys.ajva () );
                this.Source.WriteCode ( e, i, l );
            } else {
                this.Source.WriteCode ( e, i, l );
                e.WriteString ( this.Operator () );
                this.ArgumentSegments.WriteCode ( e, i, l );
            }
            if (c) {
                e.WriteString ( this.ValueSuffix () );
            }
        }
    }
}
namespace ActionModels {
    using System.Collections.Generic;
    using Core2;
    using Nodes;
    using CodeGen.Pages;
    using App.Export;

    using com.jalvanix.ixritec.appcom.common.framework;

    using QuanoTec.Sys.GenCode;

    using QuanoTec.Util.Com;
    /// <summary>
    /// BlockNode2 adds no state of its own, and its load, save and defaults overrides only call the
    /// base. It produces output only when the options enable ShowBlocks.
    /// </summary>
    internal class BlockNode2 : LineEndWriter {
        internal override void LoadRange (IGetData c) {
            base.LoadRange ( c );
        }

        public override void OnLoad (IGetData c) {
            base.OnLoad ( c );
        }

        internal override void OnSave (ISetData c) {
            base.OnSave ( c );
        }

        internal override void GenerateBody (LanguageWriter c, ItemCatalog e, WriteOptions i) {
            if (i.ShowBlocks ()) {
                c.WriteLineStart ();
                c.WriteLine ();

                // The catalog is handed this node and does the rest of the writing, after a line
                // start and a line break.
                e.WriteNode ( this, c, e, i );
            }
        }

        internal override string DefaultLabel {
            get { return ResourceKeys.bcvq (); }
        }

        internal override void ApplyDefaults (TypeRegistry c) {
            base.ApplyDefaults ( c );
        }
    }
    /// <summary>
    /// SectionNode stores a Heading and a list of StatementGroups. GenerateBody writes neither of
    /// them, only fixed text.
    /// </summary>
    internal class SectionNode : LineEndWriter {
        public List<StatementGroup> Groups = new List<StatementGroup> ();

        /// <summary>
        /// Starts as the default label value, but LoadRange and OnLoad both replace it with the
        /// stored value.
        /// </summary>
        public string Heading = ResourceKeys.ahvx ();

        /// <summary>
        /// Reads the same keys in the same way as OnLoad: Groups is rebuilt from the stored list
        /// and Heading is overwritten.
        /// </summary>
        internal override void LoadRange (IGetData c) {
            base.LoadRange ( c );
            List<IGetData> lstList2 = c.GetIGetDataListValue ( ResourceKeys.bldl () );
            this.Groups = new List<StatementGroup> ();
            foreach (IGetData temp in lstList2) {
                StatementGroup node = new StatementGroup ();
                node.ReadFields ( temp );
                this.Groups.Add ( node );
            }
            Heading = c.GetStringValue ( ResourceKeys.bunh () );
        }

        public override void OnLoad (IGetData c) {
            base.OnLoad ( c );
            List<IGetData> lstList2 = c.GetIGetDataListValue ( ResourceKeys.bldl () );
            this.Groups = new List<StatementGroup> ();
            foreach (IGetData temp in lstList2) {
                StatementGroup node = new StatementGroup ();
                node.ReadFields ( temp );
                this.Groups.Add ( node );
            }
            Heading = c.GetStringValue ( ResourceKeys.bunh () );
        }

        /// <summary>
        /// Writes Heading and the group list under the keys that LoadRange and OnLoad read, then
        /// the base fields last.
        /// </summary>
        internal override void OnSave (ISetData c) {
            c.SetValue ( ResourceKeys.bunh (), Heading );
            List<ISetData> lstList = new List<ISetData> ();
            foreach (StatementGroup temp in this.Groups) {
                ISetData iSetData;
                iSetData = c.CreateISetData ();
                temp.WriteFields ( iSetData );
                lstList.Add ( iSetData );
            }
            c.SetISetListDataValue ( ResourceKeys.bldl (), lstList );
            base.OnSave ( c );
        }

        /// <summary>
        /// Writes only fixed text between two line breaks.
        /// </summary>
        internal override void GenerateBody (LanguageWriter c, ItemCatalog e, WriteOptions i) {
            c.WriteLine ();
            c.WriteString ( ResourceKeys.buni () );
            c.WriteLine ();
        }

        internal override string DefaultLabel {
            get { return ResourceKeys.ahvx (); }
        }

        internal override void ApplyDefaults (TypeRegistry c) {
            base.ApplyDefaults ( c );
        }

        /// <summary>
        /// Sets up the group the same way as StatementGroup.CreateSeparated, with Kind 0 and the
        /// SNO.NEW separator, and adds it to Groups before returning it.
        /// </summary>
        internal StatementGroup AddGroup (int c, string e) {
            StatementGroup node = new StatementGroup ();
            node.Kind ( 0 );
            node.Mode ( c );
            node.Caption ( e );
            node.Separator ( SNO.NEW );
            Groups.Add ( node );
            return node;
        }
    }
}
