/*
 * Registers a script class under ModelListTypeName whose instances are InterfaceFunctionObject
 * wrappers around CommonInterfaceFunction values. Initialize adds one prototype member whose
 * native body always throws when it is called during script execution. WriteFunctionCall routes
 * output for that same member name to EmitConstructorCall, except when the output language is
 * WinJava. Instances come from Construct or, for an existing function, from CreateWrapper via
 * WrapFromGlobal.
 */
using QuanoTec.Toolkit.TalreLio.common.framework;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using QuanoTec.Sys.Formula;

namespace Constructors
{
    internal class ModelListConstructor : JsConstructor
    {
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote val = new DallaRen.Native.ClassNote
            {
                Name = ModelListTypeName,
                Type = ModelListTypeName
            };
            val.SetTypePackageFramework();
            val.Note = Core2.ResourceKeys.bxpn();
            return val;
        }

        internal ModelListConstructor(DallaRen.Native.IGlobal core)
            : base(core)
        {
            base.SetFunctionName(Core2.ResourceKeys.bune());
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, core.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }

        internal override void Initialize(DallaRen.Native.IGlobal core)
        {
            // The member's metadata describes two parameters and a return value, but its native
            // body is ThrowNotSupported, so calling it during execution always throws. Its name is
            // the one WriteFunctionCall special-cases when writing output.
            base.GetPrototype().DefineNamedProperty(Core2.ResourceKeys.bedn(), core.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.ThrowNotSupported), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aqon(),
                TypePackage = Core2.ResourceKeys.ajcs(),
                Note = Core2.ResourceKeys.bxpn(),
                Parameters = new List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.bkvv(),
                        Type = Core2.ResourceKeys.aqon(),
                        Note = Core2.ResourceKeys.bkvy()
                    },
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.bxpo(),
                        Type = Core2.ResourceKeys.aqon(),
                        TypePackage = Core2.ResourceKeys.ajcs(),
                        Note = Core2.ResourceKeys.bxpp()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bxpq()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Ignores both arguments and throws an exception carrying a resource message.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance ThrowNotSupported(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            throw new Exception(Core2.ResourceKeys.bxpr());
        }

        internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            new ZmModelList<object>();
            return this;
        }

        /// <summary>
        /// Creates an empty ZmModelList of objects and hands it for wrapping to
        /// Annotations.ModelListConstructor.CreateListInstance, which is a different class from
        /// this one.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance CreateModelList(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            ZmModelList<object> value = new ZmModelList<object>();
            return Annotations.ModelListConstructor.CreateListInstance(this.Global, value);
        }

        /// <summary>
        /// Uses the prototype-only InterfaceFunctionObject constructor, so the new instance starts
        /// without a wrapped function.
        /// </summary>
        internal Bindings.InterfaceFunctionObject CreateInstance()
        {
            return new Bindings.InterfaceFunctionObject(base.GetPrototype());
        }

        internal Bindings.InterfaceFunctionObject CreateWrapper(QuanoTec.Toolkit.TalreLio.common.framework.CommonInterfaceFunction instance)
        {
            return new Bindings.InterfaceFunctionObject(instance, base.GetPrototype());
        }

        /// <summary>
        /// paras is not read; only the visitor and the member types are stored on the new object.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] paras, DallaRen.Expressions.MemType[] pt, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            Bindings.InterfaceFunctionObject val = CreateInstance();
            val.SetVisitor(visitor);
            val.SetMemTypes(pt);
            return val;
        }

        /// <summary>
        /// Finds the registered constructor by ModelListTypeName and wraps the given function. A
        /// lookup that returns another type makes the cast null, and the CreateWrapper call then
        /// throws.
        /// </summary>
        internal static Bindings.InterfaceFunctionObject WrapFromGlobal(DallaRen.Native.IGlobal core, QuanoTec.Toolkit.TalreLio.common.framework.CommonInterfaceFunction InterfaceFunction)
        {
            return (core.GetInstance(ModelListTypeName) as ModelListConstructor).CreateWrapper(InterfaceFunction);
        }

        /// <summary>
        /// Chooses how a member call is written. WinJava output always uses the base behaviour,
        /// even for the special member. For any other language, the member registered in Initialize
        /// is written by EmitConstructorCall, and every other member falls back to the base.
        /// </summary>
        internal override void WriteFunctionCall(DallaRen.Native.JsFunction member, DallaRen.OutBaseVisitor visitor, string memberName, DallaRen.Native.JsInstance[] paras, DallaRen.Expressions.MemType[] pt)
        {
            if (visitor.OutLanguage == DallaRen.LanguageType.WinJava)
            {
                base.WriteFunctionCall(member, visitor, memberName, paras, pt);
            }
            else if (memberName == Core2.ResourceKeys.bedn())
            {
                this.EmitConstructorCall(member, visitor, paras, pt);
            }
            else
            {
                base.WriteFunctionCall(member, visitor, memberName, paras, pt);
            }
        }

        /// <summary>
        /// Same resource string as the function name set in the constructor. It is also the lookup
        /// key used by WrapFromGlobal.
        /// </summary>
        internal static string ModelListTypeName = Core2.ResourceKeys.bune();
    }

}
