/*
 * Exposes a list type to the script engine and converts list contents to hash-based JSON
 * structures. ListConstructor gives the list prototype native functions; each one takes the list
 * it is called on as a ListObject, turns script arguments into stored values through
 * ToNativeValue, and works on the IList from GetItems. ModelListConstructor derives from it and
 * produces ListInstance objects, whose items sit in a ZmModelList and stay as script values. When
 * code is generated for another language, EmitConstructorCall and WriteDeclaration rename or
 * rewrite list calls for each output language. JsonConverter2 recursively turns class objects,
 * lists and hashes into ZmHash and ZmHashList trees, and ZmModelList calls it to serialize its
 * elements.
 */
namespace App.Scripting
{
    /// <summary>
    /// Script-side constructor for the list class. The constructor sets up the prototype object,
    /// Initialize fills it with native functions, and Construct or the static factories create the
    /// list objects that use it.
    /// </summary>
    internal class ListConstructor : DallaRen.Native.JsConstructor
    {
        /// <summary>
        /// Describes the list class itself, under the ListClassName name and type, for the engine's
        /// class documentation.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote classNote = new DallaRen.Native.ClassNote()
            {
                Name = ListConstructor.ListClassName,
                Type = ListConstructor.ListClassName
            };
            // Marks the class note as a framework type before the description text is attached.
            classNote.SetTypePackageFramework();
            classNote.Note = Core2.ResourceKeys.bzdp();
            return classNote;
        }
        /// <summary>
        /// Shared member note for the count function; Initialize reuses it when it registers
        /// GetLength.
        /// </summary>
        internal static DallaRen.Native.MemberNote CountNote()
        {
            // Count takes no parameters, so the parameter list is empty instead of null.
            return new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ajad(),
                Note = Core2.ResourceKeys.bzdq(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.bzdr()
            };
        }
        /// <summary>
        /// Shared member note for item access, used for the ItemAt registration in Initialize: one
        /// index parameter and a return description.
        /// </summary>
        internal static DallaRen.Native.MemberNote GetItemNote()
        {
            return new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ajss(),
                Note = Core2.ResourceKeys.bzds(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcn(),
                        Type = Core2.ResourceKeys.ajad(),
                        Note = Core2.ResourceKeys.bzdt()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bzdu()
            };
        }
        /// <summary>
        /// Builds a member note with an empty parameter list and no return note.
        /// </summary>
        internal static DallaRen.Native.MemberNote EmptyMemberNote()
        {
            return new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzdv(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
            };
        }
        /// <summary>
        /// Gives the constructor its script name and a prototype. The name key matches
        /// ListClassName, so GetInstance(ListClassName) can find this constructor.
        /// </summary>
        internal ListConstructor(DallaRen.Native.IGlobal global) : base(global)
        {
            this.SetFunctionName(Core2.ResourceKeys.banb());
            // The prototype is read-only, hidden from enumeration and cannot be deleted, so
            // scripts cannot replace or remove it. Initialize later adds the list methods to this
            // object.
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }
        /// <summary>
        /// Defines every list method on the prototype with a member note for documentation. All of
        /// them are marked DontEnum, so they do not appear when a script enumerates a list's
        /// properties.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            DallaRen.Native.JsObject jsObject = this.GetPrototype();
            // Each handler is wrapped as a native function with the signature (receiver,
            // arguments) → result. The receiver is the list the script called the method on.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.ajbf(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.Add3)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzdw(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcm(),
                        Type = Core2.ResourceKeys.ajss(),
                        Note = Core2.ResourceKeys.ajxl()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // AddRange documents one parameter of the list type; the handler expects that argument
            // to be a ListObject.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bzdx(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.AddRange)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzdy(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bzdz(),
                        Type = Core2.ResourceKeys.ajaz(),
                        Note = Core2.ResourceKeys.bzea()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The count function has the same key that EmitConstructorCall checks to rewrite count
            // access for C#, Java and PHP output.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bmrw(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetLength)), ListConstructor.CountNote(), DallaRen.Native.PropertyAttributes.DontEnum);
            // Contains returns a script boolean. Its note has a return description, unlike the
            // mutating methods.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bocz(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.ContainsItem)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.aksv(),
                Note = Core2.ResourceKeys.bzeb(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcm(),
                        Type = Core2.ResourceKeys.ajss(),
                        Note = Core2.ResourceKeys.bzec()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bzed()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Clear is the only registration that also fills in Name in its member note.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.betz(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.ClearItems)), new DallaRen.Native.MemberNote()
            {
                Name = Core2.ResourceKeys.betz(),
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzee(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.ahpr()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Remove takes the value to delete. It removes by equality, not by position.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bzef(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.RemoveItem)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzeg(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcm(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bzeh()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // RemoveAt takes an index. Compare Remove above, which takes a value.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bzei(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.RemoveAt2)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzej(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcn(),
                        Type = Core2.ResourceKeys.ajad(),
                        Note = Core2.ResourceKeys.bzek()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Insert takes two parameters, index first and then value. The handler reads them in
            // that order.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.alwh(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.Insert2)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzel(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcn(),
                        Type = Core2.ResourceKeys.ajad(),
                        Note = Core2.ResourceKeys.bzem()
                    },
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcm(),
                        Type = Core2.ResourceKeys.ajss(),
                        Note = Core2.ResourceKeys.bzen()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Item access uses the same key that EmitConstructorCall rewrites for C#, PHP and Java
            // output.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bncd(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.ItemAt)), ListConstructor.GetItemNote(), DallaRen.Native.PropertyAttributes.DontEnum);
            // This key is bound to GetStringValue, which writes a value at an index. The parameter
            // order (index, value) matches the order that handler reads its arguments.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bzeo(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetStringValue)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzep(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcn(),
                        Type = Core2.ResourceKeys.ajad(),
                        Note = Core2.ResourceKeys.bzeq()
                    },
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcm(),
                        Type = Core2.ResourceKeys.ajss(),
                        Note = Core2.ResourceKeys.bzec()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // IndexOf returns a number; the handler gives the list's IndexOf result.
            jsObject.DefineNamedProperty(Core2.ResourceKeys.bwew(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.IndexOf2)), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahwb(),
                Note = Core2.ResourceKeys.bzer(),
                Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aqcm(),
                        Type = Core2.ResourceKeys.ajss(),
                        Note = Core2.ResourceKeys.ajxl()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bzes()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Replaces the element at objArray[0] with objArray[1], converted through ToNativeValue.
        /// Like the other handlers, it reads its arguments by position without checking how many
        /// were passed.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            // If the receiver is not a ListObject, the as cast yields null and the next member
            // access throws NullReferenceException. The other handlers behave the same way.
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            // The index is converted with the engine's ToInt32. Only ItemAt uses Convert.ToInt32
            // instead.
            int index = objArray[0].ToInt32();
            // The value is stored in the list's native form, so a later IndexOf or Contains must
            // convert its argument the same way to match it.
            object obj2 = listObject.ToNativeValue(objArray[1]);
            // This goes through the IList indexer, so an index outside 0..Count-1 throws instead
            // of growing the list.
            listObject.GetItems()[index] = obj2;
            return this;
        }
        /// <summary>
        /// Looks up the converted argument in the underlying IList. IList.IndexOf gives -1 when no
        /// element is equal, so a script sees -1 for a missing value.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance IndexOf2(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            // Converting first makes the comparison run against stored native values. For a
            // ListInstance, ToNativeValue returns the script value unchanged.
            object value = listObject.ToNativeValue(objArray[0]);
            return this.Global.NumberClass.CreateNumber(listObject.GetItems().IndexOf(value));
        }
        /// <summary>
        /// Removes the element at the given position, and later elements shift down by one. An
        /// index outside 0..Count-1 makes the IList throw.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance RemoveAt2(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            int index = objArray[0].ToInt32();
            listObject.GetItems().RemoveAt(index);
            return this;
        }
        /// <summary>
        /// Inserts at objArray[0] the value from objArray[1]. By the IList contract, an index equal
        /// to Count appends; for example, inserting at 3 into a 3-element list adds a fourth
        /// element.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance Insert2(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            int index = objArray[0].ToInt32();
            object value = listObject.ToNativeValue(objArray[1]);
            listObject.GetItems().Insert(index, value);
            return this;
        }
        /// <summary>
        /// Only this handler reads its index through Convert.ToInt32, which rounds halves to even:
        /// 2.5 gives 2 and 3.5 gives 4. The other index handlers use ToInt32.
        /// </summary>
        private DallaRen.Native.JsInstance ItemAt(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            // Hands the rounded index to the list's own GetItem, which returns the script-side
            // value for that position.
            return listObject.GetItem(System.Convert.ToInt32(objArray[0].NativeValue()));
        }
        /// <summary>
        /// Appends one converted value through the list's Add2 instead of through the raw IList.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance Add3(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            listObject.Add2(listObject.ToNativeValue(objArray[0]));
            return this;
        }
        /// <summary>
        /// IList.Remove deletes only the first equal element and does nothing when none matches, so
        /// removing an absent value has no effect.
        /// </summary>
        private DallaRen.Native.JsInstance RemoveItem(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            object value = listObject.ToNativeValue(objArray[0]);
            listObject.GetItems().Remove(value);
            return this;
        }
        /// <summary>
        /// Reports the element count from GetCount as a script number; the arguments are ignored.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetLength(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            return this.Global.NumberClass.CreateNumber((obj as App.Wrappers.ListObject).GetCount());
        }
        /// <summary>
        /// Appends every item of another list. The argument must be a ListObject: anything else
        /// becomes null through as and fails when GetItems is called.
        /// </summary>
        private DallaRen.Native.JsInstance AddRange(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            // The source items are handed over as stored, without passing through ToNativeValue
            // again.
            listObject.AppendAll((objArray[0] as App.Wrappers.ListObject).GetItems());
            return this;
        }
        /// <summary>
        /// Tests membership by converting the argument the same way stored values were converted,
        /// then using IList.Contains.
        /// </summary>
        private DallaRen.Native.JsInstance ContainsItem(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            App.Wrappers.ListObject listObject = obj as App.Wrappers.ListObject;
            object value = listObject.ToNativeValue(objArray[0]);
            return this.Global.BooleanClass.CreateBoolean(listObject.GetItems().Contains(value));
        }
        /// <summary>
        /// Empties the underlying IList in place. Other wrappers that share the same IList see it
        /// empty too.
        /// </summary>
        private DallaRen.Native.JsInstance ClearItems(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] objArray)
        {
            (obj as App.Wrappers.ListObject).GetItems().Clear();
            return this;
        }
        /// <summary>
        /// Creates an empty list bound to this constructor's prototype and global object. Construct
        /// calls it, and ModelListConstructor overrides it to create ListInstance objects.
        /// </summary>
        internal virtual App.Wrappers.ListObject CreateList()
        {
            App.Wrappers.ListObject listObject = new App.Wrappers.ListObject(this.GetPrototype());
            listObject.SetGlobal(this.Global);
            return listObject;
        }
        /// <summary>
        /// Wraps an existing framework list instead of creating a new store, so script changes
        /// reach the caller's data.
        /// </summary>
        internal virtual App.Wrappers.ListObject CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.ZmListBase<object> data)
        {
            App.Wrappers.ListObject listObject = new App.Wrappers.ListObject(data, this.GetPrototype());
            listObject.SetGlobal(this.Global);
            return listObject;
        }
        /// <summary>
        /// Script `new` for a list. Constructor arguments in objArray are not read; only the
        /// visitor and the member types are stored for later typed-value creation.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] objArray, DallaRen.Expressions.MemType[] typeArray, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            App.Wrappers.ListObject listObject = this.CreateList();
            listObject.SetVisitor(visitor);
            // typeArray holds the declared element types. ListInstance uses the first entry to
            // instantiate typed objects.
            listObject.SetMemTypes(typeArray);
            return listObject;
        }
        /// <summary>
        /// Finds the registered list constructor by ListClassName and wraps data with it. If the
        /// registered instance is not a ListConstructor, the as cast gives null and the call throws
        /// NullReferenceException.
        /// </summary>
        internal static App.Wrappers.ListObject CreateInstance(DallaRen.Native.IGlobal globalpp, com.jalvanix.ixritec.appcom.common.framework.ZmListBase<object> data)
        {
            return ((globalpp.GetInstance(ListConstructor.ListClassName) as ListConstructor).CreateWrapper(data));
        }
        /// <summary>
        /// Adjusts how a call to a list method is written when code is generated for another
        /// language. It rewrites or renames the call, then falls through to the base emitter unless
        /// it wrote the whole call itself.
        /// </summary>
        internal override void EmitConstructorCall(DallaRen.Native.JsFunction fun, DallaRen.OutBaseVisitor visitor, DallaRen.Native.JsInstance[] exps, DallaRen.Expressions.MemType[] typeArray)
        {
            string functionName = fun.GetFunctionName();
            // This key is the one registered for ItemAt.
            if (functionName == Core2.ResourceKeys.bncd())
            {
                // For C# and PHP, writes its own text around the re-emitted arguments and returns
                // early, skipping the base emitter.
                if (visitor.OutLanguage == DallaRen.LanguageType.WinCSharp || visitor.OutLanguage == DallaRen.LanguageType.WinPHP)
                {
                    visitor.CurWriter.WriteString(Core2.ResourceKeys.ajzs());
                    this.ParseFunctionAgainParams(visitor, exps);
                    visitor.CurWriter.WriteString(Core2.ResourceKeys.apxo());
                    return;
                }
                if (visitor.OutLanguage == DallaRen.LanguageType.WinJava)
                {
                    // For Java, only the function is renamed; the base emitter then writes the
                    // call under the new name.
                    fun.SetFunctionName(Core2.ResourceKeys.ahym());
                }
            }
            else if (functionName == Core2.ResourceKeys.bmrw())
            {
                // This key is the one registered for GetLength.
                if (visitor.OutLanguage == DallaRen.LanguageType.WinCSharp)
                {
                    // For C#, writes a member access with no argument list and returns before the
                    // base emitter would add call syntax.
                    visitor.CurWriter.WriteNameSeparator();
                    visitor.CurWriter.WriteString(Core2.ResourceKeys.bewn());
                    return;
                }
                if (visitor.OutLanguage == DallaRen.LanguageType.WinJava)
                {
                    // SetFunctionName changes the passed function object itself, so the base
                    // emitter below writes the new name.
                    fun.SetFunctionName(Core2.ResourceKeys.auhi());
                }
                else if (visitor.OutLanguage == DallaRen.LanguageType.WinPHP)
                {
                    fun.SetFunctionName(Core2.ResourceKeys.aihz());
                }
            }
            else if (functionName == Core2.ResourceKeys.ajbf())
            {
                // This key is the one registered for Add3; only Java output renames it.
                if (visitor.OutLanguage == DallaRen.LanguageType.WinJava)
                {
                    fun.SetFunctionName(Core2.ResourceKeys.bbvb());
                }
            }
            // Reached for every case that did not return early, including renamed functions and
            // all other list methods.
            base.EmitConstructorCall(fun, visitor, exps, typeArray);
        }

        /// <summary>
        /// Lookup key for GetInstance, initialized from the same resource key as the function name
        /// set in the constructor.
        /// </summary>
        internal static string ListClassName = Core2.ResourceKeys.banb();

    }
}
namespace Containers
{
    /// <summary>
    /// List object whose items stay as script values and are stored in a ZmModelList by default. It
    /// can serialize itself through its item store's writer interfaces.
    /// </summary>
    internal class ListInstance : App.Wrappers.ListObject, Storage.IHashListJsonWriter, Storage.ISchemaWriter
    {
        internal ListInstance(DallaRen.Native.JsObject Prototype) : base(Prototype)
        {
        }
        /// <summary>
        /// Uses the caller's IList as the item store. toJsonList and toSchema only work if that
        /// list also implements the writer interfaces.
        /// </summary>
        internal ListInstance(System.Collections.IList list, DallaRen.Native.JsObject Prototype) : base(Prototype)
        {
            this.SetItems(list);
        }
        /// <summary>
        /// Default item store is a ZmModelList&lt;object&gt;, which implements both interfaces this
        /// class forwards to.
        /// </summary>
        protected override void InitializeItems()
        {
            this.SetItems(new QuanoTec.Sys.Formula.ZmModelList<object>());
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual System.Collections.IList Items
        {
            get { return this.GetItems(); }
        }
        /// <summary>
        /// The cast selects the base ListObject.SetItems. This method hides that one rather than
        /// overriding it, so the call does not recurse.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetItems(System.Collections.IList list)
        {
            ((App.Wrappers.ListObject)this).SetItems(list);
        }
        /// <summary>
        /// Turns a stored item into a script value. It tries, in order: the item itself if it is
        /// already a JsObject, then a typed object built from the element type, then a hash wrapper
        /// for a ZmHash. When none applies, it returns null.
        /// </summary>
        internal override DallaRen.Native.JsInstance ToScriptValue(object valueclr)
        {
            DallaRen.Native.JsObject jsObject = valueclr as DallaRen.Native.JsObject;
            if (jsObject == null)
            {
                // Only succeeds when a visitor and at least one member type were set, as Construct
                // and CreateInitializedList do.
                jsObject = this.CreateTypedObject(valueclr);
            }
            if (jsObject == null && valueclr is com.jalvanix.ixritec.appcom.common.framework.ZmHash)
            {
                DallaRen.Native.JsConstructor jsConstructor = this.GetConstructor();
                // The hash wrapper needs the engine's global object. Without a constructor or
                // global, the ZmHash falls through and null is returned.
                if (jsConstructor != null && jsConstructor.Global != null)
                {
                    jsObject = (App.Caching.HashScriptClass.WrapHash(jsConstructor.Global, valueclr as com.jalvanix.ixritec.appcom.common.framework.ZmHash));
                }
            }
            return jsObject;
        }
        /// <summary>
        /// Stores script values unchanged, so IndexOf, Contains and Remove compare script instances
        /// directly.
        /// </summary>
        internal override object ToNativeValue(DallaRen.Native.JsInstance jsvalue)
        {
            return jsvalue;
        }
        /// <summary>
        /// Copies the items into a new typed ZmModelList. Each item is cast to T, so an item of
        /// another type throws InvalidCastException. A null Items gives an empty result.
        /// </summary>
        public QuanoTec.Sys.Formula.ZmModelList<T> ToModelList<T>()
        {
            QuanoTec.Sys.Formula.ZmModelList<T> list = new QuanoTec.Sys.Formula.ZmModelList<T>();
            if (this.Items != null)
            {
                foreach (object current in this.Items)
                {
                    list.Add((T)current);
                }
            }
            return list;
        }
        /// <summary>
        /// Replaces the current store with a fresh ZmModelList and copies every element of list
        /// into it, boxed as object. A null list leaves the store empty; it does not keep the old
        /// items.
        /// </summary>
        public void LoadItems<T>(System.Collections.Generic.List<T> list)
        {
            this.SetItems(new QuanoTec.Sys.Formula.ZmModelList<object>());
            if (list != null)
            {
                foreach (T current in list)
                {
                    object item = current;
                    this.Items.Add(item);
                }
            }
        }
        /// <summary>
        /// Builds a script object of the list's first declared element type and sets val as its
        /// value. It returns null when no visitor is set or the member types are missing or empty.
        /// </summary>
        private DallaRen.Native.JsObject CreateTypedObject(object val)
        {
            if (this.GetVisitor() != null && this.GetMemTypes() != null && this.GetMemTypes().Length != 0)
            {
                DallaRen.Native.JsObject cls = this.InstantiateType(this.GetMemTypes()[0], this.GetVisitor());
                cls.setValue(val);
                return cls;
            }
            return null;
        }
        /// <summary>
        /// Removes by position through IList.RemoveAt, which throws for an index outside
        /// 0..Count-1.
        /// </summary>
        internal void RemoveItemAt(int index)
        {
           this.Items.RemoveAt(index);
        }
        /// <summary>
        /// Forwards JSON list output to the item store. The cast through object is checked at run
        /// time and throws InvalidCastException if the store does not implement
        /// IHashListJsonWriter. A null store writes nothing.
        /// </summary>
        public void toJsonList(com.jalvanix.ixritec.appcom.common.framework.ZmHashList hash)
        {
            if (this.Items != null)
            {
                ((Storage.IHashListJsonWriter)(object)this.Items).toJsonList(hash);
            }
        }
        /// <summary>
        /// Forwards schema output to the item store with the same run-time cast. A null store
        /// leaves hash untouched.
        /// </summary>
        public void toSchema(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            if (this.Items != null)
            {
                ((Storage.ISchemaWriter)(object)this.Items).toSchema(hash);
            }
        }
    }
}
namespace Annotations
{
    /// <summary>
    /// List constructor for the model list type. It reuses all of ListConstructor's prototype
    /// methods, adds one method of its own, and creates ListInstance objects instead of plain
    /// ListObject objects.
    /// </summary>
    internal class ModelListConstructor : App.Scripting.ListConstructor
    {
        /// <summary>
        /// Same shape as the base class note, but under ModelListClassName with its own
        /// description.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote classNote = new DallaRen.Native.ClassNote()
            {
                Name = ModelListConstructor.ModelListClassName,
                Type = ModelListConstructor.ModelListClassName
            };
            classNote.SetTypePackageFramework();
            classNote.Note = Core2.ResourceKeys.bzwm();
            return classNote;
        }
        /// <summary>
        /// Runs after the base constructor has set the list name and prototype, then repeats those
        /// steps with this class's name and a prototype created for this constructor.
        /// </summary>
        internal ModelListConstructor(DallaRen.Native.IGlobal globalpp) : base(globalpp)
        {
            this.SetFunctionName(Core2.ResourceKeys.bkui());
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, globalpp.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }
        internal override void Initialize(DallaRen.Native.IGlobal globalpp)
        {
            // The base registrations go onto this constructor's prototype first, so model lists
            // expose every list method plus the one added below.
            base.Initialize(globalpp);
            // This registration has no member note.
            this.GetPrototype().DefineNamedProperty(Core2.ResourceKeys.bykl(), globalpp.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new System.Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetStringValue)), DallaRen.Native.PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Returns a new instance of the list's first element type, created with the list's
        /// visitor. It declares a new virtual slot, so the base Initialize still binds
        /// ListConstructor.GetStringValue for the set-by-index method. MemTypes must be set and
        /// non-empty, or indexing [0] fails.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject obj, DallaRen.Native.JsInstance[] relativeArray)
        {
            Containers.ListInstance listInstance = obj as Containers.ListInstance;
            return listInstance.InstantiateType(listInstance.GetMemTypes()[0], listInstance.GetVisitor());
        }
        /// <summary>
        /// Creates the list without calling SetGlobal, unlike the base CreateList.
        /// </summary>
        internal override Containers.ListInstance CreateList()
        {
            return new Containers.ListInstance(this.GetPrototype());
        }
        /// <summary>
        /// Wraps an existing IList, so changes from scripts are made on the caller's list.
        /// </summary>
        internal Containers.ListInstance WrapList(System.Collections.IList list)
        {
            return new Containers.ListInstance(list, this.GetPrototype());
        }
        /// <summary>
        /// Same steps as the base Construct, but on a ListInstance, so that ToScriptValue and
        /// CreateTypedObject can use the stored visitor and types.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] objArray, DallaRen.Expressions.MemType[] typeArray, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            Containers.ListInstance listInstance = this.CreateList();
            listInstance.SetVisitor(visitor);
            listInstance.SetMemTypes(typeArray);
            return listInstance;
        }
        /// <summary>
        /// Wraps list with the registered model list constructor, but sets no visitor or member
        /// types. Items that are not JsObject or ZmHash then convert to null in ToScriptValue.
        /// </summary>
        internal static Containers.ListInstance CreateListInstance(DallaRen.Native.IGlobal globalpp, System.Collections.IList list)
        {
            return ((globalpp.GetInstance(ModelListConstructor.ModelListClassName) as ModelListConstructor)).WrapList(list);
        }
        /// <summary>
        /// Like CreateListInstance, but also sets the visitor and element types, so typed script
        /// objects can be created for plain stored values.
        /// </summary>
        internal static Containers.ListInstance CreateInitializedList(DallaRen.Native.IGlobal globalpp, System.Collections.IList list, DallaRen.Expressions.MemType[] typeArray, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            Containers.ListInstance listInstance = ((globalpp.GetInstance(ModelListConstructor.ModelListClassName) as ModelListConstructor)).WrapList(list);
            listInstance.SetVisitor(visitor);
            listInstance.SetMemTypes(typeArray);
            return listInstance;
        }
        /// <summary>
        /// Builds a model list from a typed list. LoadItems replaces the empty ZmModelList passed
        /// to WrapList with a new store holding every element of list.
        /// </summary>
        internal static Containers.ListInstance CreateListFromItems<T>(DallaRen.Native.IGlobal globalpp, System.Collections.Generic.List<T> list)
        {
            ModelListConstructor constructor = globalpp.GetInstance(ModelListConstructor.ModelListClassName) as ModelListConstructor;
            Containers.ListInstance listInstance = constructor.WrapList(new QuanoTec.Sys.Formula.ZmModelList<object>());
            listInstance.LoadItems<T>(list);
            return listInstance;
        }
        /// <summary>
        /// Writes the type declaration for generated code. For C# and Java, it adds a using or
        /// import entry and writes the type text. For every other language, it falls back to the
        /// base name output.
        /// </summary>
        internal override void WriteDeclaration(DallaRen.OutBaseVisitor visitor)
        {
            if (visitor.OutLanguage == DallaRen.LanguageType.WinCSharp)
            {
                visitor.WriteUsingData(Core2.ResourceKeys.brbx());
                visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajaz());
                return;
            }
            if (visitor.OutLanguage == DallaRen.LanguageType.WinJava)
            {
                visitor.WriteUsingData(Core2.ResourceKeys.bkmc());
                visitor.OutPutWriter.WriteString(Core2.ResourceKeys.ajaz());
                return;
            }
            base.EmitName(visitor);
        }
        /// <summary>
        /// Lookup key for GetInstance, initialized from the same resource key as this constructor's
        /// function name.
        /// </summary>
        internal static string ModelListClassName = Core2.ResourceKeys.bkui();
    }
}
namespace DataAccess2
{
    /// <summary>
    /// Converts script and framework objects into plain ZmHash and ZmHashList trees for JSON
    /// output.
    /// </summary>
    internal class JsonConverter2
    {
        /// <summary>
        /// Returns null when the converted value is not a ZmHash, for example for strings or
        /// numbers.
        /// </summary>
        internal static com.jalvanix.ixritec.appcom.common.framework.ZmHash ToHash(object obj)
        {
            return JsonConverter2.ToJsonValue(obj) as com.jalvanix.ixritec.appcom.common.framework.ZmHash;
        }
        /// <summary>
        /// Recursive conversion that checks types in a fixed order. ListInstance is checked before
        /// the IHashListJsonWriter branch that it would also match, and JsString is checked before
        /// the general JsObject case. Values matching no branch are returned unchanged.
        /// </summary>
        internal static object ToJsonValue(object obj)
        {
            // A class object is first written into a fresh hash, and that hash then goes through
            // the ZmHash branch, which converts its values recursively.
            if (obj is DallaRen.Native.ClassObject)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                com.jalvanix.ixritec.appcom.common.util.JsonHelper.ClassObjectToJson(hash, obj as DallaRen.Native.ClassObject);
                return JsonConverter2.ToJsonValue(hash);
            }
            // Keeps only list items that are class objects. Any other item is skipped, so a list
            // holding [classObj, 5] produces a one-element ZmHashList.
            if (obj is Containers.ListInstance)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList zmHashList = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                foreach (object obj2 in (obj as Containers.ListInstance).Items)
                {
                    if (obj2 is DallaRen.Native.ClassObject)
                    {
                        com.jalvanix.ixritec.appcom.common.framework.ZmHash hash2 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                        // Unlike the single-object branch, these hashes are added as written,
                        // without a second recursive pass.
                        com.jalvanix.ixritec.appcom.common.util.JsonHelper.ClassObjectToJson(hash2, obj2 as DallaRen.Native.ClassObject);
                        zmHashList.Add(hash2);
                    }
                }
                return zmHashList;
            }
            // Builds a new hash instead of changing the input, converting each value recursively
            // under the same key.
            if (obj is com.jalvanix.ixritec.appcom.common.framework.ZmHash || obj is com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHash zmHash = obj as com.jalvanix.ixritec.appcom.common.framework.ZmHash;
                com.jalvanix.ixritec.appcom.common.framework.ZmHash hash3 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                foreach (string current in zmHash.Keys)
                {
                    hash3.Add(current, JsonConverter2.ToJsonValue(zmHash[current]));
                }
                return hash3;
            }
            // Each element is converted again and cast back to ZmHash. An element whose conversion
            // is not a ZmHash is added as null.
            if (obj is com.jalvanix.ixritec.appcom.common.framework.ZmHashList)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList zmHashList2 = (obj as com.jalvanix.ixritec.appcom.common.framework.ZmHashList);
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList zmHashList3 = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash item in zmHashList2)
                {
                    zmHashList3.Add(JsonConverter2.ToJsonValue(item) as com.jalvanix.ixritec.appcom.common.framework.ZmHash);
                }
                return zmHashList3;
            }
            // Lets the object fill a new hash list itself; ZmModelList takes this branch.
            if (obj is Storage.IHashListJsonWriter)
            {
                Storage.IHashListJsonWriter listWriter = obj as Storage.IHashListJsonWriter;
                com.jalvanix.ixritec.appcom.common.framework.ZmHashList zmHashList4 = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
                listWriter.toJsonList(zmHashList4);
                return zmHashList4;
            }
            // Objects that write themselves as a single hash get a new ZmHash to fill.
            if (obj is Storage.IHashJsonWriter)
            {
                Storage.IHashJsonWriter hashWriter = obj as Storage.IHashJsonWriter;
                com.jalvanix.ixritec.appcom.common.framework.ZmHash hash4 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                hashWriter.toJsonData(hash4);
                return hash4;
            }
            if (obj is DallaRen.Native.JsString)
            {
                // Script strings become .NET strings.
                return (obj as DallaRen.Native.JsString).ToString();
            }
            if (obj is DallaRen.Native.JsObject)
            {
                // Other script objects are reduced to their native value.
                return (obj as DallaRen.Native.JsObject).NativeValue();
            }
            return obj;
        }
        /// <summary>
        /// Stores val under name after converting it with ToJsonValue, so script objects never
        /// enter the hash directly.
        /// </summary>
        internal static void SetValue(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, string name, object val)
        {
            hash.Set(name, JsonConverter2.ToJsonValue(val));
        }
    }
}
namespace QuanoTec.Sys.Formula
{
    /// <summary>
    /// Generic list that can write its elements as a JSON hash list and write a schema description
    /// into a hash.
    /// </summary>
    public class ZmModelList<T> : System.Collections.Generic.List<T>, Storage.IHashListJsonWriter, Storage.ISchemaWriter
    {
        /// <summary>
        /// Converts each element with ToJsonValue and adds the result as a ZmHash. A result that is
        /// not a hash is added as null; for example, a string element adds a null entry.
        /// </summary>
        public void toJsonList(com.jalvanix.ixritec.appcom.common.framework.ZmHashList hashlist)
        {
            using (System.Collections.Generic.List<T>.Enumerator enumerator = base.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = DataAccess2.JsonConverter2.ToJsonValue(enumerator.Current) as com.jalvanix.ixritec.appcom.common.framework.ZmHash;
                    hashlist.Add(hash);
                }
            }
        }
        /// <summary>
        /// Sets two schema keys, then examines at most the first element because of the break. If
        /// that element is a class object, it is serialized into the same hash. An empty list gets
        /// only the two initial entries.
        /// </summary>
        public void toSchema(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            hash.Set(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.aknq());
            hash.Set(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.aknq());
            using (System.Collections.Generic.List<T>.Enumerator enumerator = base.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DallaRen.Native.ClassObject clazz = enumerator.Current as DallaRen.Native.ClassObject;
                    if (clazz != null)
                    {
                        // Serialization writes into the same hash that already holds the two keys,
                        // so it may overwrite them.
                        DataAccess2.HashSerializer.SerializeObject(clazz, hash);
                    }
                    // Sets the first key again after serialization, so its final value is the one
                    // given here whatever the serializer wrote.
                    hash.Set(Core2.ResourceKeys.aitm(), Core2.ResourceKeys.aknq());
                    // Ends the loop after the first element, whatever its type.
                    break;
                }
            }
        }
    }
}
