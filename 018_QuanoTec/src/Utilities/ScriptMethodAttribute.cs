/*
 * Marker attribute that carries no data and is valid on methods only.
 */
using System;

namespace Utilities;

[AttributeUsage(AttributeTargets.Method)]
internal class ScriptMethodAttribute : Attribute
{
}
