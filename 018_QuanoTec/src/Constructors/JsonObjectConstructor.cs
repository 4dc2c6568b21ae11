/*
 * Exposes a script-side constructor whose function properties convert between JSON text and the
 * host's hash and hash-list objects. The instance constructor registers five native functions, two
 * parsers and three serializers, each with a MemberNote describing its parameter and return value.
 * Parsers take the string form of the first argument, hand it to JsonHelper and wrap the result as
 * a script object. Serializers unwrap the native hash or list from the first argument and return a
 * script string. Construct and GetWrapper build JsonHelperObject instances on this constructor's
 * prototype, and GetWrapper locates the constructor through the static ClassName.
 */
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using Bindings;
using App.Literals;
using App.Caching;
using ResourceKeys = Core2.ResourceKeys;

namespace Constructors
{
    /// <summary>
    /// Json读写类
    /// </summary>
    internal class JsonObjectConstructor : JsConstructor
    {
        /// <summary>
        /// Builds the documentation note for the class; Name and Type are both ClassName, and the
        /// note text comes from a resource key.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note_ = new ClassNote { Name = ClassName, Type = ClassName };
            note_.SetTypePackageUtil();
            note_.Note = ResourceKeys.bwlr();
            return note_;
        }
        /// <summary>
        /// Sets the function name first, then defines the five functions as DontEnum so they are
        /// hidden from enumeration. The prototype is defined last as ReadOnly, DontEnum and
        /// DontDelete, using an object created by ObjectClass with this constructor.
        /// </summary>
        internal JsonObjectConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(ClassName);
            DefineFunctionProperty(
                ResourceKeys.bunq(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ParseHash),
                new MemberNote
                {
                    Type = ResourceKeys.ajbc(),
                    TypePackage = ResourceKeys.ajcs(),
                    Note = ResourceKeys.bwls(),
                    Parameters = new()
                    {
                        new ParameterNote { Name = ResourceKeys.bwlt(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bwlu() },
                    },
                    ReturnNote = ResourceKeys.bwlv()
                },
                PropertyAttributes.DontEnum);
            DefineFunctionProperty(
                ResourceKeys.bunr(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ParseHashList),
                new MemberNote
                {
                    Type = ResourceKeys.ajaw(),
                    TypePackage = ResourceKeys.ajcs(),
                    Note = ResourceKeys.bwlw(),
                    Parameters = new()
                    {
                        new ParameterNote { Name = ResourceKeys.bwlt(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bwlu() },
                    },
                    ReturnNote = ResourceKeys.bwlx()
                },
                PropertyAttributes.DontEnum);
            DefineFunctionProperty(
                ResourceKeys.bwly(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(StringifyHash),
                new MemberNote
                {
                    Type = ResourceKeys.aipx(),
                    Note = ResourceKeys.bwlz(),
                    Parameters = new()
                    {
                        new ParameterNote { Name = ResourceKeys.bwma(), Type = ResourceKeys.ajbc(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bwmb() },
                    },
                    ReturnNote = ResourceKeys.bwmc()
                },
                PropertyAttributes.DontEnum);
            DefineFunctionProperty(
                ResourceKeys.bwmd(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(StringifyHashOneLine),
                new MemberNote
                {
                    Type = ResourceKeys.aipx(),
                    Note = ResourceKeys.bwme(),
                    Parameters = new()
                    {
                        new ParameterNote { Name = ResourceKeys.bwma(), Type = ResourceKeys.ajbc(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bwmb() },
                    },
                    ReturnNote = ResourceKeys.bwmc()
                },
                PropertyAttributes.DontEnum);
            DefineFunctionProperty(
                ResourceKeys.bwmf(),
                global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(StringifyHashList),
                new MemberNote
                {
                    Type = ResourceKeys.aipx(),
                    Note = ResourceKeys.bwmg(),
                    Parameters = new()
                    {
                        new ParameterNote { Name = ResourceKeys.bwmh(), Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bwmi() },
                    },
                    ReturnNote = ResourceKeys.bwmc()
                },
                PropertyAttributes.DontEnum);
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Reads only arguments[0], expected to be a HashListObject; its list is serialized by
        /// JsonHelper and returned as a new script string.
        /// </summary>
        internal JsInstance StringifyHashList(JsDictionaryObject _this, JsInstance[] arguments)
        {
            string s = JsonHelper.HashListToJson((arguments[0] as HashListObject).HashList());
            return Global.StringClass.CreateString(s);
        }
        /// <summary>
        /// Expects arguments[0] to be a HashObject; its native hash goes to JsonHelper.HashToJson,
        /// and the text comes back as a script string.
        /// </summary>
        internal JsInstance StringifyHash(JsDictionaryObject _this, JsInstance[] arguments)
        {
            string s = JsonHelper.HashToJson((arguments[0] as HashObject).GetHash());
            return Global.StringClass.CreateString(s);
        }
        /// <summary>
        /// Same path as StringifyHash, but uses HashToJsonOneLine.
        /// </summary>
        internal JsInstance StringifyHashOneLine(JsDictionaryObject _this, JsInstance[] arguments)
        {
            string s = JsonHelper.HashToJsonOneLine((arguments[0] as HashObject).GetHash());
            return Global.StringClass.CreateString(s);
        }
        /// <summary>
        /// ToString lets any script value serve as input; the parsed ZmHashList is wrapped for this
        /// Global by HashListClass.WrapListIn.
        /// </summary>
        internal JsInstance ParseHashList(JsDictionaryObject _this, JsInstance[] arguments)
        {
            ZmHashList hashList = JsonHelper.ParseHashList(arguments[0].ToString());
            return HashListClass.WrapListIn(Global, hashList);
        }

        /// <summary>
        /// Only calls GetPrototype and does not keep the result.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        /// <summary>
        /// Counterpart of StringifyHash: parses the argument's string form into a ZmHash and wraps
        /// it with HashScriptClass.WrapHash.
        /// </summary>
        internal JsInstance ParseHash(JsDictionaryObject _this, JsInstance[] arguments)
        {
            ZmHash hash = JsonHelper.JsonToHash(arguments[0].ToString());
            return App.Caching.HashScriptClass.WrapHash(Global, hash);
        }

        /// <summary>
        /// Creates a wrapper with no JsonHelper passed in, on this constructor's prototype.
        /// </summary>
        internal JsonHelperObject NewWrapper()
        {
            return new JsonHelperObject(GetPrototype());
        }

        /// <summary>
        /// Wraps an existing JsonHelper so it shares the same prototype as script-created wrappers.
        /// </summary>
        internal JsonHelperObject CreateWrapper(JsonHelper obj)
        {
            return new JsonHelperObject(obj, GetPrototype());
        }

        /// <summary>
        /// A script `new` ignores the arguments, generic types and visitor and always returns a
        /// fresh wrapper from NewWrapper.
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] nativeSpecialGenericTypes, IZmScriptVisitor visitor)
        {
            return NewWrapper();
        }

        /// <summary>
        /// Finds the registered constructor instance in global by ClassName and delegates to
        /// CreateWrapper. The null-forgiving operator only silences the compiler warning.
        /// </summary>
        internal static JsonHelperObject GetWrapper(IGlobal global, JsonHelper obj)
        {
            return ((global.GetInstance(ClassName) as JsonObjectConstructor)!).CreateWrapper(obj);
        }

        /// <summary>
        /// Assigned once in the static constructor from a resource key, so it is set before any
        /// instance calls SetFunctionName or GetWrapper performs a lookup.
        /// </summary>
        public static string? ClassName { get; }
        static JsonObjectConstructor()
        {
            ClassName = ResourceKeys.bkpm();
        }
    }
}
