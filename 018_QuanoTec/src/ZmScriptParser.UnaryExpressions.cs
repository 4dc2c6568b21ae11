/*
 * Parses the postfix, prefix-unary and multiplicative levels of expression syntax with a
 * backtracking ANTLR parser, building two results at once: an ANTLR tree through treeAdaptor, and
 * a DallaRen expression object in each rule's return scope. ParseMultiplicativeExpression calls
 * ParseUnaryExpression for each operand. ParseUnaryExpression either recurses after a prefix
 * operator or calls ParsePostfixExpression, which wraps ParseLeftHandSideExpression. The shared
 * parser state controls all of them: expression objects are built only while state.backtracking is
 * 0, a set state.failed makes each rule return at once, and during speculation each rule records
 * its result under its own memo number (19 to 24).
 */
using System.Collections.Generic;
using Antlr.Runtime;
using DallaRen.Expressions;

public partial class ZmScriptParser : Parser
{
    /// <summary>
    /// Builds an access chain from left to right. It parses one member expression, then repeatedly
    /// adds a call, an index or a property access, wrapping the expression built so far each time.
    /// The loop ends at the first token that starts none of these. The result is in
    /// ArgScope.Argument, which callers read instead of the tree.
    /// </summary>
    [GrammarRule("leftHandSideExpression")]
    private ArgScope ParseLeftHandSideExpression()
    {   
        ArgScope retval = new ArgScope(this);
        retval.Start = input.LT(1);
        // The input position at entry, kept so the finally block can memoize this rule against the
        // position where it started, not where it stopped.
        int memoizeIndex = input.Index;
    
        object root_0 = null;
    
        IToken IDENTIFIER9 = null;
        IToken LBRACK6 = null;
        IToken RBRACK8 = null;
        IToken d = null;
        AstParserRuleReturnScope<object, IToken> memberExpression2 = null;
        AstParserRuleReturnScope<object, IToken> s = null;
        AstParserRuleReturnScope<object, IToken> callExpressionRest5 = null;
        AstParserRuleReturnScope<object, IToken> expression7 = null;

        object IDENTIFIER9_tree = null;
        object LBRACK6_tree = null;
        object RBRACK8_tree = null;
        object d_tree = null;

        // Starts empty, so a call without type arguments gets an empty list, never null. It is
        // reset at the start of each call suffix and replaced only when type arguments are parsed,
        // so each call in the same chain receives only its own type arguments.
        var generics = new List<DallaRen.Expressions.MemType>();
    
        try {
            // A memo hit while speculating returns a scope with no Argument and no Tree. That is
            // enough for the caller, which only checks state.failed during backtracking.
            if (state.backtracking > 0 && AlreadyParsedRule(input, 19)) 
            {
                return retval; 
            }
            // A nil root collects the member expression and every suffix token as flat siblings.
            // Nesting exists only in the DallaRen objects built below.
            root_0 = treeAdaptor.Nil();
            
            // The follow set pushed around each sub-rule tells error recovery which tokens may
            // come next. Each PushFollow must be matched by a PopFollow before the next sub-rule.
            PushFollow(FollowSets.FollowSet71);
            memberExpression2 = ParseMemberExpression();
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, memberExpression2.Tree);
            // Seeds the chain. This assumes the member-expression rule returns a ConditionScope,
            // and the cast would throw otherwise.
            if (state.backtracking == 0)
            {
               retval.Argument = ((ConditionScope)memberExpression2).Condition;
            }

            bool loop2 = true;
            do 
            {
                // Starts at 4, the "no suffix" choice. Any token not handled below, or an LT that
                // fails speculation, leaves it at 4, and the default case then ends the loop.
                int alt2 = 4;
                try 
                {
                    switch ( input.LA(1) ) 
                    {
                    // A lone LT is ambiguous. It becomes a call with type arguments only if
                    // Speculate(OptionalTypeArguments) succeeds. Otherwise the chain ends here and
                    // the LT is left for the calling rule.
                    case LT:
                        {
                        int LA2_7 = input.LA(2);
                        
                        if (Speculate(OptionalTypeArguments))
                        {
                            alt2 = 1;
                        }
                        }
                        break;
                    // Token 96 is treated as the start of a call's argument list with no type
                    // arguments.
                    case 96:
                        {
                        alt2 = 1;
                        }
                        break;
                    case LBRACK:
                        {
                        alt2 = 2;
                        }
                        break;
                    case DOT:
                        {
                        alt2 = 3;
                        }
                        break;
                    }
                } 
                finally 
                {
                }
                
                switch (alt2) 
                {
                    case 1 :
                        {
                            // Type arguments are parsed only when the next token is LT. With token
                            // 96 this part is skipped and generics stays empty.
                            generics = new List<DallaRen.Expressions.MemType>();
                            int alt3 = 2;
                            try 
                            {
                                int LA3_1 = input.LA(1);
                                
                                if ((LA3_1 == LT))
                                {
                                    alt3 = 1;
                                }
                            } 
                            finally 
                            {
                            }
                            switch (alt3) 
                            {
                                case 1 :
                                    {
                                        PushFollow(FollowSets.FollowSet72);
                                        // ParseCallTypeLists consumes the angle-bracketed type
                                        // list. Its types reach the expression only through the
                                        // CallTypeListsResult cast below.
                                        s = ParseCallTypeLists();
                                        PopFollow();
                                        if (state.failed) return retval;
                                        if (state.backtracking == 0) treeAdaptor.AddChild(root_0, s.Tree);
                                        if (state.backtracking == 0)
                                        {
                                           generics = ((CallTypeListsResult)s).types;
                                        }
                                    }
                                    break;
                            }
                            
                            PushFollow(FollowSets.FollowSet73);
                            // Every call suffix, with or without type arguments, ends by parsing
                            // the argument list. A failure here returns with Argument still
                            // holding the chain built before this call.
                            callExpressionRest5 = ParseArguments();
                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, callExpressionRest5.Tree);
                            if (state.backtracking == 0)
                            {
                                // The first call after `new X` (unless disallowNew is set) fills
                                // the NewExpression's generics and arguments instead of creating a
                                // MethodCall. Wrapping the NewExpression in a MemberExpression
                                // ends that special case. So in `new A(1)(2)` the second argument
                                // list becomes an ordinary MethodCall on the created object.
                                if (retval.Argument is NewExpression && !disallowNew) 
                                {
                                    var item = (NewExpression)retval.Argument;
                                    item.Generics = generics;
                                    item.Arguments = ((ArgumentsResult)callExpressionRest5).Items;
                                    retval.Argument = new MemberExpression(retval.Argument, null);	
                                } 
                                else 
                                { 
                                    // When the callee was built by the DOT branch below, its first
                                    // constructor argument is a PropertyExpression. That property
                                    // is flagged as a method call. So in `a.b(1)` the `b` node
                                    // becomes MethodCall while `a.b` stays a plain property.
                                    if (retval.Argument != null && retval.Argument is MemberExpression) 
                                    {
                                        MemberExpression item = retval.Argument as MemberExpression;
                                        if (item != null) 
                                        {
                                            PropertyExpression property = item.Target as PropertyExpression;
                                            if (property != null) 
                                            {
                                                property.PropertyType = PropertyTypeEnum.MethodCall;
                                            }
                                        }
                                    }
                                    // The MethodCall keeps the previous chain as Callee, and the
                                    // new MemberExpression also takes it as its second argument.
                                    // For `a.b(1)` this gives MemberExpression(MethodCall([1],
                                    // callee a.b), a.b), with the same a.b object in both places.
                                    var methodCall = new MethodCall(((ArgumentsResult)callExpressionRest5).Items); 
                                    methodCall.Generics = generics;
                                    methodCall.Callee = retval.Argument;
                                    retval.Argument = new MemberExpression(methodCall, retval.Argument);
                                }
                            }
                        }
                        break;
                    case 2 :
                        {
                            // An index suffix is `[`, a full expression, `]`. All three parts are
                            // added to the flat tree in order.
                            LBRACK6=(IToken)Match(input,LBRACK,FollowSets.FollowSet74); if (state.failed) return retval; 
                            if (state.backtracking == 0) 
                            {LBRACK6_tree = treeAdaptor.Create(LBRACK6);
                                treeAdaptor.AddChild(root_0, LBRACK6_tree);
                            }
                            PushFollow(FollowSets.FollowSet75);
                            expression7 = ParseExpression2();
                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, expression7.Tree);
                            RBRACK8=(IToken)Match(input,RBRACK,FollowSets.FollowSet76); if (state.failed) return retval; 
                            if (state.backtracking == 0) 
                            {RBRACK8_tree = treeAdaptor.Create(RBRACK8);
                                treeAdaptor.AddChild(root_0, RBRACK8_tree);
                            }
                            if (state.backtracking == 0)
                            {
                               // The index expression is taken from
                               // ExpressionResult2.UpdateExpression and wrapped in an Indexer. For
                               // `a[i]` the result is MemberExpression(Indexer(i), a).
                               retval.Argument = new MemberExpression(new Indexer(((ExpressionResult2)expression7).UpdateExpression), retval.Argument);
                            }
                        }
                        break;
                    case 3 :
                        {
                            // A property suffix is a DOT followed by exactly one Identifier. Any
                            // other token after the dot raises a RecognitionException, which the
                            // catch block below handles.
                            d=(IToken)Match(input,DOT,FollowSets.FollowSet77); if (state.failed) return retval; 
                            if (state.backtracking == 0) 
                            {d_tree = treeAdaptor.Create(d);
                                treeAdaptor.AddChild(root_0, d_tree);
                            }
                            IDENTIFIER9=(IToken)Match(input,Identifier,FollowSets.FollowSet78); if (state.failed) return retval; 
                            if (state.backtracking == 0) 
                            {IDENTIFIER9_tree = treeAdaptor.Create(IDENTIFIER9);
                                treeAdaptor.AddChild(root_0, IDENTIFIER9_tree);
                            }
                            if (state.backtracking == 0)
                            {
                                // While a NewExpression is still unwrapped (no call seen yet), a
                                // dotted name extends its type instead of the object. In `new
                                // A.B(1).c`, `.B` becomes MemberExpression(B, A) inside
                                // TypeExpression. The call then wraps the NewExpression, so `.c`
                                // becomes a property of the created object.
                                if (retval.Argument is NewExpression && !disallowNew) 
                                {
                                    ((NewExpression)retval.Argument).TypeExpression = new MemberExpression(new PropertyExpression(IDENTIFIER9.Text), ((NewExpression)retval.Argument).TypeExpression);
                                }
                                else 
                                {
                                    // A normal property access puts the identifier in front and
                                    // the previous chain behind it. For `a.b.c`, each step wraps
                                    // the one before: MemberExpression(c, MemberExpression(b, a)).
                                    retval.Argument = new MemberExpression(new PropertyExpression(IDENTIFIER9.Text), retval.Argument); 
                                }
                            }
                        }
                        break;
            
                    default:
                        loop2 = false;
                        break;
                }
            } while (loop2);
            	
            // LT(-1) is the last token consumed, so the recorded span runs from the first token of
            // the member expression to the last token of the final suffix.
            retval.Stop = input.LT(-1);
            
            if (state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
            // The source span is attached only to the outermost expression of the chain. Inner
            // nodes get locations, if at all, from the rules that built them.
            if ( state.backtracking == 0 && retval.Argument != null ) 
            {
               SetStatementLocation(retval.Argument, retval.Start, retval.Stop );
            }
        }
        catch (RecognitionException re) 
        {
            // After reporting and resynchronising, the scope gets an error node for the tree.
            // Argument keeps whatever part of the chain was built before the error.
            ReportError(re);
            Recover(input,re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally 
        {
            // Results are memoized only while speculating, so a later speculation or the real
            // parse at the same position can skip the work through AlreadyParsedRule.
            if (state.backtracking > 0) 
            {
                Memoize(input, 19, memoizeIndex); 
            }
        }
    
        return retval;
    }

    /// <summary>
    /// Parses one left-hand-side chain and then at most one postfix ++ or --. The result is in
    /// IndexScope.Index: either the chain itself, or a UnaryExpression around it. A second postfix
    /// operator is left for the caller.
    /// </summary>
    [GrammarRule("postfixExpression")]
    private IndexScope ParsePostfixExpression()
    {   
        IndexScope retval = new IndexScope(this);
        retval.Start = input.LT(1);
        int memoizeIndex = input.Index;
        
        object root_0 = null;
        
        AstParserRuleReturnScope<object, IToken> leftHandSideExpression11 = null;
        AstParserRuleReturnScope<object, IToken> postfixOperator12 = null;

        try 
        {
            // Memo number 20 must be the same here and in the Memoize call in the finally block. A
            // mismatch would give another rule's recorded outcome.
            if (state.backtracking > 0 && AlreadyParsedRule(input, 20)) 
            {
               return retval;
            }
            
            root_0 = treeAdaptor.Nil();
            
            PushFollow(FollowSets.FollowSet79);
            leftHandSideExpression11 = ParseLeftHandSideExpression();
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, leftHandSideExpression11.Tree);
            if (state.backtracking == 0)
            {
               // Index starts as the plain chain and is replaced below only if a postfix operator
               // follows.
               retval.Index = ((ArgScope)leftHandSideExpression11).Argument;
               // ApplyAsiLineBreak(null) runs only when the next token is INC or DEC, and only
               // outside backtracking. It runs before the lookahead below reads that token again
               // to decide whether to parse a postfix operator.
               if (input.LA(1) == INC || input.LA(1) == DEC) 
               {
                   ApplyAsiLineBreak(null);
               }
            }

            // Starts at 2, meaning "no operator". Only DEC or INC switches to parsing one, so
            // other tokens end the rule with the chain alone.
            int alt3 = 2;
            try 
            {
                int LA3_0 = input.LA(1);
                
                if ((LA3_0 == DEC || LA3_0 == INC))
                {
                    alt3 = 1;
                }
            } 
            finally 
            {
            }
            
            switch (alt3) 
            {
                case 1 :
                    {
                        PushFollow(FollowSets.FollowSet80);
                        postfixOperator12 = ParsePostfixOperator();
                        PopFollow();
                        if (state.failed) return retval;
                        // BecomeRoot makes the ++ or -- node the parent of everything parsed so
                        // far. So unlike the flat chain, the tree for `a++` has the operator on
                        // top.
                        if (state.backtracking == 0) root_0 = treeAdaptor.BecomeRoot(postfixOperator12.Tree, root_0);
                        if (state.backtracking == 0)
                        {
                           // For `a++`, Index becomes UnaryExpression(PostfixPlusPlus, a), with
                           // the operator type taken from PostfixOperatorResult.
                           retval.Index = new UnaryExpression(((PostfixOperatorResult)postfixOperator12).Operator, retval.Index);
                        }
                    }
                    break;
            }
            	
            retval.Stop = input.LT(-1);
            
            if (state.backtracking == 0)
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
            if (state.backtracking > 0) 
            {
                Memoize(input, 20, memoizeIndex); 
            }
        }
        
        return retval;
    }

    /// <summary>
    /// Matches exactly one INC or DEC token and reports the postfix operator type in
    /// PostfixOperatorResult.Operator. It is reached only from ParsePostfixExpression after that
    /// rule has already checked that the next token is one of the two.
    /// </summary>
    [GrammarRule("postfixOperator")]
    private PostfixOperatorResult ParsePostfixOperator()
    {   
        PostfixOperatorResult retval = new PostfixOperatorResult(this);
        retval.Start = input.LT(1);
        int memoizeIndex = input.Index;
    
        object root_0 = null;
    
        IToken INC13 = null;
        IToken DEC14 = null;
    
        object INC13_tree = null;
        object DEC14_tree = null;
    
        try {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 21)) 
            {
                return retval; 
            }
            int alt4 = 2;
            try 
            {
                int LA4_0 = input.LA(1);
                
                if (LA4_0 == INC)
                {
                    alt4 = 1;
                }
                else if (LA4_0 == DEC)
                {
                    alt4 = 2;
                }
                else 
                {
                    // While speculating, a failure is signalled through state.failed so the
                    // enclosing attempt can try something else. Outside speculation, the
                    // NoViableAltException is thrown and handled by the catch block of this same
                    // method.
                    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
                    NoViableAltException nvae_d4s0 =
                        new NoViableAltException("", 27, 0, input, 1);
                
                    throw nvae_d4s0;
                }
            }
            finally 
            {
            }

            switch (alt4) 
            {
                case 1 :
                    {
                        root_0 = treeAdaptor.Nil();

                        INC13=(IToken)Match(input,INC,FollowSets.FollowSet81); if (state.failed) return retval; 
                        if ( (state.backtracking==0) ) 
                        {INC13_tree = treeAdaptor.Create(INC13);
                            treeAdaptor.AddChild(root_0, INC13_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           // The matched token's type is changed from INC to PINC. Prefix ++ in
                           // ParseUnaryOperator keeps type INC, so token type separates the
                           // postfix and prefix forms.
                           INC13.Type = PINC; retval.Operator = UnaryExpressionType.PostfixPlusPlus; 
                        }
                    }
                    break;
                case 2 :
                    {
                        root_0 = treeAdaptor.Nil();

                        DEC14=(IToken)Match(input,DEC,FollowSets.FollowSet82); if (state.failed) return retval; 
                        if ( (state.backtracking==0) ) 
                        {DEC14_tree = treeAdaptor.Create(DEC14);
                            treeAdaptor.AddChild(root_0, DEC14_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           // Same as the INC case: DEC becomes PDEC, and the operator is
                           // PostfixMinusMinus.
                           DEC14.Type = PDEC; retval.Operator = UnaryExpressionType.PostfixMinusMinus;
                        }
                    }
                    break;
            }
            
            retval.Stop = input.LT(-1);
            
            if (state.backtracking == 0)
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
            if (state.backtracking > 0) 
            {
                Memoize(input, 21, memoizeIndex); 
            }
        }
        
        return retval;
    }

    /// <summary>
    /// Chooses between a postfix expression and a prefix operator applied to another unary
    /// expression. The recursion makes prefix operators nest to the right: `- ! x` gives
    /// UnaryExpression(Negate, UnaryExpression(Not, x)). With `++a++`, the prefix ++ wraps the
    /// postfix one: UnaryExpression(PrefixPlusPlus, UnaryExpression(PostfixPlusPlus, a)).
    /// </summary>
    [GrammarRule("unaryExpression")]
    private PrefixScope ParseUnaryExpression()
    {   
        PrefixScope retval = new PrefixScope(this);
        retval.Start = input.LT(1);
        int memoizeIndex = input.Index;
        
        object root_0 = null;
        
        AstParserRuleReturnScope<object, IToken> postfixExpression15 = null;
        AstParserRuleReturnScope<object, IToken> unaryOperator16 = null;
        AstParserRuleReturnScope<object, IToken> unaryExpression17 = null;

        try 
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 22)) 
            {
                return retval;
            }
            
            int alt5 = 2;
            try 
            {
                int LA5_0 = input.LA(1);
                
                // One token of lookahead decides. The first group is the tokens that may start a
                // postfix expression, and the second is exactly the tokens ParseUnaryOperator
                // accepts. A token in neither group is a syntax error at this level.
                switch (LA5_0)
                {
                    case 45:
                    case 57:
                    case 66:
                    case 72:
                    case Identifier:
                    case LBRACK:
                    case 96:
                    case LT:
                    case 112:
                    case 115:
                    case 122:
                    case 139:
                    case 158:
                    case 160:
                    case TRUE:
                        alt5 = 1;
                        break;
                    case 5:
                    case DEC:
                    case INC:
                    case INV:
                    case NOT:
                    case SUB:
                    case TYPEOF:
                    case VOID:
                        alt5 = 2;
                        break;
                    default:
                        // As in the other rules: fail quietly while speculating, otherwise throw
                        // so the catch below reports the error and recovers.
                        if ( state.backtracking > 0 ) {state.failed = true; return retval;}
                        NoViableAltException nvae_d5s0 =
                            new NoViableAltException("", 28, 0, input, 1);
                    
                        throw nvae_d5s0;
                }
            }
            finally 
            {
            }
            
            switch (alt5) 
            {
                case 1 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        PushFollow(FollowSets.FollowSet83);
                        postfixExpression15 = ParsePostfixExpression();
                        PopFollow();
                        if (state.failed) return retval;
                        if (state.backtracking == 0) treeAdaptor.AddChild(root_0, postfixExpression15.Tree);
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Inner = ((IndexScope)postfixExpression15).Index;
                        }
                    }
                    break;
                case 2 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        PushFollow(FollowSets.FollowSet84);
                        unaryOperator16 = ParseUnaryOperator();
                        PopFollow();
                        if (state.failed) return retval;
                        // The operator node becomes the root, and the operand parsed next is added
                        // as its only child. So the tree nests prefix operators just like the
                        // expression objects.
                        if (state.backtracking == 0) root_0 = treeAdaptor.BecomeRoot(unaryOperator16.Tree, root_0);
                        PushFollow(FollowSets.FollowSet85);
                        // The recursive call consumes any further prefix operators before reaching
                        // a postfix expression. The depth grows by one call per stacked operator.
                        unaryExpression17 = ParseUnaryExpression();
                        PopFollow();
                        if (state.failed) return retval;
                        if (state.backtracking == 0) treeAdaptor.AddChild(root_0, unaryExpression17.Tree);
                        if ( state.backtracking == 0 ) 
                        {
                           // The operand's Inner is read through a PrefixScope cast and the
                           // operator through a PostfixOpScope cast, matching the return types of
                           // the two calls above.
                           retval.Inner = new UnaryExpression(((PostfixOpScope)unaryOperator16).Operator, ((PrefixScope)unaryExpression17).Inner);
                        }
                    }
                    break;
            }
            retval.Stop = input.LT(-1);
            
            if (state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
        }
        catch (RecognitionException re) 
        {
            ReportError(re);
            Recover(input,re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally 
        {
            if (state.backtracking > 0) 
            {
                Memoize(input, 22, memoizeIndex); 
            }
        }
        
        return retval;
    }

    /// <summary>
    /// Maps a single prefix-operator token to its UnaryExpressionType in PostfixOpScope.Operator.
    /// It consumes exactly one token, and the caller then parses the operand.
    /// </summary>
    [GrammarRule("unaryOperator")]
    private PostfixOpScope ParseUnaryOperator()
    {   
        PostfixOpScope retval = new PostfixOpScope(this);
        retval.Start = input.LT(1);
        int memoizeIndex = input.Index;
        
        object root_0 = null;
        
        IToken VOID18 = null;
        IToken TYPEOF19 = null;
        IToken INC20 = null;
        IToken DEC21 = null;
        IToken POS22 = null;
        IToken SUB23 = null;
        IToken INV24 = null;
        IToken NOT25 = null;
        
        object VOID18_tree = null;
        object TYPEOF19_tree = null;
        object INC20_tree = null;
        object DEC21_tree = null;
        object POS22_tree = null;
        object SUB23_tree = null;
        object INV24_tree = null;
        object NOT25_tree = null;

        try 
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 23)) 
            {
                return retval;
            }

            // Every token that reaches the switch either sets a choice from 1 to 8 or throws, so
            // no path reaches the match switch with this starting value still in place.
            int alt6 = 8;
            try 
            {
                switch ( input.LA(1) ) 
                {
                case VOID:
                    {
                    alt6 = 1;
                    }
                    break;
                case TYPEOF:
                    {
                    alt6 = 2;
                    }
                    break;
                case INC:
                    {
                    alt6 = 3;
                    }
                    break;
                case DEC:
                    {
                    alt6 = 4;
                    }
                    break;
                case 5:
                    {
                    alt6 = 5;
                    }
                    break;
                case SUB:
                    {
                    alt6 = 6;
                    }
                    break;
                case INV:
                    {
                    alt6 = 7;
                    }
                    break;
                case NOT:
                    {
                    alt6 = 8;
                    }
                    break;
                    default:
                        if ( state.backtracking > 0 ) {state.failed = true; return retval;}
                        NoViableAltException nvae_d6s0 =
                            new NoViableAltException("", 29, 0, input, 1);
                    
                        throw nvae_d6s0;
                }
            } 
            finally 
            {
            }
            
            switch (alt6) 
            {
                case 1 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        VOID18=(IToken)Match(input,VOID,FollowSets.FollowSet86); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {VOID18_tree = treeAdaptor.Create(VOID18);
                            treeAdaptor.AddChild(root_0, VOID18_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Operator = UnaryExpressionType.Void; 
                        }
                    }
                    break;
                case 2 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        TYPEOF19=(IToken)Match(input,TYPEOF,FollowSets.FollowSet87); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {TYPEOF19_tree = treeAdaptor.Create(TYPEOF19);
                            treeAdaptor.AddChild(root_0, TYPEOF19_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Operator = UnaryExpressionType.TypeOf; 
                        }
                    }
                    break;
                case 3 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        INC20=(IToken)Match(input,INC,FollowSets.FollowSet88); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {INC20_tree = treeAdaptor.Create(INC20);
                            treeAdaptor.AddChild(root_0, INC20_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Operator = UnaryExpressionType.PrefixPlusPlus; 
                        }
                    }
                    break;
                case 4 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        DEC21=(IToken)Match(input,DEC,FollowSets.FollowSet89); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {DEC21_tree = treeAdaptor.Create(DEC21);
                            treeAdaptor.AddChild(root_0, DEC21_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Operator = UnaryExpressionType.PrefixMinusMinus; 
                        }
                    }
                    break;
                case 5 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        POS22=(IToken)Match(input,5,FollowSets.FollowSet90); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {POS22_tree = treeAdaptor.Create(POS22);
                            treeAdaptor.AddChild(root_0, POS22_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           // Token 5 is matched by number and then given type POS, so the token
                           // carries the unary-plus type from here on.
                           POS22.Type = POS; retval.Operator = UnaryExpressionType.Positive; 
                        }
                    }
                    break;
                case 6 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        SUB23=(IToken)Match(input,SUB,FollowSets.FollowSet91); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {SUB23_tree = treeAdaptor.Create(SUB23);
                            treeAdaptor.AddChild(root_0, SUB23_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           // SUB is retyped to NEG when used as a prefix. The same token type as
                           // binary subtraction therefore leaves this rule marked as negation.
                           SUB23.Type = NEG; retval.Operator = UnaryExpressionType.Negate; 
                        }
                    }
                    break;
                case 7 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        INV24=(IToken)Match(input,INV,FollowSets.FollowSet92); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {INV24_tree = treeAdaptor.Create(INV24);
                            treeAdaptor.AddChild(root_0, INV24_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Operator = UnaryExpressionType.Inv; 
                        }
                    }
                    break;
                case 8 :
                    {
                        root_0 = treeAdaptor.Nil();
                        
                        NOT25=(IToken)Match(input,NOT,FollowSets.FollowSet93); if (state.failed) return retval; 
                        if ( state.backtracking == 0 ) 
                        {NOT25_tree = treeAdaptor.Create(NOT25);
                            treeAdaptor.AddChild(root_0, NOT25_tree);
                        }
                        if ( state.backtracking == 0 ) 
                        {
                           retval.Operator = UnaryExpressionType.Not; 
                        }
                    }
                    break;
            }
            retval.Stop = input.LT(-1);
            
            if (state.backtracking == 0)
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
            if (state.backtracking > 0) 
            {
                Memoize(input, 23, memoizeIndex); 
            }
        }
        
        return retval;
    }

    /// <summary>
    /// Parses a left-associative sequence of unary expressions joined by *, / or %. It folds them
    /// into nested BinaryExpression objects in MultiplicativeExpressionResult.Left. A single
    /// operand with no operator returns that operand unchanged.
    /// </summary>
    [GrammarRule("multiplicativeExpression")]
    private MultiplicativeExpressionResult ParseMultiplicativeExpression()
    {   
        MultiplicativeExpressionResult retval = new MultiplicativeExpressionResult(this);
        retval.Start = input.LT(1);
        int memoizeIndex = input.Index;
        
        object root_0 = null;
        
        IToken MUL29 = null;
        IToken DIV31 = null;
        IToken MOD33 = null;
        AstParserRuleReturnScope<object, IToken> unaryExpression26 = null;
        AstParserRuleReturnScope<object, IToken> unaryExpression34 = null;
        
        object MUL29_tree = null;
        object DIV31_tree = null;
        object MOD33_tree = null;
        
        // Holds the operator of the current iteration. It is set by the match switch before each
        // use, and stays Unknown only when no operator has been seen yet (or while backtracking,
        // when it is never read).
        DallaRen.Expressions.BinaryExpressionType ztype = BinaryExpressionType.Unknown; 
          
        try 
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 24)) 
            {
                return retval;
            }

            root_0 = treeAdaptor.Nil();
            
            PushFollow(FollowSets.FollowSet94);
            unaryExpression26 = ParseUnaryExpression();
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, unaryExpression26.Tree);
            if ( state.backtracking == 0 ) 
            {
               retval.Left = ((PrefixScope)unaryExpression26).Inner;
            }

            // Each pass consumes one operator and one right operand. The loop ends as soon as the
            // next token is not MUL, DIV or MOD, leaving that token for the caller.
            while (true) 
            {
                int alt8 = 2;
                try 
                {
                    int LA8_0 = input.LA(1);

                    if (LA8_0 == DIV || LA8_0 == MOD || LA8_0 == MUL)
                    {
                        alt8 = 1;
                    }
                } 
                finally 
                {
                }

                // This check ends the loop, so the operator switch below always sees one of the
                // three tokens.
                if (alt8 != 1)
                {
                    break;
                }

                int alt7 = 3;
                try 
                {
                    switch ( input.LA(1) ) 
                    {
                    case MUL:
                        {
                        alt7 = 1;
                        }
                        break;
                    case DIV:
                        {
                        alt7 = 2;
                        }
                        break;
                    case MOD:
                        {
                        alt7 = 3;
                        }
                        break;
                        default:
                            if ( state.backtracking > 0 ) {state.failed = true; return retval;}
                            NoViableAltException nvae_d7s0 =
                                new NoViableAltException("", 30, 0, input, 1);
                        
                            throw nvae_d7s0;
                    }
                } 
                finally 
                {
                }
                
                switch (alt7) 
                {
                    case 1 :
                        {
                            MUL29=(IToken)Match(input,MUL,FollowSets.FollowSet95); if (state.failed) return retval; 
                            if ( (state.backtracking==0) ) 
                            {MUL29_tree = treeAdaptor.Create(MUL29);
                                treeAdaptor.AddChild(root_0, MUL29_tree);
                            }
                            if ( state.backtracking == 0 ) 
                            {
                               ztype = BinaryExpressionType.Times; 
                            }
                        }
                        break;
                    case 2 :
                        {
                            DIV31=(IToken)Match(input,DIV,FollowSets.FollowSet96); if (state.failed) return retval; 
                            if ( (state.backtracking==0) ) 
                            {DIV31_tree = treeAdaptor.Create(DIV31);
                                treeAdaptor.AddChild(root_0, DIV31_tree);
                            }
                            if ( state.backtracking == 0 ) 
                            {
                               ztype = BinaryExpressionType.Div; 
                            }
                        }
                        break;
                    case 3 :
                        {
                            MOD33=(IToken)Match(input,MOD,FollowSets.FollowSet97); if (state.failed) return retval; 
                            if ( (state.backtracking==0) ) 
                            {MOD33_tree = treeAdaptor.Create(MOD33);
                                treeAdaptor.AddChild(root_0, MOD33_tree);
                            }
                            if ( state.backtracking == 0 ) 
                            {
                               ztype = BinaryExpressionType.Modulo; 
                            }
                        }
                        break;
                }
                
                PushFollow(FollowSets.FollowSet98);
                unaryExpression34 = ParseUnaryExpression();
                PopFollow();
                if (state.failed) return retval;
                if (state.backtracking == 0) treeAdaptor.AddChild(root_0, unaryExpression34.Tree);
                if ( state.backtracking == 0 ) 
                {
                   // Folding into Left gives left associativity. For `a / b * c`, the first pass
                   // gives Div(a, b) and the second gives Times(Div(a, b), c).
                   retval.Left = new BinaryExpression(ztype, retval.Left, ((PrefixScope)unaryExpression34).Inner); 
                }
            }

            retval.Stop = input.LT(-1);
            
            if (state.backtracking == 0)
            {
                // The operator tokens were added with AddChild, not BecomeRoot. So this tree is a
                // flat list of operands and operators, and only Left holds the grouping.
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
            if (state.backtracking > 0) 
            {
                // Memo number 24 identifies this rule's results. It matches the AlreadyParsedRule
                // check at the start of the method.
                Memoize(input, 24, memoizeIndex); 
            }
        }
        
        return retval;
    }
}
