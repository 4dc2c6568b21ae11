using System;
using Antlr.Runtime;

public partial class ZmScriptParser : Parser {

	[GrammarRule("forControlExpression")]
	private ZmScriptParser.ForControlExpressionScope ForControlExpression()
	{
		ZmScriptParser.ForControlExpressionScope retval = new ZmScriptParser.ForControlExpressionScope(this);
		retval.Start = input.LT(1);
		int forControlExpression_StartIndex = input.Index;
		object root_0 = null;

		IToken semi = null;
		IToken semi2 = null;
		AstParserRuleReturnScope<object, IToken> init = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> e = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> es = default(AstParserRuleReturnScope<object, IToken>);

		object semi_tree=null;
		object semi2_tree=null;

		DallaRen.Expressions.ForStatement forStatement = new DallaRen.Expressions.ForStatement();
		DallaRen.Expressions.ForEachInStatement forEachInStatement = new DallaRen.Expressions.ForEachInStatement();
		object[] informations = new object [1];
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 53)) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet220);
			init = ParseExpression2();
			PopFollow();

			if (state.failed) return retval;

			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, init.Tree);

			if (state.backtracking == 0)
			{
			  forEachInStatement.InitialisationStatement = forStatement.InitialisationStatement  = ((ExpressionResult2)init).UpdateExpression;
			}
			int alt71 = 2;
			int LA71_0 = input.LA(1);

			if ((LA71_0 == IN || LA71_0 == COLON))
			{
				alt71 = 1;
			}
			else if ((LA71_0 == SEMIC))
			{
				alt71 = 2;
			}
			else 
			{
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException noViableAlt = new NoViableAltException("", 63, 0, input, 1);
				throw noViableAlt;
			}
			switch (alt71) 
			{
			case 1 :
				{
				if (!IsForInLookahead(((ExpressionResult2)init).UpdateExpression, informations))
				{
				    if (state.backtracking > 0) {state.failed = true; return retval;}
				    throw new FailedPredicateException(input, "forControlExpression", " IsForOrForEachIn.IndexOf(';') < 0");
				}
				IToken set70 = input.LT(1);
				if (input.LA(1) == IN || input.LA(1) == COLON) 
				{
				    input.Consume();
				    if (state.backtracking == 0) treeAdaptor.AddChild(root_0, treeAdaptor.Create(set70));
				    state.errorRecovery = false;
				    state.failed = false;
				}
				else 
				{
				    if (state.backtracking > 0) {state.failed = true; return retval;}
				    MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
				    throw mismatchedSet;
				}

				PushFollow(FollowSets.FollowSet222);
				e = ParseExpression2();
				PopFollow();

				if (state.failed) return retval;

				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, e.Tree);

				if (state.backtracking == 0)
				{
				  retval.Modifiers = forEachInStatement; forEachInStatement.SetCollection(((ExpressionResult2)e).UpdateExpression);
				}


				}
				break;
			case 2 :
				{
				semi = (IToken)Match(input,SEMIC,FollowSets.FollowSet223); if (state.failed) return retval;
				if (state.backtracking == 0) {
				semi_tree = treeAdaptor.Create(semi);
				treeAdaptor.AddChild(root_0, semi_tree);
				}
				int alt70 = 2;
				int LA70_0 = input.LA(1);

				if ((LA70_0 == 5 || LA70_0 == 34 || LA70_0 == 45 || LA70_0 == 57 || LA70_0 == 66 || LA70_0 == 72 || LA70_0 == 77 || LA70_0 == 82 || LA70_0 == Identifier || LA70_0 == 91 || LA70_0 == LPAREN || LA70_0 == LT || (LA70_0 >= 112 && LA70_0 <= 113) || LA70_0 == 115 || LA70_0 == 122 || LA70_0 == 139 || LA70_0 == 152 || LA70_0 == 158 || LA70_0 == 160 || LA70_0 == 164 || LA70_0 == 166 || LA70_0 == 173))
				{
					alt70 = 1;
				}
				switch (alt70) 
				{
				case 1 :
					{
					PushFollow(FollowSets.FollowSet224);
					e = ParseExpression2();
					PopFollow();

					if (state.failed) return retval;

					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, e.Tree);

					if (state.backtracking == 0)
					{
					  forStatement.SetCondition(((ExpressionResult2)e).UpdateExpression);
					}


					}
					break;

				}

				semi2 = (IToken)Match(input,SEMIC,FollowSets.FollowSet225); if (state.failed) return retval;
				if (state.backtracking == 0) {
				semi2_tree = treeAdaptor.Create(semi2);
				treeAdaptor.AddChild(root_0, semi2_tree);
				}
				int alt72 = 2;
				int LA72_0 = input.LA(1);

				if ((LA72_0 == 5 || LA72_0 == 34 || LA72_0 == 45 || LA72_0 == 57 || LA72_0 == 66 || LA72_0 == 72 || LA72_0 == 77 || LA72_0 == 82 || LA72_0 == Identifier || LA72_0 == 91 || LA72_0 == LPAREN || LA72_0 == LT || (LA72_0 >= 112 && LA72_0 <= 113) || LA72_0 == 115 || LA72_0 == 122 || LA72_0 == 139 || LA72_0 == 152 || LA72_0 == 158 || LA72_0 == 160 || LA72_0 == 164 || LA72_0 == 166 || LA72_0 == 173))
				{
					alt72 = 1;
				}
				switch (alt72) 
				{
				case 1 :
					{
					PushFollow(FollowSets.FollowSet226);
					es = ParseExpression2();
					PopFollow();

					if (state.failed) return retval;

					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, es.Tree);

					if (state.backtracking == 0)
					{
					  forStatement.SetIncrement(((ExpressionResult2)es).UpdateExpression);
					}


					}
					break;

				}

				if (state.backtracking == 0)
				{
				  retval.Modifiers = forStatement;
				}


				}
				break;

			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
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
			if ( state.backtracking > 0 ) { Memoize(input, 53, forControlExpression_StartIndex); }
		}

		return retval;

	}

	[GrammarRule("forControlSemic")]
	private ZmScriptParser.ArrayScope ForControlSemic()
	{
		ZmScriptParser.ArrayScope retval = new ZmScriptParser.ArrayScope(this);
		retval.Start = input.LT(1);
		int forControlSemic_StartIndex = input.Index;
		object root_0 = null;

		IToken semi2 = null;
		IToken semi3 = null;
		AstParserRuleReturnScope<object, IToken> e2 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> e3 = default(AstParserRuleReturnScope<object, IToken>);

		object semi2_tree=null;
		object semi3_tree=null;

		retval.ForStatement = new DallaRen.Expressions.ForStatement();
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 54)) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			semi2 = (IToken)Match(input,SEMIC,FollowSets.FollowSet227); if (state.failed) return retval;
			if (state.backtracking == 0) {
			semi2_tree = treeAdaptor.Create(semi2);
			treeAdaptor.AddChild(root_0, semi2_tree);
			}
			int alt73 = 2;
			int LA73_0 = input.LA(1);

			if ((LA73_0 == 5 || LA73_0 == 34 || LA73_0 == 45 || LA73_0 == 57 || LA73_0 == 66 || LA73_0 == 72 || LA73_0 == 77 || LA73_0 == 82 || LA73_0 == Identifier || LA73_0 == 91 || LA73_0 == LPAREN || LA73_0 == LT || (LA73_0 >= 112 && LA73_0 <= 113) || LA73_0 == 115 || LA73_0 == 122 || LA73_0 == 139 || LA73_0 == 152 || LA73_0 == 158 || LA73_0 == 160 || LA73_0 == 164 || LA73_0 == 166 || LA73_0 == 173))
			{
				alt73 = 1;
			}
			switch (alt73) 
			{
			case 1 :
				{
				PushFollow(FollowSets.FollowSet228);
				e2 = ParseExpression2();
				PopFollow();

				if (state.failed) return retval;

				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, e2.Tree);

				if (state.backtracking == 0)
				{
				  retval.ForStatement.SetCondition(((ExpressionResult2)e2).UpdateExpression);
				}


				}
				break;

			}

			semi3 = (IToken)Match(input,SEMIC,FollowSets.FollowSet229); if (state.failed) return retval;
			if (state.backtracking == 0) {
			semi3_tree = treeAdaptor.Create(semi3);
			treeAdaptor.AddChild(root_0, semi3_tree);
			}
			int alt74 = 2;
			int LA74_0 = input.LA(1);

			if ((LA74_0 == 5 || LA74_0 == 34 || LA74_0 == 45 || LA74_0 == 57 || LA74_0 == 66 || LA74_0 == 72 || LA74_0 == 77 || LA74_0 == 82 || LA74_0 == Identifier || LA74_0 == 91 || LA74_0 == LPAREN || LA74_0 == LT || (LA74_0 >= 112 && LA74_0 <= 113) || LA74_0 == 115 || LA74_0 == 122 || LA74_0 == 139 || LA74_0 == 152 || LA74_0 == 158 || LA74_0 == 160 || LA74_0 == 164 || LA74_0 == 166 || LA74_0 == 173))
			{
				alt74 = 1;
			}
			switch (alt74) 
			{
			case 1 :
				{
				PushFollow(FollowSets.FollowSet230);
				e3 = ParseExpression2();
				PopFollow();

				if (state.failed) return retval;

				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, e3.Tree);

				if (state.backtracking == 0)
				{
				  retval.ForStatement.SetIncrement(((ExpressionResult2)e3).UpdateExpression);
				}


				}
				break;

			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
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
			if ( state.backtracking > 0 ) { Memoize(input, 54, forControlSemic_StartIndex); }
		}

		return retval;

	}

	[GrammarRule("continueStatement")]
	private ZmScriptParser.ContinueStatementScope ContinueStatement()
	{
		ZmScriptParser.ContinueStatementScope retval = new ZmScriptParser.ContinueStatementScope(this);
		retval.Start = input.LT(1);
		int continueStatement_StartIndex = input.Index;
		object root_0 = null;

		IToken CONTINUE78 = null;
		IToken Identifier79 = null;

		object CONTINUE78_tree=null;
		object Identifier79_tree=null;


		string label = string.Empty;
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 55)) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			{
			CONTINUE78 = (IToken)Match(input,CONTINUE,FollowSets.FollowSet231); if (state.failed) return retval;
			if (state.backtracking == 0)
			{
			CONTINUE78_tree = treeAdaptor.Create(CONTINUE78);
			root_0 = treeAdaptor.BecomeRoot(CONTINUE78_tree, root_0);
			}

			}

			if (state.backtracking == 0)
			{
			  if ( (input.LA(1)==Identifier))
			  {
			    ApplyAsiLineBreak(null);
			  }
			}
			int alt76 = 2;
			int LA76_0 = input.LA(1);

			if ((LA76_0 == Identifier))
			{
				alt76 = 1;
			}
			switch (alt76) 
			{
			case 1 :
				{
				Identifier79 = (IToken)Match(input,Identifier,FollowSets.FollowSet232); if (state.failed) return retval;
				if (state.backtracking == 0)
				{
				Identifier79_tree = treeAdaptor.Create(Identifier79);
				treeAdaptor.AddChild(root_0, Identifier79_tree);
				}
				if (state.backtracking == 0)
				{
				  label = Identifier79.Text;
				}

				}
				break;

			}

			PushFollow(FollowSets.FollowSet233);
			ParseSemic();
			PopFollow();

			if (state.failed) return retval;

			if (state.backtracking == 0)
			{
			   retval.Declaration = new DallaRen.Expressions.ContinueStatement { Label = label }; 
			}

			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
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
			if ( state.backtracking > 0 ) { Memoize(input, 55, continueStatement_StartIndex); }
		}

		return retval;

	}

	[GrammarRule("breakStatement")]
	private ZmScriptParser.BreakStatementScope BreakStatement()
	{
		ZmScriptParser.BreakStatementScope retval = new ZmScriptParser.BreakStatementScope(this);
		retval.Start = input.LT(1);
		int breakStatement_StartIndex = input.Index;
		object root_0 = null;

		IToken BREAK81 = null;
		IToken Identifier82 = null;

		object BREAK81_tree=null;
		object Identifier82_tree=null;


		string label = string.Empty;
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 56)) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			{
			BREAK81 = (IToken)Match(input,BREAK,FollowSets.FollowSet234); if (state.failed) return retval;
			if (state.backtracking == 0)
			{
			BREAK81_tree = treeAdaptor.Create(BREAK81);
			root_0 = treeAdaptor.BecomeRoot(BREAK81_tree, root_0);
			}

			}

			if (state.backtracking == 0)
			{
			  if ( (input.LA(1)==Identifier))
			  {
			    ApplyAsiLineBreak(null);
			  }
			}
			int alt77 = 2;
			int LA77_0 = input.LA(1);

			if ((LA77_0 == Identifier))
			{
				alt77 = 1;
			}
			switch (alt77) 
			{
			case 1 :
				{
				Identifier82 = (IToken)Match(input,Identifier,FollowSets.FollowSet235); if (state.failed) return retval;
				if (state.backtracking == 0)
				{
				Identifier82_tree = treeAdaptor.Create(Identifier82);
				treeAdaptor.AddChild(root_0, Identifier82_tree);
				}
				if (state.backtracking == 0)
				{
				  label = Identifier82.Text;
				}

				}
				break;

			}

			PushFollow(FollowSets.FollowSet236);
			ParseSemic();
			PopFollow();

			if (state.failed) return retval;

			if (state.backtracking == 0)
			{
			   retval.Initializer = new DallaRen.Expressions.BreakStatement { Label = label }; 
			}

			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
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
			if ( state.backtracking > 0 ) { Memoize(input, 56, breakStatement_StartIndex); }
		}

		return retval;

	}

	[GrammarRule("returnStatement")]
	private ZmScriptParser.ContentScope ReturnStatement()
	{
		ZmScriptParser.ContentScope retval = new ZmScriptParser.ContentScope(this);
		retval.Start = input.LT(1);
		int returnStatement_StartIndex = input.Index;
		object root_0 = null;

		IToken RETURN84 = null;
		AstParserRuleReturnScope<object, IToken> expression85 = default(AstParserRuleReturnScope<object, IToken>);

		object RETURN84_tree=null;

		retval.ReturnStatement = new DallaRen.Expressions.ReturnStatement();
		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 57)) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			RETURN84 = (IToken)Match(input,RETURN,FollowSets.FollowSet237); if (state.failed) return retval;
			if (state.backtracking == 0)
			{
			RETURN84_tree = treeAdaptor.Create(RETURN84);
			root_0 = treeAdaptor.BecomeRoot(RETURN84_tree, root_0);
			}
			if (state.backtracking == 0)
			{
			  ApplyAsiLineBreak(null);
			}
			int alt78 = 2;
			int LA78_0 = input.LA(1);

			if ((LA78_0 == 5 || LA78_0 == 34 || LA78_0 == 45 || LA78_0 == 57 || LA78_0 == 66 || LA78_0 == 72 || LA78_0 == 77 || LA78_0 == 82 || LA78_0 == Identifier || LA78_0 == 91 || LA78_0 == LPAREN || LA78_0 == LT || (LA78_0 >= 112 && LA78_0 <= 113) || LA78_0 == 115 || LA78_0 == 122 || LA78_0 == 139 || LA78_0 == 152 || LA78_0 == 158 || LA78_0 == 160 || LA78_0 == 164 || LA78_0 == 166 || LA78_0 == 173))
			{
				alt78 = 1;
			}
			switch (alt78) 
			{
			case 1 :
				{
				PushFollow(FollowSets.FollowSet238);
				expression85 = ParseExpression2();
				PopFollow();

				if (state.failed) return retval;

				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, expression85.Tree);

				if (state.backtracking == 0)
				{
				   retval.ReturnStatement.Value = ((ExpressionResult2)expression85).UpdateExpression; 
				}

				}
				break;

			}

			PushFollow(FollowSets.FollowSet239);
			ParseSemic();
			PopFollow();

			if (state.failed) return retval;

			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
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
			if ( state.backtracking > 0 ) { Memoize(input, 57, returnStatement_StartIndex); }
		}

		return retval;

	}

	[GrammarRule("withStatement")]
	private ZmScriptParser.CatchScope WithStatement()
	{
		ZmScriptParser.CatchScope retval = new ZmScriptParser.CatchScope(this);
		retval.Start = input.LT(1);
		int withStatement_StartIndex = input.Index;
		object root_0 = null;

		IToken WITH87 = null;
		IToken LPAREN88 = null;
		IToken RPAREN90 = null;
		AstParserRuleReturnScope<object, IToken> expression89 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> statement91 = default(AstParserRuleReturnScope<object, IToken>);

		object WITH87_tree=null;

		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 58)) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			WITH87 = (IToken)Match(input,WITH,FollowSets.FollowSet240); if (state.failed) return retval;
			if (state.backtracking == 0)
			{
			WITH87_tree = treeAdaptor.Create(WITH87);
			root_0 = treeAdaptor.BecomeRoot(WITH87_tree, root_0);
			}
			LPAREN88 = (IToken)Match(input,LPAREN,FollowSets.FollowSet241); if (state.failed) return retval;
			PushFollow(FollowSets.FollowSet242);
			expression89 = ParseExpression2();
			PopFollow();

			if (state.failed) return retval;

			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, expression89.Tree);

			RPAREN90 = (IToken)Match(input,RPAREN,FollowSets.FollowSet243); if (state.failed) return retval;
			PushFollow(FollowSets.FollowSet244);
			statement91 = ParseStatement();
			PopFollow();

			if (state.failed) return retval;

			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, statement91.Tree);

			if (state.backtracking == 0)
			{
			  retval.CatchBody = new DallaRen.Expressions.WithStatement(((ExpressionResult2)expression89).UpdateExpression, ((StatementResult)statement91).BodyStatement);
			}

			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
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
			if ( state.backtracking > 0 ) { Memoize(input, 58, withStatement_StartIndex); }
		}

		return retval;

	}
}
