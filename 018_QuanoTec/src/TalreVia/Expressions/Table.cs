/*
 * Table reference node that, while the tree is built, either keeps a subquery as a child or takes
 * a table name and an alias node from the children it is given. It then writes them through the
 * visitor's Table call. The field _alias holds the table name returned by GetTableName, while
 * _aliasObj holds the alias node.
 */
using Antlr.Runtime;
using App.Literals;
using Nodes;
using System;
using System.Text;

namespace TalreVia.Expressions
{
    public class Table : Expression
    {
        string _alias = null;
        AliasNameNode _aliasObj = null;


        internal Table(IToken token)
            : base(token)
        {
            // The token text is replaced with Lang.KeyWords.Table, whatever the token carried.
            Token.Text = Lang.KeyWords.Table;
        }

        public override Expression DupNode()
        {
            // The copy is built from the Token only, so its name and alias start null until
            // children are added again.
            return new Table(Token);
        }

        private void SetObj(Expression t)
        {
            // A column-name node sets the table name and an identifier node sets the alias.
            // Anything else is ignored, and a later match overwrites an earlier one.
            if (ColumnNameNode.IsColumnNameToken(t))
            {
                _alias = (t as ColumnNameNode).NameText();
                return;
            }
            if (AliasNameNode.IsIdentifierToken(t))
            {
                _aliasObj = t as AliasNameNode;
            }
        }

        public override void AddChild(Expression t)
        {
            // A null expression, or one with no child list, is dropped entirely.
            if (t == null || t._children == null)
            {
                return;
            }
            // A select, either as t itself or as any direct child of t, makes the whole of t a
            // subquery child.
            bool subQuery = SelectStatement.IsSelect(t);
            if (!subQuery)
            {
                foreach (Expression e in t._children)
                {
                    if (SelectStatement.IsSelect(e))
                    {
                        subQuery = true;
                        break;
                    }
                }
            }
            if (subQuery)
            {
                InternalAddChild(t);
                return;
            }

            // Otherwise nothing is added as a child; t and each of its direct children are only
            // scanned for a name and an alias.
            SetObj(t);
            if (t._children != null && t._children.Count > 0)
            {
                for (int i = 0; i < t._children.Count; i++)
                {
                    SetObj(t._children[i]);
                }
            }
        }

        internal bool FirstChildIsAlias
        {
            get
            {
                // True when the first child is a select or a subquery token, which is the child
                // VisitSql writes after the table name.
                return _children != null && _children.Count > 0
                    && (SelectStatement.IsSelect(_children[0]) || SubqueryStatement.IsSubqueryToken(_children[0]));
            }
        }

        internal static bool IsTableNode(Expression token)
        {
            if (token == null || token.IsNil)
            {
                return false;
            }
            return token.Token.Type == 108;
        }



        internal bool HasTableName
        {
            get
            {
                return !string.IsNullOrEmpty(_alias);
            }
        }

        internal string GetTableName()
        {
            return _alias;
        }

        internal bool HasAlias
        {
            get
            {
                return _aliasObj != null;
            }
        }

        internal string GetAlias()
        {
            if (!HasAlias)
            {
                return string.Empty;
            }
            return _aliasObj.AliasText();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // With table name t and alias a the result is "t a". The space is added only when the
            // alias text is not empty.
            if (!string.IsNullOrEmpty(_alias))
            {
                builder.Append(_alias);
            }
            if (_aliasObj != null)
            {
                if (!string.IsNullOrEmpty(_aliasObj.ToString()))
                {
                    builder.Append(Lang.KeyWords.Space);
                }

                builder.Append(_aliasObj.ToString());
            }
            return builder.ToString();
        }
        public override void VisitSql(ISqlVisitor visitor)
        {
            if (this.HasTableName)
            {
                // Written in order: the table name, the subquery child, then a space and the
                // alias, each only when present.
                visitor.Table(GetTableName());
            }
            if (FirstChildIsAlias)
            {
                _children[0].VisitSql(visitor);
            }

            if (HasAlias)
            {
                visitor.Space();
                _aliasObj.VisitSql(visitor);
            }
        }
    }
}
