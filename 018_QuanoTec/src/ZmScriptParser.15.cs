using System.Collections.Generic;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;

using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

public partial class ZmScriptParser {
    sealed class FormalParameterReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public FormalParameterReturn(ZmScriptParser c) { }
    }
    sealed class FormalParameterListReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public FormalParameterListReturn(ZmScriptParser c) { }
    }
    sealed class FunctionBodyReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public FunctionBodyReturn(ZmScriptParser c) { }
    }
    sealed class CompilationUnitResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public CompilationUnitResult(ZmScriptParser c) { }
    }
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
    sealed class ParserRuleResult08 : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public string TypeText;
        public ParserRuleResult08(ZmScriptParser c) { }
    }
    sealed class DeclarationResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DeclarationResult(ZmScriptParser c) { }
    }
    sealed class ModifiersReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ModifiersReturn(ZmScriptParser c) { }
    }
    sealed class ClassDeclarationResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ClassDeclarationResult(ZmScriptParser c) { }
    }
    sealed class CallTypeListsResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public CallTypeListsResult(ZmScriptParser c) { }
    }
    sealed class TypeParametersResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public TypeParametersResult(ZmScriptParser c) { }
    }
    sealed class ParserRuleResult14 : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ParserRuleResult14(ZmScriptParser c) { }
    }
    sealed class EnumDeclarationResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public EnumDeclarationResult(ZmScriptParser c) { }
    }
    sealed class EnumConstantResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public EnumConstantResult(ZmScriptParser c) { }
    }
    sealed class NormalInterfaceDeclarationReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public NormalInterfaceDeclarationReturn(ZmScriptParser c) { }
    }
    sealed class ParserRuleResult18 : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ParserRuleResult18(ZmScriptParser c) { }
    }
    sealed class ClassBodyResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ClassBodyResult(ZmScriptParser c) { }
    }
    sealed class ClassBodyDeclarationReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ClassBodyDeclarationReturn(ZmScriptParser c) { }
    }
    sealed class MemberDeclScope : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public MemberDeclScope(ZmScriptParser c) { }
    }
    sealed class FieldDeclarationScope : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public FieldDeclarationScope(ZmScriptParser c) { }
    }
    sealed class InterfaceMethodReturn : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public InterfaceMethodReturn(ZmScriptParser c) { }
    }
    sealed class DelegateDeclarationRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public DelegateDeclarationRule(ZmScriptParser c) { }
    }
    sealed class InterfaceFieldRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public InterfaceFieldRule(ZmScriptParser c) { }
    }
    sealed class ForEachVarResult : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ForEachVarResult(ZmScriptParser c) { }
    }
    sealed class ClassOrInterfaceTypeRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ClassOrInterfaceTypeRule(ZmScriptParser c) { }
    }
    sealed class ArrayDimensionsRule : AstParserRuleReturnScope<object,Antlr.Runtime.IToken> {
        public ArrayDimensionsRule(ZmScriptParser c) { }
    }
}

partial class ZmScriptParser : Antlr.Runtime.Parser {
    class DecisionPredictor : Antlr.Runtime.DFA {
        const string EotString = "\n\uFFFF";
        const string EofString = "\n\uFFFF";
        const string MinString = "";
        const string MaxString = "";
        const string AcceptString = "";
        const string SpecialString = "\n\uFFFF}>";
        static readonly string[] TransitionStrings;
        static readonly short[] EotTable;
        static readonly short[] EofTable;
        static readonly char[] MinTable;
        static readonly char[] MaxTable;
        static readonly short[] AcceptTable;
        static readonly short[] SpecialTable;
        static readonly short[][] TransitionTable;
        static DecisionPredictor() {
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
            EotTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdxw());
            EofTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdxw());
            MinTable = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(Core2.ResourceKeys.bdxx());
            MaxTable = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(Core2.ResourceKeys.bdxy());
            AcceptTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdxz());
            SpecialTable = Antlr.Runtime.DFA.UnpackEncodedString(Core2.ResourceKeys.bdya());
            int insChannel = TransitionStrings.Length;
            TransitionTable = new short[insChannel][];

            for (int i = 0; i < insChannel; i++) {
                TransitionTable[i] = Antlr.Runtime.DFA.UnpackEncodedString(TransitionStrings[i]);
            }
        }

        public DecisionPredictor(Antlr.Runtime.BaseRecognizer acb) {
            recognizer = acb;
            decisionNumber = ZmScriptParser.IMPORT;
            eot = EotTable;
            eof = EofTable;
            min = MinTable;
            max = MaxTable;
            accept = AcceptTable;
            special = SpecialTable;
            transition = TransitionTable;
        }

        override public string Description {
            get {
                return Core2.ResourceKeys.bdyb();
            }
        }

        override public void Error(Antlr.Runtime.NoViableAltException nvae) {
        }
    }
}
