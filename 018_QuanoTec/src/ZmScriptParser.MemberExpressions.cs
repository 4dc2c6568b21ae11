/*
 * Parses property declarations, member expressions, `new` expressions, annotation lists, single
 * annotations and parenthesized argument lists, building both an ANTLR tree and DallaRen
 * expression objects. Every rule follows the same pattern. While backtracking, it returns early if
 * memoization shows it already ran at this input index. It then picks an alternative from one or
 * two lookahead tokens or a trial parse, and matches tokens and calls sub-rules between PushFollow
 * and PopFollow. Tree and model actions run only when not backtracking. ParseNewExpression calls
 * ParseMemberExpression, whose third alternative calls ParseNewExpression again; ParseAnnotations
 * calls ParseAnnotation in a loop, and ParseAnnotation calls ParseArguments for an optional
 * argument list.
 */
using Antlr.Runtime;

public partial class ZmScriptParser : Antlr.Runtime.Parser {
	/// <summary>
	/// Recognizes modifiers, optional type parameters, an optional type, a required name, then
	/// braces holding an optional get accessor and an optional set accessor, each ended by a
	/// semicolon or a function body. The getter and setter function objects receive the same
	/// modifiers, type parameters, return type and name as the property itself.
	/// </summary>
	[Antlr.Runtime.GrammarRuleAttribute("propertyDeclaration")]
	private ZmScriptParser.ParamScope ParsePropertyDeclaration() {
		// The result object is created before the try so the caller always gets one back, even
		// when an early return or the error path leaves it partly filled.
		ZmScriptParser.ParamScope retval = new ZmScriptParser.ParamScope(this);
		retval.Start = input.LT(1);
		int startIndex = input.Index;
		object root = null;
		Antlr.Runtime.IToken nameToken = null;
		Antlr.Runtime.IToken lbraceToken = null;
		Antlr.Runtime.IToken getToken = null;
		Antlr.Runtime.IToken getSemicToken = null;
		Antlr.Runtime.IToken setToken = null;
		Antlr.Runtime.IToken setSemicToken = null;
		Antlr.Runtime.IToken rbraceToken = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> modifiersResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> typeParametersResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> typeResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> bodyResult = null;
		object nameTree = null;
		object lbraceTree = null;
		object getTree = null;
		object getSemicTree = null;
		object setTree = null;
		object setSemicTree = null;
		object rbraceTree = null;
		// The property and both accessor objects are allocated up front, also during backtracking;
		// only an accessor whose keyword appears is attached to the property below.
		retval.Property = new DallaRen.Expressions.PropertyDeclarationExpression();
		DallaRen.Expressions.FunctionDeclarationStatement getter = new DallaRen.Expressions.FunctionDeclarationStatement();
		DallaRen.Expressions.FunctionDeclarationStatement setter = new DallaRen.Expressions.FunctionDeclarationStatement();
		try {
			{
			// While backtracking, a memoized earlier attempt of this rule at the same input index
			// lets it return at once; the key tested here is the same one the finally block passes
			// to Memoize.
			if (state.backtracking > 0 && this.AlreadyParsedRule(input, BLOCK)) 
			{
				return retval;
			}

			// Nil gives a flat root, so each matched element below is added as a sibling child
			// until RulePostProcessing finishes the tree at the end.
			root = treeAdaptor.Nil();
			// The pushed follow set is what error recovery uses to resynchronize inside
			// ParseModifiers; PopFollow after the call keeps the follow stack balanced.
			base.PushFollow(ZmScriptParser.FollowSets.FollowSet41);
			modifiersResult = ParseModifiers();
			base.PopFollow();
			// When a sub-rule fails during speculation, state.failed is set and the rule returns
			// immediately instead of consuming more tokens.
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) treeAdaptor.AddChild(root, modifiersResult.Tree);
			// Model actions are guarded by backtracking == 0 so trial parses leave the getter,
			// setter and property untouched.
			if (state.backtracking == 0) 
			{
			    DallaRen.Expressions.Modifiers modifiers = ((ZmScriptParser.ModifiersReturn)modifiersResult).Modifiers;
			    getter.SetModifiers(modifiers);
			    setter.SetModifiers(modifiers);
			    retval.Property.Modifiers = modifiers;
			}

			// Type parameters are chosen by one token: a leading LT selects alternative 1,
			// anything else skips the block.
			int typeParametersAlt = 2;
			try 
			{
				try 
				{
					if (input.LA(1) == LT) 
					{
						typeParametersAlt = 1;
					}

				}
				finally {
				}
				if (typeParametersAlt == 1) 
				{
					{
					base.PushFollow(ZmScriptParser.FollowSets.FollowSet42);
					typeParametersResult = ParseTypeParameters();
					base.PopFollow();
					if (state.failed) {
						return retval;
					}
					if (state.backtracking == 0) treeAdaptor.AddChild(root, typeParametersResult.Tree);
					if (state.backtracking == 0) 
					{
					    DallaRen.Expressions.TypeParameters typeParameters = ((ZmScriptParser.TypeParametersResult)typeParametersResult).TypeParameters;
					    getter.SetTypeParameters(typeParameters);
					    setter.SetTypeParameters(typeParameters);
					    retval.Property.GenericParameters = typeParameters;
					}

					}
				}
			}
			finally {
			}

			// The type is optional and needs two tokens of lookahead: an Identifier starts a type
			// only when followed by another Identifier, LBRACK or LT. For `Foo Bar {` the type is
			// Foo and the name Bar; for `Bar {` the second token is LBRACE, typeAlt stays 2 and
			// Bar is matched as the name.
			int typeAlt = 2;
			try 
			{
				try 
				{
					int la1 = input.LA(1);

					if (la1 == Identifier) 
					{
						int la2 = input.LA(2);

						if (la2 == Identifier || la2 == LBRACK || la2 == LT) 
						{
							typeAlt = 1;
						}

					}
					else if (la1 == BOOLEAN || la1 == 19 || la1 == 25 || la1 == 41 || la1 == 61 || la1 == 80 || la1 == 94 || la1 == SHORT) 
					{
						typeAlt = 1;
					}
				}
				finally {
				}
				if (typeAlt == 1) 
				{
					{
					base.PushFollow(ZmScriptParser.FollowSets.FollowSet43);
					typeResult = ParseType();
					base.PopFollow();
					if (state.failed) {
						return retval;
					}
					if (state.backtracking == 0) treeAdaptor.AddChild(root, typeResult.Tree);
					if (state.backtracking == 0) 
					{
					    DallaRen.Expressions.MemType type = ((ZmScriptParser.TypeResult)typeResult).MemType;
					    getter.SetReturnType(type);
					    setter.SetReturnType(type);
					    retval.Property.PropertyType = type;
					    getter.IsUntyped = false;
					}

					}
				}
			}
			finally {
			}

			// The name is required; its text is copied to the getter, the setter and the property.
			nameToken = (Antlr.Runtime.IToken)this.Match(input, Identifier, ZmScriptParser.FollowSets.FollowSet44);
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) 
			{
			nameTree = treeAdaptor.Create(nameToken);
			treeAdaptor.AddChild(root, nameTree);
			}
			if (state.backtracking == 0) 
			{
			    string name;
			    setter.Name = name = getter.Name = nameToken.Text;
			    retval.Property.Name = name;
			}

			// The opening brace is required after the name, which is what makes `Bar {` fall
			// through to no type in the lookahead above.
			lbraceToken = (Antlr.Runtime.IToken)this.Match(input, LBRACE, ZmScriptParser.FollowSets.FollowSet45);
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) 
			{
			lbraceTree = treeAdaptor.Create(lbraceToken);
			treeAdaptor.AddChild(root, lbraceTree);
			}
			// The get accessor is optional; when present, the property Kind becomes Get and the
			// getter is attached as Getter.
			int getAlt = 2;
			try 
			{
				try 
				{
					if (input.LA(1) == GetKeyword) 
					{
						getAlt = 1;
					}

				}
				finally {
				}
				if (getAlt == 1) 
				{
					{
					getToken = (Antlr.Runtime.IToken)this.Match(input, GetKeyword, ZmScriptParser.FollowSets.FollowSet46);
					if (state.failed) {
						return retval;
					}
					if (state.backtracking == 0) 
					{
					getTree = treeAdaptor.Create(getToken);
					treeAdaptor.AddChild(root, getTree);
					}
					if (state.backtracking == 0) 
					{
					    retval.Property.Kind = DallaRen.Expressions.PropertyExpressionType.Get;
					    retval.Property.Getter = getter;
					}
					// After `get`, SEMIC means an accessor without a body and LBRACE begins a
					// function body; any other token throws NoViableAltException, or sets
					// state.failed while backtracking.
					int getBodyAlt = 2;
					try 
					{
						try 
						{
							int la1 = input.LA(1);

							if (la1 == SEMIC) 
							{
								getBodyAlt = 1;
							}
							else if (la1 == LBRACE) 
							{
								getBodyAlt = 2;
							}
							else 
							{
								if (state.backtracking > 0) 
								{
									state.failed = true;
									return retval;
								}

								throw new Antlr.Runtime.NoViableAltException(Core2.ResourceKeys.EmptyDescription(), BLOCK, 0, input, 1);
							}

						}
						finally {
						}
						switch (getBodyAlt) 
						{
						case 1:
							{
							getSemicToken = (Antlr.Runtime.IToken)this.Match(input, SEMIC, ZmScriptParser.FollowSets.FollowSet47);
							if (state.failed) {
								return retval;
							}
							if (state.backtracking == 0) 
							{
							getSemicTree = treeAdaptor.Create(getSemicToken);
							treeAdaptor.AddChild(root, getSemicTree);
							}
							}
							break;
						case 2:
							{
							base.PushFollow(ZmScriptParser.FollowSets.FollowSet48);
							bodyResult = ParseFunctionBody();
							base.PopFollow();
							if (state.failed) {
								return retval;
							}
							if (state.backtracking == 0) treeAdaptor.AddChild(root, bodyResult.Tree);
							if (state.backtracking == 0) 
							{
							 // Only the brace form assigns the getter's Statement; with `get;` it
							 // keeps whatever the new FunctionDeclarationStatement started with.
							 getter.Statement = ((ZmScriptParser.FunctionBodyReturn)bodyResult).Body; 
							}
							}
							break;
						}
					}
					finally {
					}
					}
				}
			}
			finally {
			}

			// The set accessor is checked after the get accessor, so it must follow it in the
			// source. When both appear, Kind ends as Set because this branch overwrites the
			// earlier Get: `{ get; set; }` yields Kind Set with both Getter and Setter attached.
			int setAlt = 2;
			try 
			{
				try 
				{
					if (input.LA(1) == SetKeyword) 
					{
						setAlt = 1;
					}

				}
				finally {
				}
				if (setAlt == 1) 
				{
					{
					setToken = (Antlr.Runtime.IToken)this.Match(input, SetKeyword, ZmScriptParser.FollowSets.FollowSet49);
					if (state.failed) {
						return retval;
					}
					if (state.backtracking == 0) 
					{
					setTree = treeAdaptor.Create(setToken);
					treeAdaptor.AddChild(root, setTree);
					}
					if (state.backtracking == 0) 
					{
					    retval.Property.Kind = DallaRen.Expressions.PropertyExpressionType.Set;
					    retval.Property.Setter = setter;
					}
					// Same choice as for the getter: SEMIC for no body, LBRACE for a function body
					// that becomes the setter's Statement.
					int setBodyAlt = 2;
					try 
					{
						try 
						{
							int la1 = input.LA(1);

							if (la1 == SEMIC) 
							{
								setBodyAlt = 1;
							}
							else if (la1 == LBRACE) 
							{
								setBodyAlt = 2;
							}
							else 
							{
								if (state.backtracking > 0) 
								{
									state.failed = true;
									return retval;
								}

								throw new Antlr.Runtime.NoViableAltException(Core2.ResourceKeys.EmptyDescription(), BREAK, 0, input, 1);
							}

						}
						finally {
						}
						switch (setBodyAlt) 
						{
						case 1:
							{
							setSemicToken = (Antlr.Runtime.IToken)this.Match(input, SEMIC, ZmScriptParser.FollowSets.FollowSet50);
							if (state.failed) {
								return retval;
							}
							if (state.backtracking == 0) 
							{
							setSemicTree = treeAdaptor.Create(setSemicToken);
							treeAdaptor.AddChild(root, setSemicTree);
							}
							}
							break;
						case 2:
							{
							base.PushFollow(ZmScriptParser.FollowSets.FollowSet51);
							bodyResult = ParseFunctionBody();
							base.PopFollow();
							if (state.failed) {
								return retval;
							}
							if (state.backtracking == 0) treeAdaptor.AddChild(root, bodyResult.Tree);
							if (state.backtracking == 0) 
							{
							 setter.Statement = ((ZmScriptParser.FunctionBodyReturn)bodyResult).Body; 
							}
							}
							break;
						}
					}
					finally {
					}
					}
				}
			}
			finally {
			}

			// The closing brace is required even when neither accessor appears, so `{ }` is
			// accepted with no Getter or Setter attached.
			rbraceToken = (Antlr.Runtime.IToken)this.Match(input, RBRACE, ZmScriptParser.FollowSets.FollowSet52);
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) 
			{
			rbraceTree = treeAdaptor.Create(rbraceToken);
			treeAdaptor.AddChild(root, rbraceTree);
			}
			// Stop is the last consumed token; together with Start it bounds the token range of
			// the finished tree.
			retval.Stop = input.LT(-1);
			if (state.backtracking == 0)
			{

			retval.Tree = treeAdaptor.RulePostProcessing(root);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			}

		}
		catch (Antlr.Runtime.RecognitionException re)
		{

		// On a mismatch the error is reported, Recover skips tokens using the follow stack, and
		// the tree is replaced by an error node covering Start through the last consumed token.
		this.ReportError(re);
		this.Recover(input, re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{

		// Placing Memoize in finally records the outcome at startIndex on every exit path,
		// including the early returns inside the try.
		if (state.backtracking > 0) { this.Memoize(input, BLOCK, startIndex); }

		}

		return retval;
	}
	/// <summary>
	/// Chooses among a primary expression, a function expression and a new expression, storing the
	/// chosen sub-result's model object in Condition. Most first tokens decide directly; tokens 84
	/// and 96 may begin either of the first two alternatives, so trial parses decide.
	/// </summary>
	[Antlr.Runtime.GrammarRuleAttribute("memberExpression")]
	private ZmScriptParser.ConditionScope ParseMemberExpression() {
		ZmScriptParser.ConditionScope retval = new ZmScriptParser.ConditionScope(this);
		retval.Start = input.LT(1);
		int startIndex = input.Index;
		object root = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> primaryResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> functionResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> newResult = null;
		try 
		{
			if (state.backtracking > 0 && this.AlreadyParsedRule(input, BOOLEAN)) 
			{
				return retval;
			}

			// Every case of the switch below assigns alt or exits, so the initial value never
			// reaches the second switch unchanged.
			int alt = 3;
			try 
			{
				switch (input.LA(1)) 
				{
				case 45:
				case 57:
				case 72:
				case 91:
				case 98:
				case 115:
				case 122:
				case 139:
				case 158:
				case 160:
				case 164:
					{
					alt = 1;
					}
					break;
				case 84:
					{
					input.LA(2);
					// Speculate reports whether a trial parse with ParameterItem succeeds; if so
					// the primary alternative wins, otherwise ReturnItem is tried for the function
					// alternative. Order matters: when both would succeed, alternative 1 is taken.
					if (this.Speculate(new System.Action(ParameterItem))) 
					{
						alt = 1;
					}
					else if (this.Speculate(new System.Action(ReturnItem))) 
					{
						alt = 2;
					}
					else 
					{
						if (state.backtracking > 0) 
						{
							state.failed = true;
							return retval;
						}

						throw new Antlr.Runtime.NoViableAltException(Core2.ResourceKeys.EmptyDescription(), BYFIELD, 3, input, 2);
					}
					}
					break;
				case 96:
					{
					// Same two-step trial as for token 84, with the same preference for
					// alternative 1.
					input.LA(2);
					if (this.Speculate(new System.Action(ParameterItem))) 
					{
						alt = 1;
					}
					else if (this.Speculate(new System.Action(ReturnItem))) 
					{
						alt = 2;
					}
					else 
					{
						if (state.backtracking > 0) 
						{
							state.failed = true;
							return retval;
						}

						throw new Antlr.Runtime.NoViableAltException(Core2.ResourceKeys.EmptyDescription(), BYFIELD, BLOCK, input, 2);
					}
					}
					break;
				case 66:
					{
					alt = 2;
					}
					break;
				case 112:
					{
					alt = 3;
					}
					break;
				// Any other first token cannot start a member expression: a silent failure while
				// backtracking, otherwise a NoViableAltException.
				default:
					{
						if (state.backtracking > 0) 
						{
							state.failed = true;
							return retval;
						}

						throw new Antlr.Runtime.NoViableAltException(Core2.ResourceKeys.EmptyDescription(), BYFIELD, 0, input, 1);
					}
				}
			}
			finally {
			}

			switch (alt) 
			{
			case 1:
				{
				root = treeAdaptor.Nil();
				base.PushFollow(ZmScriptParser.FollowSets.FollowSet53);
				primaryResult = PrimaryExpression();
				base.PopFollow();
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) treeAdaptor.AddChild(root, primaryResult.Tree);
				if (state.backtracking == 0) 
				{
				 // Each branch writes its result into the same Condition property, so callers read
				 // one expression whichever alternative was taken.
				 retval.Condition = ((ZmScriptParser.PrimaryExpressionResult)primaryResult).Operand; 
				}
				}
			
				break;
			case 2:
				{
				root = treeAdaptor.Nil();
				base.PushFollow(ZmScriptParser.FollowSets.FollowSet54);
				functionResult = ParseFunctionExpression();
				base.PopFollow();
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) treeAdaptor.AddChild(root, functionResult.Tree);
				if (state.backtracking == 0) 
				{
				 retval.Condition = ((ZmScriptParser.FunctionExpressionReturn)functionResult).Function; 
				}
				}
			
				break;
			case 3:
				{
				root = treeAdaptor.Nil();
				base.PushFollow(ZmScriptParser.FollowSets.FollowSet55);
				newResult = ParseNewExpression();
				base.PopFollow();
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) treeAdaptor.AddChild(root, newResult.Tree);
				if (state.backtracking == 0) 
				{
				 retval.Condition = ((ZmScriptParser.NewExpressionResult)newResult).Result; 
				}
				}
			
				break;
			}
			retval.Stop = input.LT(-1);
			if (state.backtracking == 0)
			{

			retval.Tree = treeAdaptor.RulePostProcessing(root);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}
			if (state.backtracking == 0)
			{

			   // Records the Start..Stop token range as the location of Condition, only outside
			   // speculation and only after the tree boundaries are set.
			   this.SetStatementLocation(retval.Condition, retval.Start, retval.Stop);   

			}
		}

		catch (Antlr.Runtime.RecognitionException re)
		{

		this.ReportError(re);
		this.Recover(input, re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{

		// Memoized under the same key checked at the start of the rule, for every exit path.
		if (state.backtracking > 0) { this.Memoize(input, BOOLEAN, startIndex); }

		}

		return retval;
	}
	/// <summary>
	/// Matches NEW followed by a member expression and wraps that expression's Condition in a
	/// NewExpression. Because ParseMemberExpression can choose ParseNewExpression again, the
	/// recursion ends when the token after NEW selects a primary or function alternative.
	/// </summary>
	[Antlr.Runtime.GrammarRuleAttribute("newExpression")]
	private ZmScriptParser.NewExpressionResult ParseNewExpression() {
		ZmScriptParser.NewExpressionResult retval = new ZmScriptParser.NewExpressionResult(this);
		retval.Start = input.LT(1);
		int startIndex = input.Index;
		object root = null;
		Antlr.Runtime.IToken newToken = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> memberResult = null;
		object newTree = null;
		try 
		{
			{
			if (state.backtracking > 0 && this.AlreadyParsedRule(input, BREAK)) 
			{
				return retval;
			}

			root = treeAdaptor.Nil();
			newToken = (Antlr.Runtime.IToken)this.Match(input, NEW, ZmScriptParser.FollowSets.FollowSet56);
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) 
			{
			newTree = treeAdaptor.Create(newToken);
			// BecomeRoot makes the NEW token the root of this rule's tree, so the member
			// expression's tree is added as its child rather than as a sibling.
			root = treeAdaptor.BecomeRoot(newTree, root);
			}
			base.PushFollow(ZmScriptParser.FollowSets.FollowSet57);
			memberResult = ParseMemberExpression();
			base.PopFollow();
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) treeAdaptor.AddChild(root, memberResult.Tree);
			if (state.backtracking == 0) 
			{
			     // Result is only built outside speculation and only after the member expression
			     // parsed without failure; on the error path it is not assigned here.
			     retval.Result = new DallaRen.Expressions.NewExpression(((ZmScriptParser.ConditionScope)memberResult).Condition); 
			}
			}
			retval.Stop = input.LT(-1);
			if (state.backtracking == 0)
			{

			retval.Tree = treeAdaptor.RulePostProcessing(root);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

		}
		catch (Antlr.Runtime.RecognitionException re)
		{

		this.ReportError(re);
		this.Recover(input, re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{

		if (state.backtracking > 0) { this.Memoize(input, BREAK, startIndex); }

		}

		return retval;
	}
	/// <summary>
	/// Collects one or more annotations into Annotations in source order. Each pass checks for an
	/// AtSign or LBRACK and confirms with a DeclarationItem trial parse before calling
	/// ParseAnnotation; the loop ends at the first token that fails this test.
	/// </summary>
	[Antlr.Runtime.GrammarRuleAttribute("annotations")]
	private ZmScriptParser.AnnotationListReturn ParseAnnotations() {
		ZmScriptParser.AnnotationListReturn retval = new ZmScriptParser.AnnotationListReturn(this);
		retval.Start = input.LT(1);
		int startIndex = input.Index;
		object root = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> annotationResult = null;
		// Allocated before the try, so the list exists even after an early return or an error.
		retval.Annotations = new System.Collections.Generic.List<DallaRen.Expressions.Annotation>();
		try 
		{
			{
			if (state.backtracking > 0 && this.AlreadyParsedRule(input, BSLASH)) 
			{
				return retval;
			}

			root = treeAdaptor.Nil();
			// count holds how many annotations were parsed and enforces the one-or-more rule at
			// loop exit.
			int count = 0;
			try 
			{
				while (true)
				{
					int alt = 2;
					try 
					{
						int la1 = input.LA(1);

						if (la1 == AtSign) 
						{
							input.LA(2);

							// An AtSign or LBRACK alone is not enough; the DeclarationItem trial
							// must also succeed, otherwise alt stays 2 and the token ends the
							// list.
							if (this.Speculate(new System.Action(DeclarationItem))) 
							{
								alt = 1;
							}

						}
						else if (la1 == LBRACK) 
						{
							input.LA(2);

							if (this.Speculate(new System.Action(DeclarationItem))) 
							{
								alt = 1;
							}

						}

					}
					finally {
					}

					if (alt == 1) 
					{
						{
						base.PushFollow(ZmScriptParser.FollowSets.FollowSet58);
						annotationResult = ParseAnnotation();
						base.PopFollow();
						if (state.failed) {
							return retval;
						}
						if (state.backtracking == 0) treeAdaptor.AddChild(root, annotationResult.Tree);
						if (state.backtracking == 0) 
						{
						 retval.Annotations.Add(((ZmScriptParser.AnnotationResult)annotationResult).Annotation); 
						}
						}
					}
					else
					{
						// With at least one annotation parsed the loop just ends; with none it is
						// an early exit, a failure while backtracking and otherwise an
						// EarlyExitException. For `@A [B] x`, if both pass the trial, two
						// annotations are added and the loop stops at x with count 2.
						if (count >= 1) 
						{
							break;
						}

						if (state.backtracking > 0) { state.failed = true; return retval; }
						Antlr.Runtime.EarlyExitException earlyExit = new Antlr.Runtime.EarlyExitException(BYINDEX, input);
						throw earlyExit;
					}
					count++;
				}

			}
			finally {
			}
			retval.Stop = input.LT(-1);
			if (state.backtracking == 0)
			{

			retval.Tree = treeAdaptor.RulePostProcessing(root);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			}

		}
		catch (Antlr.Runtime.RecognitionException re)
		{

		this.ReportError(re);
		this.Recover(input, re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{

		if (state.backtracking > 0) { this.Memoize(input, BSLASH, startIndex); }

		}

		return retval;
	}
	[Antlr.Runtime.GrammarRuleAttribute("annotation")]
	private ZmScriptParser.AnnotationResult ParseAnnotation() {
		ZmScriptParser.AnnotationResult retval = new ZmScriptParser.AnnotationResult(this);
		retval.Start = input.LT(1);
		int startIndex = input.Index;
		object root = null;
		Antlr.Runtime.IToken atToken = null;
		Antlr.Runtime.IToken lbrackToken = null;
		Antlr.Runtime.IToken rbrackToken = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> nameResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> argumentsResult = null;
		object atTree = null;
		object lbrackTree = null;
		object rbrackTree = null;
		retval.Annotation = new DallaRen.Expressions.Annotation();
		try 
		{
			if (state.backtracking > 0 && this.AlreadyParsedRule(input, BYFIELD)) 
			{
				return retval;
			}

			int alt = 2;
			try 
			{
				// One token decides the form: AtSign selects alternative 1, LBRACK alternative 2,
				// and anything else is a NoViableAltException or a backtracking failure.
				int la1 = input.LA(1);

				if (la1 == AtSign) 
				{
					alt = 1;
				}
				else if (la1 == LBRACK) 
				{
					alt = 2;
				}
				else 
				{
					if (state.backtracking > 0) 
					{
						state.failed = true;
						return retval;
					}

					throw new Antlr.Runtime.NoViableAltException(Core2.ResourceKeys.EmptyDescription(), CALL, 0, input, 1);
				}

			}
			finally {
			}
			switch (alt) 
			{
			case 1:
				{
				root = treeAdaptor.Nil();
				atToken = (Antlr.Runtime.IToken)this.Match(input, AtSign, ZmScriptParser.FollowSets.FollowSet59);
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) 
				{
				atTree = treeAdaptor.Create(atToken);
				treeAdaptor.AddChild(root, atTree);
				}
				base.PushFollow(ZmScriptParser.FollowSets.FollowSet60);
				nameResult = ParseQualifiedName();
				base.PopFollow();
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) treeAdaptor.AddChild(root, nameResult.Tree);
				if (state.backtracking == 0) 
				{
				 retval.Annotation.SetLabel(((ZmScriptParser.QualifiedNameResult)nameResult).TypeText); 
				}
				int argumentsAlt = 2;
				try 
				{
					try 
					{
						// The argument list is present only when LPAREN immediately follows the
						// name.
						if (input.LA(1) == LPAREN) 
						{
							argumentsAlt = 1;
						}

					}
					finally {
					}
					if (argumentsAlt == 1) 
					{
						{
						base.PushFollow(ZmScriptParser.FollowSets.FollowSet61);
						argumentsResult = ParseArguments();
						base.PopFollow();
						if (state.failed) {
							return retval;
						}
						if (state.backtracking == 0) treeAdaptor.AddChild(root, argumentsResult.Tree);
						if (state.backtracking == 0) 
						{
						 // The argument expressions are appended, in argument order, to the list
						 // returned by GetExpressions.
						 retval.Annotation.GetExpressions().AddRange(((ZmScriptParser.ArgumentsResult)argumentsResult).Items); 
						}
						}
					}
				}
				finally {
				}
				}
			
				break;
			case 2:
				{
				root = treeAdaptor.Nil();
				lbrackToken = (Antlr.Runtime.IToken)this.Match(input, LBRACK, ZmScriptParser.FollowSets.FollowSet62);
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) 
				{
				lbrackTree = treeAdaptor.Create(lbrackToken);
				treeAdaptor.AddChild(root, lbrackTree);
				}
				base.PushFollow(ZmScriptParser.FollowSets.FollowSet63);
				nameResult = ParseQualifiedName();
				base.PopFollow();
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) treeAdaptor.AddChild(root, nameResult.Tree);
				if (state.backtracking == 0) 
				{
				 retval.Annotation.SetLabel(((ZmScriptParser.QualifiedNameResult)nameResult).TypeText); 
				}
				int argumentsAlt = 2;
				try 
				{
					try 
					{
						if (input.LA(1) == LPAREN) 
						{
							argumentsAlt = 1;
						}

					}
					finally {
					}
					if (argumentsAlt == 1) 
					{
						{
						base.PushFollow(ZmScriptParser.FollowSets.FollowSet64);
						argumentsResult = ParseArguments();
						base.PopFollow();
						if (state.failed) {
							return retval;
						}
						if (state.backtracking == 0) treeAdaptor.AddChild(root, argumentsResult.Tree);
						if (state.backtracking == 0) 
						{
						 retval.Annotation.GetExpressions().AddRange(((ZmScriptParser.ArgumentsResult)argumentsResult).Items); 
						}
						}
					}
				}
				finally {
				}
				// Only the bracket form requires RBRACK; the AtSign form ends after the name or
				// its argument list.
				rbrackToken = (Antlr.Runtime.IToken)this.Match(input, RBRACK, ZmScriptParser.FollowSets.FollowSet65);
				if (state.failed) {
					return retval;
				}
				if (state.backtracking == 0) 
				{
				rbrackTree = treeAdaptor.Create(rbrackToken);
				treeAdaptor.AddChild(root, rbrackTree);
				}
				}
			
				break;
			}
			retval.Stop = input.LT(-1);
			if (state.backtracking == 0)
			{

			retval.Tree = treeAdaptor.RulePostProcessing(root);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}
			if (state.backtracking == 0)
			{

			   // Records the Start..Stop token range as the annotation's location, only outside
			   // speculation.
			   if (retval.Annotation != null) 
			     this.SetStatementLocation(retval.Annotation, retval.Start, retval.Stop);   

			}
		}

		catch (Antlr.Runtime.RecognitionException re)
		{

		this.ReportError(re);
		this.Recover(input, re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{

		if (state.backtracking > 0) { this.Memoize(input, BYFIELD, startIndex); }

		}

		return retval;
	}
	/// <summary>
	/// Parses LPAREN, then an optional comma-separated list of assignment expressions, then RPAREN.
	/// Items is allocated before parsing, so `()` yields an empty list and `(a, b)` yields two
	/// items in source order.
	/// </summary>
	[Antlr.Runtime.GrammarRuleAttribute("arguments")]
	private ZmScriptParser.ArgumentsResult ParseArguments() {
		ZmScriptParser.ArgumentsResult retval = new ZmScriptParser.ArgumentsResult(this);
		retval.Start = input.LT(1);
		int startIndex = input.Index;
		object root = null;
		Antlr.Runtime.IToken lparenToken = null;
		Antlr.Runtime.IToken commaToken = null;
		Antlr.Runtime.IToken rparenToken = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> firstResult = null;
		AstParserRuleReturnScope<object, Antlr.Runtime.IToken> nextResult = null;
		object lparenTree = null;
		object commaTree = null;
		object rparenTree = null;
		retval.Items = new System.Collections.Generic.List<DallaRen.Expressions.Expression>();
		try 
		{
			{
			if (state.backtracking > 0 && this.AlreadyParsedRule(input, BYINDEX)) 
			{
				return retval;
			}

			root = treeAdaptor.Nil();
			lparenToken = (Antlr.Runtime.IToken)this.Match(input, LPAREN, ZmScriptParser.FollowSets.FollowSet66);
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) 
			{
			lparenTree = treeAdaptor.Create(lparenToken);
			treeAdaptor.AddChild(root, lparenTree);
			}
			int argumentsAlt = 2;
			try 
			{
				try 
				{
					// Only the listed token types start the first argument; any other token leaves
					// argumentsAlt at 2 and goes straight to the RPAREN match, which is how an
					// empty list is accepted.
					switch (input.LA(1)) 
					{
					case 5:
					case 34:
					case 45:
					case 57:
					case 66:
					case 72:
					case 77:
					case 82:
					case 84:
					case 91:
					case 96:
					case 98:
					case 112:
					case 113:
					case 115:
					case 122:
					case 139:
					case 152:
					case 158:
					case 160:
					case 164:
					case 166:
					case 173:
						argumentsAlt = 1;
						break;
					}
				}
				finally {
				}
				if (argumentsAlt == 1) 
				{
					{
					base.PushFollow(ZmScriptParser.FollowSets.FollowSet67);
					firstResult = ParseAssignmentExpression();
					base.PopFollow();
					if (state.failed) {
						return retval;
					}
					if (state.backtracking == 0) treeAdaptor.AddChild(root, firstResult.Tree);
					if (state.backtracking == 0) 
					{
					 retval.Items.Add(((ZmScriptParser.ExpressionResult)firstResult).InitExpression); 
					}
					try 
					{
						// Each COMMA is followed by a required expression, so a trailing comma is
						// handed to ParseAssignmentExpression instead of ending the list.
						while (true)
						{
							int moreAlt = 2;
							try 
							{
								if (input.LA(1) == COMMA) 
								{
									moreAlt = 1;
								}

							}
							finally {
							}

							if (moreAlt != 1)
							{
								break;
							}

							commaToken = (Antlr.Runtime.IToken)this.Match(input, COMMA, ZmScriptParser.FollowSets.FollowSet68);
							if (state.failed) {
								return retval;
							}
							if (state.backtracking == 0) 
							{
							commaTree = treeAdaptor.Create(commaToken);
							treeAdaptor.AddChild(root, commaTree);
							}
							base.PushFollow(ZmScriptParser.FollowSets.FollowSet69);
							nextResult = ParseAssignmentExpression();
							base.PopFollow();
							if (state.failed) {
								return retval;
							}
							if (state.backtracking == 0) treeAdaptor.AddChild(root, nextResult.Tree);
							if (state.backtracking == 0) 
							{
							 retval.Items.Add(((ZmScriptParser.ExpressionResult)nextResult).InitExpression); 
							}
							}

					}
					finally {
					}
					}
				}
			}
			finally {
			}
			// The closing parenthesis is required whether or not any arguments were parsed.
			rparenToken = (Antlr.Runtime.IToken)this.Match(input, RPAREN, ZmScriptParser.FollowSets.FollowSet70);
			if (state.failed) {
				return retval;
			}
			if (state.backtracking == 0) 
			{
			rparenTree = treeAdaptor.Create(rparenToken);
			treeAdaptor.AddChild(root, rparenTree);
			}
			retval.Stop = input.LT(-1);
			if (state.backtracking == 0)
			{

			retval.Tree = treeAdaptor.RulePostProcessing(root);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);

			}

			}

		}
		catch (Antlr.Runtime.RecognitionException re)
		{

		this.ReportError(re);
		this.Recover(input, re);
		retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);

		}
		finally
		{

		// Memoized under the same key tested at the start of the rule, so a repeated attempt at
		// startIndex during backtracking returns early.
		if (state.backtracking > 0) { this.Memoize(input, BYINDEX, startIndex); }

		}

		return retval;
	}
}
