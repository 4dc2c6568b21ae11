/*
 * Parses a class member and a field declaration, building both an ANTLR syntax tree and semantic
 * objects for later stages. ParseMemberDecl looks at the next token, and for some tokens tries
 * speculative parses, to choose one of seven member kinds. It then calls the matching sub-rule and
 * copies that rule's field, function, property or delegate result into a MemberStatement.
 * ParseFieldDeclaration reads modifiers, one type and one or more comma-separated declarators
 * ending in a semicolon. Both methods share the parser's backtracking state: trees and semantic
 * objects are built only when backtracking is zero, and while backtracking each rule's outcome is
 * memoized by rule number and start position.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

#region Imports
using System;
using System.Collections;

using Antlr.Runtime;


using Antlr.Runtime.Tree;

using DallaRen.Expressions;
using System.Xml.Serialization;
using Path = System.IO.Path;

using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;

using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;
#endregion
public partial class ZmScriptParser:Parser
{
	#region memberDecl
	/** <summary>memberDecl
	 *    		:   fieldDeclaration
	 *    		|   functionDeclaration
	 *    		|   propertyDeclaration
	 *    		|   delegateDeclaration
	 *    		|   normalClassDeclaration
	 *    		|   enumDeclaration
	 *    		|   normalInterfaceDeclaration
	 *    		;
	 * </summary>
	 */
	[GrammarRule("memberDecl")]
	private ZmScriptParser.MemberDeclScope ParseMemberDecl()
	{
		var retval = new ZmScriptParser.MemberDeclScope(this) {Start = input.LT(1)};
		// Start position of this rule, used as the memoization key in the finally block.
		int memberDecl_StartIndex = input.Index;
		object root_0 = null;
		AstParserRuleReturnScope<object, IToken> fieldDeclaration135 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> functionDeclaration136 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> propertyDeclaration137 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> delegateDeclaration138 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> normalClassDeclaration139 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> enumDeclaration140 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> normalInterfaceDeclaration141 =
			default(AstParserRuleReturnScope<object, IToken>);


		// Collects the semantic result; it is filled only in non-backtracking runs and attached to
		// retval at the end.
		ActionRoutes.MemberStatement member = new ActionRoutes.MemberStatement();


		try
		{
			// During a speculative pass, if rule 89 was already tried at this input position, the
			// stored outcome is reused instead of parsing again.
			if (state.backtracking > 0 && AlreadyParsedRule(input, 89))
			{
				return retval;
			}

			// Alternative 7 (interface) is the fallback when every speculative attempt in the
			// first token group fails.
			int alt13 = 7;
			int LA13_0 = input.LA(1);

			switch (LA13_0)
			{
				case 182:
				case 91:
				case 131:
				case 129:
				case 128:
				case 151:
				case 4:
				case 59:
				case 108:
				case 172:
				case 119:
				case 156:
				case 163:
				case 174:
				case 191:
				case 51:
					input.LA(2);
					// Speculative attempts are tried in order and the first that succeeds wins, so
					// reordering these checks changes which member kind is chosen when several
					// could match.
					if (Speculate(NameReference))
					{
						alt13 = 1;
					}
					else if (Speculate(FunctionCall))
					{
						alt13 = 2;
					}
					else if (Speculate(MemberAccess))
					{
						alt13 = 3;
					}
					else if (Speculate(IndexAccess))
					{
						alt13 = 4;
					}
					else if (Speculate(Invocation))
					{
						alt13 = 5;
					}
					else if (Speculate(ParenthesizedExpression))
					{
						alt13 = 6;
					}
					else
					{
						alt13 = 7;
					}
					break;
				case 84:
				case 14:
				case 25:
				case 19:
				case 144:
				case 80:
				case 94:
				case 61:
				case 41:
					input.LA(2);
					if (Speculate(NameReference))
					{
						alt13 = 1;
					}
					else if (Speculate(FunctionCall))
					{
						alt13 = 2;
					}
					else if (Speculate(MemberAccess))
					{
						alt13 = 3;
					}
					else
					{
						// Inside an outer speculation a dead end only sets the failed flag, so the
						// caller can try another path instead of catching an exception.
						if (state.backtracking > 0)
						{
							state.failed = true;
							return retval;
						}

						// Maps the lookahead token to the state reported in the error; for example
						// token 84 gives 17, and token 41 falls to the default 25.
						int stateNumber = LA13_0 switch
						{
							84 => 17,
							14 => 18,
							25 => 19,
							19 => 20,
							144 => 21,
							80 => 22,
							94 => 23,
							61 => 24,
							_ => 25
						};
						throw new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 123, stateNumber, input, 2);
					}
					break;
				// For this token only the function and property alternatives are possible.
				case 98:
					input.LA(2);
					if (Speculate(FunctionCall))
					{
						alt13 = 2;
					}
					else if (Speculate(MemberAccess))
					{
						alt13 = 3;
					}
					else
					{
						if (state.backtracking > 0)
						{
							state.failed = true;
							return retval;
						}

						throw new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 123, 26, input, 2);
					}
					break;
				// These tokens pick an alternative directly without speculation.
				case 173:
					alt13 = 2;
					break;
				case 36:
					alt13 = 4;
					break;
				case 26:
					alt13 = 5;
					break;
				case 48:
					alt13 = 6;
					break;
				case 81:
					alt13 = 7;
					break;
				// Any other token cannot start a member; the exception reports decision state 0 at
				// lookahead depth 1.
				default:
					if (state.backtracking > 0)
					{
						state.failed = true;
						return retval;
					}

					throw new NoViableAltException(Core2.ResourceKeys.DecisionDescription(), 123, 0, input, 1);
			}

			switch (alt13)
			{
				case 1:
					{
						root_0 = treeAdaptor.Nil();


						// The follow set is pushed so that error recovery inside the sub-rule
						// knows which tokens may come after it; PopFollow must match every
						// PushFollow.
						PushFollow(FollowSets.FollowSet424);
						fieldDeclaration135 = ParseFieldDeclaration();
						PopFollow();
						// A failed speculative sub-parse propagates upward immediately without
						// building anything.
						if (state.failed) return retval;
						if (state.backtracking == 0) treeAdaptor.AddChild(root_0, fieldDeclaration135.Tree);

						if (state.backtracking == 0)
						{
							// The cast gives access to the Field produced by ParseFieldDeclaration
							// below.
							member.Field = ((FieldDeclarationScope) fieldDeclaration135).Field;
						}
					}
					break;
				case 2:
					{
						root_0 = treeAdaptor.Nil();


						PushFollow(FollowSets.FollowSet425);
						functionDeclaration136 = ParseFunctionDeclaration();
						PopFollow();
						if (state.failed) return retval;
						if (state.backtracking == 0)
							treeAdaptor.AddChild(root_0, functionDeclaration136.Tree);

						if (state.backtracking == 0)
						{
							member.Method = ((DefaultScope) functionDeclaration136).Function;
						}
					}
					break;
				case 3:
					{
						root_0 = treeAdaptor.Nil();


						PushFollow(FollowSets.FollowSet426);
						propertyDeclaration137 = ParsePropertyDeclaration();
						PopFollow();
						if (state.failed) return retval;
						if (state.backtracking == 0)
							treeAdaptor.AddChild(root_0, propertyDeclaration137.Tree);

						if (state.backtracking == 0)
						{
							member.Property = ((ParamScope) propertyDeclaration137).Property;
						}
					}
					break;
				case 4:
					{
						root_0 = treeAdaptor.Nil();


						PushFollow(FollowSets.FollowSet427);
						delegateDeclaration138 = ParseDelegateDeclaration();
						PopFollow();
						if (state.failed) return retval;
						if (state.backtracking == 0)
							treeAdaptor.AddChild(root_0, delegateDeclaration138.Tree);

						if (state.backtracking == 0)
						{
							member.ExposedMethod = ((DelegateDeclarationRule) delegateDeclaration138).DelegateDecl;
						}
					}
					break;
				case 5:
					{
						root_0 = treeAdaptor.Nil();


						PushFollow(FollowSets.FollowSet428);
						// Class, enum and interface members add only a tree child; the
						// MemberStatement gets no value set for them.
						normalClassDeclaration139 = ParseNormalClassDeclaration();
						PopFollow();
						if (state.failed) return retval;
						if (state.backtracking == 0)
							treeAdaptor.AddChild(root_0, normalClassDeclaration139.Tree);
					}
					break;
				case 6:
					{
						root_0 = treeAdaptor.Nil();


						PushFollow(FollowSets.FollowSet429);
						enumDeclaration140 = ParseEnumDeclaration();
						PopFollow();
						if (state.failed) return retval;
						if (state.backtracking == 0)
							treeAdaptor.AddChild(root_0, enumDeclaration140.Tree);
					}
					break;
				case 7:
					{
						root_0 = treeAdaptor.Nil();


						PushFollow(FollowSets.FollowSet430);
						normalInterfaceDeclaration141 = ParseNormalInterfaceDeclaration();
						PopFollow();
						if (state.failed) return retval;
						if (state.backtracking == 0)
							treeAdaptor.AddChild(root_0, normalInterfaceDeclaration141.Tree);
					}
					break;
			}

			// LT(-1) is the last token consumed, so the rule spans from Start to this token.
			retval.Stop = input.LT(-1);

			if (state.backtracking == 0)
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

			if (state.backtracking == 0)
			{
				// The member and its source location are set only in a real parse, so speculative
				// runs never expose a partial MemberStatement.
				retval.Member = member;

				SetStatementLocation(retval.Member, retval.Start, retval.Stop);
			}
		} catch (RecognitionException re)
		{
			ReportError(re);
			// Recover skips tokens to resynchronize, and an error node covering the consumed
			// tokens replaces the tree so the caller still receives a result.
			Recover(input, re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		} finally
		{
			if (state.backtracking > 0)
			{
				// Memoizing in finally records the outcome even after a failure, which lets
				// AlreadyParsedRule cut off a repeated attempt at the same position.
				Memoize(input, 89, memberDecl_StartIndex);
			}
		}

		return retval;
	}
	#endregion
	#region fieldDeclaration
	/** <summary>fieldDeclaration
	 *    		: modifiers type
	 *    		  variableDeclarator
	 *    		  ( COMMA variableDeclarator )* SEMIC
	 *    		;
	 * </summary>
	 */
	[GrammarRule("fieldDeclaration")]
	private ZmScriptParser.FieldDeclarationScope ParseFieldDeclaration()
	{
		var retval = new ZmScriptParser.FieldDeclarationScope(this) {Start = input.LT(1)};
		int fieldDeclaration_StartIndex = input.Index;
		object root_0 = null;
		Antlr.Runtime.IToken COMMA142 = default(Antlr.Runtime.IToken);
		Antlr.Runtime.IToken SEMIC145 = default(Antlr.Runtime.IToken);
		AstParserRuleReturnScope<object, IToken> modifiers140 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> type141 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> variableDeclarator144 =
			default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> variableDeclarator146 =
			default(AstParserRuleReturnScope<object, IToken>);
		object COMMA142_tree = default(object);
		object SEMIC145_tree = default(object);


		// Accumulates modifiers and all declarators of this one declaration.
		FieldDecl fd = new FieldDecl();

		try
		{
			if (state.backtracking > 0 && AlreadyParsedRule(input, 90))
			{
				return retval;
			}

			root_0 = treeAdaptor.Nil();


			PushFollow(FollowSets.FollowSet431);
			modifiers140 = ParseModifiers();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, modifiers140.Tree);

			if (state.backtracking == 0)
			{
				// Modifiers are read before the type, so they apply to every declarator in the
				// declaration.
				fd.SetModifiers(((ModifiersReturn) modifiers140).Modifiers);
			}

			PushFollow(FollowSets.FollowSet432);
			type141 = ParseType();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, type141.Tree);

			PushFollow(FollowSets.FollowSet433);
			variableDeclarator144 = ParseVariableDeclarator();
			PopFollow();
			if (state.failed) return retval;
			if (state.backtracking == 0) treeAdaptor.AddChild(root_0, variableDeclarator144.Tree);

			// The single parsed type is given to each declarator; for "int a, b;" both a and b
			// receive the same type.
			if (state.backtracking == 0)
			{
				((ForInitResult) variableDeclarator144).Declarator.SetType(
					((TypeResult) type141).ParsedType);
				fd.Declarators.Add(((ForInitResult) variableDeclarator144).Declarator);
			}

			// Each comma introduces one more declarator; any other token ends the loop, and the
			// semicolon is then required.
			while (true)
			{
				int alt14 = 2;
				int LA14_0 = input.LA(1);

				if ((LA14_0 == COMMA))
				{
					alt14 = 1;
				}

				if (alt14 != 1)
				{
					break;
				}

				COMMA142 = (IToken) Match(input, COMMA, FollowSets.FollowSet434);
				if (state.failed) return retval;
				// The comma token is kept as a child node in the tree, next to the declarators.
				if (state.backtracking == 0)
				{
					COMMA142_tree = treeAdaptor.Create(COMMA142);
					treeAdaptor.AddChild(root_0, COMMA142_tree);
				}


				PushFollow(FollowSets.FollowSet435);
				variableDeclarator146 = ParseVariableDeclarator();
				PopFollow();
				if (state.failed) return retval;
				if (state.backtracking == 0)
					treeAdaptor.AddChild(root_0, variableDeclarator146.Tree);

				if (state.backtracking == 0)
				{
					((ForInitResult) variableDeclarator146).Declarator.SetType(
						((TypeResult) type141).ParsedType);
					fd.Declarators.Add(((ForInitResult) variableDeclarator146).Declarator);
				}
			}

			// A missing semicolon makes Match report a mismatch; while backtracking it only sets
			// the failed flag checked on the next line.
			SEMIC145 = (IToken) Match(input, SEMIC, FollowSets.FollowSet436);
			if (state.failed) return retval;
			if (state.backtracking == 0)
			{
				SEMIC145_tree = treeAdaptor.Create(SEMIC145);
				treeAdaptor.AddChild(root_0, SEMIC145_tree);
			}


			retval.Stop = input.LT(-1);

			if (state.backtracking == 0)
			{
				retval.Tree = treeAdaptor.RulePostProcessing(root_0);
				treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
			}

			if (state.backtracking == 0)
			{
				// The location recorded for the FieldDecl spans from the first modifier token
				// through the semicolon.
				retval.Field = fd;

				SetStatementLocation(retval.Field, retval.Start, retval.Stop);
			}
		} catch (RecognitionException re)
		{
			ReportError(re);
			Recover(input, re);
			retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
		} finally
		{
			if (state.backtracking > 0)
			{
				// Rule number 90 keys this rule's memo entry, separate from memberDecl's 89.
				Memoize(input, 90, fieldDeclaration_StartIndex);
			}
		}

		return retval;
	}
	#endregion
}
