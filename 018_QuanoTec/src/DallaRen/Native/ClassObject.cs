/*
 * Runtime instance of a script-declared class. Construct builds it from the class declaration
 * reached through the class constructor, which must be set by the two-argument constructor before
 * Construct is called. It evaluates the base type as a new-expression and keeps that object as a
 * fallback, binds type arguments as properties, creates field values and auto-property slots, and
 * then runs the constructor whose arity matches the arguments through the ExecutionVisitor.
 * GetDescriptor searches this object's own properties first and asks the fallback object only on a
 * miss, so base-type members appear inherited.
 */
using System;
using DallaRen.Expressions;
using Binding;

namespace DallaRen.Native
{
    public class ClassObject : JsObject
    {
        /// <summary>
        /// Set on both successful exits of Construct; it stays false when the constructor lookup
        /// throws.
        /// </summary>
        internal bool isInitialized;

        /// <summary>
        /// Instance of the declared base type; it stays null for classes without a base type name.
        /// </summary>
        private JsObject fallbackObject;
        private ClassConstructor classConstructor;

        internal ClassObject(JsObject c)
            : base(c)
        {

        }

        internal ClassConstructor GetClassConstructor()
        {
            return this.classConstructor;
        }

        internal void SetClassConstructor(ClassConstructor value)
        {
            this.classConstructor = value;
        }

        internal ClassObject(ClassConstructor c, JsObject e)
            : this(e)
        {
            this.SetClassConstructor(c);
        }

        internal MemberDeclaration GetClassDefinition()
        {
            return GetClassConstructor().Declaration;
        }

        internal JsObject GetFallbackObject()
        {
            return fallbackObject;
        }

        internal void SetFallbackObject(JsObject value)
        {
            fallbackObject = value;
        }

        /// <summary>
        /// Steps run in a set order: base object, then type-argument bindings, then fields and
        /// auto-property slots, then the matching constructor, so the constructor body can see
        /// everything before it. After running a constructor it sets isInitialized and returns
        /// early.
        /// </summary>
        internal virtual JsObject Construct(JsInstance[] args, MemType[] genericArgs, IZmScriptVisitor v)
        {
            SetMemTypes(genericArgs);
            if (GetClassDefinition() != null)
            {
                if (GetClassDefinition().GetMemType() != null && !string.IsNullOrEmpty(GetClassDefinition().GetMemType().TypeName))
                {
                    // The base object is made by evaluating an ordinary new-expression on the base
                    // type name with its generic arguments. If v.Result is not a JsObject, the
                    // fallback becomes null, while the property under the ajca key still holds the
                    // raw result.
                    NewExpression expr = new NewExpression(new Identifier(GetClassDefinition().GetMemType().TypeName));
                    expr.Generics = GetClassDefinition().GetMemType().GenericArguments;
                    expr.Accept(v as Storage.IStatementVisitor);
                    this.SetFallbackObject(v.Result as JsObject);
                    this.AddProperty(Core2.ResourceKeys.ajca(), v.Result);
                }
                if (GetClassDefinition().GetTypeParameters() != null && GetClassDefinition().GetTypeParameters().TypeParameterList != null)
                {
                    // If no generic arguments are given, or their count differs from the declared
                    // type parameters, nothing is bound and no error is raised. For example, a
                    // class with two type parameters constructed with one argument gets neither
                    // bound.
                    if (genericArgs != null && genericArgs.Length == GetClassDefinition().GetTypeParameters().TypeParameterList.Count)
                    {
                        int i = 0;
                        foreach (TypeParameter p in GetClassDefinition().GetTypeParameters().TypeParameterList)
                        {
                            // Arguments bind by position: each TypeName is resolved as an identifier
                            // and stored under the matching parameter name.
                            Identifier id = new Identifier(genericArgs[i].TypeName);
                            (v as Storage.IStatementVisitor).Visit(id);
                            this.AddProperty(p.Name, v.Result);
                            i++;
                        }
                    }
                }
                foreach (ScopedStatement note in GetClassDefinition().ClassBody.Items)
                {
                    if (note.GetContext().Field != null)
                    {
                        FieldDecl f = note.GetContext().Field;
                        foreach (VariableDeclarationStatement decl in f.Variables)
                        {
                            // Field declarations are executed only when the visitor is an
                            // ExecutionVisitor; with any other visitor they are skipped.
                            ExecutionVisitor vis = v as ExecutionVisitor;
                            if (vis != null)
                            {
                                vis.ExecuteFieldDecl(decl, f, this);
                            }
                        }
                    }
                    else if (note.GetContext().Property != null)
                    {
                        // Properties only receive a backing slot here; methods and other members
                        // are not touched by this loop.
                        this.this_process(note.GetContext().Property);
                    }
                }
                FunctionDeclarationStatement ctor = this.getConstructor(args, genericArgs);
                if (ctor != null)
                {
                    JsInstance f;
                    // The constructor is looked up by name as a property of this instance, so it
                    // must already exist as a member function. If it is missing, is not a
                    // JsFunction, or the visitor is not an ExecutionVisitor, the exception below
                    // is thrown.
                    if (this.TryGetValue(ctor.Name, out f))
                    {
                        JsFunction fun = f as JsFunction;
                        ExecutionVisitor vis = v as ExecutionVisitor;
                        if (vis != null && fun != null)
                        {
                            vis.ExecuteFunction(fun, this, args, genericArgs);
                            this.isInitialized = true;
                            return this;
                        }
                    }
                    throw new Exception(Core2.ResourceKeys.brci());
                }
            }
            // Reached when there is no definition or no constructor matches the argument count.
            // For example, two arguments with only a one-parameter constructor construct the
            // object without running any constructor and without raising an error.
            this.isInitialized = true;
            return this;

        }

        /// <summary>
        /// Picks the first declaration with IsConstructor set whose parameter count equals the argument
        /// count. Overloads are told apart by arity only, and a null args matches only zero
        /// parameters.
        /// </summary>
        FunctionDeclarationStatement getConstructor(JsInstance[] args, MemType[] genericArgs)
        {
            foreach (ScopedStatement note in GetClassDefinition().ClassBody.Items)
            {
                if (note.GetContext().Method != null)
                {
                    FunctionDeclarationStatement methodDecl = note.GetContext().Method.GetFunction();
                    if (note.GetContext().Method.GetFunction().IsConstructor)
                    {
                        // An empty array matches zero parameters just as null does, and
                        // genericArgs is never consulted.
                        if ((args == null && methodDecl.Parameters.Count == 0 || args != null && methodDecl.Parameters.Count == args.Length))
                        {
                            return methodDecl;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A getter or setter without a body marks an auto-property, which gets a backing slot
        /// named by the ajsf prefix plus the property name and initialized to undefined. An
        /// existing own slot keeps its value.
        /// </summary>
        void this_process(PropertyDeclarationExpression expr)
        {
            if ((expr.Getter != null && expr.Getter.Statement == null) || (expr.Setter != null && expr.Setter.Statement == null))
            {
                string bt = string.Concat(Core2.ResourceKeys.ajsf(), expr.Name);
                if (!IsOwnProperty(bt))
                {
                    this.AddProperty(bt, JsUndefined.Instance);
                }
            }
        }

        /// <summary>
        /// Members of this class are found first through the base lookup, so they shadow base-type
        /// members of the same name.
        /// </summary>
        internal override Descriptor GetDescriptor(string name)
        {
            Descriptor desc = base.GetDescriptor(name);
            if (GetFallbackObject() != null)
            {
                if (desc == null)
                {
                    desc = GetFallbackObject().GetDescriptor(name);
                }
            }
            return desc;
        }
    }
}
