/*
 * A statement node whose visiting behaviour is supplied at run time: Accept passes the visitor to
 * the delegate stored with SetVisitHandler, instead of calling visitor.Visit itself.
 */
using System;
using DallaRen.Expressions;
using Antlr.Runtime;
using Newtonsoft.Json;
using DataAccess;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using Core2;
namespace Binding
{
	internal class HandlerStatement : Statement
	{
		private Action<Storage.IStatementVisitor> visitHandler;

		internal Action<Storage.IStatementVisitor> GetVisitHandler()
		{
			return this.visitHandler;
		}

		internal void SetVisitHandler(Action<Storage.IStatementVisitor> handler)
		{
			this.visitHandler = handler;
		}

		internal override void Accept(Storage.IStatementVisitor visitor)
		{
			// When no handler is set, Accept does nothing, so any visitor passes over this node
			// without effect.
			if (this.GetVisitHandler() != null)
			{
				this.GetVisitHandler().Invoke(visitor);
			}
		}

		public HandlerStatement()
		{
		}
	}
}
