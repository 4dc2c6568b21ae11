/*
 * Parses the script language's loop statements (do-while, while, and for/foreach) with the ANTLR 3
 * runtime, building both a syntax tree through the tree adaptor and a semantic statement object
 * for each loop. ParseIterationStatement dispatches on the next token to ParseDoStatement,
 * ParseWhileStatement or ParseForStatement. The for path descends into ParseForControl, which
 * picks ParseForControlVar or one of two other control forms and hands a loop object back up so
 * the body can be attached to it. Each rule records its start token, returns early on memoized
 * work during backtracking, matches tokens and sub-rules between PushFollow and PopFollow, then
 * sets its stop token and finishes the tree; the do, while and for rules also attach source
 * locations. While state.backtracking is positive the rules only test whether the input fits: they
 * build no trees or statements and signal failure through state.failed instead of throwing.
 */
using Antlr.Runtime;

public partial class ZmScriptParser : Antlr.Runtime.Parser
{
	// $ANTLR start "iterationStatement"
	// iterationStatement returns [ZmScript.Expressions.Statement statement] : ( doStatement | whileStatement | forStatement );
	[GrammarRuleAttribute("iterationStatement")]
	private ZmScriptParser.ForBodyScope ParseIterationStatement()
	{
		// The result scope carries the Start and Stop tokens, the finished tree, and ForBody, the
		// semantic statement taken from whichever loop form matches.
		ZmScriptParser.ForBodyScope retval = new ZmScriptParser.ForBodyScope( this );
		retval.Start = input.LT(1);
		// The start index is the key under which the outcome of this rule, index 47, is memoized
		// when parsing speculatively.
		int iterationStatement_StartIndex = input.Index;
		object root_0 = null;

		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> doStatement56 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> whileStatement57 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forStatement58 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);


		    try 
	    	{
	    // While backtracking, if this rule was already tried at this input position, the runtime
	    // reuses the recorded outcome, skipping ahead on success or marking failure, so
	    // speculation never reparses the same tokens twice.
	    if ( ( state.backtracking > 0 ) && AlreadyParsedRule( input, 47 ) ) 
	    {
	    	return retval; 
	    }

			// ( doStatement | whileStatement | forStatement )
			int alt11 = 3;
			try 
		    {
			// One token of lookahead is enough here: DO selects the do-while form, WHILE the while
			// form, and FOR and FOREACH both go to the for rule, which makes the finer split
			// itself.
			switch ( input.LA( 1 ) ) 
			{
			case DO:
				{
				alt11 = 1;
				}
				break;
			case WHILE:
				{
				alt11 = 2;
				}
				break;
			case FOR:
			case FOREACH:
				{
				alt11 = 3;
				}
				break;
		    	default:
		    	    // While speculating, an unexpected token only flags failure so the caller can
		    	    // try another alternative; in a real parse it becomes a NoViableAltException,
		    	    // which the catch block below reports and recovers from.
		    	    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
		    	    NoViableAltException nvae_d11s0 =
		    	        new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 54, 0, input, 1);

		    	    throw nvae_d11s0;
			}

		    }
			finally 
			{
			}
			
			switch (alt11) 
			{
				case 1 :
					// doStatement
					{
					// Each alternative starts from a nil root so the sub-rule's tree can be added
					// as a child and later collapsed by RulePostProcessing.
					root_0 = treeAdaptor.Nil();

					// The follow set is pushed before the call so that error recovery inside the
					// sub-rule knows which tokens may come after it; every PushFollow must be
					// matched by a PopFollow.
					PushFollow(FollowSets.FollowSet186);
					doStatement56 = ParseDoStatement();
					PopFollow();
					// A failed speculative parse returns at once; the finally block still runs and
					// memoizes the failure for this start index.
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, doStatement56.Tree);
					if ( state.backtracking == 0 )
					{
					  // Semantic results are read only when not backtracking, because the
					  // sub-rules leave them unset during speculation.
					  retval.ForBody =  ((ZmScriptParser.BlockScope)doStatement56).Block ;
					}

					}
					break;
				case 2 :
					// whileStatement
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet187);
					whileStatement57 = ParseWhileStatement();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, whileStatement57.Tree);
					if ( state.backtracking == 0 )
					{
					  retval.ForBody =  ((ZmScriptParser.EmptyStatementScope)whileStatement57).EmptyStatement ;
					}

					}
					break;
				case 3 :
					// forStatement
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet188);
					forStatement58 = ParseForStatement();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forStatement58.Tree);
					if ( state.backtracking == 0 )
					{
					  // The for rule yields its loop through TypeSpec, which is cast to the common
					  // Statement type before being stored in ForBody.
					  retval.ForBody =  (DallaRen.Expressions.Statement)((ZmScriptParser.ForStatementResult)forStatement58).TypeSpec ;
					}

					}
					break;

			}
			// LT(-1) is the last token consumed, so Start through Stop spans exactly the tokens
			// this rule matched.
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries( retval.Tree, retval.Start, retval.Stop);}
	    }
	    catch (RecognitionException re) 
	    {
	        // On a real syntax error the error is reported, Recover consumes tokens to
	        // resynchronise, and an error node covering the consumed span replaces the tree so
	        // parsing can continue.
	        ReportError(re);
	        Recover(input,re);
	    	retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
	    }
	    finally 
    	{
	        // Memoization happens only while backtracking and runs even after an early return, so
	        // both successes and failures at this start index are recorded.
	        if ( state.backtracking > 0 )
	        {
	            Memoize(input, 47, iterationStatement_StartIndex); 
	        }
        }
        return retval;
	}
	// $ANTLR end "iterationStatement"

	// $ANTLR start "doStatement"
	// doStatement returns [ZmScript.Expressions.DoWhileStatement statement] : DO block[false] WHILE LPAREN expression RPAREN semic ;
	[GrammarRuleAttribute("doStatement")]
	private ZmScriptParser.BlockScope ParseDoStatement()
	{
		// BlockScope.Block receives the DoWhileStatement, built only after the whole do, body,
		// while, parenthesised condition and terminator sequence has matched.
		ZmScriptParser.BlockScope retval = new ZmScriptParser.BlockScope( this );
		retval.Start = input.LT(1);
		int doStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken DO59 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken WHILE61 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken LPAREN62 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken RPAREN64 = default(Antlr.Runtime.IToken);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block60 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression63 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block65 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

		object DO59_tree=null;
		object WHILE61_tree=null;
		object LPAREN62_tree=null;
		object RPAREN64_tree=null;

		    try 
	    	{
	    if ( ( state.backtracking > 0 ) && AlreadyParsedRule( input, 48 ) ) 
	    {
	    	return retval; 
	    }

			// DO block[false] WHILE LPAREN expression RPAREN semic
			{
			// Every token here, including the keywords and parentheses, is added as a flat child
			// of a nil root, unlike the while and for rules, which make their keyword the root and
			// leave the parentheses out.
			root_0 = treeAdaptor.Nil();

			// Match consumes the expected token; when speculating, a mismatch sets state.failed
			// rather than throwing, which is why each match is followed by a check.
			DO59=(Antlr.Runtime.IToken)Match(input,DO,FollowSets.FollowSet189); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{
			DO59_tree = treeAdaptor.Create(DO59);
			treeAdaptor.AddChild(root_0, DO59_tree);
			}
			PushFollow(FollowSets.FollowSet190);
			// The loop body is parsed by the general statement rule, so any statement form the
			// rule accepts can serve as the body.
			block60 = ParseStatement();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, block60.Tree);
			WHILE61=(Antlr.Runtime.IToken)Match(input,WHILE,FollowSets.FollowSet191); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{
			WHILE61_tree = treeAdaptor.Create(WHILE61);
			treeAdaptor.AddChild(root_0, WHILE61_tree);
			}
			LPAREN62=(Antlr.Runtime.IToken)Match(input,LPAREN,FollowSets.FollowSet192); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{
			LPAREN62_tree = treeAdaptor.Create(LPAREN62);
			treeAdaptor.AddChild(root_0, LPAREN62_tree);
			}
			PushFollow(FollowSets.FollowSet193);
			expression63 = ParseExpression2();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression63.Tree);
			RPAREN64=(Antlr.Runtime.IToken)Match(input,RPAREN,FollowSets.FollowSet194); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{
			RPAREN64_tree = treeAdaptor.Create(RPAREN64);
			treeAdaptor.AddChild(root_0, RPAREN64_tree);
			}
			PushFollow(FollowSets.FollowSet195);
			// The trailing terminator is parsed by ParseSemic, and its tree is added like the
			// other parts even though nothing semantic is taken from it.
			block65 = ParseSemic();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, block65.Tree);
			if ( state.backtracking == 0 )
			{
			// The constructor receives the condition first and the body second, each read from its
			// sub-rule scope and passed as null when that scope is null.
			retval.Block =  new DallaRen.Expressions.DoWhileStatement(expression63 != null ? ((ZmScriptParser.ExpressionResult2)expression63).UpdateExpression : null, block60 != null ? ((ZmScriptParser.StatementResult)block60).BodyStatement : null) ;
			}


			}

			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries( retval.Tree, retval.Start, retval.Stop);}
			if ( state.backtracking == 0 )
			{
			  // Location is attached only after Stop is set, so it spans from the DO keyword
			  // through the terminator.
			  SetStatementLocation( retval.Block, retval.Start, retval.Stop );
			}

	    }
	    catch (RecognitionException re) 
	    {
	        ReportError(re);
	        Recover(input,re);
	    	retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
	    }
	    finally 
    	{
	        if ( state.backtracking > 0 )
	        {
	            Memoize(input, 48, doStatement_StartIndex); 
	        }
        }
        return retval;
	}
	// $ANTLR end "doStatement"

	// $ANTLR start "whileStatement"
	// whileStatement returns [ZmScript.Expressions.WhileStatement statement] : WHILE LPAREN expression RPAREN block[false] ;
	[GrammarRuleAttribute("whileStatement")]
	private ZmScriptParser.EmptyStatementScope ParseWhileStatement()
	{
		// EmptyStatementScope.EmptyStatement receives the WhileStatement for the keyword, the
		// parenthesised condition and the body.
		ZmScriptParser.EmptyStatementScope retval = new ZmScriptParser.EmptyStatementScope( this );
		retval.Start = input.LT(1);
		int whileStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken WHILE66 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken LPAREN67 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken RPAREN69 = default(Antlr.Runtime.IToken);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression68 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block70 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

		object WHILE66_tree=null;

		    try 
	    	{
	    if ( ( state.backtracking > 0 ) && AlreadyParsedRule( input, 49 ) ) 
	    {
	    	return retval; 
	    }

			// WHILE LPAREN expression RPAREN block[false]
			{
			root_0 = treeAdaptor.Nil();

			WHILE66=(Antlr.Runtime.IToken)Match(input,WHILE,FollowSets.FollowSet196); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{
			WHILE66_tree = treeAdaptor.Create(WHILE66);
			// BecomeRoot makes the WHILE token the root of this rule's subtree, so the condition
			// and body trees added next become its children.
			root_0 = treeAdaptor.BecomeRoot(WHILE66_tree, root_0);
			}

			// The parentheses are matched and consumed but never added to the tree.
			LPAREN67=(Antlr.Runtime.IToken)Match(input,LPAREN,FollowSets.FollowSet197); if (state.failed) return retval;
			PushFollow(FollowSets.FollowSet198);
			expression68 = ParseExpression2();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression68.Tree);
			RPAREN69=(Antlr.Runtime.IToken)Match(input,RPAREN,FollowSets.FollowSet199); if (state.failed) return retval;
			PushFollow(FollowSets.FollowSet200);
			block70 = ParseStatement();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, block70.Tree);
			if ( state.backtracking == 0 )
			{
			// As in the do rule, the condition comes from UpdateExpression and the body from
			// BodyStatement, with null passed for a missing scope.
			retval.EmptyStatement =  new DallaRen.Expressions.WhileStatement(expression68 != null ? ((ZmScriptParser.ExpressionResult2)expression68).UpdateExpression : null, block70 != null ? ((ZmScriptParser.StatementResult)block70).BodyStatement : null) ;
			}

			}

			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries( retval.Tree, retval.Start, retval.Stop);}
			if ( state.backtracking == 0 )
			{
			  // The recorded location spans from WHILE through the last token of the body.
			  SetStatementLocation( retval.EmptyStatement, retval.Start, retval.Stop );
			}

	    }
	    catch (RecognitionException re) 
	    {
	        ReportError(re);
	        Recover(input,re);
	    	retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
	    }
	    finally 
    	{
	        if ( state.backtracking > 0 )
	        {
	            Memoize(input, 49, whileStatement_StartIndex); 
	        }
        }
        return retval;
	}
	// $ANTLR end "whileStatement"

	// $ANTLR start "forStatement"
	// forStatement returns [ZmScript.Expressions.ForElementOperator statement] : ( FOR | FOREACH ) LPAREN forControl RPAREN block[false] ;
	[GrammarRuleAttribute("forStatement")]
	private ZmScriptParser.ForStatementResult ParseForStatement()
	{
		// ForStatementResult.TypeSpec holds the loop object produced by the control part; the body
		// is later stored on that same object.
		ZmScriptParser.ForStatementResult retval = new ZmScriptParser.ForStatementResult( this );
		retval.Start = input.LT(1);
		int forStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken FOR71 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken LPAREN72 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken RPAREN74 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken FOREACH76 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken LPAREN77 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken RPAREN79 = default(Antlr.Runtime.IToken);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forControl73 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block75 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forControl78 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block80 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

		object FOR71_tree=null;
		object FOREACH76_tree=null;

		    try 
	    	{
	    if ( ( state.backtracking > 0 ) && AlreadyParsedRule( input, 50 ) ) 
	    {
	    	return retval; 
	    }

			// ( FOR | FOREACH )
			int alt12 = 2;
			// FOR and FOREACH lead to two alternatives that differ only in the keyword; both share
			// the same follow sets after the keyword and the same control and body rules.
			int LA12_0 = input.LA(1);
			if ( (LA12_0 == FOR) )
			{
				alt12 = 1;
			}
			else if ( (LA12_0 == FOREACH) )
			{
				alt12 = 2;
			}
			else 
			{
				if ( state.backtracking > 0 ) {state.failed = true; return retval;}
				NoViableAltException nvae_d12s0 =
					new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 55, 0, input, 1);

				throw nvae_d12s0;
			}
			switch (alt12) 
			{
				case 1 :
					// FOR LPAREN forControl RPAREN block[false]
					{
					root_0 = treeAdaptor.Nil();

					FOR71=(Antlr.Runtime.IToken)Match(input,FOR,FollowSets.FollowSet201); if (state.failed) return retval;
					if ( state.backtracking == 0 )
					{
					FOR71_tree = treeAdaptor.Create(FOR71);
					// The keyword becomes the subtree root, and the parentheses, like those in the
					// while rule, stay out of the tree.
					root_0 = treeAdaptor.BecomeRoot(FOR71_tree, root_0);
					}

					LPAREN72=(Antlr.Runtime.IToken)Match(input,LPAREN,FollowSets.FollowSet203); if (state.failed) return retval;
					PushFollow(FollowSets.FollowSet204);
					forControl73 = ParseForControl();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forControl73.Tree);
					if ( state.backtracking == 0 )
					{
					  // TypeSpec is taken from the control part before the body is parsed, so the
					  // body can be stored on that object afterwards.
					  retval.TypeSpec =  ((ZmScriptParser.ForControlResult)forControl73).TypeArg ;
					}
					RPAREN74=(Antlr.Runtime.IToken)Match(input,RPAREN,FollowSets.FollowSet205); if (state.failed) return retval;
					PushFollow(FollowSets.FollowSet206);
					block75 = ParseStatement();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, block75.Tree);
					if ( state.backtracking == 0 )
					{
					  // The body goes onto the loop object chosen by the control part, so whether
					  // a counting loop or an element loop is built depends on the control syntax,
					  // not on which keyword was used.
					  retval.TypeSpec.Statement = ((ZmScriptParser.StatementResult)block75).BodyStatement ;
					}

					}
					break;
				case 2 :
					// FOREACH LPAREN forControl RPAREN block[false]
					{
					root_0 = treeAdaptor.Nil();

					FOREACH76=(Antlr.Runtime.IToken)Match(input,FOREACH,FollowSets.FollowSet202); if (state.failed) return retval;
					if ( state.backtracking == 0 )
					{
					FOREACH76_tree = treeAdaptor.Create(FOREACH76);
					root_0 = treeAdaptor.BecomeRoot(FOREACH76_tree, root_0);
					}

					LPAREN77=(Antlr.Runtime.IToken)Match(input,LPAREN,FollowSets.FollowSet203); if (state.failed) return retval;
					PushFollow(FollowSets.FollowSet204);
					forControl78 = ParseForControl();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forControl78.Tree);
					if ( state.backtracking == 0 )
					{
					  retval.TypeSpec =  ((ZmScriptParser.ForControlResult)forControl78).TypeArg ;
					}
					RPAREN79=(Antlr.Runtime.IToken)Match(input,RPAREN,FollowSets.FollowSet205); if (state.failed) return retval;
					PushFollow(FollowSets.FollowSet206);
					block80 = ParseStatement();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, block80.Tree);
					if ( state.backtracking == 0 )
					{
					  retval.TypeSpec.Statement = ((ZmScriptParser.StatementResult)block80).BodyStatement ;
					}

					}
					break;

			}
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries( retval.Tree, retval.Start, retval.Stop);}
			if ( state.backtracking == 0 )
			{
			  // TypeSpec is cast to Statement so the location covering keyword through body is
			  // recorded on the loop object itself.
			  SetStatementLocation( (DallaRen.Expressions.Statement)retval.TypeSpec, retval.Start, retval.Stop );
			}

	    }
	    catch (RecognitionException re) 
	    {
	        ReportError(re);
	        Recover(input,re);
	    	retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
	    }
	    finally 
    	{
	        if ( state.backtracking > 0 )
	        {
	            Memoize(input, 50, forStatement_StartIndex); 
	        }
        }
        return retval;
	}
	// $ANTLR end "forStatement"

	// $ANTLR start "forControl"
	// forControl returns [ZmScript.Expressions.ForElementOperator for] : ( forControlVar | forInitByEqual | forControlExpressions );
	[GrammarRuleAttribute("forControl")]
	private ZmScriptParser.ForControlResult ParseForControl()
	{
		// ForControlResult.TypeArg receives the loop object from whichever of the three control
		// forms matches.
		ZmScriptParser.ForControlResult retval = new ZmScriptParser.ForControlResult( this );
		retval.Start = input.LT(1);
		int forControl_StartIndex = input.Index;
		object root_0 = null;

		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forControlVar81 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forInitByEqual82 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forControlExpressions83 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);


		    try 
	    	{
	    if ( ( state.backtracking > 0 ) && AlreadyParsedRule( input, 51 ) ) 
	    {
	    	return retval; 
	    }

			// ( forControlVar | forInitByEqual | forControlExpressions )
			int alt13 = 3;
			int LA13_0 = input.LA(1);
			// Token type 84 can start either of the first two forms, so the choice is made by
			// speculative parses: Speculate(BreakSection) is tried first and selects the first
			// form, then Speculate(ContinueSection) selects the second.
			if ( (LA13_0 == 84) )
			{
				int LA13_1 = input.LA(2);
				if ( (Speculate(BreakSection)) )
				{
					alt13 = 1;
				}
				else if ( (Speculate(ContinueSection)) )
				{
					alt13 = 2;
				}
				else 
				{
					// If neither speculation succeeds, failure is flagged while backtracking;
					// otherwise a NoViableAltException at lookahead depth 2 is thrown.
					if ( state.backtracking > 0 ) {state.failed = true; return retval;}
					NoViableAltException nvae_d13s1 =
						new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 56, 1, input, 2);

					throw nvae_d13s1;
				}
			}
			else if ( (LA13_0 == 14 || LA13_0 == 19 || LA13_0 == 25 || LA13_0 == 41 || LA13_0 == 61 || LA13_0 == 80 || LA13_0 == 94 || LA13_0 == 144) )
			{
				// These token types select the first form directly, without speculation.
				alt13 = 1;
			}
			else if ( (LA13_0 == 5 || LA13_0 == 34 || LA13_0 == 45 || LA13_0 == 57 || LA13_0 == 66 || LA13_0 == 72 || LA13_0 == 77 || LA13_0 == 82 || LA13_0 == 91 || LA13_0 == LPAREN || LA13_0 == LT || (LA13_0 >= NEW && LA13_0 <= NOT) || LA13_0 == 115 || LA13_0 == 122 || LA13_0 == 139 || LA13_0 == 152 || LA13_0 == 158 || LA13_0 == 160 || LA13_0 == 164 || LA13_0 == 166 || LA13_0 == VOID) )
			{
				// These token types select the second form, parsed by ForControlExpression.
				alt13 = 2;
			}
			else if ( (LA13_0 == SEMIC) )
			{
				// A leading semicolon selects the third form, parsed by ForControlSemic.
				alt13 = 3;
			}
			else 
			{
				if ( state.backtracking > 0 ) {state.failed = true; return retval;}
				NoViableAltException nvae_d13s0 =
					new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 56, 0, input, 1);

				throw nvae_d13s0;
			}
			switch (alt13) 
			{
				case 1 :
					// forControlVar
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet207);
					forControlVar81 = ParseForControlVar();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forControlVar81.Tree);
					if ( state.backtracking == 0 )
					{
					  retval.TypeArg =  ((ZmScriptParser.ForControlVarResult)forControlVar81).Parameters ;
					}

					}
					break;
				case 2 :
					// forInitByEqual
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet208);
					forInitByEqual82 = ForControlExpression();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forInitByEqual82.Tree);
					if ( state.backtracking == 0 )
					{
					  // Each alternative exposes its loop object under a different property name,
					  // and all of them are stored in the same TypeArg.
					  retval.TypeArg =  ((ZmScriptParser.ForControlExpressionScope)forInitByEqual82).Modifiers ;
					}

					}
					break;
				case 3 :
					// forControlExpressions
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet209);
					forControlExpressions83 = ForControlSemic();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forControlExpressions83.Tree);
					if ( state.backtracking == 0 )
					{
					  retval.TypeArg =  ((ZmScriptParser.ArrayScope)forControlExpressions83).ForControl ;
					}

					}
					break;

			}
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries( retval.Tree, retval.Start, retval.Stop);}
	    }
	    catch (RecognitionException re) 
	    {
	        ReportError(re);
	        Recover(input,re);
	    	retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
	    }
	    finally 
    	{
	        if ( state.backtracking > 0 )
	        {
	            Memoize(input, 51, forControl_StartIndex); 
	        }
        }
        return retval;
	}
	// $ANTLR end "forControl"

	// $ANTLR start "forControlVar"
	// forControlVar returns [ZmScript.Expressions.ForElementOperator forStatement] : type forInit ( ( COLON | IN ) expression | ( COMMA forInit )* SEMIC ( expression )? SEMIC ( expression )? ) ;
	[GrammarRuleAttribute("forControlVar")]
	private ZmScriptParser.ForControlVarResult ParseForControlVar()
	{
		// Parameters receives either the counting loop or the element loop, depending on the token
		// that follows the first initialiser.
		ZmScriptParser.ForControlVarResult retval = new ZmScriptParser.ForControlVarResult( this );
		retval.Start = input.LT(1);
		int forControlVar_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken set85 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken COMMA87 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken SEMIC88 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken SEMIC90 = default(Antlr.Runtime.IToken);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forVariableDefinition84 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forInitialisation = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression86 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> forInitialisation89 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression91 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression92 = default(AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

		object COMMA87_tree=null;
		object SEMIC88_tree=null;
		object SEMIC90_tree=null;

		// Both possible loop objects and a comma list are created up front because the form is
		// known only after the type and first initialiser are parsed; the object not chosen is
		// left unused.
		DallaRen.Expressions.ForStatement forStatement =  new DallaRen.Expressions.ForStatement();
		DallaRen.Expressions.ForEachInStatement forEachInStatement =  new DallaRen.Expressions.ForEachInStatement();
		DallaRen.Expressions.CommaOperatorStatement commaOperatorStatement =  new DallaRen.Expressions.CommaOperatorStatement();

		    try 
	    	{
	    if ( ( state.backtracking > 0 ) && AlreadyParsedRule( input, 52 ) )
	    	{
	    		return retval;
	    	}

			// type forInit ( ( COLON | IN ) expression | ( COMMA forInit )* SEMIC ( expression )? SEMIC ( expression )? )
			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet210);
			forVariableDefinition84 = ParseType();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forVariableDefinition84.Tree);
			if ( state.backtracking == 0 )
			{
			  // The declared type is kept on the element-loop object and read back from it for
			  // every initialiser, including those after commas.
			  forEachInStatement.SetVariableType( ( (ZmScriptParser.TypeResult)forVariableDefinition84 ).VariableType );
			}
			PushFollow(FollowSets.FollowSet211);
			forInitialisation = ParseForInit();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forInitialisation.Tree);
			if ( state.backtracking == 0 )
			{
				// The first initialiser is stored on both loop objects because either may be
				// returned; it then gets SetDeclared(false) and the leading type as its declared
				// type.
				forEachInStatement.InitialisationStatement = forStatement.InitialisationStatement = ((ZmScriptParser.ForInitResult)forInitialisation).InitStatement ;
			  	((ZmScriptParser.ForInitResult)forInitialisation).InitStatement.SetDeclared(false);
				((ZmScriptParser.ForInitResult)forInitialisation).InitStatement.SetDeclaredType(forEachInStatement.GetVariableType());
			}
			// ( ( COLON | IN ) expression | ( COMMA forInit )* SEMIC ( expression )? SEMIC ( expression )? )
			int alt18 = 2;
			int LA18_0 = input.LA(1);
			// After the first initialiser, COLON or IN selects the element form and COMMA or SEMIC
			// selects the counting form, so one token decides.
			if ( (LA18_0 == COLON || LA18_0 == IN) )
			{
				alt18 = 1;
			}
			else if ( (LA18_0 == COMMA || LA18_0 == SEMIC) )
			{
				alt18 = 2;
			}
			else 
			{
				if ( state.backtracking > 0 ) {state.failed = true; return retval;}
				NoViableAltException nvae_d18s0 =
					new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 60, 0, input, 1);

				throw nvae_d18s0;
			}
			switch (alt18) 
			{
				case 1 :
					// ( COLON | IN ) expression
					{
					// COLON and IN are matched as a set: whichever is present is consumed and
					// added to the tree, and the error-recovery and failure flags are cleared.
					set85 = input.LT(1);
					if ( input.LA(1) == COLON || input.LA(1) == IN ) 
					{
					    input.Consume();
					    if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, treeAdaptor.Create(set85));
					    state.errorRecovery = false;state.failed = false;
					}
					else 
					{
						if ( state.backtracking > 0 ) {state.failed = true; return retval;}
						MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
						throw mismatchedSet;
					}
					PushFollow(FollowSets.FollowSet213);
					expression86 = ParseExpression2();
					PopFollow();
					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression86.Tree);
					if ( state.backtracking == 0 )
					{
					   // Parameters is pointed at the element loop, and the collection expression
					   // is stored on it, or null when the expression scope is null.
					   retval.Parameters =  forEachInStatement;
					  forEachInStatement.SetCollection( expression86 != null ? ((ZmScriptParser.ExpressionResult2)expression86).UpdateExpression : null );
					}

					}
					break;
				case 2 :
					// ( COMMA forInit )* SEMIC ( expression )? SEMIC ( expression )?
					{
					// ( COMMA forInit )*
					try 
					{
						// Each pass consumes one comma and initialiser pair; the loop stops at the
						// first token that is not a comma, so zero pairs is allowed.
						while ( true )
						{
							int alt14 = 2;
							int LA14_0 = input.LA(1);
							if ( (LA14_0 == COMMA) )
							{
								alt14 = 1;
							}

							if ( alt14 != 1 )
							{
								break;
							}

							// COMMA forInit
							COMMA87=(Antlr.Runtime.IToken)Match(input,COMMA,FollowSets.FollowSet214); if (state.failed) return retval;
							if ( state.backtracking == 0 )
							{
							COMMA87_tree = treeAdaptor.Create(COMMA87);
							treeAdaptor.AddChild(root_0, COMMA87_tree);
							}
							if ( state.backtracking == 0 )
							{
							   // the leading variable is created after the comma has been seen
							  			if ( commaOperatorStatement.GetStatements().Count == 0 )
							  			{
							  			   // Only at the first comma, while the list is still
							  			   // empty, do both loops switch their initialisation to
							  			   // the comma list and the first initialiser move into
							  			   // it; for "int i = 0, j = 1" i = 0 goes in here and j =
							  			   // 1 below, and a third comma finds Count 2 and skips
							  			   // this.
							  			   forEachInStatement.InitialisationStatement = forStatement.InitialisationStatement = commaOperatorStatement;
							  		    	   commaOperatorStatement.GetStatements().Add(((ForInitResult)forInitialisation).InitStatement);
							  			}
							}
							PushFollow(FollowSets.FollowSet215);
							forInitialisation89 = ParseForInit();
							PopFollow();
							if (state.failed) return retval;
							if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, forInitialisation89.Tree);
							if ( state.backtracking == 0 )
							{
							  	((ZmScriptParser.ForInitResult)forInitialisation89).InitStatement.SetDeclared(false);
							     ((ZmScriptParser.ForInitResult)forInitialisation89).InitStatement.SetDeclaredType(forEachInStatement.GetVariableType());
							     // Each later initialiser gets the same SetDeclared and type
							     // treatment as the first and is appended, so the list keeps
							     // source order.
							     commaOperatorStatement.GetStatements().Add(((ForInitResult)forInitialisation89).InitStatement);
							}
						}

					}
					finally 
					{
					}

					// This first semicolon is required whether or not any commas appeared.
					SEMIC88=(Antlr.Runtime.IToken)Match(input,SEMIC,FollowSets.FollowSet216); if (state.failed) return retval;
					if ( state.backtracking == 0 )
					{
					SEMIC88_tree = treeAdaptor.Create(SEMIC88);
					treeAdaptor.AddChild(root_0, SEMIC88_tree);
					}
					// ( expression )?
					int alt15 = 2;
					try 
					{
						int LA15_0 = input.LA(1);
						// The condition is optional: it is parsed only when the next token can
						// start an expression, so an immediate semicolon leaves it unset.
						if ( (LA15_0 == 5 || LA15_0 == 34 || LA15_0 == 45 || LA15_0 == 57 || LA15_0 == 66 || LA15_0 == 72 || LA15_0 == 77 || LA15_0 == 82 || LA15_0 == 84 || LA15_0 == 91 || LA15_0 == LPAREN || LA15_0 == LT || (LA15_0 >= NEW && LA15_0 <= NOT) || LA15_0 == 115 || LA15_0 == 122 || LA15_0 == 139 || LA15_0 == 152 || LA15_0 == 158 || LA15_0 == 160 || LA15_0 == 164 || LA15_0 == 166 || LA15_0 == VOID) )
						{
							alt15 = 1;
						}
					}
					finally 
					{
					}
					switch (alt15) 
					{
						case 1 :
							// expression
							{
							PushFollow(FollowSets.FollowSet217);
							expression91 = ParseExpression2();
							PopFollow();
							if (state.failed) return retval;
							if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression91.Tree);
							if ( state.backtracking == 0 )
							{
							  // The condition is stored only on the counting loop, which is the
							  // object this branch returns.
							  forStatement.SetCondition(expression91 != null ? ((ZmScriptParser.ExpressionResult2)expression91).UpdateExpression : null);
							}

							}
							break;

					}

					SEMIC90=(Antlr.Runtime.IToken)Match(input,SEMIC,FollowSets.FollowSet218); if (state.failed) return retval;
					if ( state.backtracking == 0 )
					{
					SEMIC90_tree = treeAdaptor.Create(SEMIC90);
					treeAdaptor.AddChild(root_0, SEMIC90_tree);
					}
					// ( expression )?
					int alt16 = 2;
					try 
					{
						int LA16_0 = input.LA(1);
						// The increment is optional in the same way; when it is absent, the next
						// token is left for the calling for rule, which expects the closing
						// parenthesis.
						if ( (LA16_0 == 5 || LA16_0 == 34 || LA16_0 == 45 || LA16_0 == 57 || LA16_0 == 66 || LA16_0 == 72 || LA16_0 == 77 || LA16_0 == 82 || LA16_0 == 84 || LA16_0 == 91 || LA16_0 == LPAREN || LA16_0 == LT || (LA16_0 >= NEW && LA16_0 <= NOT) || LA16_0 == 115 || LA16_0 == 122 || LA16_0 == 139 || LA16_0 == 152 || LA16_0 == 158 || LA16_0 == 160 || LA16_0 == 164 || LA16_0 == 166 || LA16_0 == VOID) )
						{
							alt16 = 1;
						}
					}
					finally 
					{
					}
					switch (alt16) 
					{
						case 1 :
							// expression
							{
							PushFollow(FollowSets.FollowSet219);
							expression92 = ParseExpression2();
							PopFollow();
							if (state.failed) return retval;
							if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression92.Tree);
							if ( state.backtracking == 0 )
							{
							   // The increment, like the condition, goes only onto the counting
							   // loop.
							   forStatement.SetIncrement( expression92 != null ? ((ZmScriptParser.ExpressionResult2)expression92).UpdateExpression : null );
							}

							}
							break;

					}

					if ( state.backtracking == 0 )
					{
					   // The counting loop is returned even when condition and increment are both
					   // missing, as with "int i = 0; ;".
					   retval.Parameters =  forStatement;
					}

					}
					break;

			}

			}

			// Stop marks the last consumed token, which is the second semicolon or the end of the
			// increment in the counting form, or the end of the collection expression in the
			// element form.
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries( retval.Tree, retval.Start, retval.Stop);}
	    }
	    catch (RecognitionException re) 
	    {
	        ReportError(re);
	        Recover(input,re);
	    	retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
	    }
	    finally 
    	{
	        if ( state.backtracking > 0 )
	        {
	            // Memoization under rule index 52 records the outcome of this rule, including its
	            // inner choice of form, for any later speculative attempt at the same start index.
	            Memoize(input, 52, forControlVar_StartIndex); 
	        }
        }
        return retval;
	}
	// $ANTLR end "forControlVar"
}
