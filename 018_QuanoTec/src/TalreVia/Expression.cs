using System.Collections;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;

namespace TalreVia
{
    /// <summary>
    /// SQL 语法树的节点：一个记号加子节点。VisitSql 把节点写回 SQL，VisitCompile 收集编译信息。
    /// </summary>
    public class Expression : IEnumerable<Expression>
    {
        protected IToken token;

        internal List<Expression> _children;

        public Expression()
        {
        }

        public Expression(IToken token)
        {
            this.token = token;
        }

        /// <summary>复制另一节点的记号（不复制子节点）</summary>
        public Expression(Expression node)
        {
            if (node != null)
            {
                this.token = node.token;
            }
        }

        public IToken Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>没有记号的节点只是子节点的容器</summary>
        public bool IsNil
        {
            get { return token == null; }
        }

        public int Type
        {
            get { return token == null ? 0 : token.Type; }
        }

        public string Text
        {
            get { return token == null ? null : token.Text; }
        }

        public int ChildCount
        {
            get { return _children == null ? 0 : _children.Count; }
        }

        public Expression GetChild(int index)
        {
            return _children == null || index >= _children.Count ? null : _children[index];
        }

        public virtual Expression DupNode()
        {
            return new Expression(this);
        }

        /// <summary>容器节点的子节点并入本节点，其余作为一个子节点</summary>
        public virtual void AddChild(Expression t)
        {
            if (t == null)
            {
                return;
            }
            if (t.IsNil)
            {
                if (t._children != null)
                {
                    foreach (var child in t._children)
                    {
                        InternalAddChild(child);
                    }
                }
                return;
            }
            InternalAddChild(t);
        }

        protected internal void InternalAddChild(Expression t)
        {
            if (_children == null)
            {
                _children = new List<Expression>();
            }
            _children.Add(t);
        }

        /// <summary>缺省：写出记号文本，再依次写出子节点</summary>
        public virtual void VisitSql(ISqlVisitor visitor)
        {
            if (!IsNil && !string.IsNullOrEmpty(Text))
            {
                visitor.Sql(Text);
            }
            if (_children != null)
            {
                foreach (var child in _children)
                {
                    child.VisitSql(visitor);
                }
            }
        }

        /// <summary>依次写出子节点；separate 为真时子节点之间写 delimiter</summary>
        protected internal void InternalVisitSql(ISqlVisitor visitor, bool separate, string delimiter)
        {
            if (_children == null)
            {
                return;
            }
            for (int i = 0; i < _children.Count; i++)
            {
                if (separate && i > 0 && delimiter != null)
                {
                    visitor.Sql(delimiter);
                }
                _children[i].VisitSql(visitor);
            }
        }

        /// <summary>缺省：依次编译子节点</summary>
        public virtual void VisitCompile(ICompileVisitor visitor)
        {
            if (_children != null)
            {
                foreach (var child in _children)
                {
                    child.VisitCompile(visitor);
                }
            }
        }

        /// <summary>枚举子节点</summary>
        public IEnumerator<Expression> GetEnumerator()
        {
            return (_children ?? new List<Expression>()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
