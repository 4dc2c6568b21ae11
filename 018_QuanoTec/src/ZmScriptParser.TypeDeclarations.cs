/*
 * Parses a type declaration and the list of annotations and modifier keywords that can precede it,
 * building an ANTLR tree and DallaRen.Expressions objects together. ParseTypeDeclaration looks at
 * the first token. For annotation or modifier tokens it tries four predicates in a fixed order
 * through Speculate; otherwise one token picks the branch. It then calls the class, enum,
 * interface or delegate rule, or matches a lone SEMIC. ParseModifiers loops over annotations and
 * keywords, collecting them into one Modifiers object. Both methods share the parser state: while
 * state.backtracking is above zero they build nothing, report failure through state.failed, and
 * memoize their outcome under rule indexes 77 and 78.
 */
using System;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using Antlr.Runtime.Tree;

public partial class ZmScriptParser : Parser
{
	/// <summary>
	/// Returns a DeclarationResult whose ret is a TypeDeclaration with one part filled by the
	/// chosen branch, or no part for a lone semicolon. Start and Stop span the tokens consumed, and
	/// the tree is built only outside speculation.
	/// </summary>
	[GrammarRule("typeDeclaration")]
	private ZmScriptParser.DeclarationResult ParseTypeDeclaration()
	{
		// The return scope is created before anything is consumed, so even an early return during
		// speculation hands back a valid object.
		ZmScriptParser.DeclarationResult retval = new ZmScriptParser.DeclarationResult(this);
		// Start is the first token of the declaration and is used later for the tree's token
		// boundaries and the statement location.
		retval.Start = input.LT(1);
		// The stream position on entry is kept so that the finally block memoizes the result
		// against where the rule began, not where it stopped.
		int typeDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken SEMIC30 = null;
		AstParserRuleReturnScope<object, IToken> f0 = null;

		AstParserRuleReturnScope<object, IToken> f1 = null;

		AstParserRuleReturnScope<object, IToken> f2 = null;

		AstParserRuleReturnScope<object, IToken> f3 = null;


		object SEMIC30_tree=null;
		// d is filled in by whichever branch runs and is published through retval.ret only on a
		// successful, non-speculative parse.
		DallaRen.Expressions.TypeDeclaration d = new DallaRen.Expressions.TypeDeclaration();

		try 
    	{
    	    // While speculating, a rule already tried at this position is not parsed again. The
    	    // memo from AlreadyParsedRule decides the outcome, and retval is returned as it
    	    // stands.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 77) ) 
    	    {
    	    	return retval; 
    	    }
			// Every path through the following switch either assigns alt5 or leaves the method, so
			// this initial 5 never picks a branch by itself.
			int alt5 = 5;
			try 
			{
				// The branch is chosen from the first token, with a second token of lookahead
				// where speculation is needed.
				switch ( input.LA(1) ) 
				{
				// The sixteen leading-token cases below are exactly the tokens ParseModifiers
				// accepts, so any of the four declaration forms can start with them. The
				// predicates are tried in order, and the first for which Speculate returns true
				// wins. Example: a leading PUBLIC where UnaryOperator fails and BinaryOperator
				// succeeds sets alt5 to 2, and the enum rule runs.
				case 182:
					{
					int LA5_1 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						// Inside a speculation, no exception is thrown: state.failed tells the
						// enclosing predicate that this path did not match. Outside it, a
						// NoViableAltException goes to the catch block below.
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 1, input, 2);

						throw noViableAlt;
					}
					}
					break;
				// Same predicate order as for the previous token. Only the state number passed to
				// the exception differs from case to case.
				case 91:
					{
					int LA5_2 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 2, input, 2);

						throw noViableAlt;
					}
					}
					break;
				// Access keywords lead to the same four-way speculation. Because the predicates
				// run before anything is consumed, the modifiers are parsed again by whichever
				// declaration rule is then called.
				case PUBLIC:
					{
					int LA5_3 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 3, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case PROTECTED:
					{
					int LA5_4 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 4, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case PRIVATE:
					{
					int LA5_5 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 5, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case STATIC:
					{
					int LA5_6 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 6, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case 4:
					{
					int LA5_7 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 7, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case FINAL:
					{
					int LA5_8 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 8, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case NATIVE:
					{
					int LA5_9 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 9, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case VIRTUAL:
					{
					int LA5_10 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 10, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case OVERRIDE:
					{
					int LA5_11 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 11, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case SYNCHRONIZED:
					{
					int LA5_12 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 12, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case TRANSIENT:
					{
					int LA5_13 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 13, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case VOLATILE:
					{
					int LA5_14 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 14, input, 2);

						throw noViableAlt;
					}
					}
					break;
				// T__191 and EVENT follow the same pattern as the other modifier tokens.
				case T__191:
					{
					int LA5_15 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 15, input, 2);

						throw noViableAlt;
					}
					}
					break;
				case EVENT:
					{
					int LA5_16 = input.LA(2);

					if ( (Speculate(UnaryOperator)) ) 
					{
						alt5 = 1;
					}
					else if ( (Speculate(BinaryOperator)) ) 
					{
						alt5 = 2;
					}
					else if ( (Speculate(InterfaceDeclarationPredicate)) ) 
					{
						alt5 = 3;
					}
					else if ( (Speculate(CastOperator)) ) 
					{
						alt5 = 4;
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 16, input, 2);

						throw noViableAlt;
					}
					}
					break;
				// These four token types pick a branch directly without speculation: 26 gives 1,
				// 48 gives 2, 81 gives 3 and 36 gives 4.
				case 26:
					{
					alt5 = 1;
					}
					break;
				case 48:
					{
					alt5 = 2;
					}
					break;
				case 81:
					{
					alt5 = 3;
					}
					break;
				case 36:
					{
					alt5 = 4;
					}
					break;
				// A lone SEMIC is accepted as a declaration of its own.
				case SEMIC:
					{
					alt5 = 5;
					}
					break;
				// Any other first token cannot start a type declaration. It fails quietly during
				// speculation and raises an exception otherwise.
				default:
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException noViableAlt = new NoViableAltException("", 103, 0, input, 1);

						throw noViableAlt;
					}
				}

			}
			finally 
			{
			}
			// Runs the chosen branch. Branches 1 to 4 each call one sub-rule, and branch 5 matches
			// a single token.
			switch (alt5) 
			{
				case 1 :
					{
					// The nil root collects the children of this rule. RulePostProcessing later
					// simplifies it.
					root_0 = treeAdaptor.Nil();

					// PushFollow and the state._fsp-- after the call must stay paired. The pushed
					// follow set guides error recovery inside the sub-rule, and leaving it on the
					// stack would give later recovery the wrong set.
					PushFollow(FollowSets.FollowSet348);
					f0 = ParseNormalClassDeclaration();

					state._fsp--;
					// A sub-rule that failed during speculation makes this rule fail at once,
					// passing the failure up to the caller's predicate.
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, f0.Tree);
					if ( (state.backtracking == 0) )
					{
					  	// The class rule's result is cast to ClassDeclarationResult and its ret is
					  	// stored in d.StructPart.
					  	d.StructPart = ((ZmScriptParser.ClassDeclarationResult)f0).ret;
					}

					}
					break;
				case 2 :
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet349);
					f1 = ParseEnumDeclaration();

					state._fsp--;
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, f1.Tree);
					if ( (state.backtracking == 0) )
					{
					  	// The enum rule's result goes into d.EnumPart.
					  	d.EnumPart = ((ZmScriptParser.EnumDeclarationResult)f1).ret;
					}

					}
					break;
				case 3 :
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet350);
					f2 = ParseNormalInterfaceDeclaration();

					state._fsp--;
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, f2.Tree);
					if ( (state.backtracking == 0) )
					{
					  	// The interface rule's result goes into d.InterfacePart.
					  	d.InterfacePart = ((ZmScriptParser.NormalInterfaceDeclarationReturn)f2).ret;
					}

					}
					break;
				case 4 :
					{
					root_0 = treeAdaptor.Nil();

					PushFollow(FollowSets.FollowSet351);
					f3 = ParseDelegateDeclaration();

					state._fsp--;
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, f3.Tree);
					if ( (state.backtracking == 0) )
					{
					  	// The delegate rule's result is stored in d.ClassPart.
					  	d.ClassPart = ((ZmScriptParser.DelegateDeclarationRule)f3).ret;
					}

					}
					break;
				case 5 :
					{
					root_0 = treeAdaptor.Nil();

					// Match consumes the SEMIC. If it fails during speculation, the method returns
					// with state.failed set.
					SEMIC30=(IToken)Match(input,SEMIC,FollowSets.FollowSet352); if (state.failed) return retval;
					// For a lone semicolon, only a tree node is added and d keeps no part.
					if ( state.backtracking == 0 )
					{SEMIC30_tree = treeAdaptor.Create(SEMIC30);
					treeAdaptor.AddChild(root_0, SEMIC30_tree);
					}

					}
					break;

			}
			// LT(-1) is the last token consumed, so Start through Stop covers the whole
			// declaration.
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
			  	retval.ret = d;
			    // The span from Start to Stop is recorded on the TypeDeclaration through
			    // SetStatementLocation.
			    SetStatementLocation(retval.ret, retval.Start, retval.Stop);
			}

			

		}
		catch (RecognitionException re) 
		{
			// On a recognition error the error is reported, Recover skips tokens so parsing can go
			// on, and an error node stands in for the tree. retval.ret is not assigned on this
			// path.
			ReportError(re);
			Recover(input,re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally 
    	{
        	// Only speculative runs are memoized. A later speculation at the same start index can
        	// then reuse the success or failure instead of parsing again.
        	if ( state.backtracking > 0 ) 
        	{
        		Memoize(input, 77, typeDeclaration_StartIndex); 
        	}
        }
		return retval;
	}

	/// <summary>
	/// Consumes zero or more annotations and modifier keywords in any order and returns them as one
	/// Modifiers object. Example: for "public static Foo", PUBLIC and then STATIC are matched,
	/// m.flags gains Public and Static, and the loop stops at Foo without consuming it.
	/// </summary>
	[GrammarRule("modifiers")]
	private ZmScriptParser.ModifiersReturn ParseModifiers()
	{
		ZmScriptParser.ModifiersReturn retval = new ZmScriptParser.ModifiersReturn(this);
		retval.Start = input.LT(1);
		int modifiers_StartIndex = input.Index;
		object root_0 = null;

		IToken PUBLIC31 = null;
		IToken PROTECTED32 = null;
		IToken PRIVATE33 = null;
		IToken STATIC34 = null;
		IToken ABSTRACT35 = null;
		IToken FINAL36 = null;
		IToken NATIVE37 = null;
		IToken VIRTUAL38 = null;
		IToken OVERRIDE39 = null;
		IToken SYNCHRONIZED40 = null;
		IToken TRANSIENT41 = null;
		IToken VOLATILE42 = null;
		IToken T__19143 = null;
		IToken EVENT44 = null;
		AstParserRuleReturnScope<object, IToken> f5 = null;


		object PUBLIC31_tree=null;
		object PROTECTED32_tree=null;
		object PRIVATE33_tree=null;
		object STATIC34_tree=null;
		object ABSTRACT35_tree=null;
		object FINAL36_tree=null;
		object NATIVE37_tree=null;
		object VIRTUAL38_tree=null;
		object OVERRIDE39_tree=null;
		object SYNCHRONIZED40_tree=null;
		object TRANSIENT41_tree=null;
		object VOLATILE42_tree=null;
		object T__191_tree=null;
		object EVENT44_tree=null;
		// m gathers annotations and flags across all loop passes and becomes retval.ret only
		// outside speculation.
		DallaRen.Expressions.Modifiers m = new DallaRen.Expressions.Modifiers();

		try 
    	{
    	    // Memoized speculation short-circuits here exactly as in ParseTypeDeclaration, using
    	    // rule index 78.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 78) ) 
    	    {
    	    	return retval; 
    	    }
			{
			// Every matched annotation or keyword is added as a child of this single nil root, in
			// source order.
			root_0 = treeAdaptor.Nil();

			try 
			{
				// The loop runs once per annotation or modifier and ends at the first token the
				// switch does not list.
				bool loop6 = true;
				while ( loop6 )
				{
					// No case sets alt6 to 16, so an unlisted token falls to default and ends the
					// loop. This also makes an empty modifier list valid: if the first token is
					// unlisted, nothing is consumed.
					int alt6 = 16;
					try 
			    	{
			    		switch ( input.LA(1) ) 
			    		{
			    		// Token types 91 and 182 both start an annotation.
			    		case 91:
						case 182:
							{
							alt6 = 1;
							}
							break;
						case PUBLIC:
							{
							alt6 = 2;
							}
							break;
						case PROTECTED:
							{
							alt6 = 3;
							}
							break;
						case PRIVATE:
							{
							alt6 = 4;
							}
							break;
						case STATIC:
							{
							alt6 = 5;
							}
							break;
						case 4:
							{
							alt6 = 6;
							}
							break;
						case FINAL:
							{
							alt6 = 7;
							}
							break;
						case NATIVE:
							{
							alt6 = 8;
							}
							break;
						case VIRTUAL:
							{
							alt6 = 9;
							}
							break;
						case OVERRIDE:
							{
							alt6 = 10;
							}
							break;
						case SYNCHRONIZED:
							{
							alt6 = 11;
							}
							break;
						case TRANSIENT:
							{
							alt6 = 12;
							}
							break;
						case VOLATILE:
							{
							alt6 = 13;
							}
							break;
						case T__191:
							{
							alt6 = 14;
							}
							break;
						case EVENT:
							{
							alt6 = 15;
							}
							break;
			    		}

			    	}
					finally 
			    	{
			    	}
			    	switch (alt6) 
					{
					case 1 :
						{
						PushFollow(FollowSets.FollowSet353);
						f5 = ParseAnnotation();

						state._fsp--;
						if (state.failed) return retval;
						if (state.backtracking == 0) treeAdaptor.AddChild(root_0, f5.Tree);
						if ( state.backtracking == 0 )
						{
						  	// Annotations are appended in the order they appear, and repeats are
						  	// kept.
						  	m.Annotations.Add(((ZmScriptParser.AnnotationResult)f5).Annotation);
						}

						}
						break;
					case 2 :
						{
						PUBLIC31=(IToken)Match(input,PUBLIC,FollowSets.FollowSet354); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{PUBLIC31_tree = treeAdaptor.Create(PUBLIC31);
						treeAdaptor.AddChild(root_0, PUBLIC31_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	// Flags are combined with OR, so a repeated keyword such as "public
						  	// public" gives the same flags as a single one and raises no error.
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Public;
						}

						}
						break;
					case 3 :
						{
						PROTECTED32=(IToken)Match(input,PROTECTED,FollowSets.FollowSet355); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{PROTECTED32_tree = treeAdaptor.Create(PROTECTED32);
						treeAdaptor.AddChild(root_0, PROTECTED32_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Protected;
						}

						}
						break;
					case 4 :
						{
						PRIVATE33=(IToken)Match(input,PRIVATE,FollowSets.FollowSet356); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{PRIVATE33_tree = treeAdaptor.Create(PRIVATE33);
						treeAdaptor.AddChild(root_0, PRIVATE33_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Private;
						}

						}
						break;
					case 5 :
						{
						STATIC34=(IToken)Match(input,STATIC,FollowSets.FollowSet357); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{STATIC34_tree = treeAdaptor.Create(STATIC34);
						treeAdaptor.AddChild(root_0, STATIC34_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Static;
						}

						}
						break;
					case 6 :
						{
						// The token of type 4 is matched here and sets the Abstract flag.
						ABSTRACT35=(IToken)Match(input,4,FollowSets.FollowSet358); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{ABSTRACT35_tree = treeAdaptor.Create(ABSTRACT35);
						treeAdaptor.AddChild(root_0, ABSTRACT35_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Abstract;
						}

						}
						break;
					case 7 :
						{
						// FINAL, NATIVE, SYNCHRONIZED, TRANSIENT, VOLATILE and T__191 only add a
						// tree node. m.flags is left unchanged for them.
						FINAL36=(IToken)Match(input,FINAL,FollowSets.FollowSet359); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{FINAL36_tree = treeAdaptor.Create(FINAL36);
						treeAdaptor.AddChild(root_0, FINAL36_tree);
						}

						}
						break;
					case 8 :
						{
						NATIVE37=(IToken)Match(input,NATIVE,FollowSets.FollowSet360); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{NATIVE37_tree = treeAdaptor.Create(NATIVE37);
						treeAdaptor.AddChild(root_0, NATIVE37_tree);
						}

						}
						break;
					case 9 :
						{
						VIRTUAL38=(IToken)Match(input,VIRTUAL,FollowSets.FollowSet361); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{VIRTUAL38_tree = treeAdaptor.Create(VIRTUAL38);
						treeAdaptor.AddChild(root_0, VIRTUAL38_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Virtual;
						}

						}
						break;
					case 10 :
						{
						OVERRIDE39=(IToken)Match(input,OVERRIDE,FollowSets.FollowSet362); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{OVERRIDE39_tree = treeAdaptor.Create(OVERRIDE39);
						treeAdaptor.AddChild(root_0, OVERRIDE39_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Override;
						}

						}
						break;
					case 11 :
						{
						SYNCHRONIZED40=(IToken)Match(input,SYNCHRONIZED,FollowSets.FollowSet363); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{SYNCHRONIZED40_tree = treeAdaptor.Create(SYNCHRONIZED40);
						treeAdaptor.AddChild(root_0, SYNCHRONIZED40_tree);
						}

						}
						break;
					case 12 :
						{
						TRANSIENT41=(IToken)Match(input,TRANSIENT,FollowSets.FollowSet364); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{TRANSIENT41_tree = treeAdaptor.Create(TRANSIENT41);
						treeAdaptor.AddChild(root_0, TRANSIENT41_tree);
						}

						}
						break;
					case 13 :
						{
						VOLATILE42=(IToken)Match(input,VOLATILE,FollowSets.FollowSet365); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{VOLATILE42_tree = treeAdaptor.Create(VOLATILE42);
						treeAdaptor.AddChild(root_0, VOLATILE42_tree);
						}

						}
						break;
					case 14 :
						{
						T__19143=(IToken)Match(input,T__191,FollowSets.FollowSet366); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{T__191_tree = treeAdaptor.Create(T__19143);
						treeAdaptor.AddChild(root_0, T__191_tree);
						}

						}
						break;
					case 15 :
						{
						// EVENT both adds a tree node and sets the Event flag.
						EVENT44=(IToken)Match(input,EVENT,FollowSets.FollowSet367); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{EVENT44_tree = treeAdaptor.Create(EVENT44);
						treeAdaptor.AddChild(root_0, EVENT44_tree);
						}
						if ( state.backtracking == 0 )
						{
						  	m.flags = m.flags | DallaRen.Expressions.ModifyFlags.Event;
						}

						}
						break;

					// Leaving the loop consumes nothing, so the token that ended the modifier list
					// stays for the caller.
					default:
					    loop6 = false;
					    break;
					}
				}

			}
			finally 
			{
			}


			}

			// Stop is the last modifier consumed. With an empty list it is the token before Start.
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
			  	// m is published only when not speculating; during backtracking retval.ret is not
			  	// assigned.
			  	retval.ret = m;
			}

			

		}
		catch (RecognitionException re) 
		{
			// Errors are reported and recovered from just as in ParseTypeDeclaration, with an
			// error node standing in for the tree.
			ReportError(re);
			Recover(input,re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally 
    	{
        	// Speculative outcomes are memoized under rule index 78, keyed by the start position
        	// saved on entry.
        	if ( state.backtracking > 0 ) 
        	{
        		Memoize(input, 78, modifiers_StartIndex); 
        	}
        }
		return retval;
	}
}
