/*
 * An ANTLR ITreeAdaptor that makes the parser build this program's Expression subclasses: Create
 * looks up the token type in a static table of IExpressionBuilder factories and falls back to
 * SeparatedKeyword. The other Create overloads copy or make a token first and then go through the
 * same lookup. BecomeRoot, AddChild and DupTree build and copy trees through the nodes' own
 * AddChild, so nodes that fold children, such as Column, CombinedKeywords and AliasNameNode, fold
 * them here too. Parent and index access, child replacement and text or type changes are
 * unsupported and throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Core2;
using Nodes;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Utilities;
using Binding;
using TalreVia;
using TalreVia.Expressions;

namespace Utilities
{
    internal class SqlTreeAdaptor : ITreeAdaptor
    {
        /// <summary>
        /// Keyed by token type; filled once by the static constructor and only read by Create
        /// afterwards.
        /// </summary>
        private static IDictionary<int, IExpressionBuilder> builders;

        internal int Start;

        internal int Stop;

        protected IToken CurrentToken;

        static SqlTreeAdaptor()
        {
            // Dictionary.Add throws on a duplicate key, so registering a token type twice makes
            // type initialisation fail; each type maps to exactly one factory, and the eleven
            // TokenDispatchFactory keys match its switch cases.
            SqlTreeAdaptor.builders = new Dictionary<int, IExpressionBuilder>();
            SqlTreeAdaptor.builders.Add(112, new IdentifierFactory());
            SqlTreeAdaptor.builders.Add(102, new ParameterFactory());
            SqlTreeAdaptor.builders.Add(101, new OperatorFactory());
            SqlTreeAdaptor.builders.Add(41, new FromClauseFactory());
            SqlTreeAdaptor.builders.Add(121, new SubqueryFactory());
            SqlTreeAdaptor.builders.Add(46, new KeywordsFactory());
            SqlTreeAdaptor.builders.Add(49, new OrderByFactory());
            SqlTreeAdaptor.builders.Add(88, new ValueFactory());
            SqlTreeAdaptor.builders.Add(89, new AliasFactory());
            SqlTreeAdaptor.builders.Add(9, new AliasNameFactory());
            SqlTreeAdaptor.builders.Add(108, new TableFactory());
            SqlTreeAdaptor.builders.Add(60, new JoinTableFactory());
            SqlTreeAdaptor.builders.Add(24, new ColumnFactory());
            SqlTreeAdaptor.builders.Add(47, new GroupColumnFactory());
            SqlTreeAdaptor.builders.Add(91, new NameNodeFactory());
            SqlTreeAdaptor.builders.Add(92, new WhereFactory());
            SqlTreeAdaptor.builders.Add(50, new JoinFactory());
            SqlTreeAdaptor.builders.Add(10, new ExpressionNodeFactory());
            SqlTreeAdaptor.builders.Add(38, new SelectItemFactory());
            SqlTreeAdaptor.builders.Add(84, new SelectFactory());
            SqlTreeAdaptor.builders.Add(5, new BinaryNodeFactory());
            SqlTreeAdaptor.builders.Add(85, new FunctionFactory());
            SqlTreeAdaptor.builders.Add(76, new ConditionFactory());
            SqlTreeAdaptor.builders.Add(45, new ParenthesizedFactory());
            SqlTreeAdaptor.builders.Add(32, new LiteralFactory());
            SqlTreeAdaptor.builders.Add(109, new DefaultNodeFactory());
            SqlTreeAdaptor.builders.Add(115, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(18, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(17, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(70, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(69, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(100, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(8, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(22, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(62, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(61, new TokenDispatchFactory());
            SqlTreeAdaptor.builders.Add(94, new TokenDispatchFactory());
        }

        internal SqlTreeAdaptor()
        {
        }

        internal SqlTreeAdaptor(IToken token)
        {
        }

        /// <summary>
        /// A null parent silently drops the child; the child must be an ITree or the cast throws.
        /// </summary>
        public virtual void AddChild(object t, object child)
        {
            if (t != null)
            {
                ((ITree)t).AddChild((ITree)child);
            }
        }

        public virtual object BecomeRoot(IToken newRoot, object oldRoot)
        {
            // Turns the token into a node through Create first, so the new root gets the same
            // type-based node class.
            return this.BecomeRoot(this.Create(newRoot), oldRoot);
        }

        /// <summary>
        /// A null oldRoot returns newRoot unchanged. A nil new root with one child is replaced by
        /// that child, which then receives oldRoot; for example nil[X] with oldRoot Y returns X
        /// with Y appended. A nil root with two or more children throws SystemException.
        /// </summary>
        public virtual object BecomeRoot(object newRoot, object oldRoot)
        {
            if (oldRoot == null)
            {
                return newRoot;
            }
            ITree newRootTree = (ITree)newRoot;
            ITree oldRootTree = (ITree)oldRoot;
            if (newRootTree.IsNil)
            {
                if (newRootTree.ChildCount > 1)
                {
                    throw new SystemException(ResourceKeys.aixc());
                }
                newRootTree = newRootTree.GetChild(0);
            }
            // If unwrapping yields null, the original newRoot is returned and oldRoot is not
            // attached.
            if (newRootTree == null)
            {
                return newRoot;
            }
            newRootTree.AddChild(oldRootTree);
            return newRootTree;
        }

        public virtual object Create(IToken payload)
        {
            IExpressionBuilder builder = null;
            Expression expression = null;
            // A null token gives a plain Expression with no token; CreateNil and Nil rely on this.
            if (payload == null)
            {
                return new TalreVia.Expression(payload);
            }
            if (SqlTreeAdaptor.builders.TryGetValue(payload.Type, out builder))
            {
                expression = builder.BuildExpression(payload);
            }
            // Types without a factory, or a factory returning null, fall back to SeparatedKeyword;
            // none of the factories in this program returns null.
            if (expression == null)
            {
                return new CodeGen.Pages.SeparatedKeyword(payload);
            }
            return expression;
        }

        public virtual object Create(int tokenType, IToken fromToken)
        {
            // Works on a copy so the parser's original token keeps its type; the node class is
            // then chosen by the new tokenType.
            fromToken = this.CopyToken(fromToken);
            fromToken.Type = tokenType;
            return (ITree)this.Create(fromToken);
        }

        public virtual object Create(int tokenType, string text)
        {
            IToken token = this.CreateToken(tokenType, text);
            return (ITree)this.Create(token);
        }

        public virtual object Create(int tokenType, IToken fromToken, string text)
        {
            // Same as the two-argument form, with the copy's text replaced as well.
            fromToken = this.CopyToken(fromToken);
            fromToken.Type = tokenType;
            fromToken.Text = text;
            return (ITree)this.Create(fromToken);
        }

        public virtual IToken CopyToken(IToken token)
        {
            return new Antlr.Runtime.CommonToken(token);
        }

        public virtual IToken CreateToken(int tokenType, string text)
        {
            return new Antlr.Runtime.CommonToken(tokenType, text);
        }

        public virtual object DupNode(object treeNode)
        {
            // Delegates to the node's own DupNode, so each subclass decides what state the copy
            // keeps.
            return ((ITree)treeNode).DupNode();
        }

        /// <summary>
        /// Copies each node with DupNode and re-adds the copied children recursively through
        /// AddChild, so folding overrides run again on the copy.
        /// </summary>
        public virtual object DupTree(object tree)
        {
            ITree source = (ITree)tree;
            ITree copy = source.DupNode();
            for (int i = 0; i < source.ChildCount; i++)
            {
                copy.AddChild((ITree)this.DupTree(source.GetChild(i)));
            }
            return copy;
        }

        public virtual object GetChild(object t, int i)
        {
            return ((ITree)t).GetChild(i);
        }

        public virtual int GetChildCount(object t)
        {
            return ((ITree)t).ChildCount;
        }

        public virtual object CreateNil()
        {
            return this.Create(null);
        }

        public virtual string NodeText(object node)
        {
            return ((ITree)node).Text;
        }

        public virtual int NodeType(object node)
        {
            // Null or non-ITree values report type 0 instead of throwing.
            if (node == null || !(node is ITree))
            {
                return 0;
            }
            return (node as ITree).Type;
        }

        public virtual IToken GetToken(object treeNode)
        {
            // Only Expression nodes give a token here; other nodes, such as the error node from
            // ErrorNode, give null.
            if (!(treeNode is Expression))
            {
                return null;
            }
            return (treeNode as Expression).Token;
        }

        public virtual int GetTokenStartIndex(object t)
        {
            return ((ITree)t).TokenStartIndex;
        }

        public virtual int GetTokenStopIndex(object t)
        {
            return ((ITree)t).TokenStopIndex;
        }

        public int GetUniqueID(object node)
        {
            // Uses the runtime identity hash, so overridden GetHashCode methods do not affect the
            // result.
            return RuntimeHelpers.GetHashCode(node);
        }

        public virtual bool IsNil(object tree)
        {
            return ((ITree)tree).IsNil;
        }

        public virtual object RulePostProcessing(object root)
        {
            // Returns the tree unchanged; no rewriting happens after a rule.
            return root;
        }

        public virtual void SetNodeText(object node, string text)
        {
            // Node text and type cannot be changed through the adaptor; both setters throw.
            throw new System.NotSupportedException(ResourceKeys.aixd());
        }

        public virtual void SetNodeType(object node, int type)
        {
            throw new System.NotSupportedException(ResourceKeys.aixd());
        }

        public virtual void SetTokenBoundaries(object t, IToken startToken, IToken stopToken)
        {
            // A null tree is ignored, and a missing start or stop token sets that index to 0.
            if (t == null)
            {
                return;
            }
            int startIndex = 0;
            int stopIndex = 0;
            if (startToken != null)
            {
                startIndex = startToken.TokenIndex;
            }
            if (stopToken != null)
            {
                stopIndex = stopToken.TokenIndex;
            }
            ((ITree)t).TokenStartIndex = startIndex;
            ((ITree)t).TokenStopIndex = stopIndex;
        }

        public object Create(IToken fromToken, string text)
        {
            throw new NotSupportedException();
        }

        public object DeleteChild(object t, int i)
        {
            throw new NotSupportedException();
        }

        public object DupNode(int type, object treeNode)
        {
            throw new NotSupportedException();
        }

        public object DupNode(object treeNode, string text)
        {
            throw new NotSupportedException();
        }

        public object DupNode(int type, object treeNode, string text)
        {
            throw new NotSupportedException();
        }

        public object ErrorNode(ITokenStream input, IToken start, IToken stop, RecognitionException e)
        {
            // Returns an ANTLR CommonErrorNode rather than an Expression, so error nodes bypass
            // the factory table.
            return new Antlr.Runtime.Tree.CommonErrorNode(input, start, stop, e);
        }

        public int GetChildIndex(object t)
        {
            throw new NotSupportedException();
        }

        public object GetParent(object t)
        {
            throw new NotSupportedException();
        }

        public string GetText(object t)
        {
            throw new NotSupportedException();
        }

        public int GetType(object t)
        {
            throw new NotSupportedException();
        }

        public object Nil()
        {
            // Goes through CreateNil and therefore Create(null).
            return this.CreateNil();
        }

        public void ReplaceChildren(object parent, int startChildIndex, int stopChildIndex, object t)
        {
            throw new NotSupportedException();
        }

        public void SetChild(object t, int i, object child)
        {
            throw new NotSupportedException();
        }

        public void SetChildIndex(object t, int index)
        {
            throw new NotSupportedException();
        }

        public void SetParent(object t, object parent)
        {
            throw new NotSupportedException();
        }

        public void SetText(object t, string text)
        {
            throw new NotSupportedException();
        }

        public void SetType(object t, int type)
        {
            throw new NotSupportedException();
        }
    }
}
