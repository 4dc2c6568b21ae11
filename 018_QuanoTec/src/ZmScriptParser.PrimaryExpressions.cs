/*
 * Parses the primary-expression level of a script grammar: the keyword THIS, a class name with
 * optional type arguments, a constant, a bracketed array literal, or a parenthesized expression.
 * PrimaryExpression picks one alternative from the next token and delegates to ClassIdentifier,
 * ArrayLiteral or other rule methods of the same partial class, while ArrayLiteral calls ArrayItem
 * once per slot. Each method builds two results side by side: a syntax tree through treeAdaptor
 * and a DallaRen.Expressions object on its result. During backtracking (state.backtracking > 0)
 * neither is built, failures set state.failed instead of throwing, and each rule memoizes its
 * outcome by start index.
 */
using System;
using Antlr.Runtime;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;

using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;
using DallaRen.Expressions;


public partial class ZmScriptParser : Antlr.Runtime.Parser
{
    /// <summary>
    /// Returns the operand for one primary expression in retval.Operand, plus its tree; Operand
    /// stays null when the rule fails, returns early through memoization, or runs while
    /// backtracking.
    /// </summary>
    [GrammarRule("primaryExpression")]
    private ZmScriptParser.PrimaryExpressionResult PrimaryExpression()
    {   ZmScriptParser.PrimaryExpressionResult retval = new ZmScriptParser.PrimaryExpressionResult(this);
        // Start is captured before any token is consumed so the finished tree, or the error node,
        // can be bounded by the first and last tokens of the rule.
        retval.Start = input.LT(1);
        int PrimaryExpression_StartIndex = input.Index;
        object root_0 = null;

        IToken THIS139 = null;
        IToken LPAREN141 = null;
        IToken RPAREN143 = null;
        AstParserRuleReturnScope<object, IToken> classIdentifier140 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> constant100 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> arrayLiteral142 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> expression144 = default(AstParserRuleReturnScope<object, IToken>);

        object THIS139_tree=default(object);
        object LPAREN141_tree=default(object);
        object RPAREN143_tree=default(object);
        try 
    	{
    	    // While speculating, a rule already tried at this position under key 9 is not
    	    // reparsed; the key must match the one passed to Memoize below, or the cached result
    	    // would belong to another rule.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 9) ) 
    	    {
    	    	return retval;
    	    }
            // ( THIS | classIdentifier | constant | arrayLiteral | LPAREN expression RPAREN )
            int alt6 = 5;
            try 
            {
                // One token of lookahead is enough to choose here, because each alternative starts
                // with its own set of token types.
                int LA6_1 = input.LA(1);

                if ( (LA6_1 == THIS) )
                {
                    alt6 = 1;
                }
                else if ( (LA6_1 == Identifier || LA6_1 == LT) )
                {
                    // LT is accepted here because classIdentifier may open with type arguments,
                    // which ClassIdentifier recognises by a leading LT.
                    alt6 = 2;
                }
                else if ( (LA6_1 == 45 || LA6_1 == FALSE || LA6_1 == 72 || LA6_1 == 115 || LA6_1 == 122 || LA6_1 == 139 || LA6_1 == 158 || LA6_1 == 164) )
                {
                    alt6 = 3;
                }
                else if ( (LA6_1 == LBRACK) )
                {
                    alt6 = 4;
                }
                else if ( (LA6_1 == LPAREN) )
                {
                    alt6 = 5;
                }
                else 
                {
                    // Inside a speculative attempt an unexpected token only marks the attempt
                    // failed so the caller can try another path; outside one it raises
                    // NoViableAltException, which the catch below reports and recovers from.
                    if (state.backtracking > 0) {state.failed = true; return retval;}
                    NoViableAltException nvae_d6s1 =
                        new NoViableAltException("", 6, 0, input, 1);

                    throw nvae_d6s1;
                }
            }
            finally 	
            {
            }
            switch (alt6) 
            {
                case 1 :
                    // THIS
                    {
                    	// Each alternative starts its own nil root; child nodes are added under it
                    	// and RulePostProcessing below turns it into the rule's tree.
                    	root_0 = treeAdaptor.Nil();

                    	THIS139 = (IToken)Match(input,THIS,FollowSets.FollowSet26); if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) 
                    	{THIS139_tree = treeAdaptor.Create(THIS139);
                    		treeAdaptor.AddChild(root_0, THIS139_tree);
                    		}
                    		if ( state.backtracking == 0 ) 
                    		{
                    		  // The keyword becomes a plain Identifier carrying the token's own
                    		  // text, so later stages see it like any other name.
                    		  retval.Operand = new DallaRen.Expressions.Identifier(THIS139.Text); 
                    		}

                    	}
                    	break;
                case 2 :
                    // classIdentifier
                    {
                    	root_0 = treeAdaptor.Nil();

                    	// Every call into a sub-rule is bracketed by PushFollow and state._fsp--,
                    	// keeping the follow-set stack used for error recovery balanced; dropping
                    	// either side shifts it for all later rules.
                    	PushFollow(FollowSets.FollowSet27);
                    	classIdentifier140 = ClassIdentifier();
                    	state._fsp--;
                    	// The follow stack is popped before the failure check so a failed
                    	// speculative call still leaves it balanced.
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, classIdentifier140.Tree);
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // The cast relies on ClassIdentifier returning a ClassIdentifierResult,
                    	  // whose exp is created before parsing begins and so is not null here.
                    	  retval.Operand = ((ClassIdentifierResult)classIdentifier140).exp; 
                    	}

                    	}
                    	break;
                case 3 :
                    // constant
                    {
                    	root_0 = treeAdaptor.Nil();

                    	PushFollow(FollowSets.FollowSet28);
                    	constant100 = constant();
                    	state._fsp--;
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, constant100.Tree);
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // The constant's value is read through ExpressionScope, the result type
                    	  // that constant() hands back.
                    	  retval.Operand = ((ExpressionScope)constant100).Value; 
                    	}

                    	}
                    	break;
                case 4 :
                    // arrayLiteral
                    {
                    	root_0 = treeAdaptor.Nil();

                    	PushFollow(FollowSets.FollowSet29);
                    	arrayLiteral142 = ArrayLiteral();
                    	state._fsp--;
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, arrayLiteral142.Tree);
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // ArrayLiteral creates exp before parsing, so the operand is an
                    	  // ArrayDeclaration even for an empty literal or one that hit a syntax
                    	  // error.
                    	  retval.Operand = ((ArrayLiteralResult)arrayLiteral142).exp; 
                    	}

                    	}
                    	break;
                case 5 :
                    // LPAREN expression RPAREN
                    {
                    	root_0 = treeAdaptor.Nil();

                    	// Both parentheses are matched and kept as tree children, but only the
                    	// inner expression becomes the operand, so grouping leaves no node of its
                    	// own in the expression object.
                    	LPAREN141 = (IToken)Match(input,LPAREN,FollowSets.FollowSet30); if (state.failed) return retval;
                    	if ( state.backtracking == 0 )
                    	{LPAREN141_tree = treeAdaptor.Create(LPAREN141);
                    		treeAdaptor.AddChild(root_0, LPAREN141_tree);
                    		}
                    	PushFollow(FollowSets.FollowSet31);
                    	expression144 = ParseExpression2();
                    	state._fsp--;
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression144.Tree);
                    	RPAREN143 = (IToken)Match(input,RPAREN,FollowSets.FollowSet32); if (state.failed) return retval;
                    	if ( state.backtracking == 0 )
                    	{RPAREN143_tree = treeAdaptor.Create(RPAREN143);
                    		treeAdaptor.AddChild(root_0, RPAREN143_tree);
                    		}
                    		if ( state.backtracking == 0 ) 
                    		{
                    		  // The operand is the UpdateExpression of the ExpressionResult2 that
                    		  // ParseExpression2 returned.
                    		  retval.Operand = ((ExpressionResult2)expression144).UpdateExpression;

                    		  // disallowNew is parser-wide state, overwritten on every
                    		  // parenthesized primary: true when the grouped expression is a
                    		  // NewExpression, false for any other grouped expression. It is set
                    		  // only outside backtracking, so speculative passes leave it
                    		  // unchanged.
                    		  this.disallowNew = (((ExpressionResult2)expression144).UpdateExpression is NewExpression); 

                    		}

                    	}
                    	break;
            
            }
            // LT(-1) is the last token consumed, so Stop marks the end of the whole primary
            // expression.
            retval.Stop = input.LT(-1);
            if ( state.backtracking == 0 )
            {
        		// Trees are finished only on the real pass; during backtracking retval.Tree stays
        		// unset.
        		retval.Tree = treeAdaptor.RulePostProcessing(root_0);
        		treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re) 
    	{
            // On a syntax error the parser reports it, skips tokens to resynchronise and returns
            // an error node spanning the consumed tokens, so the enclosing rule can go on; Operand
            // keeps whatever it held, often null.
            ReportError(re);
            Recover(input,re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally 
    	{
            // Memoizing in finally records the outcome for this start index even when the rule
            // failed or threw, so a later speculative visit at the same position returns at once.
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 9, PrimaryExpression_StartIndex); 
            }
        }
        return retval;
    }
    /// <summary>
    /// Parses an optional type-argument list followed by exactly one Identifier into a DallaRen
    /// ClassIdentifier; with no leading LT, TypeArguments is left as the constructor set it and
    /// only the name is filled in.
    /// </summary>
    [GrammarRule("classIdentifier")]
    private ZmScriptParser.ClassIdentifierResult ClassIdentifier()
    {   ZmScriptParser.ClassIdentifierResult retval = new ZmScriptParser.ClassIdentifierResult(this);
        retval.Start = input.LT(1);
        int ClassIdentifier_StartIndex = input.Index;
        object root_0 = null;

        IToken Identifier146 = null;
        AstParserRuleReturnScope<object, IToken> typeArguments145 = default(AstParserRuleReturnScope<object, IToken>);

        object Identifier146_tree=default(object);

        	// exp is created before the try, so callers always get a non-null object, even after
        	// errors or memoized early returns; its contents are filled in only on the
        	// non-backtracking pass.
        	retval.exp = new DallaRen.Expressions.ClassIdentifier(); 
        try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 10) ) 
    	    {
    	    	return retval;
    	    }
            // ( typeArguments )? Identifier
            {
            	root_0 = treeAdaptor.Nil();

            	// ( typeArguments )?
            	int alt7 = 2;
            	try 
            	{
            	    int LA7_1 = input.LA(1);

            	    // A leading LT is the only signal for type arguments; any other token skips
            	    // straight to the Identifier match.
            	    if ( (LA7_1 == LT) )
            	    {
            	        alt7 = 1;
            	    }
            	}
            	finally 	
            	{
            	}
            	switch (alt7) 
            	{
            	    case 1 :
            	        // typeArguments
            	        {
            	        	PushFollow(FollowSets.FollowSet33);
            	        	typeArguments145 = ParseCallTypeLists();
            	        	state._fsp--;
            	        	if (state.failed) return retval;
            	        	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, typeArguments145.Tree);
            	        	if ( state.backtracking == 0 ) 
            	        	{
            	        	  // TypeArguments takes the types list from the CallTypeListsResult
            	        	  // that ParseCallTypeLists returned.
            	        	  retval.exp.TypeArguments = ((CallTypeListsResult)typeArguments145).types;
            	        	}

            	        	}
            	        	break;
            	
            	}

            	// The Identifier is required; if it is missing, Match raises a
            	// RecognitionException, or marks failure while backtracking, and SetName is never
            	// reached.
            	Identifier146 = (IToken)Match(input,Identifier,FollowSets.FollowSet34); if (state.failed) return retval;
            	if ( state.backtracking == 0 )
            	{Identifier146_tree = treeAdaptor.Create(Identifier146);
            		treeAdaptor.AddChild(root_0, Identifier146_tree);
            		}
            		if ( state.backtracking == 0 ) 
            		{
            		  // Passes the token text, or null when no token object was returned by Match.
            		  retval.exp.SetName((Identifier146 != null) ? Identifier146.Text : null); 
            		}

            }

            retval.Stop = input.LT(-1);
            if ( state.backtracking == 0 )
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
            	Memoize(input, 10, ClassIdentifier_StartIndex); 
            }
        }
        return retval;
    }
    /// <summary>
    /// Parses a bracketed, comma-separated list into an ArrayDeclaration; each ArrayItem result
    /// with a non-null Body is appended to its elements in order, so an empty slot followed by a
    /// comma becomes an "undefined" identifier while an empty slot before the closing bracket adds
    /// nothing.
    /// </summary>
    [GrammarRule("arrayLiteral")]
    private ZmScriptParser.ArrayLiteralResult ArrayLiteral()
    {   ZmScriptParser.ArrayLiteralResult retval = new ZmScriptParser.ArrayLiteralResult(this);
        retval.Start = input.LT(1);
        int ArrayLiteral_StartIndex = input.Index;
        object root_0 = null;

        IToken LBRACK147 = null;
        IToken COMMA149 = null;
        IToken RBRACK151 = null;
        AstParserRuleReturnScope<object, IToken> arrayItem148 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> arrayItem150 = default(AstParserRuleReturnScope<object, IToken>);

        object LBRACK147_tree=default(object);
        object COMMA149_tree=default(object);
        object RBRACK151_tree=default(object);

        	// Created before the try so the cast in PrimaryExpression always finds an object, even
        	// when parsing fails.
        	retval.exp = new ArrayDeclaration(); 
        try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 11) ) 
    	    {
    	    	return retval;
    	    }
            // LBRACK ( arrayItem ( options {k=1; backtrack=false; } : COMMA arrayItem )* )? RBRACK
            {
            	root_0 = treeAdaptor.Nil();

            	LBRACK147 = (IToken)Match(input,LBRACK,FollowSets.FollowSet35); if (state.failed) return retval;
            	if ( state.backtracking == 0 )
            	{LBRACK147_tree = treeAdaptor.Create(LBRACK147);
            		treeAdaptor.AddChild(root_0, LBRACK147_tree);
            		}
            	// ( arrayItem ( options {k=1; backtrack=false; } : COMMA arrayItem )* )?
            	int alt9 = 2;
            	// Decides whether any items follow the opening bracket: the listed tokens can
            	// begin an item, and COMMA is among them because a leading empty slot is allowed,
            	// as in [,a], which yields undefined then a.
            	switch ( input.LA(1) ) 
            	{
            	    case 5:
            	    case COMMA:
            	    case 34:
            	    case 45:
            	    case FALSE:
            	    case 66:
            	    case 72:
            	    case 77:
            	    case 82:
            	    case Identifier:
            	    case LBRACK:
            	    case LPAREN:
            	    case LT:
            	    case NEW:
            	    case NOT:
            	    case 115:
            	    case 122:
            	    case 139:
            	    case 152:
            	    case 158:
            	    case THIS:
            	    case 164:
            	    case 166:
            	    case VOID:
            	    	{
            	        alt9 = 1;
            	        }
            	        break;
            	    // For an immediate RBRACK the item path is taken only if
            	    // Speculate(ExpressionList) succeeds and the next token is then COMMA or
            	    // RBRACK; otherwise alt9 stays 2 and the bracket is matched directly. Any
            	    // token outside both lists also leaves alt9 at 2, so the RBRACK match below
            	    // fails.
            	    case RBRACK:
            	    	{
            	        int LA9_10 = input.LA(2);

            	        if ( (Speculate(ExpressionList)) )
            	        {
            	            int LA9_13 = input.LA(1);

            	            if ( (LA9_13 == COMMA || LA9_13 == RBRACK) )
            	            {
            	                alt9 = 1;
            	            }
            	        }
            	        }
            	        break;

            	}

            	switch (alt9) 
            	{
            	    case 1 :
            	        // arrayItem ( options {k=1; backtrack=false; } : COMMA arrayItem )*
            	        {
            	        	PushFollow(FollowSets.FollowSet36);
            	        	arrayItem148 = ArrayItem();
            	        	state._fsp--;
            	        	if (state.failed) return retval;
            	        	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, arrayItem148.Tree);
            	        	if ( state.backtracking == 0 ) 
            	        	{
            	        	  // Null bodies are dropped here, which is how the empty slot at the
            	        	  // end of [a,] adds no element.
            	        	  if(((ArrayItemResult)arrayItem148).Body != null) retval.exp.GetElements().Add(((ArrayItemResult)arrayItem148).Body); 
            	        	}
            	        	// ( options {k=1; backtrack=false; } : COMMA arrayItem )*
            	        	do 
            	        	{
            	        	    int alt8 = 2;
            	        	    int LA8_1 = input.LA(1);

            	        	    // Only COMMA continues the loop; any other token ends the list and
            	        	    // must then be RBRACK.
            	        	    if ( (LA8_1 == COMMA) )
            	        	    {
            	        	        alt8 = 1;
            	        	    }


            	        	    switch (alt8) 
            	        		{
            	        			case 1 :
            	        			    // COMMA arrayItem
            	        			    {
            	        			    	COMMA149 = (IToken)Match(input,COMMA,FollowSets.FollowSet37); if (state.failed) return retval;
            	        			    	if ( state.backtracking == 0 )
            	        			    	{COMMA149_tree = treeAdaptor.Create(COMMA149);
            	        			    		treeAdaptor.AddChild(root_0, COMMA149_tree);
            	        			    		}
            	        			    	PushFollow(FollowSets.FollowSet38);
            	        			    	arrayItem150 = ArrayItem();
            	        			    	state._fsp--;
            	        			    	if (state.failed) return retval;
            	        			    	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, arrayItem150.Tree);
            	        			    	if ( state.backtracking == 0 ) 
            	        			    	{
            	        			    	  // Tracing [a,,b]: a is added, the first COMMA leads
            	        			    	  // to an empty slot that yields undefined, the second
            	        			    	  // COMMA leads to b, giving elements a, undefined, b.
            	        			    	  if(((ArrayItemResult)arrayItem150).Body != null) retval.exp.GetElements().Add(((ArrayItemResult)arrayItem150).Body); 
            	        			    	}

            	        			    	}
            	        			    	break;

            	        			default:
            	        			    goto loop8;
            	        	    }
            	        	} while (true);

            	        	loop8:
            	        		;	// Stops C# compiler whining that label 'loop8' has no statements


            	        	}
            	        	break;
            	
            	}

            	// The closing bracket is required; a missing or unexpected token here raises a
            	// RecognitionException handled by the catch.
            	RBRACK151 = (IToken)Match(input,RBRACK,FollowSets.FollowSet39); if (state.failed) return retval;
            	if ( state.backtracking == 0 )
            	{RBRACK151_tree = treeAdaptor.Create(RBRACK151);
            		treeAdaptor.AddChild(root_0, RBRACK151_tree);
            		}

            }

            retval.Stop = input.LT(-1);
            if ( state.backtracking == 0 )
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
            	Memoize(input, 11, ArrayLiteral_StartIndex); 
            }
        }
        return retval;
    }
    /// <summary>
    /// Parses one slot of an array literal and leaves its value in Body: an assignment expression,
    /// an Identifier named "undefined" when the slot is empty and a COMMA follows, or null when the
    /// slot is empty and RBRACK follows. Neither empty case consumes a token, leaving the separator
    /// or bracket for ArrayLiteral to match.
    /// </summary>
    [GrammarRule("arrayItem")]
    private ZmScriptParser.ArrayItemResult ArrayItem()
    {   ZmScriptParser.ArrayItemResult retval = new ZmScriptParser.ArrayItemResult(this);
        retval.Start = input.LT(1);
        int ArrayItem_StartIndex = input.Index;
        object root_0 = null;

        AstParserRuleReturnScope<object, IToken> expression152 = default(AstParserRuleReturnScope<object, IToken>);

        try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 12) ) 
    	    {
    	    	return retval;
    	    }
            root_0 = treeAdaptor.Nil();

            // ( expression | {...}? | {...}?)
            int alt10 = 3;
            try 
            {
                int LA10_1 = input.LA(1);

                // Tokens that can begin an expression select the expression branch; this list
                // equals ArrayLiteral's start set except that COMMA is treated separately as an
                // empty slot.
                switch (LA10_1)
                {
                    case 5:
                    case 34:
                    case 45:
                    case FALSE:
                    case 66:
                    case 72:
                    case 77:
                    case 82:
                    case Identifier:
                    case LBRACK:
                    case LPAREN:
                    case LT:
                    case NEW:
                    case NOT:
                    case 115:
                    case 122:
                    case 139:
                    case 152:
                    case 158:
                    case THIS:
                    case 164:
                    case 166:
                    case VOID:
                        alt10 = 1;
                        break;
                    // End of input, COMMA or RBRACK mean the slot is empty; the choice between an
                    // elided slot and a final empty slot is made from the token read after
                    // Speculate(ExpectComma).
                    case -1:
                    case COMMA:
                    case RBRACK:
                        {
                        input.LA(2);

                        if ( Speculate(ExpectComma) && input.LA(1) == COMMA )
                        {
                            alt10 = 2;
                        }
                        else if ( input.LA(1) == RBRACK )
                        {
                            alt10 = 3;
                        }
                        else
                        {
                            if (state.backtracking > 0) {state.failed = true; return retval;}
                            // The decision state passed to NoViableAltException records which
                            // empty-slot token was seen: 2 for COMMA, 3 for RBRACK, and 4 for the
                            // remaining case, end of input.
                            int decisionState = (LA10_1 == COMMA) ? 2 : ((LA10_1 == RBRACK) ? 3 : 4);
                            throw new NoViableAltException("", 10, decisionState, input, 2);
                        }
                        }
                        break;
                    default:
                        if (state.backtracking > 0) {state.failed = true; return retval;}
                        throw new NoViableAltException("", 10, 0, input, 1);
                }
            }
            finally 	
            {
            }
            switch (alt10) 
            {
                case 1 :
                    // expression
                    {
                    	PushFollow(FollowSets.FollowSet40);
                    	// The item is parsed by ParseAssignmentExpression and its InitExpression
                    	// becomes the slot's value.
                    	expression152 = ParseAssignmentExpression();
                    	state._fsp--;
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, expression152.Tree);
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  retval.Body = ((ExpressionResult)expression152).InitExpression; 
                    	}

                    	}
                    	break;
                case 2 :
                    // {...}?
                    {
                    	// The predicate re-checks the next token; when it fails it marks the
                    	// attempt failed while backtracking, or throws FailedPredicateException,
                    	// which the catch reports.
                    	if ( !(input.LA(1) == COMMA) ) 
                    	{
                    	    if (state.backtracking > 0) {state.failed = true; return retval;}
                    	    throw new FailedPredicateException(input, "arrayItem", "IsComma(input.LT(1))");
                    	}
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // An elided slot becomes the name undefined so it still takes up a
                    	  // position in the element list.
                    	  retval.Body = new DallaRen.Expressions.Identifier("undefined"); 
                    	}

                    	}
                    	break;
                case 3 :
                    // {...}?
                    {
                    	if ( !(input.LA(1) == RBRACK) ) 
                    	{
                    	    if (state.backtracking > 0) {state.failed = true; return retval;}
                    	    throw new FailedPredicateException(input, "arrayItem", "IsRBRACK(input.LT(1))");
                    	}
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // A null Body tells ArrayLiteral to add nothing, so [a,] has the single
                    	  // element a.
                    	  retval.Body = null; 
                    	}

                    	}
                    	break;
            
            }
            retval.Stop = input.LT(-1);
            if ( state.backtracking == 0 )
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
            // Key 12 must stay equal to the one checked by AlreadyParsedRule at the top of this
            // method.
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 12, ArrayItem_StartIndex); 
            }
        }
        return retval;
    }
}
