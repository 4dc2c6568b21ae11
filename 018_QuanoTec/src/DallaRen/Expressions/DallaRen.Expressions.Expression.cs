/*
 * Abstract, serializable Statement subclass that adds no members of its own.
 */
using System;

namespace DallaRen.Expressions;

[Serializable]
public abstract class Expression : Statement
{
}
