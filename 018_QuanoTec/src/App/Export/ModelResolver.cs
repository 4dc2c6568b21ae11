/*
 * Creates shapes by name through FlowModelRegister and returns null when the created shape is not
 * a T.
 */
namespace App.Export;

using Nodes;
using QuanoTec.Flow;

internal class ModelResolver
{
    public bool resolved;

    internal T? ResolveModel<T>(string name, string scope) where T : CodeNode
    {
        return FlowModelRegister._CreateShape(name) as T;
    }
}
