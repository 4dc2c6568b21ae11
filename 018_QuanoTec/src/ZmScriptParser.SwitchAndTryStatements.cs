/*
 * Parses switch statements with their case and default clauses, plus labelled, throw and try
 * statements with catch and finally clauses. It builds two results at once: an ANTLR tree and
 * semantic statement objects from DallaRen.Expressions. Every rule method follows the same
 * sequence. It records the start token, returns early if a memoized result exists while
 * backtracking, matches tokens, and calls sub-rules between PushFollow and state._fsp--. It
 * attaches tree nodes and semantic values only when state.backtracking is zero, then sets the stop
 * token and post-processes the tree. SwitchStatement loops over CaseClause and DefaultClause,
 * TryStatement chains CatchClause and FinallyClause, and the clause rules call ParseStatement,
 * ParseExpression2, ParseType or block.
 */
using System;
using AntlrStream = Antlr.Runtime.IIntStream;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using ITree = Antlr.Runtime.Tree.ITree;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;
using System.IO;
using DallaRen.Expressions;

public partial class ZmScriptParser:Antlr.Runtime.Parser
{
	// $ANTLR start "switchStatement"
	[GrammarRule("switchStatement")]
	private ZmScriptParser.FinallyScope SwitchStatement()
	{
		// The result scope exists before any token is consumed, and FinallyBody points at the
		// SwitchStatement filled in below. A caller therefore always receives the same statement
		// object, even when parsing stops early through state.failed or a recognition error.
		ZmScriptParser.FinallyScope retval = new ZmScriptParser.FinallyScope(this);
		retval.Start = input.LT(1);
		int switchStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken SWITCH60 = null;
		Antlr.Runtime.IToken LPAREN61 = null;
		Antlr.Runtime.IToken RPAREN63 = null;
		Antlr.Runtime.IToken LBRACE64 = null;
		Antlr.Runtime.IToken RBRACE67 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression62 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> defaultClause65 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> caseClause66 = null;

		object SWITCH60_tree = null;
		object LPAREN61_tree = null;
		object RPAREN63_tree = null;
		object LBRACE64_tree = null;
		object RBRACE67_tree = null;
		// for semantics
		DallaRen.Expressions.SwitchStatement statement = new DallaRen.Expressions.SwitchStatement();
		retval.FinallyBody = statement;
		// Counts default clauses seen so far. Both the lookahead and the predicate require it to
		// be zero, so a second DEFAULT is never chosen. In that case alt67 stays 3, the loop ends,
		// and the RBRACE match then fails on the DEFAULT token.
		int numDefault = 0;

		try 
    	{
    	    // While speculating, AlreadyParsedRule consults the memo for rule 59 at the current
    	    // input index. If an entry exists, the method returns without consuming or building
    	    // anything.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 59) ) 
    	    {
    	    	return retval; 
    	    }
			{
			// Every token and sub-tree is added as a child of this nil root, so the switch rule
			// yields a flat list of children. RulePostProcessing later turns that list into the
			// rule's tree.
			root_0 = treeAdaptor.Nil();

			// Match consumes the expected token or records a failure. When backtracking, the
			// failure shows up as state.failed, and the method stops at once. This
			// check-and-return step is repeated after every match and sub-rule call in the file.
			SWITCH60=(Antlr.Runtime.IToken)Match(input,SWITCH,FollowSets.FollowSet245); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{SWITCH60_tree = treeAdaptor.Create(SWITCH60);
				treeAdaptor.AddChild(root_0, SWITCH60_tree);
			}

			LPAREN61=(Antlr.Runtime.IToken)Match(input,LPAREN,FollowSets.FollowSet246); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{LPAREN61_tree = treeAdaptor.Create(LPAREN61);
				treeAdaptor.AddChild(root_0, LPAREN61_tree);
			}

			// PushFollow and the state._fsp-- after the call must stay paired around each
			// sub-rule, so the follow-set stack used for error recovery stays balanced.
			PushFollow(FollowSets.FollowSet247);
			expression62 = ParseExpression2();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, expression62.Tree);

			if ( (state.backtracking == 0) )
			{
			  // The switch subject is the UpdateExpression of the ExpressionResult2 that
			  // ParseExpression2 returns. The cast assumes that result type; a null result leaves
			  // Subject null.
			  statement.Subject = (expression62 != null) ? ((ZmScriptParser.ExpressionResult2)expression62).UpdateExpression : default(Statement);
			}

			RPAREN63=(Antlr.Runtime.IToken)Match(input,RPAREN,FollowSets.FollowSet248); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{RPAREN63_tree = treeAdaptor.Create(RPAREN63);
				treeAdaptor.AddChild(root_0, RPAREN63_tree);
			}

			LBRACE64=(Antlr.Runtime.IToken)Match(input,LBRACE,FollowSets.FollowSet249); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{LBRACE64_tree = treeAdaptor.Create(LBRACE64);
				treeAdaptor.AddChild(root_0, LBRACE64_tree);
			}

			try 
			{
				bool more67 = true;
				while (more67)
				{
					// Three outcomes decide the loop. A value of 1 means a DEFAULT token while no
					// default has been parsed, and 2 means any CASE token. Any other token leaves
					// the initial 3, which reaches the default branch and ends the clause loop.
					int alt67 = 3;
					try 
					{
						int LA67_3 = input.LA(1);

						if ( (LA67_3 == DEFAULT) && (numDefault == 0) )
						{
							alt67 = 1;
						}
						else if ( (LA67_3 == CASE) )
						{
							alt67 = 2;
						}


					}
					finally 
					{
						// do nothing
					}
					switch (alt67) 
					{
					case 1 :
						{
						// This repeats the semantic predicate already folded into the lookahead.
						// When backtracking, a failing predicate only sets state.failed; otherwise
						// it throws FailedPredicateException, which the outer catch reports.
						if ( !( (numDefault == 0) ) )
						{
							if (state.backtracking > 0) {state.failed = true; return retval;}
							throw new FailedPredicateException(input, "switchStatement", " numDefault == 0 ");
						}
						PushFollow(FollowSets.FollowSet250);
						// Parses DEFAULT, a colon and zero or more statements, returning them as
						// one BlockStatement in defaultStmt.
						defaultClause65 = DefaultClause();
						state._fsp--;
						if (state.failed) return retval;
						if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, defaultClause65.Tree);

						if ( state.backtracking ==0 )
						{
						  // The counter update and the DefaultBody assignment happen together,
						  // after the clause has parsed successfully and only outside
						  // backtracking.
						  numDefault++;
						  statement.DefaultBody = (defaultClause65 != null) ? ((ZmScriptParser.DefaultClauseReturn)defaultClause65).defaultStmt : default(Statement);
						}

						}
						break;
					case 2 :
						{
						PushFollow(FollowSets.FollowSet251);
						caseClause66 = CaseClause();
						state._fsp--;
						if (state.failed) return retval;
						if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, caseClause66.Tree);

						if ( state.backtracking ==0 )
						{
						  // Cases are appended in source order. The default body is stored
						  // separately in DefaultBody, so its position relative to the cases is
						  // not recorded on the statement.
						  statement.Cases.Add(((caseClause66 != null) ? ((ZmScriptParser.CaseClauseReturn)caseClause66).Shape : default(Utilities.ExpressionBlock)));
						}

						}
						break;

					default:
						more67 = false;
						break;
					}
				}

			}
			finally 
			{
				// do nothing
			}

			// The loop ends on any token other than CASE or an allowed DEFAULT, and that token
			// must be the closing brace. For example, `switch (x) { case 1: a; }` exits the loop
			// when it sees `}` and matches it here.
			RBRACE67=(Antlr.Runtime.IToken)Match(input,RBRACE,FollowSets.FollowSet252); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{RBRACE67_tree = treeAdaptor.Create(RBRACE67);
				treeAdaptor.AddChild(root_0, RBRACE67_tree);
			}

			}

			// LT(-1) is the last token consumed, so Start and Stop bracket exactly the tokens this
			// rule matched.
			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{
				// RulePostProcessing normalizes the nil-rooted tree. SetTokenBoundaries then
				// records the token range on it, which tools use to map the tree back to source
				// text.
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}

		catch (RecognitionException re) 
		{
			// On a syntax error outside backtracking, the error is reported and Recover skips
			// tokens using the follow sets. The tree becomes an error node spanning from Start to
			// the last consumed token. The partially filled SwitchStatement is still returned
			// through retval.
			ReportError(re);
			Recover(input,re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally 
		{
			// Results are memoized only during backtracking, under rule index 59 and the start
			// index. This matches the AlreadyParsedRule check at entry, so repeated speculation at
			// the same position is not reparsed.
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 59, switchStatement_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "caseClause"
	[GrammarRule("caseClause")]
	private ZmScriptParser.CaseClauseReturn CaseClause()
	{
		// Shape is an ExpressionBlock created before parsing. The case expression becomes its
		// Condition, and every statement after the colon is appended to its Body.
		ZmScriptParser.CaseClauseReturn retval = new ZmScriptParser.CaseClauseReturn(this);
		retval.Start = input.LT(1);
		int caseClause_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken CASE68 = null;
		Antlr.Runtime.IToken COLON70 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expression69 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> statement71 = null;

		object CASE68_tree = null;
		object COLON70_tree = null;
		 retval.Shape = new Utilities.ExpressionBlock(); 
		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 60) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			CASE68=(Antlr.Runtime.IToken)Match(input,CASE,FollowSets.FollowSet253); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{
			CASE68_tree = treeAdaptor.Create(CASE68);
				// BecomeRoot makes the CASE token the root, so the expression and statements hang
				// beneath it. The colon below is matched but never added to the tree.
				root_0 = treeAdaptor.BecomeRoot(CASE68_tree, root_0);
			}

			PushFollow(FollowSets.FollowSet254);
			expression69 = ParseExpression2();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, expression69.Tree);

			if ( (state.backtracking == 0) )
			{
			  // The case label is the UpdateExpression of the parsed expression; a null expression
			  // result gives a null Condition.
			  retval.Shape.Condition = ((expression69 != null) ? ((ZmScriptParser.ExpressionResult2)expression69).UpdateExpression : null);
			}

			COLON70=(Antlr.Runtime.IToken)Match(input,COLON,FollowSets.FollowSet255); if (state.failed) return retval;
			try 
			{
				// This loop allows zero statements, so `case 1:` followed directly by another
				// clause produces a Body with no statements.
				while (true)
				{
					int alt68 = 2;
					try 
					{
						int LA68_0 = input.LA(1);

						// A token in this set, written as token constants and raw type numbers,
						// starts another statement. Any token outside the set ends the statement
						// list and returns control to SwitchStatement.
						if ( (LA68_0 == 5 || (LA68_0 >= BOOLEAN && LA68_0 <= BREAK) || LA68_0 == 19 || LA68_0 == 25 || LA68_0 == 30 || LA68_0 == 34 || LA68_0 == 39 || LA68_0 == 41 || LA68_0 == 45 || LA68_0 == 57 || (LA68_0 >= FLOAT && LA68_0 <= FOREACH) || LA68_0 == FUNCTION || (LA68_0 >= HexIntegerLiteral && LA68_0 <= IF) || LA68_0 == 77 || LA68_0 == 80 || LA68_0 == 82 || LA68_0 == Identifier || (LA68_0 >= LBRACE && LA68_0 <= LBRACK) || LA68_0 == 94 || LA68_0 == LPAREN || LA68_0 == LT || (LA68_0 >= NEW && LA68_0 <= NOT) || LA68_0 == 115 || LA68_0 == 122 || LA68_0 == 135 || LA68_0 == 139 || LA68_0 == 141 || LA68_0 == 144 || LA68_0 == 152 || LA68_0 == SWITCH || LA68_0 == 158 || (LA68_0 >= THIS && LA68_0 <= THROW) || (LA68_0 >= TRUE && LA68_0 <= TYPEOF) || LA68_0 == VOID || (LA68_0 >= WHILE && LA68_0 <= WITH)) )
						{
							alt68 = 1;
						}


					}
					finally 
					{
						// do nothing
					}
					if (alt68 != 1)
					{
						break;
					}

					PushFollow(FollowSets.FollowSet256);
					statement71 = ParseStatement();
					state._fsp--;
					if (state.failed) return retval;
					if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, statement71.Tree);

					if ( state.backtracking ==0 )
					{
					  // Each parsed statement is added to the end of Body's statement collection,
					  // so the case body keeps source order.
					  retval.Shape.Body.GetStatements().AddLast(((statement71 != null) ? ((ZmScriptParser.StatementResult)statement71).BodyStatement : default(Statement)));
					}
				}

			}
			finally 
			{
				// do nothing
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 60, caseClause_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "defaultClause"
	[GrammarRule("defaultClause")]
	private ZmScriptParser.DefaultClauseReturn DefaultClause()
	{
		// Uses the same loop and lookahead set as CaseClause but has no condition, collecting
		// statements into a fresh BlockStatement.
		ZmScriptParser.DefaultClauseReturn retval = new ZmScriptParser.DefaultClauseReturn(this);
		retval.Start = input.LT(1);
		int defaultClause_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken DEFAULT72 = null;
		Antlr.Runtime.IToken COLON73 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> statement74 = null;

		object DEFAULT72_tree = null;
		object COLON73_tree = null;
		 retval.defaultStmt = new BlockStatement(); 
		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 61) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			DEFAULT72=(Antlr.Runtime.IToken)Match(input,DEFAULT,FollowSets.FollowSet257); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{
			DEFAULT72_tree = treeAdaptor.Create(DEFAULT72);
				// DEFAULT becomes the tree root with the statements as its children. The colon
				// matched next is consumed without a tree node.
				root_0 = treeAdaptor.BecomeRoot(DEFAULT72_tree, root_0);
			}

			COLON73=(Antlr.Runtime.IToken)Match(input,COLON,FollowSets.FollowSet258); if (state.failed) return retval;
			try 
			{
				while (true)
				{
					int alt69 = 2;
					try 
					{
						int LA69_0 = input.LA(1);

						// This is the same statement-start set as in CaseClause. A token outside
						// it ends the default body, which may therefore be empty.
						if ( (LA69_0 == 5 || (LA69_0 >= BOOLEAN && LA69_0 <= BREAK) || LA69_0 == 19 || LA69_0 == 25 || LA69_0 == 30 || LA69_0 == 34 || LA69_0 == 39 || LA69_0 == 41 || LA69_0 == 45 || LA69_0 == 57 || (LA69_0 >= FLOAT && LA69_0 <= FOREACH) || LA69_0 == FUNCTION || (LA69_0 >= HexIntegerLiteral && LA69_0 <= IF) || LA69_0 == 77 || LA69_0 == 80 || LA69_0 == 82 || LA69_0 == Identifier || (LA69_0 >= LBRACE && LA69_0 <= LBRACK) || LA69_0 == 94 || LA69_0 == LPAREN || LA69_0 == LT || (LA69_0 >= NEW && LA69_0 <= NOT) || LA69_0 == 115 || LA69_0 == 122 || LA69_0 == 135 || LA69_0 == 139 || LA69_0 == 141 || LA69_0 == 144 || LA69_0 == 152 || LA69_0 == SWITCH || LA69_0 == 158 || (LA69_0 >= THIS && LA69_0 <= THROW) || (LA69_0 >= TRUE && LA69_0 <= TYPEOF) || LA69_0 == VOID || (LA69_0 >= WHILE && LA69_0 <= WITH)) )
						{
							alt69 = 1;
						}


					}
					finally 
					{
						// do nothing
					}
					if (alt69 != 1)
					{
						break;
					}

					PushFollow(FollowSets.FollowSet259);
					statement74 = ParseStatement();
					state._fsp--;
					if (state.failed) return retval;
					if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, statement74.Tree);

					if ( state.backtracking ==0 )
					{
					  // Statements are appended in source order; SwitchStatement copies the
					  // resulting block into DefaultBody.
					  retval.defaultStmt.GetStatements().AddLast(((statement74 != null) ? ((ZmScriptParser.StatementResult)statement74).BodyStatement : default(Statement)));
					}
				}

			}
			finally 
			{
				// do nothing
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 61, defaultClause_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "labelledStatement"
	[GrammarRule("labelledStatement")]
	private ZmScriptParser.LabelledStatementReturn LabelledStatement()
	{
		// Matches an identifier, a colon and one statement, building a flat tree of all three as
		// children of the nil root.
		ZmScriptParser.LabelledStatementReturn retval = new ZmScriptParser.LabelledStatementReturn(this);
		retval.Start = input.LT(1);
		int labelledStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken i=null;
		Antlr.Runtime.IToken COLON75 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> statement76 = null;

		object i_tree=null;
		object COLON75_tree = null;

		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 62) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			i=(Antlr.Runtime.IToken)Match(input,Identifier,FollowSets.FollowSet260); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{i_tree = treeAdaptor.Create(i);
				treeAdaptor.AddChild(root_0, i_tree);
			}

			COLON75=(Antlr.Runtime.IToken)Match(input,COLON,FollowSets.FollowSet261); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{COLON75_tree = treeAdaptor.Create(COLON75);
				treeAdaptor.AddChild(root_0, COLON75_tree);
			}

			PushFollow(FollowSets.FollowSet262);
			statement76 = ParseStatement();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, statement76.Tree);

			if ( state.backtracking ==0 )
			{
			  // The returned value is the inner statement itself, kept in the ThrowStatement field
			  // of the return scope. No separate wrapper node is created.
			  retval.ThrowStatement = ((statement76 != null) ? ((ZmScriptParser.StatementResult)statement76).BodyStatement : default(Statement));
			  // The label text is written onto the parsed statement's Label property. For `outer:
			  // while (x) {...}` the while statement comes back with Label set to the text of the
			  // outer identifier.
			  retval.ThrowStatement.Label = (i != null ? i.Text : null);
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 62, labelledStatement_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "throwStatement"
	[GrammarRule("throwStatement")]
	private ZmScriptParser.ReturnStatementScope ThrowStatement()
	{
		// Matches THROW, an expression and a statement terminator, building a ThrowStatement from
		// the expression and storing it in the scope's ReturnStatement field.
		ZmScriptParser.ReturnStatementScope retval = new ZmScriptParser.ReturnStatementScope(this);
		retval.Start = input.LT(1);
		int throwStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken THROW77 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> expr = null;

		object THROW77_tree = null;

		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 63) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			THROW77=(Antlr.Runtime.IToken)Match(input,THROW,FollowSets.FollowSet263); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{
			THROW77_tree = treeAdaptor.Create(THROW77);
				// THROW becomes the tree root, and the expression becomes its only child.
				root_0 = treeAdaptor.BecomeRoot(THROW77_tree, root_0);
			}

			if ( (state.backtracking == 0) )
			{
			  // Runs between the THROW token and the expression, only outside backtracking, so
			  // speculative parses skip it.
			  ApplyAsiLineBreak(null);
			}

			{
			PushFollow(FollowSets.FollowSet264);
			expr = ParseExpression2();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, expr.Tree);

			if ( state.backtracking ==0 )
			{
			  // semantic
			  retval.ReturnStatement = new DallaRen.Expressions.ThrowStatement(((expr != null) ? ((ZmScriptParser.ExpressionResult2)expr).UpdateExpression : null));
			}

			}

			// The terminator is parsed through ParseSemic, and its tree is not attached to this
			// rule's tree.
			PushFollow(FollowSets.FollowSet265);
			ParseSemic();
			state._fsp--;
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 63, throwStatement_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "tryStatement"
	[GrammarRule("tryStatement")]
	private ZmScriptParser.TryScope TryStatement()
	{
		// trySt is created up front. The protected block is stored as its Body, and the catch and
		// finally clause results are stored on it as each is parsed.
		ZmScriptParser.TryScope retval = new ZmScriptParser.TryScope(this);
		retval.Start = input.LT(1);
		int tryStatement_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken TRY78 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block79 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> catchClause80 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> finallyClause81 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> finallyClause82 = null;

		object TRY78_tree = null;
		 retval.trySt = new DallaRen.Expressions.TryStatement(); 
		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 64) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			TRY78=(Antlr.Runtime.IToken)Match(input,TRY,FollowSets.FollowSet266); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{
			TRY78_tree = treeAdaptor.Create(TRY78);
				// TRY becomes the root, and the protected block and clause trees become its
				// children.
				root_0 = treeAdaptor.BecomeRoot(TRY78_tree, root_0);
			}

			PushFollow(FollowSets.FollowSet267);
			block79 = block();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, block79.Tree);

			if ( state.backtracking ==0 )
			{
			  retval.trySt.Body = (block79 != null) ? ((ZmScriptParser.BlockResult)block79).blockStmt : default(Statement);
			}

			// The token after the block must be CATCH or FINALLY. Anything else fails quietly
			// while backtracking and otherwise throws NoViableAltException for decision 73, so a
			// bare `try { }` is rejected.
			int alt73 = 2;
			try 
			{
				int LA73_0 = input.LA(1);

				if ( (LA73_0 == CATCH) )
				{
					alt73 = 1;
				}
				else if ( (LA73_0 == FINALLY) )
				{
					alt73 = 2;
				}
				else 
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					NoViableAltException nvae_d73s0 =
						new NoViableAltException("", 73, 0, input, 1);

					throw nvae_d73s0;
				}
			}
			finally 
			{
				// do nothing
			}
			switch (alt73) 
			{
			case 1 :
				{
				PushFollow(FollowSets.FollowSet268);
				catchClause80 = CatchClause();
				state._fsp--;
				if (state.failed) return retval;
				if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, catchClause80.Tree);

				if ( state.backtracking ==0 )
				{
				  retval.trySt.Finally = ((ZmScriptParser.CatchClauseReturn)catchClause80).Signature;
				}

				// After a catch clause, only FINALLY is looked for, so at most one catch clause is
				// parsed. If the next token is not FINALLY, alt71 stays 2, which matches no case,
				// and the try statement ends there.
				int alt71 = 2;
				try 
				{
					int LA71_0 = input.LA(1);

					if ( (LA71_0 == FINALLY) )
					{
						alt71 = 1;
					}
				}
				finally 
				{
					// do nothing
				}
				switch (alt71) 
				{
				case 1 :
					{
					PushFollow(FollowSets.FollowSet269);
					finallyClause81 = FinallyClause();
					state._fsp--;
					if (state.failed) return retval;
					if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, finallyClause81.Tree);

					if ( state.backtracking ==0 )
					{
					  retval.trySt.Catch = ((ZmScriptParser.FinallyClauseReturn)finallyClause81).Output;
					}

					}
					break;

				}

				}
				break;
			case 2 :
				{
				// This branch is a try with only a finally clause; no catch clause is parsed or
				// stored.
				PushFollow(FollowSets.FollowSet270);
				finallyClause82 = FinallyClause();
				state._fsp--;
				if (state.failed) return retval;
				if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, finallyClause82.Tree);

				if ( state.backtracking ==0 )
				{
				  retval.trySt.Catch = ((ZmScriptParser.FinallyClauseReturn)finallyClause82).Output;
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 64, tryStatement_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "catchClause"
	[GrammarRule("catchClause")]
	private ZmScriptParser.CatchClauseReturn CatchClause()
	{
		// Parses `catch ( type name ) block` into a VariableDeclaration built from the type's
		// registered type, the identifier text and the block statement.
		ZmScriptParser.CatchClauseReturn retval = new ZmScriptParser.CatchClauseReturn(this);
		retval.Start = input.LT(1);
		int catchClause_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken i=null;
		Antlr.Runtime.IToken CATCH83 = null;
		Antlr.Runtime.IToken LPAREN84 = null;
		Antlr.Runtime.IToken RPAREN87 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> formalParameterType85 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block86 = null;

		object i_tree=null;
		object CATCH83_tree = null;
		object LPAREN84_tree = null;
		object RPAREN87_tree = null;

		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 65) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			CATCH83=(Antlr.Runtime.IToken)Match(input,CATCH,FollowSets.FollowSet271); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{
			CATCH83_tree = treeAdaptor.Create(CATCH83);
				// CATCH is the tree root. The parentheses are matched without tree nodes, while
				// the type, identifier and block are added as children.
				root_0 = treeAdaptor.BecomeRoot(CATCH83_tree, root_0);
			}

			LPAREN84=(Antlr.Runtime.IToken)Match(input,LPAREN,FollowSets.FollowSet272); if (state.failed) return retval;
			PushFollow(FollowSets.FollowSet273);
			formalParameterType85 = ParseType();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, formalParameterType85.Tree);

			// The identifier's text becomes the name argument of the VariableDeclaration created
			// after the block is parsed.
			i=(Antlr.Runtime.IToken)Match(input,Identifier,FollowSets.FollowSet274); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{i_tree = treeAdaptor.Create(i);
				treeAdaptor.AddChild(root_0, i_tree);
			}

			RPAREN87=(Antlr.Runtime.IToken)Match(input,RPAREN,FollowSets.FollowSet275); if (state.failed) return retval;
			PushFollow(FollowSets.FollowSet276);
			block86 = block();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, block86.Tree);

			if ( state.backtracking ==0 )
			{
			  // The type result is cast without a null check, so ParseType must return a
			  // TypeResult here or the cast throws.
			  retval.Signature = new Utilities.VariableDeclaration(((ZmScriptParser.TypeResult)formalParameterType85).registerType, (i != null ? i.Text : null), (block86 != null) ? ((ZmScriptParser.BlockResult)block86).blockStmt : default(Statement));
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 65, catchClause_StartIndex); 
			}
		}
		return retval;
	}

	// $ANTLR start "finallyClause"
	[GrammarRule("finallyClause")]
	private ZmScriptParser.FinallyClauseReturn FinallyClause()
	{
		// Parses FINALLY followed by a block and wraps the resulting block statement in a
		// StatementWrapper, which TryStatement stores on its result.
		ZmScriptParser.FinallyClauseReturn retval = new ZmScriptParser.FinallyClauseReturn(this);
		retval.Start = input.LT(1);
		int finallyClause_StartIndex = input.Index;
		object root_0 = null;

		Antlr.Runtime.IToken FINALLY88 = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> block89 = null;

		object FINALLY88_tree = null;

		try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 66) ) 
    	    {
    	    	return retval; 
    	    }
			{
			root_0 = treeAdaptor.Nil();

			FINALLY88=(Antlr.Runtime.IToken)Match(input,FINALLY,FollowSets.FollowSet277); if (state.failed) return retval;
			if ( (state.backtracking == 0) )
			{
			FINALLY88_tree = treeAdaptor.Create(FINALLY88);
				// FINALLY becomes the tree root, and the block becomes its only child.
				root_0 = treeAdaptor.BecomeRoot(FINALLY88_tree, root_0);
			}

			PushFollow(FollowSets.FollowSet278);
			block89 = block();
			state._fsp--;
			if (state.failed) return retval;
			if ( (state.backtracking == 0) ) treeAdaptor.AddChild(root_0, block89.Tree);

			if ( state.backtracking ==0 )
			{
			  // A null block result is wrapped as a null statement; otherwise the wrapper holds
			  // the block's blockStmt.
			  retval.Output = new Utilities.StatementWrapper((block89 != null) ? ((ZmScriptParser.BlockResult)block89).blockStmt : default(Statement));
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
			if ( state.backtracking > 0 ) 
			{
				Memoize(input, 66, finallyClause_StartIndex); 
			}
		}
		return retval;
	}
}
