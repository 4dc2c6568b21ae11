/*
 * Parses ZmScript function declarations, function expressions, parameter lists and function bodies
 * with the ANTLR 3 runtime. Each method does two things as it matches tokens: it adds nodes to an
 * AST through treeAdaptor, and it fills objects from the Expressions model.
 * ParseFunctionDeclaration and ParseFunctionExpression both call ParseFormalParameterList, which
 * calls ParseFormalParameter once per parameter; both then call ParseFunctionBody, which calls
 * ParseStatement in a loop. The methods share the pendingStatements field: ParseFunctionBody
 * points it at its own block's statement list, and ParseFunctionDeclaration inserts each finished
 * declaration into whatever list it points at. Every rule returns early once state.failed is set,
 * skips tree and model actions while backtracking, and memoizes under its own rule number while
 * backtracking.
 */
using System;
using System.Collections.Generic;
using Antlr.Runtime;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;


using IDictionary = System.Collections.IDictionary;
using Antlr.Runtime.Tree;

using Expressions = DallaRen.Expressions;
public partial class ZmScriptParser : Parser {

    /// <summary>
    /// Matches, in this order: modifiers, optional type parameters, a return type or void (or
    /// neither), the name, optional type parameters again, the parameter list, an optional throws
    /// clause, and the body. Each sub-result is copied onto FD, which retval.fdelem wraps, so the
    /// caller reads the declaration through fdelem.
    /// </summary>
    [GrammarRule("functionDeclaration")]
    private DefaultScope ParseFunctionDeclaration()
    {
        // Start is captured before anything is consumed, so the span set at the end of the rule
        // covers the whole declaration from its first modifier token.
        DefaultScope retval = new DefaultScope(this) { Start = this.input.LT(1) };
        // The index is taken before any match because input.Index moves as tokens are consumed,
        // and Memoize in the finally block must key the result to where the rule began.
        int functionDeclaration_StartIndex = this.input.Index;
        object root_0 = null;

        IToken void2 = null;
        IToken Identifier3 = null;
        IToken THROWS7 = null;
        IToken char_literal9 = null;

        AstParserRuleReturnScope<object, IToken> modifiers1 = null;
        AstParserRuleReturnScope<object, IToken> typeParameters4 = null;
        AstParserRuleReturnScope<object, IToken> type = null;
        AstParserRuleReturnScope<object, IToken> formalParameterList5 = null;
        AstParserRuleReturnScope<object, IToken> typeRef8 = null;
        AstParserRuleReturnScope<object, IToken> typeRef10 = null;
        AstParserRuleReturnScope<object, IToken> functionBody11 = null;

        object void2_tree = null;
        object Identifier3_tree = null;
        object THROWS7_tree = null;
        object char_literal9_tree = null;

        // FD and its wrapper exist before the try, so even a memo hit or a failed early return
        // hands back an fdelem holding a function object, just with none of its fields filled.
        var FD = new Expressions.FunctionDeclarationStatement();
        retval.fdelem = new DataAccess.FunctionStatement();
        retval.fdelem.SetFunction(FD);
        try
        {
            // While backtracking, the memo entry for rule 67 at this position is consulted; the
            // ANTLR 3 runtime either reports the earlier failure through state.failed or skips
            // past the earlier success.
            if (state.backtracking > 0 && AlreadyParsedRule(input, 67))
            {
                return retval;
            }

            // Nil makes a flat root that collects every matched token and sub-rule tree in order;
            // RulePostProcessing at the end turns it into the rule's final tree.
            root_0 = this.treeAdaptor.Nil();

            // Each sub-rule call is wrapped by PushFollow and state._fsp--, so that follow set is
            // on the stack only during the call and error recovery inside it knows which tokens
            // may come next.
            PushFollow(FollowSets.FollowSet279);
            modifiers1 = ParseModifiers();
            state._fsp--;
            // The parser sets state.failed only while backtracking; returning at once leaves FD
            // and the tree alone and lets the speculating caller try something else.
            if (state.failed)
                return retval;
            // Tree building and the actions on FD run only when not backtracking, so a speculative
            // pass leaves them untouched.
            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, modifiers1.Tree);
            if (state.backtracking == 0)
            {
                // Modifiers are matched unconditionally, so this rule has no path without calling
                // ParseModifiers; the cast relies on that rule returning a ModifiersReturn.
                FD.SetModifiers(((ModifiersReturn)modifiers1).result);
            }
            int alt1 = 2;
            int LA1_0 = input.LA(1);

            // A '<' token (LT) right after the modifiers opens type parameters before the return
            // type; any other token skips this slot.
            if ((LA1_0 == LT))
            {
                alt1 = 1;
            }
            switch (alt1)
            {
                case 1:
                    {
                        PushFollow(FollowSets.FollowSet280);
                        typeParameters4 = ParseTypeParameters();

                        state._fsp--;
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                            this.treeAdaptor.AddChild(root_0, typeParameters4.Tree);
                        if (state.backtracking == 0)
                        {
                            // Type parameters can also appear after the name; if both slots are
                            // used, SetTypeParameters is called twice and the later call comes
                            // from the slot after the name.
                            FD.SetTypeParameters(((TypeParametersResult)typeParameters4).result);
                        }

                    }
                    break;

            }

            // The return-type choice needs more than one token of lookahead, so a DFA predicts it:
            // 1 for a type, 2 for the void keyword.
            // The name is followed by '(' : with no return type the name comes first (2nd token
            // is '('), so two tokens decide; 3 leaves the return type unset.
            int alt2 = input.LA(1) == VOID ? 2 : (input.LA(2) == LPAREN ? 3 : 1);
            // Example: for 'List<int> f(' the first token is not VOID and the second is LT rather
            // than LPAREN, so alt2 is 1 and ParseType consumes the whole generic type before the
            // name is matched.
            switch (alt2)
            {
                case 1:
                    {
                        PushFollow(FollowSets.FollowSet281);
                        type = ParseType();
                        state._fsp--;
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                            treeAdaptor.AddChild(root_0, type.Tree);
                        if (state.backtracking == 0)
                        {
                            FD.SetReturnType(((TypeResult)type).result);
                            // RawReturn is cleared in both the typed and void paths; the path with
                            // no return type changes neither it nor the return type.
                            FD.RawReturn = false;
                        }

                    }
                    break;
                case 2:
                    {
                        void2 = (IToken)Match(input, VOID, FollowSets.FollowSet282);
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                        {
                            void2_tree = treeAdaptor.Create(void2);
                            treeAdaptor.AddChild(root_0, void2_tree);
                        }

                        if (state.backtracking == 0)
                        {
                            // void is stored as a MemType built from Core2.ResourceKeys.aigd(), so
                            // the void path also ends with FD holding a return-type object instead
                            // of leaving it unset.
                            FD.SetReturnType(new Expressions.MemType(Core2.ResourceKeys.aigd()));
                            FD.RawReturn = false;
                        }

                    }
                    break;

            }

            // The name is required in every path; while backtracking a missing identifier only
            // sets state.failed, which the check below turns into an early return.
            Identifier3 = (IToken)Match(input, Identifier, FollowSets.FollowSet283);
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
            {
                Identifier3_tree = treeAdaptor.Create(Identifier3);
                treeAdaptor.AddChild(root_0, Identifier3_tree);
            }
            if (state.backtracking == 0)
            {
                // The text is copied under the same non-backtracking guard as the tree node, so a
                // speculative pass never names FD.
                FD.Name = Identifier3.Text;
            }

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
                        PushFollow(FollowSets.FollowSet284);
                        typeParameters4 = ParseTypeParameters();

                        state._fsp--;
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                            this.treeAdaptor.AddChild(root_0, typeParameters4.Tree);
                        if (state.backtracking == 0)
                        {
                            FD.SetTypeParameters(((TypeParametersResult)typeParameters4).result);
                        }

                    }
                    break;

            }

            PushFollow(FollowSets.FollowSet285);
            // ParseFormalParameterList consumes the parentheses as well, so the next token after
            // this call is either THROWS or the opening brace of the body.
            formalParameterList5 = ParseFormalParameterList();

            state._fsp--;
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
                treeAdaptor.AddChild(root_0, formalParameterList5.Tree);
            if (state.backtracking == 0)
            {
                // AddRange appends the parsed parameters to FD.Parameters in source order; an
                // empty '()' list adds nothing.
                FD.Parameters.AddRange(((FormalParameterListReturn)formalParameterList5).result);
            }

            int alt5 = 2;
            int LA5_0 = input.LA(1);

            // The throws clause is optional and starts only with the THROWS token; without it,
            // parsing continues straight to the body.
            if ((LA5_0 == THROWS))
            {
                alt5 = 1;
            }
            switch (alt5)
            {
                case 1:
                    {
                        THROWS7 = (IToken)Match(input, THROWS, FollowSets.FollowSet286);
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                        {
                            THROWS7_tree = treeAdaptor.Create(THROWS7);
                            treeAdaptor.AddChild(root_0, THROWS7_tree);
                        }
                        PushFollow(FollowSets.FollowSet287);
                        typeRef8 = ParseType();
                        state._fsp--;
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                            treeAdaptor.AddChild(root_0, typeRef8.Tree);
                        if (state.backtracking == 0)
                        {
                            // The first thrown type goes through AddThrows, and each type after a
                            // comma goes through AddThrowsEntry.
                            FD.AddThrows(((TypeResult)typeRef8).result);
                        }
                        // Loops while the next token is a comma. Example: 'throws A, B, C' handles
                        // A above and then runs this loop twice, once for B and once for C, before
                        // the body is parsed.
                        while (true)
                        {
                            int alt4 = 2;
                            int LA4_0 = input.LA(1);

                            if ((LA4_0 == COMMA))
                            {
                                alt4 = 1;
                            }

                            if (alt4 != 1)
                                break;

                            char_literal9 = (IToken)Match(input, COMMA, FollowSets.FollowSet288);
                            if (state.failed)
                                return retval;
                            if (this.state.backtracking == 0)
                            {
                                char_literal9_tree = treeAdaptor.Create(char_literal9);
                                treeAdaptor.AddChild(root_0, char_literal9_tree);
                            }
                            PushFollow(FollowSets.FollowSet289);
                            typeRef10 = ParseType();
                            state._fsp--;
                            if (state.failed)
                                return retval;
                            if (this.state.backtracking == 0)
                                treeAdaptor.AddChild(root_0, typeRef10.Tree);
                            if (state.backtracking == 0)
                            {
                                FD.AddThrowsEntry(((TypeResult)typeRef10).result);
                            }
                        }

                    }
                    break;

            }

            PushFollow(FollowSets.FollowSet290);
            // The body is required; ParseFunctionBody moves pendingStatements to the body's own
            // list while it runs and moves it back afterward, so the AddFirst below targets the
            // list that was current before the body.
            functionBody11 = ParseFunctionBody();

            state._fsp--;
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
                treeAdaptor.AddChild(root_0, functionBody11.Tree);
            if (state.backtracking == 0)
            {
                // The cast gives the BlockStatement that ParseFunctionBody built for the braces.
                FD.Statement = ((FunctionBodyReturn)functionBody11).result;
            }

            // LT(-1) is the last token consumed, normally the body's closing brace, which makes it
            // the end of the declaration's span.
            retval.Stop = this.input.LT(-1);

            if (this.state.backtracking == 0)
            {

                // Tree finishing and token boundaries run only outside backtracking, matching the
                // guards on every AddChild above.
                retval.Tree = this.treeAdaptor.RulePostProcessing(root_0);
                this.treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
            if (state.backtracking == 0)
            {
                // The wrapper and FD are given the same source span, taken from the first modifier
                // token through the closing brace.
                SetStatementLocation(retval.fdelem, retval.Start, retval.Stop);
                SetStatementLocation(retval.fdelem.GetFunction(), retval.Start, retval.Stop);
                // Only a declaration parsed in full outside backtracking goes to the front of the
                // list pendingStatements points at.
                pendingStatements.AddFirst(FD);

            }

        }
        catch (RecognitionException e1)
        {
            // A RecognitionException reaches here only outside backtracking. It is reported,
            // Recover skips tokens, and an error node covering Start through the last consumed
            // token replaces the tree. The AddFirst above is never reached, and FD keeps whichever
            // fields were set before the error.
            ReportError(e1);
            this.Recover(this.input, e1);
            retval.Tree = this.treeAdaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), e1);

        }
        finally
        {
            // The outcome is recorded only while backtracking, under rule 67 and the saved start
            // index, so the check at the top can answer a repeated speculative attempt at the same
            // position.
            if (state.backtracking > 0)
            {
                Memoize(input, 67, functionDeclaration_StartIndex);
            }

        }
        return retval;
    }

    /// <summary>
    /// Parses two forms. The first is the FUNCTION keyword, an optional name and a parameter list.
    /// The second is an optional name, then either a parenthesized parameter list with an optional
    /// USE list or one bare identifier, then an LFUN token. Both forms finish with a function body.
    /// The result is a new FunctionExpression, filled only outside backtracking.
    /// </summary>
    [GrammarRule("functionExpression")]
    private FunctionExpressionReturn ParseFunctionExpression()
    {
        FunctionExpressionReturn retval = new FunctionExpressionReturn(this) { Start = this.input.LT(1) };
        int functionExpression_StartIndex = this.input.Index;
        object root_0 = null;

        IToken FUNCTION12 = null;
        IToken Identifier13 = null;
        IToken Identifier14 = null;
        IToken USE16 = null;
        IToken Identifier18 = null;
        IToken LFUN19 = null;

        AstParserRuleReturnScope<object, IToken> formalParameterList15 = null;
        AstParserRuleReturnScope<object, IToken> useParameterList17 = null;
        AstParserRuleReturnScope<object, IToken> functionBody20 = null;

        object FUNCTION12_tree = null;
        object Identifier13_tree = null;
        object Identifier14_tree = null;
        object USE16_tree = null;
        object Identifier18_tree = null;
        object LFUN19_tree = null;

        // The result object is created before the try, so every early return still yields a
        // FunctionExpression, one with no fields set.
        retval.result = new Expressions.FunctionExpression();
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 68))
            {
                return retval;
            }

            root_0 = this.treeAdaptor.Nil();

            int alt8 = 2;
            int LA8_0 = input.LA(1);

            // One token of lookahead picks the form: FUNCTION gives the keyword form, Identifier
            // or '(' gives the second form, and any other token has no viable alternative.
            if ((LA8_0 == FUNCTION))
            {
                alt8 = 1;
            }
            else if ((LA8_0 == Identifier || LA8_0 == LPAREN))
            {
                alt8 = 2;
            }
            else
            {
                // While backtracking, the dead end is signalled through state.failed rather than
                // an exception, so the speculating caller just tries its next choice.
                if (state.backtracking > 0)
                {
                    state.failed = true;
                    return retval;
                }
                // Outside backtracking, the exception is caught by this method's own catch block,
                // which reports it and recovers.
                NoViableAltException nvae_d8s0 =
                    new NoViableAltException("", 83, 0, input, 1);

                throw nvae_d8s0;
            }
            switch (alt8)
            {
                case 1:
                    {
                        {
                            FUNCTION12 = (IToken)Match(input, FUNCTION, FollowSets.FollowSet291);
                            if (state.failed)
                                return retval;
                            if (this.state.backtracking == 0)
                            {
                                FUNCTION12_tree = treeAdaptor.Create(FUNCTION12);
                                treeAdaptor.AddChild(root_0, FUNCTION12_tree);
                            }
                            int alt6 = 2;
                            int LA6_0 = input.LA(1);

                            // In the keyword form the name is optional; only an identifier right
                            // after FUNCTION is taken as a name, because a '(' goes straight to
                            // the parameter list.
                            if ((LA6_0 == Identifier))
                            {
                                alt6 = 1;
                            }
                            switch (alt6)
                            {
                                case 1:
                                    {
                                        Identifier13 = (IToken)Match(input, Identifier, FollowSets.FollowSet292);
                                        if (state.failed)
                                            return retval;
                                        if (this.state.backtracking == 0)
                                        {
                                            Identifier13_tree = treeAdaptor.Create(Identifier13);
                                            treeAdaptor.AddChild(root_0, Identifier13_tree);
                                        }
                                        if (state.backtracking == 0)
                                        {
                                            retval.result.Name = Identifier13.Text;
                                        }

                                    }
                                    break;

                            }

                            PushFollow(FollowSets.FollowSet293);
                            formalParameterList15 = ParseFormalParameterList();

                            state._fsp--;
                            if (state.failed)
                                return retval;
                            if (this.state.backtracking == 0)
                                treeAdaptor.AddChild(root_0, formalParameterList15.Tree);
                            if (state.backtracking == 0)
                            {
                                // SetParameterNames receives the FormalParameter list built by
                                // ParseFormalParameterList; it is null only if the call returned
                                // nothing.
                                retval.result.SetParameterNames(formalParameterList15 != null ? ((FormalParameterListReturn)formalParameterList15).result : null);
                            }


                        }


                    }
                    break;
                case 2:
                    {
                        {
                            // A leading identifier is taken as the name only when a second
                            // identifier or '(' follows it. Example: 'f (a) LFUN' takes f as the
                            // name, while 'x LFUN' leaves x for the single-parameter alternative
                            // below.
                            int alt9 = 2;
                            int LA9_0 = input.LA(1);

                            if ((LA9_0 == Identifier))
                            {
                                int LA9_1 = input.LA(2);

                                // Example: 'f x LFUN' gives the name f and then x as the single
                                // parameter, because x is followed by neither an identifier nor
                                // '('.
                                if ((LA9_1 == Identifier || LA9_1 == LPAREN))
                                {
                                    alt9 = 1;
                                }
                            }
                            switch (alt9)
                            {
                                case 1:
                                    {
                                        Identifier14 = (IToken)Match(input, Identifier, FollowSets.FollowSet294);
                                        if (state.failed)
                                            return retval;
                                        if (this.state.backtracking == 0)
                                        {
                                            Identifier14_tree = treeAdaptor.Create(Identifier14);
                                            treeAdaptor.AddChild(root_0, Identifier14_tree);
                                        }
                                        if (state.backtracking == 0)
                                        {
                                            retval.result.Name = Identifier14.Text;
                                        }

                                    }
                                    break;

                            }

                            int alt10 = 2;
                            int LA10_0 = input.LA(1);

                            // After the optional name, '(' leads to a full parameter list and an
                            // identifier leads to one bare parameter; anything else fails the same
                            // way as the first decision.
                            if ((LA10_0 == LPAREN))
                            {
                                alt10 = 1;
                            }
                            else if ((LA10_0 == Identifier))
                            {
                                alt10 = 2;
                            }
                            else
                            {
                                if (state.backtracking > 0)
                                {
                                    state.failed = true;
                                    return retval;
                                }
                                NoViableAltException nvae_d10s0 =
                                    new NoViableAltException("", 82, 0, input, 1);

                                throw nvae_d10s0;
                            }
                            switch (alt10)
                            {
                                case 1:
                                    {
                                        PushFollow(FollowSets.FollowSet295);
                                        formalParameterList15 = ParseFormalParameterList();

                                        state._fsp--;
                                        if (state.failed)
                                            return retval;
                                        if (this.state.backtracking == 0)
                                            treeAdaptor.AddChild(root_0, formalParameterList15.Tree);
                                        if (state.backtracking == 0)
                                        {
                                            retval.result.SetParameterNames(formalParameterList15 != null ? ((FormalParameterListReturn)formalParameterList15).result : null);
                                        }
                                        int alt11 = 2;
                                        int LA11_0 = input.LA(1);

                                        // A USE token after the parameter list adds a second list;
                                        // it exists only on the parenthesized path of the second
                                        // form.
                                        if ((LA11_0 == USE))
                                        {
                                            alt11 = 1;
                                        }
                                        switch (alt11)
                                        {
                                            case 1:
                                                {
                                                    USE16 = (IToken)Match(input, USE, FollowSets.FollowSet296);
                                                    if (state.failed)
                                                        return retval;
                                                    if (this.state.backtracking == 0)
                                                    {
                                                        USE16_tree = treeAdaptor.Create(USE16);
                                                        treeAdaptor.AddChild(root_0, USE16_tree);
                                                    }
                                                    PushFollow(FollowSets.FollowSet297);
                                                    // The use list reuses ParseFormalParameterList, so
                                                    // it also needs parentheses, and each entry goes
                                                    // through ParseFormalParameter, which requires a
                                                    // type and a name.
                                                    useParameterList17 = ParseFormalParameterList();
                                                    state._fsp--;
                                                    if (state.failed)
                                                        return retval;
                                                    if (this.state.backtracking == 0)
                                                        treeAdaptor.AddChild(root_0, useParameterList17.Tree);
                                                    if (state.backtracking == 0)
                                                    {
                                                        // The use parameters are stored separately from the
                                                        // ordinary parameters through SetUseParameters.
                                                        retval.result.SetUseParameters(useParameterList17 != null ? ((FormalParameterListReturn)useParameterList17).result : null);
                                                    }

                                                }
                                                break;

                                        }


                                    }
                                    break;
                                case 2:
                                    {
                                        Identifier18 = (IToken)Match(input, Identifier, FollowSets.FollowSet298);
                                        if (state.failed)
                                            return retval;
                                        if (this.state.backtracking == 0)
                                        {
                                            Identifier18_tree = treeAdaptor.Create(Identifier18);
                                            treeAdaptor.AddChild(root_0, Identifier18_tree);
                                        }
                                        if (state.backtracking == 0)
                                        {
                                            // Only the identifier's text is passed on; this form
                                            // has no type or annotations for the parameter.
                                            retval.result.SetSingleParameter(Identifier18 != null ? Identifier18.Text : null);
                                        }

                                    }
                                    break;

                            }


                        }

                        // LFUN is required after either variant of the second form; the keyword
                        // form reaches the body without it.
                        LFUN19 = (IToken)Match(input, LFUN, FollowSets.FollowSet299);
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                        {
                            LFUN19_tree = treeAdaptor.Create(LFUN19);
                            treeAdaptor.AddChild(root_0, LFUN19_tree);
                        }

                    }
                    break;

            }

            PushFollow(FollowSets.FollowSet300);
            // Both forms share this body call, so a body in braces follows either the keyword
            // form's parameter list or the LFUN token.
            functionBody20 = ParseFunctionBody();

            state._fsp--;
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
                treeAdaptor.AddChild(root_0, functionBody20.Tree);
            if (state.backtracking == 0)
            {
                // The body's BlockStatement becomes the expression's Statement; unlike
                // ParseFunctionDeclaration, nothing is added to pendingStatements here.
                retval.result.Statement = functionBody20 != null ? ((FunctionBodyReturn)functionBody20).result : null;
            }

            retval.Stop = this.input.LT(-1);

            if (this.state.backtracking == 0)
            {

                retval.Tree = this.treeAdaptor.RulePostProcessing(root_0);
                this.treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }

        }
        catch (RecognitionException e1)
        {
            ReportError(e1);
            this.Recover(this.input, e1);
            retval.Tree = this.treeAdaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), e1);

        }
        finally
        {
            if (state.backtracking > 0)
            {
                // The memo entry is keyed by rule 68 and the index saved at entry, and is written
                // only while backtracking.
                Memoize(input, 68, functionExpression_StartIndex);
            }

        }
        return retval;
    }

    /// <summary>
    /// Matches any number of annotation groups, then a type, then the parameter name, then any
    /// number of empty '[' ']' pairs, and fills a new FormalParameter from them.
    /// </summary>
    [GrammarRule("formalParameter")]
    private FormalParameterReturn ParseFormalParameter()
    {
        FormalParameterReturn retval = new FormalParameterReturn(this) { Start = this.input.LT(1) };
        int formalParameter_StartIndex = this.input.Index;
        object root_0 = null;

        IToken Identifier22 = null;
        IToken lb = null;
        IToken rb = null;

        AstParserRuleReturnScope<object, IToken> annotations21 = null;
        AstParserRuleReturnScope<object, IToken> typeRef23 = null;

        object Identifier22_tree = null;
        object lb_tree = null;
        object rb_tree = null;

        // The parameter object exists before the try, so a failed or memoized return still yields
        // an empty FormalParameter rather than null.
        retval.result = new Expressions.FormalParameter();
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 69))
            {
                return retval;
            }

            root_0 = this.treeAdaptor.Nil();

            {
                while (true)
                {
                    int alt12 = 2;
                    int LA12_0 = input.LA(1);

                    // A '[' or '@' before the type starts another annotation group; the loop
                    // collects every group, in order, into Annotations until some other token
                    // appears.
                    if ((LA12_0 == LBRACK || LA12_0 == AtSign))
                    {
                        alt12 = 1;
                    }

                    if (alt12 != 1)
                        break;

                    PushFollow(FollowSets.FollowSet301);
                    annotations21 = ParseAnnotations();

                    state._fsp--;
                    if (state.failed)
                        return retval;
                    if (this.state.backtracking == 0)
                        treeAdaptor.AddChild(root_0, annotations21.Tree);
                    if (state.backtracking == 0)
                    {
                        retval.result.Annotations.AddRange(((AnnotationListReturn)annotations21).result);
                    }
                }

                PushFollow(FollowSets.FollowSet302);
                typeRef23 = ParseType();

                state._fsp--;
                if (state.failed)
                    return retval;
                if (this.state.backtracking == 0)
                    treeAdaptor.AddChild(root_0, typeRef23.Tree);
                if (state.backtracking == 0)
                {
                    // The type is required and comes after all annotations; a '[' at this point
                    // would already have been read as an annotation by the loop above.
                    retval.result.SetParameterType(((TypeResult)typeRef23).result);
                }

                Identifier22 = (IToken)Match(input, Identifier, FollowSets.FollowSet303);
                if (state.failed)
                    return retval;
                if (this.state.backtracking == 0)
                {
                    Identifier22_tree = treeAdaptor.Create(Identifier22);
                    treeAdaptor.AddChild(root_0, Identifier22_tree);
                }
                if (state.backtracking == 0)
                {
                    // SetName receives the identifier's text only after the type has been stored,
                    // matching the source order.
                    retval.result.SetName(Identifier22.Text);
                }
                // Bracket pairs after the name are matched and added to the tree only; nothing is
                // recorded on retval.result, so 'int a[][]' yields the same FormalParameter values
                // as 'int a'.
                while (true)
                {
                    int alt13 = 2;
                    int LA13_0 = input.LA(1);

                    if ((LA13_0 == LBRACK))
                    {
                        alt13 = 1;
                    }

                    if (alt13 != 1)
                        break;

                    // lb and rb are overwritten on each pass, so after the loop they hold only the
                    // last pair matched.
                    lb = (IToken)Match(input, LBRACK, FollowSets.FollowSet304);
                    if (state.failed)
                        return retval;
                    if (this.state.backtracking == 0)
                    {
                        lb_tree = treeAdaptor.Create(lb);
                        treeAdaptor.AddChild(root_0, lb_tree);
                    }
                    rb = (IToken)Match(input, RBRACK, FollowSets.FollowSet305);
                    if (state.failed)
                        return retval;
                    if (this.state.backtracking == 0)
                    {
                        rb_tree = treeAdaptor.Create(rb);
                        treeAdaptor.AddChild(root_0, rb_tree);
                    }
                }

            }

            retval.Stop = this.input.LT(-1);

            if (this.state.backtracking == 0)
            {

                retval.Tree = this.treeAdaptor.RulePostProcessing(root_0);
                this.treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }

        }
        catch (RecognitionException e1)
        {
            ReportError(e1);
            this.Recover(this.input, e1);
            retval.Tree = this.treeAdaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), e1);

        }
        finally
        {
            if (state.backtracking > 0)
            {
                Memoize(input, 69, formalParameter_StartIndex);
            }

        }
        return retval;
    }

    /// <summary>
    /// Matches '(' and then zero or more comma-separated formal parameters and then ')', and
    /// returns them as a List of FormalParameter in source order.
    /// </summary>
    [GrammarRule("formalParameterList")]
    private FormalParameterListReturn ParseFormalParameterList()
    {
        FormalParameterListReturn retval = new FormalParameterListReturn(this) { Start = this.input.LT(1) };
        int formalParameterList_StartIndex = this.input.Index;
        object root_0 = null;

        IToken LPAREN24 = null;
        IToken COMMA26 = null;
        IToken RPAREN28 = null;

        AstParserRuleReturnScope<object, IToken> formalParameter25 = null;
        AstParserRuleReturnScope<object, IToken> formalParameter27 = null;

        object LPAREN24_tree = null;
        object COMMA26_tree = null;
        object RPAREN28_tree = null;

        // The list is assigned before the try, so a memo hit or failure returns an empty list
        // rather than null, and the callers' AddRange and SetParameterNames receive a list.
        List<Expressions.FormalParameter> @params = new List<Expressions.FormalParameter>();
        retval.result = @params;
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 70))
            {
                return retval;
            }

            root_0 = this.treeAdaptor.Nil();

            LPAREN24 = (IToken)Match(input, LPAREN, FollowSets.FollowSet306);
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
            {
                LPAREN24_tree = treeAdaptor.Create(LPAREN24);
                treeAdaptor.AddChild(root_0, LPAREN24_tree);
            }
            int alt15 = 2;
            int LA15_0 = input.LA(1);

            // The first token inside the parentheses must be one of the tokens that can start a
            // parameter (an annotation, a type keyword or an identifier); otherwise the list is
            // treated as empty. Example: for '()' the token is RPAREN, so parsing goes straight to
            // the closing-parenthesis match.
            if ((LA15_0 == BOOLEAN || LA15_0 == 19 || LA15_0 == 25 || LA15_0 == 41 || LA15_0 == FLOAT || LA15_0 == 80 || LA15_0 == Identifier || LA15_0 == LBRACK || LA15_0 == 94 || LA15_0 == 144 || LA15_0 == AtSign))
            {
                alt15 = 1;
            }
            switch (alt15)
            {
                case 1:
                    {
                        PushFollow(FollowSets.FollowSet307);
                        formalParameter25 = ParseFormalParameter();

                        state._fsp--;
                        if (state.failed)
                            return retval;
                        if (this.state.backtracking == 0)
                            treeAdaptor.AddChild(root_0, formalParameter25.Tree);
                        if (state.backtracking == 0)
                        {
                            // The null check on formalParameter25 means a missing return value
                            // would add a null entry rather than throw.
                            retval.result.Add(formalParameter25 != null ? ((FormalParameterReturn)formalParameter25).result : null);
                        }
                        // Each comma commits to another ParseFormalParameter call, so 'int a, int
                        // b' adds two entries, and a comma followed directly by ')' is handed to
                        // ParseFormalParameter.
                        while (true)
                        {
                            int alt14 = 2;
                            int LA14_0 = input.LA(1);

                            if ((LA14_0 == COMMA))
                            {
                                alt14 = 1;
                            }

                            if (alt14 != 1)
                                break;

                            COMMA26 = (IToken)Match(input, COMMA, FollowSets.FollowSet308);
                            if (state.failed)
                                return retval;
                            if (this.state.backtracking == 0)
                            {
                                COMMA26_tree = treeAdaptor.Create(COMMA26);
                                treeAdaptor.AddChild(root_0, COMMA26_tree);
                            }
                            PushFollow(FollowSets.FollowSet309);
                            formalParameter27 = ParseFormalParameter();
                            state._fsp--;
                            if (state.failed)
                                return retval;
                            if (this.state.backtracking == 0)
                                treeAdaptor.AddChild(root_0, formalParameter27.Tree);
                            if (state.backtracking == 0)
                            {
                                retval.result.Add(formalParameter27 != null ? ((FormalParameterReturn)formalParameter27).result : null);
                            }
                        }

                    }
                    break;

            }

            // The closing parenthesis is required and is matched whether the list was empty or
            // not.
            RPAREN28 = (IToken)Match(input, RPAREN, FollowSets.FollowSet310);
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
            {
                RPAREN28_tree = treeAdaptor.Create(RPAREN28);
                treeAdaptor.AddChild(root_0, RPAREN28_tree);
            }

            retval.Stop = this.input.LT(-1);

            if (this.state.backtracking == 0)
            {

                retval.Tree = this.treeAdaptor.RulePostProcessing(root_0);
                this.treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }

        }
        catch (RecognitionException e1)
        {
            ReportError(e1);
            this.Recover(this.input, e1);
            retval.Tree = this.treeAdaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), e1);

        }
        finally
        {
            if (state.backtracking > 0)
            {
                // Memoization for rule 70 is keyed to the index of the opening parenthesis, the
                // same index the check at the top uses.
                Memoize(input, 70, formalParameterList_StartIndex);
            }

        }
        return retval;
    }

    /// <summary>
    /// Matches '{', any number of statements, and '}', and collects the statements into a new
    /// BlockStatement that becomes retval.result.
    /// </summary>
    [GrammarRule("functionBody")]
    private FunctionBodyReturn ParseFunctionBody()
    {
        FunctionBodyReturn retval = new FunctionBodyReturn(this) { Start = this.input.LT(1) };
        int functionBody_StartIndex = this.input.Index;
        object root_0 = null;

        IToken LBRACE29 = null;
        IToken RBRACE31 = null;

        AstParserRuleReturnScope<object, IToken> statement30 = null;

        object LBRACE29_tree = null;
        object RBRACE31_tree = null;

        // pendingStatements is switched to this block's own list before any statement is parsed,
        // so a function declaration nested in this body is added to this block rather than to the
        // enclosing one; prevStmt keeps the enclosing list so it can be put back.
        Expressions.BlockStatement bodyStmt = new Expressions.BlockStatement();
        var prevStmt = pendingStatements;
        pendingStatements = bodyStmt.GetStatements();
        retval.result = bodyStmt;
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 71))
            {
                return retval;
            }

            root_0 = this.treeAdaptor.Nil();

            LBRACE29 = (IToken)Match(input, LBRACE, FollowSets.FollowSet311);
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
            {
                LBRACE29_tree = treeAdaptor.Create(LBRACE29);
                treeAdaptor.AddChild(root_0, LBRACE29_tree);
            }
            while (true)
            {
                int alt16 = 2;
                int LA16_0 = input.LA(1);

                // The long test is the set of tokens that can start a statement; any other token,
                // such as RBRACE, ends the loop and goes to the closing-brace match.
                if ((LA16_0 == 5 || (LA16_0 >= BOOLEAN && LA16_0 <= BREAK) || LA16_0 == 19 || LA16_0 == 25 || LA16_0 == 30 || LA16_0 == 34 || LA16_0 == 39 || LA16_0 == 41 || LA16_0 == 45 || LA16_0 == 57 || (LA16_0 >= FLOAT && LA16_0 <= FOREACH) || LA16_0 == FUNCTION || (LA16_0 >= HexIntegerLiteral && LA16_0 <= IF) || LA16_0 == 77 || LA16_0 == 80 || LA16_0 == INV || LA16_0 == Identifier || (LA16_0 >= LBRACE && LA16_0 <= LBRACK) || LA16_0 == 94 || LA16_0 == LPAREN || LA16_0 == LT || (LA16_0 >= NEW && LA16_0 <= NOT) || LA16_0 == 115 || LA16_0 == 122 || LA16_0 == 135 || LA16_0 == 139 || LA16_0 == 141 || LA16_0 == 144 || LA16_0 == 152 || LA16_0 == 155 || LA16_0 == 158 || (LA16_0 >= THIS && LA16_0 <= THROW) || (LA16_0 >= TRUE && LA16_0 <= TYPEOF) || LA16_0 == VOID || (LA16_0 >= WHILE && LA16_0 <= WITH)))
                {
                    alt16 = 1;
                }

                if (alt16 != 1)
                    break;

                PushFollow(FollowSets.FollowSet312);
                statement30 = ParseStatement();
                state._fsp--;
                if (state.failed)
                    return retval;
                if (this.state.backtracking == 0)
                    treeAdaptor.AddChild(root_0, statement30.Tree);
                if (state.backtracking == 0)
                {
                    // Each statement's BodyStatement goes to the end of the same list that
                    // pendingStatements points at during the loop, where ParseFunctionDeclaration
                    // inserts at the front with AddFirst.
                    bodyStmt.GetStatements().AddLast(statement30 != null ? ((StatementResult)statement30).BodyStatement : null);
                }
            }

            // The closing brace is required; while backtracking a missing one only sets
            // state.failed and the method returns.
            RBRACE31 = (IToken)Match(input, RBRACE, FollowSets.FollowSet313);
            if (state.failed)
                return retval;
            if (this.state.backtracking == 0)
            {
                RBRACE31_tree = treeAdaptor.Create(RBRACE31);
                treeAdaptor.AddChild(root_0, RBRACE31_tree);
            }

            retval.Stop = this.input.LT(-1);

            if (this.state.backtracking == 0)
            {

                retval.Tree = this.treeAdaptor.RulePostProcessing(root_0);
                this.treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
            if (state.backtracking == 0)
            {
                // pendingStatements is restored only after the closing brace, once every statement
                // in the body, nested declarations included, has finished with this block's list.
                pendingStatements = prevStmt;
                // The block's span runs from the opening brace (Start) to the closing brace
                // (Stop).
                SetStatementLocation(retval.result, retval.Start, retval.Stop);
            }

        }
        catch (RecognitionException e1)
        {
            ReportError(e1);
            this.Recover(this.input, e1);
            retval.Tree = this.treeAdaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), e1);

        }
        finally
        {
            if (state.backtracking > 0)
            {
                // The memo entry is keyed by rule 71 and the brace's index, and is written only
                // while backtracking.
                Memoize(input, 71, functionBody_StartIndex);
            }

        }
        return retval;
    }
}
