using Antlr.Runtime;
using Antlr.Runtime.Tree;

#pragma warning disable 168, 219
#pragma warning disable 162

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.5.2-dev")]
[System.CLSCompliant(false)]
public class css3Parser : Parser
{
	public const int EOF = -1;
	public const int ATTRIB = 4;
	public const int ATTRIBEQUAL = 5;
	public const int BEGINSWITH = 6;
	public const int CLASS = 7;
	public const int COLOR = 8;
	public const int COMMENT = 9;
	public const int FUNCTION = 10;
	public const int HASVALUE = 11;
	public const int ID = 12;
	public const int IDENT = 13;
	public const int IMPORT = 14;
	public const int NEST = 15;
	public const int NESTED = 16;
	public const int NO_QUOTE_STRING = 17;
	public const int NUM = 18;
	public const int PARENTOF = 19;
	public const int PRECEDEDS = 20;
	public const int PROPERTY = 21;
	public const int PSEUDO = 22;
	public const int RULE = 23;
	public const int SL_COMMENT = 24;
	public const int STRING = 25;
	public const int TAG = 26;
	public const int UNIT = 27;
	public const int WS = 28;
	public const int LiteralToken29 = 29;
	public const int LiteralToken30 = 30;
	public const int LiteralToken31 = 31;
	public const int LiteralToken32 = 32;
	public const int LiteralToken33 = 33;
	public const int LiteralToken34 = 34;
	public const int LiteralToken35 = 35;
	public const int LiteralToken36 = 36;
	public const int LiteralToken37 = 37;
	public const int LiteralToken38 = 38;
	public const int LiteralToken39 = 39;
	public const int LiteralToken40 = 40;
	public const int LiteralToken41 = 41;
	public const int LiteralToken42 = 42;
	public const int LiteralToken43 = 43;
	public const int LiteralToken44 = 44;
	public const int LiteralToken45 = 45;
	public const int LiteralToken46 = 46;
	public const int LiteralToken47 = 47;
	public const int LiteralToken48 = 48;
	public const int LiteralToken49 = 49;
	public const int LiteralToken50 = 50;
	public const int LiteralToken51 = 51;

	private ITreeAdaptor treeAdaptor;

	public css3Parser( ITokenStream input )
		: this(input, new RecognizerSharedState()) {
	}

	public css3Parser( ITokenStream input, RecognizerSharedState state )
		: base( input, state ) {
		ITreeAdaptor treeadaptorlocal=null;
		this.TreeAdaptor = treeadaptorlocal ?? new CommonTreeAdaptor();

	}
	public ITreeAdaptor TreeAdaptor {
		get { return treeAdaptor; }
		set { treeAdaptor = value; }
	}

	public override string[] TokenNames {
		get { return TokenNameTable; }
	}
	public override string GrammarFileName {
		get { return Core2.ResourceKeys.ahqg(); }
	}

	public CommonTree ParseStylesheet() {
		var retval = stylesheet().Tree as CommonTree;
		return retval;
	}

	[GrammarRule("stylesheet")]
	private AstParserRuleReturnScope<CommonTree, IToken> stylesheet() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var importRule1 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var nested2 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var ruleset3 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		try {
			root_0 = (CommonTree)treeAdaptor.Nil();

			while (true) {
				int alt1 = 2;
				int LA1_0 = input.LA(1);
				if ((LA1_0>=LiteralToken44 && LA1_0<=LiteralToken45)) {
					alt1=1;
				}

				if (alt1 != 1)
					break;

				PushFollow(FollowSets.StylesheetImportFollow);
				importRule1 = importRule();
				PopFollow();

				treeAdaptor.AddChild(root_0, importRule1.Tree);
			}

			int cnt2=0;
			while (true) {
				int alt2 = 3;
				int LA2_0 = input.LA(1);
				if ((LA2_0==LiteralToken43)) {
					alt2=1;
				} else if ((LA2_0==IDENT||LA2_0==LiteralToken29||LA2_0==LiteralToken36)) {
					alt2=2;
				}

				if (alt2 == 1) {
					PushFollow(FollowSets.StylesheetNestedFollow);
					nested2 = nested();
					PopFollow();

					treeAdaptor.AddChild(root_0, nested2.Tree);
				}
				else if (alt2 == 2) {
					PushFollow(FollowSets.StylesheetRulesetFollow);
					ruleset3 = ruleset();
					PopFollow();

					treeAdaptor.AddChild(root_0, ruleset3.Tree);
				}
				else {
					if (cnt2 >= 1)
						break;

					EarlyExitException eee_2 = new EarlyExitException( 2, input );
					throw eee_2;
				}
				cnt2++;
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("importRule")]
	private AstParserRuleReturnScope<CommonTree, IToken> importRule() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var IMPORT4 = default(IToken);
		var AT_IMPORT5 = default(IToken);
		var STRING6 = default(IToken);
		var char_literal7 = default(IToken);

		var stream_44 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrf());
		var stream_45 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrg());
		var stream_STRING = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrh());
		var stream_40 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahri());

		try {
			int alt3=2;
			int LA3_0 = input.LA(1);
			if ((LA3_0==LiteralToken44)) {
				alt3=1;
			} else if ((LA3_0==LiteralToken45)) {
				alt3=2;
			} else {
				var nvae_d3s0 =
					new NoViableAltException(Core2.ResourceKeys.ahpr(), 3, 0, input, 1);
				throw nvae_d3s0;
			}
			switch (alt3) {
				case 1 :
				{
					IMPORT4=(IToken)Match(input,LiteralToken44,FollowSets.ImportFirstTokenFollow);
					stream_44.Add(IMPORT4);
				}
				break;
				case 2 :
				{
					AT_IMPORT5=(IToken)Match(input,LiteralToken45,FollowSets.ImportSecondTokenFollow);
					stream_45.Add(AT_IMPORT5);
				}
				break;
			}

			STRING6=(IToken)Match(input,STRING,FollowSets.ImportStringFollow);
			stream_STRING.Add(STRING6);

			int alt4=2;
			if ((input.LA(1)==LiteralToken40)) {
				alt4=1;
			}
			if (alt4 == 1) {
				char_literal7=(IToken)Match(input,LiteralToken40,FollowSets.ImportSemicolonFollow);
				stream_40.Add(char_literal7);
			}

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				var root_1 = (CommonTree)treeAdaptor.Nil();
				root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(IMPORT, Core2.ResourceKeys.ahrk()), root_1);

				treeAdaptor.AddChild(root_1, stream_STRING.NextNode());

				treeAdaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("nested")]
	private AstParserRuleReturnScope<CommonTree, IToken> nested() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal8 = default(IToken);
		var char_literal10 = default(IToken);
		var char_literal13 = default(IToken);
		var nest9 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var properties11 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var nested12 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_43 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrl());
		var stream_48 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrm());
		var stream_50 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrn());
		var stream_nest = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahro());
		var stream_properties = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrp());
		var stream_nested = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrq());

		try {
			char_literal8=(IToken)Match(input,LiteralToken43,FollowSets.NestedOpenFollow);
			stream_43.Add(char_literal8);

			PushFollow(FollowSets.NestedSelectorFollow);
			nest9 = nest();
			PopFollow();

			stream_nest.Add(nest9.Tree);
			char_literal10=(IToken)Match(input,LiteralToken48,FollowSets.NestedBraceFollow);
			stream_48.Add(char_literal10);

			int alt5=2;
			if ((input.LA(1)==IDENT)) {
				alt5=1;
			}
			if (alt5 == 1) {
				PushFollow(FollowSets.NestedPropertiesFollow);
				properties11 = properties();
				PopFollow();

				stream_properties.Add(properties11.Tree);
			}

			while (true) {
				int alt6 = 2;
				if ((input.LA(1)==LiteralToken43)) {
					alt6=1;
				}

				if (alt6 != 1)
					break;

				PushFollow(FollowSets.NestedBodyFollow);
				nested12 = nested();
				PopFollow();

				stream_nested.Add(nested12.Tree);
			}

			char_literal13=(IToken)Match(input,LiteralToken50,FollowSets.NestedCloseFollow);
			stream_50.Add(char_literal13);

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				var root_1 = (CommonTree)treeAdaptor.Nil();
				root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(NESTED, Core2.ResourceKeys.ahrr()), root_1);

				treeAdaptor.AddChild(root_1, stream_nest.NextTree());
				while (stream_properties.HasNext) {
					treeAdaptor.AddChild(root_1, stream_properties.NextTree());

				}
				stream_properties.Reset();
				while (stream_nested.HasNext) {
					treeAdaptor.AddChild(root_1, stream_nested.NextTree());

				}
				stream_nested.Reset();

				treeAdaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("nest")]
	private AstParserRuleReturnScope<CommonTree, IToken> nest() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var IDENT14 = default(IToken);
		var IDENT15 = default(IToken);
		var pseudo16 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_IDENT = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrs());
		var stream_pseudo = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrt());

		try {
			IDENT14=(IToken)Match(input,IDENT,FollowSets.NestIdentFollow);
			stream_IDENT.Add(IDENT14);

			while (true) {
				int alt7 = 2;
				if ((input.LA(1)==IDENT)) {
					alt7=1;
				}

				if (alt7 != 1)
					break;

				IDENT15=(IToken)Match(input,IDENT,FollowSets.NestIdentRepeatFollow);
				stream_IDENT.Add(IDENT15);
			}

			while (true) {
				int alt8 = 2;
				int LA8_0 = input.LA(1);
				if ((LA8_0>=LiteralToken38 && LA8_0<=LiteralToken39)) {
					alt8=1;
				}

				if (alt8 != 1)
					break;

				PushFollow(FollowSets.NestSelectorFollow);
				pseudo16 = pseudo();
				PopFollow();

				stream_pseudo.Add(pseudo16.Tree);
			}

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				var root_1 = (CommonTree)treeAdaptor.Nil();
				root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(NEST, Core2.ResourceKeys.ahru()), root_1);

				treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());
				while (stream_IDENT.HasNext) {
					treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());

				}
				stream_IDENT.Reset();
				while (stream_pseudo.HasNext) {
					treeAdaptor.AddChild(root_1, stream_pseudo.NextTree());

				}
				stream_pseudo.Reset();

				treeAdaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("ruleset")]
	private AstParserRuleReturnScope<CommonTree, IToken> ruleset() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal18 = default(IToken);
		var char_literal20 = default(IToken);
		var selectors17 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var properties19 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_48 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrm());
		var stream_50 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrn());
		var stream_selectors = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrv());
		var stream_properties = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrp());

		try {
			PushFollow(FollowSets.RulesetSelectorsFollow);
			selectors17 = selectors();
			PopFollow();

			stream_selectors.Add(selectors17.Tree);
			char_literal18=(IToken)Match(input,LiteralToken48,FollowSets.RulesetBraceFollow);
			stream_48.Add(char_literal18);

			int alt9=2;
			if ((input.LA(1)==IDENT)) {
				alt9=1;
			}
			if (alt9 == 1) {
				PushFollow(FollowSets.RulesetPropertiesFollow);
				properties19 = properties();
				PopFollow();

				stream_properties.Add(properties19.Tree);
			}

			char_literal20=(IToken)Match(input,LiteralToken50,FollowSets.RulesetCloseFollow);
			stream_50.Add(char_literal20);

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				var root_1 = (CommonTree)treeAdaptor.Nil();
				root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(RULE, Core2.ResourceKeys.ahrw()), root_1);

				treeAdaptor.AddChild(root_1, stream_selectors.NextTree());
				while (stream_properties.HasNext) {
					treeAdaptor.AddChild(root_1, stream_properties.NextTree());

				}
				stream_properties.Reset();

				treeAdaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("selectors")]
	private AstParserRuleReturnScope<CommonTree, IToken> selectors() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal22 = default(IToken);
		var selector21 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var selector23 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var char_literal22_tree = default(CommonTree);

		try {
			root_0 = (CommonTree)treeAdaptor.Nil();

			PushFollow(FollowSets.SelectorsFollow);
			selector21 = selector();
			PopFollow();

			treeAdaptor.AddChild(root_0, selector21.Tree);
			while (true) {
				int alt10 = 2;
				if ((input.LA(1)==LiteralToken34)) {
					alt10=1;
				}

				if (alt10 != 1)
					break;

				char_literal22=(IToken)Match(input,LiteralToken34,FollowSets.SelectorsCombinatorFollow);
				char_literal22_tree = (CommonTree)treeAdaptor.Create(char_literal22);
				treeAdaptor.AddChild(root_0, char_literal22_tree);
				PushFollow(FollowSets.SelectorsNextFollow);
				selector23 = selector();
				PopFollow();

				treeAdaptor.AddChild(root_0, selector23.Tree);
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("selector")]
	private AstParserRuleReturnScope<CommonTree, IToken> selector() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var elem24 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var selectOperation25 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var attrib26 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var pseudo27 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_elem = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrx());
		var stream_selectOperation = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahry());
		var stream_attrib = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrz());
		var stream_pseudo = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrt());

		try {
			PushFollow(FollowSets.SelectorFollow);
			elem24 = elem();
			PopFollow();

			stream_elem.Add(elem24.Tree);

			while (true) {
				int alt11 = 2;
				int LA11_0 = input.LA(1);
				if ((LA11_0==IDENT||LA11_0==LiteralToken29||LA11_0==LiteralToken33||LA11_0==LiteralToken36||LA11_0==LiteralToken42)) {
					alt11=1;
				}

				if (alt11 != 1)
					break;

				PushFollow(FollowSets.SelectorOperandFollow);
				selectOperation25 = selectorOperation();
				PopFollow();

				stream_selectOperation.Add(selectOperation25.Tree);
			}

			while (true) {
				int alt12 = 2;
				if ((input.LA(1)==LiteralToken46)) {
					alt12=1;
				}

				if (alt12 != 1)
					break;

				PushFollow(FollowSets.SelectorPseudoFollow);
				attrib26 = attrib();
				PopFollow();

				stream_attrib.Add(attrib26.Tree);
			}

			int alt13=2;
			int LA13_0 = input.LA(1);
			if ((LA13_0>=LiteralToken38 && LA13_0<=LiteralToken39)) {
				alt13=1;
			}
			if (alt13 == 1) {
				PushFollow(FollowSets.SelectorTailFollow);
				pseudo27 = pseudo();
				PopFollow();

				stream_pseudo.Add(pseudo27.Tree);
			}

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				treeAdaptor.AddChild(root_0, stream_elem.NextTree());
				while (stream_selectOperation.HasNext) {
					treeAdaptor.AddChild(root_0, stream_selectOperation.NextTree());

				}
				stream_selectOperation.Reset();
				while (stream_attrib.HasNext) {
					treeAdaptor.AddChild(root_0, stream_attrib.NextTree());

				}
				stream_attrib.Reset();
				while (stream_pseudo.HasNext) {
					treeAdaptor.AddChild(root_0, stream_pseudo.NextTree());

				}
				stream_pseudo.Reset();
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("selectorOperation")]
	private AstParserRuleReturnScope<CommonTree, IToken> selectorOperation() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var selectop28 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var elem29 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_selectop = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahsa());
		var stream_elem = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrx());

		try {
			int alt15=2;
			int LA15_0 = input.LA(1);
			if ((LA15_0==LiteralToken33||LA15_0==LiteralToken42)) {
				alt15=1;
			}
			if (alt15 == 1) {
				PushFollow(FollowSets.SelectorOpFollow);
				selectop28 = selectop();
				PopFollow();

				stream_selectop.Add(selectop28.Tree);
			}

			PushFollow(FollowSets.SelectorOperationFollow);
			elem29 = elem();
			PopFollow();

			stream_elem.Add(elem29.Tree);

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				while (stream_selectop.HasNext) {
					treeAdaptor.AddChild(root_0, stream_selectop.NextTree());

				}
				stream_selectop.Reset();
				treeAdaptor.AddChild(root_0, stream_elem.NextTree());
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("selectop")]
	private AstParserRuleReturnScope<CommonTree, IToken> selectop() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal30 = default(IToken);
		var char_literal31 = default(IToken);

		var stream_42 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsb());
		var stream_33 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsc());

		try {
			int alt16=2;
			int LA16_0 = input.LA(1);

			if ((LA16_0==LiteralToken42)) {
				alt16=1;
			} else if ((LA16_0==LiteralToken33)) {
				alt16=2;
			} else {
				var nvae_d16s0 =
					new NoViableAltException(Core2.ResourceKeys.ahpr(), 15, 0, input, 1);
				throw nvae_d16s0;
			}
			switch (alt16) {
				case 1 :
				{
					char_literal30=(IToken)Match(input,LiteralToken42,FollowSets.SelectopParentFollow);
					stream_42.Add(char_literal30);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					treeAdaptor.AddChild(root_0, (CommonTree)treeAdaptor.Create(PARENTOF, Core2.ResourceKeys.ahsd()));

					retval.Tree = root_0;
				}
				break;
				case 2 :
				{
					char_literal31=(IToken)Match(input,LiteralToken33,FollowSets.SelectopPrecededFollow);
					stream_33.Add(char_literal31);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					treeAdaptor.AddChild(root_0, (CommonTree)treeAdaptor.Create(PRECEDEDS, Core2.ResourceKeys.ahse()));

					retval.Tree = root_0;
				}
				break;
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("properties")]
	private AstParserRuleReturnScope<CommonTree, IToken> properties() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal33 = default(IToken);
		var declaration32 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var declaration34 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_40 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahri());
		var stream_declaration = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahsf());

		try {
			PushFollow(FollowSets.PropertiesFollow);
			declaration32 = declaration();
			PopFollow();

			stream_declaration.Add(declaration32.Tree);
			while (true) {
				int alt18 = 2;
				if ((input.LA(1)==LiteralToken40)) {
					alt18=1;
				}

				if (alt18 != 1)
					break;

				char_literal33=(IToken)Match(input,LiteralToken40,FollowSets.PropertiesSeparatorFollow);
				stream_40.Add(char_literal33);

				int alt17 = 2;
				if ((input.LA(1)==IDENT)) {
					alt17=1;
				}
				if (alt17 == 1) {
					PushFollow(FollowSets.PropertiesArgFollow);
					declaration34 = declaration();
					PopFollow();

					stream_declaration.Add(declaration34.Tree);
				}
			}

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				if (!(stream_declaration.HasNext)) {
					throw new RewriteEarlyExitException();
				}
				while (stream_declaration.HasNext) {
					treeAdaptor.AddChild(root_0, stream_declaration.NextTree());

				}
				stream_declaration.Reset();
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("elem")]
	private AstParserRuleReturnScope<CommonTree, IToken> elem() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var IDENT35 = default(IToken);
		var char_literal36 = default(IToken);
		var IDENT37 = default(IToken);
		var char_literal38 = default(IToken);
		var IDENT39 = default(IToken);

		var stream_IDENT = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrs());
		var stream_29 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsg());
		var stream_36 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsh());

		try {
			int alt19=3;
			switch (input.LA(1)) {
			case IDENT:
				{
					alt19=1;
				}
				break;
			case LiteralToken29:
				{
					alt19=2;
				}
				break;
			case LiteralToken36:
				{
					alt19=3;
				}
				break;
			default:
				var nvae_d19s0 =
					new NoViableAltException(Core2.ResourceKeys.ahpr(), 18, 0, input, 1);
				throw nvae_d19s0;
			}

			switch (alt19) {
				case 1 :
				{
					IDENT35=(IToken)Match(input,IDENT,FollowSets.ElemIdentFollow);
					stream_IDENT.Add(IDENT35);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					{
						var root_1 = (CommonTree)treeAdaptor.Nil();
						root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(TAG, Core2.ResourceKeys.ahsi()), root_1);

						treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());

						treeAdaptor.AddChild(root_0, root_1);
					}

					retval.Tree = root_0;
				}
				break;
				case 2 :
				{
					char_literal36=(IToken)Match(input,LiteralToken29,FollowSets.ElemDotFollow);
					stream_29.Add(char_literal36);

					IDENT37=(IToken)Match(input,IDENT,FollowSets.ElemDotIdentFollow);
					stream_IDENT.Add(IDENT37);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					{
						var root_1 = (CommonTree)treeAdaptor.Nil();
						root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(ID, Core2.ResourceKeys.ahsj()), root_1);

						treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());

						treeAdaptor.AddChild(root_0, root_1);
					}

					retval.Tree = root_0;
				}
				break;
				case 3 :
				{
					char_literal38=(IToken)Match(input,LiteralToken36,FollowSets.ElemHashFollow);
					stream_36.Add(char_literal38);

					IDENT39=(IToken)Match(input,IDENT,FollowSets.ElemHashIdentFollow);
					stream_IDENT.Add(IDENT39);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					{
						var root_1 = (CommonTree)treeAdaptor.Nil();
						root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(CLASS, Core2.ResourceKeys.ahsk()), root_1);

						treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());

						treeAdaptor.AddChild(root_0, root_1);
					}

					retval.Tree = root_0;
				}
				break;
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("pseudo")]
	private AstParserRuleReturnScope<CommonTree, IToken> pseudo() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal40 = default(IToken);
		var string_literal41 = default(IToken);
		var IDENT42 = default(IToken);
		var char_literal43 = default(IToken);
		var string_literal44 = default(IToken);
		var function45 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_38 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsl());
		var stream_39 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsm());
		var stream_IDENT = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrs());
		var stream_function = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahsn());

		try {
			int alt20=2;
			int LA20_0 = input.LA(1);

			if ((LA20_0==LiteralToken38)) {
				if ((input.LA(2)==IDENT)) {
					int LA20_3 = input.LA(3);

					if ((LA20_3==LiteralToken30)) {
						alt20=2;
					}
					else if ((LA20_3==LiteralToken34||(LA20_3>=LiteralToken38 && LA20_3<=LiteralToken39)||LA20_3==LiteralToken48)) {
						alt20=1;
					}
					else {
						var nvae_d20s3 =
							new NoViableAltException(Core2.ResourceKeys.ahpr(), 21, 3, input, 3);
						throw nvae_d20s3;
					}
				}
				else {
					var nvae_d20s1 =
						new NoViableAltException(Core2.ResourceKeys.ahpr(), 21, 1, input, 2);
					throw nvae_d20s1;
				}
			}
			else if ((LA20_0==LiteralToken39)) {
				if ((input.LA(2)==IDENT)) {
					int LA20_4 = input.LA(3);

					if ((LA20_4==LiteralToken30)) {
						alt20=2;
					}
					else if ((LA20_4==LiteralToken34||(LA20_4>=LiteralToken38 && LA20_4<=LiteralToken39)||LA20_4==LiteralToken48)) {
						alt20=1;
					}
					else {
						var nvae_d20s4 =
							new NoViableAltException(Core2.ResourceKeys.ahpr(), 21, 4, input, 3);
						throw nvae_d20s4;
					}
				}
				else {
					var nvae_d20s2 =
						new NoViableAltException(Core2.ResourceKeys.ahpr(), 21, 2, input, 2);
					throw nvae_d20s2;
				}
			}
			else {
				var nvae_d20s0 =
					new NoViableAltException(Core2.ResourceKeys.ahpr(), 21, 0, input, 1);
				throw nvae_d20s0;
			}

			switch (alt20) {
				case 1 :
				{
					int alt21=2;
					int LA21_0 = input.LA(1);

					if ((LA21_0==LiteralToken38)) {
						alt21=1;
					}
					else if ((LA21_0==LiteralToken39)) {
						alt21=2;
					}
					else {
						var nvae_d21s0 =
							new NoViableAltException(Core2.ResourceKeys.ahpr(), 19, 0, input, 1);
						throw nvae_d21s0;
					}
					switch (alt21) {
						case 1 :
						{
							char_literal40=(IToken)Match(input,LiteralToken38,FollowSets.PseudoDotFollow);
							stream_38.Add(char_literal40);
						}
						break;
						case 2 :
						{
							string_literal41=(IToken)Match(input,LiteralToken39,FollowSets.PseudoDotAltFollow);
							stream_39.Add(string_literal41);
						}
						break;
					}

					IDENT42=(IToken)Match(input,IDENT,FollowSets.PseudoIdentFollow);
					stream_IDENT.Add(IDENT42);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					{
						var root_1 = (CommonTree)treeAdaptor.Nil();
						root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(PSEUDO, Core2.ResourceKeys.ahso()), root_1);

						treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());

						treeAdaptor.AddChild(root_0, root_1);
					}

					retval.Tree = root_0;
				}
				break;
				case 2 :
				{
					int alt22=2;
					int LA22_0 = input.LA(1);

					if ((LA22_0==LiteralToken38)) {
						alt22=1;
					}
					else if ((LA22_0==LiteralToken39)) {
						alt22=2;
					}
					else {
						var nvae_d22s0 =
							new NoViableAltException(Core2.ResourceKeys.ahpr(), 20, 0, input, 1);
						throw nvae_d22s0;
					}
					switch (alt22) {
						case 1 :
						{
							char_literal43=(IToken)Match(input,LiteralToken38,FollowSets.PseudoDoubleFollow);
							stream_38.Add(char_literal43);
						}
						break;
						case 2 :
						{
							string_literal44=(IToken)Match(input,LiteralToken39,FollowSets.PseudoDoubleAltFollow);
							stream_39.Add(string_literal44);
						}
						break;
					}

					PushFollow(FollowSets.PseudoFunctionFollow);
					function45 = function();
					PopFollow();

					stream_function.Add(function45.Tree);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					{
						var root_1 = (CommonTree)treeAdaptor.Nil();
						root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(PSEUDO, Core2.ResourceKeys.ahso()), root_1);

						treeAdaptor.AddChild(root_1, stream_function.NextTree());

						treeAdaptor.AddChild(root_0, root_1);
					}

					retval.Tree = root_0;
				}
				break;
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("attrib")]
	private AstParserRuleReturnScope<CommonTree, IToken> attrib() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal48 = default(IToken);
		var IDENT49 = default(IToken);
		var STRING51 = default(IToken);
		var IDENT52 = default(IToken);
		var char_literal53 = default(IToken);
		var attribRelate50 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_46 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsp());
		var stream_IDENT = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrs());
		var stream_STRING = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrh());
		var stream_47 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsq());
		var stream_attribRelate = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahsr());

		try {
			char_literal48=(IToken)Match(input,LiteralToken46,FollowSets.AttribOpenFollow);
			stream_46.Add(char_literal48);

			IDENT49=(IToken)Match(input,IDENT,FollowSets.AttribIdentFollow);
			stream_IDENT.Add(IDENT49);

			int alt24=2;
			int LA24_0 = input.LA(1);

			if ((LA24_0==LiteralToken41||LA24_0==LiteralToken49||LA24_0==LiteralToken51)) {
				alt24=1;
			}
			if (alt24 == 1) {
				PushFollow(FollowSets.AttribRelateFollow);
				attribRelate50 = attribRelate();
				PopFollow();

				stream_attribRelate.Add(attribRelate50.Tree);
				int alt23=2;
				int LA23_0 = input.LA(1);

				if ((LA23_0==STRING)) {
					alt23=1;
				}
				else if ((LA23_0==IDENT)) {
					alt23=2;
				}
				else {
					var nvae_d23s0 =
						new NoViableAltException(Core2.ResourceKeys.ahpr(), 22, 0, input, 1);
					throw nvae_d23s0;
				}
				switch (alt23) {
					case 1 :
					{
						STRING51=(IToken)Match(input,STRING,FollowSets.AttribStringFollow);
						stream_STRING.Add(STRING51);
					}
					break;
					case 2 :
					{
						IDENT52=(IToken)Match(input,IDENT,FollowSets.AttribIdentValueFollow);
						stream_IDENT.Add(IDENT52);
					}
					break;
				}
			}

			char_literal53=(IToken)Match(input,LiteralToken47,FollowSets.AttribCloseFollow);
			stream_47.Add(char_literal53);

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				var root_1 = (CommonTree)treeAdaptor.Nil();
				root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(ATTRIB, Core2.ResourceKeys.ahss()), root_1);

				treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());
				if (stream_attribRelate.HasNext || stream_STRING.HasNext || stream_IDENT.HasNext) {
					treeAdaptor.AddChild(root_1, stream_attribRelate.NextTree());
					while (stream_STRING.HasNext) {
						treeAdaptor.AddChild(root_1, stream_STRING.NextNode());

					}
					stream_STRING.Reset();
					while (stream_IDENT.HasNext) {
						treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());

					}
					stream_IDENT.Reset();

				}
				stream_attribRelate.Reset();
				stream_STRING.Reset();
				stream_IDENT.Reset();

				treeAdaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("attribRelate")]
	private AstParserRuleReturnScope<CommonTree, IToken> attribRelate() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal54 = default(IToken);
		var string_literal55 = default(IToken);
		var string_literal56 = default(IToken);

		var stream_41 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahst());
		var stream_51 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsu());
		var stream_49 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsv());

		try {
			int alt25=3;
			switch (input.LA(1)) {
			case LiteralToken41:
				{
					alt25=1;
				}
				break;
			case LiteralToken51:
				{
					alt25=2;
				}
				break;
			case LiteralToken49:
				{
					alt25=3;
				}
				break;
			default:
				var nvae_d25s0 =
					new NoViableAltException(Core2.ResourceKeys.ahpr(), 24, 0, input, 1);
				throw nvae_d25s0;
			}

			switch (alt25) {
				case 1 :
				{
					char_literal54=(IToken)Match(input,LiteralToken41,FollowSets.AttribRelateTildeFollow);
					stream_41.Add(char_literal54);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					treeAdaptor.AddChild(root_0, (CommonTree)treeAdaptor.Create(ATTRIBEQUAL, Core2.ResourceKeys.ahsw()));

					retval.Tree = root_0;
				}
				break;
				case 2 :
				{
					string_literal55=(IToken)Match(input,LiteralToken51,FollowSets.AttribRelateHyphenFollow);
					stream_51.Add(string_literal55);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					treeAdaptor.AddChild(root_0, (CommonTree)treeAdaptor.Create(HASVALUE, Core2.ResourceKeys.ahsx()));

					retval.Tree = root_0;
				}
				break;
				case 3 :
				{
					string_literal56=(IToken)Match(input,LiteralToken49,FollowSets.AttribRelateStarFollow);
					stream_49.Add(string_literal56);

					retval.Tree = root_0;
					var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

					root_0 = (CommonTree)treeAdaptor.Nil();
					treeAdaptor.AddChild(root_0, (CommonTree)treeAdaptor.Create(BEGINSWITH, Core2.ResourceKeys.ahsy()));

					retval.Tree = root_0;
				}
				break;
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("declaration")]
	private AstParserRuleReturnScope<CommonTree, IToken> declaration() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var IDENT57 = default(IToken);
		var char_literal58 = default(IToken);
		var args59 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_IDENT = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrs());
		var stream_38 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahsl());
		var stream_args = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahsz());

		try {
			IDENT57=(IToken)Match(input,IDENT,FollowSets.DeclarationIdentFollow);
			stream_IDENT.Add(IDENT57);

			char_literal58=(IToken)Match(input,LiteralToken38,FollowSets.DeclarationColonFollow);
			stream_38.Add(char_literal58);

			PushFollow(FollowSets.DeclarationArgsFollow);
			args59 = args();
			PopFollow();

			stream_args.Add(args59.Tree);

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				var root_1 = (CommonTree)treeAdaptor.Nil();
				root_1 = (CommonTree)treeAdaptor.BecomeRoot((CommonTree)treeAdaptor.Create(PROPERTY, Core2.ResourceKeys.ahta()), root_1);

				treeAdaptor.AddChild(root_1, stream_IDENT.NextNode());
				treeAdaptor.AddChild(root_1, stream_args.NextTree());

				treeAdaptor.AddChild(root_0, root_1);
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("args")]
	private AstParserRuleReturnScope<CommonTree, IToken> args() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var char_literal61 = default(IToken);
		var expr60 = default(AstParserRuleReturnScope<CommonTree, IToken>);
		var expr62 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_34 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahtb());
		var stream_expr = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahtc());

		try {
			PushFollow(FollowSets.ArgsFollow);
			expr60 = expr();
			PopFollow();

			stream_expr.Add(expr60.Tree);
			while (true) {
				int alt28 = 2;
				int LA28_0 = input.LA(1);
				if ((LA28_0==COLOR||LA28_0==IDENT||(LA28_0>=NO_QUOTE_STRING && LA28_0<=NUM)||LA28_0==STRING||LA28_0==LiteralToken34)) {
					alt28=1;
				}

				if (alt28 != 1)
					break;

				int alt27 = 2;
				if ((input.LA(1)==LiteralToken34)) {
					alt27=1;
				}
				if (alt27 == 1) {
					char_literal61=(IToken)Match(input,LiteralToken34,FollowSets.ArgsCommaFollow);
					stream_34.Add(char_literal61);
				}

				PushFollow(FollowSets.ArgsExprFollow);
				expr62 = expr();
				PopFollow();

				stream_expr.Add(expr62.Tree);
			}

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				while (stream_expr.HasNext) {
					treeAdaptor.AddChild(root_0, stream_expr.NextTree());

				}
				stream_expr.Reset();
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("expr")]
	private AstParserRuleReturnScope<CommonTree, IToken> expr() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var NUM63 = default(IToken);
		var UNIT64 = default(IToken);
		var set65 = default(IToken);
		var IDENT66 = default(IToken);
		var COLOR67 = default(IToken);
		var STRING68 = default(IToken);
		var NO_QUOTE_STRING69 = default(IToken);
		var function70 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var NUM63_tree = default(CommonTree);
		var UNIT64_tree = default(CommonTree);
		var IDENT66_tree = default(CommonTree);
		var COLOR67_tree = default(CommonTree);
		var STRING68_tree = default(CommonTree);
		var NO_QUOTE_STRING69_tree = default(CommonTree);

		try {
			int alt32=6;
			switch (input.LA(1)) {
			case NUM:
				{
					alt32=1;
				}
				break;
			case IDENT:
				{
					int LA32_2 = input.LA(2);

					if ((LA32_2==LiteralToken30)) {
						alt32=6;
					}
					else if ((LA32_2==COLOR||LA32_2==IDENT||(LA32_2>=NO_QUOTE_STRING && LA32_2<=NUM)||LA32_2==STRING||LA32_2==LiteralToken31||LA32_2==LiteralToken34||LA32_2==LiteralToken40||LA32_2==LiteralToken43||LA32_2==LiteralToken50)) {
						alt32=2;
					}
					else {
						var nvae_d32s2 =
							new NoViableAltException(Core2.ResourceKeys.ahpr(), 29, 2, input, 2);
						throw nvae_d32s2;
					}
				}
				break;
			case COLOR:
				{
					alt32=3;
				}
				break;
			case STRING:
				{
					alt32=4;
				}
				break;
			case NO_QUOTE_STRING:
				{
					alt32=5;
				}
				break;
			default:
				var nvae_d32s0 =
					new NoViableAltException(Core2.ResourceKeys.ahpr(), 29, 0, input, 1);
				throw nvae_d32s0;
			}

			switch (alt32) {
				case 1 :
				{
					root_0 = (CommonTree)treeAdaptor.Nil();

					NUM63=(IToken)Match(input,NUM,FollowSets.ExprNumFollow);
					NUM63_tree = (CommonTree)treeAdaptor.Create(NUM63);
					treeAdaptor.AddChild(root_0, NUM63_tree);

					int alt29=2;
					if ((input.LA(1)==UNIT)) {
						alt29=1;
					}
					if (alt29 == 1) {
						UNIT64=(IToken)Match(input,UNIT,FollowSets.ExprUnitFollow);
						UNIT64_tree = (CommonTree)treeAdaptor.Create(UNIT64);
						treeAdaptor.AddChild(root_0, UNIT64_tree);
					}

					int alt30=2;
					int LA30_0 = input.LA(1);

					if (((LA30_0>=LiteralToken32 && LA30_0<=LiteralToken33)||LA30_0==LiteralToken35||LA30_0==LiteralToken37)) {
						alt30=1;
					}
					if (alt30 == 1) {
						set65=input.LT(1);
						if ((input.LA(1)>=LiteralToken32 && input.LA(1)<=LiteralToken33) || input.LA(1)==LiteralToken35 || input.LA(1)==LiteralToken37) {
							input.Consume();
							treeAdaptor.AddChild(root_0, (CommonTree)treeAdaptor.Create(set65));
							state.errorRecovery = false;
						} else {
							MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
							throw mismatchedSet;
						}
					}
				}
				break;
				case 2 :
				{
					root_0 = (CommonTree)treeAdaptor.Nil();

					IDENT66=(IToken)Match(input,IDENT,FollowSets.ExprIdentFollow);
					IDENT66_tree = (CommonTree)treeAdaptor.Create(IDENT66);
					treeAdaptor.AddChild(root_0, IDENT66_tree);
				}
				break;
				case 3 :
				{
					root_0 = (CommonTree)treeAdaptor.Nil();

					COLOR67=(IToken)Match(input,COLOR,FollowSets.ExprColorFollow);
					COLOR67_tree = (CommonTree)treeAdaptor.Create(COLOR67);
					treeAdaptor.AddChild(root_0, COLOR67_tree);
				}
				break;
				case 4 :
				{
					root_0 = (CommonTree)treeAdaptor.Nil();

					STRING68=(IToken)Match(input,STRING,FollowSets.ExprStringFollow);
					STRING68_tree = (CommonTree)treeAdaptor.Create(STRING68);
					treeAdaptor.AddChild(root_0, STRING68_tree);
				}
				break;
				case 5 :
				{
					root_0 = (CommonTree)treeAdaptor.Nil();

					NO_QUOTE_STRING69=(IToken)Match(input,NO_QUOTE_STRING,FollowSets.ExprNoQuoteFollow);
					NO_QUOTE_STRING69_tree = (CommonTree)treeAdaptor.Create(NO_QUOTE_STRING69);
					treeAdaptor.AddChild(root_0, NO_QUOTE_STRING69_tree);
				}
				break;
				case 6 :
				{
					root_0 = (CommonTree)treeAdaptor.Nil();

					PushFollow(FollowSets.ExprFunctionFollow);
					function70 = function();
					PopFollow();

					treeAdaptor.AddChild(root_0, function70.Tree);
				}
				break;
			}

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	[GrammarRule("function")]
	private AstParserRuleReturnScope<CommonTree, IToken> function() {
		var retval = new AstParserRuleReturnScope<CommonTree, IToken>();
		retval.Start = input.LT(1);

		var root_0 = default(CommonTree);

		var IDENT71 = default(IToken);
		var char_literal72 = default(IToken);
		var char_literal74 = default(IToken);
		var args73 = default(AstParserRuleReturnScope<CommonTree, IToken>);

		var stream_IDENT = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahrs());
		var stream_30 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahtd());
		var stream_31 = new RewriteRuleTokenStream(treeAdaptor, Core2.ResourceKeys.ahte());
		var stream_args = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahsz());

		try {
			IDENT71=(IToken)Match(input,IDENT,FollowSets.FunctionIdentFollow);
			stream_IDENT.Add(IDENT71);

			char_literal72=(IToken)Match(input,LiteralToken30,FollowSets.FunctionParenFollow);
			stream_30.Add(char_literal72);

			int alt31=2;
			int LA31_0 = input.LA(1);

			if ((LA31_0==COLOR||LA31_0==IDENT||(LA31_0>=NO_QUOTE_STRING && LA31_0<=NUM)||LA31_0==STRING)) {
				alt31=1;
			}
			if (alt31 == 1) {
				PushFollow(FollowSets.FunctionArgsFollow);
				args73 = args();
				PopFollow();

				stream_args.Add(args73.Tree);
			}

			char_literal74=(IToken)Match(input,LiteralToken31,FollowSets.FunctionCloseFollow);
			stream_31.Add(char_literal74);

			retval.Tree = root_0;
			var stream_retval = new RewriteRuleSubtreeStream(treeAdaptor, Core2.ResourceKeys.ahrj(), retval!=null ? retval.Tree : null);

			root_0 = (CommonTree)treeAdaptor.Nil();
			{
				treeAdaptor.AddChild(root_0, stream_IDENT.NextNode());
				treeAdaptor.AddChild(root_0, stream_30.NextNode());
				while (stream_args.HasNext) {
					treeAdaptor.AddChild(root_0, stream_args.NextTree());

				}
				stream_args.Reset();
				treeAdaptor.AddChild(root_0, stream_31.NextNode());
			}

			retval.Tree = root_0;

			retval.Stop = input.LT(-1);
			retval.Tree = (CommonTree)treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		}
		catch (RecognitionException re) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = (CommonTree)treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		return retval;
	}

	internal static readonly string[] TokenNameTable = new string[] {
		Core2.ResourceKeys.ahtf(), Core2.ResourceKeys.ahtg(), Core2.ResourceKeys.ahth(), Core2.ResourceKeys.ahti(),
		Core2.ResourceKeys.ahss(), Core2.ResourceKeys.ahsw(), Core2.ResourceKeys.ahsy(), Core2.ResourceKeys.ahsk(),
		Core2.ResourceKeys.ahtj(), Core2.ResourceKeys.ahtk(), Core2.ResourceKeys.ahtl(), Core2.ResourceKeys.ahsx(),
		Core2.ResourceKeys.ahsj(), Core2.ResourceKeys.ahtm(), Core2.ResourceKeys.ahrk(), Core2.ResourceKeys.ahru(),
		Core2.ResourceKeys.ahrr(), Core2.ResourceKeys.ahtn(), Core2.ResourceKeys.ahto(), Core2.ResourceKeys.ahsd(),
		Core2.ResourceKeys.ahse(), Core2.ResourceKeys.ahta(), Core2.ResourceKeys.ahso(), Core2.ResourceKeys.ahrw(),
		Core2.ResourceKeys.ahtp(), Core2.ResourceKeys.ahtq(), Core2.ResourceKeys.ahsi(), Core2.ResourceKeys.ahtr(),
		Core2.ResourceKeys.ahts(), Core2.ResourceKeys.ahtt(), Core2.ResourceKeys.ahtu(), Core2.ResourceKeys.ahtv(),
		Core2.ResourceKeys.ahtw(), Core2.ResourceKeys.ahtx(), Core2.ResourceKeys.ahty(), Core2.ResourceKeys.ahtz(),
		Core2.ResourceKeys.ahua(), Core2.ResourceKeys.ahub(), Core2.ResourceKeys.ahuc(), Core2.ResourceKeys.ahud(),
		Core2.ResourceKeys.ahue(), Core2.ResourceKeys.ahuf(), Core2.ResourceKeys.ahug(), Core2.ResourceKeys.ahuh(),
		Core2.ResourceKeys.ahui(), Core2.ResourceKeys.ahuj(), Core2.ResourceKeys.ahuk(), Core2.ResourceKeys.ahul(),
		Core2.ResourceKeys.ahum(), Core2.ResourceKeys.ahun(), Core2.ResourceKeys.ahuo(), Core2.ResourceKeys.ahup()
	};

	#region Follow sets
	private static class FollowSets {
		public static readonly BitSet StylesheetImportFollow = new BitSet(new ulong[]{61641907511296uL});
		public static readonly BitSet StylesheetNestedFollow = new BitSet(new ulong[]{8865349378050uL});
		public static readonly BitSet StylesheetRulesetFollow = new BitSet(new ulong[]{8865349378050uL});
		public static readonly BitSet ImportFirstTokenFollow = new BitSet(new ulong[]{33554432uL});
		public static readonly BitSet ImportSecondTokenFollow = new BitSet(new ulong[]{33554432uL});
		public static readonly BitSet ImportStringFollow = new BitSet(new ulong[]{1099511627778uL});
		public static readonly BitSet ImportSemicolonFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet NestedOpenFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet NestedSelectorFollow = new BitSet(new ulong[]{281474976710656uL});
		public static readonly BitSet NestedBraceFollow = new BitSet(new ulong[]{1134695999873024uL});
		public static readonly BitSet NestedPropertiesFollow = new BitSet(new ulong[]{1134695999864832uL});
		public static readonly BitSet NestedBodyFollow = new BitSet(new ulong[]{1134695999864832uL});
		public static readonly BitSet NestedCloseFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet NestIdentFollow = new BitSet(new ulong[]{824633729026uL});
		public static readonly BitSet NestIdentRepeatFollow = new BitSet(new ulong[]{824633729026uL});
		public static readonly BitSet NestSelectorFollow = new BitSet(new ulong[]{824633720834uL});
		public static readonly BitSet RulesetSelectorsFollow = new BitSet(new ulong[]{281474976710656uL});
		public static readonly BitSet RulesetBraceFollow = new BitSet(new ulong[]{1125899906850816uL});
		public static readonly BitSet RulesetPropertiesFollow = new BitSet(new ulong[]{1125899906842624uL});
		public static readonly BitSet RulesetCloseFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet SelectorsFollow = new BitSet(new ulong[]{17179869186uL});
		public static readonly BitSet SelectorsCombinatorFollow = new BitSet(new ulong[]{69256355840uL});
		public static readonly BitSet SelectorsNextFollow = new BitSet(new ulong[]{17179869186uL});
		public static readonly BitSet SelectorFollow = new BitSet(new ulong[]{75669270700034uL});
		public static readonly BitSet SelectorOperandFollow = new BitSet(new ulong[]{75669270700034uL});
		public static readonly BitSet SelectorPseudoFollow = new BitSet(new ulong[]{71193377898498uL});
		public static readonly BitSet SelectorTailFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet SelectorOpFollow = new BitSet(new ulong[]{69256355840uL});
		public static readonly BitSet SelectorOperationFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet SelectopParentFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet SelectopPrecededFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet PropertiesFollow = new BitSet(new ulong[]{1099511627778uL});
		public static readonly BitSet PropertiesSeparatorFollow = new BitSet(new ulong[]{1099511635970uL});
		public static readonly BitSet PropertiesArgFollow = new BitSet(new ulong[]{1099511627778uL});
		public static readonly BitSet ElemIdentFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ElemDotFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet ElemDotIdentFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ElemHashFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet ElemHashIdentFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet PseudoDotFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet PseudoDotAltFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet PseudoIdentFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet PseudoDoubleFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet PseudoDoubleAltFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet PseudoFunctionFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet AttribOpenFollow = new BitSet(new ulong[]{8192uL});
		public static readonly BitSet AttribIdentFollow = new BitSet(new ulong[]{2957686278717440uL});
		public static readonly BitSet AttribRelateFollow = new BitSet(new ulong[]{33562624uL});
		public static readonly BitSet AttribStringFollow = new BitSet(new ulong[]{140737488355328uL});
		public static readonly BitSet AttribIdentValueFollow = new BitSet(new ulong[]{140737488355328uL});
		public static readonly BitSet AttribCloseFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet AttribRelateTildeFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet AttribRelateHyphenFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet AttribRelateStarFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet DeclarationIdentFollow = new BitSet(new ulong[]{274877906944uL});
		public static readonly BitSet DeclarationColonFollow = new BitSet(new ulong[]{33956096uL});
		public static readonly BitSet DeclarationArgsFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ArgsFollow = new BitSet(new ulong[]{17213825282uL});
		public static readonly BitSet ArgsCommaFollow = new BitSet(new ulong[]{33956096uL});
		public static readonly BitSet ArgsExprFollow = new BitSet(new ulong[]{17213825282uL});
		public static readonly BitSet ExprNumFollow = new BitSet(new ulong[]{184817811458uL});
		public static readonly BitSet ExprUnitFollow = new BitSet(new ulong[]{184683593730uL});
		public static readonly BitSet ExprIdentFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ExprColorFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ExprStringFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ExprNoQuoteFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet ExprFunctionFollow = new BitSet(new ulong[]{2uL});
		public static readonly BitSet FunctionIdentFollow = new BitSet(new ulong[]{1073741824uL});
		public static readonly BitSet FunctionParenFollow = new BitSet(new ulong[]{2181439744uL});
		public static readonly BitSet FunctionArgsFollow = new BitSet(new ulong[]{2147483648uL});
		public static readonly BitSet FunctionCloseFollow = new BitSet(new ulong[]{2uL});
	}
	#endregion

}
