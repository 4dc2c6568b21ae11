/*
 * Builds the syntax tree and the matching declaration objects for interface methods, delegates,
 * interface fields and type references in ZmScript source, using the ANTLR 3 runtime. Each rule
 * follows the same pattern: note the first token, consult the memo table while speculating, match
 * tokens and subrules in grammar order, and add each matched piece under a nil root.
 * FunctionDeclarationStatement, FieldDecl and MemType objects are filled from matched tokens only
 * when backtracking is zero. The three declaration rules get their types from ParseType, which
 * passes named types to ParseClassOrInterfaceType. A failed match either sets state.failed while
 * speculating or raises a RecognitionException, which each rule catches, reports and turns into an
 * error node.
 */
using System.Collections.Generic;
using DallaRen.Expressions;

using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class ZmScriptParser : Parser {

	/// <summary>
	/// Parses one interface method signature: modifiers, optional type parameters, an optional
	/// return type or VOID, the name, the formal parameter list, an optional throws list and a
	/// closing SEMIC. The result's Declaration is a FunctionDeclarationStatement of kind
	/// InterfaceMethod with no body. Each optional part is chosen by looking at only the next one
	/// or two tokens.
	/// </summary>
	[Antlr.Runtime.GrammarRuleAttribute("interfaceMethodDeclaration")]
	private ZmScriptParser.InterfaceMethodReturn ParseInterfaceMethod() {
		// Start is read before anything is consumed, so the tree boundaries and the statement
		// location both begin at the first token this rule sees, even when the modifiers are
		// empty.
		ZmScriptParser.InterfaceMethodReturn retval = new ZmScriptParser.InterfaceMethodReturn(this);
		retval.Start = input.LT(1);
		// The entry index is the key Memoize uses in the finally block, so it must be captured
		// before ParseModifiers advances the stream.
		int interfaceMethodDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken Identifier15 = default(IToken);
		IToken VOID7 = default(IToken);
		IToken THROWS10 = default(IToken);
		IToken COMMA12 = default(IToken);
		IToken SEMIC14 = default(IToken);
		ZmScriptParser.ModifiersReturn modifiers3 = default(ZmScriptParser.ModifiersReturn);
		ZmScriptParser.TypeParametersResult typeParameters6 = default(ZmScriptParser.TypeParametersResult);
		ZmScriptParser.TypeResult type8 = default(ZmScriptParser.TypeResult);
		ZmScriptParser.FormalParameterListReturn formalParameters9 = default(ZmScriptParser.FormalParameterListReturn);
		ZmScriptParser.TypeResult type11 = default(ZmScriptParser.TypeResult);
		ZmScriptParser.TypeResult type13 = default(ZmScriptParser.TypeResult);

		object Identifier15_tree=default(object);
		object VOID7_tree=default(object);
		object THROWS10_tree=default(object);
		object COMMA12_tree=default(object);
		object SEMIC14_tree=default(object);
		// fun is created on every call, including speculative ones, but receives parsed values
		// only outside backtracking; a failed or speculative parse drops it.
		var fun = new FunctionDeclarationStatement();
		fun.MethodDeclarationType = MethodDeclarationType.InterfaceMethod;

		try {
			// While speculating, a rule already tried at this input position returns at once.
			// retval then has no Tree and no Declaration, so callers must not read them when backtracking
			// is above zero.
			if ( (state.backtracking > 0) && AlreadyParsedRule(input, 91) ) 
			{
				return retval;
			}

			{
			// Nil gives a list root that RulePostProcessing collapses later, so the result tree
			// can hold the modifiers, type, name and punctuation side by side.
			root_0 = treeAdaptor.Nil();

			// PushFollow and PopFollow bracket each subrule call so that error recovery inside it
			// knows which tokens may follow. PopFollow runs before the failed check so the stack
			// stays balanced on the early-return path.
			PushFollow(ZmScriptParser.FollowSets.FollowSet437);
			modifiers3 = ParseModifiers();
			PopFollow();
			// While speculating, a mismatch sets state.failed instead of throwing; returning at
			// once lets the code that started the speculation rewind and try another alternative.
			if (state.failed) 
			{
				return retval;
			}

			// Tree building and semantic actions are both guarded, so a speculative pass consumes
			// tokens but changes neither the tree nor fun.
			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, modifiers3.Tree);

			if ( (state.backtracking==0) ) fun.SetModifiers(modifiers3.Modifiers);

			// Type parameters are present only when the next token is LT; otherwise alt3 stays 2
			// and the switch does nothing.
			int alt3 = 2;
			int LA3_0 = input.LA(1);
			if ((LA3_0 == LT))
			{
				alt3 = 1;
			}
			switch (alt3)
			{
			case 1:
				{
				PushFollow(ZmScriptParser.FollowSets.FollowSet438);
				typeParameters6 = ParseTypeParameters();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, typeParameters6.Tree);

				if ( (state.backtracking==0) ) fun.SetTypeParameters(typeParameters6.TypeParameters);

				}

				break;

			}

			// An Identifier is read as a return type only when the token after it is Identifier,
			// LBRACK or LT, as in "Foo bar(" or "List<T> items(". An Identifier followed by
			// anything else leaves alt4 at 3, and that Identifier is matched below as the name.
			// The numeric token types and LONG/SHORT are the same set ParseType routes to
			// PrimitiveType.
			int alt4 = 3;
			int LA4_0 = input.LA(1);
			if ((LA4_0 == Identifier))
			{
				int LA4_1 = input.LA(2);
				if ((LA4_1 == Identifier || LA4_1 == LBRACK || LA4_1 == LT))
				{
					alt4 = 1;
				}
			}
			else if ((LA4_0 == 14 || LA4_0 == 19 || LA4_0 == 25 || LA4_0 == 41 || LA4_0 == 61 || LA4_0 == 80 || LA4_0 == LONG || LA4_0 == SHORT))
			{
				alt4 = 1;
			}
			else if ((LA4_0 == VOID))
			{
				alt4 = 2;
			}
			switch (alt4)
			{
			case 1:
				{
				PushFollow(ZmScriptParser.FollowSets.FollowSet439);
				type8 = ParseType();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type8.Tree);

				if ( (state.backtracking==0) ) fun.SetReturnType(type8.memType);

				// IsConstructor is set to false only on the two return-type paths. When alt4 is 3, fun keeps
				// the value its constructor gave it.
				if ( (state.backtracking==0) ) fun.IsConstructor=false;

				}

				break;
			case 2:
				{
				VOID7 = (IToken)Match(input,VOID,ZmScriptParser.FollowSets.FollowSet440); 
				if (state.failed) 
				{
					return retval;
				}

				if ( state.backtracking == 0 )
				{VOID7_tree = treeAdaptor.Create(VOID7);
				treeAdaptor.AddChild(root_0, VOID7_tree);
				}

				// VOID is not parsed through ParseType; a new MemType built from
				// Core2.ResourceKeys.aigd() becomes the return type, so each declaration gets its
				// own instance.
				if ( (state.backtracking==0) ) fun.SetReturnType(new MemType(Core2.ResourceKeys.aigd()));

				if ( (state.backtracking==0) ) fun.IsConstructor=false;

				}

				break;

			}

			// The name is matched after the return-type switch whatever alt4 was, so in the alt4 =
			// 3 case this is the Identifier the lookahead did not treat as a type.
			Identifier15 = (IToken)Match(input,Identifier,ZmScriptParser.FollowSets.FollowSet441); 
			if (state.failed) 
			{
				return retval;
			}

			if ( state.backtracking == 0 )
			{Identifier15_tree = treeAdaptor.Create(Identifier15);
			treeAdaptor.AddChild(root_0, Identifier15_tree);
			}

			if ( (state.backtracking==0) ) fun.Name = Identifier15.Text;

			{
			PushFollow(ZmScriptParser.FollowSets.FollowSet442);
			formalParameters9 = ParseFormalParameterList();
			PopFollow();
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, formalParameters9.Tree);

			// The parsed parameters are appended to fun.Parameters in source order.
			if ( (state.backtracking==0) ) fun.Parameters.AddRange(formalParameters9.Parameters);

			}

			// A throws clause is entered only when THROWS is the next token; it needs at least one
			// type, then repeats COMMA type pairs.
			int alt6 = 2;
			int LA6_0 = input.LA(1);
			if ((LA6_0 == THROWS))
			{
				alt6 = 1;
			}
			switch (alt6)
			{
			case 1:
				{
				THROWS10 = (IToken)Match(input,THROWS,ZmScriptParser.FollowSets.FollowSet443); 
				if (state.failed) 
				{
					return retval;
				}

				if ( state.backtracking == 0 )
				{THROWS10_tree = treeAdaptor.Create(THROWS10);
				treeAdaptor.AddChild(root_0, THROWS10_tree);
				}

				PushFollow(ZmScriptParser.FollowSets.FollowSet444);
				type11 = ParseType();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type11.Tree);

				// The first thrown type goes through AddThrows and each later one through
				// AddThrowsEntry. For "throws A, B, C" that is one AddThrows call for A and
				// AddThrowsEntry calls for B and C.
				if ( (state.backtracking==0) ) fun.AddThrows(type11.memType);

				// The loop ends at the first token that is not COMMA. A comma followed by SEMIC
				// sends SEMIC to ParseType, which has no alternative for it.
				while (true)
				{
					int alt5 = 2;
					int LA5_0 = input.LA(1);
					if ((LA5_0 == COMMA))
					{
						alt5 = 1;
					}
					if (alt5 != 1)
					{
						break;
					}

					COMMA12 = (IToken)Match(input,COMMA,ZmScriptParser.FollowSets.FollowSet445); 
					if (state.failed) 
					{
						return retval;
					}

					if ( state.backtracking == 0 )
					{COMMA12_tree = treeAdaptor.Create(COMMA12);
					treeAdaptor.AddChild(root_0, COMMA12_tree);
					}

					PushFollow(ZmScriptParser.FollowSets.FollowSet446);
					type13 = ParseType();
					PopFollow();
					if (state.failed) 
					{
						return retval;
					}

					if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type13.Tree);

					if ( (state.backtracking==0) ) fun.AddThrowsEntry(type13.memType);
				}
				}

				break;

			}

			// The signature must end with SEMIC, and this token becomes the end of the
			// declaration's span.
			SEMIC14 = (IToken)Match(input,SEMIC,ZmScriptParser.FollowSets.FollowSet447); 
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) )
			{
			SEMIC14_tree = treeAdaptor.Create(SEMIC14);
			treeAdaptor.AddChild(root_0, SEMIC14_tree);
			}


			}

			// LT(-1) is the last consumed token, here the SEMIC, so both the tree boundaries and
			// the statement location end there.
			retval.Stop = input.LT(-1);

			if ( (state.backtracking==0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

			if ( (state.backtracking==0) )
			{
			   // Declaration is assigned only after the whole declaration matched outside backtracking.
			   // SetStatementLocation takes the span from the first to the last consumed token.
			   retval.Declaration = fun;
			  
			   this.SetStatementLocation(retval.Declaration, retval.Start, retval.Stop);
			  
			}

		}
		catch ( RecognitionException re ) {
			// Outside speculation, errors land here. The error is reported, Recover consumes
			// tokens to resynchronise, and Declaration is not assigned on this path.
			ReportError(re);
			Recover(input,re);
			// The partial tree is replaced by an error node covering Start through the last
			// consumed token.
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally {
			if ( state.backtracking > 0 ) 
			{
				// Only while speculating, this records whether the rule succeeded at the starting
				// index. AlreadyParsedRule reads that record, so the index 91 used here must equal
				// the one checked at entry.
				Memoize(input, 91, interfaceMethodDeclaration_StartIndex);
			}
		}
		return retval;
	}
	// $ANTLR end "interfaceMethodDeclaration"

	[Antlr.Runtime.GrammarRuleAttribute("delegateDeclaration")]
	private ZmScriptParser.DelegateDeclarationRule ParseDelegateDeclaration() {
		// Parses "modifiers DELEGATE [typeParameters] [type | VOID] name formalParameters SEMIC"
		// into a FunctionDeclarationStatement of kind Delegate, wrapped in a
		// DataAccess.FunctionStatement. Callers read the result through retval.Statement; this
		// rule sets no Declaration. It accepts no throws clause.
		ZmScriptParser.DelegateDeclarationRule retval = new ZmScriptParser.DelegateDeclarationRule(this);
		retval.Start = input.LT(1);
		int delegateDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken Identifier21 = default(IToken);
		IToken DELEGATE16 = default(IToken);
		IToken VOID19 = default(IToken);
		IToken SEMIC23 = default(IToken);
		ZmScriptParser.ModifiersReturn modifiers15 = default(ZmScriptParser.ModifiersReturn);
		ZmScriptParser.TypeParametersResult typeParameters18 = default(ZmScriptParser.TypeParametersResult);
		ZmScriptParser.TypeResult type20 = default(ZmScriptParser.TypeResult);
		ZmScriptParser.FormalParameterListReturn formalParameters22 = default(ZmScriptParser.FormalParameterListReturn);

		object Identifier21_tree=default(object);
		object DELEGATE16_tree=default(object);
		object VOID19_tree=default(object);
		object SEMIC23_tree=default(object);
		// fun is shared by three holders from the start: the local variable, retval.Statement and
		// pendingStatements, so values filled in later are visible through each.
		var fun = new FunctionDeclarationStatement();
		fun.MethodDeclarationType = MethodDeclarationType.Delegate;
		// Statement wraps fun before parsing begins, so it is set on retval even when the declaration
		// later fails.
		retval.Statement = new DataAccess.FunctionStatement();
		retval.Statement.SetFunction( fun );

		// This runs on every call, before the memo check and at any backtracking level, so the
		// list gains one object per call, including speculative, memoized and failed ones.
		this.pendingStatements.AddFirst(fun);

		try {
			if ( (state.backtracking > 0) && AlreadyParsedRule(input, 92) ) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			PushFollow(ZmScriptParser.FollowSets.FollowSet448);
			modifiers15 = ParseModifiers();
			PopFollow();
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, modifiers15.Tree);

			if ( (state.backtracking==0) ) fun.SetModifiers(modifiers15.Modifiers);

			// DELEGATE must come directly after the modifiers; if it does not, the rule fails
			// before any type is read.
			DELEGATE16 = (IToken)Match(input,DELEGATE,ZmScriptParser.FollowSets.FollowSet449); 
			if (state.failed) 
			{
				return retval;
			}

			if ( state.backtracking == 0 )
			{DELEGATE16_tree = treeAdaptor.Create(DELEGATE16);
			treeAdaptor.AddChild(root_0, DELEGATE16_tree);
			}

			int alt7 = 2;
			int LA7_0 = input.LA(1);
			if ((LA7_0 == LT))
			{
				alt7 = 1;
			}
			switch (alt7)
			{
			case 1:
				{
				PushFollow(ZmScriptParser.FollowSets.FollowSet450);
				typeParameters18 = ParseTypeParameters();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				// Type parameters here are added to the tree only; this rule makes no
				// SetTypeParameters call on fun.
				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, typeParameters18.Tree);

				}

				break;

			}

			// This uses the same two-token lookahead as alt4 in ParseInterfaceMethod, so an
			// Identifier followed by anything other than Identifier, LBRACK or LT is taken as the
			// delegate name, with no return type.
			int alt8 = 3;
			int LA8_0 = input.LA(1);
			if ((LA8_0 == Identifier))
			{
				int LA8_1 = input.LA(2);
				if ((LA8_1 == Identifier || LA8_1 == LBRACK || LA8_1 == LT))
				{
					alt8 = 1;
				}
			}
			else if ((LA8_0 == 14 || LA8_0 == 19 || LA8_0 == 25 || LA8_0 == 41 || LA8_0 == 61 || LA8_0 == 80 || LA8_0 == LONG || LA8_0 == SHORT))
			{
				alt8 = 1;
			}
			else if ((LA8_0 == VOID))
			{
				alt8 = 2;
			}
			switch (alt8)
			{
			case 1:
				{
				PushFollow(ZmScriptParser.FollowSets.FollowSet451);
				type20 = ParseType();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type20.Tree);

				if ( (state.backtracking==0) ) fun.SetReturnType(type20.memType);

				if ( (state.backtracking==0) ) fun.IsConstructor=false;

				}

				break;
			case 2:
				{
				VOID19 = (IToken)Match(input,VOID,ZmScriptParser.FollowSets.FollowSet452); 
				if (state.failed) 
				{
					return retval;
				}

				if ( state.backtracking == 0 )
				{VOID19_tree = treeAdaptor.Create(VOID19);
				treeAdaptor.AddChild(root_0, VOID19_tree);
				}

				if ( (state.backtracking==0) ) fun.SetReturnType(new MemType(Core2.ResourceKeys.aigd()));

				if ( (state.backtracking==0) ) fun.IsConstructor=false;

				}

				break;

			}

			Identifier21 = (IToken)Match(input,Identifier,ZmScriptParser.FollowSets.FollowSet453); 
			if (state.failed) 
			{
				return retval;
			}

			if ( state.backtracking == 0 )
			{Identifier21_tree = treeAdaptor.Create(Identifier21);
			treeAdaptor.AddChild(root_0, Identifier21_tree);
			}

			if ( (state.backtracking==0) ) fun.Name = Identifier21.Text;

			{
			PushFollow(ZmScriptParser.FollowSets.FollowSet454);
			formalParameters22 = ParseFormalParameterList();
			PopFollow();
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, formalParameters22.Tree);

			if ( (state.backtracking==0) ) fun.Parameters.AddRange(formalParameters22.Parameters);

			}

			// The parameter list is followed directly by SEMIC; the grammar here allows neither a
			// throws clause nor a body.
			SEMIC23 = (IToken)Match(input,SEMIC,ZmScriptParser.FollowSets.FollowSet455); 
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) )
			{
			SEMIC23_tree = treeAdaptor.Create(SEMIC23);
			treeAdaptor.AddChild(root_0, SEMIC23_tree);
			}


			}

			// Stop is set, but no SetStatementLocation call follows in this method, so fun's
			// location is not set here.
			retval.Stop = input.LT(-1);

			if ( (state.backtracking==0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

		}
		catch ( RecognitionException re ) {
			ReportError(re);
			Recover(input,re);
			// On error, retval.Statement still holds the FunctionStatement created on entry, with
			// fun filled only up to the point of failure.
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally {
			if ( state.backtracking > 0 ) 
			{
				// The memo key 92 must match the index checked by AlreadyParsedRule at entry.
				Memoize(input, 92, delegateDeclaration_StartIndex);
			}
		}
		return retval;
	}
	// $ANTLR end "delegateDeclaration"

	[Antlr.Runtime.GrammarRuleAttribute("interfaceFieldDeclaration")]
	private ZmScriptParser.InterfaceFieldRule ParseInterfaceField() {
		// Parses an interface field statement of the form "modifiers type declarator (COMMA
		// declarator)* SEMIC" into a FieldDecl of kind InterfaceField. Its Variables list gets one
		// declarator per name. Declaration and the statement location are assigned only after
		// SEMIC matches outside backtracking.
		ZmScriptParser.InterfaceFieldRule retval = new ZmScriptParser.InterfaceFieldRule(this);
		retval.Start = input.LT(1);
		int interfaceFieldDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken COMMA27 = default(IToken);
		IToken SEMIC29 = default(IToken);
		ZmScriptParser.ModifiersReturn modifiers24 = default(ZmScriptParser.ModifiersReturn);
		ZmScriptParser.TypeResult type25 = default(ZmScriptParser.TypeResult);
		ZmScriptParser.ForInitResult variableDeclarator26 = default(ZmScriptParser.ForInitResult);
		ZmScriptParser.ForInitResult variableDeclarator28 = default(ZmScriptParser.ForInitResult);

		object COMMA27_tree=default(object);
		object SEMIC29_tree=default(object);
		// field is built on every call but is filled only outside backtracking, so speculative
		// passes leave it empty.
		var field = new FieldDecl();
		field.DeclType = FieldDeclType.InterfaceField;

		try {
			if ( (state.backtracking > 0) && AlreadyParsedRule(input, 93) ) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			PushFollow(ZmScriptParser.FollowSets.FollowSet456);
			modifiers24 = ParseModifiers();
			PopFollow();
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, modifiers24.Tree);

			if ( (state.backtracking==0) ) field.SetModifiers(modifiers24.Modifiers);

			// The type is parsed once, before any declarator. It is not stored on field itself and
			// reaches the FieldDecl only through each declarator's SetType.
			PushFollow(ZmScriptParser.FollowSets.FollowSet457);
			type25 = ParseType();
			PopFollow();
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, type25.Tree);

			PushFollow(ZmScriptParser.FollowSets.FollowSet458);
			// At least one declarator is required. ParseFieldDeclarator returns a ForInitResult
			// whose Declarator is the object typed and appended below.
			variableDeclarator26 = ParseFieldDeclarator();
			PopFollow();
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, variableDeclarator26.Tree);

			// Every declarator in one field statement receives the same declared type. With "T a,
			// b = 1;" both a and b are given T's memType and appended to Variables in source order.
			if ( (state.backtracking==0) ) { variableDeclarator26.Declarator.SetType( type25.memType ); field.Variables.Add(variableDeclarator26.Declarator); }

			// Each COMMA introduces another declarator; the loop stops at the first other token,
			// which must then be SEMIC.
			while (true)
			{
				int alt9 = 2;
				int LA9_0 = input.LA(1);
				if ((LA9_0 == COMMA))
				{
					alt9 = 1;
				}
				if (alt9 != 1)
				{
					break;
				}

				COMMA27 = (IToken)Match(input,COMMA,ZmScriptParser.FollowSets.FollowSet459); 
				if (state.failed) 
				{
					return retval;
				}

				if ( state.backtracking == 0 )
				{COMMA27_tree = treeAdaptor.Create(COMMA27);
				treeAdaptor.AddChild(root_0, COMMA27_tree);
				}

				PushFollow(ZmScriptParser.FollowSets.FollowSet460);
				variableDeclarator28 = ParseFieldDeclarator();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, variableDeclarator28.Tree);

				if ( (state.backtracking==0) ) { variableDeclarator28.Declarator.SetType( type25.memType ); field.Variables.Add(variableDeclarator28.Declarator); }
			}

			SEMIC29 = (IToken)Match(input,SEMIC,ZmScriptParser.FollowSets.FollowSet461); 
			if (state.failed) 
			{
				return retval;
			}

			if ( (state.backtracking==0) )
			{
			SEMIC29_tree = treeAdaptor.Create(SEMIC29);
			treeAdaptor.AddChild(root_0, SEMIC29_tree);
			}


			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking==0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

			// A field that fails partway, or is only parsed speculatively, leaves Declaration
			// unassigned.
			if ( (state.backtracking==0) )
			{
			   retval.Declaration = field;
			  
			   this.SetStatementLocation(retval.Declaration, retval.Start, retval.Stop);
			  
			}

		}
		catch ( RecognitionException re ) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally {
			if ( state.backtracking > 0 ) 
			{
				// The memo key 93 pairs with the AlreadyParsedRule check at entry.
				Memoize(input, 93, interfaceFieldDeclaration_StartIndex);
			}
		}
		return retval;
	}
	// $ANTLR end "interfaceFieldDeclaration"

	[Antlr.Runtime.GrammarRuleAttribute("type")]
	private ZmScriptParser.TypeResult ParseType() {
		// Parses a type reference: either a named type with optional type arguments or a primitive
		// type, followed by zero or more LBRACK RBRACK pairs. The bracket pairs go into the tree
		// only, so "int[][]" and "int" give the same memType. The alternative is chosen from one
		// token of lookahead.
		ZmScriptParser.TypeResult retval = new ZmScriptParser.TypeResult(this);
		retval.Start = input.LT(1);
		int type_StartIndex = input.Index;
		object root_0 = null;

		IToken LBRACK31 = default(IToken);
		IToken RBRACK32 = default(IToken);
		IToken LBRACK33 = default(IToken);
		IToken RBRACK34 = default(IToken);
		ZmScriptParser.ClassOrInterfaceTypeRule classOrInterfaceType30 = default(ZmScriptParser.ClassOrInterfaceTypeRule);
		ZmScriptParser.PrimitiveTypeResult primitiveType35 = default(ZmScriptParser.PrimitiveTypeResult);

		object LBRACK31_tree=default(object);
		object RBRACK32_tree=default(object);
		object LBRACK33_tree=default(object);
		object RBRACK34_tree=default(object);

		try {
			if ( (state.backtracking > 0) && AlreadyParsedRule(input, 94) ) 
			{
				return retval;
			}

			// Here an Identifier always selects the named-type path, without the second-token
			// check the declaration rules make before calling ParseType.
			int alt12 = 2;
			int LA12_0 = input.LA(1);
			if ((LA12_0 == Identifier))
			{
				alt12 = 1;
			}
			else if ((LA12_0 == 14 || LA12_0 == 19 || LA12_0 == 25 || LA12_0 == 41 || LA12_0 == 61 || LA12_0 == 80 || LA12_0 == LONG || LA12_0 == SHORT))
			{
				alt12 = 2;
			}

			else 
			{
				// When no first token fits, a speculative parse just fails. Otherwise the
				// NoViableAltException is caught by this method's own handler, which reports it
				// and returns an error node with memType unassigned.
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException noViableAlt = new NoViableAltException(Core2.ResourceKeys.ahpr(), 134, 0, input, 1);

				throw noViableAlt;
			}

			switch (alt12)
			{
			case 1:
				{
				root_0 = treeAdaptor.Nil();

				PushFollow(ZmScriptParser.FollowSets.FollowSet462);
				classOrInterfaceType30 = ParseClassOrInterfaceType();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, classOrInterfaceType30.Tree);

				// memType is taken from the element type before any bracket pairs are read.
				if ( (state.backtracking==0) ) retval.memType = classOrInterfaceType30.MemType;

				while (true)
				{
					int alt10 = 2;
					int LA10_0 = input.LA(1);
					if ((LA10_0 == LBRACK))
					{
						alt10 = 1;
					}
					if (alt10 != 1)
					{
						break;
					}

					// Each LBRACK must be directly followed by RBRACK; any other token between
					// them is a mismatch.
					LBRACK31 = (IToken)Match(input,LBRACK,ZmScriptParser.FollowSets.FollowSet463); 
					if (state.failed) 
					{
						return retval;
					}

					if ( state.backtracking == 0 )
					{LBRACK31_tree = treeAdaptor.Create(LBRACK31);
					treeAdaptor.AddChild(root_0, LBRACK31_tree);
					}

					RBRACK32 = (IToken)Match(input,RBRACK,ZmScriptParser.FollowSets.FollowSet464); 
					if (state.failed) 
					{
						return retval;
					}

					if ( state.backtracking == 0 )
					{RBRACK32_tree = treeAdaptor.Create(RBRACK32);
					treeAdaptor.AddChild(root_0, RBRACK32_tree);
					}
				}
				}

				break;
			case 2:
				{
				root_0 = treeAdaptor.Nil();

				PushFollow(ZmScriptParser.FollowSets.FollowSet465);
				primitiveType35 = PrimitiveType();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, primitiveType35.Tree);

				// On the primitive path, the MemType comes from PrimitiveType's result instead of
				// being built here.
				if ( (state.backtracking==0) ) retval.memType = primitiveType35.MemType;

				while (true)
				{
					int alt11 = 2;
					int LA11_0 = input.LA(1);
					if ((LA11_0 == LBRACK))
					{
						alt11 = 1;
					}
					if (alt11 != 1)
					{
						break;
					}

					LBRACK33 = (IToken)Match(input,LBRACK,ZmScriptParser.FollowSets.FollowSet466); 
					if (state.failed) 
					{
						return retval;
					}

					if ( state.backtracking == 0 )
					{LBRACK33_tree = treeAdaptor.Create(LBRACK33);
					treeAdaptor.AddChild(root_0, LBRACK33_tree);
					}

					RBRACK34 = (IToken)Match(input,RBRACK,ZmScriptParser.FollowSets.FollowSet467); 
					if (state.failed) 
					{
						return retval;
					}

					if ( state.backtracking == 0 )
					{RBRACK34_tree = treeAdaptor.Create(RBRACK34);
					treeAdaptor.AddChild(root_0, RBRACK34_tree);
					}
				}
				}

				break;

			}
			retval.Stop = input.LT(-1);

			if ( (state.backtracking==0) )
			{
				// For both alternatives, the tree spans the element type and every bracket pair
				// read after it.
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

		}
		catch ( RecognitionException re ) {
			ReportError(re);
			Recover(input,re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally {
			if ( state.backtracking > 0 ) 
			{
				// The memo key 94 pairs with the AlreadyParsedRule check at entry.
				Memoize(input, 94, type_StartIndex);
			}
		}
		return retval;
	}
	// $ANTLR end "type"

	[Antlr.Runtime.GrammarRuleAttribute("classOrInterfaceType")]
	private ZmScriptParser.ClassOrInterfaceTypeRule ParseClassOrInterfaceType() {
		// Parses one Identifier with optional type arguments into a MemType. Its TypeName is the
		// identifier text and its GenericArguments come from ParseCallTypeLists. The MemType
		// reaches retval.MemType only after the whole rule succeeds outside backtracking.
		ZmScriptParser.ClassOrInterfaceTypeRule retval = new ZmScriptParser.ClassOrInterfaceTypeRule(this);
		retval.Start = input.LT(1);
		int classOrInterfaceType_StartIndex = input.Index;
		object root_0 = null;

		IToken Identifier36 = default(IToken);
		ZmScriptParser.CallTypeListsResult typeArguments37 = default(ZmScriptParser.CallTypeListsResult);

		object Identifier36_tree=default(object);
		// A fresh MemType is made on each call, so two references to the same name give two
		// separate objects.
		var memtype = new MemType();
		// IsClassOrInterfaceType is set before anything is matched, so every MemType built by this rule carries it.
		memtype.IsClassOrInterfaceType = true;

		try {
			if ( (state.backtracking > 0) && AlreadyParsedRule(input, 95) ) 
			{
				return retval;
			}

			{
			root_0 = treeAdaptor.Nil();

			Identifier36 = (IToken)Match(input,Identifier,ZmScriptParser.FollowSets.FollowSet468); 
			if (state.failed) 
			{
				return retval;
			}

			if ( state.backtracking == 0 )
			{Identifier36_tree = treeAdaptor.Create(Identifier36);
			treeAdaptor.AddChild(root_0, Identifier36_tree);
			}

			if ( (state.backtracking==0) ) memtype.TypeName=Identifier36.Text;

			int alt13 = 2;
			int LA13_0 = input.LA(1);
			// Type arguments are read only when LT follows the name. For "Map<K, V>", the list
			// from ParseCallTypeLists becomes GenericArguments; for "Map" alone, this rule does
			// not assign GenericArguments.
			if ((LA13_0 == LT))
			{
				alt13 = 1;
			}
			switch (alt13)
			{
			case 1:
				{
				PushFollow(ZmScriptParser.FollowSets.FollowSet469);
				typeArguments37 = ParseCallTypeLists();
				PopFollow();
				if (state.failed) 
				{
					return retval;
				}

				if ( (state.backtracking==0) ) treeAdaptor.AddChild(root_0, typeArguments37.Tree);

				if ( (state.backtracking==0) ) memtype.GenericArguments = typeArguments37.Types;

				}

				break;

			}
			}

			retval.Stop = input.LT(-1);

			if ( (state.backtracking==0) )
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

			if ( (state.backtracking==0) )
			{
			   // On failure or while speculating, retval.MemType stays unassigned; ParseType
			   // copies it only when backtracking is zero and no failure was flagged.
			   retval.MemType = memtype;
			}

		}
		catch ( RecognitionException re ) {
			ReportError(re);
			Recover(input,re);
			// After recovery, the error node covers the tokens consumed so far, and MemType is not
			// assigned.
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally {
			if ( state.backtracking > 0 ) 
			{
				// The memo key 95 pairs with the AlreadyParsedRule check at entry.
				Memoize(input, 95, classOrInterfaceType_StartIndex);
			}
		}
		return retval;
	}
	// $ANTLR end "classOrInterfaceType"
}
