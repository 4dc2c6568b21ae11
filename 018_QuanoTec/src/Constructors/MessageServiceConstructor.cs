/*
 * Builds the script class around NotificationService. Initialize registers a ConnectorRegistrar
 * binding and then adds four native methods with descriptive notes. Each method resolves its
 * MessageServiceObject from the receiver, using a ClassObject's fallback object for static calls.
 * It then converts script arguments by position and calls the service. Construct creates instances
 * for scripts, while WrapServiceFromGlobal wraps an existing service for host code.
 */
using System;
using System.Collections.Generic;
using Annotations;
using App.Caching;
using App.Literals;
using App.Localization;
using Bindings;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using QuanoTec.Sys.Core;
using DallaRen.Expressions;
using DallaRen.Native;
using Res = Core2.ResourceKeys;
using IClassConstructor = DataAccess2.IClassConstructor;

namespace Constructors
{
    internal class MessageServiceConstructor : JsConstructor, IClassConstructor
    {
        private ConnectorRegistrar _binding;

        /// <summary>
        /// Name and type are both ClassName; the type package is marked as framework and the note
        /// comes from resources.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote() { Name = ClassName, Type = ClassName };
            note.SetTypePackageFramework();
            note.Note = Res.bxma();
            return note;
        }

        internal ConnectorRegistrar Binding
        {
            get
            {
                return _binding;
            }
        }

        internal void SetBinding(ConnectorRegistrar value)
        {
            _binding = value;
        }

        /// <summary>
        /// ClassName is static and set before this runs, from the same resource call as the
        /// function name. The binding is created here but registered only in Initialize.
        /// </summary>
        internal MessageServiceConstructor(IGlobal global): base(global)
        {
            this.SetFunctionName(Res.bkpc());
            this.DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            this.SetBinding(new ConnectorRegistrar(this));
        }

        internal override void Initialize(IGlobal global)
        {
            // The binding registers on the prototype first. The four methods are then added
            // non-enumerable, and each MemberNote lists its parameters in the order the handler
            // reads argsObjs.
            JsObject prototype = this.GetPrototype();
            this.Binding.Register(global, prototype);

            prototype.DefineNamedProperty(Res.bxmb(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeRenderTemplate),
                new MemberNote()
                {
                    Type = Res.ahxr(),
                    Note = Res.bxmc(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote() { Name = Res.bxmd(), Type = Res.aipx(), Note = Res.bxme() },
                        new ParameterNote() { Name = Res.bvyg(), Type = Res.ajad(), Note = Res.bxmf() },
                        new ParameterNote() { Name = Res.bxmg(), Type = Res.ajbc(), Note = Res.bxmh() }
                    }
                },
                PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(Res.bxmi(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue),
                new MemberNote()
                {
                    Type = Res.ahxr(),
                    Note = Res.bxmj(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote() { Name = Res.bxmk(), Type = Res.ajbc(), Note = Res.bxml() },
                        new ParameterNote() { Name = Res.bxmm(), Type = Res.ajbc(), Note = Res.bxmn() },
                        new ParameterNote() { Name = Res.bxmo(), Type = Res.aipx(), Note = Res.bxmp() },
                        new ParameterNote() { Name = Res.bxmq(), Type = Res.aksv(), Note = Res.bxmr() },
                        new ParameterNote() { Name = Res.bxms(), Type = Res.aipx(), Note = Res.bxmt() },
                        new ParameterNote() { Name = Res.bxmu(), Type = Res.ajaw(), TypePackage = Res.ajcs(), Note = Res.bxmv() }
                    }
                },
                PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(Res.bxmw(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeSendSms),
                new MemberNote()
                {
                    Type = Res.ahxr(),
                    Note = Res.bxmx(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote() { Name = Res.bndy(), Type = Res.aipx(), Note = Res.bxmy() },
                        new ParameterNote() { Name = Res.bxmz(), Type = Res.aqhd(), Note = Res.bxna() },
                        new ParameterNote() { Name = Res.bxnb(), Type = Res.ajbc(), TypePackage = Res.ajcs(), Note = Res.bxnc() }
                    }
                },
                PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(Res.bxlx(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeGetAppBillCode),
                new MemberNote()
                {
                    Type = Res.ajbc(),
                    TypePackage = Res.ajcs(),
                    Note = Res.bxly(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote() { Name = Res.avbd(), Type = Res.aipx(), Note = Res.bxlv() }
                    },
                    ReturnNote = Res.bxlz()
                },
                PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Reads 0 as the mobile number, 1 as a StringListObject of variables and 2 as a
        /// HashObject. The service result is not passed back; this constructor object is returned
        /// instead.
        /// </summary>
        internal virtual JsInstance InvokeSendSms(JsDictionaryObject jsRoot, JsInstance[] argsObjs)
        {
            MessageServiceObject genDataHelperObj = NativeMethodToJsObject(jsRoot);
            string mobileNo = argsObjs[0].ToStringValue();
            StringListObject javaVars = argsObjs[1] as StringListObject;
            HashObject jsTxtHash = argsObjs[2] as HashObject;
            genDataHelperObj.Service.SendSms(mobileNo, javaVars.StringList(), jsTxtHash.GetHash());
            return this;
        }

        /// <summary>
        /// Sends email. Reads 0 as the mail hash, 1 as an optional replacement hash, 2 as the code,
        /// 3 as the HTML flag, 4 as CC text and 5 as optional attachments. A non-hash value at 1 or
        /// 5 passes null to the service.
        /// </summary>
        internal JsInstance GetStringValue(JsDictionaryObject jsRoot, JsInstance[] argsObjs)
        {
            MessageServiceObject genDataHelperObj = NativeMethodToJsObject(jsRoot);
            HashObject mailHash = argsObjs[0] as HashObject;

            HashObject javaPara = argsObjs[1] as HashObject;
            ZmHash paraHash = null;
            if (javaPara != null)
            {
                paraHash = javaPara.GetHash();
            }

            string msgCode = argsObjs[2].ToStringValue();
            bool isBuildHtml = argsObjs[3].AsBoolean();
            string ccStr = argsObjs[4].ToStringValue();
            HashListObject javaAtts = argsObjs[5] as HashListObject;
            ZmHashList attLst = null;
            if (javaAtts != null)
            {
                attLst = javaAtts.HashList();
            }

            ZmReturnMsg result = genDataHelperObj.Service.SendEmail(mailHash.GetHash(), paraHash, msgCode, isBuildHtml, ccStr, attLst);
            // Converts the ZmReturnMsg into a script message object so the script can read the
            // outcome.
            return MessageClass.GetMessage(Global, result);
        }

        /// <summary>
        /// Reads 0 as the code, 1 as the type converted to an integer and 2 as a HashObject of
        /// values. The rendered text, possibly empty, is returned as a script string.
        /// </summary>
        internal virtual JsInstance InvokeRenderTemplate(JsDictionaryObject jsRoot, JsInstance[] argsObjs)
        {
            MessageServiceObject genDataHelperObj = NativeMethodToJsObject(jsRoot);
            string msgCode = argsObjs[0].ToStringValue();
            int msgType = argsObjs[1].ToInt32();
            HashObject paraHash = argsObjs[2] as HashObject;
            return Global.StringClass.CreateString(genDataHelperObj.Service.RenderTemplateWithData(msgCode, msgType, paraHash.GetHash()));
        }

        /// <summary>
        /// An instance receiver is used directly. Otherwise the receiver must be a ClassObject, or
        /// the second as-cast yields null and GetFallbackObject throws.
        /// </summary>
        private MessageServiceObject NativeMethodToJsObject(JsDictionaryObject dicJsObj)
        {
            MessageServiceObject jsRoot = dicJsObj as MessageServiceObject;
            if (jsRoot == null)
            {
                //用于静态方法
                jsRoot = (dicJsObj as ClassObject).GetFallbackObject() as MessageServiceObject;
            }
            return jsRoot;
        }

        internal MessageServiceObject NewScriptObject()
        {
            return new MessageServiceObject(this.GetPrototype());
        }

        internal MessageServiceObject WrapService(NotificationService core)
        {
            return new MessageServiceObject(core, this.GetPrototype());
        }

        /// <summary>
        /// Keeps the calling visitor and argument types on the new object; argument values are not
        /// used.
        /// </summary>
        internal override JsObject Construct(JsInstance[] argObjs, MemType[] argTypes, IZmScriptVisitor vistor)
        {
            MessageServiceObject obj = NewScriptObject();
            obj.SetVisitor(vistor);
            obj.SetMemTypes(argTypes);
            return obj;
        }

        /// <summary>
        /// The constructor must be registered under ClassName, or the as-cast gives null and the
        /// call throws.
        /// </summary>
        internal static MessageServiceObject WrapServiceFromGlobal(IGlobal global, NotificationService core)
        {
            return (global.GetInstance(ClassName) as MessageServiceConstructor).WrapService(core);
        }

        /// <summary>
        /// Uses the same instance-or-static resolution as the native methods.
        /// </summary>
        public IDbProviderHolder GetHolder(JsDictionaryObject jsRoot)
        {
            return NativeMethodToJsObject(jsRoot);
        }

        internal static string ClassName = Res.bkpc();

        /// <summary>
        /// Ignores the receiver, passes argument 0 as text to LoadGenData and wraps the resulting
        /// hash as a script object.
        /// </summary>
        private JsInstance InvokeGetAppBillCode(JsDictionaryObject jsRoot, JsInstance[] argsObjs)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, LoadGenData.GetAppBillCodeData(argsObjs[0].ToStringValue()));
        }
    }
}
