/*
 * Pairs a block body with the member statement it belongs to; both start null and must be filled
 * through their setters before anything reads them.
 */
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace Binding
{
	internal class ScopedStatement : Statement
	{
		private BlockStatement body;

		private ActionRoutes.MemberStatement context;

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			visitor.Visit(this);
		}

		internal BlockStatement GetBody()
		{
			return this.body;
		}

		internal void SetBody(BlockStatement value)
		{
			this.body = value;
		}

		internal ActionRoutes.MemberStatement GetContext()
		{
			return this.context;
		}

		internal void SetContext(ActionRoutes.MemberStatement value)
		{
			this.context = value;
		}

		public ScopedStatement()
		{
		}
	}
}
