/*
 * Registers the script type for logging. The constructor names the function and adds a function
 * property that writes its first argument's string value through LogHelper.Write. It then creates
 * the prototype that instances share. Initialize defines nothing on that prototype. Construct
 * gives each script instance a new LogHelper, while CreateFor wraps an existing LogHelper for the
 * constructor registered under TypeName.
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
    internal class LogHelperConstructor : JsConstructor{
        internal static string TypeName = Core2.NoteStrings.banu();
            internal override ClassNote GetClassNote()
        {
            //声明对象说明    
            ClassNote note = new ClassNote() { Name = TypeName, Type = TypeName};
            //添加类Package类型标识
            note.SetTypePackageUtil();
            note.Note = Core2.NoteStrings.bymv();
            return note;
        }

        internal LogHelperConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(TypeName);

            // Defined on the constructor rather than on the prototype, so scripts call it on the
            // type itself, not on instances.
            DefineFunctionProperty(Core2.NoteStrings.bymw(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteLog), new MemberNote() { Type = Core2.NoteStrings.ahxr(), TypePackage = Core2.NoteStrings.ajcs(), Note = Core2.NoteStrings.aslz(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NoteStrings.anik(), Type = Core2.NoteStrings.aipx(), Note = Core2.NoteStrings.asma() } }, ReturnNote = Core2.NoteStrings.ahpr() }, PropertyAttributes.DontEnum);
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

        }

        internal JsInstance WriteLog(JsDictionaryObject target, JsInstance[] args)
        {
            // Needs at least one argument; with none, args[0] throws IndexOutOfRangeException.
            // Returns the constructor rather than any log result.
            com.jalvanix.ixritec.appcom.common.util.LogHelper.Write(args[0].ToStringValue());
            return this;
        }

        internal override void Initialize(IGlobal global)
        {

            JsObject prototype = GetPrototype();
        }

        internal App.Wrappers.LogHelperObject CreateInstance() {
            return new App.Wrappers.LogHelperObject(GetPrototype());
        }
        internal App.Wrappers.LogHelperObject CreateWrapper(com.jalvanix.ixritec.appcom.common.util.LogHelper DefineGlobalVariableInstance) {
            return new App.Wrappers.LogHelperObject(DefineGlobalVariableInstance, GetPrototype());
        }

        /// <summary>
        /// Arguments, member types and visitor are all ignored here.
        /// </summary>
        internal override JsObject Construct(JsInstance[] vlList, MemType[] memTypes, IZmScriptVisitor visitor) {

            return CreateInstance();

        }
        /// <summary>
        /// If nothing is registered under TypeName, or the instance found is another type, the as
        /// cast yields null and the call throws.
        /// </summary>
        internal static App.Wrappers.LogHelperObject CreateFor(IGlobal global,com.jalvanix.ixritec.appcom.common.util.LogHelper DefineGlobalVariableInstance) {
            return (global.GetInstance(LogHelperConstructor.TypeName) as LogHelperConstructor).CreateWrapper(DefineGlobalVariableInstance);
        }

        
    }
}
