/*
 * Exposes a static script utility that forwards reads and writes to CacheAccess. The constructor
 * installs the prototype first and then defines each function directly on the constructor, paired
 * with a MemberNote that describes its type, parameters and return. Getters convert the key
 * argument to a string, read from CacheAccess and wrap the result in the matching script type.
 * Setters convert their arguments, write them and return the constructor. Script construction and
 * CreateFromCache produce CacheHashObject instances instead, and CreateFromCache binds the
 * instance to a given CacheAccess.
 */
using System;
using System.Collections.Generic;
using App.Caching;
using App.Literals;
using Bindings;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Constructors
{
    // 类名不可更改
    class CacheConstructor2 : JsConstructor
    {
        /// <summary>
        /// Assigned once in the static constructor; used as the class note name, the function name
        /// and the lookup key in CreateFromCache.
        /// </summary>
        internal static readonly string ClassName;

        static CacheConstructor2()
        {
            ClassName = Core2.ResourceKeys.bxpm();
        }

        /// <summary>
        /// Name and Type are both ClassName; the note text comes from a resource key.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote classNote = new ClassNote();
            classNote.Name = ClassName;//全局库名
            classNote.Type = ClassName;//类型名称允许重名
            
            #region 沙箱专属代码{允许修改}
            // Places the type in the util package, whereas the two message classes use the
            // framework package.
            classNote.SetTypePackageUtil();
            #endregion
            
            classNote.Note = Core2.ResourceKeys.bxpi();//类型注释
            return classNote;
        }

        internal CacheConstructor2(IGlobal scope)
            : base(scope)
        {
            //设置类名,不可更改
            SetFunctionName(ClassName);

            #region 继承处理
            
            // Installed before the members. Because the members below are defined on the
            // constructor itself, the prototype receives none of them, and CacheHashObject
            // instances start from it.
            DefineProperty(JsFunction.PrototypeKey,
                scope.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            #endregion
            
            #region  类成员
            // Each entry binds a resource-keyed name to one native method below, with a MemberNote
            // giving its return type, parameter names, types and notes. All are DontEnum, so they
            // are hidden from enumeration.
            DefineFunctionProperty(Core2.ResourceKeys.bxne(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetString),
                new MemberNote { Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnf(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bkvr()} },ReturnNote=Core2.ResourceKeys.bxnh() } , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxni(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetString),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxnj(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bkvr()},new ParameterNote{ Name= Core2.ResourceKeys.bxnk(),Type=Core2.ResourceKeys.aipx(),Note=Core2.ResourceKeys.ammv() } }, ReturnNote=Core2.ResourceKeys.ahpr() } , PropertyAttributes.DontEnum);
            // The third parameter is the lifetime in seconds, which the matching method reads with
            // ToInt32.
            DefineFunctionProperty(Core2.ResourceKeys.bxnl(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetStringForSeconds),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxnm(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()},new ParameterNote{ Name= Core2.ResourceKeys.bxnk(),Type= Core2.ResourceKeys.aipx(),Note= Core2.ResourceKeys.bxno()},new ParameterNote{ Name= Core2.ResourceKeys.bxnp(),Type=Core2.ResourceKeys.ajad(),Note= Core2.ResourceKeys.bxnq()} } } , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxnr(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetHash),
                new MemberNote { Type= Core2.ResourceKeys.ajbc(), Note= Core2.ResourceKeys.bxns(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type=Core2.ResourceKeys.aipx(), Note=Core2.ResourceKeys.bkvr()}   } ,ReturnNote= Core2.ResourceKeys.bxnt()} , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxnu(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetHashForSeconds),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxnv(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()},new ParameterNote{ Name= Core2.ResourceKeys.ajay(),Type= Core2.ResourceKeys.ajbc(),Note= Core2.ResourceKeys.bxno()},new ParameterNote{ Name= Core2.ResourceKeys.bxnp(),Type=Core2.ResourceKeys.ajad(),Note= Core2.ResourceKeys.bxnq()} }  } , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxnw(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetHash),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxnx(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()},new ParameterNote{ Name= Core2.ResourceKeys.ajay(),Type= Core2.ResourceKeys.ajbc(),Note= Core2.ResourceKeys.bxno()} }  } , PropertyAttributes.DontEnum);
            // The int getter and setters declare the int type in their notes, while keys stay
            // strings like everywhere else.
            DefineFunctionProperty(Core2.ResourceKeys.bnkk(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetInt),
                new MemberNote { Type= Core2.ResourceKeys.ajad(), Note= Core2.ResourceKeys.bxny(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bkvr()}   } ,ReturnNote= Core2.ResourceKeys.bxnz()} , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxoa(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetInt),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxob(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bkvr()},new ParameterNote{ Name= Core2.ResourceKeys.bxnk(),Type= Core2.ResourceKeys.ajad(),Note= Core2.ResourceKeys.ammw()} }, ReturnNote=Core2.ResourceKeys.ahpr() } , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bnjx(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetIntForSeconds),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxoc(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()},new ParameterNote{ Name= Core2.ResourceKeys.bxnk(),Type= Core2.ResourceKeys.ajad(),Note= Core2.ResourceKeys.bxno()},new ParameterNote{ Name= Core2.ResourceKeys.bxnp(),Type=Core2.ResourceKeys.ajad(),Note= Core2.ResourceKeys.bxnq()} } } , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxod(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetHashList),
                new MemberNote { Type= Core2.ResourceKeys.ajaw(), Note= Core2.ResourceKeys.bxoe(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bkvr()}   } ,ReturnNote= Core2.ResourceKeys.bxof()} , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxog(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetHashListForSeconds),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxnv(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()},new ParameterNote{ Name= Core2.ResourceKeys.ajay(),Type= Core2.ResourceKeys.ajaw(),Note= Core2.ResourceKeys.bxno()},new ParameterNote{ Name= Core2.ResourceKeys.bxnp(),Type=Core2.ResourceKeys.ajad(),Note= Core2.ResourceKeys.bxnq()} }  } , PropertyAttributes.DontEnum);
            DefineFunctionProperty(Core2.ResourceKeys.bxoh(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetHashList),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxnx(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()},new ParameterNote{ Name= Core2.ResourceKeys.ajay(),Type= Core2.ResourceKeys.ajaw(),Note= Core2.ResourceKeys.bxno()} }  } , PropertyAttributes.DontEnum);
            // GetCache declares no script parameters, and its return type carries an explicit
            // TypePackage.
            DefineFunctionProperty(Core2.ResourceKeys.bxpj(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetCache),
                new MemberNote { Type= Core2.ResourceKeys.bkmt(), TypePackage=Core2.ResourceKeys.ajcs(), Note= Core2.ResourceKeys.bxpk(), Parameters =new List<ParameterNote>{  } ,ReturnNote= Core2.ResourceKeys.bxpl()} , PropertyAttributes.DontEnum);
            // Removal is keyed the same way as the getters: the first argument converted to a
            // string.
            DefineFunctionProperty(Core2.ResourceKeys.bncz(), scope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(RemoveValue),
                new MemberNote { Type= Core2.ResourceKeys.ahxr(), Note= Core2.ResourceKeys.bxoi(), Parameters =new List<ParameterNote>{new ParameterNote{Name= Core2.ResourceKeys.bxng(),Type= Core2.ResourceKeys.aipx(), Note= Core2.ResourceKeys.bxnn()}  } } , PropertyAttributes.DontEnum);
            #endregion
        }

        #region  类成员实现

         JsInstance GetString(JsDictionaryObject instance, JsInstance[] arguments) {
            // The key is arguments[0] converted to a string; the cached string is turned back into
            // a script string through Global.StringClass.
            return Global.StringClass.CreateString(CacheAccess.GetString(arguments[0].ToStringValue()));
        }

         JsInstance SetString(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            // The value is converted with ToStringValue, so a number is stored in its string form.
            string value = arguments[1].ToStringValue();
            CacheAccess.SetString(key, value);
            // Setters return the constructor itself, not the stored value.
            return this;
        }

         JsInstance SetStringForSeconds(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            string value = arguments[1].ToStringValue();
            // A call with arguments ("k", "v", 60) ends as CacheAccess.SetStringForSeconds("k",
            // "v", 60); a non-integer third argument is first converted by ToInt32.
            int seconds = arguments[2].ToInt32();
            CacheAccess.SetStringForSeconds(key, value, seconds);
            return this;
        }

         JsInstance GetHash(JsDictionaryObject instance, JsInstance[] arguments) {
            // The stored hash is wrapped as a script hash object by HashScriptClass.WrapHash,
            // using this constructor's Global.
            return App.Caching.HashScriptClass.WrapHash(Global, CacheAccess.GetHash(arguments[0].ToStringValue()));
        }

         JsInstance SetHashForSeconds(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            // arguments[1] must be a HashObject; what gets stored is its native hash from
            // GetHash(), not the script object.
            HashObject hashObject = arguments[1] as HashObject;
            int seconds = arguments[2].ToInt32();
            // The lifetime is passed through unchanged, with no range check here, so zero or
            // negative seconds reach CacheAccess as given.
            CacheAccess.SetHashForSeconds(key, hashObject.GetHash(), seconds);
            return this;
        }

         JsInstance SetHash(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            // Same conversion as SetHashForSeconds, stored without a lifetime.
            HashObject hashObject = arguments[1] as HashObject;
            CacheAccess.SetHash(key, hashObject.GetHash());
            return this;
        }

         JsInstance GetInt(JsDictionaryObject instance, JsInstance[] arguments) {
            // The cached int is returned as a script int created by Global.IntClass.
            return Global.IntClass.CreateInstance(CacheAccess.GetInt(arguments[0].ToStringValue()));
        }

         JsInstance SetInt(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            // Converted with ToInt32, so only an integer reaches the cache.
            int value = arguments[1].ToInt32();
            CacheAccess.SetInt(key, value);
            return this;
        }

         JsInstance SetIntForSeconds(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            int value = arguments[1].ToInt32();
            int seconds = arguments[2].ToInt32();
            CacheAccess.SetIntForSeconds(key, value, seconds);
            return this;
        }

         JsInstance GetHashList(JsDictionaryObject instance, JsInstance[] arguments) {
            // The cached list is wrapped for script use by HashListClass.WrapListIn.
            return HashListClass.WrapListIn(Global, CacheAccess.GetHashList(arguments[0].ToStringValue()));
        }

         JsInstance SetHashListForSeconds(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            // arguments[1] must be a HashListObject; CacheAccess stores its native list from
            // HashList(), here with a lifetime in seconds.
            HashListObject listObject = arguments[1] as HashListObject;
            int seconds = arguments[2].ToInt32();
            CacheAccess.SetHashListForSeconds(key, listObject.HashList(), seconds);
            return this;
        }

         JsInstance SetHashList(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            HashListObject listObject = arguments[1] as HashListObject;
            // Same conversion as SetHashListForSeconds, stored without a lifetime.
            CacheAccess.SetHashList(key, listObject.HashList());
            return this;
        }

        internal JsInstance GetCache(JsDictionaryObject instance, JsInstance[] arguments, MemType[] argTypes) {
            // Each call creates a new in-memory cache through CacheAccess and returns it wrapped
            // by CacheConstructor.Wrap, not by this class.
            return CacheConstructor.Wrap(Global, CacheAccess.CreateInMemoryCache());
        }

        internal JsInstance RemoveValue(JsDictionaryObject instance, JsInstance[] arguments) {
            CacheAccess.Remove(arguments[0].ToStringValue());
            return this;
        }

        internal JsInstance SetWithExpiry(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            // arguments[1] may be any JsObject; its NativeValue() is stored for arguments[2]
            // seconds.
            JsObject valueObject = arguments[1] as JsObject;
            int seconds = arguments[2].ToInt32();
            CacheAccess.SetValueForSeconds(key, valueObject.NativeValue(), seconds);
            return this;
        }

        internal JsInstance SetValue(JsDictionaryObject instance, JsInstance[] arguments) {
            string key = arguments[0].ToStringValue();
            JsObject valueObject = arguments[1] as JsObject;
            // Stores the native value of arguments[1], which must be a JsObject, with no lifetime.
            CacheAccess.SetValue(key, valueObject.NativeValue());
            return this;
        }
        #endregion
                
        #region 沙箱专属代码{允许修改}

        internal override void Initialize(IGlobal global)
        {
            // Reads the prototype installed by the constructor; unlike the two message classes,
            // nothing else happens here.
            GetPrototype();
        }

        //以本库类名作用域创建脚本实例方法
        internal CacheHashObject CreateInstance()
        {
            // Construct returns this instance unchanged, while CreateFromCache binds a cache to it
            // afterwards.
            return new CacheHashObject(GetPrototype());
        }
        
        #region  重载Js函数原型方法  {特殊情况下才能使用,能用填空方法代替建议使用填空方法}
        /// <summary>
        /// 重载函数原型,函数执行生成脚本实例前执行该方法
        /// </summary>
        internal override JsObject Construct(JsInstance[] arguments, MemType[] argTypes, IZmScriptVisitor scriptVisitor)
        {
            // Arguments, argument types and visitor are all ignored; each script construction
            // yields a fresh CacheHashObject.
            return CreateInstance();
        }
        #endregion

        //以本库类名作用域创建脚本实例方法(命名空间,缓存)
        internal static CacheHashObject CreateFromCache(IGlobal global, CacheAccess cache)
        {
            // Looks up the registered constructor by ClassName, so this class must be registered
            // in the given global. The new object is then bound to the given cache.
            CacheHashObject hashObject = (global.GetInstance(ClassName) as CacheConstructor2).CreateInstance();
            hashObject.SetCacheHash(cache);
            return hashObject;
        }
        #endregion
    }
}
