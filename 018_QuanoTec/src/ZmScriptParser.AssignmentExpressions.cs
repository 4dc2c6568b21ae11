/*
 * Parses the expression levels from logical AND up through assignment and the comma operator, plus
 * statement dispatch and statement terminators, by recursive descent over an ANTLR token stream.
 * Each rule calls the next tighter one: the comma rule calls assignment, assignment calls
 * conditional, conditional calls logical OR, OR calls logical AND, and AND calls bitwise OR; the
 * ternary branches call back into assignment. Every rule builds two results at once: an ANTLR tree
 * through treeAdaptor and a DallaRen expression object passed upward in a field of its result
 * scope. While state.backtracking is above zero, neither result is built, failures set
 * state.failed instead of throwing, and each rule memoizes its outcome under its own rule number,
 * 32 to 39, at its start index. The assignment rule shares the conditionalResult and predicateArgs
 * fields with the predicate helper it calls.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class ZmScriptParser : Parser {

	/// <summary>
	/// Parses one or more bitwise-OR operands joined by LAND tokens and folds them left to right.
	/// For a &amp;&amp; b &amp;&amp; c, Source goes a, then And(a, b), then And(And(a, b), c), and
	/// the tree takes the same shape because each LAND becomes root over everything built so far.
	/// </summary>
	[GrammarRule("logicalANDExpression")]
	private ZmScriptParser.LogicalAndResult ParseLogicalAndExpression()
	{   
		ZmScriptParser.LogicalAndResult retval = new ZmScriptParser.LogicalAndResult(this);
		// Start is the rule's first token and Stop, set after parsing, is its last consumed token;
		// together they bound the tree and the error node.
		retval.Start = input.LT(1);
		// Key under which this attempt is memoized in the finally block while speculating.
		int logicalANDExpression_StartIndex = input.Index;
		object root_0 = null;

		IToken LAND9 = null;
		AstParserRuleReturnScope<object, IToken> e1 = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning disable 168, 219
		AstParserRuleReturnScope<object, IToken> e2 = default(AstParserRuleReturnScope<object, IToken>);

		object LAND9_tree=null;

		try 
    	{
    		// During speculation an earlier attempt of rule 32 at this index is reused: the
    		// runtime skips ahead to where that attempt stopped or marks failure, and no tree or
    		// Source is produced.
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 32) ) 
    		{
    			return retval; 
    		}
			{
			root_0 = treeAdaptor.Nil();

			// The follow set is pushed around each sub-rule call so that error recovery inside it
			// knows which tokens may legally come next.
			PushFollow(FollowSets.FollowSet130);
			e1 = BitwiseOrExpression();
			PopFollow();

			// In backtracking mode a sub-rule failure arrives through state.failed rather than an
			// exception, so every call is followed by this check and an early return.
			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, e1.Tree);
			// Seeds the fold with the first operand; if no LAND follows, it is returned unchanged
			// with no BinaryExpression wrapper.
			if ( state.backtracking == 0 ) retval.Source = ((BitwiseOrExpressionResult)e1).Target;
			try 
			{
			
				while ( true )
				{
					// Alternative 1 continues the loop only when the next token is LAND; any other
					// token, including end of input, ends the chain.
					int alt6 = 2;
					try 
					{
					    switch (input.LA(1)) 
					    {
					          case LAND:
					          	alt6 = 1;
					          break;

					    }

					} 
					finally 
					{
					}

					if ( alt6 != 1 ) break;

					{
					LAND9 = (IToken)Match(input,LAND,FollowSets.FollowSet131); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{LAND9_tree = treeAdaptor.Create(LAND9);
						// Putting the operator above the whole tree built so far is what makes the
						// tree left-associative.
						root_0 = treeAdaptor.BecomeRoot(LAND9_tree, root_0);
					}
					PushFollow(FollowSets.FollowSet132);
					e2 = BitwiseOrExpression();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, e2.Tree);
					if ( state.backtracking == 0 )
					{
					   // The running Source becomes the left operand, so the newest operand is
					   // always the right child.
					   retval.Source = new DallaRen.Expressions.BinaryExpression(DallaRen.Expressions.BinaryExpressionType.And, retval.Source, ((BitwiseOrExpressionResult)e2).Target);
					}

					}
				}

			} 
			finally 
			{
			}


			}

			retval.Stop = input.LT(-1);

			// Trees are finished only on the real pass; during speculation retval.Tree stays
			// unset.
			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}

		catch (RecognitionException re) 
		{
			// On a mismatch the error is reported, input resynchronizes, and the tree becomes an
			// error node from Start to the last consumed token; Source keeps whatever was built
			// before the failure.
			ReportError(re);
			Recover(input,re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally 
    	{
    	    if ( state.backtracking > 0 ) 
    	    {
    	    	// Running in finally records both success and failure of the speculative attempt,
    	    	// so a retry of rule 32 at the same index is answered from the memo.
    	    	Memoize(input, 32, logicalANDExpression_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Same left fold one level looser: AND-level operands joined by LOR are folded into Or nodes
	/// in Receiver. a || b &amp;&amp; c yields Or(a, And(b, c)), because the AND rule consumes b
	/// &amp;&amp; c before this loop sees another LOR.
	/// </summary>
	[GrammarRule("logicalORExpression")]
	private ZmScriptParser.LogicalOrResult ParseLogicalOrExpression()
	{   
		ZmScriptParser.LogicalOrResult retval = new ZmScriptParser.LogicalOrResult(this);
		retval.Start = input.LT(1);
		int logicalORExpression_StartIndex = input.Index;
		object root_0 = null;

		IToken LOR10 = null;
		AstParserRuleReturnScope<object, IToken> e1 = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning disable 168, 219
		AstParserRuleReturnScope<object, IToken> e2 = default(AstParserRuleReturnScope<object, IToken>);

		object LOR10_tree=null;

		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 33) ) 
    		{
    			return retval; 
    		}
			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet133);
			e1 = ParseLogicalAndExpression();
			PopFollow();

			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, e1.Tree);
			// Receiver starts as the first AND-level result and is returned unchanged when no LOR
			// follows.
			if ( state.backtracking == 0 ) retval.Receiver = ((LogicalAndResult)e1).Source;
			try 
			{
			
				while ( true )
				{
					int alt7 = 2;
					try 
					{
					    switch (input.LA(1)) 
					    {
					          case LOR:
					          	alt7 = 1;
					          break;

					    }

					} 
					finally 
					{
					}

					// Only a LOR token continues the chain.
					if ( alt7 != 1 ) break;

					{
					LOR10 = (IToken)Match(input,LOR,FollowSets.FollowSet134); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{LOR10_tree = treeAdaptor.Create(LOR10);
						root_0 = treeAdaptor.BecomeRoot(LOR10_tree, root_0);
					}
					PushFollow(FollowSets.FollowSet135);
					e2 = ParseLogicalAndExpression();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, e2.Tree);
					if ( state.backtracking == 0 )
					{
					   // Each LOR wraps the running Receiver as its left operand.
					   retval.Receiver = new DallaRen.Expressions.BinaryExpression(DallaRen.Expressions.BinaryExpressionType.Or, retval.Receiver, ((LogicalAndResult)e2).Source);
					}

					}
				}

			} 
			finally 
			{
			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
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
    	    	Memoize(input, 33, logicalORExpression_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Parses a logical OR expression optionally followed by ? assignment : assignment. The result
	/// lives in ElseExpression: without QUE it is just the OR result; with QUE it is replaced by a
	/// TernaryExpression of condition, then branch and else branch. Both branches are full
	/// assignment expressions, so a ? b : c ? d : e nests to the right as Ternary(a, b, Ternary(c,
	/// d, e)).
	/// </summary>
	[GrammarRule("conditionalExpression")]
	private ZmScriptParser.ConditionalResult ParseConditionalExpression()
	{   
		ZmScriptParser.ConditionalResult retval = new ZmScriptParser.ConditionalResult(this);
		retval.Start = input.LT(1);
		int conditionalExpression_StartIndex = input.Index;
		object root_0 = null;

		IToken QUE11 = null;
		AstParserRuleReturnScope<object, IToken> pExpr = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning disable 168, 219
		AstParserRuleReturnScope<object, IToken> tExpr = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> eExpr = default(AstParserRuleReturnScope<object, IToken>);

		object QUE11_tree=null;

		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 34) ) 
    		{
    			return retval; 
    		}
			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet136);
			pExpr = ParseLogicalOrExpression();
			PopFollow();

			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, pExpr.Tree);
			// Provisional result, kept when no QUE follows.
			if ( state.backtracking == 0 ) retval.ElseExpression = ((LogicalOrResult)pExpr).Receiver;
			int alt8 = 2;
			try 
			{
				int LA8_0 = input.LA(1);

				// Only QUE selects the ternary branch; otherwise alt8 stays 2 and the switch below
				// does nothing.
				if ( (LA8_0 == QUE) )
				{
					alt8 = 1;
				}
			}
			finally 
			{
			}
			switch (alt8) 
			{
				case 1 :
					{
					QUE11 = (IToken)Match(input,QUE,FollowSets.FollowSet137); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{QUE11_tree = treeAdaptor.Create(QUE11);
						// QUE becomes root over the condition, and the two branch trees become its
						// further children; COLON is matched but adds no node.
						root_0 = treeAdaptor.BecomeRoot(QUE11_tree, root_0);
					}
					PushFollow(FollowSets.FollowSet138);
					tExpr = ParseAssignmentExpression();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, tExpr.Tree);
					// A missing COLON raises a recognition error handled below, or sets failed
					// while speculating.
					Match(input,COLON,FollowSets.FollowSet139); if (state.failed) return retval;
					PushFollow(FollowSets.FollowSet140);
					eExpr = ParseAssignmentExpression();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, eExpr.Tree);
					if ( state.backtracking == 0 )
					{
					  // Branch values come from each ExpressionResult's InitExpression, which is
					  // either a plain expression or the AssignmentExpression built by the
					  // assignment rule.
					  retval.ElseExpression = new DallaRen.Expressions.TernaryExpression(((LogicalOrResult)pExpr).Receiver, ((ExpressionResult)tExpr).InitExpression, ((ExpressionResult)eExpr).InitExpression);
					}

					}
					break;

			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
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
    	    	Memoize(input, 34, conditionalExpression_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Parses a conditional expression and, if an assignment operator follows and the predicate
	/// agrees, the operator and a further assignment expression. Recursing on the right makes a = b
	/// += c yield Assignment(a, =, Assignment(b, +=, c)). Without an operator the result is the
	/// plain conditional, not the AssignmentExpression object created up front.
	/// </summary>
	[GrammarRule("assignmentExpression")]
	private ZmScriptParser.ExpressionResult ParseAssignmentExpression()
	{   
		ZmScriptParser.ExpressionResult retval = new ZmScriptParser.ExpressionResult(this);
		retval.Start = input.LT(1);
		int assignmentExpression_StartIndex = input.Index;
		object root_0 = null;

		AstParserRuleReturnScope<object, IToken> lhs = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning disable 168, 219
		AstParserRuleReturnScope<object, IToken> rhs = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning restore 168, 219
		AstParserRuleReturnScope<object, IToken> assignOp = default(AstParserRuleReturnScope<object, IToken>);

		// Fresh argument array on each call, handed to IsAssignmentLookahead together with the
		// left side.
		predicateArgs = new object[1];

		 	// Created before parsing so its target can be set as soon as the left side is known;
		 	// it becomes the result only when the operator branch completes.
		 	DallaRen.Expressions.AssignmentExpression exp = new DallaRen.Expressions.AssignmentExpression();
		  
		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 35) ) 
    		{
    			return retval; 
    		}
			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet141);
			lhs = ParseConditionalExpression();
			PopFollow();

			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, lhs.Tree);
			if ( state.backtracking == 0 )
			{
				DallaRen.Expressions.Expression target;
				// The left side is stored in exp and as the provisional result, and lhs is kept in
				// conditionalResult so the predicate below can inspect its ElseExpression.
				exp.SetTarget(target = ((ConditionalResult)lhs).ElseExpression);
				retval.InitExpression = target;
				conditionalResult = lhs;
			}
			int alt9 = 2;
			try 
			{
				int LA9_0 = input.LA(1);

				// The assignment branch needs all three: the next token is in the same operator
				// set that ParseAssignmentOperator matches, the Speculate call over
				// ConditionalSection returns true, and IsAssignmentLookahead accepts the left
				// side. If any one fails, alt9 stays 2 and the conditional alone is returned.
				if ( (LA9_0 == 6 || LA9_0 == 8 || LA9_0 == ASSIGN || LA9_0 == DIVASS || LA9_0 == MODASS || LA9_0 == MULASS || LA9_0 == ORASS || LA9_0 == SHLASS || LA9_0 == SHRASS || LA9_0 == SHUASS || LA9_0 == SUBASS || LA9_0 == XORASS) )
				{
					int LA9_2 = input.LA(2);

					if ( (Speculate(new System.Action(ConditionalSection))) && (IsAssignmentLookahead(conditionalResult != null ? ((ConditionalResult)conditionalResult).ElseExpression : null, predicateArgs)) )
					{
						alt9 = 1;
					}
				}
			}
			finally 
			{
			}
			switch (alt9) 
			{
				case 1 :
					{
					// The predicate is checked again before consuming; when it is false,
					// FailedPredicateException is thrown outside speculation, and failed is set
					// inside it.
					if ( !((IsAssignmentLookahead(conditionalResult != null ? ((ConditionalResult)conditionalResult).ElseExpression : null, predicateArgs))) ) 
					{
					    if (state.backtracking > 0) {state.failed = true; return retval;}
					    throw new FailedPredicateException(input, "assignmentExpression", "$conditionalExpression.tree==$statement::stmtTreeStack.peek()");
					}
					PushFollow(FollowSets.FollowSet142);
					assignOp = ParseAssignmentOperator();
					PopFollow();

					if (state.failed) return retval;
					// The operator node becomes root over the left side; the right side is then
					// added as its second child.
					if ( state.backtracking == 0 ) root_0 = treeAdaptor.BecomeRoot(assignOp.Tree, root_0);
					if ( state.backtracking == 0 )
					{
					  // The operator's source text, from its start to its stop token, is mapped by
					  // ResolveAssignmentOperator to the operator stored in exp.
					  exp.SetOperator(ResolveAssignmentOperator((assignOp != null ? input.ToString(assignOp.Start, assignOp.Stop) : null)));
					}
					PushFollow(FollowSets.FollowSet143);
					// Calling this same rule for the right side is what makes assignment
					// right-associative.
					rhs = ParseAssignmentExpression();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, rhs.Tree);
					if ( state.backtracking == 0 )
					{
					   
					  	exp.SetValue(((ExpressionResult)rhs).InitExpression);
					  	// Only here does exp replace the plain target as the result.
					  	retval.InitExpression = exp;
					  
					}

					}
					break;

			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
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
    	    	Memoize(input, 35, assignmentExpression_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Matches exactly one token from the assignment-operator set and returns a tree holding only
	/// that token; the caller reads the operator's text through Start and Stop.
	/// </summary>
	[GrammarRule("assignmentOperator")]
	private AstParserRuleReturnScope<object, IToken> ParseAssignmentOperator()
	{   
		AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
		retval.Start = input.LT(1);
		int assignmentOperator_StartIndex = input.Index;
		object root_0 = null;

		IToken set13 = null;

		object set13_tree=null;

		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 36) ) 
    		{
    			return retval; 
    		}
			{
			root_0 = treeAdaptor.Nil();

			set13 = input.LT(1);
			if ( input.LA(1) == 6 || input.LA(1) == 8 || input.LA(1) == ASSIGN || input.LA(1) == DIVASS || input.LA(1) == MODASS || input.LA(1) == MULASS || input.LA(1) == ORASS || input.LA(1) == SHLASS || input.LA(1) == SHRASS || input.LA(1) == SHUASS || input.LA(1) == SUBASS || input.LA(1) == XORASS ) 
			{
				// After a match, errorRecovery is cleared so later errors are reported again, and
				// failed is reset.
				input.Consume();
				if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, treeAdaptor.Create(set13));
				state.errorRecovery = false;
				state.failed = false;
			}
			else 
			{
				// Any other token sets the failure flag while speculating, and otherwise throws
				// MismatchedSetException, which is caught below.
				if ( state.backtracking > 0 ) {state.failed = true; return retval;}
				throw new MismatchedSetException(null, input);
			}
			}
			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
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
    	    	Memoize(input, 36, assignmentOperator_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Parses assignment expressions separated by COMMA. A single operand is returned as is in
	/// UpdateExpression. On the first comma that operand moves into a CommaOperatorStatement, which
	/// replaces UpdateExpression, and each later operand is appended, so a, b, c yields the list
	/// [a, b, c]. COMMA tokens are added as siblings, so the tree stays flat.
	/// </summary>
	[GrammarRule("expression")]
	private ZmScriptParser.ExpressionResult2 ParseExpression2()
	{   
		ZmScriptParser.ExpressionResult2 retval = new ZmScriptParser.ExpressionResult2(this);
		retval.Start = input.LT(1);
		int expression_StartIndex = input.Index;
		object root_0 = null;

		IToken COMMA14 = null;
		AstParserRuleReturnScope<object, IToken> e1 = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning disable 168, 219
		AstParserRuleReturnScope<object, IToken> e2 = default(AstParserRuleReturnScope<object, IToken>);

		object COMMA14_tree=null;
		 DallaRen.Expressions.CommaOperatorStatement exp = new DallaRen.Expressions.CommaOperatorStatement();

		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 37) ) 
    		{
    			return retval; 
    		}
			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet144);
			e1 = ParseAssignmentExpression();
			PopFollow();

			if (state.failed) return retval;
			if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, e1.Tree);
			if ( state.backtracking == 0 ) retval.UpdateExpression = ((ExpressionResult)e1).InitExpression;
			try 
			{
			
				while ( true )
				{
					int alt10 = 2;
					try 
					{
					    switch (input.LA(1)) 
					    {
					          case COMMA:
					          	alt10 = 1;
					          break;

					    }

					} 
					finally 
					{
					}

					// Only COMMA continues the list.
					if ( alt10 != 1 ) break;

					{
					COMMA14 = (IToken)Match(input,COMMA,FollowSets.FollowSet145); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{COMMA14_tree = treeAdaptor.Create(COMMA14);
						treeAdaptor.AddChild(root_0, COMMA14_tree);
					}
					if ( state.backtracking == 0 )
					{
					   
						// The empty-list check makes the wrap happen once, on the first comma;
						// later commas only append.
						if(exp.GetStatements().Count == 0)
						{  
						   exp.GetStatements().Add(retval.UpdateExpression);
						   retval.UpdateExpression = exp;
						}
						
					}
					PushFollow(FollowSets.FollowSet146);
					e2 = ParseAssignmentExpression();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, e2.Tree);
					if ( state.backtracking == 0 )
					{
					  
					  // Operands are appended in source order after the first.
					  exp.GetStatements().Add(((ExpressionResult)e2).InitExpression);
					  
					}

					}
				}

			} 
			finally 
			{
			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
			   // Source positions from the rule's first to last token are attached to the final
			   // expression, whether it is a single operand or the comma list.
			   this.SetStatementLocation(retval.UpdateExpression, retval.Start, retval.Stop); 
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
    	    	Memoize(input, 37, expression_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Accepts a statement terminator: SEMIC, end of input, RBRACE, EOL or MultiLineComment, each
	/// giving a one-token tree; any other token is a no-viable-alternative error for decision 48.
	/// </summary>
	[GrammarRule("semic")]
	private AstParserRuleReturnScope<object, IToken> ParseSemic()
	{   
		AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
		retval.Start = input.LT(1);
		int semic_StartIndex = input.Index;
		object root_0 = null;

		IToken SEMIC15 = null;
		IToken EOF16 = null;
		IToken RBRACE17 = null;
		IToken EOL18 = null;
		IToken MultiLineComment19 = null;

		object SEMIC15_tree=null;
		object EOF16_tree=null;
		object RBRACE17_tree=null;
		object EOL18_tree=null;
		object MultiLineComment19_tree=null;
		// The position marked here, at entry, is the one the RBRACE branch rewinds to.
		int m = input.Mark();
		 // ApplyAsiLineBreak receives the result scope before any token is looked at.
		 this.ApplyAsiLineBreak(retval); 

		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 38) ) 
    		{
    			return retval; 
    		}
			int alt11 = 5;
			try 
			{
			    switch (input.LA(1)) 
			    {
			    case SEMIC:
			    	{
			        alt11 = 1;
			        }
			        break;
			    // -1 is the end-of-input token type, so a statement can end at the end of the
			    // input without a semicolon.
			    case -1:
			    	{
			        alt11 = 2;
			        }
			        break;
			    
			    case RBRACE:
			    	{
			        alt11 = 3;
			        }
			        break;
			    case EOL:
			    	{
			        alt11 = 4;
			        }
			        break;
			    case MultiLineComment:
			    	{
			        alt11 = 5;
			        }
			        break;
			    	default:
			    	    if (state.backtracking > 0) {state.failed = true; return retval;}
			    	    NoViableAltException nvae_d48s0 =
			    	        new NoViableAltException("", 48, 0, input, 1);

			    	    throw nvae_d48s0;
			    }

			} 
			finally 
			{
			}

			switch (alt11) 
			{
				case 1 :
					{
					root_0 = treeAdaptor.Nil();

					SEMIC15 = (IToken)Match(input,SEMIC,FollowSets.FollowSet147); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{SEMIC15_tree = treeAdaptor.Create(SEMIC15);
						treeAdaptor.AddChild(root_0, SEMIC15_tree);
					}

					}
					break;
				case 2 :
					{
					root_0 = treeAdaptor.Nil();

					EOF16 = (IToken)Match(input,-1,FollowSets.FollowSet148); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{EOF16_tree = treeAdaptor.Create(EOF16);
						treeAdaptor.AddChild(root_0, EOF16_tree);
					}

					}
					break;
				case 3 :
					{
					root_0 = treeAdaptor.Nil();

					RBRACE17 = (IToken)Match(input,RBRACE,FollowSets.FollowSet149); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{RBRACE17_tree = treeAdaptor.Create(RBRACE17);
						treeAdaptor.AddChild(root_0, RBRACE17_tree);
					}
					// RBRACE ends the statement without being consumed: outside speculation the
					// stream is rewound to the entry mark, so the enclosing block still sees its
					// closing brace.
					if ( state.backtracking == 0 ) { input.Rewind(m); }

					}
					break;
				case 4 :
					{
					root_0 = treeAdaptor.Nil();

					EOL18 = (IToken)Match(input,EOL,FollowSets.FollowSet150); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{EOL18_tree = treeAdaptor.Create(EOL18);
						treeAdaptor.AddChild(root_0, EOL18_tree);
					}

					}
					break;
				case 5 :
					{
					root_0 = treeAdaptor.Nil();

					MultiLineComment19 = (IToken)Match(input,MultiLineComment,FollowSets.FollowSet151); if (state.failed) return retval;
					if ( (state.backtracking == 0) )
					{MultiLineComment19_tree = treeAdaptor.Create(MultiLineComment19);
						treeAdaptor.AddChild(root_0, MultiLineComment19_tree);
					}

					}
					break;

			}
			// Stop is read after any rewind, so in the RBRACE case it lies before the brace.
			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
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
    	    	Memoize(input, 38, semic_StartIndex); 
    	    }
        }
        return retval;
	}



	/// <summary>
	/// Chooses between a braced block and a simple statement from the first token alone: LBRACE
	/// selects the block, each token type listed below selects a simple statement, and anything
	/// else is a no-viable-alternative error for decision 49. BodyStatement carries the chosen
	/// sub-rule's BlockStatement or ThenStatement.
	/// </summary>
	[GrammarRule("statement")]
	private ZmScriptParser.StatementResult ParseStatement()
	{   
		ZmScriptParser.StatementResult retval = new ZmScriptParser.StatementResult(this);
		retval.Start = input.LT(1);
		int statement_StartIndex = input.Index;
		object root_0 = null;

		AstParserRuleReturnScope<object, IToken> block = default(AstParserRuleReturnScope<object, IToken>);
		#pragma warning disable 168, 219
		AstParserRuleReturnScope<object, IToken> simpleStatement = default(AstParserRuleReturnScope<object, IToken>);

		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 39) ) 
    		{
    			return retval; 
    		}
			int alt12 = 2;
			try 
			{
			    switch (input.LA(1)) 
			    {
			    case LBRACE:
			    	{
			        alt12 = 1;
			        }
			        break;
			    // Numbered and named token types alike are accepted as the start of a simple
			    // statement.
			    case 5:
			    case BOOLEAN:
			    case BREAK:
			    case 19:
			    case 25:
			    case 30:
			    case DEC:
			    case DO:
			    case 41:
			    case 45:
			    case 57:
			    case FLOAT:
			    case 62:
			    case FOREACH:
			    case FUNCTION:
			    case HexIntegerLiteral:
			    case IF:
			    case 77:
			    case 80:
			    case 82:
			    case 84:
			    case 91:
			    case 94:
			    case 96:
			    case LT:
			    case NEW:
			    case NOT:
			    case 115:
			    case 122:
			    case 135:
			    case 139:
			    case SEMIC:
			    case 144:
			    case 152:
			    case 155:
			    case 158:
			    case THIS:
			    case THROW:
			    case TRUE:
			    case 165:
			    case TYPEOF:
			    case VOID:
			    case WHILE:
			    case WITH:
			    	{
			        alt12 = 2;
			        }
			        break;
			    	default:
			    	    if (state.backtracking > 0) {state.failed = true; return retval;}
			    	    NoViableAltException nvae_d49s0 =
			    	        new NoViableAltException("", 49, 0, input, 1);

			    	    throw nvae_d49s0;
			    }

			} 
			finally 
			{
			}

			switch (alt12) 
			{
				case 1 :
					{
					root_0 = treeAdaptor.Nil();

					{
					// Guards the block branch on LBRACE; when the check fails,
					// FailedPredicateException is thrown outside speculation, and failed is set
					// inside it.
					if ( !((input.LA(1) == LBRACE)) )
					{
					    if (state.backtracking > 0) {state.failed = true; return retval;}
					    throw new FailedPredicateException(input, "statement", "Script.Instance != null");
					}
					PushFollow(FollowSets.FollowSet152);
					block = this.ParseBlock();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, block.Tree);
					if ( state.backtracking == 0 ) { retval.BodyStatement = block != null ? ((ZmScriptParser.BlockResult)block).BlockStatement : null; }

					}


					}
					break;
				case 2 :
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet153);
					simpleStatement = this.ParseSimpleStatement();
					PopFollow();

					if (state.failed) return retval;
					if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, simpleStatement.Tree);
					// BodyStatement takes the simple statement's ThenStatement, or null if no
					// result came back.
					if ( state.backtracking == 0 ) { retval.BodyStatement = simpleStatement != null ? ((ZmScriptParser.SimpleStatementResult)simpleStatement).ThenStatement : null; }

					}
					break;

			}
			retval.Stop = input.LT(-1);

			if ( (state.backtracking == 0) )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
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
    	    	Memoize(input, 39, statement_StartIndex); 
    	    }
        }
        return retval;
	}
}
