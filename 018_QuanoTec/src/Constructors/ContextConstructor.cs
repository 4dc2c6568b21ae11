/*
 * Registers the script type for the request context. The constructor names the function, creates
 * the prototype and attaches a ConnectorRegistrar. Initialize then registers the registrar on that
 * prototype and adds six hidden methods that all return the constructor itself. Script
 * construction creates a ContextObject with a new RequestContext, while CreateFor wraps an
 * existing one. GetHolder maps a script object back to its ContextObject so callers can reach the
 * database provider.
 */
using System;
using System.Collections.Generic;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Constructors
{
    internal class ContextConstructor : JsConstructor, DataAccess2.IClassConstructor{
        /// <summary>
        /// Labels the class note and is the key CreateFor passes to global.GetInstance.
        /// </summary>
        internal static string TypeName = Core2.NoteStrings.bktl();
            internal override ClassNote GetClassNote()
        {
            //声明对象说明    
            ClassNote note = new ClassNote() { Name = TypeName, Type = TypeName};
            //添加类Package类型标识
            note.SetTypePackageFramework();
            note.Note = Core2.NoteStrings.byms();
            return note;
        }

        /// <summary>
        /// Set in the constructor and read in Initialize, so Initialize depends on the constructor
        /// having run first.
        /// </summary>
        private DataAccess2.ConnectorRegistrar return_value;
        internal DataAccess2.ConnectorRegistrar GetHandler()
        {
            return return_value;
        }
        internal void SetHandler(DataAccess2.ConnectorRegistrar value)
        {
            return_value = value;
        }
        internal ContextConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(Core2.NoteStrings.bktl());
            // Read-only, non-enumerable and non-deletable, so scripts cannot replace or delete the
            // prototype that instances share.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // The registrar receives this constructor, and Initialize later registers it against
            // the prototype.
            this.SetHandler(new DataAccess2.ConnectorRegistrar(this));

        }
        internal override void Initialize(IGlobal global)
        {

            JsObject prototype = GetPrototype();
            //注册函数目标
            GetHandler().Register(global, prototype);
            // All six entries share one signature note and the ReturnSelf handler. Calling any of
            // them from a script returns the constructor object, not the instance it was called
            // on.
            prototype.DefineNamedProperty(Core2.NoteStrings.bktr(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bymt(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajsv(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bymu() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NoteStrings.bkts(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bymt(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajsv(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bymu() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NoteStrings.bktt(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bymt(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajsv(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bymu() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NoteStrings.bktu(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bymt(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajsv(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bymu() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NoteStrings.bktv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bymt(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajsv(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bymu() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NoteStrings.bktw(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.NoteStrings.ahxr(), Note = Core2.NoteStrings.bymt(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.ajsv(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.bymu() } } }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Ignores target and args.
        /// </summary>
        internal virtual JsInstance ReturnSelf(JsDictionaryObject target, JsInstance[] args) {
            return this;
        }

        private App.Wrappers.ContextObject ResolveContext(JsDictionaryObject o)
        {
            // If o is neither a ContextObject nor a ClassObject, the cast yields null and the call
            // throws NullReferenceException. A ClassObject whose fallback is not a ContextObject
            // gives null.
            App.Wrappers.ContextObject Result = o as App.Wrappers.ContextObject; //返回结果    
            if (Result == null)
            {
                Result = ((o as ClassObject).GetFallbackObject() as App.Wrappers.ContextObject);
            }
            return Result;
        }

        /// <summary>
        /// Converts a script value for .NET: null stays null, any JsObject is returned unchanged,
        /// and any other value gives its NativeValue.
        /// </summary>
        private object TestToNet(JsInstance o)
        {
            if (o != null)
            {
                if (o is JsObject)
                    return (o as JsObject);
                if (o is App.Wrappers.ContextObject)
                {
                    return ((o as App.Wrappers.ContextObject).GetContext());
                }
                return o.NativeValue();
            }
            return null;
        }

        internal App.Wrappers.ContextObject CreateInstance() {
            return new App.Wrappers.ContextObject(GetPrototype());
        }
        internal App.Wrappers.ContextObject CreateWrapper(App.Localization.RequestContext DefineGlobalVariableInstance) {
            return new App.Wrappers.ContextObject(DefineGlobalVariableInstance, GetPrototype());
        }

        /// <summary>
        /// Constructor arguments are ignored. The new object gets its own RequestContext plus the
        /// visitor and member types of this construction.
        /// </summary>
        internal override JsObject Construct(JsInstance[] vlList, MemType[] memTypes, IZmScriptVisitor visitor) {
            App.Wrappers.ContextObject Result = CreateInstance();
            Result.SetVisitor(visitor);
            Result.SetMemTypes(memTypes);
            return Result;

        }
        /// <summary>
        /// If nothing is registered under TypeName, or the instance found is another type, the as
        /// cast yields null and the call throws.
        /// </summary>
        internal static App.Wrappers.ContextObject CreateFor(IGlobal global,App.Localization.RequestContext DefineGlobalVariableInstance) {
            return (global.GetInstance(ContextConstructor.TypeName) as ContextConstructor).CreateWrapper(DefineGlobalVariableInstance);
        }

        /// <summary>
        /// Lets code that holds only the IClassConstructor interface get a provider holder from a
        /// script object, including the fallback object of a ClassObject.
        /// </summary>
        public DataAccess2.IDbProviderHolder GetHolder(DallaRen.Native.JsDictionaryObject o)
        {
            return ResolveContext(o);
        }
    }
}
