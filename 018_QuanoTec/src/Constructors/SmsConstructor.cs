/*
 * Exposes an SMS-sending class to the script engine. The instance constructor registers three
 * functions on the constructor object. Each reads positional script arguments, converts them and
 * passes them to the matching SmsSenderHelper method, then wraps the returned ZmReturnMsg with
 * MessageClass.GetMessage. Script instances are SmsSenderObject values built on the prototype from
 * GetPrototype. GetSender finds the registered constructor by ClassName so that native code can
 * wrap an existing helper. The static constructor sets ClassName before any instance exists, so
 * SetFunctionName and GetClassNote both read a set value.
 */
using System;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Bindings;
using Annotations;
using App.Literals;
using App.Wrappers;


namespace Constructors
{
    partial class SmsConstructor : JsConstructor
    {
        /// <summary>
        /// Set once in the static constructor. It serves as the script function name, as the name
        /// and type in GetClassNote, and as the lookup key in GetSender.
        /// </summary>
        internal static string ClassName;

        /// <summary>
        /// Builds documentation metadata in which Name and Type are both ClassName.
        /// </summary>
        internal override ClassNote GetClassNote()
        {

            ClassNote cc = new ClassNote { Name = ClassName, Type = ClassName };
            cc.SetTypePackageUtil();
            cc.Note = Core2.ResourceKeys.byos();
            return cc;
        }


        internal SmsConstructor(IGlobal ca) : base(ca)
        {


            SetFunctionName(ClassName);

            // Registers SendSingleParamSms without enumeration. Its eight parameter notes line up
            // with the eight arguments that method reads at indexes 0 to 7.
            DefineFunctionProperty(Core2.ResourceKeys.bned(), ca.FunctionClass.CreateFunction<JsDictionaryObject>(SendSingleParamSms), new MemberNote { Type = Core2.ResourceKeys.aqon(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.byot(), Parameters = new System.Collections.Generic.List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bndv(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byou() }, new ParameterNote { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byov() }, new ParameterNote { Name = Core2.ResourceKeys.bndw(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byow() }, new ParameterNote { Name = Core2.ResourceKeys.bndx(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byox() }, new ParameterNote { Name = Core2.ResourceKeys.bndy(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bxmy() }, new ParameterNote { Name = Core2.ResourceKeys.byoy(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bnau() }, new ParameterNote { Name = Core2.ResourceKeys.bnea(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byoz() }, new ParameterNote { Name = Core2.ResourceKeys.bypa(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bypb() } }, ReturnNote = Core2.ResourceKeys.bypc() }, PropertyAttributes.DontEnum);

            // Registers SendMultiSms with seven parameter notes. The last two carry different
            // types, matching the list and hash objects read at indexes 5 and 6.
            DefineFunctionProperty(Core2.ResourceKeys.bypd(), ca.FunctionClass.CreateFunction<JsDictionaryObject>(SendMultiSms), new MemberNote { Type = Core2.ResourceKeys.aqon(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bype(), Parameters = new System.Collections.Generic.List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bndv(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byou() }, new ParameterNote { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byov() }, new ParameterNote { Name = Core2.ResourceKeys.bndw(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byow() }, new ParameterNote { Name = Core2.ResourceKeys.bndx(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byox() }, new ParameterNote { Name = Core2.ResourceKeys.bndy(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bxmy() }, new ParameterNote { Name = Core2.ResourceKeys.bxmz(), Type = Core2.ResourceKeys.aqhd(), Note = Core2.ResourceKeys.bxna() }, new ParameterNote { Name = Core2.ResourceKeys.bxnb(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bxnc() } }, ReturnNote = Core2.ResourceKeys.bypc() }, PropertyAttributes.DontEnum);

            // Registers SendSingleSms with seven parameter notes. Only the last has a different
            // type, matching the HashObject read at index 6.
            DefineFunctionProperty(Core2.ResourceKeys.bypf(), ca.FunctionClass.CreateFunction<JsDictionaryObject>(SendSingleSms), new MemberNote { Type = Core2.ResourceKeys.aqon(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bypg(), Parameters = new System.Collections.Generic.List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bndv(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byou() }, new ParameterNote { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byov() }, new ParameterNote { Name = Core2.ResourceKeys.bndw(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byow() }, new ParameterNote { Name = Core2.ResourceKeys.bndx(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.byox() }, new ParameterNote { Name = Core2.ResourceKeys.bndy(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bxmy() }, new ParameterNote { Name = Core2.ResourceKeys.byoy(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bnau() }, new ParameterNote { Name = Core2.ResourceKeys.bxnb(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bxnc() } }, ReturnNote = Core2.ResourceKeys.bypc() }, PropertyAttributes.DontEnum);

            // Scripts can neither reassign, enumerate nor delete the prototype property.
            DefineProperty(JsFunction.PrototypeKey, ca.ObjectClass.GetMethodClass(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

        }


        /// <summary>
        /// Reads seven arguments by position, so an argument array shorter than seven makes the
        /// indexing throw. The first six are converted with AsString.
        /// </summary>
        internal JsInstance SendSingleSms(JsDictionaryObject _o, JsInstance[] _p)
        {


            string mobile = _p[0].AsString();

            string msg = _p[1].AsString();

            string username = _p[2].AsString();

            string password = _p[3].AsString();

            string apikey = _p[4].AsString();

            string appsign = _p[5].AsString();

            // The seventh argument must be a HashObject. Otherwise the as cast yields null and the
            // GetHash call below throws.
            HashObject httpConfig = _p[6] as HashObject;

            // The helper's result is returned to the script as a message object rather than raised
            // as an error.
            ZmReturnMsg r = SmsSenderHelper.SendSingleSms(mobile, msg, username, password, apikey, appsign, httpConfig.GetHash());

            return MessageClass.GetMessage(Global, r);

        }




        /// <summary>
        /// Same argument layout as SendSingleSms, except index 5 holds a list of strings in place
        /// of a single string.
        /// </summary>
        internal JsInstance SendMultiSms(JsDictionaryObject _o, JsInstance[] _p)
        {


            string mobile = _p[0].AsString();

            string msg = _p[1].AsString();

            string username = _p[2].AsString();

            string password = _p[3].AsString();

            string apikey = _p[4].AsString();

            // The sixth argument must be a StringListObject. Otherwise the StringList call below
            // throws on null.
            StringListObject appsignlist = _p[5] as StringListObject;

            HashObject httpConfig = _p[6] as HashObject;

            ZmReturnMsg r = SmsSenderHelper.SendMutiSms(mobile, msg, username, password, apikey, appsignlist.StringList(), httpConfig.GetHash());

            return MessageClass.GetMessage(Global, r);

        }




        /// <summary>
        /// Needs eight arguments, all converted to strings. Unlike the other two senders, it passes
        /// no HTTP configuration hash to the helper.
        /// </summary>
        internal JsInstance SendSingleParamSms(JsDictionaryObject _o, JsInstance[] _p)
        {


            string appid = _p[0].AsString();

            string tel = _p[1].AsString();

            string apikey = _p[2].AsString();

            string templateid = _p[3].AsString();

            string msg = _p[4].AsString();

            string appsign = _p[5].AsString();

            string extend = _p[6].AsString();

            string ext = _p[7].AsString();


            ZmReturnMsg r = SmsSenderHelper.SendSingleParamSms(appid, tel, apikey, templateid, msg, appsign, extend, ext);

            return MessageClass.GetMessage(Global, r);

        }









        /// <summary>
        /// Only calls GetPrototype and discards the result.
        /// </summary>
        internal override void Initialize(IGlobal ca)
        {
            GetPrototype();
        }


        /// <summary>
        /// Creates a sender with no helper supplied, sharing the constructor's prototype.
        /// </summary>
        internal SmsSenderObject CreateSender()
        {
            return new SmsSenderObject(GetPrototype());
        }

        /// <summary>
        /// Wraps a given helper in a script object on the same prototype.
        /// </summary>
        internal SmsSenderObject CreateSenderFromHelper(SmsSenderHelper d)
        {
            return new SmsSenderObject(d, GetPrototype());
        }


        /// <summary>
        /// Ignores the arguments, types and visitor, so a script constructor call always yields a
        /// fresh sender from CreateSender.
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] types, IZmScriptVisitor visitor)
        {
            return CreateSender();
        }


        /// <summary>
        /// Looks up the instance registered under ClassName. If that entry is not an
        /// SmsConstructor, the as cast gives null and the call throws.
        /// </summary>
        internal static SmsSenderObject GetSender(IGlobal ca, SmsSenderHelper d)
        {
            return (ca.GetInstance(ClassName) as SmsConstructor).CreateSenderFromHelper(d);
        }


        static SmsConstructor()
        {


            // Runs before the first use of the class, so ClassName is already set when the
            // instance constructor calls SetFunctionName.
            ClassName = Core2.ResourceKeys.bnee();

        }

    }
}
