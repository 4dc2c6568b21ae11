/*
 * Parses the binary-operator layers of the expression grammar, from additive up to bitwise OR,
 * with each rule calling the next tighter one for its operands. The chain runs BitwiseOrExpression
 * → BitwiseXorExpression → BitwiseAndExpression → EqualityExpression → RelationalExpression →
 * ShiftExpression → AdditiveExpression → ParseMultiplicativeExpression. Every rule builds two
 * results side by side: an ANTLR tree through treeAdaptor, and a left-nested BinaryExpression kept
 * in a result field that the next rule up reads (Left, Right, Callee, Member, Element, Key,
 * Content, then Target). All seven rules share the parser state. When state.backtracking is above
 * zero they build neither result, report failure through state.failed instead of throwing, and
 * memoize the attempt by rule number and start index. Each operand call sits between PushFollow
 * and PopFollow, so error recovery knows which tokens may follow.
 */
using System;
using Antlr.Runtime;
using DallaRen.Expressions;

public partial class ZmScriptParser
{
    /// <summary>
    /// Parses one operand followed by any number of operator-operand pairs, where token type 5
    /// gives Plus and SUB gives Minus, and folds them left to right. For a - b + c, Right holds a,
    /// then Minus(a, b), then Plus(Minus(a, b), c). Operator tokens are added as plain children
    /// beside the operands, so the tree stays a flat list while the expression nests.
    /// </summary>
    [GrammarRule("additiveExpression")]
    private AdditiveExpressionResult AdditiveExpression()
    {
        // Start is captured before any token is consumed, so both the finished tree and an error
        // node can span the whole rule.
        var retval = new AdditiveExpressionResult(this) { Start = input.LT(1) };
        // Input position at rule entry. The finally block passes it to Memoize as the key for this
        // attempt, so it must be read before anything is consumed.
        var memoizeRuleStop = input.Index;

        // The nil root gathers the operand and operator nodes in order; RulePostProcessing later
        // turns this list into the returned tree.
        object root_0 = null;

        IToken set233 = null;
        IToken set234 = null;
        MultiplicativeExpressionResult first = null;
        MultiplicativeExpressionResult next = null;

        Object set233_tree = null;
        Object set234_tree = null;

        // Overwritten by each matched operator before the BinaryExpression that uses it is built.
        var op = BinaryExpressionType.Unknown;

        try
        {
            // While speculating, a rule already tried at this position returns at once. The number
            // 25 must match the one passed to Memoize in the finally block, or the lookup would
            // never find its record.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 25))
                    return retval;

            root_0 = treeAdaptor.Nil();

            // The follow set is pushed only around the operand call. PopFollow runs before the
            // failure check, so the stack stays balanced even when the rule returns early.
            this.PushFollow(FollowSets.FollowSet99);
            first = ParseMultiplicativeExpression();
            this.PopFollow();

            // A failed operand during backtracking abandons this rule too, leaving Stop, Tree and
            // Right unset.
            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // Seeds the fold with the first operand. While backtracking nothing is assigned, so
            // Right stays null.
            if (this.state.backtracking == 0)
                retval.Right = first.Left;

            try
            {
                // Each pass consumes exactly one operator and one operand. The loop ends as soon
                // as the next token is neither type 5 nor SUB.
                while (true)
                {
                    // Two-way loop decision: 1 continues, 2 stops. It defaults to stopping, so any
                    // other lookahead token ends the expression here.
                    var alt142 = 2;
                    try
                    {
                        var LA142_0 = input.LA(1);

                        if (LA142_0 == 5 || LA142_0 == SUB) alt142 = 1;
                    }
                    finally
                    {
                    }

                    if (alt142 != 1) break;

                    // A second decision on the same lookahead token picks which operator branch to
                    // take.
                    var alt141 = 2;
                    try
                    {
                        var LA141_0 = input.LA(1);

                        if (LA141_0 == 5)
                            alt141 = 1;
                        else if (LA141_0 == SUB) alt141 = 2;

                        else
                        {
                            // While backtracking, a token that fits no branch marks failure and
                            // returns instead of throwing, so the enclosing speculative attempt
                            // can try another path.
                            if (this.state.backtracking > 0)
                            {
                                state.failed = true;
                                return retval;
                            }

                            // Outside backtracking the exception goes to the catch block below,
                            // which reports it and resynchronizes.
                            var noViableAlt = new NoViableAltException("", 32, 0, input, 1);

                            throw noViableAlt;
                        }
                    }
                    finally
                    {
                    }

                    switch (alt141)
                    {
                        case 1:
                        {
                            // Match consumes the operator token; the follow set is used if the
                            // match has to recover.
                            set233 = (IToken)Match(input, 5,
                                FollowSets.FollowSet100);
                            if (this.state.failed) return retval;
                            // The operator node is appended to the nil root beside the operands
                            // rather than made a root, unlike the bitwise rules further on.
                            if (this.state.backtracking == 0)
                            {
                                set233_tree = treeAdaptor.Create(set233);
                                treeAdaptor.AddChild(root_0, set233_tree);
                            }


                            // The operator is only recorded here; it is applied once the right
                            // operand has been parsed.
                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.Plus;
                        }
                            break;
                        case 2:
                        {
                            set234 = (IToken)Match(input, SUB,
                                FollowSets.FollowSet101);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                set234_tree = treeAdaptor.Create(set234);
                                treeAdaptor.AddChild(root_0, set234_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.Minus;
                        }
                            break;
                    }


                    // The right operand is parsed by the same sub-rule as the first one, so it
                    // carries its own folded expression in Left.
                    this.PushFollow(FollowSets.FollowSet102);
                    next = ParseMultiplicativeExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Left-associative fold: the expression built so far becomes the left operand.
                    // Three terms t1 op t2 op t3 therefore give ((t1 op t2) op t3).
                    if (this.state.backtracking == 0)
                        retval.Right = new BinaryExpression(op, retval.Right, next.Left);
                }
            }
            finally
            {
            }

            // LT(-1) is the last token consumed, which closes the span recorded on the tree.
            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                // Tree finishing happens only outside backtracking, matching the guards on every
                // AddChild above.
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            // Reports the error, skips ahead to resynchronize, then sets the result tree to an
            // error node from the rule's first token to the last one consumed. Right keeps
            // whatever fold was built before the failure.
            this.ReportError(re);
            this.Recover(input, re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Runs on every exit from the try, early returns included, so each speculative attempt
            // at this start index is recorded under rule 25.
            if (state.backtracking > 0) this.Memoize(input, 25, memoizeRuleStop);
        }

        return retval;
    }

    /// <summary>
    /// Same shape as AdditiveExpression one level up: additive operands joined by SHL, SHR or SHU
    /// become LeftShift, RightShift or UnsignedRightShift, folded left into Callee. For x &lt;&lt;
    /// 2 &gt;&gt;&gt; 1 the result is UnsignedRightShift(LeftShift(x, 2), 1).
    /// </summary>
    [GrammarRule("shiftExpression")]
    private CallScope ShiftExpression()
    {
        // The result type here is CallScope; its Callee field carries the folded expression to the
        // caller.
        var retval = new CallScope(this) { Start = input.LT(1) };
        var memoizeRuleStop = input.Index;

        object root_0 = null;

        IToken SHL235 = null;
        IToken SHR236 = null;
        IToken SHU237 = null;
        AdditiveExpressionResult first = null;
        AdditiveExpressionResult next = null;

        Object SHL235_tree = null;
        Object SHR236_tree = null;
        Object SHU237_tree = null;

        var op = BinaryExpressionType.Unknown;

        try
        {
            // Rule number 26 keys both this memo lookup and the Memoize call in the finally block.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 26))
                    return retval;

            root_0 = treeAdaptor.Nil();

            // PopFollow comes before the failure check, keeping the follow stack balanced on early
            // return.
            this.PushFollow(FollowSets.FollowSet103);
            first = AdditiveExpression();
            this.PopFollow();

            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // AdditiveExpression leaves its folded expression in Right, so that field seeds
            // Callee.
            if (this.state.backtracking == 0)
                retval.Callee = first.Right;

            try
            {
                while (true)
                {
                    var alt146 = 2;
                    try
                    {
                        var LA146_0 = input.LA(1);

                        // Any of the three shift tokens continues the loop; any other token ends
                        // it with Callee as built so far.
                        if (LA146_0 == SHL || LA146_0 == SHR || LA146_0 == SHU) alt146 = 1;
                    }
                    finally
                    {
                    }

                    if (alt146 != 1) break;

                    // Three-way dispatch on the same lookahead token. The branch number decides
                    // which BinaryExpressionType is recorded below.
                    var alt145 = 3;
                    try
                    {
                        switch (input.LA(1))
                        {
                            case SHL:
                            {
                                alt145 = 1;
                            }
                                break;
                            case SHR:
                            {
                                alt145 = 2;
                            }
                                break;
                            case SHU:
                            {
                                alt145 = 3;
                            }
                                break;

                            default:
                            {
                                // While backtracking, an unexpected token is a silent failure
                                // instead of an exception.
                                if (this.state.backtracking > 0)
                                {
                                    state.failed = true;
                                    return retval;
                                }

                                // Outside backtracking this is thrown and handled by the catch
                                // block of this rule.
                                var noViableAlt =
                                    new NoViableAltException("", 34, 0, input, 1);

                                throw noViableAlt;
                            }
                        }
                    }
                    finally
                    {
                    }

                    switch (alt145)
                    {
                        case 1:
                        {
                            SHL235 = (IToken)Match(input, SHL,
                                FollowSets.FollowSet104);
                            if (this.state.failed) return retval;
                            // As in AdditiveExpression, the operator node is appended beside the
                            // operands, leaving the tree flat.
                            if (this.state.backtracking == 0)
                            {
                                SHL235_tree = treeAdaptor.Create(SHL235);
                                treeAdaptor.AddChild(root_0, SHL235_tree);
                            }


                            // Recorded now and used only after the right operand is parsed.
                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.LeftShift;
                        }
                            break;
                        case 2:
                        {
                            SHR236 = (IToken)Match(input, SHR,
                                FollowSets.FollowSet105);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                SHR236_tree = treeAdaptor.Create(SHR236);
                                treeAdaptor.AddChild(root_0, SHR236_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.RightShift;
                        }
                            break;
                        case 3:
                        {
                            SHU237 = (IToken)Match(input, SHU,
                                FollowSets.FollowSet106);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                SHU237_tree = treeAdaptor.Create(SHU237);
                                treeAdaptor.AddChild(root_0, SHU237_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.UnsignedRightShift;
                        }
                            break;
                    }


                    this.PushFollow(FollowSets.FollowSet107);
                    // The right operand is another AdditiveExpression, so additive operators bind
                    // inside each shift operand.
                    next = AdditiveExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Folds left: the current Callee becomes the left operand and the new
                    // operand's Right the right one.
                    if (this.state.backtracking == 0)
                        retval.Callee = new BinaryExpression(op, retval.Callee, next.Right);
                }
            }
            finally
            {
            }

            // Closes the token span at the last token consumed.
            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            this.ReportError(re);
            this.Recover(input, re);
            // Error path as in AdditiveExpression: report, resynchronize, and return an error node
            // over the consumed tokens, with Callee left at its last value.
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Records this attempt under rule 26 whenever the rule ran speculatively.
            if (state.backtracking > 0) this.Memoize(input, 26, memoizeRuleStop);
        }

        return retval;
    }

    /// <summary>
    /// Joins shift operands with LT, GT, LTE, GTE or INSTANCEOF, all at one level and folded left
    /// into Member. For a &lt; b instanceof T the result is InstanceOf(Lesser(a, b), T).
    /// Comparisons can chain here, since nothing stops the loop after the first operator.
    /// </summary>
    [GrammarRule("relationalExpression")]
    private MemberScope RelationalExpression()
    {
        var retval = new MemberScope(this) { Start = input.LT(1) };
        var memoizeRuleStop = input.Index;

        object root_0 = null;

        IToken LT238 = null;
        IToken GT239 = null;
        IToken LTE240 = null;
        IToken GTE241 = null;
        IToken INSTANCEOF242 = null;
        CallScope first = null;
        CallScope next = null;

        Object LT238_tree = null;
        Object GT239_tree = null;
        Object LTE240_tree = null;
        Object GTE241_tree = null;
        Object INSTANCEOF242_tree = null;

        var op = BinaryExpressionType.Unknown;

        try
        {
            // Rule number 27 pairs this memo lookup with the Memoize call in the finally block.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 27))
                    return retval;

            root_0 = treeAdaptor.Nil();

            this.PushFollow(FollowSets.FollowSet108);
            first = ShiftExpression();
            this.PopFollow();

            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // ShiftExpression leaves its folded expression in Callee, so that field seeds Member.
            if (this.state.backtracking == 0)
                retval.Member = first.Callee;

            try
            {
                while (true)
                {
                    var alt150 = 2;
                    try
                    {
                        var LA150_0 = input.LA(1);

                        // The range tests over GT..GTE and LT..LTE rely on how the token types are
                        // numbered. The switch below then sends each exact token to its own branch
                        // and treats anything else as no viable alternative.
                        if (LA150_0 >= GT && LA150_0 <= GTE || LA150_0 == INSTANCEOF || LA150_0 >= LT && LA150_0 <= LTE)
                            alt150 = 1;
                    }
                    finally
                    {
                    }

                    if (alt150 != 1) break;

                    // Five-way dispatch on the same lookahead token; each case sets a different
                    // BinaryExpressionType further down.
                    var alt149 = 5;
                    try
                    {
                        switch (input.LA(1))
                        {
                            case LT:
                            {
                                alt149 = 1;
                            }
                                break;
                            case GT:
                            {
                                alt149 = 2;
                            }
                                break;
                            case LTE:
                            {
                                alt149 = 3;
                            }
                                break;
                            case GTE:
                            {
                                alt149 = 4;
                            }
                                break;
                            case INSTANCEOF:
                            {
                                alt149 = 5;
                            }
                                break;

                            default:
                            {
                                // While backtracking, a token the switch cannot place fails the
                                // attempt quietly instead of throwing.
                                if (this.state.backtracking > 0)
                                {
                                    state.failed = true;
                                    return retval;
                                }

                                var noViableAlt =
                                    new NoViableAltException("", 36, 0, input, 1);

                                throw noViableAlt;
                            }
                        }
                    }
                    finally
                    {
                    }

                    switch (alt149)
                    {
                        case 1:
                        {
                            LT238 = (IToken)Match(input, LT,
                                FollowSets.FollowSet109);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                LT238_tree = treeAdaptor.Create(LT238);
                                treeAdaptor.AddChild(root_0, LT238_tree);
                            }


                            // LT maps to Lesser; the operator is applied once the right operand is
                            // parsed.
                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.Lesser;
                        }
                            break;
                        case 2:
                        {
                            GT239 = (IToken)Match(input, GT,
                                FollowSets.FollowSet110);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                GT239_tree = treeAdaptor.Create(GT239);
                                treeAdaptor.AddChild(root_0, GT239_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.Greater;
                        }
                            break;
                        case 3:
                        {
                            LTE240 = (IToken)Match(input, LTE,
                                FollowSets
                                    .FollowSet111);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                LTE240_tree = treeAdaptor.Create(LTE240);
                                treeAdaptor.AddChild(root_0, LTE240_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.LesserOrEqual;
                        }
                            break;
                        case 4:
                        {
                            GTE241 = (IToken)Match(input, GTE,
                                FollowSets
                                    .FollowSet112);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                GTE241_tree = treeAdaptor.Create(GTE241);
                                treeAdaptor.AddChild(root_0, GTE241_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.GreaterOrEqual;
                        }
                            break;
                        case 5:
                        {
                            INSTANCEOF242 = (IToken)Match(input, INSTANCEOF,
                                FollowSets
                                    .FollowSet113);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                INSTANCEOF242_tree = treeAdaptor.Create(INSTANCEOF242);
                                treeAdaptor.AddChild(root_0, INSTANCEOF242_tree);
                            }


                            // INSTANCEOF is folded like any comparison, so its right operand is a
                            // full shift expression.
                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.InstanceOf;
                        }
                            break;
                    }


                    this.PushFollow(FollowSets.FollowSet114);
                    // The right operand is another ShiftExpression, so shift and additive
                    // operators bind tighter than these comparisons.
                    next = ShiftExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Left fold: Member so far becomes the left operand and the new operand's
                    // Callee the right one.
                    if (this.state.backtracking == 0)
                        retval.Member = new BinaryExpression(op, retval.Member, next.Callee);
                }
            }
            finally
            {
            }

            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            this.ReportError(re);
            this.Recover(input, re);
            // Reports, resynchronizes, and stores an error node spanning the consumed tokens;
            // Member keeps its partial value.
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Records this speculative attempt under rule 27.
            if (state.backtracking > 0) this.Memoize(input, 27, memoizeRuleStop);
        }

        return retval;
    }

    /// <summary>
    /// Joins relational operands with EQ, NEQ, SAME or NSAME, giving Equal, NotEqual, Same or
    /// NotSame folded left into Element. For a == b != c the result is NotEqual(Equal(a, b), c).
    /// SAME and NSAME are separate tokens with their own expression types, distinct from EQ and
    /// NEQ.
    /// </summary>
    [GrammarRule("equalityExpression")]
    private ElementScope EqualityExpression()
    {
        var retval = new ElementScope(this) { Start = input.LT(1) };
        var memoizeRuleStop = input.Index;

        object root_0 = null;

        IToken EQ243 = null;
        IToken EEQ244 = null;
        IToken SAME245 = null;
        IToken NSAME246 = null;
        MemberScope first = null;
        MemberScope next = null;

        Object EQ243_tree = null;
        Object EEQ244_tree = null;
        Object SAME245_tree = null;
        Object NSAME246_tree = null;

        var op = BinaryExpressionType.Unknown;

        try
        {
            // Rule number 28 pairs this memo lookup with the Memoize call in the finally block.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 28))
                    return retval;

            root_0 = treeAdaptor.Nil();

            this.PushFollow(
                FollowSets
                    .FollowSet115);
            first = RelationalExpression();
            this.PopFollow();

            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // RelationalExpression leaves its folded expression in Member, so that field seeds
            // Element.
            if (this.state.backtracking == 0)
                retval.Element = first.Member;

            try
            {
                while (true)
                {
                    var alt155 = 2;
                    try
                    {
                        var LA155_0 = input.LA(1);

                        // Any of the four equality tokens continues the loop; any other token ends
                        // it.
                        if (LA155_0 == EQ || LA155_0 == NEQ || LA155_0 == NSAME || LA155_0 == SAME)
                            alt155 = 1;
                    }
                    finally
                    {
                    }

                    if (alt155 != 1) break;

                    // Four-way dispatch on the same lookahead token into the branches below.
                    var alt154 = 4;
                    try
                    {
                        switch (input.LA(1))
                        {
                            case EQ:
                            {
                                alt154 = 1;
                            }
                                break;
                            case NEQ:
                            {
                                alt154 = 2;
                            }
                                break;
                            case SAME:
                            {
                                alt154 = 3;
                            }
                                break;
                            case NSAME:
                            {
                                alt154 = 4;
                            }
                                break;

                            default:
                            {
                                // While backtracking, a token the switch cannot place fails the
                                // attempt quietly.
                                if (this.state.backtracking > 0)
                                {
                                    state.failed = true;
                                    return retval;
                                }

                                var noViableAlt =
                                    new NoViableAltException("", 38, 0, input, 1);

                                throw noViableAlt;
                            }
                        }
                    }
                    finally
                    {
                    }

                    switch (alt154)
                    {
                        case 1:
                        {
                            EQ243 = (IToken)Match(input, EQ,
                                FollowSets.FollowSet116);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                EQ243_tree = treeAdaptor.Create(EQ243);
                                treeAdaptor.AddChild(root_0, EQ243_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.Equal;
                        }
                            break;
                        case 2:
                        {
                            // The NEQ branch; its token is matched and recorded as NotEqual.
                            EEQ244 = (IToken)Match(input, NEQ,
                                FollowSets.FollowSet117);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                EEQ244_tree = treeAdaptor.Create(EEQ244);
                                treeAdaptor.AddChild(root_0, EEQ244_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.NotEqual;
                        }
                            break;
                        case 3:
                        {
                            SAME245 = (IToken)Match(input, SAME,
                                FollowSets.FollowSet118);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                SAME245_tree = treeAdaptor.Create(SAME245);
                                treeAdaptor.AddChild(root_0, SAME245_tree);
                            }


                            // SAME maps to Same, a separate expression type from Equal.
                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.Same;
                        }
                            break;
                        case 4:
                        {
                            NSAME246 = (IToken)Match(input, NSAME,
                                FollowSets.FollowSet119);
                            if (this.state.failed) return retval;
                            if (this.state.backtracking == 0)
                            {
                                NSAME246_tree = treeAdaptor.Create(NSAME246);
                                treeAdaptor.AddChild(root_0, NSAME246_tree);
                            }


                            if (this.state.backtracking == 0)
                                op = BinaryExpressionType.NotSame;
                        }
                            break;
                    }


                    this.PushFollow(
                        FollowSets
                            .FollowSet120);
                    // The right operand is a full RelationalExpression, so comparisons bind
                    // tighter than equality.
                    next = RelationalExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Left fold: Element so far becomes the left operand and the new operand's
                    // Member the right one.
                    if (this.state.backtracking == 0)
                        retval.Element = new BinaryExpression(op, retval.Element, next.Member);
                }
            }
            finally
            {
            }

            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            this.ReportError(re);
            this.Recover(input, re);
            // Reports, resynchronizes, and stores an error node over the consumed tokens; Element
            // keeps its partial value.
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Records this speculative attempt under rule 28.
            if (state.backtracking > 0) this.Memoize(input, 28, memoizeRuleStop);
        }

        return retval;
    }

    /// <summary>
    /// Joins equality operands with token type 7 into BitwiseAnd expressions held in Key. Unlike
    /// the four rules above, the operator token becomes the tree root. So a &amp; b &amp; c gives
    /// the tree &amp;(&amp;(a, b), c), the same left nesting as the BinaryExpression.
    /// </summary>
    [GrammarRule("bitwiseANDExpression")]
    private BitwiseAndExpressionResult BitwiseAndExpression()
    {
        var retval = new BitwiseAndExpressionResult(this) { Start = input.LT(1) };
        var memoizeRuleStop = input.Index;

        object root_0 = null;

        IToken BAND247 = null;
        ElementScope first = null;
        ElementScope next = null;

        Object BAND247_tree = null;

        try
        {
            // Rule number 29 pairs this memo lookup with the Memoize call in the finally block.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 29))
                    return retval;

            root_0 = treeAdaptor.Nil();

            this.PushFollow(
                FollowSets
                    .FollowSet121);
            first = EqualityExpression();
            this.PopFollow();

            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // EqualityExpression leaves its folded expression in Element, so that field seeds Key.
            if (this.state.backtracking == 0)
                retval.Key = first.Element;

            try
            {
                while (true)
                {
                    var alt156 = 2;
                    try
                    {
                        var LA156_0 = input.LA(1);

                        // Only token type 7 continues the loop. With a single operator there is no
                        // second decision and no no-viable-alternative path.
                        if (LA156_0 == 7) alt156 = 1;
                    }
                    finally
                    {
                    }

                    if (alt156 != 1) break;

                    BAND247 = (IToken)Match(input, 7,
                        FollowSets.FollowSet122);
                    if (this.state.failed) return retval;
                    if (this.state.backtracking == 0)
                    {
                        BAND247_tree = treeAdaptor.Create(BAND247);
                        // BecomeRoot makes the operator the new root with the previous root
                        // beneath it. On the first pass the nil root's child, the left operand,
                        // moves under the operator; on later passes the previous operator subtree
                        // does.
                        root_0 = treeAdaptor.BecomeRoot(BAND247_tree, root_0);
                    }


                    this.PushFollow(
                        FollowSets
                            .FollowSet123);
                    next = EqualityExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    // The right operand is attached under the operator that was just made root.
                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Left fold into Key, mirroring the tree nesting built by BecomeRoot.
                    if (this.state.backtracking == 0)
                        retval.Key = new BinaryExpression(
                            BinaryExpressionType.BitwiseAnd, retval.Key,
                            next.Element);
                }
            }
            finally
            {
            }

            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            this.ReportError(re);
            this.Recover(input, re);
            // Reports, resynchronizes, and stores an error node over the consumed tokens; Key
            // keeps its partial value.
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Records this speculative attempt under rule 29.
            if (state.backtracking > 0) this.Memoize(input, 29, memoizeRuleStop);
        }

        return retval;
    }

    /// <summary>
    /// Same pattern as BitwiseAndExpression one level up: BitwiseAnd operands joined by XOR become
    /// BitwiseXOr expressions folded left into Content, and each XOR token roots the tree.
    /// </summary>
    [GrammarRule("bitwiseXORExpression")]
    private BitwiseXorExpressionResult BitwiseXorExpression()
    {
        var retval = new BitwiseXorExpressionResult(this) { Start = input.LT(1) };
        var memoizeRuleStop = input.Index;

        object root_0 = null;

        IToken XOR248 = null;
        BitwiseAndExpressionResult first = null;
        BitwiseAndExpressionResult next = null;

        Object XOR248_tree = null;

        try
        {
            // Rule number 30 pairs this memo lookup with the Memoize call in the finally block.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 30))
                    return retval;

            root_0 = treeAdaptor.Nil();

            this.PushFollow(
                FollowSets
                    .FollowSet124);
            first = BitwiseAndExpression();
            this.PopFollow();

            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // BitwiseAndExpression leaves its folded expression in Key, so that field seeds
            // Content.
            if (this.state.backtracking == 0)
                retval.Content = first.Key;

            try
            {
                while (true)
                {
                    var alt157 = 2;
                    try
                    {
                        var LA157_0 = input.LA(1);

                        // XOR is the only token that continues this loop.
                        if (LA157_0 == XOR) alt157 = 1;
                    }
                    finally
                    {
                    }

                    if (alt157 != 1) break;

                    XOR248 = (IToken)Match(input, XOR,
                        FollowSets.FollowSet125);
                    if (this.state.failed) return retval;
                    if (this.state.backtracking == 0)
                    {
                        XOR248_tree = treeAdaptor.Create(XOR248);
                        // Each XOR becomes the new root over everything parsed so far, so repeated
                        // XORs nest to the left.
                        root_0 = treeAdaptor.BecomeRoot(XOR248_tree, root_0);
                    }


                    this.PushFollow(
                        FollowSets
                            .FollowSet126);
                    // The right operand is a full BitwiseAndExpression, so & binds tighter than
                    // XOR.
                    next = BitwiseAndExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Left fold into Content: the expression so far on the left, the operand's Key
                    // on the right.
                    if (this.state.backtracking == 0)
                        retval.Content = new BinaryExpression(
                            BinaryExpressionType.BitwiseXOr, retval.Content,
                            next.Key);
                }
            }
            finally
            {
            }

            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            this.ReportError(re);
            this.Recover(input, re);
            // Reports, resynchronizes, and stores an error node over the consumed tokens; Content
            // keeps its partial value.
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Records this speculative attempt under rule 30.
            if (state.backtracking > 0) this.Memoize(input, 30, memoizeRuleStop);
        }

        return retval;
    }

    /// <summary>
    /// Top of this chain: BitwiseXor operands joined by OR are folded left into BitwiseOr
    /// expressions in Target, and each OR token roots the tree. a | b ^ c gives BitwiseOr(a,
    /// BitwiseXOr(b, c)), because the XOR is consumed inside the operand call before this loop
    /// looks at the next token.
    /// </summary>
    [GrammarRule("bitwiseORExpression")]
    private BitwiseOrExpressionResult BitwiseOrExpression()
    {
        var retval = new BitwiseOrExpressionResult(this) { Start = input.LT(1) };
        var memoizeRuleStop = input.Index;

        object root_0 = null;

        IToken BOR249 = null;
        BitwiseXorExpressionResult first = null;
        BitwiseXorExpressionResult next = null;

        Object BOR249_tree = null;

        try
        {
            // Rule number 31 pairs this memo lookup with the Memoize call in the finally block.
            if (state.backtracking > 0)
                if (this.AlreadyParsedRule(input, 31))
                    return retval;

            root_0 = treeAdaptor.Nil();

            this.PushFollow(
                FollowSets
                    .FollowSet127);
            first = BitwiseXorExpression();
            this.PopFollow();

            if (this.state.failed) return retval;

            if (this.state.backtracking == 0)
                this.treeAdaptor.AddChild(root_0, first.Tree);

            // BitwiseXorExpression leaves its folded expression in Content, so that field seeds
            // Target.
            if (this.state.backtracking == 0)
                retval.Target = first.Content;

            try
            {
                while (true)
                {
                    var alt158 = 2;
                    try
                    {
                        var LA158_0 = input.LA(1);

                        // OR is the only token that continues this loop; anything else returns
                        // Target as built so far.
                        if (LA158_0 == OR) alt158 = 1;
                    }
                    finally
                    {
                    }

                    if (alt158 != 1) break;

                    BOR249 = (IToken)Match(input, OR,
                        FollowSets.FollowSet128);
                    if (this.state.failed) return retval;
                    if (this.state.backtracking == 0)
                    {
                        BOR249_tree = treeAdaptor.Create(BOR249);
                        // Each OR becomes the new root over the previous tree, keeping the tree's
                        // nesting in step with Target.
                        root_0 = treeAdaptor.BecomeRoot(BOR249_tree, root_0);
                    }


                    this.PushFollow(
                        FollowSets
                            .FollowSet129);
                    next = BitwiseXorExpression();
                    this.PopFollow();

                    if (this.state.failed) return retval;

                    if (this.state.backtracking == 0)
                        this.treeAdaptor.AddChild(root_0, next.Tree);

                    // Left fold into Target: the expression so far on the left, the operand's
                    // Content on the right.
                    if (this.state.backtracking == 0)
                        retval.Target = new BinaryExpression(
                            BinaryExpressionType.BitwiseOr, retval.Target,
                            next.Content);
                }
            }
            finally
            {
            }

            retval.Stop = input.LT(-1);

            if (this.state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            this.ReportError(re);
            this.Recover(input, re);
            // Reports, resynchronizes, and stores an error node over the consumed tokens; Target
            // keeps its partial value.
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Records this speculative attempt under rule 31.
            if (state.backtracking > 0) this.Memoize(input, 31, memoizeRuleStop);
        }

        return retval;
    }
}
