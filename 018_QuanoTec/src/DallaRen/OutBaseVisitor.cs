using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;
using AndroidWriting;
using Binding;
using Bindings;
using Constructors;
using Core2;
using DataAccess;
using Declarations;
using Storage;
using Utilities;
using DallaRen.Debugger;
using DallaRen.Expressions;
using DallaRen.Native;

namespace DallaRen
{
    /// <summary>
    /// Implements the output, statement and script visitor interfaces over one shared state: the
    /// scope stack, the writer stack, the Result slot and the pending break, continue and return
    /// values. Every visit reads and overwrites that state, so one instance walks one tree at a
    /// time; Visit(Program) and the block visitor reset the per-statement parts before each
    /// statement.
    /// </summary>
    public class OutBaseVisitor : CommonVisitor, IOutputVisitor, IStatementVisitor, IZmScriptVisitor
    {
        #region Fields

        /// <summary>
        /// Maps a class or interface name to the writer that holds its text. WriteSingleClass adds
        /// an entry only when the name is new, so a second declaration with the same name keeps the
        /// first writer. OutPutFile walks this map to produce one file, or one dictionary entry,
        /// per name.
        /// </summary>
        public Dictionary<string, OutPutWriter> ClassList = new Dictionary<string, OutPutWriter>();

        /// <summary>
        /// Checked after a function call, after a class pass, after each switch case body and after
        /// each top-level statement. Wherever it is found true it is cleared, or the surrounding
        /// loop ends, so an abort stops at most one level.
        /// </summary>
        protected bool exit;
        /// <summary>
        /// Pending break and continue: set by the statements, cleared by the loop or label that
        /// handles them.
        /// </summary>
        private BreakStatement breakStatement;
        /// <summary>
        /// Pending continue, cleared by ResetContinueIfPresent after a while body when its label
        /// matches the loop's label.
        /// </summary>
        private ContinueStatement continueStatement;
        /// <summary>
        /// Functions declared while visiting a class, written after its members.
        /// </summary>
        private List<FunctionDeclarationStatement> visitAddFunctionDeclarationList;
        /// <summary>
        /// Name of the identifier, class identifier or property visited last. It prefixes the
        /// undefined-identifier error text. A method call on a null or undefined Result throws
        /// NotAFunction only when this is empty. Visit(Program) resets it.
        /// </summary>
        private string bUpper = String.Empty;
        /// <summary>
        /// Keeps the last result and the object it came from together. SetResult fills both fields,
        /// while assigning the Result property clears the base object.
        /// </summary>
        private struct VisitorState
        {
            public JsDictionaryObject BaseObject;
            public JsInstance ResultValue;
        }
        private VisitorState state;
        /// <summary>
        /// Current depth of nested function calls and class passes. Both count against
        /// MaxRecursions on entry and decrement it in a finally block on exit.
        /// </summary>
        protected int recursionLevel;
        /// <summary>
        /// Value recorded by a return statement. Method calls and ExecuteFunctionAndReturnResult
        /// copy it into Result and reset it to undefined, so a later call doesn't see a stale
        /// value.
        /// </summary>
        protected JsInstance returnInstance;
        /// <summary>
        /// Scope chain with the innermost scope on top; CurrentScope peeks at it. Every push made
        /// during a visit is matched by ExitScope in a finally block.
        /// </summary>
        protected Stack<JsScope> Scopes = new Stack<JsScope>();
        /// <summary>
        /// Buffer for a name that didn't resolve. Property visits extend it with '.segment', so a
        /// dotted path such as a namespace and type name can be looked up as a CLR type in member
        /// and new expressions. Each statement in a block, and each program run, resets it to null.
        /// </summary>
        private StringBuilder nam;
        /// <summary>
        /// Looks up CLR types by full name; it is consulted only when AllowClr is true.
        /// </summary>
        protected internal ITypeResolver typeResolver;
        /// <summary>
        /// Output stack. Its bottom is the namespace writer pushed by InitWriter, and CurWriter is
        /// its top. Pushes and pops are paired within each visit so that text lands in the writer
        /// the caller expects.
        /// </summary>
        public Stack<OutPutWriter> Writers = new Stack<OutPutWriter>();
        /// <summary>
        /// When true, a struct whose name equals CodeSnippetContext's function name reuses that
        /// snippet constructor instead of getting a new one. CodeSnippetContext must then be set.
        /// </summary>
        public bool CodeSnippet;
        private SnippetClassConstructor customCodeSnippet;

        #endregion

        /// <summary>
        /// Raised by OnStep for each statement visited in debug mode that carries a source
        /// descriptor.
        /// </summary>
        public event EventHandler<DebugInformation> Step;

        /// <summary>
        /// Creates a new instance of the OutBaseVisitor class.
        /// </summary>
        public OutBaseVisitor(Options options)
        {
            // Builds a fresh global object from the options and uses it for both the global scope
            // and the current scope. InitWriter is virtual and is called here, so an override runs
            // before any derived constructor body. The namespace writer it pushes keeps the writer
            // stack non-empty from the start.
            visitAddFunctionDeclarationList = new List<FunctionDeclarationStatement>();
            continueStatement = null;
            breakStatement = null;
            typeResolver = CachedTypeResolver.GetInstance();

            // The global object receives this visitor. GlobalScope wraps it, and EnterScope pushes
            // that scope so CurrentScope is valid before any visit.
            Global = new JsGlobal(this, options);
            GlobalScope = new JsScope(Global as JsObject);
            // The depth check compares the value from before the increment, so with 500 the 502nd
            // nested function call or class pass throws MaximumRecursionExceeded.
            MaxRecursions = 500;
            EnterScope(GlobalScope);
            CallStack = new Stack<string>();
            InitWriter();
        }

        /// <summary>
        /// Creates a new instance of the OutBaseVisitor class.
        /// </summary>
        /// <param name="GlobalObject">The object to use as the Global object</param>
        /// <param name="Scope">The base scope to use.</param>
        public OutBaseVisitor(IGlobal GlobalObject, JsScope Scope)
        {
            // Uses a caller-supplied global object and scope. Both are required; a null for either
            // throws ArgumentNullException before any other state is built.
            visitAddFunctionDeclarationList = new List<FunctionDeclarationStatement>();
            continueStatement = null;
            breakStatement = null;
            if (GlobalObject == null)
                throw new ArgumentNullException(ResourceKeys.GlobalObjectParameterName());

            if (Scope == null)
                throw new ArgumentNullException(ResourceKeys.ScopeParameterName());
            typeResolver = CachedTypeResolver.GetInstance();
            Global = GlobalObject;
            // GlobalScope is the root of the given chain, while the given scope itself becomes
            // current. A nested scope can therefore be resumed with its outer scopes still
            // reachable.
            GlobalScope = Scope.GetRootScope();
            MaxRecursions = 500;
            EnterScope(Scope);
            CallStack = new Stack<string>();
            InitWriter();
        }


        #region Public Methods
        /// <summary>
        /// Target language read by the base class's language checks. The base reports Common, so
        /// none of the C#, Java or PHP branches run unless a subclass overrides it.
        /// </summary>
        public virtual LanguageType OutLanguage
        {
            get { return LanguageType.Common; }
        }

        /// <summary>
        /// Snippet constructor reused by Visit(CompilationUnit) when CodeSnippet is on and a
        /// struct's name matches its function name.
        /// </summary>
        public SnippetClassConstructor CodeSnippetContext { get { return customCodeSnippet; } set { customCodeSnippet = value; } }
        /// <summary>
        /// Assigns the specified (alreadyevaluated) MemberExpression to the specified value.
        /// </summary>
        /// <param name="left">The MemberExpression.Left</param>
        /// <param name="value">the already evaluated result value.</param>
        public void Assign(MemberExpression left, JsInstance value)
        {
            // assignments have to occur as a propertyexpression, arrayexpression or an arrayindexer
            Descriptor d = null;
            // Writes the target's text to CurWriter and ends with the type separator, so the
            // caller can append the value's text after it. The base object is the evaluated Member
            // when there is one, otherwise the current scope. An undefined value produces text but
            // is not stored.
            if (!(left.Target is IPropertyNode))
                throw new DallaRenException(ResourceKeys.AssignmentTargetError(), left.Target);
            // A null value means the right side named something that never resolved. This throws a
            // ReferenceError whose text starts with the last visited name held in bUpper.
            EnsureIdentifierIsDefined(value);

            // what do we assign to?
            JsDictionaryObject BaseScope;

            if (left.Member != null)
            {
                // Evaluates the object part; for a.b = 1 it visits a. The result must be a
                // dictionary object to receive the property, otherwise an assignment-base error is
                // thrown.
                left.Member.Accept(this);

                BaseScope = Result as JsDictionaryObject;
                if (BaseScope == null)
                    throw new DallaRenException(ResourceKeys.AssignmentBaseError(), left);
            }
            else
            {
                // Without a Member, the target is a bare name in the current scope. When the name
                // isn't defined there, it is looked up as a member of the class bound to this, the
                // same fallback that GetTypeInstance and the identifier visitors use.
                BaseScope = CurrentScope;
                var tempName = ((Identifier)left.Target).GetName();
                bool ishave = CurrentScope.TryGetDescriptor(tempName, out d);
                if (!ishave)
                {
                    Descriptor dt = null;
                    if (CurrentScope.TryGetDescriptor(ResourceKeys.ThisKeyword(), out dt))
                    {
                        ValueDescriptor accget = dt as ValueDescriptor;
                        if (accget != null)
                        {
                            JsInstance instance = accget.ReadValue(this.CurrentScope);
                            if (instance != null)
                            {
                                ClassConstructor csc = instance as ClassConstructor;
                                if (csc != null)
                                {
                                    JsInstance tempClass = null;
                                    if (csc.TryGetValue(tempName, out tempClass))
                                    {
                                        d = new ValueDescriptor(csc, tempName, tempClass);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // PropertyExpression targets are tested inside this Identifier check, so this branch
            // handles both named properties and plain names. Any other IPropertyNode is treated as
            // an indexer below.
            if (left.Target is Identifier)
            {
                if (left.Target is PropertyExpression)
                {
                    // Visiting the property writes its text and sets PropertyType. Because the
                    // assignment visitor set IsWrite, an accessor property comes back marked
                    // PropertySet.
                    var ct = ((PropertyExpression)left.Target).GetName();
                    ((PropertyExpression)left.Target).Accept(this);
                    // A setter target: no value is stored here. Only C# output writes the
                    // separator, since for Java and PHP WriteAssignPropertyRight places the value
                    // between WriteExtendsStart and WriteExtendsEnd instead.
                    if (((PropertyExpression)left.Target).PropertyType == PropertyTypeEnum.PropertySet)
                    {
                        if (this.OutLanguage == LanguageType.WinCSharp)
                        {
                            this.CurWriter.WriteTypeSeparator();
                        }
                    }
                    else
                    {
                        // Undefined values are not stored, so an assignment from something
                        // unresolved leaves the old value in place while still writing the target
                        // text.
                        if (value != null && value != JsUndefined.Instance)
                        {
                            BaseScope.SetProperty(ct, value);
                            // When the visited target carried a declared type, the stored value
                            // takes over that declared name and type, so later lookups of the
                            // property keep the declared type.
                            if (this.Result != null && this.Result.GetDeclaredType() != null && BaseScope.GetProperty(ct) != null)
                            {
                                BaseScope.GetProperty(ct).SetDeclaredName(this.Result.GetDeclaredName());
                                BaseScope.GetProperty(ct).SetDeclaredType(this.Result.GetDeclaredType());
                            }
                        }
                        this.CurWriter.WriteTypeSeparator();
                    }
                    this.Result = value;
                    return;
                }
                else
                {
                    // A plain name: its text goes through WriterVariableName so subclasses can
                    // decorate variable names, and then the value is stored under it in the base
                    // object.
                    String name = ((Identifier)left.Target).GetName();
                    this.WriterVariableName(name);
                    if (value != null && value != JsUndefined.Instance)
                    {
                        BaseScope.SetProperty(name, value);
                        if (this.Result != null && this.Result.GetDeclaredType() != null && BaseScope.GetProperty(name) != null)
                        {
                            BaseScope.GetProperty(name).SetDeclaredName(this.Result.GetDeclaredName());
                            BaseScope.GetProperty(name).SetDeclaredType(this.Result.GetDeclaredType());
                        }
                    }
                    this.CurWriter.WriteTypeSeparator();
                    this.Result = value;
                    return;
                }
            }

            ((left.Target as Indexer)).GetIndex().Accept(this);
            // Indexer target: its index was just evaluated into Result. Objects with a scope chain
            // handle the indexed write through that chain. All others store the value by key with
            // SetByValue, which skips undefined values.
            if (BaseScope is JsObject)
            {
                JsObject jscBaseScope = (BaseScope as JsObject);
                if (jscBaseScope.GetScopeChain() != null)
                {
                    jscBaseScope.GetScopeChain().SetIndexed(jscBaseScope, this.Result, value);
                    this.Result = value;
                    return;
                }
            }


            if (value != null && value != JsUndefined.Instance)
                BaseScope.SetByValue(this.Result, value);
            this.Result = value;
            return;
        }

        /// <summary>
        /// Determines whether x and y are equal.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>A boolean instance telling whether x equals y.</returns>
        public JsBoolean Compare(JsInstance x, JsInstance y)
        {
            // When both instances report IsEmpty, their native values are compared with Equals.
            if (x.IsEmpty() && y.IsEmpty())
            {
                return Global.BooleanClass.CreateInstance(x.NativeValue().Equals(y.NativeValue()));
            }

            // For the same type name: undefined and the null placeholder each equal themselves,
            // numbers compare numerically, booleans by their string text, objects by reference,
            // and any other type by native value.
            if (x.GetTypeName() == y.GetTypeName())
            {
                if (x == JsUndefined.Instance)
                    return Global.BooleanClass.GetTrueInstance();

                if (x == JsPlaceholderObject.Shared)
                    return Global.BooleanClass.GetTrueInstance();

                if (x.GetTypeName() == ResourceKeys.NumberClassName())
                {
                    if (x.ToNumber() != double.NaN)
                    {
                        if (y.ToNumber() == double.NaN)
                            return Global.BooleanClass.GetFalseInstance();

                        if (x.ToNumber() == y.ToNumber())
                            return Global.BooleanClass.GetTrueInstance();
                    }
                    return Global.BooleanClass.GetFalseInstance();
                }

                if (x.GetTypeName() == ResourceKeys.BooleanClassName())
                {
                    return Global.BooleanClass.CreateInstance(x.ToString() == y.ToString());
                }

                if (x.GetTypeName() == ResourceKeys.DateClassName())
                {
                    return Global.BooleanClass.CreateInstance(x.IsTruthy() == y.IsTruthy());
                }

                if (x.GetTypeName() == ResourceKeys.ObjectClassName())
                {
                    return Global.BooleanClass.CreateInstance(object.ReferenceEquals(x, y));
                }

                return Global.BooleanClass.CreateInstance(x.NativeValue().Equals(y.NativeValue()));
            }

            // For different types: null and undefined equal each other, a number and a boolean
            // compare as numbers (1 and true give true), and a date on either side makes both
            // compare as numbers.
            if (x == JsPlaceholderObject.Shared && y == JsUndefined.Instance)
                return Global.BooleanClass.GetTrueInstance();

            if (x == JsUndefined.Instance && y == JsPlaceholderObject.Shared)
                return Global.BooleanClass.GetTrueInstance();

            if (x.GetTypeName() == ResourceKeys.NumberClassName() && y.GetTypeName() == ResourceKeys.BooleanClassName())
            {
                return Global.BooleanClass.CreateInstance(x.ToNumber() == y.ToNumber());
            }

            if (x.GetTypeName() == ResourceKeys.BooleanClassName() && y.GetTypeName() == ResourceKeys.NumberClassName())
            {
                return Global.BooleanClass.CreateInstance(x.ToNumber() == y.ToNumber());
            }

            if (x.GetTypeName() == ResourceKeys.DateClassName() || y.GetTypeName() == ResourceKeys.DateClassName())
            {
                return Global.BooleanClass.CreateInstance(x.ToNumber() == y.ToNumber());
            }

            // compare objects
            if (y.GetTypeName() == ResourceKeys.ObjectClassName())
            {
                // An object against a boolean or a number is first reduced with ToPrimitive, and
                // the comparison restarts with that primitive. An object whose primitive is 3,
                // compared with the number 3, reaches the number branch.
                if (x.GetTypeName() == ResourceKeys.BooleanClassName() || x.GetTypeName() == ResourceKeys.NumberClassName())
                {
                    return Compare(x, y.ToPrimitive(Global));
                }
            }

            // compare objects
            if (x.GetTypeName() == ResourceKeys.ObjectClassName())
            {
                // Mirror of the previous case with the object on the left.
                if (y.GetTypeName() == ResourceKeys.BooleanClassName() || y.GetTypeName() == ResourceKeys.NumberClassName())
                {
                    return Compare(x.ToPrimitive(Global), y);
                }
            }

            // Any other pairing, such as a string against a number, is unequal.
            return Global.BooleanClass.GetFalseInstance();
        }

        /// <summary>
        /// Determines whether x is less than, equal to or greater than y.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="result">The result.</param>
        /// <returns>Whether x and y are comparable. Always true for numbers, only true for equal types.</returns>
        public bool CompareTo(JsInstance x, JsInstance y, out int result)
        {
            // result stays 0 on every path that returns false.
            result = 0;

            // Empty instances are comparable only when the first native value is IComparable and
            // both have the same CLR type. Two ints compare; an int against a long returns false.
            if (x.IsEmpty() && y.IsEmpty())
            {
                var cmp = (x.NativeValue() as IComparable);
                if (cmp == null || y.NativeValue() == null || cmp.GetType() != y.NativeValue().GetType())
                    return false;

                result = cmp.CompareTo(y.NativeValue());
                return true;
            }

            // Otherwise both sides are converted to numbers: 2 against 5 gives -1, 5 against 5
            // gives 0, and a NaN on either side returns false.
            double nx = x.ToNumber();
            double ny = y.ToNumber();

            if (double.IsNaN(nx) || double.IsNaN(ny))
                return false;

            if (nx < ny)
                result = -1;
            else if (nx == ny)
                result = 0;
            else
                result = 1;

            return true;
        }

        /// <summary>
        /// Starts a child writer that knows its parent and inherits the parent's indent level, then
        /// makes it current. The caller must pop it and, to keep its text, append it somewhere;
        /// until then the text is detached.
        /// </summary>
        public OutPutWriter CreateAndPushWriter(OutScopeType outScopeType)
        {
            var ret = CreateOutPutWriter(outScopeType);
            ret.SetParentWriter(this.CurWriter);
            ret.SetIndentLevel(CurWriter.GetIndentLevel());
            return PushWrite(ret);
        }
        /// <summary>
        /// Runs an action with all its output going to a fresh writer that is popped afterwards and
        /// never appended. The action's effects on scopes and Result still happen, but its text
        /// only reaches the caller through the returned writer.
        /// </summary>
        public OutPutWriter NoWriteExec(Action action)
        {
            var ret = CreateAndPushWriter(OutScopeType.None);
            action();
            PopWrite();
            return ret;
        }


        /// <summary>
        /// Creates the debug information.
        /// </summary>
        /// <param name="statement">The statement.</param>
        /// <returns></returns>
        public DebugInformation CreateDebugInformation(Statement statement)
        {
            // clone scope
            DebugInformation ret = new DebugInformation();
            // Copies every key of the current scope into a new object so the debug listener sees
            // the values at this statement. DebugMode is cleared during the copy and set to true
            // afterwards; the callers shown only call this when DebugMode is already true.
            ret.CurrentStatement = statement;
            ret.CallStack = CallStack;
            ret.Variables = new JsObject(JsPlaceholderObject.Shared);
            var debugInformation = ret;
            DebugMode = false;
            foreach (var i in CurrentScope.EnumerateKeys())
            {
                debugInformation.Variables.SetProperty(i, CurrentScope.GetProperty(i));
            }
            DebugMode = true;
            return ret;
        }

        /// <summary>
        /// Every writer is tagged with OutLanguage so its formatting helpers can follow the target
        /// language.
        /// </summary>
        private OutPutWriter CreateOutPutWriter(OutScopeType outScopeType)
        {
            return new OutPutWriter(outScopeType)
            {
                Language = OutLanguage
            };
        }

        /// <summary>
        /// Guards CLR access: throws SecurityException unless AllowClr is true.
        /// </summary>
        private void EnsureAccess()
        {
            if (!AllowClr)
            {
                throw new SecurityException(ResourceKeys.ClrAccessNotAllowed());
            }
        }

        /// <summary>
        /// Used after visits whose Result must exist; a null value means the name could not be
        /// resolved.
        /// </summary>
        public void EnsureIdentifierIsDefined(object value)
        {
            if (value == null)
                throw new DallaRen.Native.JsException(Global.ReferenceErrorClass.CreateError(bUpper + ResourceKeys.IdentifierNotDefined()));
        }

        /// <summary>
        /// Wraps an object in a new scope chained to the current one, as the with statement needs,
        /// so the object's members resolve first.
        /// </summary>
        protected void EnterScope(JsDictionaryObject scope)
        {
            Scopes.Push(new JsScope(CurrentScope, scope));
        }

        protected void EnterScope(JsScope scope)
        {
            Scopes.Push(scope);
        }

        public void ExecuteFunction(JsFunction function, JsDictionaryObject that, JsInstance[] parameters)
        {
            ExecuteFunction(function, that, parameters, null);
        }

        /// <summary>
        /// Runs a function in a new scope chained to the function's own scope, or to the global
        /// scope when it has none. Each named parameter is an alias for the matching argument slot,
        /// so writes to a parameter change the arguments array that MethodCall compares afterwards.
        /// Parameters without an argument are undefined: function(a, b, c) called with two
        /// arguments leaves c undefined.
        /// </summary>
        public void ExecuteFunction(JsFunction function, JsDictionaryObject that, JsInstance[] parameters, MemType[] genericParameters)
        {
            // A null function is skipped silently and leaves Result and the return slot as they
            // were.
            if (function == null)
                return;

            if (recursionLevel++ > MaxRecursions)
                throw new DallaRen.Native.JsException(Global.ErrorClass.CreateError(ResourceKeys.MaximumRecursionExceeded()));

            ArgumentsObject argument = new ArgumentsObject(Global, function, parameters);

            JsScope newScope = new JsScope(function.GetScope() ?? GlobalScope);
            for (int i = 0; i < function.GetParameterNames().Count; i++)
            {
                if (i < parameters.Length)
                    newScope.DefineOwnProperty(new AliasDescriptor(newScope, function.GetParameterNames()[i], argument.GetDescriptor(i.ToString()), argument));
                else
                    newScope.DefineOwnProperty(new ValueDescriptor(newScope, function.GetParameterNames()[i], JsUndefined.Instance));
            }

            // In strict mode the arguments object is visible in the new scope. Otherwise it is
            // attached to the arguments object itself under the same name.
            if (HasOption(Options.Strict))
            {
                newScope.AddProperty(JsScope.Arguments, argument);
            }
            else
            {
                argument.AddProperty(JsScope.Arguments, argument);
            }

            // Without an explicit receiver the global object serves as this, both in the scope and
            // as the receiver passed on to the function.
            if (that != null)
            {
                newScope.AddProperty(JsScope.This, that);
            }
            else
            {
                JsObject globalObject = Global as JsObject;
                that = globalObject;
                newScope.AddProperty(JsScope.This, globalObject);
            }

            // The scope is pushed before execution and popped in the finally block, so an
            // exception from the function still restores CurrentScope and the depth counter.
            EnterScope(newScope);
            try
            {
                function.ExecuteWithTypes(this, that, parameters, genericParameters);

                // exit is cleared here so that an abort stops only the innermost function.
                if (exit) exit = false; // abort at the next function level
            }
            finally
            {
                ExitScope();
                if (AllowClr)
                    CodeAccessPermission.RevertPermitOnly();
                recursionLevel--;
            }
        }

        /// <summary>
        /// For callers that want the value: moves the return slot into Result and resets the slot
        /// to undefined.
        /// </summary>
        public void ExecuteFunctionAndReturnResult(JsFunction function, JsDictionaryObject that, JsInstance[] parameters)
        {
            ExecuteFunction(function, that, parameters, null);
            Result = returnInstance;
            returnInstance = JsUndefined.Instance;
        }

        protected void ExitScope()
        {
            Scopes.Pop();
        }

        /// <summary>
        /// Resolves a name, usually a type's, to its instance: first through the scope chain, then
        /// as a member of the class bound to this. The null and undefined keywords override any
        /// lookup. A name found nowhere returns undefined and isn't buffered; a name found with a
        /// null value returns null and is appended to the unresolved-name buffer.
        /// </summary>
        public JsInstance GetTypeInstance(string propertyName)
        {
            JsInstance _instance = JsUndefined.Instance;
            Descriptor d = null;
            if (CurrentScope.TryGetDescriptor(propertyName, out d))
            {
                // Plain descriptors are read directly. Accessor descriptors here are expected to
                // be alias descriptors, such as parameters.
                if (d.IsAccessor() == false)
                {
                    _instance = d.ReadValue(CurrentScope);
                }
                else
                {
                    _instance = (d as AliasDescriptor).ReadValue(CurrentScope);
                }
                if (_instance != null)
                {
                    return _instance;
                }
            }
            else
            {
                Descriptor dt = null;
                if (CurrentScope.TryGetDescriptor(ResourceKeys.ThisKeyword(), out dt))
                {
                    ValueDescriptor accget = dt as ValueDescriptor;
                    if (accget != null)
                    {
                        JsInstance instance = accget.ReadValue(this.CurrentScope);
                        if (instance != null)
                        {
                            ClassConstructor csc = instance as ClassConstructor;
                            if (csc != null)
                            {
                                JsInstance tempClass = null;
                                if (csc.TryGetValue(propertyName, out tempClass))
                                {
                                    _instance = tempClass;
                                }
                            }
                        }
                    }
                }
            }
            if (propertyName == ResourceKeys.NullKeyword())
            {
                _instance = JsPlaceholderObject.Shared;
            }
            if (propertyName == ResourceKeys.UndefinedKeyword())
            {
                _instance = JsUndefined.Instance;
            }

            if (_instance == null)
            {
                if (nam == null)
                    nam = new StringBuilder();
                nam.Append(propertyName);
            }
            return _instance;
        }

        private bool HasOption(Options option)
        {
            return Global.HasOption(option);
        }

        /// <summary>
        /// The base output starts with one namespace-level writer at the bottom of the stack;
        /// overrides can push a different root.
        /// </summary>
        protected virtual void InitWriter()
        {
            OutPutWriter outputWriter = CreateOutPutWriter(OutScopeType.NameSpace);
            PushWrite(outputWriter);
        }



        /// <summary>
        /// True for undefined, for the null placeholder, and for an empty instance whose native
        /// value is null.
        /// </summary>
        public static bool IsNullOrUndefined(JsInstance o)
        {
            return o == JsUndefined.Instance || o == JsPlaceholderObject.Shared || (o.IsEmpty() && o.NativeValue() == null);
        }

        /// <summary>
        /// Writes a class only if its name is bound in the current scope, which
        /// Visit(CompilationUnit) arranges; an unbound name writes nothing.
        /// </summary>
        public virtual void NormalClassProcess(Expressions.CompilationUnit
            statement, TypeDeclaration typedecl, string Name)
        {
            JsInstance _JsInstance;
            if (CurrentScope.TryGetValue(Name, out _JsInstance))
            {
                ClassProcessForEach(_JsInstance, statement, typedecl, Name);
            }
        }
        /// <summary>
        /// Runs the class's declaration writer in a child scope where both the class name and this
        /// are bound to the constructor, so its members can refer to the class. Depth is counted
        /// the same way as for a function call and restored in the finally block.
        /// </summary>
        private void ClassProcessForEach(JsInstance constructor, Expressions.CompilationUnit statement, TypeDeclaration typedecl, string Name)
        {
            if (recursionLevel++ > MaxRecursions)
                throw new DallaRen.Native.JsException(Global.ErrorClass.CreateError(ResourceKeys.MaximumRecursionExceeded()));
            JsScope scope = new JsScope(CurrentScope);
            scope.AddProperty(Name, constructor);
            scope.AddProperty(JsScope.This, constructor);
            EnterScope(scope);
            try
            {
                JsConstructor obj = constructor as JsConstructor;
                if (obj != null)
                {
                    // Only JsConstructor instances write a declaration; any other bound value
                    // produces no text.
                    obj.WriteDeclaration(this);
                }


                if (exit) exit = false; // abort at the next myclass level
            }
            finally
            {
                ExitScope();
                if (AllowClr)
                    CodeAccessPermission.RevertPermitOnly();
                recursionLevel--;
            }
        }

        /// <summary>
        /// Rebuilds the type resolver after deserialization with a new instance rather than the
        /// shared one returned by GetInstance.
        /// </summary>
        public void OnDeserialization(Object sender)
        {
            // construct new typeresolver
            typeResolver = new CachedTypeResolver();
        }
        /// <summary>
        /// The event fires only when there is a listener and the statement carries source position
        /// data.
        /// </summary>
        public void OnStep(DebugInformation info)
        {
            if (Step != null && info.CurrentStatement != null && info.CurrentStatement.SourceDescriptor != null)
            {
                Step(this, info);
            }
        }


        /// <summary>
        /// Extension appended to each class name in OutPutFile; subclasses return their own
        /// language's extension.
        /// </summary>
        public virtual string FileExtension
        {
            get
            {
                return ResourceKeys.OutputFileExtension();
            }
        }

        /// <summary>
        /// With a null dictionary, writes each class in ClassList to disk under BasePath, one
        /// folder per package segment. With a dictionary, it only builds the text and adds it under
        /// the same computed path, without touching the disk. BasePath 'out', package 'a.b' and
        /// class 'Foo' give out/a/b/Foo followed by FileExtension.
        /// </summary>
        public virtual void OutPutFile(Dictionary<string, string> outPutCodeDic)
        {
            if (outPutCodeDic == null && !Directory.Exists(this.BasePath))
            {
                Directory.CreateDirectory(this.BasePath);
            }
            foreach (var i in this.ClassList.Keys)
            {
                // The package name is split on dots so each segment becomes one directory level.
                var split = this.ClassList[i].GetPackageName().Split('.');
                var path = this.BasePath;
                foreach (var k in split)
                {
                    path = Path.Combine(path, k);
                }
                if (outPutCodeDic == null && !Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = Path.Combine(path, i + FileExtension);
                if (outPutCodeDic == null)
                {
                    OutPutFile(ClassList[i], path);
                }
                else
                {
                    var stringBuilder = new StringBuilder();
                    WritePackageAndUsing(stringBuilder, this.ClassList[i]);
                    // Dictionary.Add throws ArgumentException if two classes produce the same path
                    // or the dictionary already holds it.
                    outPutCodeDic.Add(path, stringBuilder.ToString());
                }
            }
        }

        /// <summary>
        /// Overwrites the file. The UTF8Encoding constructor argument controls the byte order mark,
        /// so dynamic-language output gets one and other output does not.
        /// </summary>
        public virtual void OutPutFile(OutPutWriter outPutWriter, string path)
        {
            UTF8Encoding DefaultUTF8 = new UTF8Encoding(outPutWriter.IsDynamicLanguage());
            using (var fileWrite = new StreamWriter(path, false, DefaultUTF8))
            {
                var stringBuilder = new StringBuilder();
                WritePackageAndUsing(stringBuilder, outPutWriter);
                fileWrite.Write(stringBuilder);
                fileWrite.Flush();
                fileWrite.Close();
            }
        }
        /// <summary>
        /// File text is the using/import block followed by the class writer's text. Both parts are
        /// virtual so a language can change the layout.
        /// </summary>
        public virtual void WritePackageAndUsing(StringBuilder sw, OutPutWriter outPutWriter)
        {
            BuildUsingData(sw, outPutWriter);
            OutPutCore(sw, outPutWriter);
        }
        /// <summary>
        /// Each define value goes on its own line, in the key order of the defines map, followed by
        /// each raw import line.
        /// </summary>
        public virtual void BuildUsingData(StringBuilder sw, OutPutWriter outPutWriter)
        {
            var usingAll = new StringBuilder();
            foreach (var item in outPutWriter.defines.Keys)
            {
                var useValue = outPutWriter.defines[item];
                BuildUsingKeyValue(usingAll, item, useValue, outPutWriter);
            }
            if (outPutWriter.imports != null && outPutWriter.imports.Count > 0)
            {
                foreach (var item in outPutWriter.imports)
                {
                    usingAll.AppendLine(item);
                }
            }
            sw.Append(usingAll);
        }
        /// <summary>
        /// The base version ignores the key and the writer and emits the stored value as one line.
        /// </summary>
        public virtual void BuildUsingKeyValue(StringBuilder sb, string key, string useValue, OutPutWriter outPutWriter)
        {
            sb.AppendLine(useValue);
        }
        public virtual void OutPutCore(StringBuilder sw, OutPutWriter outPutWriter)
        {
            sw.Append(outPutWriter.ToString());
        }

        /// <summary>
        /// Pops the current child writer and appends its text to the writer that becomes current,
        /// completing a CreateAndPushWriter pair.
        /// </summary>
        private void PopCreateWriter()
        {
            OutPutWriter writer = PopWrite();
            CurWriter.AppendWriter(writer);
        }
        /// <summary>
        /// Stack.Pop throws InvalidOperationException on an empty stack; callers pair each pop with
        /// an earlier push.
        /// </summary>
        public OutPutWriter PopWrite()
        {
            return Writers.Pop();
        }

        protected OutPutWriter PushWrite(OutPutWriter writer)
        {
            Writers.Push(writer);
            return writer;
        }

        /// <summary>
        /// Clears a pending continue only when it carries the same label, so a labeled continue
        /// aimed at an outer loop survives an inner one.
        /// </summary>
        protected void ResetContinueIfPresent(string label)
        {
            if (continueStatement != null && continueStatement.Label == label)
                continueStatement = null;
        }

        /// <summary>
        /// Records the value of a return statement; MethodCall reads it after the function has
        /// executed.
        /// </summary>
        public JsInstance Return(JsInstance instance)
        {
            returnInstance = instance;
            return returnInstance;
        }

        /// <summary>
        /// Sets Result and its base object together. Assigning Result alone would clear the base
        /// object, which MethodCall reads as the call target.
        /// </summary>
        public void SetResult(JsInstance value, JsDictionaryObject baseObject)
        {
            state.ResultValue = value;
            state.BaseObject = baseObject;
        }

        /// <summary>
        /// Denotes whether the evaluator should, based on the statement, continue normal execution.
        /// </summary>
        /// <returns></returns>
        protected bool StopStatementFlow()
        {
            // In this class it always returns false, so the block, comma and program loops visit
            // every statement.
            return false;
        }

        #endregion

        #region Visitor members

        /// <summary>
        /// Evaluates each element in order and stores it under the string index "0", "1" and so on.
        /// No array syntax is written here, only whatever the element visits write.
        /// </summary>
        public void Visit(ArrayDeclaration expression)
        {
            var array = Global.ArrayClass.CreateInstance();

            // evaluate the initializers and compose the result
            for (int i = 0; i < expression.GetElements().Count; i++)
            {
                expression.GetElements()[i].Accept(this);

                array.SetProperty(i.ToString(), Result);
            }
            Result = array;
        }

        /// <summary>
        /// The right side is visited first into a detached writer. Assign then writes the target
        /// and the separator to the current writer, and the detached text is appended last, giving
        /// target, separator, value. Compound operators are rewritten as a binary expression of
        /// target and value, so a += 1 emits a, the separator, and then a and 1 joined by the plus
        /// operator's text.
        /// </summary>
        public void Visit(AssignmentExpression statement)
        {
            CreateAndPushWriter(OutScopeType.None);
            switch (statement.GetOperator())
            {
                case AssignmentOperator.Assign:
                    statement.GetValue().Accept(this);
                    break;
                case AssignmentOperator.Multiply:
                    new BinaryExpression(BinaryExpressionType.Times, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Divide:
                    new BinaryExpression(BinaryExpressionType.Div, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Modulo:
                    new BinaryExpression(BinaryExpressionType.Modulo, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Add:
                    new BinaryExpression(BinaryExpressionType.Plus, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Substract:
                    new BinaryExpression(BinaryExpressionType.Minus, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.ShiftLeft:
                    new BinaryExpression(BinaryExpressionType.LeftShift, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.ShiftRight:
                    new BinaryExpression(BinaryExpressionType.RightShift, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.UnsignedRightShift:
                    new BinaryExpression(BinaryExpressionType.UnsignedRightShift, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.And:
                    new BinaryExpression(BinaryExpressionType.BitwiseAnd, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Or:
                    new BinaryExpression(BinaryExpressionType.BitwiseOr, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.XOr:
                    new BinaryExpression(BinaryExpressionType.BitwiseXOr, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                default:
                    throw new NotSupportedException();
            }
            JsInstance result = this.Result;

            MemberExpression left;
            left = statement.GetTarget() as MemberExpression;
            // the left code will always be the member expression. If it is
            // not then assume we have an identifier and create a member 
            // expression
            if (left == null)
            {
                // Bare names become a member expression with no object, which Assign resolves in
                // the current scope.
                left = new MemberExpression(statement.GetTarget(), null);
            }

            // The value's text is taken off the stack before Assign runs, so the target text goes
            // into the parent writer ahead of it.
            OutPutWriter leftWriter = PopWrite();
            PropertyExpression property = left.Target as PropertyExpression;
            // IsWrite makes the property visit take the setter path for accessor properties, which
            // marks the property PropertySet.
            if (property != null)
            {
                property.IsWrite = true;
            }
            Assign(left, result);
            // Setter targets hand the value text to WriteAssignPropertyRight so it can become the
            // setter's argument; every other target has the value appended directly.
            if (property != null && property.PropertyType == PropertyTypeEnum.PropertySet)
            {
                WriteAssignPropertyRight(leftWriter, property);
            }
            else
            {
                CurWriter.AppendWriter(leftWriter);
            }
            // Result is restored to the assigned value, since Assign and the visits inside it
            // overwrite it.
            this.Result = result;
        }

        /// <summary>
        /// For Java and PHP the value is written between WriteExtendsStart and WriteExtendsEnd
        /// after the target. PHP also passes the property name first, with its first letter
        /// lower-cased, quoted and followed by a comma. Other languages append the value as it is.
        /// </summary>
        public virtual void WriteAssignPropertyRight(OutPutWriter owriter, PropertyExpression propertyExpression)
        {
            if (OutLanguage == LanguageType.WinJava || OutLanguage == LanguageType.WinPHP)
            {
                CurWriter.WriteExtendsStart();
                if (OutLanguage == LanguageType.WinPHP)
                {
                    string com = ResourceKeys.QuoteMark() + CaseConverter.LowerFirstLetter(propertyExpression.GetName()) + ResourceKeys.QuoteMark();
                    CurWriter.WriteString(com);
                    CurWriter.WriteComma();
                }
                CurWriter.AppendWriter(owriter);
                CurWriter.WriteExtendsEnd();
            }
            else
            {
                CurWriter.AppendWriter(owriter);
            }
        }

        /// <summary>
        /// Visits the left and right operands into separate detached writers and checks that each
        /// one resolved. The chosen case then writes them around its operator text. Several cases
        /// compute a Result value but write neither operand nor operator.
        /// </summary>
        public void Visit(BinaryExpression expression)
        {
            CreateAndPushWriter(OutScopeType.None);
            expression.GetLeft().Accept(this);
            var leftWriter = this.PopWrite();

            EnsureIdentifierIsDefined(Result);

            var left = Result;
            CreateAndPushWriter(OutScopeType.None);
            expression.GetRight().Accept(this);
            EnsureIdentifierIsDefined(Result);

            var rightWriter = this.PopWrite();
            var right = Result;

            switch (expression.GetOperatorType())
            {
                // Logical and comparison operators compare nothing: Result is a true boolean
                // whatever the operands hold, which gives the expression a boolean type, and the
                // text is left, operator, right.
                case BinaryExpressionType.And:

                    Result = Global.BooleanClass.GetTrueInstance();
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.AndOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.Or:

                    Result = Global.BooleanClass.GetTrueInstance();
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.OrOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.NotEqual:

                    Result = Global.BooleanClass.CreateInstance(true);
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.NotEqualOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.LesserOrEqual:

                    Result = Global.BooleanClass.GetTrueInstance();
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.LesserOrEqualOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.GreaterOrEqual:

                    Result = Global.BooleanClass.GetTrueInstance();
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.GreaterOrEqualOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.Lesser:

                    Result = Global.BooleanClass.GetTrueInstance();
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.LesserOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.Greater:

                    Result = Global.BooleanClass.GetTrueInstance();
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.GreaterOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.Equal:

                    Result = Global.BooleanClass.CreateInstance(true);
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.EqualOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                // Minus computes the numeric difference; 7 and 2 give 5.
                case BinaryExpressionType.Minus:

                    Result = Global.NumberClass.CreateInstance(left.ToNumber() - right.ToNumber());
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.MinusOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                // A declared function constructor on the right writes no text at all. Instead the
                // function objects are chained: with a function on the left, the right one becomes
                // its ChildConstructor and the left one is the result; otherwise the right one is
                // the result.
                case BinaryExpressionType.Plus:
                    if (right is DeclaredFunctionConstructor == false)
                    {
                        CurWriter.AppendWriter(leftWriter);
                        var leftValue = left.ToPrimitive(Global);
                        var rightValue = right.ToPrimitive(Global);

                        // After ToPrimitive, a string on either side makes this a concatenation.
                        // The result is the joined text ("a" and 1 give "a1"), and the operator
                        // text is the writer's namespace separator rather than the plus operator.
                        // Otherwise the numbers are added, so 2 and 3 give 5.
                        if (leftValue.GetClassName() == ResourceKeys.StringClassName() || rightValue.GetClassName() == ResourceKeys.StringClassName())
                        {
                            Result = Global.StringClass.CreateInstance(leftValue.ToString() + rightValue.ToString());
                            CurWriter.WriteString(CurWriter.GetNamespaceSeparator());
                        }
                        else
                        {
                            Result = Global.NumberClass.CreateInstance(leftValue.ToNumber() + rightValue.ToNumber());
                            CurWriter.WriteString(ResourceKeys.PlusOperator());
                        }

                        CurWriter.AppendWriter(rightWriter);
                    }
                    else
                    {
                        DeclaredFunctionConstructor code = (left as DeclaredFunctionConstructor);
                        if (code == null)
                        {
                            Result = right;
                        }
                        else
                        {
                            code.ChildConstructor = right as DeclaredFunctionConstructor;
                            Result = code;
                        }
                    }
                    break;

                // Modulo, Div and Times set Result to the number 0, which only marks the
                // expression as numeric; the written text carries the actual operation.
                case BinaryExpressionType.Modulo:
                    Result = Global.NumberClass.CreateInstance(0.0);
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.ModuloOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.Div:
                    Result = Global.NumberClass.CreateInstance(0.0);
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.DivideOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                case BinaryExpressionType.Times:
                    Result = Global.NumberClass.CreateInstance(0.0);
                    CurWriter.AppendWriter(leftWriter);
                    CurWriter.WriteString(ResourceKeys.TimesOperator());
                    CurWriter.AppendWriter(rightWriter);
                    break;

                // Pow and the cases below compute Result but append neither operand writer nor an
                // operator, so they add no text.
                case BinaryExpressionType.Pow:
                    Result = Global.NumberClass.CreateInstance(Math.Pow(left.ToNumber(), right.ToNumber()));
                    break;

                // Undefined on either side gives 0. Otherwise both sides go through
                // Convert.ToInt64, which rounds to the nearest integer with halves to even, so 6
                // and 3 give 2.
                case BinaryExpressionType.BitwiseAnd:
                    Result = (left != JsUndefined.Instance && right != JsUndefined.Instance) ?
                        Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber()) & Convert.ToInt64(right.ToNumber())) :
                        Global.NumberClass.CreateInstance(0.0);
                    break;

                // If one side is undefined, the result is the other side as Int64; if both are, it
                // is 1. 6 and 3 give 7.
                case BinaryExpressionType.BitwiseOr:
                    Result = (left != JsUndefined.Instance) ?
                         ((right == JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber())) : Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber()) | Convert.ToInt64(right.ToNumber())))
                        : ((right != JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(right.ToNumber())) : Global.NumberClass.CreateInstance(1.0));
                    break;

                // Undefined operands are handled as for Or; 6 and 3 give 5.
                case BinaryExpressionType.BitwiseXOr:
                    Result = (left != JsUndefined.Instance) ?
                         ((right == JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber())) : Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber()) ^ Convert.ToInt64(right.ToNumber())))
                        : ((right != JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(right.ToNumber())) : Global.NumberClass.CreateInstance(1.0));
                    break;

                case BinaryExpressionType.Same:
                    Result = JsInstance.StrictEquals(Global, left, right);
                    break;

                // Re-visits both operands through a Same expression and negates the result. The
                // Same case writes nothing, so this second pass adds no text, but the operands are
                // evaluated again.
                case BinaryExpressionType.NotSame:
                    new BinaryExpression(BinaryExpressionType.Same, expression.GetLeft(), expression.GetRight()).Accept(this);
                    Result = Global.BooleanClass.CreateInstance(!Result.IsTruthy());
                    break;

                // The shift count goes through Convert.ToUInt16, so a negative count or one above
                // 65535 throws OverflowException. 1 and 3 give 8.
                case BinaryExpressionType.LeftShift:
                    Result = (left != JsUndefined.Instance) ?
                            ((right == JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber())) : Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber()) << Convert.ToUInt16(right.ToNumber())))
                            : Global.NumberClass.CreateInstance(0.0);
                    break;

                case BinaryExpressionType.RightShift:
                    Result = (left != JsUndefined.Instance) ?
                            ((right == JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber())) : Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber()) >> Convert.ToUInt16(right.ToNumber())))
                            : Global.NumberClass.CreateInstance(0.0);
                    break;

                case BinaryExpressionType.UnsignedRightShift:
                    Result = (left != JsUndefined.Instance) ?
                            ((right == JsUndefined.Instance) ? Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber())) : Global.NumberClass.CreateInstance(Convert.ToInt64(left.ToNumber()) >> Convert.ToUInt16(right.ToNumber())))
                            : Global.NumberClass.CreateInstance(0.0);
                    break;

                // instanceof needs a function on the right and an object on the left. If either is
                // missing, a TypeError naming the offending expression's text is thrown.
                case BinaryExpressionType.InstanceOf:
                    JsFunction f = right as JsFunction;

                    JsObject subject = left as JsObject;

                    if (f == null)
                        throw new DallaRen.Native.JsException(Global.TypeErrorClass.CreateError(ResourceKeys.InstanceOfArgumentError() +
                            expression.GetRight().ToString()));

                    if (subject == null)
                        throw new DallaRen.Native.JsException(Global.TypeErrorClass.CreateError(ResourceKeys.InstanceOfLeftNotObjectError() + expression.GetLeft().ToString()));

                    Result = Global.BooleanClass.CreateInstance(f.IsInstanceOf(subject));
                    break;

                case BinaryExpressionType.In:
                    {
                        // Snippet objects refuse the in operator. Any other right side is cast to
                        // JsDictionaryObject, and that cast throws InvalidCastException for a
                        // non-dictionary value.
                        if (right is Utilities.SnippetObject)
                            throw new DallaRen.Native.JsException(Global.ErrorClass.CreateError(ResourceKeys.InOperatorSnippetError()));

                        Result = Global.BooleanClass.CreateInstance(((JsDictionaryObject)right).HasProperty(left));
                    }
                    break;

                default:
                    throw new NotSupportedException(ResourceKeys.BinaryExpressionNotSupported());
            }
        }

        /// <summary>
        /// Each statement gets its own Statement-scope writer, indented and followed by a line
        /// break, and is then merged into the block's writer by PopCreateWriter. Result and the
        /// name buffer are cleared before each statement, so nothing resolved in one statement
        /// leaks into the next. CurrentStatement is restored when the block ends.
        /// </summary>
        public void Visit(BlockStatement statement)
        {
            VisitBlockBegin();
            // The indent counter returned here is handed back to AddCodeIndentEnd after the loop.
            int num = this.OutPutWriter.AddCodeIndentBegin();
            var temp = CurrentStatement;
            int i = 0;
            foreach (var item in statement.GetStatements())
            {
                CurrentStatement = item;
                if (DebugMode)
                {
                    OnStep(CreateDebugInformation(item));
                }
                Result = null;
                nam = null;
                // The statement's preceding code comment goes on its own line before the
                // statement's writer is pushed.
                WriteCommentLine(CurWriter, item.Code);
                CreateAndPushWriter(OutScopeType.Statement);
                this.OutPutWriter.WriteAutoCodeIndent();
                item.Accept(this);
                // Only the last statement's trailing comment is written, directly after that
                // statement's text.
                if (i == statement.GetStatements().Count - 1)
                {
                    this.WriteComment(CurWriter, item.Comment);
                }
                this.OutPutWriter.WriteLine();
                PopCreateWriter();
                if (StopStatementFlow())
                    return;
                i++;
            }
            CurrentStatement = temp;
            this.OutPutWriter.AddCodeIndentEnd(num);
            VisitBlockEnd();
        }

        /// <summary>
        /// Ends a block with an indented end token and a line break; it pairs with VisitBlockBegin.
        /// </summary>
        public virtual void VisitBlockEnd()
        {
            this.OutPutWriter.WriteAutoCodeIndent();
            this.OutPutWriter.WriteEndToken();
            this.OutPutWriter.WriteLine();
        }

        /// <summary>
        /// Begins a block on a fresh indented line with the writer's closing token.
        /// </summary>
        public virtual void VisitBlockBegin()
        {
            this.OutPutWriter.WriteLine();
            this.OutPutWriter.WriteAutoCodeIndent();
            this.OutPutWriter.WriteClosingToken();
        }

        /// <summary>
        /// Records the break so an enclosing switch can stop at the next case boundary.
        /// </summary>
        public void Visit(BreakStatement statement)
        {
            breakStatement = statement;
            this.OutPutWriter.WriteString(ResourceKeys.BreakKeyword());
            WriteStatementEnd();
        }

        /// <summary>
        /// Resolves a type name as Identifier does, but writes type names. An alias-bound name, or
        /// a member of the class bound to this, goes through WriterTypeNameIdentifier, which lets
        /// constructors emit their own name. A plain scope value is written as a variable name.
        /// Nothing is written when the name is found neither in scope nor on the this class.
        /// </summary>
        public void Visit(ClassIdentifier expression)
        {
            Result = null;
            string vName = bUpper = expression.GetName();
            Descriptor td = null;
            if (CurrentScope.TryGetDescriptor(vName, out td))
            {
                if (td.IsAccessor() == false)
                {
                    Result = td.ReadValue(CurrentScope);
                    WriterVariableName(vName);
                }
                else
                {
                    AliasDescriptor tn = (td as AliasDescriptor);
                    SetResult(tn.ReadValue(CurrentScope), tn.GetScope());
                    WriterTypeNameIdentifier(Result, vName);
                }
                // When the expression carries ThisClass, it is copied onto the resolved class
                // constructor.
                if (expression.ThisClass != null)
                {
                    ClassConstructor cls = Result as ClassConstructor;
                    if (cls != null)
                    {
                        cls.ThisClass = expression.ThisClass;
                    }
                }
                if (Result != null)
                    return;
            }
            else
            {
                Descriptor dt = null;
                if (CurrentScope.TryGetDescriptor(ResourceKeys.ThisKeyword(), out dt))
                {
                    ValueDescriptor accget = dt as ValueDescriptor;
                    if (accget != null)
                    {
                        JsInstance instance = accget.ReadValue(this.CurrentScope);
                        if (instance != null)
                        {
                            ClassConstructor csc = instance as ClassConstructor;
                            if (csc != null)
                            {
                                JsInstance tempClass = null;
                                if (csc.TryGetValue(vName, out tempClass))
                                {

                                    if (vName == ResourceKeys.BaseKeyword() || vName == ResourceKeys.OriginBaseKeyword())
                                    {
                                        tempClass.SetDeclaredName(vName);
                                        tempClass.SetDeclaredType(tempClass);
                                    }
                                    SetResult(tempClass, csc);
                                    WriterTypeNameIdentifier(Result, vName);
                                }
                            }
                        }
                    }
                }
            }

            if (vName == ResourceKeys.NullKeyword())
            {
                Result = JsPlaceholderObject.Shared;
            }
            if (vName == ResourceKeys.UndefinedKeyword())
            {
                Result = JsUndefined.Instance;
            }

            // An unresolved name starts or extends the buffer used for CLR type lookup.
            if (Result == null)
            {
                if (nam == null)
                    nam = new StringBuilder();
                nam.Append(vName);
            }
        }

        /// <summary>
        /// Visits each statement in order and steps the debugger before each one. Statements write
        /// their own text, with no separator added between them.
        /// </summary>
        public void Visit(CommaOperatorStatement statement)
        {
            foreach (var item in statement.GetStatements())
            {
                if (DebugMode)
                {
                    OnStep(CreateDebugInformation(item));
                }

                item.Accept(this);

                if (StopStatementFlow())
                    return;
            }
        }

        /// <summary>
        /// Creates a function object, stores the current scope as its scope chain, and adds it to
        /// that scope under its own name so later lookups find it.
        /// </summary>
        internal DeclaredFunctionConstructor CreateFunctionObject(FunctionDeclarationStatement func)
        {
            var instance = new DeclaredFunctionConstructor(Global);

            instance.SetDeclaration(func);
            instance.SetScope(CurrentScope); // store current scope as scope chain
            instance.DefineSelfProperties();
            instance.Initialize(Global);
            CurrentScope.AddProperty(instance.GetFunctionName(), instance);
            return instance;
        }
        private void CreateClassByMyClass(Expressions.CompilationUnit
            statement, TypeDeclaration typedecl, FunctionStatement functionStatement)
        {
            CreateFunctionObject(functionStatement.GetFunction());
        }
        /// <summary>
        /// Registers every type in the unit before any code is written. Structs become class
        /// constructors, interfaces become interface constructors and classes become function
        /// objects, each added to the current scope under its name. RunCode depends on these
        /// bindings.
        /// </summary>
        public void Visit(CompilationUnit statement)
        {
            foreach (var item in statement.TypeDeclarations)
            {
                if (item.StructPart != null)
                {
                    var nowScope = CurrentScope;
                    // create myclass object
                    ClassConstructor constructor;
                    // handle the snippets;
                    bool isHaveSnippetCode = CodeSnippet && item.StructPart.GetName() == CodeSnippetContext.GetFunctionName();
                    // CodeSnippetContext is read only when CodeSnippet is true, so snippet mode
                    // needs it to be set. A match reuses the snippet constructor and gives it the
                    // unit's imports.
                    if (isHaveSnippetCode)
                    {
                        constructor = CodeSnippetContext;
                        CodeSnippetContext.SetImports(statement.Imports);
                    }
                    else
                    {
                        constructor = new ClassConstructor(Global);
                    }
                    constructor.Declaration = item.StructPart;
                    constructor.SourceUnit = statement;
                    constructor.Visitor = this;
                    constructor.SetScope(nowScope);
                    constructor.IsFlagged = CodeSnippet;
                    // The snippet constructor skips prototype setup, initialization and base-class
                    // resolution and keeps the state it already has. A new constructor goes
                    // through all three, in that order.
                    if (isHaveSnippetCode == false)
                    {
                        constructor.InitializePrototype();
                        constructor.Initialize(Global);
                        constructor.ResolveBaseClass(this);
                    }

                    nowScope.AddProperty(constructor.GetFunctionName(), constructor);
                }
                else if (item.InterfacePart != null)
                {
                    // Interfaces go through the same steps with their own initializer and parent
                    // resolution.
                    var nowSope = CurrentScope;

                    InterfaceConstructor interfaceObj = new InterfaceConstructor(Global);
                    interfaceObj.Declaration = item.InterfacePart;
                    interfaceObj.SetScope(nowSope);
                    interfaceObj.InitializeInterface();
                    interfaceObj.Initialize(Global);
                    interfaceObj.ResolveParent(this);

                    nowSope.AddProperty(interfaceObj.GetFunctionName(), interfaceObj);
                }
                else if (item.ClassPart != null)
                {

                    CreateClassByMyClass(statement, item, item.ClassPart);

                }
            }
        }

        /// <summary>
        /// Writes code for the registered types. Each struct, and each interface without a class
        /// part, goes through WriteSingleClass; each enum is visited in place. Class parts, and
        /// types with none of these parts, produce nothing here.
        /// </summary>
        public void RunCode(Expressions.CompilationUnit statement)
        {
            foreach (var item in statement.TypeDeclarations)
            {
                if (item.StructPart != null)
                {
                    WriteSingleClass(statement, item, item.StructPart.GetName());
                }
                else if (item.EnumPart != null)
                {
                    item.EnumPart.Accept(this);
                }
                else if (item.ClassPart == null && item.InterfacePart != null)
                {
                    WriteSingleClass(statement, item, item.InterfacePart.Name);
                }
            }
        }

        /// <summary>
        /// Builds one class in its own Class-scope writer and records that writer in ClassList. It
        /// then appends the class's using block and its text to the parent writer. PHP output skips
        /// types that carry the special annotation entirely.
        /// </summary>
        public virtual void WriteSingleClass(Expressions.CompilationUnit
            statement, TypeDeclaration typedecl, string Name)
        {
            if (this.OutLanguage == LanguageType.WinPHP && typedecl.HasSpecialAnnotation())
            {
                return;
            }
            CreateAndPushWriter(OutScopeType.Class);

            // The package name is mapped per language before anything else is written for the
            // class.
            CurWriter.SetPackageName(WriteSetNameSpace(statement.GetNamespace()));

            WritePackage(statement, typedecl, Name);

            if (ClassList.ContainsKey(Name) == false)
            {
                ClassList.Add(Name, CurWriter);
            }

            var oldWriter = PopWrite();
            StringBuilder sw = new StringBuilder();
            // The using block is built after the class body has been written, so defines added
            // while members were written are included.
            BuildUsingData(sw, oldWriter);
            CurWriter.AppendBuilder(sw);
            CurWriter.AppendWriter(oldWriter);
        }

        /// <summary>
        /// Rewrites a dotted package that ends with the source suffix and has four to six segments.
        /// Any other package, or a language other than C# and PHP, is returned unchanged. Values
        /// from ResourceKeys fill the new segments.
        /// </summary>
        public virtual string WriteSetNameSpace(string package)
        {
            if (string.IsNullOrEmpty(package) == false && package.Contains(ResourceKeys.DotText()) && package.EndsWith(ResourceKeys.SourcePackageSuffix()))
            {
                string[] split = package.Split('.');
                // Six segments a.b.c.d.e.f. For C#: a.b.c, then the C# source package, then d
                // joined to e with the joiner, then the C# tail. For PHP: a.b.c, the PHP source
                // package, d, the PHP segment and e, dropping f.
                if (split.Length == 6)
                {
                    if (OutLanguage == LanguageType.WinCSharp)
                    {
                        split[4] = split[3] + ResourceKeys.PackageNameJoiner() + split[4];
                        split[3] = ResourceKeys.CSharpSourcePackage();
                        split[5] = ResourceKeys.CSharpPackageTail();
                        return string.Join('.', split);
                    }
                    else if (OutLanguage == LanguageType.WinPHP)
                    {
                        string[] W = { split[0], split[1], split[2], ResourceKeys.PhpSourcePackage(), split[3], ResourceKeys.PhpPackageSegment(), split[4] };
                        return string.Join('.', W);
                    }
                    else
                    {
                        return package;
                    }

                }
                else if (split.Length == 5)
                {
                    // Five segments a.b.c.d.e. C# prefixes d and replaces e with the tail. PHP
                    // gives a.b.c, the source package, d and the PHP segment, dropping e.
                    if (OutLanguage == LanguageType.WinCSharp)
                    {
                        split[3] = ResourceKeys.CSharpPackagePrefix() + split[3];
                        split[4] = ResourceKeys.CSharpPackageTail();
                        return string.Join('.', split);
                    }
                    else if (OutLanguage == LanguageType.WinPHP)
                    {
                        string[] W = { split[0], split[1], split[2], ResourceKeys.PhpSourcePackage(), split[3], ResourceKeys.PhpPackageSegment() };
                        return string.Join('.', W);
                    }
                    else
                    {
                        return package;
                    }
                }
                else if (split.Length == 4)
                {
                    // Four segments a.b.c.d. C# replaces d with the tail; PHP inserts the source
                    // package before d.
                    if (OutLanguage == LanguageType.WinCSharp)
                    {
                        split[3] = ResourceKeys.CSharpPackageTail();
                        return string.Join('.', split);
                    }
                    else if (OutLanguage == LanguageType.WinPHP)
                    {
                        string[] W = { split[0], split[1], split[2], ResourceKeys.PhpSourcePackage(), split[3] };
                        return string.Join('.', W);
                    }
                    else
                    {
                        return package;
                    }
                }
            }
            return package;
        }

        /// <summary>
        /// Lays out a class in a fixed order: indentation reset, its comment and annotations,
        /// default usings, usings for the unit's includes, import declarations, the class body,
        /// then another indentation reset.
        /// </summary>
        public virtual void WritePackage(Expressions.CompilationUnit
            statement, TypeDeclaration typedecl, string Name)
        {
            WriteLeadingBlankLine();
            Modifiers modifiers = typedecl.Modifiers();
            WriteClassOrMembersCommentAnnotation(OutPutWriter, typedecl.Code, modifiers != null ? modifiers.Annotations : new List<Annotation>(), true);
            WriteDefaultUsingData();
            BuildUsingDataForImplementing(statement.Includes);
            WriteImportDeclarations(statement.Imports);
            NormalClassProcess(statement, typedecl, Name);
            WriteTrailingBlankLine();
        }
        internal virtual void WriteLeadingBlankLine()
        {
            this.OutPutWriter.SetIndentLevel(0);
        }
        internal virtual void WriteTrailingBlankLine()
        {
            this.OutPutWriter.SetIndentLevel(0);
        }
        /// <summary>
        /// Includes are added as imports to the enclosing Class-scope writer, so they appear in
        /// that class's using block.
        /// </summary>
        private void BuildUsingDataForImplementing(List<string> list)
        {
            CurWriter.FindScopeWriter(OutScopeType.Class).AddImports(list);
        }
        /// <summary>
        /// Takes the comment from the code or from the annotations through ScriptHelpers and
        /// converts it for the target language. An empty result writes nothing.
        /// </summary>
        public virtual void WriteClassOrMembersCommentAnnotation(OutPutWriter writer, string comment, List<Annotation> annotations, bool addLine = false)
        {
            var data = ScriptHelpers.ResolveNameFromAnnotations(comment, annotations);
            if (string.IsNullOrEmpty(data) == false)
            {
                bool isSharp = this.OutLanguage == LanguageType.WinCSharp;
                var parsedComment = ParseClassOrMembersComment(data, isSharp);
                writer.WriteString(parsedComment);
                if (addLine)
                {
                    writer.WriteLine();
                }
            }
        }
        public virtual void WriteClassOrMembersComment(OutPutWriter writer, string comment, bool addLine = false)
        {
            if (string.IsNullOrEmpty(comment) == false)
            {
                bool isSharp = this.OutLanguage == LanguageType.WinCSharp;
                var parsedComment = ParseClassOrMembersComment(comment, isSharp);
                writer.WriteString(parsedComment);
                if (addLine)
                {
                    writer.WriteLine();
                }
            }
        }
        /// <summary>
        /// When the comment contains the split head, only the part after the comment end that
        /// follows the last split head is converted. Everything before that stays as written and is
        /// followed by a space. If the last head is at index 10 and the end marker sits at offset 5
        /// in that tail, rIdx becomes 7 and the text from index 17 on is converted.
        /// </summary>
        public static string ParseClassOrMembersComment(string comment, bool isSharp)
        {
            if (comment.Contains(ResourceKeys.CommentSplitHead()))
            {
                /*
                 这样处理是因为：
                 我发现转其他语言后，会丢失注视，但是可以通过一定的形式保留
                 所以我让其通过分割标记进行分割
                 最后一个有效，还可以保留原来的内容  
                 */
                var idx = comment.LastIndexOf(ResourceKeys.CommentSplitHead());
                var sHead = comment.Substring(idx);
                var rIdx = sHead.IndexOf(ResourceKeys.CommonCommentEnd());
                // The end marker must be found past the tail's start. Adding 2 steps over the two
                // characters the code assumes for the marker. With nothing after the marker, the
                // comment is returned unchanged.
                if (rIdx > 0)
                {
                    rIdx += 2;
                    if (rIdx < sHead.Length)
                    {
                        var sc = sHead.Substring(rIdx);
                        return comment.Substring(0, comment.Length - sc.Length) + ResourceKeys.SpaceText() + ParseClassOrMembersCommentCore(sc, isSharp);
                    }
                }
                return comment;
            }


            return ParseClassOrMembersCommentCore(comment, isSharp);
        }
        /// <summary>
        /// Converts only multi-line comments, and in one direction per language. C# output turns a
        /// block comment into the XML summary form; other output turns an XML summary comment into
        /// the block form. The untrimmed original is returned when nothing matches or parsing
        /// fails.
        /// </summary>
        public static string ParseClassOrMembersCommentCore(string comment, bool isSharp)
        {
            string temp = comment.Trim();
            if (temp.Contains(Environment.NewLine))
            {
                if (isSharp && temp.StartsWith(ResourceKeys.CommonCommentHead()) && temp.EndsWith(ResourceKeys.CommonCommentEnd()))
                {
                    // Drops two characters at each end for the comment head and end; a
                    // 20-character comment keeps the 16 characters starting at index 2.
                    temp = temp.Substring(2, temp.Length - 4);
                    return CommonCommentToSharp(temp, comment);
                }
                if (isSharp == false && temp.StartsWith(ResourceKeys.SharpCommentHead()) && temp.Contains(ResourceKeys.SummaryOpenTag()))
                {
                    return SharpCommentToCommon(temp, comment);
                }
            }

            return comment;
        }

        /// <summary>
        /// Parses either comment style into the caller's lists, whatever the language, and reports
        /// success. Single-line comments return false.
        /// </summary>
        public static bool ParseClassOrMembersCommentIsOk(string comment,
            List<string> summaryLines,
            Dictionary<string, List<string>> paramLines,
            List<string> returnsLines)
        {
            string temp = comment.Trim();
            if (temp.Contains(Environment.NewLine))
            {
                if (temp.StartsWith(ResourceKeys.CommonCommentHead()) && temp.EndsWith(ResourceKeys.CommonCommentEnd()))
                {
                    temp = temp.Substring(2, temp.Length - 4);
                    return ParseCommonCommentData(temp, summaryLines, paramLines, returnsLines);
                }
                if (temp.StartsWith(ResourceKeys.SharpCommentHead()) && temp.Contains(ResourceKeys.SummaryOpenTag()))
                {
                    return ParseSharpCommentData(temp, summaryLines, paramLines, returnsLines);
                }
            }

            return false;
        }

        /// <summary>
        /// Falls back to the original comment when parsing fails, for example on a param command
        /// with no name.
        /// </summary>
        public static string CommonCommentToSharp(string parsedComment, string comment)
        {
            var summaryLines = new List<string>();
            var paramLines = new Dictionary<string, List<string>>();
            var returnsLines = new List<string>();
            if (ParseCommonCommentData(parsedComment, summaryLines, paramLines, returnsLines))
            {
                return WriteCommentSharp(summaryLines, paramLines, returnsLines);
            }
            return comment;
        }

        /// <summary>
        /// Splits the body into lines, trims spaces and asterisks, and drops blank lines. A line
        /// starting with the command head opens a new group holding the command, a parameter name
        /// and any text after them; other lines join the current group. The first group, before any
        /// command, has an empty command and becomes the summary.
        /// </summary>
        public static bool ParseCommonCommentData(string parsedComment,
            List<string> summaryLines,
            Dictionary<string, List<string>> paramLines,
            List<string> returnsLines)
        {
            var lines = parsedComment.Split(Environment.NewLine);
            List<Tuple<string, string, List<string>>> models = new List<Tuple<string, string, List<string>>>();
            var temp = new Tuple<string, string, List<string>>(ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), new List<string>());
            foreach (var item in lines)
            {
                var itemt = item.Trim().Trim('*').Trim();
                if (string.IsNullOrEmpty(itemt) == false)
                {
                    if (itemt.StartsWith(ResourceKeys.CommentCommandHead()))
                    {
                        // The group being built is stored before a new one starts, and the last
                        // group is added after the loop, so every group is kept exactly once.
                        models.Add(temp);
                        var tokens = itemt.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        var cmd = tokens[0];
                        var name = ResourceKeys.EmptyText();
                        var textList = new List<string>();
                        var text = itemt.Substring(cmd.Length);
                        if (cmd == ResourceKeys.CommentParamCommand())
                        {
                            // A param command without a name fails the whole parse.
                            if (tokens.Length < 2)
                            {
                                return false;
                            }
                            name = tokens[1];
                            // For a param line made of the param command followed by 'count the
                            // total', tokens[1] is 'count' and the text becomes ' the total',
                            // leading space included.
                            text = text.Substring(text.IndexOf(name) + name.Length);
                        }
                        // Whitespace-only remainders are dropped, so a bare command line adds no
                        // text.
                        if (string.IsNullOrWhiteSpace(text.Trim()) == false)
                        {
                            textList.Add(text);
                        }
                        temp = new Tuple<string, string, List<string>>(
                            cmd, // name: cmd
                            name, // name: name (for param another)
                            textList // text data
                            );
                    }
                    else
                    {
                        temp.Item3.Add(itemt);
                    }
                }
            }
            models.Add(temp);

            foreach (var item in models)
            {
                var command = item.Item1;
                // Every returns group adds to returnsLines. For param, only the first group per
                // name is kept. Any other command becomes a summary line holding the command
                // without its first character, followed by that group's text.
                if (command == ResourceKeys.CommentReturnsCommand())
                {
                    returnsLines.AddRange(item.Item3);
                }
                else if (command == ResourceKeys.CommentParamCommand())
                {
                    // same params only handle first one
                    var nameParam = item.Item2;
                    if (paramLines.ContainsKey(nameParam) == false)
                    {
                        paramLines.Add(nameParam, item.Item3);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(item.Item1))
                    {
                        summaryLines.AddRange(item.Item3);
                    }
                    else
                    {
                        summaryLines.Add(item.Item1.Substring(1));
                        summaryLines.AddRange(item.Item3);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Emits the summary open tag, the prefixed summary lines and the summary close tag, then
        /// each param with its continuation lines joined by a newline plus the prefix. A returns
        /// block is written only when there are returns lines. The output has no trailing newline.
        /// </summary>
        private static string WriteCommentSharp(List<string> summaryLines,
            Dictionary<string, List<string>> paramLines,
            List<string> returnsLines)
        {
            var stringBuilder = new StringBuilder();
            var sharpCommand = ResourceKeys.SharpCommentLinePrefix();
            stringBuilder.AppendLine(sharpCommand + ResourceKeys.SummaryOpenTag());
            foreach (var item in summaryLines)
            {
                stringBuilder.AppendLine(sharpCommand + item);
            }
            stringBuilder.Append(sharpCommand + ResourceKeys.SummaryCloseTag());
            foreach (var dicItem in paramLines.Keys)
            {
                stringBuilder.AppendLine(ResourceKeys.EmptyText());
                stringBuilder.Append(sharpCommand + ResourceKeys.ParamOpenTagStart() + dicItem + ResourceKeys.ParamOpenTagEnd());
                stringBuilder.Append(string.Join(Environment.NewLine + sharpCommand, paramLines[dicItem]));
                stringBuilder.Append(ResourceKeys.ParamCloseTag());
            }
            if (returnsLines.Count > 0)
            {
                stringBuilder.AppendLine(ResourceKeys.EmptyText());
                stringBuilder.Append(sharpCommand + ResourceKeys.ReturnsOpenTag());
                stringBuilder.Append(string.Join(Environment.NewLine + sharpCommand, returnsLines));
                stringBuilder.Append(ResourceKeys.ReturnsCloseTag());
            }
            return stringBuilder.ToString();
        }

        public static string SharpCommentToCommon(string parsedComment, string comment)
        {
            var summaryLines = new List<string>();
            var paramLines = new Dictionary<string, List<string>>();
            var returnsLines = new List<string>();
            if (ParseSharpCommentData(parsedComment, summaryLines, paramLines, returnsLines))
            {
                return WriteCommentCommon(summaryLines, paramLines, returnsLines);
            }
            return comment;
        }

        /// <summary>
        /// Emits the block form: an opening line, one line per summary line prefixed with the
        /// TimesOperator text, then for each param a line with its first text followed by prefixed
        /// continuation lines, one line per returns entry, and the closing marker without a
        /// trailing newline.
        /// </summary>
        public static string WriteCommentCommon(List<string> summaryLines,
            Dictionary<string, List<string>> paramLines,
            List<string> returnsLines)
        {
            var stringBuilder = new StringBuilder();
            var commonCommand = ResourceKeys.CommonCommentLinePrefix();
            stringBuilder.AppendLine(commonCommand + ResourceKeys.CommonCommentOpen());
            foreach (var item in summaryLines)
            {
                stringBuilder.AppendLine(commonCommand + ResourceKeys.TimesOperator() + item);
            }
            foreach (var dicItem in paramLines.Keys)
            {
                var data = paramLines[dicItem];
                var firstItem = data.Count > 0 ? data[0] : ResourceKeys.EmptyText();
                stringBuilder.AppendLine(commonCommand + ResourceKeys.CommonParamPrefix() + dicItem + ResourceKeys.SpaceText() + firstItem);
                if (data.Count > 1)
                {
                    for (int i = 1; i < data.Count; i++)
                    {
                        stringBuilder.AppendLine(commonCommand + ResourceKeys.TimesOperator() + commonCommand + data[i]);
                    }
                }
            }
            foreach (var item in returnsLines)
            {
                stringBuilder.AppendLine(commonCommand + ResourceKeys.CommonReturnsPrefix() + item);
            }
            stringBuilder.Append(commonCommand + ResourceKeys.CommonCommentEnd());
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Every line must start with the XML comment head; any other line rejects the whole
        /// comment. The first three characters, the head, are removed and the rest is wrapped in
        /// one root element and parsed as XML, so the tags may come in any order. Malformed XML
        /// returns false through the catch.
        /// </summary>
        public static bool ParseSharpCommentData(string parsedComment,
            List<string> summaryLines,
            Dictionary<string, List<string>> paramLines,
            List<string> returnsLines)
        {
            var lines = parsedComment.Split(Environment.NewLine);
            List<string> xmlnodes = new List<string>();
            foreach (var item in lines)
            {
                var temp = item.Trim();
                if (temp.StartsWith(ResourceKeys.SharpCommentHead()))
                {
                    xmlnodes.Add(temp.Substring(3).Trim());
                }
                else
                {
                    return false;
                }
            }
            try
            {
                /*
                 因为我发现的xml注释有可能不那么顺序规范
                 所以这里用至外层节点用xml类进行处理
                 然后再通过xml怎么取数据
                 这样即使不规范也能处理
                 为什么需要后面的xml的原因是
                 为了添加和返回注释数据
                */
                XmlDocument com = new XmlDocument();
                com.LoadXml(ResourceKeys.XmlCommentRootOpen() + string.Join(Environment.NewLine, xmlnodes) + ResourceKeys.XmlCommentRootClose());
                foreach (XmlNode item in com.DocumentElement.ChildNodes)
                {
                    var name = item.Name;
                    // Summary text is split into lines. The first param per name is kept, and a
                    // param without a name attribute fails the parse. Returns text goes to
                    // returnsLines. Any other node adds its name and its text to the summary.
                    if (name == ResourceKeys.SummaryNodeName())
                    {
                        summaryLines.AddRange(item.InnerText.Split(Environment.NewLine));
                    }
                    else if (name == ResourceKeys.ParamNodeName())
                    {
                        var xa = item.Attributes[ResourceKeys.ParamNameAttribute()];
                        if (xa == null)
                        {
                            return false;
                        }
                        if (paramLines.ContainsKey(xa.Value) == false)
                        {
                            var tlist = new List<string>();
                            tlist.AddRange(item.InnerText.Split(Environment.NewLine));
                            paramLines.Add(xa.Value, tlist);
                        }
                    }
                    else if (name == ResourceKeys.ReturnsNodeName())
                    {
                        returnsLines.AddRange((item.InnerText ?? ResourceKeys.EmptyText()).Split(Environment.NewLine));
                    }
                    else
                    {
                        summaryLines.Add(item.Name);
                        summaryLines.AddRange(item.InnerText.Split(Environment.NewLine));
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public virtual void WriteComment(string comment)
        {
            this.WriteComment(this.OutPutWriter, comment);
        }
        /// <summary>
        /// Writes a comment as it is, with no line break; null or empty writes nothing.
        /// </summary>
        public virtual void WriteComment(OutPutWriter writer, string comment)
        {
            if (string.IsNullOrEmpty(comment) == false)
            {
                writer.WriteString(comment);
            }
        }
        /// <summary>
        /// Like WriteComment, but it ends the line so the next statement starts on a fresh one.
        /// </summary>
        public virtual void WriteCommentLine(OutPutWriter writer, string comment)
        {
            if (string.IsNullOrEmpty(comment) == false)
            {
                writer.WriteString(comment);
                writer.WriteLine();
            }
        }
        /// <summary>
        /// Each import becomes a using define on the enclosing class writer through
        /// WriteSingleImportDeclarations, which subclasses can override per language.
        /// </summary>
        public virtual void WriteImportDeclarations(List<string> list)
        {
            foreach (var item in list)
            {
                WriteSingleImportDeclarations(item);
            }
        }
        public virtual void WriteSingleImportDeclarations(string importDeclarations)
        {
            WriteUsingData(importDeclarations);
        }

        /// <summary>
        /// Hook for usings that every class gets; the base adds none.
        /// </summary>
        public virtual void WriteDefaultUsingData()
        {

        }
        /// <summary>
        /// Records the pending continue so that a while loop with the same label can clear it.
        /// </summary>
        public void Visit(ContinueStatement statement)
        {
            continueStatement = statement;
            this.OutPutWriter.WriteString(ResourceKeys.ContinueKeyword());
            WriteStatementEnd();
        }

        /// <summary>
        /// Writes do, the body, the while opening, the condition, a closing parenthesis and the
        /// statement end, in source order.
        /// </summary>
        public void Visit(DoWhileStatement statement)
        {
            CurWriter.WriteString(ResourceKeys.DoKeyword());
            statement.GetBody().Accept(this);
            CurWriter.WriteString(ResourceKeys.WhileOpen());
            statement.GetCondition().Accept(this);
            CurWriter.WriteString(ResourceKeys.CloseParen());
            WriteStatementEnd();
        }

        public void Visit(EmptyStatement statement)
        {
        }

        /// <summary>
        /// Expression statements end with the language's statement terminator.
        /// </summary>
        public void Visit(ExpressionStatement statement)
        {
            statement.GetExpression().Accept(this);
            WriteStatementEnd();
        }

        /// <summary>
        /// The loop variable is written into a detached writer so its text can be placed inside the
        /// loop header; any header or footer lines it produced move to the current writer. A
        /// declared variable is also bound in the scope. A bare identifier is only written. Any
        /// other initialiser throws NotSupportedException.
        /// </summary>
        public void Visit(ForEachInStatement statement)
        {
            string itemName = string.Empty;
            string itemText = string.Empty;
            if (statement.InitialisationStatement is VariableDeclarationStatement)
            {
                itemName = ((VariableDeclarationStatement)statement.InitialisationStatement).VariableName;
                OutPutWriter writer = CreateAndPushWriter(OutScopeType.None);
                VisitVariableDeclarationNoSemic((VariableDeclarationStatement)statement.InitialisationStatement);
                // The declared name is bound so the loop body can resolve it.
                CurrentScope.SetProperty(itemName, Result);
                PopWrite();
                CurWriter.header.Append(writer.header);
                CurWriter.footer.Append(writer.footer);
                itemText = writer.body.ToString();
            }
            else
            {
                if (!(statement.InitialisationStatement is Identifier))
                    throw new NotSupportedException(ResourceKeys.ForEachVariableNotSupported());
                itemName = ((Identifier)statement.InitialisationStatement).GetName();
                OutPutWriter writer = CreateAndPushWriter(OutScopeType.None);
                this.WriterVariableName(itemName);
                PopWrite();
                CurWriter.header.Append(writer.header);
                CurWriter.footer.Append(writer.footer);
                itemText = writer.body.ToString();
            }

            CurWriter.WriteLine();
            VisitForEachTop(statement, itemText);
            CurWriter.WriteLine();
            statement.Statement.Accept(this);
            CurWriter.WriteLine();
            CurWriter.WriteLine();
        }

        /// <summary>
        /// The header order is the open text, the item, the in text, the collection and the close
        /// text; the key and in parts are virtual for languages with different loop syntax.
        /// </summary>
        public virtual void VisitForEachTop(ForEachInStatement statement, string itemWriteStr)
        {
            this.VisitForeachKey(statement);
            CurWriter.WriteString(itemWriteStr);
            this.VisitForeachIn(statement);
            statement.GetCollection().Accept(this);
            CurWriter.WriteString(ResourceKeys.ForEachClose());
        }

        public virtual void VisitForeachIn(ForEachInStatement statement)
        {
            CurWriter.WriteString(ResourceKeys.ForEachInText());
        }

        public virtual void VisitForeachKey(ForEachInStatement statement)
        {
            CurWriter.WriteString(ResourceKeys.ForEachOpen());
        }
        /// <summary>
        /// An initialiser made of a comma list with more than one part is written as separate
        /// statements before the loop, and the header's first slot is then just a semicolon. A
        /// single initialiser is written in the header, and its own visit writes its terminator.
        /// </summary>
        public void Visit(ForStatement statement)
        {
            bool isHaveDeclarationCommaOperator = false;
            if (statement.InitialisationStatement != null && statement.InitialisationStatement is CommaOperatorStatement)
            {
                if (((CommaOperatorStatement)statement.InitialisationStatement).GetStatements().Count > 1)
                {
                    isHaveDeclarationCommaOperator = true;
                    statement.InitialisationStatement.Accept(this);
                    CurWriter.WriteLine();
                }
            }
            CurWriter.WriteString(ResourceKeys.ForOpen());
            if (isHaveDeclarationCommaOperator == false && statement.InitialisationStatement != null)
            {
                statement.InitialisationStatement.Accept(this);
            }
            else
            {
                CurWriter.WriteString(ResourceKeys.Semicolon());
            }
            // The condition and the increment are optional; the separating semicolon and the
            // closing text are always written.
            if (statement.GetCondition() != null)
            {
                statement.GetCondition().Accept(this);
            }
            CurWriter.WriteString(ResourceKeys.Semicolon());
            if (statement.GetIncrement() != null)
            {
                statement.GetIncrement().Accept(this);
            }
            CurWriter.WriteString(ResourceKeys.ConditionClose());
            CurWriter.WriteLine();

            statement.Statement.Accept(this);

        }

        /// <summary>
        /// Writes a method or function declaration. The owning class comes from Result, which the
        /// caller sets before visiting, as WriteLastDeclarationList does. Interface methods and
        /// delegates end after the signature. Closures get no leading or trailing newline and write
        /// the lambda arrow before the body.
        /// </summary>
        public virtual void Visit(FunctionDeclarationStatement statement)
        {
            var vvv = Result as JsDictionaryObject;
            var writer = OutPutWriter;
            if (statement.MethodDeclarationType != MethodDeclarationType.ClosureMethod)
            {
                writer.WriteNewLine();
            }
            // C# interface methods are written without modifiers; every other declaration gets
            // them.
            if (statement.MethodDeclarationType != MethodDeclarationType.InterfaceMethod || writer.Language != LanguageType.WinCSharp)
            {
                Modifiers modifiers = statement.GetModifiers();
                var isWinPHPFirst = false;
                // Looks for the first parameter that carries the PHP-first annotation. For PHP
                // output that parameter is removed from the list, and the body gains two leading
                // statements: a new instance of the parameter's type stored under its name, then a
                // call on this to the clone method with that name as argument. For other languages
                // the scan just stops there.
                foreach (var item in statement.Parameters)
                {
                    if (item.Annotations != null)
                    {
                        foreach (var issher in item.Annotations)
                        {
                            if (issher.GetLabel() == ResourceKeys.WinPhpFirstAnnotation())
                            {
                                isWinPHPFirst = true;
                                break;
                            }
                        }
                    }
                    if (isWinPHPFirst)
                    {
                        if (writer.Language != LanguageType.WinPHP)
                        {
                            break;
                        }
                        // remove
                        statement.Parameters.Remove(item);
                        // make first line
                        var blockstate = statement.Statement as BlockStatement;
                        MethodCall methodCall = new MethodCall();
                        methodCall.Arguments.Add(new ClassIdentifier(item.GetName()));
                        var methodName = new PropertyExpression(ResourceKeys.CloneMethodName())
                        {
                            PropertyType = PropertyTypeEnum.MethodCall
                        };
                        var memberName = new MemberExpression(
                            methodName,
                             new Identifier(ResourceKeys.ThisKeyword()));
                        methodCall.Callee = memberName;
                        var me = new MemberExpression(methodCall, memberName);
                        // AddFirst puts each statement at the front, so adding the call first and
                        // the declaration second leaves the declaration first.
                        blockstate.GetStatements().AddFirst(new ExpressionStatement(me));
                        VariableDeclarationStatement vd = new VariableDeclarationStatement();
                        vd.Type = item.GetParameterType();
                        vd.VariableName = item.GetName();
                        vd.Initializer = new NewExpression(new ClassIdentifier(item.GetParameterType().TypeName));
                        blockstate.GetStatements().AddFirst(vd);
                        // The loop ends right after the parameter list changed, so the foreach
                        // enumerator never advances over the modified list, which would throw
                        // InvalidOperationException.
                        break;
                    }
                }
                WriteFunDeclarationModifiers(modifiers, statement, vvv as JsConstructor);
            }
            writer.WriteAutoCodeIndent();
            // Delegates get the delegate keyword before the signature.
            if (statement.MethodDeclarationType == MethodDeclarationType.Delegate)
            {
                writer.WriteRaw2(ResourceKeys.DelegateKeyword());
                writer.WriteWhiteSpace();
            }

            VisitFunctionTypeParametersAtStart(statement.GetTypeParameters());
            this.WriteFunctionDeclarationTitle(statement, vvv);
            this.WriteFunctionDeclarationThrows(statement.Throws, vvv);
            // Delegates and interface methods have no body, so the statement end closes them.
            if (statement.MethodDeclarationType == MethodDeclarationType.Delegate ||
                statement.MethodDeclarationType == MethodDeclarationType.InterfaceMethod)
            {
                this.WriteStatementEnd();
                return;
            }
            if (statement.MethodDeclarationType == MethodDeclarationType.ClosureMethod)
            {
                WriteFunctionDeclarationClosureMethodTag(statement);
            }

            VisitFunctionStatement(statement);
            if (statement.MethodDeclarationType != MethodDeclarationType.ClosureMethod)
            {
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Closures are written with the lambda arrow between the signature and the body.
        /// </summary>
        public virtual void WriteFunctionDeclarationClosureMethodTag(FunctionDeclarationStatement statement)
        {
            this.OutPutWriter.WriteString(ResourceKeys.LambdaArrow());
        }

        /// <summary>
        /// Hook for a throws clause; the base writes nothing.
        /// </summary>
        public virtual void WriteFunctionDeclarationThrows(List<MemType> throws, JsDictionaryObject callTarget)
        {

        }

        /// <summary>
        /// Declarations without a Statement, such as bodiless ones, write no body here.
        /// </summary>
        public virtual void VisitFunctionStatement(FunctionDeclarationStatement statement)
        {
            if (statement.Statement != null)
            {
                this.Visit(statement.Statement as BlockStatement);
            }
        }
        /// <summary>
        /// In the base layout type parameters go after the name; the matching at-start hook is
        /// empty.
        /// </summary>
        public virtual void VisitFunctionTypeParametersAtEnd(TypeParameters typeParameters)
        {
            this.VisitTypeParameters(typeParameters, null);
        }
        public virtual void VisitFunctionTypeParametersAtStart(TypeParameters typeParameters)
        {

        }
        /// <summary>
        /// Generic arguments are written after the name through VisitGenerics; null or empty arrays
        /// write nothing.
        /// </summary>
        public virtual void VisitFunctionGenericAtEnd(MemType[] types)
        {
            if (types != null && types.Length > 0)
            {
                var list = new List<MemType>();
                list.AddRange(types);
                this.VisitGenerics(list);
            }
        }
        public virtual void VisitFunctionGenericAtStart(MemType[] types)
        {

        }
        /// <summary>
        /// Signature order: the return type, then the name with its type parameters and parameter
        /// list, then the use-parameters hook, which is empty here.
        /// </summary>
        public virtual void WriteFunctionDeclarationTitle(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            WriteFunctionDeclarationReturnType(statement);
            WriteFunctionDeclarationNameParm(statement, callTarget);
            WriteFunctionDeclarationUseParm(statement, callTarget);
        }

        public virtual void WriteFunctionDeclarationUseParm(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
        }

        /// <summary>
        /// Closures are anonymous, so no name is written for them.
        /// </summary>
        public virtual void WriteFunctionDeclarationName(FunctionDeclarationStatement statement)
        {
            if (statement.MethodDeclarationType != MethodDeclarationType.ClosureMethod)
            {
                CurWriter.WriteString(statement.Name);
            }
        }

        /// <summary>
        /// Writes the name, the type parameters, a space, then the parameters between
        /// WriteExtendsStart and WriteExtendsEnd, followed by a hook for trailing text.
        /// </summary>
        public virtual void WriteFunctionDeclarationNameParm(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            WriteFunctionDeclarationName(statement);
            this.VisitFunctionTypeParametersAtEnd(statement.GetTypeParameters());
            CurWriter.WriteWhiteSpace();
            CurWriter.WriteExtendsStart();
            WriteFunctionDeclarationParms(statement, callTarget);
            CurWriter.WriteExtendsEnd();
            this.WriteFunctionDeclarationNameParmEnd(statement, callTarget);
        }
        public virtual void WriteFunctionDeclarationNameParmEnd(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {

        }

        public virtual void WriteFunctionDeclarationParms(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            this.WriteFunctionDeclarationParmsCore(statement.Parameters, statement, callTarget);
        }

        /// <summary>
        /// Parameters are separated by commas. The first one gets no comma unless
        /// WriteFunctionDeclarationParmsBegin returns false, which lets an override write leading
        /// parameters first. Each parameter's type is resolved and bound in the current scope under
        /// the parameter name, so the body can resolve it.
        /// </summary>
        public virtual void WriteFunctionDeclarationParmsCore(List<FormalParameter> parameters, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            bool isF = WriteFunctionDeclarationParmsBegin(statement, callTarget);
            foreach (var param in parameters)
            {

                if (isF)
                {
                    isF = false;
                }
                else
                {
                    CurWriter.WriteComma();
                }
                var instance = GetTypeInstance(param.GetParameterType().TypeName);

                WriterFunctionDeclarationSingleParameter(instance, param, statement, callTarget);
                CurrentScope.AddProperty(param.GetName(), instance);
            }
        }
        public virtual bool WriteFunctionDeclarationParmsBegin(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            return true;
        }
        /// <summary>
        /// The default type name means no return value and is written as void. Any other type, or a
        /// null return type, goes through Visit(MemType), which writes nothing for null.
        /// </summary>
        public virtual void WriteFunctionDeclarationReturnType(FunctionDeclarationStatement statement)
        {
            if (statement.MethodDeclarationType != MethodDeclarationType.ClosureMethod)
            {
                if (statement.GetReturnType() != null && statement.GetReturnType().TypeName == MemType.CreateDefault().TypeName)
                {
                    CurWriter.WriteRaw2(ResourceKeys.VoidKeyword());
                }
                else
                {
                    Visit(statement.GetReturnType());
                }
                CurWriter.WriteWhiteSpace();
            }
        }
        /// <summary>
        /// Each type parameter is rendered in its own writer. The texts are joined with commas
        /// between the less-than and greater-than operator texts. Absent or empty lists write
        /// nothing.
        /// </summary>
        public virtual void VisitTypeParameters(TypeParameters typeParameters, JsInstance that)
        {
            if (typeParameters == null ||
                typeParameters.TypeParameterList == null ||
                typeParameters.TypeParameterList.Count < 1)
            {
                return;
            }
            var list = new List<string>();
            foreach (var item in typeParameters.TypeParameterList)
            {
                CreateAndPushWriter(OutScopeType.None);
                VisitTypeParameter(item, that);
                var oWriter = PopWrite();
                list.Add(oWriter.ToString());
            }
            WriteTypeParameters(list);
        }

        public virtual void WriteTypeParameters(List<string> tparamlist)
        {
            if (tparamlist.Count > 0)
            {
                CurWriter.WriteString(ResourceKeys.LesserOperator());
                CurWriter.WriteString(string.Join(ResourceKeys.CommaSeparator(), tparamlist.ToArray()));
                CurWriter.WriteString(ResourceKeys.GreaterOperator());
            }
        }
        public virtual void VisitTypeParameter(TypeParameter tparam, JsInstance that)
        {
            CurWriter.WriteString(tparam.Name);
        }

        /// <summary>
        /// Parameter order: inline annotations separated by spaces, then type and name, then the
        /// default-value hook, which the base leaves empty.
        /// </summary>
        public virtual void WriterFunctionDeclarationSingleParameter(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            this.VisitAnnotations(parm.Annotations, statement, callTarget as JsConstructor, false);
            this.WriterFunctionDeclarationSingleParameterCore(typeins, parm, statement, callTarget);
            this.WriteSetDefaultValueNull(typeins, parm, statement, callTarget);
        }
        public virtual void WriterFunctionDeclarationSingleParameterCore(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            WriterFunctionDeclarationSingleParameterType(typeins, parm, statement, callTarget);
            CurWriter.WriteWhiteSpace();
            WriterFunctionDeclarationSingleParameterName(typeins, parm, statement, callTarget);
        }
        public virtual void WriterFunctionDeclarationSingleParameterName(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            WriterVariableName(parm.GetName());
        }
        public virtual void WriterFunctionDeclarationSingleParameterType(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            // An annotation matching ResourceKeys.NullableAnnotation sets the flag passed to
            // WriterTypeName; the base WriterTypeName doesn't read that flag.
            var nullableAnnotation = ScriptHelpers.FindAnnotation(parm.Annotations, ResourceKeys.NullableAnnotation());
            WriterTypeName(typeins, parm.GetParameterType().TypeName, nullableAnnotation != null);
            VisitGenerics(parm.GetParameterType().GenericArguments);
        }

        public virtual void WriteSetDefaultValueNull(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {


        }
        public virtual void WriteFunDeclarationModifiers(Modifiers modifiers, Statement curStatement, JsConstructor curClass)
        {
            this.Visit(modifiers, curStatement, curClass);
        }
        /// <summary>
        /// Anonymous function expressions are copied into a declaration and written the same way as
        /// one.
        /// </summary>
        public void Visit(FunctionExpression fe)
        {
            // Create instance of a FunctionDeclarationStatement so we can reuse
            // the function code
            FunctionDeclarationStatement functionDc = new FunctionDeclarationStatement();
            fe.CopyTo(functionDc);

            Visit(functionDc);
        }

        /// <summary>
        /// Writes the deferred functions as members of jsc. Result is set to jsc before each visit,
        /// because that is where the declaration visitor reads its owner.
        /// </summary>
        public void WriteLastDeclarationList(JsConstructor jsc)
        {
            if (visitAddFunctionDeclarationList != null &&
                visitAddFunctionDeclarationList.Count > 0)
            {
                foreach (var item in visitAddFunctionDeclarationList)
                {
                    Result = jsc;
                    Visit(item);
                }
            }
        }
        /// <summary>
        /// Writes the name first, then resolves it through a scope binding or as a member of the
        /// class bound to this. this and the original this keyword get themselves as declared type,
        /// with the keyword as declared name. Unresolved names extend the buffer used for CLR
        /// lookup.
        /// </summary>
        public void Visit(Identifier expression)
        {
            Result = null;
            string vName = bUpper = expression.GetName();
            WriteIdentifierName(vName);
            Descriptor td = null;
            if (CurrentScope.TryGetDescriptor(vName, out td))
            {
                if (td.IsAccessor() == false)
                {
                    Result = td.ReadValue(CurrentScope);
                }
                else
                {
                    AliasDescriptor tn = (td as AliasDescriptor);
                    SetResult(tn.ReadValue(CurrentScope), tn.GetScope());
                }
                if (Result != null)
                {
                    if (vName == ResourceKeys.ThisKeyword() || vName == ResourceKeys.OriginThisKeyword())
                    {
                        Result.SetDeclaredType(Result);
                        Result.SetDeclaredName(vName);
                    }
                    return;
                }
            }
            else
            {
                Descriptor dt = null;
                if (CurrentScope.TryGetDescriptor(ResourceKeys.ThisKeyword(), out dt))
                {
                    ValueDescriptor accget = dt as ValueDescriptor;
                    if (accget != null)
                    {
                        JsInstance instance = accget.ReadValue(this.CurrentScope);
                        if (instance != null)
                        {
                            ClassConstructor csc = instance as ClassConstructor;
                            if (csc != null)
                            {
                                JsInstance tempClass = null;
                                if (csc.TryGetValue(vName, out tempClass))
                                {
                                    SetResult(tempClass, csc);
                                    this.OutPutWriter.WriteString(vName);
                                }
                            }
                        }
                    }
                }
            }

            // null and undefined resolve to their singleton values even if something else matched
            // above.
            if (vName == ResourceKeys.NullKeyword())
            {
                Result = JsPlaceholderObject.Shared;
            }
            if (vName == ResourceKeys.UndefinedKeyword())
            {
                Result = JsUndefined.Instance;
            }

            if (Result == null)
            {
                if (nam == null)
                    nam = new StringBuilder();
                nam.Append(vName);
            }
        }
        public virtual void WriteIdentifierName(string propertyName)
        {
            this.OutPutWriter.WriteString(propertyName);
        }

        /// <summary>
        /// An if that is the else branch of another if writes the else-if keyword. The parent sets
        /// IsIfElse on it before visiting it, so chains come out flat instead of nested.
        /// </summary>
        public void Visit(IfStatement statement)
        {
            if (statement.IsIfElse)
            {
                this.OutPutWriter.WriteString(ResourceKeys.ElseIfKeyword());
            }
            else
            {
                this.OutPutWriter.WriteString(ResourceKeys.IfKeyword());
            }
            this.OutPutWriter.WriteString(ResourceKeys.ConditionOpen());

            statement.GetCondition().Accept(this);
            // A condition that resolved to null throws a ReferenceError.
            this.EnsureIdentifierIsDefined(Result);
            this.OutPutWriter.WriteString(ResourceKeys.ConditionClose());
            this.OutPutWriter.WriteLine();
            statement.GetThenBranch().Accept(this);
            this.OutPutWriter.WriteLine();

            if (statement.GetElseBranch() != null)
            {
                if (statement.GetElseBranch() is IfStatement)
                {
                    (statement.GetElseBranch() as IfStatement).IsIfElse = true;
                    statement.GetElseBranch().Accept(this);
                }
                else
                {
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteString(ResourceKeys.ElseKeyword());
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteLine();
                    statement.GetElseBranch().Accept(this);
                    this.OutPutWriter.WriteLine();
                }
            }
        }

        /// <summary>
        /// Reads obj[index], where obj is the Result left by the preceding visit. A null Result
        /// throws a ReferenceError, and a value that isn't a JsObject throws InvalidCastException.
        /// Strings give the character at the index, so index 1 of 'abc' gives 'b'. Nothing is
        /// written.
        /// </summary>
        public void Visit(Indexer indexer)
        {
            EnsureIdentifierIsDefined(Result);
            var instance = (JsObject)Result;
            indexer.GetIndex().Accept(this);
            // Empty instances need CLR access, so this throws SecurityException when AllowClr is
            // false.
            if (instance.IsEmpty())
            {
                EnsureAccess();
            }

            if (instance.GetClassName() == ResourceKeys.StringClassName())
            {
                // An index that is out of range or can't be converted falls through to the general
                // lookups below instead of failing.
                try
                {
                    SetResult(Global.StringClass.CreateInstance(instance.ToString()[Convert.ToInt32(Result.ToNumber())].ToString()), instance);
                    return;
                }
                catch
                {
                }
            }

            if (instance.GetScopeChain() != null)
            {
                SetResult(instance.GetScopeChain().GetIndexed(instance, Result), instance);
                return;
            }

            SetResult(instance.GetByValue(Result), instance);
        }

        /// <summary>
        /// Result is set to the new object before each entry so the entry visit can attach its
        /// value to it; the object is the final result.
        /// </summary>
        public void Visit(JsonExpression json)
        {
            JsObject o = Global.ObjectClass.CreateObject();
            foreach (var item in json.Entries)
            {
                Result = o;
                item.Value.Accept(this);
            }
            Result = o;
        }

        /// <summary>
        /// The object is visited before the member name so PropertyExpression finds it in Result.
        /// When CLR access is on, the chain ended undefined and a name is buffered, the buffer is
        /// resolved as a CLR type such as System.Text.StringBuilder. A type that is found is
        /// wrapped and the buffer is reset.
        /// </summary>
        public void Visit(MemberExpression expression)
        {
            if (expression.Member != null)
            {
                expression.Member.Accept(this);
            }
            expression.Target.Accept(this);
            if (AllowClr && Result == JsUndefined.Instance && nam != null && nam.Length > 0)
            {
                EnsureAccess();
                Type type = typeResolver.ResolveType(nam.ToString());
                if (type != null)
                {
                    Result = Global.WrapClr(type);
                    nam = new StringBuilder();
                }
            }
        }

        /// <summary>
        /// A null type writes nothing; otherwise the type name is written, followed by its generic
        /// arguments.
        /// </summary>
        public void Visit(MemType expression)
        {
            if (expression != null)
            {
                var instance = GetTypeInstance(expression.TypeName);
                WriterTypeName(instance, expression.TypeName, false);
                VisitGenerics(expression.GenericArguments);
            }
        }
        /// <summary>
        /// Two arguments Int and String give the less-than text, Int, the comma separator, String
        /// and the greater-than text.
        /// </summary>
        public virtual void VisitGenerics(List<MemType> list)
        {
            if (list != null && list.Count > 0)
            {
                CurWriter.WriteString(ResourceKeys.LesserOperator());
                bool isF = true;
                foreach (var item in list)
                {
                    if (isF)
                    {
                        isF = false;
                    }
                    else
                    {
                        CurWriter.WriteString(ResourceKeys.CommaSeparator());
                    }
                    Visit(item);
                }
                CurWriter.WriteString(ResourceKeys.GreaterOperator());
            }
        }

        /// <summary>
        /// The arguments are rendered to text first. A label that resolves to a constructor writes
        /// the whole annotation through that constructor. Otherwise the open text, the label, the
        /// argument list when present and the close text are written.
        /// </summary>
        public virtual void Visit(Annotation methodCall)
        {
            JsInstance[] args = null;
            if (methodCall.GetExpressions() != null && methodCall.GetExpressions().Count > 0)
            {
                args = new JsInstance[methodCall.GetExpressions().Count];
                this.WriteFunParams(args, methodCall.GetExpressions());
            }
            var IAttributeFactory = (GetTypeInstance(methodCall.GetLabel()) as JsConstructor);
            if (IAttributeFactory != null)
            {
                IAttributeFactory.WriteAnnotationBlock(this, methodCall, args);
                return;
            }

            VisitAnnotationBegin();
            this.CurWriter.WriteString(methodCall.GetLabel());
            if (args != null && args.Length != 0)
            {
                WriteFunParamsList(args);
            }
            VisitAnnotationEnd();
        }

        public virtual void VisitAnnotationBegin()
        {
            CurWriter.WriteString(ResourceKeys.AnnotationOpen());
        }

        public virtual void VisitAnnotationEnd()
        {
            CurWriter.WriteString(ResourceKeys.AnnotationClose());
        }

        /// <summary>
        /// Each argument's native value is written as text, comma-separated between the extends
        /// markers. Null arguments and null native values are skipped.
        /// </summary>
        public void WriteFunParamsList(JsInstance[] parameters)
        {
            CurWriter.WriteExtendsStart();
            List<string> list = new List<string>();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i] != null && parameters[i].NativeValue() != null)
                {
                    list.Add(parameters[i].NativeValue().ToString());
                }
            }
            CurWriter.WriteString(string.Join(ResourceKeys.CommaSeparator(), list.ToArray()));
            CurWriter.WriteExtendsEnd();
        }


        /// <summary>
        /// The callee has already been visited, so Result holds the function and CallTarget the
        /// object it was read from. Both are captured here, because visiting the arguments
        /// overwrites them.
        /// </summary>
        public void Visit(MethodCall methodCall)
        {
            JsDictionaryObject callTarget = CallTarget;
            JsInstance temp = Result;
            // A missing callee throws NotAFunction only when no name was visited; when there is a
            // name, such as an unresolved method, the call continues.
            if (temp == JsUndefined.Instance || Result == null)
            {
                if (string.IsNullOrEmpty(bUpper))
                {
                    throw new DallaRen.Native.JsException(Global.TypeErrorClass
                                                               .CreateError(ResourceKeys.NotAFunction()));
                }
            }
            MemType[] genericParameters = null;
            // Generic arguments are passed on only when CLR access is allowed.
            if (AllowClr && (methodCall.Generics.Count > 0))
            {
                genericParameters = methodCall.Generics.ToArray();
            }
            var arguments = new JsInstance[methodCall.Arguments.Count];
            WriteFunParams(arguments, methodCall.Arguments);
            var func = temp as JsFunction;

            // A callee that isn't a function but is written as a method-call property gets a new
            // function object named after the property, so calls to members the script doesn't
            // define still go through ExecuteFunction.
            if (func == null)
            {
                var me = methodCall.Callee as MemberExpression;
                if (me != null)
                {
                    var pe = me.Target as PropertyExpression;
                    if (pe != null && pe.PropertyType == PropertyTypeEnum.MethodCall)
                    {
                        string name = pe.GetName();
                        var js = Global.FunctionClass.Create();
                        js.SetFunctionName(name);
                        func = js;
                    }
                }
            }


            if (func != null)
            {
                if (this.DebugMode)
                {
                    String s = func.GetFunctionName() + ResourceKeys.OpenParen();
                    string[] strings = new string[arguments.Length];
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        if (arguments[i] != null)
                            strings[i] = arguments[i].GetSourceText();
                        else
                            strings[i] = ResourceKeys.NullKeyword();
                    }
                    s = s + String.Join(ResourceKeys.ArgumentSeparator(), strings) + ResourceKeys.CloseParen();
                    CallStack.Push(s);
                }
                returnInstance = JsUndefined.Instance;

                // The arguments are copied before the call because parameters alias the argument
                // slots. A slot whose value changed by reference is assigned back to the member or
                // identifier that was passed there. Other argument expressions get no write-back.
                var backupArguments = new JsInstance[arguments.Length];
                arguments.CopyTo(backupArguments, 0);
                ExecuteFunction(func, callTarget, arguments, genericParameters);
                for (int i = 0; i < backupArguments.Length; i++)
                {
                    if (backupArguments[i] != arguments[i])
                    {
                        if (methodCall.Arguments[i] is MemberExpression && (methodCall.Arguments[i] as MemberExpression).Target is IPropertyNode)
                        {
                            this.Assign(methodCall.Arguments[i] as MemberExpression, arguments[i]);
                        }
                        else if (methodCall.Arguments[i] is Identifier)
                        {
                            this.Assign(new MemberExpression(methodCall.Arguments[i], null), arguments[i]);
                        }
                    }
                }
                if (this.DebugMode)
                {
                    CallStack.Pop();
                }

                // The return value becomes Result and the slot is reset, so the next call starts
                // from undefined.
                Result = returnInstance;


                returnInstance = JsUndefined.Instance;
            }
        }
        /// <summary>
        /// Each argument is written into its own writer. Its header and footer lines move to the
        /// current writer, and its body text becomes a string object in parameters, so callees
        /// receive source text rather than evaluated values. For an argument written as name =
        /// value whose target is a class identifier, the string is just that name.
        /// </summary>
        public virtual void WriteFunParams(JsInstance[] parameters, List<Expression> Arguments)
        {
            if (Arguments.Count > 0)
            {
                for (int i = 0; i < Arguments.Count; i++)
                {
                    var writer = CreateAndPushWriter(OutScopeType.None);
                    var expt = Arguments[i];
                    WriteFunParamExpression(expt);
                    PopWrite();
                    CurWriter.header.Append(writer.header);
                    CurWriter.footer.Append(writer.footer);
                    var jst = new StringObject(writer.body.ToString());
                    if (expt is AssignmentExpression)
                    {
                        var left = expt as AssignmentExpression;
                        if (left.GetOperator() == AssignmentOperator.Assign)
                        {
                            if (left.GetTarget() != null && left.GetTarget() is ClassIdentifier)
                            {
                                var ck = left.GetTarget() as ClassIdentifier;
                                if (ck != null && string.IsNullOrEmpty(ck.GetName()) == false)
                                {
                                    jst.SetStringValue(ck.GetName());
                                }
                            }
                        }
                    }
                    parameters[i] = jst;
                }
            }
        }

        public virtual void WriteFunParamExpression(Expression expression)
        {
            expression.Accept(this);
        }
        /// <summary>
        /// Annotations come first, each on its own line. Only one of static, public and protected
        /// is written, in that priority, so static plus public writes only static; sealed, virtual
        /// and override follow. Each test checks that all bits of the flag are set.
        /// </summary>
        public virtual void Visit(Modifiers modifiers, Statement curStatement, JsConstructor curClass)
        {
            this.VisitAnnotations(modifiers.Annotations, curStatement, curClass, true);
            if (modifiers.ModifierFlags == (modifiers.ModifierFlags | ModifyFlags.Static))
            {
                CurWriter.WriteRaw2(ResourceKeys.StaticKeyword());
                CurWriter.WriteWhiteSpace();
            }
            else if (modifiers.ModifierFlags == (modifiers.ModifierFlags | ModifyFlags.Public))
            {
                CurWriter.WriteRaw2(ResourceKeys.PublicKeyword());
                CurWriter.WriteWhiteSpace();
            }
            else if (modifiers.ModifierFlags == (modifiers.ModifierFlags | ModifyFlags.Protected))
            {
                CurWriter.WriteRaw2(ResourceKeys.ProtectedKeyword());
                CurWriter.WriteWhiteSpace();
            }
            if (modifiers.ModifierFlags == (modifiers.ModifierFlags | ModifyFlags.Sealed))
            {
                CurWriter.WriteRaw2(ResourceKeys.SealedKeyword());
                CurWriter.WriteWhiteSpace();
            }
            this.VisitModifyFlags(modifiers);
        }

        public virtual void VisitModifyFlags(Modifiers modifiers)
        {
            if (modifiers.ModifierFlags ==
                (modifiers.ModifierFlags | ModifyFlags.Virtual))
            {
                CurWriter.WriteRaw2(ResourceKeys.VirtualKeyword());
                CurWriter.WriteWhiteSpace();
            }
            if (modifiers.ModifierFlags ==
                (modifiers.ModifierFlags | ModifyFlags.Override))
            {
                CurWriter.WriteRaw2(ResourceKeys.OverrideKeyword());
                CurWriter.WriteWhiteSpace();
            }
        }
        public virtual void Visit(Expressions.InterfaceDeclaration expression)
        {

        }
        /// <summary>
        /// With isNewLine, each annotation goes on its own line, as for member declarations;
        /// otherwise annotations are separated by a space, as for parameters.
        /// </summary>
        public virtual void VisitAnnotations(List<Annotation> list, Statement curStatement, JsConstructor curClass, bool isNewLine)
        {
            foreach (var item in list)
            {
                item.Accept(this);
                if (isNewLine)
                {
                    CurWriter.WriteLine();
                }
                else
                {
                    CurWriter.WriteWhiteSpace();
                }
            }
        }
        /// <summary>
        /// Writes the modifiers, the name and an opening token, then the constants, each on a new
        /// line and separated by commas, then the end token.
        /// </summary>
        public virtual void Visit(EnumDeclaration expression)
        {
            expression.GetModifiers().Accept(this);
            CurWriter.WriteWhiteSpace();
            CurWriter.WriteString(expression.GetName());
            CurWriter.WriteWhiteSpace();
            CurWriter.WriteLine();
            CurWriter.WriteClosingToken();
            CurWriter.WriteLine();
            var flag = true;
            foreach (var item in expression.Constants)
            {
                if (flag)
                {
                    flag = false;
                }
                else
                {
                    CurWriter.WriteComma();
                }
                item.Accept(this);
            }
            CurWriter.WriteLine();
            CurWriter.WriteEndToken();
            CurWriter.WriteLine();
        }
        /// <summary>
        /// A constant with a value gets the type separator followed by the value expression.
        /// </summary>
        public virtual void Visit(EnumConstant expression)
        {
            CurWriter.WriteLine();
            CurWriter.WriteString(expression.GetName());
            if (expression.GetValue() != null)
            {
                MakeEnumConstExpression(expression);
            }
        }
        private void MakeEnumConstExpression(EnumConstant expression)
        {
            if (expression.GetValue() != null)
            {
                CurWriter.WriteTypeSeparator();
                expression.GetValue().Accept(this);
            }
        }
        /// <summary>
        /// Writes the new token and the type with its generics, then requires the type to resolve
        /// to a function; otherwise it throws NotAConstructor with the type's text. When CLR access
        /// is on, the type didn't resolve and generics were given, the buffered name gets the arity
        /// marker and the argument count (marker and 2 for two generic arguments), and the resolved
        /// generic definition is closed over the argument types.
        /// </summary>
        public void Visit(NewExpression expression)
        {
            Result = null;
            WriteNewToken(expression);
            expression.TypeExpression.Accept(this);
            VisitGenerics(expression.Generics);
            if (AllowClr && Result == JsUndefined.Instance && nam != null && nam.Length > 0 && expression.Generics.Count > 0)
            {
                string str = nam.ToString();
                nam = new StringBuilder();
                Type[] typeArray = new Type[expression.Generics.Count];
                try
                {
                    int index = 0;
                    foreach (var expr in expression.Generics)
                    {
                        // The generic arguments are visited again to obtain their Type values; any
                        // failure is wrapped in a DallaRenException.
                        expr.Accept(this);
                        typeArray[index] = Global.Marshaller.MarshalJsValue<Type>(Result);
                        index++;
                    }
                }
                catch (Exception exception)
                {
                    throw new DallaRenException(ResourceKeys.GenericTypeResolveError(), exception);
                }
                str = str + ResourceKeys.GenericArityMarker() + typeArray.Length.ToString();
                Result = Global.Marshaller.MarshalClrValue<Type>(typeResolver.ResolveType(str).MakeGenericType(typeArray));
            }
            if ((Result == null) || !(Result is JsFunction))
            {
                string str2 = ResourceKeys.EmptyText();
                if (expression.TypeExpression != null)
                {
                    str2 = expression.TypeExpression.ToString();
                }
                throw new DallaRen.Native.JsException(Global.ErrorClass.CreateError(ResourceKeys.NotAConstructor() + str2));
            }
            JsFunction result = (JsFunction)Result;

            var arguments = new JsInstance[expression.Arguments.Count];
            WriteFunParams(arguments, expression.Arguments);
            // The constructor runs as a NamedConstructor call with the type function as receiver.
            // Result is then the type function itself, not a created instance.
            ExecuteFunction(new NamedConstructor(Global), result, arguments, (expression.Generics == null) ? null : expression.Generics.ToArray());
            Result = result;
        }

        public virtual void WriteNewToken(NewExpression expression)
        {
            this.OutPutWriter.WriteRaw2(Keywords.ObjectBaseName);
            this.OutPutWriter.WriteWhiteSpace();
        }
        /// <summary>
        /// Visits the top-level statements in order, each on a new line with Result cleared first.
        /// Per-run state is reset at the start, and a raised exit flag ends the run early and is
        /// cleared.
        /// </summary>
        public void Visit(Program program)
        {
            nam = null;
            exit = false;
            bUpper = String.Empty;
            foreach (var statement in program.GetStatements())
            {
                CurrentStatement = statement;

                if (DebugMode)
                {
                    OnStep(CreateDebugInformation(statement));
                }

                Result = null;
                this.OutPutWriter.WriteLine();
                statement.Accept(this);

                if (exit)
                {
                    exit = false;
                    return;
                }
            }
        }
        /// <summary>
        /// The owner class comes from Result. A function-typed property first binds its type
        /// instance on the owner under the script name. C# output uses property syntax; other
        /// languages get the getter and setter as separate methods whose names carry the get and
        /// set keyword prefixes.
        /// </summary>
        public virtual void Visit(PropertyDeclarationExpression expression)
        {
            var vvv = Result as JsDictionaryObject;
            var writer = OutPutWriter;

            if (expression.IsFunc)
            {
                writer.WriteLine();
                Result = this.GetTypeInstance(expression.PropertyType.TypeName);
                vvv.AddProperty(expression.ScriptName, Result);
            }
            writer.WriteNewLine();
            if (OutLanguage == LanguageType.WinCSharp)
            {
                VisitCSharpPropertyDeclarationExpression(expression, vvv, writer);
            }
            else
            {
                if (expression.Getter != null)
                {
                    var getStatement = new FunctionDeclarationStatement();
                    expression.Getter.CopyTo(getStatement);
                    getStatement.Name = ResourceKeys.GetKeyword() + getStatement.Name;
                    this.Visit(getStatement);
                }
                if (expression.Setter != null)
                {
                    var setStatement = new FunctionDeclarationStatement();
                    expression.Setter.CopyTo(setStatement);
                    setStatement.Name = ResourceKeys.SetKeyword() + setStatement.Name;
                    this.Visit(setStatement);
                }
            }
        }
        /// <summary>
        /// Writes a C# property, optionally with delegate plumbing. Delegate mode needs a
        /// delegate-property annotation with more than two arguments. Its first three arguments,
        /// trimmed of spaces and quotes, name the delegate, the class type property and the class
        /// type, and the annotations are replaced by a single indexer-name annotation.
        /// </summary>
        public virtual void VisitCSharpPropertyDeclarationExpression(PropertyDeclarationExpression expression, JsDictionaryObject callTarget, OutPutWriter writer)
        {
            var delegatePropertyAnnotation = ScriptHelpers.FindAnnotation(expression.Modifiers.Annotations, ResourceKeys.DelegatePropertyAnnotation());
            var isCreateIndexer = false;
            string classTypeParamPro = ResourceKeys.EmptyText(), classTypeParam = ResourceKeys.EmptyText(),
                dName = ResourceKeys.EmptyText(), delegateEventName = ResourceKeys.EmptyText(),
                getDeleName = ResourceKeys.EmptyText(), setDeleName = ResourceKeys.EmptyText();
            // delegateProperty
            if (delegatePropertyAnnotation != null)
            {
                JsInstance[] args = null;
                if (delegatePropertyAnnotation.GetExpressions() != null && delegatePropertyAnnotation.GetExpressions().Count > 2)
                {
                    args = new JsInstance[delegatePropertyAnnotation.GetExpressions().Count];
                    this.WriteFunParams(args, delegatePropertyAnnotation.GetExpressions());
                    isCreateIndexer = true;
                    dName = args[0].ToStringValue().Trim().Trim('"');
                    classTypeParamPro = args[1].ToStringValue().Trim().Trim('"');
                    if (classTypeParamPro.Contains('.'))
                    {
                        // A dotted class type property keeps only its last segment, so a.b.Size
                        // becomes Size.
                        var splits = classTypeParamPro.Split('.');
                        classTypeParamPro = splits[splits.Length - 1];
                    }
                    classTypeParam = args[2].ToStringValue().Trim().Trim('"');
                    delegateEventName = ResourceKeys.DelegateFieldPrefix() + CaseConverter.LowerFirstLetter(expression.Name);
                    getDeleName = CaseConverter.UpperFirstLetter(dName);
                    setDeleName = ResourceKeys.DelegateFieldPrefix() + CaseConverter.LowerFirstLetter(dName);
                }
            }
            if (isCreateIndexer)
            {
                expression.Modifiers.Annotations = new List<Annotation>();
                var temp = expression.Modifiers.Annotations;
                var indexerAnnotation = new Annotation();
                indexerAnnotation.SetLabel(ResourceKeys.IndexerNameAnnotation());
                temp.Add(indexerAnnotation);
            }
            this.WriteFunDeclarationModifiers(expression.Modifiers, expression, callTarget as JsConstructor);
            writer.WriteWhiteSpace();
            this.Visit(expression.PropertyType);
            writer.WriteWhiteSpace();
            CurWriter.WriteString(expression.Name);
            CurWriter.WriteWhiteSpace();
            this.OutPutWriter.WriteClosingToken();
            this.OutPutWriter.WriteLine();
            if (expression.Getter != null)
            {
                CurWriter.WriteString(ResourceKeys.GetKeyword());
                // A getter with a body is written as a block. In delegate mode without a body it
                // returns the delegate event field. Otherwise it is an auto-accessor ending in a
                // semicolon.
                if (expression.IsFunc == false && expression.Getter.Statement != null)
                {
                    this.Visit(expression.Getter.Statement as BlockStatement);
                }
                else if (isCreateIndexer)
                {
                    this.OutPutWriter.WriteClosingToken();
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteString(
                        ResourceKeys.ReturnPrefix()
                        + delegateEventName
                        + ResourceKeys.Semicolon()
                        );
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteEndToken();
                }
                else
                {
                    this.OutPutWriter.WriteSemicolon();
                }
                this.OutPutWriter.WriteLine();
            }

            if (expression.Setter != null)
            {
                CurWriter.WriteString(ResourceKeys.SetKeyword());
                if (expression.IsFunc == false && expression.Setter.Statement != null)
                {
                    // The setter body sees the value keyword bound to the property's type
                    // instance.
                    var tagetGlobal = this.GetTypeInstance(expression.PropertyType.TypeName);
                    this.CurrentScope.AddProperty(ResourceKeys.ValueKeyword(), tagetGlobal);
                    this.Visit(expression.Setter.Statement as BlockStatement);
                }
                else if (isCreateIndexer)
                {
                    this.OutPutWriter.WriteClosingToken();
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteString(
                        delegateEventName
                        + ResourceKeys.DelegateSetterLineEnd()
                        );
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteString(
                        ResourceKeys.DelegateSetterPrefix()
                        + delegateEventName
                        + ResourceKeys.DelegateSetterSuffix()
                        );
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteString(
                        setDeleName
                        + ResourceKeys.AssignText()
                        + delegateEventName
                        + ResourceKeys.DotText()
                        + CaseConverter.UpperFirstLetter(classTypeParamPro)
                        + ResourceKeys.Semicolon()
                        );
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteString(ResourceKeys.CloseBrace());
                    this.OutPutWriter.WriteLine();
                    this.OutPutWriter.WriteEndToken();
                }
                else
                {
                    this.OutPutWriter.WriteSemicolon();
                }
                this.OutPutWriter.WriteLine();
            }

            this.OutPutWriter.WriteEndToken();
            this.OutPutWriter.WriteLine();
            // Delegate mode appends field and helper member text built from ResourceKeys templates
            // and the names computed above, and registers the using that this text needs.
            if (isCreateIndexer)
            {
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.DelegateClassLine());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.DelegateFieldDeclaration()
                    + classTypeParam
                    + ResourceKeys.SpaceText()
                    + setDeleName
                    + ResourceKeys.Semicolon()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.DelegateClassLine());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.DelegatePropertyDeclaration()
                    + expression.PropertyType.TypeName
                    + ResourceKeys.SpaceText()
                    + delegateEventName
                    + ResourceKeys.Semicolon()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.DelegateNameLinePrefix()
                    + dName
                    + ResourceKeys.DelegateNameLineSuffix()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.DelegateGetterLine());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.DelegateGetterPrefix()
                    + getDeleName
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.OpenBrace());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.DelegateSetterLine());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.ReturnPrefix()
                    + setDeleName
                    + ResourceKeys.Semicolon()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.DelegateBlockSeparator());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.DelegateMethodLine());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.DelegateMethodPrefix()
                    + delegateEventName
                    + ResourceKeys.DelegateMethodSuffix()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.SpaceText()
                    + delegateEventName
                    + ResourceKeys.DelegateTypeSeparator()
                    + expression.PropertyType.TypeName
                    + ResourceKeys.DelegateTypeSuffix()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.CloseBrace());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.SpaceText()
                    + setDeleName
                    + ResourceKeys.DelegateSetterLineEnd()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(
                    ResourceKeys.SpaceText()
                    + delegateEventName
                    + ResourceKeys.DotText()
                    + CaseConverter.UpperFirstLetter(classTypeParamPro)
                    + ResourceKeys.DelegateSetterLineEnd()
                    );
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.CloseBrace());
                this.OutPutWriter.WriteLine();
                this.OutPutWriter.WriteString(ResourceKeys.CloseBrace());
                this.OutPutWriter.WriteLine();
                this.WriteUsingData(ResourceKeys.DelegateUsing());
            }

        }

        /// <summary>
        /// Looks up the name on the object left in Result. An own accessor property writes nothing
        /// here. For writes it returns undefined marked PropertySet; for reads it returns the
        /// getter's value marked PropertyGet, and a null getter result falls back to a field with
        /// the first letter lower-cased (Name to name). A plain own value writes the separator and
        /// the name unless this is a method call. A prototype accessor is handled like an own one.
        /// Anything else is undefined and extends the CLR name buffer.
        /// </summary>
        public void Visit(PropertyExpression expression)
        {
            var instance = Result as JsDictionaryObject;
            Result = null;
            string name = bUpper = expression.GetName();
            JsInstance value = null;
            // Begin test whether we have a getter/setter
            if ((instance != null) && (instance.GetDescriptor(name) is AccessorDescriptor))
            {
                AccessorDescriptor property = instance.GetDescriptor(name) as AccessorDescriptor;
                if (expression.IsWrite)
                {
                    property.WriteValue(instance, JsUndefined.Instance);
                    value = JsUndefined.Instance;
                    expression.PropertyType = PropertyTypeEnum.PropertySet;
                }
                else
                {
                    returnInstance = null;
                    value = property.ReadValue(instance);
                    if (value == null)
                    {
                        string tempName = CaseConverter.LowerFirstLetter(name);

                        instance.TryGetValue(tempName, out value);
                        if (value == null)
                        {
                            value = JsUndefined.Instance;
                        }
                    }

                    expression.PropertyType = PropertyTypeEnum.PropertyGet;
                }
                SetResult(value, instance);


                return;
            }

            if ((instance != null) && instance.TryGetValue(name, out value))
            {
                if (expression.PropertyType != PropertyTypeEnum.MethodCall)
                {
                    CurWriter.WriteAlternateSeparator();
                    CurWriter.WriteString(name);
                }
                if (value == null)
                {
                    value = JsUndefined.Instance;
                }

                SetResult(value, instance);

                return;
            }

            if ((instance != null) && instance is JsFunction &&
                ((JsFunction)instance).GetPrototype().TryGetValue(name, out value))
            {
                var descriptor = ((JsFunction)instance).GetPrototype().GetDescriptor(name);
                if ((descriptor is AccessorDescriptor) && (expression.PropertyType != PropertyTypeEnum.MethodCall))
                {
                    AccessorDescriptor value3 = descriptor as AccessorDescriptor;
                    if (expression.IsWrite)
                    {
                        value3.WriteValue(instance, JsUndefined.Instance);
                        value = JsUndefined.Instance;
                        expression.PropertyType = PropertyTypeEnum.PropertySet;
                    }
                    else
                    {
                        returnInstance = null;
                        value = value3.ReadValue(instance);
                        if (value == null)
                        {
                            string str3 = CaseConverter.LowerFirstLetter(name);
                            instance.TryGetValue(str3, out value);
                            if (value == null)
                            {
                                value = JsUndefined.Instance;
                            }
                        }
                        expression.PropertyType = PropertyTypeEnum.PropertyGet;
                    }
                }
                SetResult(value, instance);


                return;
            }
            // End
            if ((Result == null) && (nam != null) && (nam.Length > 0))
            {
                // Result is null here, set so at the start, so only the buffer matters: a buffered
                // 'System' followed by the property 'Text' becomes 'System.Text'.
                nam.Append('.').Append(name);
            }
            SetResult(JsUndefined.Instance, instance);
        }

        /// <summary>
        /// Each regex flag is on when the option string contains that flag's text.
        /// </summary>
        public void Visit(RegexpExpression expression)
        {
            Result = Global.RegExpClass.CreateInstance(expression.Pattern, expression.Options.Contains(ResourceKeys.RegexIgnoreCaseFlag()), expression.Options.Contains(ResourceKeys.RegexMultilineFlag()), expression.Options.Contains(ResourceKeys.RegexGlobalFlag()));
        }

        /// <summary>
        /// The returned value is recorded only when there is one; a bare return leaves the return
        /// slot unchanged.
        /// </summary>
        public void Visit(ReturnStatement statement)
        {
            CurWriter.WriteRaw2(ResourceKeys.ReturnKeyword());
            CurWriter.WriteWhiteSpace();
            if (statement.Value != null)
            {
                statement.Value.Accept(this);
                Return(Result);
            }
            this.WriteStatementEnd();
        }

        /// <summary>
        /// Statement types that reach this general overload throw NotSupportedException.
        /// </summary>
        public void Visit(Statement expression)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Case conditions are tested by visiting an equality expression between the subject and
        /// the condition, which also writes that expression's text. Once a case matches, later case
        /// bodies run without testing, giving fall-through, until a pending break is found; the
        /// break is then cleared. The default body runs only when no case matched.
        /// </summary>
        public void Visit(SwitchStatement statement)
        {
            CurrentStatement = statement.Subject;
            bool valueMatched = false;

            if (statement.Cases != null)
            {
                foreach (ExpressionBlock kvp in statement.Cases)
                {
                    CurrentStatement = kvp.Condition;
                    if (valueMatched)
                    {
                        kvp.Body.Accept(this);
                        if (exit) break;
                    }
                    else
                    {
                        new BinaryExpression(BinaryExpressionType.Equal, (Expression)statement.Subject, kvp.Condition).Accept(this);

                        if (Result.IsTruthy())
                        {
                            kvp.Body.Accept(this);
                            // this 'if' is used to support fall-through semantics
                            valueMatched = true;
                            if (exit) break;
                        }
                    }

                    if (breakStatement != null)
                    {
                        // reset break statement
                        breakStatement = null;
                        break;
                    }
                }
            }

            if (!valueMatched && statement.DefaultBody != null)
            {
                statement.DefaultBody.Accept(this);

                if (breakStatement != null)
                {
                    breakStatement = null;
                }
            }
        }

        /// <summary>
        /// Both branches are visited, and their text follows the condition's.
        /// </summary>
        public void Visit(TernaryExpression expression)
        {
            // The condition must resolve. Result ends as the false branch's result, since that
            // branch is visited last.
            Result = null;
            expression.Condition.Accept(this);
            JsInstance b = Result;
            Result = null;

            EnsureIdentifierIsDefined(b);
            CurWriter.WriteString(ResourceKeys.QuestionMark());
            expression.WhenTrue.Accept(this);
            CurWriter.WriteString(ResourceKeys.Colon());
            expression.WhenFalse.Accept(this);
        }

        /// <summary>
        /// Without an exception expression nothing is written, and Result is left undefined.
        /// </summary>
        public void Visit(ThrowStatement statement)
        {
            Result = JsUndefined.Instance;
            if (statement.Exception != null)
            {
                this.CurWriter.WriteString(ResourceKeys.ThrowKeyword());
                statement.Exception.Accept(this);
                this.WriteStatementEnd();
            }
        }

        /// <summary>
        /// Writes try and its body. The Finally member supplies a catch clause: its type is written
        /// by its constructor when it resolves to one and by name otherwise, its variable is bound
        /// to a new error constructor of that type, and its Initializer is the handler body. The
        /// Catch member's Inner block is written after the finally keyword.
        /// </summary>
        public void Visit(TryStatement statement)
        {
            CurWriter.WriteString(ResourceKeys.TryKeyword());
            CurWriter.WriteLine();
            statement.Body.Accept(this);
            CurWriter.WriteLine();

            if (statement.Finally != null)
            {
                CurWriter.WriteString(ResourceKeys.CatchKeyword());
                CurWriter.WriteExtendsStart();

                JsConstructor JSC = (GetTypeInstance(statement.Finally.Type.TypeName) as JsConstructor);
                if (JSC != null)
                {
                    JSC.EmitName(this);
                }
                else
                {
                    CurWriter.WriteString(statement.Finally.Type.TypeName);
                }
                CurWriter.WriteWhiteSpace();
                WriterVariableName(statement.Finally.Name);
                var ErrorTemp = new JsErrorConstructor(Global, statement.Finally.Type.TypeName);
                ErrorTemp.Initialize(Global);
                CurrentScope.AddProperty(statement.Finally.Name, ErrorTemp);
                CurWriter.WriteExtendsEnd();
                CurWriter.WriteLine();
                statement.Finally.Initializer.Accept(this);
                CurWriter.WriteLine();
            }

            if (statement.Catch != null)
            {
                CurWriter.WriteString(ResourceKeys.FinallyKeyword());
                CurWriter.WriteLine();
                statement.Catch.Inner.Accept(this);
                CurWriter.WriteLine();
            }
        }

        /// <summary>
        /// Most operators only write their token before or after the operand. Not, Void and Inv
        /// also set Result, and delete removes a member from its object.
        /// </summary>
        public void Visit(UnaryExpression expression)
        {
            switch (expression.Operator)
            {
                case UnaryExpressionType.TypeOf:
                    CurWriter.WriteString(ResourceKeys.TypeOfOpen());
                    expression.Operand.Accept(this);
                    CurWriter.WriteString(ResourceKeys.CloseParen());
                    break;

                case UnaryExpressionType.Not:
                    CurWriter.WriteString(ResourceKeys.NotOperator());
                    expression.Operand.Accept(this);
                    Result = Global.BooleanClass.CreateInstance(true);

                    break;

                case UnaryExpressionType.Negate:
                    CurWriter.WriteString(ResourceKeys.MinusOperator());
                    expression.Operand.Accept(this);

                    break;

                case UnaryExpressionType.Positive:
                    CurWriter.WriteString(ResourceKeys.PlusOperator());
                    expression.Operand.Accept(this);

                    break;

                case UnaryExpressionType.PrefixPlusPlus:
                    CurWriter.WriteString(ResourceKeys.IncrementOperator());
                    expression.Operand.Accept(this);

                    break;

                case UnaryExpressionType.PrefixMinusMinus:
                    CurWriter.WriteString(ResourceKeys.DecrementOperator());
                    expression.Operand.Accept(this);

                    break;

                case UnaryExpressionType.PostfixPlusPlus:
                    expression.Operand.Accept(this);
                    CurWriter.WriteString(ResourceKeys.IncrementOperator());

                    break;

                case UnaryExpressionType.PostfixMinusMinus:
                    expression.Operand.Accept(this);
                    CurWriter.WriteString(ResourceKeys.DecrementOperator());

                    break;

                // The operand must be a member expression whose object is a JsDictionaryObject.
                // The name comes from the property or from the evaluated index. An empty name, or
                // a delete that raises DallaRenException, becomes a TypeError.
                case UnaryExpressionType.Delete:
                    MemberExpression me = expression.Operand as MemberExpression;
                    if (me == null)
                        throw new NotImplementedException(ResourceKeys.DeleteOnlyMemberError());

                    me.Member.Accept(this);
                    EnsureIdentifierIsDefined(Result);

                    JsInstance obj = Result;

                    string name = null;

                    if (me.Target is PropertyExpression)
                        name = ((PropertyExpression)me.Target).GetName();

                    if (me.Target is Indexer)
                    {
                        ((Indexer)me.Target).GetIndex().Accept(this);
                        name = Result.ToString();
                    }

                    if (String.IsNullOrEmpty(name))
                        throw new DallaRen.Native.JsException(Global.TypeErrorClass.CreateEmptyError());

                    try
                    {
                        ((JsDictionaryObject)obj).Delete3(name);
                    }
                    catch (DallaRenException)
                    {
                        throw new DallaRen.Native.JsException(Global.TypeErrorClass.CreateEmptyError());
                    }
                    Result = obj;
                    break;

                case UnaryExpressionType.Void:
                    expression.Operand.Accept(this);
                    Result = JsUndefined.Instance;
                    break;

                // Inv computes -x - 1, so 5 gives -6.
                case UnaryExpressionType.Inv:
                    expression.Operand.Accept(this);
                    EnsureIdentifierIsDefined(Result);
                    Result = Global.NumberClass.CreateInstance(0.0 - Result.ToNumber() - 1.0);
                    break;
                // New writes nothing and leaves Result unchanged.
                case UnaryExpressionType.New:


                    break;
            }
        }

        /// <summary>
        /// Maps the literal's CLR type code to the matching typed instance, so an Int32 literal
        /// becomes an int instance. Other codes keep the value when it is already a JsInstance and
        /// otherwise leave Result null. The literal text is written afterwards.
        /// </summary>
        public void Visit(ValueExpression expression)
        {
            switch (expression.Code)
            {
                case TypeCode.Single:
                    Result = Global.FloatClass.CreateInstance(Convert.ToSingle(expression.Value));
                    break;

                case TypeCode.Double:
                    Result = Global.NumberClass.CreateInstance(Convert.ToDouble(expression.Value));
                    break;

                case TypeCode.Decimal:
                    Result = Global.DecimalClass.CreateInstance(Convert.ToDecimal(expression.Value));
                    break;

                case TypeCode.Int32:
                    Result = Global.IntClass.CreateInstance(Convert.ToInt32(expression.Value));
                    break;

                case TypeCode.Int64:
                    Result = Global.LongClass.CreateInstance(Convert.ToInt64(expression.Value));
                    break;

                case TypeCode.String:
                    Result = Global.StringClass.CreateInstance((string)expression.Value);
                    break;

                case TypeCode.Boolean:
                    Result = Global.BooleanClass.CreateInstance((bool)expression.Value);
                    break;

                default:
                    Result = expression.Value as JsInstance;
                    break;
            }
            WriteValueExpression(expression);
        }

        /// <summary>
        /// Literal text: floats and longs get their suffixes, strings are quoted, booleans use the
        /// writer's boolean literal, and decimals get the suffix from ResourceKeys.RegexGlobalFlag.
        /// A null value writes nothing, except for booleans, which are unboxed directly and throw.
        /// </summary>
        public virtual void WriteValueExpression(ValueExpression expression)
        {
            switch (expression.Code)
            {
                case TypeCode.Single:
                    if (expression.Value != null)
                    {
                        CurWriter.WriteString(expression.Value.ToString() + ResourceKeys.FloatSuffix());
                    }

                    break;

                case TypeCode.Double:
                    if (expression.Value != null)
                        CurWriter.WriteString(expression.Value.ToString());

                    break;

                case TypeCode.Decimal:
                    if (expression.Value != null)
                        CurWriter.WriteString(expression.Value.ToString() + ResourceKeys.RegexGlobalFlag());

                    break;

                case TypeCode.Int32:
                    if (expression.Value != null)
                        CurWriter.WriteString(expression.Value.ToString());

                    break;

                case TypeCode.Int64:
                    if (expression.Value != null)
                        CurWriter.WriteString(expression.Value.ToString() + ResourceKeys.LongSuffix());

                    break;

                case TypeCode.String:
                    if (expression.Value != null)
                    {
                        CurWriter.WriteString(ResourceKeys.QuoteMark() + expression.Value.ToString() + ResourceKeys.QuoteMark());
                    }
                    break;

                case TypeCode.Boolean:
                    CurWriter.WriteBoolLiteral((bool)expression.Value);
                    break;

                default:
                    if (expression.Value != null)
                        CurWriter.WriteString(expression.Value.ToString());

                    break;
            }
        }

        /// <summary>
        /// Resolves the declared type, writes the type, generics and name, and binds the name in
        /// the current scope. With an initialiser, the initialiser's value is bound, or the type
        /// instance when that value is undefined; it is tagged with the declared type and name, and
        /// an existing own binding is overwritten. Without an initialiser, only a new name is
        /// bound, to the type instance itself.
        /// </summary>
        public virtual void VisitVariableDeclarationNoSemic(VariableDeclarationStatement statement)
        {
            Result = this.GetTypeInstance(statement.Type.TypeName);

            var varTypeInstance = this.Result;
            WriterVariableDeclarationNameType(Result, statement);
            if (statement.Initializer != null)
            {
                this.OutPutWriter.WriteTypeSeparator();
                statement.Initializer.Accept(this);

                if (Result == JsUndefined.Instance)
                {
                    this.Result = varTypeInstance;
                }
                Result.SetDeclaredType(varTypeInstance);
                Result.SetDeclaredName(statement.VariableName);

                if (CurrentScope.IsOwnProperty(statement.VariableName) == false)
                {
                    CurrentScope.AddProperty(statement.VariableName, Result);
                }
                else
                {
                    CurrentScope.SetProperty(statement.VariableName, Result);
                }
            }
            else
            {
                // A redeclaration without an initialiser in the same scope keeps the existing
                // binding; its text has already been written above.
                if (CurrentScope.IsOwnProperty(statement.VariableName) == false)
                {
                    this.WriteVariableDeclarationNoAssign(statement);
                    Result.SetDeclaredType(varTypeInstance);
                    Result.SetDeclaredName(statement.VariableName);
                    CurrentScope.AddProperty(statement.VariableName, Result);
                }
            }
        }

        public virtual void Visit(VariableDeclarationStatement statement)
        {
            this.VisitVariableDeclarationNoSemic(statement);
            this.WriteStatementEnd();

        }

        /// <summary>
        /// Virtual so that languages with a different statement terminator can change it.
        /// </summary>
        public virtual void WriteStatementEnd()
        {
            this.OutPutWriter.WriteSemicolon();
        }

        /// <summary>
        /// Hook for extra text on a declaration without an initialiser; the base writes nothing.
        /// </summary>
        public virtual void WriteVariableDeclarationNoAssign(VariableDeclarationStatement statement)
        {

        }

        public virtual void WriterVariableDeclarationNameType(JsInstance jsInstance, VariableDeclarationStatement statement)
        {
            WriterTypeName(jsInstance, statement.Type.TypeName, false);
            VisitGenerics(statement.Type.GenericArguments);
            WriterVariableDeclarationNameTypeSplit(jsInstance, statement);
            WriterVariableName(statement.VariableName);
        }
        public virtual void WriterVariableDeclarationNameTypeSplit(JsInstance jsInstance, VariableDeclarationStatement statement)
        {
            this.OutPutWriter.WriteWhiteSpace();
        }

        public virtual void WriterVariableName(string name)
        {
            this.OutPutWriter.WriteString(name);
        }
        /// <summary>
        /// Writes the header and the body, then clears a continue aimed at this loop's label.
        /// </summary>
        public void Visit(WhileStatement statement)
        {
            CurWriter.WriteString(ResourceKeys.WhileOpen());
            statement.Condition.Accept(this);
            CurWriter.WriteString(ResourceKeys.CloseParen());
            statement.Body.Accept(this);

            ResetContinueIfPresent(statement.Label);

            if (StopStatementFlow() && breakStatement != null)
            {
                if (statement.Label == breakStatement.Label)
                {
                    breakStatement = null;
                }
            }
        }

        /// <summary>
        /// The target must be a dictionary object, otherwise a JsException carrying a string is
        /// thrown. Its members become the innermost scope for the body, and that scope is popped in
        /// the finally block.
        /// </summary>
        public void Visit(WithStatement statement)
        {
            statement.Target.Accept(this);
            if (Result is JsDictionaryObject == false)
                throw new DallaRen.Native.JsException(Global.StringClass.CreateInstance(ResourceKeys.WithObjectError()));

            // create a scope based on the object and deal with it
            EnterScope((JsDictionaryObject)Result);
            try
            {
                statement.Body.Accept(this);
            }
            finally
            {
                ExitScope();
            }
        }
        /// <summary>
        /// Constructors write their own name, except for the base keyword, which goes through
        /// WriterBaseName so that each language can spell it. Any other value writes the name as
        /// given.
        /// </summary>
        public virtual void WriterTypeNameIdentifier(JsInstance rResult, string propertyName)
        {
            JsConstructor func = rResult as JsConstructor;
            if ((func != null) && (propertyName != ResourceKeys.BaseKeyword()))
            {
                func.EmitName(this);
            }
            else
            {
                if (propertyName == ResourceKeys.BaseKeyword())
                {
                    this.WriterBaseName();
                }
                else
                {
                    CurWriter.WriteString(propertyName);
                }
            }
        }

        /// <summary>
        /// The needType flag is not read here.
        /// </summary>
        public virtual void WriterTypeName(JsInstance rResult, string propertyName, bool needType = false)
        {
            JsConstructor func = rResult as JsConstructor;
            if (func != null)
            {
                func.EmitName(this);
            }
            else
            {
                CurWriter.WriteString(propertyName);
            }
        }
        public virtual void WriterBaseName()
        {
            CurWriter.WriteString(ResourceKeys.BaseKeyword());
        }
        public virtual String UsingKey
        {
            get { return ResourceKeys.UsingKeyword(); }
        }

        /// <summary>
        /// Registers a using on the enclosing class writer, keyed by the used name, with the line
        /// made of UsingKey, a space, the name and a semicolon. DeleteUsingDataByClassName and
        /// ReplaceUsingDataClassName act on that same key.
        /// </summary>
        public void WriteUsingData(string usingdata)
        {
            CurWriter.FindScopeWriter(OutScopeType.Class).AddDefine(usingdata, UsingKey + ResourceKeys.SpaceText() + usingdata + ResourceKeys.Semicolon());
        }

        public void DeleteUsingDataByClassName(string clsName)
        {
            CurWriter.FindScopeWriter(OutScopeType.Class).RemoveDefine(clsName);
        }

        public void ReplaceUsingDataClassName(string oldClsName, string newClsName)
        {
            CurWriter.FindScopeWriter(OutScopeType.Class).RenameDefine(oldClsName, newClsName);
        }

        /// <summary>
        /// Gates CLR type lookup, generic arguments in calls and access to empty instances. It is
        /// false unless set, since neither constructor sets it.
        /// </summary>
        public bool AllowClr { get; set; }

        public string BasePath { get; set; }

        public Stack<string> CallStack { get; set; }

        /// <summary>
        /// The object the last SetResult read from; it is null after any plain assignment to
        /// Result.
        /// </summary>
        public JsDictionaryObject CallTarget
        {
            get { return state.BaseObject; }
        }

        /// <summary>
        /// Peek throws InvalidOperationException on an empty stack; both constructors push a scope
        /// first.
        /// </summary>
        public JsScope CurrentScope
        {
            get { return Scopes.Peek(); }
        }

        public Statement CurrentStatement { get; set; }

        public OutPutWriter CurWriter
        {
            get { return Writers.Peek(); }
        }

        public bool DebugMode { get; set; }

        public IGlobal Global { get; private set; }

        public JsScope GlobalScope { get; private set; }

        /// <summary>
        /// Both constructors set this to 500.
        /// </summary>
        public int MaxRecursions { get; set; }

        public OutPutWriter OutPutWriter
        {
            get { return CurWriter; }
        }

        public PermissionSet PermissionSet { get; set; }

        /// <summary>
        /// Assigning Result clears the base object, so a stale call target can't stay paired with a
        /// new value; use SetResult to keep one.
        /// </summary>
        public JsInstance Result
        {
            get { return state.ResultValue; }
            set
            {
                state.ResultValue = value;
                state.BaseObject = null;
            }
        }

        public JsInstance Returned
        {
            get { return returnInstance; }
        }

        /// <summary>
        /// The base version writes an opening brace; WriterExtendsEnd writes nothing.
        /// </summary>
        public virtual void WriterExtends()
        {
            CurWriter.WriteOpenBrace();
        }

        public virtual void WriterExtendsEnd()
        {
        }

        internal virtual void ApplyDeclaration(MemberDeclaration declaration)
        {
        }
        #endregion
    }
}
