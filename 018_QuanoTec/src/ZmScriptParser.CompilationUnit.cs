#pragma warning disable 168, 219
#pragma warning disable 162

using Antlr.Runtime;

public partial class ZmScriptParser : Parser
{
	/// <summary>
	/// Top-level rule. It builds a flat tree, adding every sub-rule tree and matched token under
	/// one nil root. The CompilationUnit in retval.cu keeps whatever was parsed before an error is
	/// caught, so callers still get partial results.
	/// </summary>
	[GrammarRule("compilationUnit")]
	private ZmScriptParser.CompilationUnitResult ParseCompilationUnit2()
	{
		ZmScriptParser.CompilationUnitResult retval = new ZmScriptParser.CompilationUnitResult(this);
		retval.Start = input.LT(1);
		// The start index is the key under which the finally block memoizes this rule's outcome.
		int compilationUnit_StartIndex = input.Index;
		object root_0 = null;

		IToken NAMESPACE11 = null;
		IToken LBRACE13 = null;
		IToken RBRACE18 = null;
		AstParserRuleReturnScope<object, IToken> annotationOptional1 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> packageDeclaration2 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> importDeclaration3 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> includeDeclaration4 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> typeDeclaration5 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> namespaceName = default(AstParserRuleReturnScope<object, IToken>);
		object NAMESPACE11_tree=default(object);
		object LBRACE13_tree=default(object);
		object RBRACE18_tree=default(object);

		// Splits the text returned by input.ToString() into the shared sourceLines field before
		// any sub-rule runs. Because the split is on '\n' only, each line of CRLF input keeps a
		// trailing '\r'.
		sourceLines = input.ToString().Split('\n');
		// cu is attached to retval at once, so the object the actions below fill is the same one
		// handed back.
		DallaRen.Expressions.CompilationUnit cu = new DallaRen.Expressions.CompilationUnit();
		retval.cu = cu;

		try
		{
			// When backtracking and this start index has already been tried, AlreadyParsedRule
			// resumes from the memoized outcome instead of parsing again. The rule number 72 must
			// match the one passed to Memoize below.
			if (state.backtracking > 0 && AlreadyParsedRule(input, 72)) { return retval; }
			root_0 = treeAdaptor.Nil();

			// Decides whether the file begins with an annotated package line. PACKAGE selects it
			// directly. A leading '[' or '@' selects it only when Speculate(ArraySuffixes) reports
			// true; otherwise those annotations are left for the type-declaration or namespace
			// loops further down.
			int alt5 = 2;
			int LA5_0 = input.LA(1);

			if ((LA5_0 == LBRACK || LA5_0 == AtSign))
			{
				if (Speculate(ArraySuffixes))
				{
					alt5 = 1;
				}
			}
			else if ((LA5_0 == PACKAGE))
			{
				alt5 = 1;
			}

			if (alt5 == 1)
			{
				// Collects any run of annotations before 'package'. They are added to the
				// file-wide cu.Annotations list, not attached to the package.
				while (true)
				{
					int alt2 = 2;
					int LA2_0 = input.LA(1);

					if ((LA2_0 == LBRACK || LA2_0 == AtSign))
					{
						alt2 = 1;
					}

					if (alt2 != 1) break;

					// PushFollow/PopFollow bracket every sub-rule call so that error recovery
					// inside the callee knows which tokens may legally follow it.
					PushFollow(FollowSets.FollowSet314);
					annotationOptional1 = ParseAnnotations();
					PopFollow();
					// In backtracking mode a mismatch sets state.failed instead of throwing.
					// Returning at once unwinds the speculation without running any actions.
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, annotationOptional1.Tree);
					// Actions run only outside backtracking, so a speculative pass over the same
					// tokens never adds entries to cu twice.
					if (state.backtracking == 0) { cu.Annotations.AddRange(((ZmScriptParser.AnnotationListReturn)annotationOptional1).a_list); }
				}

				PushFollow(FollowSets.FollowSet315);
				packageDeclaration2 = ParsePackageDeclaration();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, packageDeclaration2.Tree);
				// The namespace text uses '$' separators; for example, 'package a.b;' gives "a$b".
				if (state.backtracking == 0) { cu.SetNamespace(((ZmScriptParser.PackageResult)packageDeclaration2).NameText); }
			}

			// Zero or more import/using lines. Each one is recorded with its extracted text plus
			// its first and last tokens, which are passed to AddParsedBlock along with this
			// parser.
			while (true)
			{
				int alt3 = 2;
				int LA3_0 = input.LA(1);

				if ((LA3_0 == IMPORT || LA3_0 == USING))
				{
					alt3 = 1;
				}

				if (alt3 != 1) break;

				PushFollow(FollowSets.FollowSet316);
				importDeclaration3 = ParseImportDeclaration();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, importDeclaration3.Tree);
				if (state.backtracking == 0) { cu.AddParsedBlock(this,((ZmScriptParser.ImportResult)importDeclaration3).ValueText,importDeclaration3.Start,importDeclaration3.Stop); }
			}

			// Zero or more include lines; only the label text of each is kept.
			while (true)
			{
				int alt4 = 2;
				int LA4_0 = input.LA(1);

				if ((LA4_0 == INCLUDE))
				{
					alt4 = 1;
				}

				if (alt4 != 1) break;

				PushFollow(FollowSets.FollowSet317);
				includeDeclaration4 = ParseIncludeDeclaration();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, includeDeclaration4.Tree);
				if (state.backtracking == 0) { cu.Includes.Add(((ZmScriptParser.IncludeResult)includeDeclaration4).LabelText); }
			}

			// Top-level type declarations. A '[' or '@' starts one only when
			// Speculate(PostfixOperator) reports true; otherwise the loop ends and the annotations
			// may begin a namespace block instead. Each of the other listed tokens starts a
			// declaration directly.
			while (true)
			{
				int alt7 = 2;
				int LA7_0 = input.LA(1);

				switch (LA7_0)
				{
				case AtSign:
				case LBRACK:
					if (Speculate(PostfixOperator))
					{
						alt7 = 1;
					}
					break;
				case 4:
				case CLASS:
				case 36:
				case 48:
				case 51:
				case 59:
				case INTERFACE:
				case 108:
				case 119:
				case PRIVATE:
				case PROTECTED:
				case 131:
				case SEMIC:
				case STATIC:
				case 156:
				case 163:
				case VIRTUAL:
				case VOLATILE:
				case T__191:
					alt7 = 1;
					break;
				}

				if (alt7 != 1) break;

				PushFollow(FollowSets.FollowSet318);
				typeDeclaration5 = ParseTypeDeclaration();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, typeDeclaration5.Tree);
				// Each declaration's result object supplies the Declaration that is appended in
				// source order.
				if (state.backtracking == 0) { cu.TypeDeclarations.Add(((ZmScriptParser.DeclarationResult)typeDeclaration5).Declaration); }
			}

			// Namespace blocks, each of the form: annotations* NAMESPACE qualifiedName '{'
			// typeDeclaration* '}'. Parsing stops at the first token that none of these loops
			// accepts; the rule matches no end-of-input token.
			while (true)
			{
				int alt10 = 2;
				int LA10_0 = input.LA(1);

				if ((LA10_0 == LBRACK || LA10_0 == NAMESPACE || LA10_0 == AtSign))
				{
					alt10 = 1;
				}

				if (alt10 != 1) break;

				// Annotations here go into the file-wide list, not onto the namespace that follows
				// them.
				while (true)
				{
					int alt9 = 2;
					int LA9_0 = input.LA(1);

					if ((LA9_0 == LBRACK || LA9_0 == AtSign))
					{
						alt9 = 1;
					}

					if (alt9 != 1) break;

					PushFollow(FollowSets.FollowSet319);
					annotationOptional1 = ParseAnnotations();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, annotationOptional1.Tree);
					if (state.backtracking == 0) { cu.Annotations.AddRange(((ZmScriptParser.AnnotationListReturn)annotationOptional1).a_list); }
				}

				NAMESPACE11=(IToken)Match(input,NAMESPACE,FollowSets.FollowSet320); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{NAMESPACE11_tree = treeAdaptor.Create(NAMESPACE11);
				treeAdaptor.AddChild(root_0, NAMESPACE11_tree);
				}
				PushFollow(FollowSets.FollowSet321);
				namespaceName = ParseQualifiedName();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0) treeAdaptor.AddChild(root_0, namespaceName.Tree);
				// Each block calls SetNamespace again with its '$'-joined name, after any earlier
				// call made for a package line. For example, 'namespace a.b {' passes "a$b".
				if (state.backtracking == 0) { cu.SetNamespace(((ZmScriptParser.QualifiedNameResult)namespaceName).TypeText); }
				LBRACE13=(IToken)Match(input,LBRACE,FollowSets.FollowSet322); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{LBRACE13_tree = treeAdaptor.Create(LBRACE13);
				treeAdaptor.AddChild(root_0, LBRACE13_tree);
				}

				// Inside a block, more tokens can start a type declaration than at top level. This
				// set also takes Identifier, INT, CHAR, LT, '[' and '@' directly, without any
				// speculation.
				while (true)
				{
					int alt11 = 2;
					int LA11_0 = input.LA(1);

					switch (LA11_0)
					{
					case 4:
					case 14:
					case 19:
					case CHAR:
					case CLASS:
					case 36:
					case 41:
					case 48:
					case 51:
					case 59:
					case 61:
					case INT:
					case INTERFACE:
					case Identifier:
					case LBRACK:
					case 94:
					case LT:
					case 108:
					case 119:
					case PRIVATE:
					case PROTECTED:
					case 131:
					case SEMIC:
					case 144:
					case STATIC:
					case 156:
					case 163:
					case VIRTUAL:
					case 173:
					case VOLATILE:
					case AtSign:
					case T__191:
						alt11 = 1;
						break;
					}

					if (alt11 != 1) break;

					PushFollow(FollowSets.FollowSet323);
					typeDeclaration5 = ParseTypeDeclaration();
					PopFollow();
					if (state.failed) return retval;
					if (state.backtracking == 0) treeAdaptor.AddChild(root_0, typeDeclaration5.Tree);
					if (state.backtracking == 0) { cu.TypeDeclarations.Add(((ZmScriptParser.DeclarationResult)typeDeclaration5).Declaration); }
				}

				RBRACE18=(IToken)Match(input,RBRACE,FollowSets.FollowSet324); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{RBRACE18_tree = treeAdaptor.Create(RBRACE18);
				treeAdaptor.AddChild(root_0, RBRACE18_tree);
				}
			}

			// LT(-1) is the last token consumed; if the rule consumed nothing, it is the token
			// just before Start.
			retval.Stop = input.LT(-1);

			if ( state.backtracking == 0 )
			{
			// RulePostProcessing reduces the nil root (a root with a single child becomes that
			// child), and SetTokenBoundaries records the token span the tree covers.
			retval.Tree = treeAdaptor.RulePostProcessing(root_0);
			treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}
		}
		catch (RecognitionException re)
		{
			// Reports the error, resyncs the stream with Recover, and replaces the tree with an
			// error node covering Start up to the last consumed token. retval, including cu, is
			// still returned.
			ReportError(re);
			Recover(input,re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		}
		finally
		{
			// Memoizing in finally records the outcome even when the rule left through an early
			// return.
			if (state.backtracking > 0) { Memoize(input, 72, compilationUnit_StartIndex); }
		}
		return retval;
	}

	/// <summary>
	/// Matches 'include StringLiteral ;' and returns the literal's token text in LabelText, exactly
	/// as the lexer produced it.
	/// </summary>
	[GrammarRule("includeDeclaration")]
	private ZmScriptParser.IncludeResult ParseIncludeDeclaration()
	{
		ZmScriptParser.IncludeResult retval = new ZmScriptParser.IncludeResult(this);
		retval.Start = input.LT(1);
		int includeDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken INCLUDE19 = null;
		IToken StringLiteral20 = null;
		IToken SEMIC21 = null;
		object INCLUDE19_tree=default(object);
		object StringLiteral20_tree=default(object);
		object SEMIC21_tree=default(object);

		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 73)) { return retval; }
			root_0 = treeAdaptor.Nil();

			INCLUDE19=(IToken)Match(input,INCLUDE,FollowSets.FollowSet325); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{INCLUDE19_tree = treeAdaptor.Create(INCLUDE19);
			treeAdaptor.AddChild(root_0, INCLUDE19_tree);
			}
			StringLiteral20=(IToken)Match(input,StringLiteral,FollowSets.FollowSet326); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{StringLiteral20_tree = treeAdaptor.Create(StringLiteral20);
			treeAdaptor.AddChild(root_0, StringLiteral20_tree);
			}
			// LabelText is set before the semicolon is matched, so if ';' is missing it is already
			// filled when the error is caught.
			if ( state.backtracking == 0 ) { retval.LabelText =  StringLiteral20.Text; }
			SEMIC21=(IToken)Match(input,SEMIC,FollowSets.FollowSet327); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{SEMIC21_tree = treeAdaptor.Create(SEMIC21);
			treeAdaptor.AddChild(root_0, SEMIC21_tree);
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
			if (state.backtracking > 0) { Memoize(input, 73, includeDeclaration_StartIndex); }
		}
		return retval;
	}

	/// <summary>
	/// Matches 'package qualifiedName ;' and returns the '$'-joined name in NameText.
	/// </summary>
	[GrammarRule("packageDeclaration")]
	private ZmScriptParser.PackageResult ParsePackageDeclaration()
	{
		ZmScriptParser.PackageResult retval = new ZmScriptParser.PackageResult(this);
		retval.Start = input.LT(1);
		int packageDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken PACKAGE22 = null;
		IToken SEMIC24 = null;
		AstParserRuleReturnScope<object, IToken> qualifiedName23 = default(AstParserRuleReturnScope<object, IToken>);
		object PACKAGE22_tree=default(object);
		object SEMIC24_tree=default(object);

		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 74)) { return retval; }
			root_0 = treeAdaptor.Nil();

			PACKAGE22=(IToken)Match(input,PACKAGE,FollowSets.FollowSet328); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{PACKAGE22_tree = treeAdaptor.Create(PACKAGE22);
			treeAdaptor.AddChild(root_0, PACKAGE22_tree);
			}
			PushFollow(FollowSets.FollowSet329);
			qualifiedName23 = ParseQualifiedName();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, qualifiedName23.Tree);
			if ( state.backtracking == 0 ) { retval.NameText =  ((ZmScriptParser.QualifiedNameResult)qualifiedName23).TypeText; }
			SEMIC24=(IToken)Match(input,SEMIC,FollowSets.FollowSet330); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{SEMIC24_tree = treeAdaptor.Create(SEMIC24);
			treeAdaptor.AddChild(root_0, SEMIC24_tree);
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
			if (state.backtracking > 0) { Memoize(input, 74, packageDeclaration_StartIndex); }
		}
		return retval;
	}

	/// <summary>
	/// Matches import or using, an optional static, and then a dotted name, in one of two forms.
	/// Form 1 ends in '.*' right after a single identifier. Form 2 has one or more '.Identifier'
	/// parts and an optional trailing '.*'. ValueText receives the name parts joined with '$'; the
	/// wildcard is never recorded.
	/// </summary>
	[GrammarRule("importDeclaration")]
	private ZmScriptParser.ImportResult ParseImportDeclaration()
	{
		ZmScriptParser.ImportResult retval = new ZmScriptParser.ImportResult(this);
		retval.Start = input.LT(1);
		int importDeclaration_StartIndex = input.Index;
		object root_0 = null;

		IToken set25 = null;
		IToken STATIC26 = null;
		IToken Identifier27 = null;
		IToken DOT28 = null;
		IToken MUL29 = null;
		IToken SEMIC30 = null;
		IToken set31 = null;
		IToken STATIC32 = null;
		IToken Identifier33 = null;
		IToken d = null;
		IToken Identifier34 = null;
		IToken DOT35 = null;
		IToken MUL36 = null;
		IToken SEMIC37 = null;
		object STATIC26_tree=default(object);
		object Identifier27_tree=default(object);
		object DOT28_tree=default(object);
		object MUL29_tree=default(object);
		object SEMIC30_tree=default(object);
		object STATIC32_tree=default(object);
		object Identifier33_tree=default(object);
		object d_tree=default(object);
		object Identifier34_tree=default(object);
		object DOT35_tree=default(object);
		object MUL36_tree=default(object);
		object SEMIC37_tree=default(object);

		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 75)) { return retval; }

			// Chooses the form by looking up to five tokens ahead. 'import static a.*;' has STATIC
			// at 2, Identifier at 3, DOT at 4 and MUL at 5, so it takes alt 1. 'using a.b;' has
			// Identifier at 2, DOT at 3 and Identifier at 4, so it takes alt 2. A name with no
			// dot, such as 'import a;', has no DOT in the expected slot and ends in
			// NoViableAltException.
			int alt16 = 2;
			int LA16_0 = input.LA(1);

			if ((LA16_0 == IMPORT || LA16_0 == USING))
			{
				int LA16_1 = input.LA(2);

				if ((LA16_1 == STATIC))
				{
					int LA16_2 = input.LA(3);

					if ((LA16_2 == Identifier))
					{
						int LA16_3 = input.LA(4);

						if ((LA16_3 == DOT))
						{
							int LA16_4 = input.LA(5);

							if ((LA16_4 == MUL))
							{
								alt16 = 1;
							}
							else if ((LA16_4 == Identifier))
							{
								alt16 = 2;
							}
							else 
							{
								// Under backtracking a dead end sets state.failed and returns
								// instead of throwing, so the speculating caller can try another
								// path.
								if (state.backtracking > 0) {state.failed = true; return retval;}
								NoViableAltException nvae_d16s4 =
									new NoViableAltException("", 101, 4, input, 5);

								throw nvae_d16s4;
							}
						}
						else 
						{
							if (state.backtracking > 0) {state.failed = true; return retval;}
							NoViableAltException nvae_d16s3 =
								new NoViableAltException("", 101, 3, input, 4);

							throw nvae_d16s3;
						}
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException nvae_d16s2 =
							new NoViableAltException("", 101, 2, input, 3);

						throw nvae_d16s2;
					}
				}
				else if ((LA16_1 == Identifier))
				{
					int LA16_3 = input.LA(3);

					if ((LA16_3 == DOT))
					{
						int LA16_4 = input.LA(4);

						if ((LA16_4 == MUL))
						{
							alt16 = 1;
						}
						else if ((LA16_4 == Identifier))
						{
							alt16 = 2;
						}
						else 
						{
							if (state.backtracking > 0) {state.failed = true; return retval;}
							NoViableAltException nvae_d16s4 =
								new NoViableAltException("", 101, 4, input, 4);

							throw nvae_d16s4;
						}
					}
					else 
					{
						if (state.backtracking > 0) {state.failed = true; return retval;}
						NoViableAltException nvae_d16s3 =
							new NoViableAltException("", 101, 3, input, 3);

						throw nvae_d16s3;
					}
				}
				else 
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					NoViableAltException nvae_d16s1 =
						new NoViableAltException("", 101, 1, input, 2);

					throw nvae_d16s1;
				}
			}
			else 
			{
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException nvae_d16s0 =
					new NoViableAltException("", 101, 0, input, 1);

				throw nvae_d16s0;
			}

			switch (alt16) 
			{
			case 1:
				{
				// Alt 1: 'import|using [static] Identifier . * ;'. Only the single identifier
				// before '.*' is stored in ValueText.
				root_0 = treeAdaptor.Nil();

				set25 = input.LT(1);
				// Matches the two-token set by hand. Consuming the token and clearing
				// errorRecovery and failed mirrors what a successful Match leaves behind.
				if (input.LA(1) == IMPORT || input.LA(1) == USING)
				{
					input.Consume();
					if ( state.backtracking == 0 )
					{ treeAdaptor.AddChild(root_0, treeAdaptor.Create(set25)); }
					state.errorRecovery = false;state.failed = false;
				}
				else
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
					throw mismatchedSet;
				}

				int alt12 = 2;
				if (input.LA(1) == STATIC)
				{
					alt12 = 1;
				}
				if (alt12 == 1)
				{
				STATIC26=(IToken)Match(input,STATIC,FollowSets.FollowSet332); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{STATIC26_tree = treeAdaptor.Create(STATIC26);
				treeAdaptor.AddChild(root_0, STATIC26_tree);
				}
				}
				Identifier27=(IToken)Match(input,Identifier,FollowSets.FollowSet333); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{Identifier27_tree = treeAdaptor.Create(Identifier27);
				treeAdaptor.AddChild(root_0, Identifier27_tree);
				}
				if ( state.backtracking == 0 ) { retval.ValueText =  Identifier27.Text; }
				DOT28=(IToken)Match(input,DOT,FollowSets.FollowSet334); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{DOT28_tree = treeAdaptor.Create(DOT28);
				treeAdaptor.AddChild(root_0, DOT28_tree);
				}
				MUL29=(IToken)Match(input,MUL,FollowSets.FollowSet335); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{MUL29_tree = treeAdaptor.Create(MUL29);
				treeAdaptor.AddChild(root_0, MUL29_tree);
				}
				SEMIC30=(IToken)Match(input,SEMIC,FollowSets.FollowSet336); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{SEMIC30_tree = treeAdaptor.Create(SEMIC30);
				treeAdaptor.AddChild(root_0, SEMIC30_tree);
				}

				}
				break;
			case 2:
				{
				// Alt 2: the same prefix, followed by a longer dotted name.
				root_0 = treeAdaptor.Nil();

				set31 = input.LT(1);
				if (input.LA(1) == IMPORT || input.LA(1) == USING)
				{
					input.Consume();
					if ( state.backtracking == 0 )
					{ treeAdaptor.AddChild(root_0, treeAdaptor.Create(set31)); }
					state.errorRecovery = false;state.failed = false;
				}
				else
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					MismatchedSetException mismatchedSet = new MismatchedSetException(null,input);
					throw mismatchedSet;
				}

				int alt13 = 2;
				if (input.LA(1) == STATIC)
				{
					alt13 = 1;
				}
				if (alt13 == 1)
				{
				STATIC32=(IToken)Match(input,STATIC,FollowSets.FollowSet338); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{STATIC32_tree = treeAdaptor.Create(STATIC32);
				treeAdaptor.AddChild(root_0, STATIC32_tree);
				}
				}
				Identifier33=(IToken)Match(input,Identifier,FollowSets.FollowSet339); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{Identifier33_tree = treeAdaptor.Create(Identifier33);
				treeAdaptor.AddChild(root_0, Identifier33_tree);
				}
				if ( state.backtracking == 0 ) { retval.ValueText =  Identifier33.Text; }

				// Reads one or more '.Identifier' pairs, appending each with '$'. The loop takes a
				// DOT only when an Identifier follows it, which leaves a trailing '.*' for the
				// optional step below. For 'import a.b.*;', ValueText goes from "a" to "a$b", the
				// loop stops at '.*' with cnt14 = 1, and then '.*' is matched.
				int cnt14 = 0;
				while (true)
				{
					int alt14 = 2;
					int LA14_0 = input.LA(1);

					if ((LA14_0 == DOT))
					{
						int LA14_2 = input.LA(2);

						if ((LA14_2 == Identifier))
						{
							alt14 = 1;
						}
					}

					if (alt14 == 1)
					{
						d=(IToken)Match(input,DOT,FollowSets.FollowSet340); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{d_tree = treeAdaptor.Create(d);
						treeAdaptor.AddChild(root_0, d_tree);
						}
						Identifier34=(IToken)Match(input,Identifier,FollowSets.FollowSet341); if (state.failed) return retval;
						if ( state.backtracking == 0 )
						{Identifier34_tree = treeAdaptor.Create(Identifier34);
						treeAdaptor.AddChild(root_0, Identifier34_tree);
						}
						if ( state.backtracking == 0 ) { retval.ValueText =  retval.ValueText + "$" + Identifier34.Text; }
					}
					else
					{
						// With zero pairs this would raise EarlyExitException, but the decision
						// above already ensured that a DOT and an Identifier follow the first
						// identifier.
						if ( cnt14 >= 1 ) break;
						if (state.backtracking > 0) {state.failed = true; return retval;}
						EarlyExitException earlyExit = new EarlyExitException(99, input);
						throw earlyExit;
					}
					cnt14++;
				}

				// A remaining DOT can only be the start of '.*', since the loop above consumed
				// every DOT that was followed by an Identifier.
				int alt15 = 2;
				int LA15_0 = input.LA(1);

				if ((LA15_0 == DOT))
				{
					alt15 = 1;
				}
				if (alt15 == 1)
				{
					DOT35=(IToken)Match(input,DOT,FollowSets.FollowSet342); if (state.failed) return retval;
					if ( state.backtracking == 0 )
					{DOT35_tree = treeAdaptor.Create(DOT35);
					treeAdaptor.AddChild(root_0, DOT35_tree);
					}
					MUL36=(IToken)Match(input,MUL,FollowSets.FollowSet343); if (state.failed) return retval;
					if ( state.backtracking == 0 )
					{MUL36_tree = treeAdaptor.Create(MUL36);
					treeAdaptor.AddChild(root_0, MUL36_tree);
					}
				}

				SEMIC37=(IToken)Match(input,SEMIC,FollowSets.FollowSet344); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{SEMIC37_tree = treeAdaptor.Create(SEMIC37);
				treeAdaptor.AddChild(root_0, SEMIC37_tree);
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
			if (state.backtracking > 0) { Memoize(input, 75, importDeclaration_StartIndex); }
		}
		return retval;
	}

	/// <summary>
	/// Matches Identifier ('.' Identifier)* and builds TypeText joined with '$'; for example, a.b.c
	/// gives "a$b$c". A DOT not followed by an Identifier does not end the loop: the Identifier
	/// Match fails instead.
	/// </summary>
	[GrammarRule("qualifiedName")]
	private ZmScriptParser.QualifiedNameResult ParseQualifiedName()
	{
		ZmScriptParser.QualifiedNameResult retval = new ZmScriptParser.QualifiedNameResult(this);
		retval.Start = input.LT(1);
		int qualifiedName_StartIndex = input.Index;
		object root_0 = null;

		IToken Identifier38 = null;
		IToken DOT39 = null;
		IToken Identifier40 = null;
		object Identifier38_tree=default(object);
		object DOT39_tree=default(object);
		object Identifier40_tree=default(object);

		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 76)) { return retval; }
			root_0 = treeAdaptor.Nil();

			Identifier38=(IToken)Match(input,Identifier,FollowSets.FollowSet345); if (state.failed) return retval;
			if ( state.backtracking == 0 )
			{Identifier38_tree = treeAdaptor.Create(Identifier38);
			treeAdaptor.AddChild(root_0, Identifier38_tree);
			}
			// TypeText is seeded with the first identifier, so a name without dots, such as 'a',
			// is returned unchanged as "a".
			if ( state.backtracking == 0 ) { retval.TypeText =  Identifier38.Text; }

			while (true)
			{
				int alt17 = 2;
				int LA17_0 = input.LA(1);

				if ((LA17_0 == DOT))
				{
					alt17 = 1;
				}

				if (alt17 != 1) break;

				DOT39=(IToken)Match(input,DOT,FollowSets.FollowSet346); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{DOT39_tree = treeAdaptor.Create(DOT39);
				treeAdaptor.AddChild(root_0, DOT39_tree);
				}
				Identifier40=(IToken)Match(input,Identifier,FollowSets.FollowSet347); if (state.failed) return retval;
				if ( state.backtracking == 0 )
				{Identifier40_tree = treeAdaptor.Create(Identifier40);
				treeAdaptor.AddChild(root_0, Identifier40_tree);
				}
				// Each later part is appended with '$', so the text grows from "a" to "a$b" to
				// "a$b$c".
				if ( state.backtracking == 0 ) { retval.TypeText =  retval.TypeText + "$" + Identifier40.Text; }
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
			if (state.backtracking > 0) { Memoize(input, 76, qualifiedName_StartIndex); }
		}
		return retval;
	}
}
