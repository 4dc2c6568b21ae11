/*
 * Holds the state of one script binding. This covers a name and path, a dictionary of named
 * JsInstance values, a member array, a class constructor, and an executor delegate with a function
 * and scope. The constructor fills name and path from ResourceKeys and starts Members as an empty
 * array rather than null. Instances, Constructor, Executor, Function and Scope stay null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DallaRen.Native;
using Binding;
using Core2;


namespace Utilities
{
    internal class ScriptBinding
    {
        internal bool IsActive;
        private string name;
        internal string Name { get { return name; } set { name = value; } }
        private Dictionary<string, JsInstance> instances;
        public Dictionary<string, JsInstance> Instances { get { return instances; } set { instances = value; } }
        private string path;
        internal string Path { get { return path; } set { path = value; } }
        private JsInstance[] members;
        internal JsInstance[] Members { get { return members; } set { members = value; } }

        private SnippetClassConstructor constructor;
        internal SnippetClassConstructor Constructor { get { return constructor; } set { constructor = value; } }
        /// <summary>
        /// IsEnabled starts true while IsActive starts false; the two flags are set independently.
        /// </summary>
        internal bool IsEnabled = true;
        internal ScriptBinding()
        {
            this.Name = ResourceKeys.aiyj();
            this.Path = ResourceKeys.aiyk();
            this.Members = new JsInstance[] { };
        }


        /// <summary>
        /// The delegate takes a parser, an execution visitor, a dictionary object, a function and a
        /// ScriptBinding, the same types as Scope, Function and this binding.
        /// </summary>
        private Action<ScriptParser, DallaRen.ExecutionVisitor, JsDictionaryObject, JsFunction, ScriptBinding> executor;
        internal Action<ScriptParser, DallaRen.ExecutionVisitor, JsDictionaryObject, JsFunction, ScriptBinding> Executor { get { return executor; } set { executor = value; } }
        private JsFunction function;
        internal JsFunction Function { get { return function; } set { function = value; } }
        private JsDictionaryObject scope;
        internal JsDictionaryObject Scope { get { return scope; } set { scope = value; } }
    }
}
