/*
 * Binds request objects into the DallaRen script runtime. Three constructor classes share one
 * pattern. Each constructor names itself with a fixed type string, gives itself a read-only
 * prototype object, and builds plain holder objects on that prototype. Their static Create helpers
 * find the registered constructor through global.GetInstance with that same string, then fill in
 * the new holder's state or value. HolderConstructor also exposes script functions that make fresh
 * RequestState holders or pass a wrapped request into one. RequestWrapper wraps a ZmActiveRequest,
 * hands it out as its native value, and forwards its query, session, paging and response calls to
 * it.
 */
using DallaRen;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Constructors {
    /// <summary>
    /// ZmActiveRequest静态类
    /// `
    /// 系统请求数据结构类。
    /// </summary>
    internal class HolderConstructor : JsConstructor {
        /// <summary>
        /// Names the function by HolderTypeName and puts a new object under the prototype key. The
        /// key is read-only, hidden from enumeration and undeletable, so scripts cannot replace or
        /// remove it.
        /// </summary>
        internal HolderConstructor(DallaRen.Native.IGlobal global) : base(global) {
            this.SetFunctionName(HolderTypeName);
            this.DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateObject(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Lookup key used by CreateHolder. global.GetInstance must return a HolderConstructor for
        /// this string, otherwise the as cast there yields null and the call throws.
        /// </summary>
        static internal string HolderTypeName = "com.jalvanix.ixritec.appcom.common.framework.anonymous.ZmActiveRequestConstructor";

        /// <summary>
        /// Adds four non-enumerable script functions. The one stored under the name prototype calls
        /// AssignHolderValue. The other three each return a brand-new holder.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal global) {
            this.GetPrototype();
            this.DefineNamedProperty("prototype", global.FunctionClass.CreateFunction<JsDictionaryObject>(this.AssignHolderValue), PropertyAttributes.DontEnum);
            this.DefineNamedProperty("SetCurValue", global.FunctionClass.CreateFunction<JsDictionaryObject>(this.InvokeInitializer), PropertyAttributes.DontEnum);
            this.DefineNamedProperty("getCurValue", global.FunctionClass.CreateFunction<JsDictionaryObject>(this.GetStringValue), PropertyAttributes.DontEnum);
            this.DefineNamedProperty("__construct", global.FunctionClass.CreateFunction<JsDictionaryObject>(this.InvokeNewHolder), PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// This and the next two entry points ignore target and args and return a new
        /// RequestStateObject with a new RequestState. Calling them from script never reads or
        /// changes an existing holder.
        /// </summary>
        internal virtual JsInstance InvokeNewHolder(JsDictionaryObject target, JsInstance[] args) {
            return CreateHolder(this.Global, new Storage.RequestState());
        }

        /// <summary>
        /// Exposed as getCurValue, yet nothing is read from target; the result matches
        /// InvokeNewHolder.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args) {
            return CreateHolder(this.Global, new Storage.RequestState());
        }

        /// <summary>
        /// Exposed as SetCurValue, yet args are not stored anywhere; a fresh holder is returned as
        /// above.
        /// </summary>
        internal virtual JsInstance InvokeInitializer(JsDictionaryObject target, JsInstance[] args) {
            return CreateHolder(this.Global, new Storage.RequestState());
        }

        /// <summary>
        /// Requires target to be a RequestStateObject and args[0].NativeValue() to be a
        /// RequestWrapper. An empty args array throws at the indexer, and a failed as cast throws
        /// on the member access that follows. Returns the constructor itself, not the holder.
        /// </summary>
        internal virtual JsInstance AssignHolderValue(JsDictionaryObject target, JsInstance[] args) {
            Bindings.RequestStateObject holder = target as Bindings.RequestStateObject;
            holder.HandleRequest((args[0].NativeValue() as Bindings.RequestWrapper).Request);
            return this;
        }

        /// <summary>
        /// Creates a holder on this constructor's prototype with no State set; CreateHolder assigns
        /// State right after.
        /// </summary>
        internal Bindings.RequestStateObject NewHolderObject() {
            return new Bindings.RequestStateObject(this.GetPrototype());
        }

        /// <summary>
        /// Script-side new: args, types and visitor are unused, so the holder starts without State.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor) {
            return this.NewHolderObject();
        }

        /// <summary>
        /// Precondition: a HolderConstructor must be registered under HolderTypeName in global. The
        /// given state is assigned to the holder as passed.
        /// </summary>
        internal static Bindings.RequestStateObject CreateHolder(DallaRen.Native.IGlobal global, Storage.RequestState state) {
            Bindings.RequestStateObject holder = (global.GetInstance(HolderConstructor.HolderTypeName) as HolderConstructor).NewHolderObject();
            holder.State = state;
            return holder;
        }
    } // end class HolderConstructor
} // end namespace Constructors
namespace Bindings {
    /// <summary>
    /// 系统请求数据结构类。
    /// </summary>
    internal class RequestHolder : DallaRen.Native.JsObject {
        /// <summary>
        /// HTTP请求的上下文
        /// </summary>
        private object value;

        /// <summary>
        /// Without a value the holder stores a new empty object, so Value starts non-null.
        /// </summary>
        internal RequestHolder(DallaRen.Native.JsObject prototype) : base(prototype) {
            this.Value = new object();
        }

        /// <summary>
        /// Stores value as given; null is accepted here.
        /// </summary>
        internal RequestHolder(object value, DallaRen.Native.JsObject prototype) : base(prototype) {
            this.Value = value;
        }

        /// <summary>
        /// HTTP请求的上下文
        /// </summary>
        internal virtual object Value {
            get {
                return this.value;
            }
            set {
                this.value = value;
            }
        }

        internal void ApplyRequest(ZmActiveRequest request) {
        }
    } // end class RequestHolder
} // end namespace Bindings
namespace Constructors {
    /// <summary>
    /// ZmActiveRequestJsConstructor静态类
    /// `
    /// 系统请求数据结构类。
    /// </summary>
    internal class RequestWrapperConstructor : JsConstructor {
        /// <summary>
        /// Same setup as HolderConstructor, keyed by RequestTypeName, with a read-only, hidden,
        /// undeletable prototype object.
        /// </summary>
        internal RequestWrapperConstructor(DallaRen.Native.IGlobal global) : base(global) {
            this.SetFunctionName(RequestTypeName);
            this.DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateObject(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Key that CreateRequestWrapper passes to global.GetInstance; it must map to a
        /// RequestWrapperConstructor or that lookup's cast yields null.
        /// </summary>
        static internal string RequestTypeName = "com.jalvanix.ixritec.appcom.common.framework.anonymous.ZmActiveRequestJsConstructor";

        /// <summary>
        /// Only one script function is added. It is stored under the name prototype and bound to
        /// SendRequest.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal global) {
            this.GetPrototype();
            this.DefineNamedProperty("prototype", global.FunctionClass.CreateFunction<JsDictionaryObject>(this.SendRequest), PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Needs target to be a RequestHolder and args[0].NativeValue() to be a RequestWrapper; a
        /// failed as cast makes the member access throw. Returns the constructor, not target.
        /// </summary>
        internal virtual JsInstance SendRequest(JsDictionaryObject target, JsInstance[] args) {
            Bindings.RequestHolder holder = target as Bindings.RequestHolder;
            holder.ApplyRequest((args[0].NativeValue() as Bindings.RequestWrapper).Request);
            return this;
        }

        internal Bindings.RequestHolder NewRequestWrapper() {
            return new Bindings.RequestHolder(this.GetPrototype());
        }

        /// <summary>
        /// args, types and visitor are ignored, so a script new always gets a holder whose Value is
        /// a new empty object.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor) {
            return this.NewRequestWrapper();
        }

        /// <summary>
        /// The empty object set by the one-argument RequestHolder constructor is replaced here by
        /// value, which may be null.
        /// </summary>
        internal static Bindings.RequestHolder CreateRequestWrapper(DallaRen.Native.IGlobal global, object value) {
            Bindings.RequestHolder holder = (global.GetInstance(RequestWrapperConstructor.RequestTypeName) as RequestWrapperConstructor).NewRequestWrapper();
            holder.Value = value;
            return holder;
        }

        /// <summary>
        /// Writes the text of a generated constructor for the output language; each string begins
        /// at the parameter list. WinCSharp gets a System.Web using and a body clearing
        /// HttpContext. WinJava gets a NameValueCollection import and a super call that also clears
        /// requestParams. Any other language gets a System.Collections.Specialized using and the C#
        /// form of the body.
        /// </summary>
        internal override void WriteDeclaration(OutBaseVisitor visitor) {
            if (visitor.OutLanguage == LanguageType.WinCSharp) {
                visitor.WriteUsingData(@"System.Web");
                visitor.OutPutWriter.WriteString(@"(ZmScript.Native.IGlobal a) : base(a) "
+ @"{ HttpContext = null; }");
            }
            else if (visitor.OutLanguage == LanguageType.WinJava) {
                visitor.WriteUsingData(@"System.Collections.Specialized.NameValueCollection");
                visitor.OutPutWriter.WriteString(@"(ZmScript.Native.IGlobal a) "
+ "{ super(a); setHttpContext(null); requestParams = null; }");
            }
            else {
                visitor.WriteUsingData(@"System.Collections.Specialized");
                visitor.OutPutWriter.WriteString(@"(ZmScript.Native.IGlobal a) : base(a) "
+ @"{ HttpContext = null; }");
            }
        }
    } // end class RequestWrapperConstructor
} // end namespace Constructors
namespace Bindings {
    /// <summary>
    /// 系统请求数据结构类。
    /// </summary>
    internal class ValueHolder : DallaRen.Native.JsObject {
        /// <summary>
        /// HTTP请求的上下文
        /// </summary>
        private object value;

        /// <summary>
        /// As in RequestHolder, a new empty object keeps Value non-null until a value is assigned.
        /// </summary>
        internal ValueHolder(DallaRen.Native.JsObject prototype) : base(prototype) {
            this.Value = new object();
        }

        /// <summary>
        /// Stores value as given; null is accepted here.
        /// </summary>
        internal ValueHolder(object value, DallaRen.Native.JsObject prototype) : base(prototype) {
            this.Value = value;
        }

        /// <summary>
        /// HTTP请求的上下文
        /// </summary>
        internal virtual object Value {
            get {
                return this.value;
            }
            set {
                this.value = value;
            }
        }

        /// <summary>
        /// 转换数据结构
        /// </summary>
        internal static object UnwrapValue(JsInstance instance) {
            // A JsString's native value is returned as is, even when null. Any other instance
            // returns its native value when non-null and null otherwise. Each branch therefore
            // yields the same result as NativeValue(). A null instance fails the is test and then
            // throws on the NativeValue call.
            if (instance is DallaRen.Native.JsString) {
                return instance.NativeValue();
            } 
            else if (instance.NativeValue() != null) {
                // NativeValue is called a second time here rather than reusing the value tested
                // above.
                return instance.NativeValue();
            }

            return null;
        }

        internal void ApplyRequest(ZmActiveRequest request) {
        }
    } // end class ValueHolder
} // end namespace Bindings
namespace Constructors {
    /// <summary>
    /// ZmActiveRequestJsConstructorGetter静态类
    /// `
    /// 系统请求数据结构类。
    /// </summary>
    internal class CodeValueConstructor : JsConstructor {
        /// <summary>
        /// Same setup as the other constructors, keyed by CodeTypeName.
        /// </summary>
        internal CodeValueConstructor(DallaRen.Native.IGlobal global) : base(global) {
            this.SetFunctionName(CodeTypeName);
            this.DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateObject(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Key that CreateValueHolder passes to global.GetInstance; it must map to a
        /// CodeValueConstructor.
        /// </summary>
        static internal string CodeTypeName = "com.jalvanix.ixritec.appcom.common.framework.anonymous.ZmActiveRequestJsConstructorGetter";

        internal override void Initialize(DallaRen.Native.IGlobal global) {
            this.GetPrototype();
            // As with RequestWrapperConstructor, the single function under the name prototype is
            // bound to AssignRequest.
            this.DefineNamedProperty("prototype", global.FunctionClass.CreateFunction<JsDictionaryObject>(this.AssignRequest), PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Needs target to be a ValueHolder and args[0].NativeValue() to be a RequestWrapper,
        /// otherwise the access through the null cast result throws. Returns the constructor, not
        /// target.
        /// </summary>
        internal virtual JsInstance AssignRequest(JsDictionaryObject target, JsInstance[] args) {
            Bindings.ValueHolder holder = target as Bindings.ValueHolder;
            holder.ApplyRequest((args[0].NativeValue() as Bindings.RequestWrapper).Request);
            return this;
        }

        internal Bindings.ValueHolder NewValueHolder() {
            return new Bindings.ValueHolder(this.GetPrototype());
        }

        /// <summary>
        /// args, types and visitor are unused; the holder's Value starts as a new empty object.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor) {
            return this.NewValueHolder();
        }

        /// <summary>
        /// Overwrites the holder's default empty object with value, which may be null.
        /// </summary>
        internal static Bindings.ValueHolder CreateValueHolder(DallaRen.Native.IGlobal global, object value) {
            Bindings.ValueHolder holder = (global.GetInstance(CodeValueConstructor.CodeTypeName) as CodeValueConstructor).NewValueHolder();
            holder.Value = value;
            return holder;
        }

        /// <summary>
        /// WinCSharp gets only the constructor text and no using line. WinJava adds a
        /// NameValueCollection using before the base name output. Every other language gets only
        /// the base name output.
        /// </summary>
        internal override void WriteDeclaration(OutBaseVisitor visitor) {
            if (visitor.OutLanguage == LanguageType.WinCSharp) {
                visitor.OutPutWriter.WriteString(@"(ZmScript.Native.IGlobal a) : base(a) "
+ @"{ HttpContext = null; }");
            }
            else if (visitor.OutLanguage == LanguageType.WinJava) {
                visitor.WriteUsingData(@"System.Collections.Specialized.NameValueCollection");
                base.EmitName(visitor);
            }
            else {
                base.EmitName(visitor);
            }
        }
    } // end class CodeValueConstructor
} // end namespace Constructors
namespace Bindings {
    /// <summary>
    /// 系统请求数据结构类。
    /// </summary>
    internal class RequestWrapper : DallaRen.Native.JsObject {
        /// <summary>
        /// 本四大内置类型对象可以实现存储任何对象
        /// </summary>
        private ZmActiveRequest request;

        /// <summary>
        /// Wraps the given request as is. A null request is accepted, but then each forwarding
        /// method below throws when called.
        /// </summary>
        internal RequestWrapper(ZmActiveRequest request, DallaRen.Native.JsObject prototype) : base(prototype) {
            this.Request = request;
        }

        /// <summary>
        /// Script assignment: the as cast stores null for any value that is not a ZmActiveRequest,
        /// leaving the wrapper without a request.
        /// </summary>
        public override void setValue(object val) {
            this.Request = val as ZmActiveRequest;
        }

        /// <summary>
        /// Callers of NativeValue receive the ZmActiveRequest itself rather than this wrapper.
        /// </summary>
        internal override object NativeValue() {
            return this.Request;
        }

        /// <summary>
        /// With no request given, a new ZmActiveRequest is created, so Request starts non-null.
        /// </summary>
        internal RequestWrapper(DallaRen.Native.JsObject prototype) : base(prototype) {
            this.Request = new ZmActiveRequest();
        }

        /// <summary>
        /// 本四大内置类型对象可以实现存储任何对象
        /// </summary>
        internal virtual ZmActiveRequest Request {
            get {
                return this.request;
            }
            set {
                this.request = value;
            }
        }

        internal void ReserveName(string name) {
        }
        /// <summary>
        /// 响应HashTable数据结构到客户端
        /// </summary>
        /// <param name="hashData"></param>
        internal void RespondWithHash(ZmHash hashData) {
            // This and every method below forward straight to Request with no checks or
            // conversion. Their results and exceptions come from ZmActiveRequest.
            Request.ResponseHsHash(hashData);            
        }
        /// <summary>
        /// 获取客户端提交的字符类型参数
        /// </summary>
        /// <param name="paramName">参数的名称</param>
        internal string ReadQueryString(string paramName) {
            return Request.QueryString(paramName);
        }
        /// <summary>
        /// 获取客户端提交的整型数据类型
        /// </summary>
        /// <param name="paramName">参数的名称</param>
        internal int ReadQueryInt(string paramName) {
            return Request.QueryInt(paramName);
        }
        /// <summary>
        /// 客户端传递的操作类型
        /// </summary>
        /// <param name="strOper">操作类型的名称</param>
        internal bool HasOperator(string strOper) {
            return Request.IsOperator(strOper);
        }
        /// <summary>
        /// 本方法是获取客户端传递的键值对Hashtable数据结构。
        /// 获取的Hashtable的键值类型是：HashKeyValueType的枚举类型。包括：int, string, float, double, long, decimal, byte, short 类型
        /// 在调用本方法时，提交数据类型可以是：JsonRequest 或者 HttpFormRequest 类型
        /// 1）在使用httpForm时候，返回的Hashtable的数据结构是一定：QUERY_INT, QUERY_SHORT, QUERY_LONG, DECIMAL, STR, DATE时类型之一种，
        /// 也就是说有SESSION_等标识的都不会返回
        /// 2)在使用Json类型时候，返回的Hashtable的数据结构一定是：[method]=GET/POST/PUT/DELETE/[xxx]=0/'0'/true/false。
        /// </summary>
        internal virtual ZmHash GetPostHash2() {
            return Request.GetPostHash();
        }
        /// <summary>
        /// 本方法是获取客户端传递的键值对Hashtable数据结构。
        /// 获取的ZmHashList的键值类型是：HashKeyValueType的枚举类型。包括：int, string, float, double, long, decimal, byte, short 类型
        /// 在调用本方法时，提交数据类型可以是：JsonRequest 或者 HttpFormRequest 类型
        /// 1）在使用httpForm时候，返回的Hashtable的数据结构是一定：QUERY_INT, QUERY_SHORT, QUERY_LONG, DECIMAL, STR, DATE时类型之一种，
        /// 也就是说有SESSION_等标识的都不会返回
        /// 2)在使用Json类型时候，返回的Hashtable的数据结构一定是：[method]=GET/POST/PUT/DELETE/[xxx]=0/'0'/true/false。
        /// </summary>
        internal virtual ZmHashList GetPostHashList2() {
            return Request.GetPostHashList();
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        internal virtual ZmQueryConditionList GetConditions2() {
            return Request.GetConditions();
        }
        /// <summary>
        /// 获取排序的字段名
        /// </summary>
        /// <param name="fieldOrders">筛序的字段名称列表</param>
        internal virtual ZmSorterList GetSorters(params string[] fieldOrders) {
            // fieldOrders is a params array, so a call with no names passes an empty array on to
            // GetSorter.
            return Request.GetSorter(fieldOrders);
        }
        /// <summary>
        /// 获取按每页多少条数据的显示
        /// </summary>
        internal virtual ZmPager GetPager2() {
            return Request.GetPager();
        }
        /// <summary>
        /// 获取无页面的显示方式
        /// </summary>
        internal ZmPager GetAllPager2() {
            return Request.GetAllPager();
        }
        /// <summary>
        /// 响应HashList到客户端
        /// </summary>
        internal void RespondWithHashList(ZmHashList listData) {
            Request.ResponseHsHashList(listData);
        }
        /// <summary>
        /// 响应查询结果到客户端中
        /// </summary>
        /// <param name="data">本地数据</param>
        /// <param name="listData">列表数据</param>
        /// <param name="pager">页码对象</param>
        /// <param name="addData">其它别的要响应的数据</param>
        internal void RespondWithSearch(ZmHash data, ZmHashList listData, ZmPager pager, ZmHash addData) {
            // All four arguments are passed through unchanged, including nulls.
            this.Request.ResponseHsSearch(data, listData, pager, addData);
        }
        /// <summary>
        /// 将Hashtable中的K键值做为返回的属性名
        /// </summary>
        internal void RespondWithKeyValues(ZmHash data, ZmHash keyValues) {
            Request.ResponseHashAndKeyValues(data,keyValues);
        }
        /// <summary>
        /// 响应消息给客户端
        /// </summary>
        /// <param name="msg"></param>
        internal void RespondOk(string msg) {
            Request.ResponseReturnMsgOK(msg);
        }
        /// <summary>
        /// 将HashList的数据进行整理，按colCaptionList的字段名进行整理
        /// </summary>
        /// <param name="para"></param>
        /// <param name="fileName"></param>
        /// <param name="dataList"></param>
        /// <param name="colCaptionList"></param>
        internal void ExportFile2(ZmActiveRequest para, string fileName, ZmHashList dataList, ZmStr2StrHash colCaptionList) {
            // para goes to ExportFile as its own argument, separate from the wrapped Request, so
            // the two may be different request objects.
            Request.ExportFile(para,fileName,dataList,colCaptionList);
        }
        /// <summary>
        /// 获取请求流水号
        /// </summary>
        internal string GetSerialNumber() {
            return Request.QuerySNO();
        }
        /// <summary>
        /// 返回创建标识，0：创建文件，否则不创建
        /// </summary>
        internal bool IsCreateSaveMode() {
            return Request.IsCreateSave();
        }
        /// <summary>
        /// 从Session中获取数据信息(返回整型值)
        /// </summary>
        /// <param name="STR_NAME"></param>
        internal int GetSessionInt2(string STR_NAME) {
            return Request.GetSessionInt(STR_NAME);
        }
        /// <summary>
        /// 从Session中获取数据信息(返回字符型)
        /// </summary>
        /// <param name="STR_NAME"></param>
        internal string GetSessionString2(string STR_NAME) {
            return Request.GetSessionString(STR_NAME);
        }
        /// <summary>
        /// 响应数据到客户端
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="other"></param>
        internal void RespondOkWithMessage(string msg, string other) {
            Request.ResponseReturnMsgOKOther(msg,other);
        }
        /// <summary>
        /// 响应数据到客户端
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="errorCode"></param>
        internal void RespondError(string msg, string errorCode) {
            Request.ResponseReturnMsgError(msg,errorCode);
        }
        /// <summary>
        /// 获取操作符（场景编码）
        /// </summary>
        internal string GetOperator2() {
            return this.Request.GetOperator();
        }
    } // end class RequestWrapper
} // end namespace Bindings
