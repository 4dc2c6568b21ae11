/*
 * Nested result types for parser rules that build declarations, types and members, plus a
 * prediction automaton for one parser decision. Each result class extends the runtime's rule
 * return scope, which holds the rule's start and stop tokens and tree, and adds one typed field
 * for the value the rule builds. The read-only properties on some classes are other names for that
 * same field, so a caller may read the value under whichever name it uses. DecisionPredictor
 * decodes its state tables once, in a static constructor, and every instance then points the base
 * DFA at those shared arrays.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;

using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

public partial class ZmScriptParser {
    /// <summary>
    /// Every constructor in these result classes takes the parser and ignores it, so a new instance
    /// starts with its typed field null until the rule assigns it.
    /// </summary>
    sealed class FormalParameterReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.FormalParameter result;
        public FormalParameterReturn(ZmScriptParser c) { }
    }
    /// <summary>
    /// Parameters returns the same list object as result, so changes made to the list are seen
    /// under both names.
    /// </summary>
    sealed class FormalParameterListReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public List<DallaRen.Expressions.FormalParameter> result;
        public List<DallaRen.Expressions.FormalParameter> Parameters { get { return result; } }
        public FormalParameterListReturn(ZmScriptParser c) { }
    }
    sealed class FunctionBodyReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.BlockStatement result;
        public DallaRen.Expressions.BlockStatement Body { get { return result; } }
        public FunctionBodyReturn(ZmScriptParser c) { }
    }
    /// <summary>
    /// The compilation unit is stored in cu; value is a read-only second name for it.
    /// </summary>
    sealed class CompilationUnitResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.CompilationUnit cu;
        public DallaRen.Expressions.CompilationUnit value { get { return cu; } }
        public CompilationUnitResult(ZmScriptParser c) { }
    }
    /// <summary>
    /// IncludeResult, PackageResult, ImportResult and QualifiedNameResult carry a plain string
    /// rather than an expression node.
    /// </summary>
    sealed class IncludeResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public string LabelText;
        public IncludeResult(ZmScriptParser c) { }
    }
    sealed class PackageResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public string NameText;
        public PackageResult(ZmScriptParser c) { }
    }
    sealed class ImportResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public string ValueText;
        public ImportResult(ZmScriptParser c) { }
    }
    sealed class QualifiedNameResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public string TypeText;
        public QualifiedNameResult(ZmScriptParser c) { }
    }
    sealed class DeclarationResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.TypeDeclaration ret;
        public DallaRen.Expressions.TypeDeclaration Declaration { get { return ret; } }
        public DeclarationResult(ZmScriptParser c) { }
    }
    /// <summary>
    /// Modifiers and result both return ret, so the field is the only way to set the value.
    /// </summary>
    sealed class ModifiersReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.Modifiers ret;
        public DallaRen.Expressions.Modifiers Modifiers { get { return ret; } }
        public DallaRen.Expressions.Modifiers result { get { return ret; } }
        public ModifiersReturn(ZmScriptParser c) { }
    }
    /// <summary>
    /// Statement holds the value; ret is a read-only alias for it.
    /// </summary>
    sealed class ClassDeclarationResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public Binding.MemberDeclaration Statement;
        public Binding.MemberDeclaration ret { get { return Statement; } }
        public ClassDeclarationResult(ZmScriptParser c) { }
    }
    sealed class CallTypeListsResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public List<DallaRen.Expressions.MemType> Types;
        public List<DallaRen.Expressions.MemType> types { get { return Types; } }
        public CallTypeListsResult(ZmScriptParser c) { }
    }
    sealed class TypeParametersResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.TypeParameters TypeParameters;
        public DallaRen.Expressions.TypeParameters result { get { return TypeParameters; } }
        public TypeParametersResult(ZmScriptParser c) { }
    }
    sealed class TypeParameterResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.TypeParameter TypeParameter;
        public TypeParameterResult(ZmScriptParser c) { }
    }
    sealed class EnumDeclarationResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.EnumDeclaration EnumDeclaration;
        public DallaRen.Expressions.EnumDeclaration ret { get { return EnumDeclaration; } }
        public EnumDeclarationResult(ZmScriptParser c) { }
    }
    sealed class EnumConstantResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.EnumConstant EnumConstant;
        public EnumConstantResult(ZmScriptParser c) { }
    }
    sealed class NormalInterfaceDeclarationReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.InterfaceDeclaration Declaration;
        public DallaRen.Expressions.InterfaceDeclaration ret { get { return Declaration; } }
        public NormalInterfaceDeclarationReturn(ZmScriptParser c) { }
    }
    sealed class TypeListResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public List<DallaRen.Expressions.MemType> Types;
        public TypeListResult(ZmScriptParser c) { }
    }
    /// <summary>
    /// ClassBodyResult holds a statement list, while ClassBodyDeclarationReturn holds a single
    /// scoped statement.
    /// </summary>
    sealed class ClassBodyResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public Binding.StatementList Body;
        public ClassBodyResult(ZmScriptParser c) { }
    }
    sealed class ClassBodyDeclarationReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public Binding.ScopedStatement Statement;
        public ClassBodyDeclarationReturn(ZmScriptParser c) { }
    }
    sealed class MemberDeclScope : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ActionRoutes.MemberStatement Member;
        public MemberDeclScope(ZmScriptParser c) { }
    }
    sealed class FieldDeclarationScope : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.FieldDecl Field;
        public FieldDeclarationScope(ZmScriptParser c) { }
    }
    sealed class InterfaceMethodReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.FunctionDeclarationStatement Declaration;
        public DallaRen.Expressions.FunctionDeclarationStatement Method { get { return Declaration; } }
        public InterfaceMethodReturn(ZmScriptParser c) { }
    }
    /// <summary>
    /// DelegateDecl and ret both read Statement.
    /// </summary>
    sealed class DelegateDeclarationRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DataAccess.FunctionStatement Statement;
        public DataAccess.FunctionStatement DelegateDecl { get { return Statement; } }
        public DataAccess.FunctionStatement ret { get { return Statement; } }
        public DelegateDeclarationRule(ZmScriptParser c) { }
    }
    sealed class InterfaceFieldRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.FieldDecl Declaration;
        public DallaRen.Expressions.FieldDecl Field { get { return Declaration; } }
        public InterfaceFieldRule(ZmScriptParser c) { }
    }
    /// <summary>
    /// All six read-only properties below return memType, so setting that field once makes the
    /// parsed type visible under each name.
    /// </summary>
    sealed class TypeResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.MemType memType;
        public DallaRen.Expressions.MemType MemType { get { return memType; } }
        public DallaRen.Expressions.MemType ParsedType { get { return memType; } }
        public DallaRen.Expressions.MemType Type { get { return memType; } }
        public DallaRen.Expressions.MemType VariableType { get { return memType; } }
        public DallaRen.Expressions.MemType registerType { get { return memType; } }
        public DallaRen.Expressions.MemType result { get { return memType; } }
        public TypeResult(ZmScriptParser c) { }
    }
    sealed class ClassOrInterfaceTypeRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.MemType MemType;
        public ClassOrInterfaceTypeRule(ZmScriptParser c) { }
    }
    sealed class PrimitiveTypeResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DallaRen.Expressions.MemType MemType;
        public PrimitiveTypeResult(ZmScriptParser c) { }
    }
}

partial class ZmScriptParser : Antlr.Runtime.Parser {
    /// <summary>
    /// Lookahead predictor for one parser decision, built on the runtime DFA base class; its
    /// prediction step walks states using the min, max, transition, eot, eof, accept and special
    /// tables assigned in the constructor.
    /// </summary>
    class DecisionPredictor : Antlr.Runtime.DFA {
        const string EotString = "\n\uFFFF";
        const string EofString = "\n\uFFFF";
        const string MinString = "";
        const string MaxString = "";
        const string AcceptString = "";
        const string SpecialString = "\n\uFFFF}>";
        /// <summary>
        /// The decoded tables are static, so they are built once per process and shared by every
        /// predictor instance.
        /// </summary>
        static readonly string[] TransitionStrings;
        static readonly short[] EotTable;
        static readonly short[] EofTable;
        static readonly char[] MinTable;
        static readonly char[] MaxTable;
        static readonly short[] AcceptTable;
        static readonly short[] SpecialTable;
        static readonly short[][] TransitionTable;
        /// <summary>
        /// The static constructor runs before the first predictor is created, so the tables are
        /// filled in by the time any constructor assigns them.
        /// </summary>
        static DecisionPredictor() {
            // Each entry is an encoded string for one DFA state's outgoing transitions; the array
            // has ten entries, so the DFA has ten transition rows.
            TransitionStrings = new string[]{
				Core2.ResourceKeys.bdxq(),
				Core2.ResourceKeys.bdxr(),
				Core2.ResourceKeys.ahpr(),
				Core2.ResourceKeys.ahpr(),
				Core2.ResourceKeys.bdxs(),
				Core2.ResourceKeys.ahpr(),
				Core2.ResourceKeys.bdxt(),
				Core2.ResourceKeys.bdxu(),
				Core2.ResourceKeys.bdxv(),
				Core2.ResourceKeys.bdxt()
			}
				             ;
            // EotTable and EofTable are decoded from the same key, but each decoding call returns
            // its own array, so the two tables are separate objects with equal contents.
            EotTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdxw());
            EofTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdxw());
            // Min and max are decoded as unsigned characters because they give, per state, the
            // lowest and highest lookahead symbol that state accepts.
            MinTable = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(Core2.ResourceKeys.bdxx());
            MaxTable = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(Core2.ResourceKeys.bdxy());
            AcceptTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdxz());
            SpecialTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdya());
            // The row count comes from the length of TransitionStrings, so the decoding loop
            // follows any change to that array.
            int insChannel = TransitionStrings.Length;
            TransitionTable = new short[insChannel][];

            for (int i = 0; i < insChannel; i++) {
                // The runtime's unpacker expands run-length pairs of count and value into a short
                // array, one row per state, indexed by the lookahead symbol minus that state's
                // min.
                TransitionTable[i] = Antlr.Runtime.DFA.UnpackEncodedString(TransitionStrings[i]);
            }
        }

        /// <summary>
        /// The base class fields receive references to the shared static arrays, not copies, so no
        /// instance should write to them.
        /// </summary>
        public DecisionPredictor(Antlr.Runtime.BaseRecognizer baseRecognizer) {
            recognizer = baseRecognizer;
            // The decision number is set from the parser's IMPORT constant; the runtime records it
            // on a no-viable-alternative exception raised by this DFA.
            decisionNumber = ZmScriptParser.IMPORT;
            eot = EotTable;
            eof = EofTable;
            min = MinTable;
            max = MaxTable;
            accept = AcceptTable;
            special = SpecialTable;
            transition = TransitionTable;
        }

        /// <summary>
        /// The text from this resource key is what the runtime reports as the decision's
        /// description when prediction fails.
        /// </summary>
        override public string Description {
            get {
                return Core2.ResourceKeys.bdyb();
            }
        }

        /// <summary>
        /// With an empty override, this predictor adds no handling of its own when no alternative
        /// matches.
        /// </summary>
        override public void Error(Antlr.Runtime.NoViableAltException noViableAlt) {
        }
    }
}
