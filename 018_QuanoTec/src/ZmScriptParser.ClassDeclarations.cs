/*
 * Parses class, enum and type-parameter declarations with the ANTLR runtime: each method
 * recognises one grammar rule by matching tokens in a fixed order and calling sibling rules such
 * as ParseModifiers, ParseType, ParseTypeList and ParseClassBody. Each method builds two results
 * side by side: a syntax tree assembled through treeAdaptor, and a semantic object (member
 * declaration, type-parameter list, enum declaration or enum constant) returned on the result.
 * Both are built only while state.backtracking is zero. During speculative parsing the methods
 * just consume tokens and report failure through state.failed instead of throwing. They also
 * memoize their outcome by rule index and start position, so a repeated attempt at the same spot
 * can be skipped.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class ZmScriptParser : Parser
{

	// $ANTLR start "normalClassDeclaration"
	[GrammarRule("normalClassDeclaration")]
	private ZmScriptParser.ClassDeclarationResult ParseNormalClassDeclaration() // throws RecognitionException
	{   
		// Recognises modifiers, CLASS, an Identifier, optional type parameters, an optional base
		// type, an optional IMPLEMENTS type list and a mandatory class body, in that order,
		// filling a MemberDeclaration as it goes. For example CLASS Identifier COLON type
		// classBody skips the type-parameter and IMPLEMENTS branches because their lookahead
		// tokens are absent, so only SetName, SetMemType and ClassBody are applied after the
		// modifiers.
		ZmScriptParser.ClassDeclarationResult retval = new ZmScriptParser.ClassDeclarationResult(this);
		// Start is the first lookahead token, taken before anything is consumed; with Stop, set
		// later, it bounds both the tree and the statement location.
		retval.Start = input.LT(1);
		// The position of the first token is the memoization key used in the finally block, so it
		// must be read before any token is consumed.
		int normalClassDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken name = null;
		IToken super = null;
		IToken Class3 = null;
		IToken string_literal7 = null;
		AstParserRuleReturnScope<object, IToken> classModifiers1 =
		default(AstParserRuleReturnScope<object, IToken>);
		ZmScriptParser.TypeParametersResult typeParameters2 =
		default(ZmScriptParser.TypeParametersResult);
		AstParserRuleReturnScope<object, IToken> type4 =
		default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> interfaceTypeList5 =
		default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> classBody6 =
		default(AstParserRuleReturnScope<object, IToken>);


		object name_tree=null;
		object Class3_tree=null;
		object string_literal7_tree=null;


		   	// The declaration is created outside the try so every action can fill it in, but it is
		   	// attached to retval only after the whole rule succeeds on a real parse, so a failed
		   	// or speculative parse never exposes a partly filled declaration.
		   	global::Binding.MemberDeclaration statement = new global::Binding.MemberDeclaration();
		   
		try 
    	{
    		// While speculating, AlreadyParsedRule consults the memo for rule 79 at this position;
    		// if the rule was already tried here it either skips the input past the earlier match
    		// or marks failure, and the method returns at once.
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 79) ) 
    	 	{
    	 	    return retval; 
    	 	}
			{
			// Nil creates an empty list root; every matched token and sub-rule tree is appended as
			// a child, and RulePostProcessing turns it into the rule's tree at the end.
			root_0 = treeAdaptor.Nil();

			// PushFollow records which tokens may follow the sub-rule so error recovery inside it
			// can resynchronise; PopFollow must pair with it on the normal path.
			PushFollow(FollowSets.FollowSet368);
			classModifiers1 = ParseModifiers();
			PopFollow();
			// During backtracking a mismatch sets state.failed rather than throwing, so every step
			// checks it and abandons the rule, leaving retval with no tree or statement.
			if (state.failed) return retval;
			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, classModifiers1.Tree);
			if ( (state.backtracking==0) )
			{
				// The cast relies on ParseModifiers returning a ModifiersReturn; modifiers are
				// applied before the name is known.
				statement.SetModifiers(((ZmScriptParser.ModifiersReturn)classModifiers1).Modifiers);
			}
			// CLASS and the name are matched with their follow sets so a mismatch in a normal
			// parse can recover; the name text goes to SetName only outside backtracking.
			Class3=(IToken)Match(input,CLASS,FollowSets.FollowSet369); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			Class3_tree = treeAdaptor.Create(Class3);
			treeAdaptor.AddChild(root_0, Class3_tree);
			}
			name=(IToken)Match(input,Identifier,FollowSets.FollowSet370); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			name_tree = treeAdaptor.Create(name);
			treeAdaptor.AddChild(root_0, name_tree);
			}
			if ( (state.backtracking==0) )
			{
				statement.SetName(name.Text);
			}
			// One-token lookahead: only LT opens the type-parameter list (alt 1); any other token
			// leaves alt13 at 2, which has no case, so the block is skipped.
			int alt13 = 2;
			int LA13_0 = input.LA(1);
			if ( (LA13_0 == LT) ) {
				alt13 = 1;
			}
			switch (alt13) 
			{
			    case 1 :
			        {
			        PushFollow(FollowSets.FollowSet371);
			        typeParameters2 = ParseTypeParameters();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, typeParameters2.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	// The TypeParameters object built by ParseTypeParameters is handed to the
			        	// declaration as a whole.
			        	statement.SetTypeParameters(typeParameters2.TypeParameters);
			        }
			        }
			        break;
			
			}

			// The base type is optional and introduced by either COLON or EXTENDS; both give the
			// same result, and which one was used is kept only as a tree node.
			int alt14 = 2;
			int LA14_0 = input.LA(1);
			if ( (LA14_0 == COLON || LA14_0 == EXTENDS) ) {
				alt14 = 1;
			}
			switch (alt14) 
			{
			    case 1 :
			        {
			        // The introducing token is matched as a set rather than through Match, so it
			        // is consumed directly and the error-recovery flags are cleared by hand.
			        super=input.LT(1);
			        if ( input.LA(1) == COLON || input.LA(1) == EXTENDS ) 
			        {
			            input.Consume();
			            if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, treeAdaptor.Create(super));
			            state.errorRecovery = false;state.failed = false;
			        }
			        else 
			        {
			            if (state.backtracking > 0) {state.failed = true; return retval;}
			            MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
			            throw mismatchedSet;
			        }

			        PushFollow(FollowSets.FollowSet373);
			        type4 = ParseType();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type4.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	// The base type is stored as a single type with SetMemType, while
			        	// interfaces below are appended as a list with AddMemTypes.
			        	statement.SetMemType(((ZmScriptParser.TypeResult)(object)type4).MemType);
			        }
			        }
			        break;
			
			}

			// IMPLEMENTS is looked for only after the base-type clause, so an IMPLEMENTS list
			// written before COLON or EXTENDS leaves that token for ParseClassBody, where it
			// fails.
			int alt15 = 2;
			int LA15_0 = input.LA(1);
			if ( (LA15_0 == IMPLEMENTS) ) {
				alt15 = 1;
			}
			switch (alt15) 
			{
			    case 1 :
			        {
			        string_literal7=(IToken)Match(input,IMPLEMENTS,FollowSets.FollowSet374); if (state.failed) return retval;
			        if ( state.backtracking == 0 ) {
			        string_literal7_tree = treeAdaptor.Create(string_literal7);
			        treeAdaptor.AddChild(root_0, string_literal7_tree);
			        }
			        PushFollow(FollowSets.FollowSet375);
			        interfaceTypeList5 = ParseTypeList();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, interfaceTypeList5.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	statement.AddMemTypes(((ZmScriptParser.TypeListResult)(object)interfaceTypeList5).Types);
			        }
			        }
			        break;
			
			}

			// The class body is mandatory, and its parsed Body becomes the declaration's
			// ClassBody.
			PushFollow(FollowSets.FollowSet376);
			classBody6 = ParseClassBody();
			PopFollow();
			if (state.failed) return retval;
			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, classBody6.Tree);
			if ( (state.backtracking==0) )
			{
				statement.ClassBody = ((ZmScriptParser.ClassBodyResult)(object)classBody6).Body;
			}
			}

			// LT(-1) is the last token this rule consumed, the end of the class body.
			retval.Stop = input.LT(-1);
			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
				// Statement is published only on a real parse, and SetStatementLocation ties it to
				// the Start and Stop tokens.
				retval.Statement = statement;
				SetStatementLocation(retval.Statement, retval.Start,retval.Stop);
			}

		}

		catch (RecognitionException e)
		{
			// Outside backtracking, mismatches arrive here: the error is reported, Recover skips
			// tokens to resynchronise, and the tree becomes an error node from Start to the last
			// consumed token, while Statement stays unset.
			ReportError(e);
			Recover(input,e);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		}
		finally 
    	{
            // Memoizing only while speculating records whether rule 79 succeeded at this start
            // index, so AlreadyParsedRule can short-circuit a later attempt at the same position.
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 79, normalClassDeclaration_StartIndex); 
            }
        }
		return retval;
	}
	// $ANTLR end "normalClassDeclaration"


	// $ANTLR start "callTypeLists"
	[GrammarRule("callTypeLists")]
	private ZmScriptParser.CallTypeListsResult ParseCallTypeLists() // throws RecognitionException
	{   
		// Recognises a type list enclosed in LT and GT, such as LT type COMMA type GT, and exposes
		// the parsed types as retval.Types straight from ParseTypeList, without a separate
		// statement object.
		ZmScriptParser.CallTypeListsResult retval = new ZmScriptParser.CallTypeListsResult(this);
		retval.Start = input.LT(1);
		int callTypeLists_StartIndex = input.Index;
		object root_0 = null;

		IToken LT8 = null;
		IToken GT9 = null;
		AstParserRuleReturnScope<object, IToken> t1 =
		default(AstParserRuleReturnScope<object, IToken>);


		object LT8_tree=null;
		object GT9_tree=null;

		try 
    	{
    		// Rule index 80 is this rule's memo slot; each rule here uses its own index for
    		// AlreadyParsedRule and Memoize.
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 80) ) 
    	 	{
    	 	    return retval; 
    	 	}
			{
			root_0 = treeAdaptor.Nil();

			LT8=(IToken)Match(input,LT,FollowSets.FollowSet377); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			LT8_tree = treeAdaptor.Create(LT8);
			treeAdaptor.AddChild(root_0, LT8_tree);
			}
			PushFollow(FollowSets.FollowSet378);
			t1 = ParseTypeList();
			PopFollow();
			if (state.failed) return retval;
			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, t1.Tree);
			if ( (state.backtracking==0) )
			{
				// Types is assigned before GT is matched, so if a real parse then fails at GT the
				// result still carries the list while the catch block turns the tree into an error
				// node.
				retval.Types =  ((ZmScriptParser.TypeListResult)(object)t1).Types;
			}
			// GT must close the list; a missing GT throws in a normal parse or sets state.failed
			// while backtracking.
			GT9=(IToken)Match(input,GT,FollowSets.FollowSet379); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			GT9_tree = treeAdaptor.Create(GT9);
			treeAdaptor.AddChild(root_0, GT9_tree);
			}

			}

			retval.Stop = input.LT(-1);
			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		}
		finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 80, callTypeLists_StartIndex); 
            }
        }
		return retval;
	}
	// $ANTLR end "callTypeLists"


	// $ANTLR start "typeParameters"
	[GrammarRule("typeParameters")]
	private ZmScriptParser.TypeParametersResult ParseTypeParameters() // throws RecognitionException
	{   
		// Recognises LT typeParameter, then COMMA typeParameter any number of times, then GT,
		// collecting each parameter in source order. At least one parameter is required, so an
		// empty LT GT pair fails; with three parameters the first is parsed before the loop and
		// the loop runs twice, once per COMMA.
		ZmScriptParser.TypeParametersResult retval = new ZmScriptParser.TypeParametersResult(this);
		retval.Start = input.LT(1);
		int typeParameters_StartIndex = input.Index;
		object root_0 = null;

		IToken tp2 = null;
		IToken LT10 = null;
		IToken GT12 = null;
		AstParserRuleReturnScope<object, IToken> tp1 =
		default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> tp3 =
		default(AstParserRuleReturnScope<object, IToken>);


		object tp2_tree=null;
		object LT10_tree=null;
		object GT12_tree=null;

		// The collection is allocated before the try and assigned to retval only after GT has been
		// matched on a real parse.
		DallaRen.Expressions.TypeParameters typeParameters = new DallaRen.Expressions.TypeParameters();
		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 81) ) 
    	 	{
    	 	    return retval; 
    	 	}
			{
			root_0 = treeAdaptor.Nil();

			LT10=(IToken)Match(input,LT,FollowSets.FollowSet380); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			LT10_tree = treeAdaptor.Create(LT10);
			treeAdaptor.AddChild(root_0, LT10_tree);
			}
			PushFollow(FollowSets.FollowSet381);
			tp1 = ParseTypeParameter();
			PopFollow();
			if (state.failed) return retval;
			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, tp1.Tree);
			if ( (state.backtracking==0) )
			{
				typeParameters.AddParameter(((ZmScriptParser.TypeParameterResult)tp1).TypeParameter);
			}
			// Loops while the next token is COMMA; any other token ends the list and GT must
			// follow, so a COMMA directly before GT fails inside ParseTypeParameter, which needs
			// an Identifier.
			for ( ; ; )
			{
				int alt16 = 2;
				int LA16_0 = input.LA(1);
				if ( (LA16_0 == COMMA) ) {
					alt16 = 1;
				}

				if ( alt16 != 1 )
					break;

				tp2=(IToken)Match(input,COMMA,FollowSets.FollowSet382); if (state.failed) return retval;
				if ( state.backtracking == 0 ) {
				tp2_tree = treeAdaptor.Create(tp2);
				treeAdaptor.AddChild(root_0, tp2_tree);
				}
				PushFollow(FollowSets.FollowSet383);
				tp3 = ParseTypeParameter();
				PopFollow();
				if (state.failed) return retval;
				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, tp3.Tree);
				if ( (state.backtracking==0) )
				{
					typeParameters.AddParameter(((ZmScriptParser.TypeParameterResult)tp3).TypeParameter);
				}
			}

			GT12=(IToken)Match(input,GT,FollowSets.FollowSet384); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			GT12_tree = treeAdaptor.Create(GT12);
			treeAdaptor.AddChild(root_0, GT12_tree);
			}
			}

			retval.Stop = input.LT(-1);
			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
				// During backtracking this assignment is skipped and TypeParameters is left
				// unassigned here.
				retval.TypeParameters = typeParameters;
			}

		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		}
		finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 81, typeParameters_StartIndex); 
            }
        }
		return retval;
	}
	// $ANTLR end "typeParameters"


	// $ANTLR start "typeParameter"
	[GrammarRule("typeParameter")]
	private ZmScriptParser.TypeParameterResult ParseTypeParameter() // throws RecognitionException
	{   
		// Recognises an Identifier optionally followed by COLON, EXTENDS or SUPER and one type,
		// storing the name and that type as the Constraint of a TypeParameter.
		ZmScriptParser.TypeParameterResult retval = new ZmScriptParser.TypeParameterResult(this);
		retval.Start = input.LT(1);
		int typeParameter_StartIndex = input.Index;
		object root_0 = null;

		IToken Identifier13 = null;
		IToken char_literal14 = null;
		AstParserRuleReturnScope<object, IToken> type15 =
		default(AstParserRuleReturnScope<object, IToken>);


		object Identifier13_tree=null;

		// Unlike the sibling rules, the result object is placed on retval before the try, so
		// callers get a TypeParameter instance even after backtracking or an error; only its Name
		// and Constraint depend on a real parse.
		retval.TypeParameter =  new DallaRen.Expressions.TypeParameter();
		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 82) ) 
    	 	{
    	 	    return retval; 
    	 	}
			{
			root_0 = treeAdaptor.Nil();

			Identifier13=(IToken)Match(input,Identifier,FollowSets.FollowSet385); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			Identifier13_tree = treeAdaptor.Create(Identifier13);
			treeAdaptor.AddChild(root_0, Identifier13_tree);
			}
			if ( (state.backtracking==0) )
			{
				retval.TypeParameter.Name = Identifier13.Text;
			}
			int alt17 = 2;
			int LA17_0 = input.LA(1);
			// All three bound tokens lead to the same branch and the same Constraint field; which
			// one was written survives only as a node in the tree.
			if ( (LA17_0 == COLON || LA17_0 == EXTENDS || LA17_0 == SUPER) ) {
				alt17 = 1;
			}
			switch (alt17) 
			{
			    case 1 :
			        {
			        char_literal14=input.LT(1);
			        if ( input.LA(1) == COLON || input.LA(1) == EXTENDS || input.LA(1) == SUPER ) 
			        {
			            input.Consume();
			            if ( state.backtracking == 0 ) treeAdaptor.AddChild(root_0, treeAdaptor.Create(char_literal14));
			            state.errorRecovery = false;state.failed = false;
			        }
			        else 
			        {
			            if (state.backtracking > 0) {state.failed = true; return retval;}
			            MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
			            throw mismatchedSet;
			        }

			        PushFollow(FollowSets.FollowSet387);
			        type15 = ParseType();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type15.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	// The bound's MemType becomes the Constraint; only one type is parsed,
			        	// after which the rule ends.
			        	retval.TypeParameter.Constraint = ((ZmScriptParser.TypeResult)(object)type15).MemType;
			        }
			        }
			        break;
			
			}

			}

			retval.Stop = input.LT(-1);
			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		}
		finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 82, typeParameter_StartIndex); 
            }
        }
		return retval;
	}
	// $ANTLR end "typeParameter"


	// $ANTLR start "enumDeclaration"
	[GrammarRule("enumDeclaration")]
	private ZmScriptParser.EnumDeclarationResult ParseEnumDeclaration() // throws RecognitionException
	{   
		// Recognises modifiers, ENUM, an Identifier, an optional IMPLEMENTS type list, then
		// LBRACE, zero or more comma-separated constants and RBRACE, building an EnumDeclaration.
		// For example ENUM Identifier LBRACE Identifier COMMA Identifier RBRACE yields two
		// constants: one parsed before the loop and one from a single loop pass.
		ZmScriptParser.EnumDeclarationResult retval = new ZmScriptParser.EnumDeclarationResult(this);
		retval.Start = input.LT(1);
		int enumDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken Enum16 = null;
		IToken Identifier17 = null;
		IToken string_literal18 = null;
		IToken LBRACE19 = null;
		IToken COMMA20 = null;
		IToken RBRACE21 = null;
		AstParserRuleReturnScope<object, IToken> enumConstantName =
		default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> classModifiers22 =
		default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> type23 =
		default(AstParserRuleReturnScope<object, IToken>);


		object Enum16_tree=null;
		object Identifier17_tree=null;
		object string_literal18_tree=null;
		object LBRACE19_tree=null;
		object COMMA20_tree=null;
		object RBRACE21_tree=null;

		DallaRen.Expressions.EnumDeclaration enumDeclaration = new DallaRen.Expressions.EnumDeclaration();
		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 83) ) 
    	 	{
    	 	    return retval; 
    	 	}
			{
			root_0 = treeAdaptor.Nil();

			PushFollow(FollowSets.FollowSet388);
			classModifiers22 = ParseModifiers();
			PopFollow();
			if (state.failed) return retval;
			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, classModifiers22.Tree);
			if ( (state.backtracking==0) )
			{
				enumDeclaration.SetModifiers(((ZmScriptParser.ModifiersReturn)classModifiers22).Modifiers);
			}
			Enum16=(IToken)Match(input,ENUM,FollowSets.FollowSet389); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			Enum16_tree = treeAdaptor.Create(Enum16);
			treeAdaptor.AddChild(root_0, Enum16_tree);
			}
			Identifier17=(IToken)Match(input,Identifier,FollowSets.FollowSet390); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			Identifier17_tree = treeAdaptor.Create(Identifier17);
			treeAdaptor.AddChild(root_0, Identifier17_tree);
			}
			if ( (state.backtracking==0) )
			{
				enumDeclaration.SetName(Identifier17.Text);
			}
			int alt18 = 2;
			int LA18_0 = input.LA(1);
			// The IMPLEMENTS type list is parsed and added to the tree, but no action here stores
			// it on enumDeclaration.
			if ( (LA18_0 == IMPLEMENTS) ) {
				alt18 = 1;
			}
			switch (alt18) 
			{
			    case 1 :
			        {
			        string_literal18=(IToken)Match(input,IMPLEMENTS,FollowSets.FollowSet391); if (state.failed) return retval;
			        if ( state.backtracking == 0 ) {
			        string_literal18_tree = treeAdaptor.Create(string_literal18);
			        treeAdaptor.AddChild(root_0, string_literal18_tree);
			        }
			        PushFollow(FollowSets.FollowSet392);
			        type23 = ParseTypeList();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type23.Tree);
			        }
			        break;
			
			}

			LBRACE19=(IToken)Match(input,LBRACE,FollowSets.FollowSet393); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			LBRACE19_tree = treeAdaptor.Create(LBRACE19);
			treeAdaptor.AddChild(root_0, LBRACE19_tree);
			}
			// The constant list is optional: only an Identifier after LBRACE enters it, so LBRACE
			// RBRACE gives an enum with no constants.
			int alt20 = 2;
			int LA20_0 = input.LA(1);
			if ( (LA20_0 == Identifier) ) {
				alt20 = 1;
			}
			switch (alt20) 
			{
			    case 1 :
			        {
			        PushFollow(FollowSets.FollowSet394);
			        enumConstantName = ParseEnumConstant();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, enumConstantName.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	// Constants are added in source order; enumConstantName is reused for
			        	// every constant.
			        	enumDeclaration.AddConstant(((ZmScriptParser.EnumConstantResult)enumConstantName).EnumConstant);
			        }
			        // Each COMMA must be followed by another constant, so a COMMA directly before
			        // RBRACE makes ParseEnumConstant fail on the RBRACE.
			        for ( ; ; )
			        {
			            int alt19 = 2;
			            int LA19_0 = input.LA(1);
			            if ( (LA19_0 == COMMA) ) {
			                alt19 = 1;
			            }

			            if ( alt19 != 1 )
			                break;

			            COMMA20=(IToken)Match(input,COMMA,FollowSets.FollowSet395); if (state.failed) return retval;
			            if ( state.backtracking == 0 ) {
			            COMMA20_tree = treeAdaptor.Create(COMMA20);
			            treeAdaptor.AddChild(root_0, COMMA20_tree);
			            }
			            PushFollow(FollowSets.FollowSet396);
			            enumConstantName = ParseEnumConstant();
			            PopFollow();
			            if (state.failed) return retval;
			            if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, enumConstantName.Tree);
			            if ( (state.backtracking==0) )
			            {
			            	enumDeclaration.AddConstant(((ZmScriptParser.EnumConstantResult)enumConstantName).EnumConstant);
			            }
			        }

			        }
			        break;
			
			}

			// RBRACE is required after the constants; a missing brace throws in a normal parse or
			// sets state.failed while backtracking.
			RBRACE21=(IToken)Match(input,RBRACE,FollowSets.FollowSet397); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			RBRACE21_tree = treeAdaptor.Create(RBRACE21);
			treeAdaptor.AddChild(root_0, RBRACE21_tree);
			}
			}

			retval.Stop = input.LT(-1);
			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
				// The declaration is published only on a real parse.
				retval.EnumDeclaration = enumDeclaration;
			}

		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		}
		finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 83, enumDeclaration_StartIndex); 
            }
        }
		return retval;
	}
	// $ANTLR end "enumDeclaration"


	// $ANTLR start "enumConstant"
	[GrammarRule("enumConstant")]
	private ZmScriptParser.EnumConstantResult ParseEnumConstant() // throws RecognitionException
	{   
		// Recognises an enum constant name with an optional value, written either as LPAREN
		// expression RPAREN or as ASSIGN expression; both forms store the expression through
		// SetValue, so they give the same EnumConstant.
		ZmScriptParser.EnumConstantResult retval = new ZmScriptParser.EnumConstantResult(this);
		retval.Start = input.LT(1);
		int enumConstant_StartIndex = input.Index;
		object root_0 = null;

		IToken Identifier24 = null;
		IToken char_literal25 = null;
		IToken char_literal26 = null;
		IToken char_literal27 = null;
		AstParserRuleReturnScope<object, IToken> args =
		default(AstParserRuleReturnScope<object, IToken>);


		object Identifier24_tree=null;
		object char_literal25_tree=null;
		object char_literal26_tree=null;
		object char_literal27_tree=null;

		DallaRen.Expressions.EnumConstant enumConstant = new DallaRen.Expressions.EnumConstant();
		try 
    	{
    		if ( (state.backtracking > 0) && AlreadyParsedRule(input, 84) ) 
    	 	{
    	 	    return retval; 
    	 	}
			{
			root_0 = treeAdaptor.Nil();

			// The name is required and recorded before any value is parsed.
			Identifier24=(IToken)Match(input,Identifier,FollowSets.FollowSet398); if (state.failed) return retval;
			if ( state.backtracking == 0 ) {
			Identifier24_tree = treeAdaptor.Create(Identifier24);
			treeAdaptor.AddChild(root_0, Identifier24_tree);
			}
			if ( (state.backtracking==0) )
			{
				enumConstant.SetName(Identifier24.Text);
			}
			// Picks the form from the next token: LPAREN gives alt 1 and ASSIGN alt 2, while end
			// of file, COMMA or RBRACE, meaning a constant with no value, go to a Speculate call
			// on ParenthesizedArguments that picks alt 1 if it returns true and alt 2 otherwise.
			int alt21 = 2;
			switch ( input.LA(1) )
			{
			    case LPAREN :
			        alt21 = 1;
			        break;
			    case ASSIGN :
			        alt21 = 2;
			        break;
			    case TokenTypes.EndOfFile :
			    case COMMA :
			    case RBRACE :
			        input.LA(2);
			        if ( Speculate(new Action(ParenthesizedArguments)) ) {
			            alt21 = 1;
			        }
			        else {
			            alt21 = 2;
			        }
			        break;
			    default :
			        // Any other token has no valid continuation: while backtracking this is
			        // signalled through state.failed; otherwise a NoViableAltException is thrown
			        // and handled by the catch block.
			        if (state.backtracking > 0) {state.failed = true; return retval;}
			        NoViableAltException noViableAlt = new NoViableAltException(global::Core2.ResourceKeys.EnumConstantDecision(), 115, 0, input, 1);
			        throw noViableAlt;
			}

			switch (alt21) 
			{
			    case 1 :
			        {
			        // Both alternatives check their opening token again, so when the choice was
			        // reached through COMMA, RBRACE or end of file neither branch consumes
			        // anything and the constant keeps only its name; Identifier COMMA, for
			        // example, leaves the value unset.
			        if ( input.LA(1) == LPAREN )
			        {
			        char_literal25=(IToken)Match(input,LPAREN,FollowSets.FollowSet399); if (state.failed) return retval;
			        if ( state.backtracking == 0 ) {
			        char_literal25_tree = treeAdaptor.Create(char_literal25);
			        treeAdaptor.AddChild(root_0, char_literal25_tree);
			        }
			        PushFollow(FollowSets.FollowSet400);
			        args = ParseAssignmentExpression();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, args.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	// The InitExpression of the assignment-expression result becomes the
			        	// constant's value, and RPAREN must still follow.
			        	enumConstant.SetValue(((ZmScriptParser.ExpressionResult)args).InitExpression);
			        }
			        char_literal26=(IToken)Match(input,RPAREN,FollowSets.FollowSet401); if (state.failed) return retval;
			        if ( state.backtracking == 0 ) {
			        char_literal26_tree = treeAdaptor.Create(char_literal26);
			        treeAdaptor.AddChild(root_0, char_literal26_tree);
			        }
			        }

			        }
			        break;

			    case 2 :
			        {
			        if ( input.LA(1) == ASSIGN )
			        {
			        char_literal27=(IToken)Match(input,ASSIGN,FollowSets.FollowSet402); if (state.failed) return retval;
			        if ( state.backtracking == 0 ) {
			        char_literal27_tree = treeAdaptor.Create(char_literal27);
			        treeAdaptor.AddChild(root_0, char_literal27_tree);
			        }
			        PushFollow(FollowSets.FollowSet403);
			        args = ParseAssignmentExpression();
			        PopFollow();
			        if (state.failed) return retval;
			        if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, args.Tree);
			        if ( (state.backtracking==0) )
			        {
			        	// The ASSIGN form sets the value the same way as the parenthesised form,
			        	// with no closing token.
			        	enumConstant.SetValue(((ZmScriptParser.ExpressionResult)args).InitExpression);
			        }
			        }
			        }
			        break;
			
			}

			}

			retval.Stop = input.LT(-1);
			if ( state.backtracking == 0 )
			{	retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
			if ( state.backtracking == 0 )
			{
				// The constant is published only on a real parse.
				retval.EnumConstant = enumConstant;
			}

		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		}
		finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 84, enumConstant_StartIndex); 
            }
        }
		return retval;
	}
	// $ANTLR end "enumConstant"
}
