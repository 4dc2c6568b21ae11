/*
 * Builds syntax-tree nodes and semantic objects for interface declarations, comma-separated type
 * lists and class bodies, inside a backtracking ANTLR 3 style recursive-descent parser. Each rule
 * method records its start token and consumes tokens through Match or nested rule calls. It adds
 * each piece to an AST built by treeAdaptor and, only when not backtracking, to a domain object
 * such as an InterfaceDeclaration, a List of MemType or a StatementList. ParseClassBody calls
 * ParseClassBodyDeclaration repeatedly, and that method picks among an empty semicolon, an
 * optionally static block and a member declaration. While speculating, rules signal failure
 * through state.failed instead of throwing, and they memoize their start position so a repeated
 * attempt can be skipped.
 */
using System.Collections.Generic;
using ActionRoutes;
using Antlr.Runtime;
using Binding;
using Core2;
using Utilities;
using DallaRen.Expressions;

public partial class ZmScriptParser
{
    /// <summary>
    /// Parses modifiers, the interface keyword, a name, optional type parameters, an optional
    /// single base type after a colon or extends, and then a braced body of fields and methods. It
    /// fills an InterfaceDeclaration that is handed back in retval.Declaration only after a
    /// non-speculative parse reaches the closing brace.
    /// </summary>
    [GrammarRule("normalInterfaceDeclaration")]
    private NormalInterfaceDeclarationReturn ParseNormalInterfaceDeclaration()
    {
        NormalInterfaceDeclarationReturn retval = new NormalInterfaceDeclarationReturn(this);
        retval.Start = input.LT(1);
        // The start index is saved for Memoize in the finally block, so it must be read before any
        // token is consumed.
        int startIndex = input.Index;
        object root = null;
        IToken token = null;
        AstParserRuleReturnScope<object, IToken> modifiers = null;
        AstParserRuleReturnScope<object, IToken> typeParameters = null;
        AstParserRuleReturnScope<object, IToken> baseType = null;
        AstParserRuleReturnScope<object, IToken> field = null;
        AstParserRuleReturnScope<object, IToken> method = null;
        // The declaration is created up front and filled piece by piece. During speculation it
        // stays unfilled and is not stored in retval.
        InterfaceDeclaration declaration = new InterfaceDeclaration();
        try
        {
            // During speculation, AlreadyParsedRule lets a rule that was already tried at this
            // input position return at once. It uses the same index 85 that the finally block
            // memoizes under.
            if (state.backtracking > 0 && AlreadyParsedRule(input, 85))
            {
                return retval;
            }

            // Nil creates the empty root that matched tokens and subtrees are added to.
            // RulePostProcessing later turns this root into the rule's tree.
            root = treeAdaptor.Nil();

            PushFollow(FollowSets.FollowSet404);
            modifiers = ParseModifiers();
            PopFollow();
            // A check like this follows each nested call: while backtracking, a mismatch sets
            // state.failed and the rule returns its partial retval instead of throwing.
            if (state.failed)
            {
                return retval;
            }
            // Domain objects and AST nodes are built only when not speculating, so a speculative
            // pass adds nothing to the tree or to the declaration.
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, modifiers.Tree);
                declaration.DeclarationModifiers = ((ModifiersReturn)modifiers).Modifiers;
            }

            token = (IToken)Match(input, INTERFACE, FollowSets.FollowSet405);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, treeAdaptor.Create(token));
            }

            token = (IToken)Match(input, Identifier, FollowSets.FollowSet406);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, treeAdaptor.Create(token));
                declaration.Name = token.Text;
            }

            // Type parameters are optional and are tried only when the next token is LT. A name
            // followed directly by a colon, extends or a brace skips this step.
            if (input.LA(1) == LT)
            {
                PushFollow(FollowSets.FollowSet407);
                typeParameters = ParseTypeParameters();
                PopFollow();
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    treeAdaptor.AddChild(root, typeParameters.Tree);
                    declaration.GenericParameters = ((TypeParametersResult)typeParameters).TypeParameters;
                }
            }

            int next = input.LA(1);
            // A base clause starts only on COLON or EXTENDS, and either token is consumed as a set
            // match. Exactly one type follows via ParseType, so this rule takes a single base
            // type.
            if (next == COLON || next == EXTENDS)
            {
                token = input.LT(1);
                if (input.LA(1) == COLON || input.LA(1) == EXTENDS)
                {
                    input.Consume();
                    if (state.backtracking == 0)
                    {
                        treeAdaptor.AddChild(root, treeAdaptor.Create(token));
                    }
                    // Clearing errorRecovery and failed after a successful set match follows the
                    // usual ANTLR set-matching sequence. Without it, an earlier recovery could
                    // suppress later error reports.
                    state.errorRecovery = false;
                    state.failed = false;
                }
                else
                {
                    if (state.backtracking > 0)
                    {
                        state.failed = true;
                        return retval;
                    }
                    throw new MismatchedSetException(null, input);
                }

                PushFollow(FollowSets.FollowSet409);
                baseType = ParseType();
                PopFollow();
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    treeAdaptor.AddChild(root, baseType.Tree);
                    declaration.BaseType = ((TypeResult)baseType).Type;
                }
            }

            token = (IToken)Match(input, LBRACE, FollowSets.FollowSet410);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, treeAdaptor.Create(token));
            }

            // Each pass decides whether the next member is a field (alt 1), a method (alt 2) or
            // neither (alt 3). On alt 3 the loop ends and a closing brace must follow.
            while (true)
            {
                int alt = 3;
                switch (input.LA(1))
                {
                    case 4:
                    case 14:
                    case 19:
                    case CHAR:
                    case 41:
                    case 51:
                    case 59:
                    case 61:
                    case INT:
                    case Identifier:
                    case LBRACK:
                    case 94:
                    case 108:
                    case 119:
                    case PRIVATE:
                    case PROTECTED:
                    case 131:
                    case 144:
                    case STATIC:
                    case 156:
                    case 163:
                    case VIRTUAL:
                    case VOLATILE:
                    case AtSign:
                    case T__191:
                        input.LA(2);
                        // For tokens that can begin either kind of member, speculative parsing
                        // makes the choice. Speculate(CompoundStatement) is tried first and
                        // selects a field; if it fails, Speculate(LiteralValue) selects a method;
                        // if both fail, alt stays 3. For example, a member starting with an
                        // Identifier goes through this check, while one starting with LT skips it.
                        if (Speculate(CompoundStatement))
                        {
                            alt = 1;
                        }
                        else if (Speculate(LiteralValue))
                        {
                            alt = 2;
                        }
                        break;
                    // These two cases choose a method directly, without speculation.
                    case LT:
                    case 173:
                        alt = 2;
                        break;
                }

                if (alt == 1)
                {
                    PushFollow(FollowSets.FollowSet411);
                    field = ParseInterfaceField();
                    PopFollow();
                    if (state.failed)
                    {
                        return retval;
                    }
                    if (state.backtracking == 0)
                    {
                        treeAdaptor.AddChild(root, field.Tree);
                        // The cast relies on ParseInterfaceField returning an InterfaceFieldRule.
                        // Its Field is appended in source order.
                        declaration.AddField(((InterfaceFieldRule)field).Field);
                    }
                }
                else if (alt == 2)
                {
                    PushFollow(FollowSets.FollowSet412);
                    method = ParseInterfaceMethod();
                    PopFollow();
                    if (state.failed)
                    {
                        return retval;
                    }
                    if (state.backtracking == 0)
                    {
                        treeAdaptor.AddChild(root, method.Tree);
                        declaration.AddMethod(((InterfaceMethodReturn)method).Method);
                    }
                }
                else
                {
                    break;
                }
            }

            token = (IToken)Match(input, RBRACE, FollowSets.FollowSet413);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, treeAdaptor.Create(token));
            }

            // LT(-1) is the last consumed token, which after a successful match is the closing
            // RBRACE.
            retval.Stop = input.LT(-1);
            if (state.backtracking == 0)
            {
                // RulePostProcessing finalizes the root built from Nil. SetTokenBoundaries records
                // on the tree the token span from the first modifier token to the closing brace.
                retval.Tree = treeAdaptor.RulePostProcessing(root);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }

            if (state.backtracking == 0)
            {
                // An empty interface body keeps its comments as a placeholder field.
                if (declaration.Fields.Count == 0 && declaration.Methods.Count == 0)
                {
                    FieldDecl commentField = new FieldDecl();
                    // AttachComments is given the closing brace as its anchor and fills
                    // commentField.Code. A field is added only when that text is non-empty, so an
                    // empty body without comments leaves both Fields and Methods empty. The text
                    // is moved into Comment, and Code is replaced by
                    // ResourceKeys.DescriptionText().
                    ParserErrorHelper.AttachComments(this, commentField, retval.Stop, true);
                    if (!string.IsNullOrEmpty(commentField.Code))
                    {
                        commentField.Comment = commentField.Code;
                        commentField.Code = ResourceKeys.DescriptionText();
                        commentField.DeclType = FieldDeclType.InterfaceField;
                        declaration.AddField(commentField);
                    }
                }
                // This is assigned only on the non-speculative path that reached the closing
                // brace. The catch block does not set it.
                retval.Declaration = declaration;
            }
        }
        catch (RecognitionException re)
        {
            // Outside speculation, a mismatch is reported and Recover skips input to
            // resynchronize. The rule's tree then becomes an error node spanning from the start
            // token to the last consumed token, and the caller still receives retval.
            ReportError(re);
            Recover(input, re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Memoizing only while backtracking records the outcome for this start index.
            // AlreadyParsedRule can then short-circuit a later speculative attempt at the same
            // position.
            if (state.backtracking > 0)
            {
                Memoize(input, 85, startIndex);
            }
        }
        return retval;
    }

    /// <summary>
    /// Parses one or more types separated by commas into retval.Types, in source order. For
    /// example, input A, B, C adds three MemType entries and builds three type subtrees with two
    /// comma nodes between them.
    /// </summary>
    [GrammarRule("typeList")]
    private TypeListResult ParseTypeList()
    {
        TypeListResult retval = new TypeListResult(this);
        retval.Start = input.LT(1);
        int startIndex = input.Index;
        object root = null;
        IToken comma = null;
        AstParserRuleReturnScope<object, IToken> firstType = null;
        AstParserRuleReturnScope<object, IToken> nextType = null;
        // The list is created before the memo check, so Types is already assigned on every return
        // path, including early returns and the catch path. While backtracking, nothing is added
        // to it.
        retval.Types = new List<MemType>();
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 86))
            {
                return retval;
            }

            root = treeAdaptor.Nil();

            PushFollow(FollowSets.FollowSet414);
            firstType = ParseType();
            PopFollow();
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, firstType.Tree);
                retval.Types.Add(((TypeResult)firstType).Type);
            }

            // The loop continues only while a comma comes next. A trailing comma makes the
            // following ParseType call fail on whatever token comes after it.
            while (input.LA(1) == COMMA)
            {
                comma = (IToken)Match(input, COMMA, FollowSets.FollowSet415);
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    treeAdaptor.AddChild(root, treeAdaptor.Create(comma));
                }

                PushFollow(FollowSets.FollowSet416);
                nextType = ParseType();
                PopFollow();
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    treeAdaptor.AddChild(root, nextType.Tree);
                    retval.Types.Add(((TypeResult)nextType).Type);
                }
            }

            retval.Stop = input.LT(-1);
            if (state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            ReportError(re);
            Recover(input, re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            if (state.backtracking > 0)
            {
                Memoize(input, 86, startIndex);
            }
        }
        return retval;
    }

    /// <summary>
    /// Parses a braced class body as a sequence of class body declarations. It collects each
    /// declaration's ScopedStatement in a StatementList, which is returned via retval.Body.
    /// </summary>
    [GrammarRule("classBody")]
    private ClassBodyResult ParseClassBody()
    {
        ClassBodyResult retval = new ClassBodyResult(this);
        retval.Start = input.LT(1);
        int startIndex = input.Index;
        object root = null;
        IToken token = null;
        AstParserRuleReturnScope<object, IToken> bodyDeclaration = null;
        StatementList statements = new StatementList();
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 87))
            {
                return retval;
            }

            root = treeAdaptor.Nil();

            token = (IToken)Match(input, LBRACE, FollowSets.FollowSet417);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, treeAdaptor.Create(token));
            }

            // The switch lists each token that can start a class body declaration. Any other token
            // ends the loop, after which RBRACE must match or the match fails and is handled like
            // any other mismatch.
            while (true)
            {
                bool more = false;
                switch (input.LA(1))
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
                    case LBRACE:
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
                        more = true;
                        break;
                }
                if (!more)
                {
                    break;
                }

                PushFollow(FollowSets.FollowSet418);
                bodyDeclaration = ParseClassBodyDeclaration();
                PopFollow();
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    treeAdaptor.AddChild(root, bodyDeclaration.Tree);
                    // Each declaration contributes exactly one statement, including a bare
                    // semicolon, whose ScopedStatement gets neither a body nor a context here.
                    statements.Statements.Add(((ClassBodyDeclarationReturn)bodyDeclaration).Statement);
                }
            }

            token = (IToken)Match(input, RBRACE, FollowSets.FollowSet419);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                treeAdaptor.AddChild(root, treeAdaptor.Create(token));
            }

            retval.Stop = input.LT(-1);
            if (state.backtracking == 0)
            {
                retval.Tree = treeAdaptor.RulePostProcessing(root);
                treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }

            if (state.backtracking == 0)
            {
                // An empty class body keeps its comments as a placeholder statement.
                if (statements.Statements.Count == 0)
                {
                    // Semicolons count as statements, so a body like { ; } has one entry and never
                    // gets this placeholder. Otherwise, comment text gathered at the closing brace
                    // is moved into Comment, Code becomes ResourceKeys.DescriptionText(), and a
                    // new MemberStatement context is set before the statement is added.
                    ScopedStatement commentStatement = new ScopedStatement();
                    ParserErrorHelper.AttachComments(this, commentStatement, retval.Stop, true);
                    if (!string.IsNullOrEmpty(commentStatement.Code))
                    {
                        commentStatement.Comment = commentStatement.Code;
                        commentStatement.Code = ResourceKeys.DescriptionText();
                        commentStatement.SetContext(new MemberStatement());
                        statements.Statements.Add(commentStatement);
                    }
                }
                retval.Body = statements;
            }
        }
        catch (RecognitionException re)
        {
            ReportError(re);
            Recover(input, re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            if (state.backtracking > 0)
            {
                Memoize(input, 87, startIndex);
            }
        }
        return retval;
    }

    /// <summary>
    /// Chooses by lookahead among three forms: a lone SEMIC (alt 1), a block optionally preceded by
    /// STATIC (alt 2), or a member declaration (alt 3). The result is wrapped in one
    /// ScopedStatement whose source location is set from the rule's token span.
    /// </summary>
    [GrammarRule("classBodyDeclaration")]
    private ClassBodyDeclarationReturn ParseClassBodyDeclaration()
    {
        ClassBodyDeclarationReturn retval = new ClassBodyDeclarationReturn(this);
        retval.Start = input.LT(1);
        int startIndex = input.Index;
        object root = null;
        IToken token = null;
        AstParserRuleReturnScope<object, IToken> block = null;
        AstParserRuleReturnScope<object, IToken> member = null;
        ScopedStatement statement = new ScopedStatement();
        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 88))
            {
                return retval;
            }

            int alt = 3;
            switch (input.LA(1))
            {
                case SEMIC:
                    alt = 1;
                    break;
                // STATIC alone does not settle the choice, so a second token of lookahead decides.
                // STATIC followed by LBRACE is a static block, while STATIC followed by a token
                // that can begin a member, including another STATIC, is a member declaration. For
                // example, static { picks alt 2 and static int picks alt 3.
                case STATIC:
                    switch (input.LA(2))
                    {
                        case LBRACE:
                            alt = 2;
                            break;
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
                        case 144:
                        case STATIC:
                        case 156:
                        case 163:
                        case VIRTUAL:
                        case 173:
                        case VOLATILE:
                        case AtSign:
                        case T__191:
                            alt = 3;
                            break;
                        // Any other token after STATIC fails. During speculation this sets
                        // state.failed; otherwise it throws a NoViableAltException, which the
                        // catch block reports and recovers from.
                        default:
                            if (state.backtracking > 0)
                            {
                                state.failed = true;
                                return retval;
                            }
                            throw new NoViableAltException(ResourceKeys.DescriptionText(), 122, 2, input, 2);
                    }
                    break;
                case LBRACE:
                    alt = 2;
                    break;
                // This list matches the member-starting tokens checked after STATIC; STATIC itself
                // is handled above.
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
                case 144:
                case 156:
                case 163:
                case VIRTUAL:
                case 173:
                case VOLATILE:
                case AtSign:
                case T__191:
                    alt = 3;
                    break;
                default:
                    if (state.backtracking > 0)
                    {
                        state.failed = true;
                        return retval;
                    }
                    throw new NoViableAltException(ResourceKeys.DescriptionText(), 122, 0, input, 1);
            }

            switch (alt)
            {
                case 1:
                    root = treeAdaptor.Nil();
                    token = (IToken)Match(input, SEMIC, FollowSets.FollowSet420);
                    if (state.failed)
                    {
                        return retval;
                    }
                    if (state.backtracking == 0)
                    {
                        treeAdaptor.AddChild(root, treeAdaptor.Create(token));
                    }
                    break;
                case 2:
                    root = treeAdaptor.Nil();
                    // STATIC is optional here because a plain LBRACE also selects this
                    // alternative, so it is matched only when present. Only the block is passed to
                    // the statement, so the ScopedStatement receives nothing about STATIC from
                    // this code.
                    if (input.LA(1) == STATIC)
                    {
                        token = (IToken)Match(input, STATIC, FollowSets.FollowSet421);
                        if (state.failed)
                        {
                            return retval;
                        }
                        if (state.backtracking == 0)
                        {
                            treeAdaptor.AddChild(root, treeAdaptor.Create(token));
                        }
                    }

                    PushFollow(FollowSets.FollowSet422);
                    block = ParseBlock();
                    PopFollow();
                    if (state.failed)
                    {
                        return retval;
                    }
                    if (state.backtracking == 0)
                    {
                        treeAdaptor.AddChild(root, block.Tree);
                        statement.SetBody(((BlockResult)block).Block);
                    }
                    break;
                case 3:
                    root = treeAdaptor.Nil();
                    PushFollow(FollowSets.FollowSet423);
                    member = ParseMemberDecl();
                    PopFollow();
                    if (state.failed)
                    {
                        return retval;
                    }
                    if (state.backtracking == 0)
                    {
                        treeAdaptor.AddChild(root, member.Tree);
                        // The cast relies on ParseMemberDecl returning a MemberDeclScope. Its
                        // Member becomes the statement's context rather than its body.
                        statement.SetContext(((MemberDeclScope)member).Member);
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
                // SetStatementLocation uses the same start and stop tokens as the tree boundaries.
                // The statement therefore spans everything this rule consumed, from its first
                // token through the SEMIC, the end of the block or the end of the member.
                SetStatementLocation(statement, retval.Start, retval.Stop);
                retval.Statement = statement;
            }
        }
        catch (RecognitionException re)
        {
            ReportError(re);
            Recover(input, re);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            if (state.backtracking > 0)
            {
                Memoize(input, 88, startIndex);
            }
        }
        return retval;
    }
}
