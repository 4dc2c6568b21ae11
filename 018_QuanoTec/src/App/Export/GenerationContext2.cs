/*
 * Carries a lookup dictionary and two string lists for node dispatch, and routes each node by
 * runtime type to its handler. It passes itself to that handler, so every handler works on the
 * same shared collections. Nothing here creates the collections: they stay null until the internal
 * setters assign them.
 */
using System.Collections.Generic;
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using CodeGen.Pages;

namespace App.Export
{
    internal class GenerationContext2
    {
        private Dictionary<string, string> lookup;

        private List<string> lines;

        private List<string> extras;

        [System.Runtime.CompilerServices.SpecialName]
        public Dictionary<string, string> GetLookup() => lookup;

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLookup(Dictionary<string, string>  value) => lookup = value;

        [System.Runtime.CompilerServices.SpecialName]
        public List<string> GetLines() => lines;

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLines(List<string>  value) => lines = value;

        [System.Runtime.CompilerServices.SpecialName]
        public List<string> GetExtras() => extras;

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetExtras(List<string>  value) => extras = value;

        /// <summary>
        /// Checks ConditionGroup, then ValuePair, then CompositeNode. A node that matches none of
        /// them, or a null node, is ignored without error.
        /// </summary>
        internal void Dispatch(NodeBase node)
        {
            if (node is ActionModels.ConditionGroup)
            {
                ((ActionModels.ConditionGroup)node).Collect(this);
            }
            else if (node is ActionModels.ValuePair)
            {
                ((ActionModels.ValuePair)node).AddToDictionary(this);
            }
            else if (node is ActionModels.CompositeNode)
            {
                ((ActionModels.CompositeNode)node).Emit(this);
            }
        }
    }
}
