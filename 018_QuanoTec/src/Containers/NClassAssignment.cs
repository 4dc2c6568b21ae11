/*
 * Exposes native query objects to a script engine: condition lists, query tables, table lists and
 * a return-message hash, each wrapped in a JsObject subclass. Each constructor class
 * (ConditionListClass, QueryTableClass, QueryTableListClass) builds a read-only prototype in its
 * constructor and adds native methods to it in Initialize. Every wrapper it creates shares that
 * prototype. The static Wrap* helpers find the registered constructor in the global by ClassName,
 * so native code can hand an existing framework object to scripts. The list wrappers keep the
 * native list in the base ListObject items and convert elements both ways through ToScriptValue
 * and ToNativeValue. ContextDataList reaches the current business database, and a cache held in an
 * HTTP context item, for data-access code.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DallaRen.Native;

namespace Containers
{
    /// <summary>
    /// 赋值结构体
    /// </summary>
    class ConditionListObject : App.Wrappers.ListObject
    {
        #region "构造函数"
        /// <summary>
        /// Used by CreateList when a script creates a new list; no native list is passed in here.
        /// </summary>
        internal ConditionListObject(DallaRen.Native.JsObject global)
            : base(global)
        {
        }
        /// <summary>
        /// Wraps an existing native condition list, as CreateWrapper does, storing it through the
        /// ConditionList setter into the base class items.
        /// </summary>
        internal ConditionListObject(com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList newArr , DallaRen.Native.JsObject global)
            : base(global)
        {
            // Runs after the base constructor, so the passed list replaces anything the base
            // constructor set up.
            ConditionList = newArr;
        }
        #region protected method
        /// <summary>
        /// Supplies an empty native condition list as the default item store for the base
        /// ListObject.
        /// </summary>
        protected override void InitializeItems()
        {
            ConditionList = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList();
        }
        #endregion
        #endregion

        #region "属性"
        /// <summary>
        /// Typed view of the base class items; the getter uses an as cast, so it yields null when
        /// the items are not a ZmQueryConditionList.
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList ConditionList
        {
            get
            {
                return this.GetItems() as com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList;
            }
            set
            {
                SetItems(value);
            }
        }
        /// <summary>
        /// Converts a native element for scripts by building a query-condition script object around
        /// it; the as cast passes null when the element is not a ZmQueryCondition.
        /// </summary>
        internal override DallaRen.Native.JsInstance ToScriptValue(object value)
        {
            return App.Scripting.QueryConditionConstructor.CreateFor(GetGlobal(), value as com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition );
        }
        /// <summary>
        /// Reverse of ToScriptValue: a script-side QueryConditionObject is unwrapped to its native
        /// condition, and any other value falls back to the base conversion.
        /// </summary>
        internal override object ToNativeValue(DallaRen.Native.JsInstance jsinstance)
        {
            if (jsinstance is App.Wrappers.QueryConditionObject)
            {
                return ((App.Wrappers.QueryConditionObject)jsinstance).GetCondition();
            }
            return base.ToNativeValue(jsinstance);
        }
        #endregion

        #region "方法"
        #region "协议方法"
        /// <summary>
        /// Appends one comparison to the native list; isAnd defaults to true, so a condition joins
        /// with AND unless the caller passes false.
        /// </summary>
        internal virtual void AddCondition2(string sField, string sCompare, string v, bool isAnd=true)
        {
            this.ConditionList.AddCondition(sField, sCompare, v, isAnd);
        }

        #endregion
        #endregion
    }
}
namespace Annotations
{
    /// <summary>
    /// 对象类=QueryConditionList
    /// </summary>
    class ConditionListClass : App.Scripting.ListConstructor
    {
        #region "构造函数"
        /// <summary>
        /// Names the function after ClassName and gives it a prototype built from the global Object
        /// class that is read-only, non-enumerable and non-deletable; CreateList and CreateWrapper
        /// give each new wrapper this prototype.
        /// </summary>
        internal ConditionListClass(IGlobal newGlobal)
            : base(newGlobal)
        {
            SetFunctionName(ClassName);
            DefineProperty(JsFunction.PrototypeKey, newGlobal.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }
        #endregion
        #region "属性"

        /// <summary>
        /// 对象基类名称
        /// </summary>
        internal static string ClassName = Core2.NativeStrings.bank();
        /// <summary>
        /// 对象类=QueryConditionList
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            // Name and Type both use ClassName, the same key WrapConditionList uses to find this
            // constructor in the global.
            ClassNote note = new ClassNote(){ Name = ClassName, Type=ClassName};
            note.SetTypePackageFramework();
            note.Note = Core2.NativeStrings.bzws();
            return note ;
        }

        #endregion
        #region "方法"
        #region "协议方法"
        /// <summary>
        /// Runs the base list setup first, then adds four non-enumerable methods to the prototype,
        /// each with a MemberNote describing its parameters; the handlers return this constructor
        /// object, not the list.
        /// </summary>
        internal override void Initialize(IGlobal newGlobal)
        {
            base.Initialize(newGlobal);
            JsObject prototype = GetPrototype();
            // Four parameters are documented, matching the up to four arguments IndexOf2 reads
            // when Add3 receives more than one.
            prototype.DefineNamedProperty(Core2.NativeStrings.bzwt(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(Add3),
                 new MemberNote() { Type = Core2.NativeStrings.ahxr(), Note = Core2.NativeStrings.bzwu(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NativeStrings.bogz(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.avje() }, new ParameterNote() { Name = Core2.NativeStrings.bjdj(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.bzwv() }, new ParameterNote() { Name = Core2.NativeStrings.bjcq(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.bzww() }, new ParameterNote() { Name = Core2.NativeStrings.bzwx(), Type = Core2.NativeStrings.aksv(), Note = Core2.NativeStrings.bzwy() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NativeStrings.bzwz(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeStringEqual),
                 new MemberNote() { Type = Core2.NativeStrings.ahxr(), Note = Core2.NativeStrings.bzxa(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NativeStrings.bogz(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.avje() }, new ParameterNote() { Name = Core2.NativeStrings.bjcq(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.bzxb() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NativeStrings.bzxc(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeIntEqual),
                 new MemberNote() { Type = Core2.NativeStrings.ahxr(), Note = Core2.NativeStrings.bzxd(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NativeStrings.bogz(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.avje() }, new ParameterNote() { Name = Core2.NativeStrings.bzxe(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.bzxf() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.NativeStrings.bqdo(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue ),
                 new MemberNote() { Type = Core2.NativeStrings.ahxr(), Note = Core2.NativeStrings.bzxg(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.NativeStrings.bogz(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.avje() }, new ParameterNote() { Name = Core2.NativeStrings.bjcq(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.bzxh() }, new ParameterNote() { Name = Core2.NativeStrings.boha(), Type = Core2.NativeStrings.aipx(), Note = Core2.NativeStrings.bzft() }, new ParameterNote() { Name = Core2.NativeStrings.bzwx(), Type = Core2.NativeStrings.aksv(), Note = Core2.NativeStrings.bzwy() } } }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Adds a range condition: args[0] is the field, args[1] and args[2] are the lower and
        /// upper bounds given to AddBetween, and an optional args[3] chooses AND or OR. For
        /// example, the arguments ("age", 18, 65) reach AddBetween as ("age", "18", "65", true).
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            Containers.ConditionListObject list = target as Containers.ConditionListObject;
            string field = args[0].NativeValue().ToString();
            string lower = args[1].ToStringValue();
            string upper = args[2].ToStringValue();
            bool isAnd = true;
            // With only three arguments the condition joins with AND; a fourth argument is unboxed
            // with a direct bool cast, so it has to hold a boolean or the cast throws.
            if (args.Length > 3)
            {
                isAnd = (bool)args[3].NativeValue();
            }
            list.ConditionList.AddBetween(field, lower, upper, isAnd);

            return this;
        }
        /// <summary>
        /// With two or more arguments the call adds a comparison and is handed to IndexOf2. With
        /// exactly one, that argument is converted through the list's ToNativeValue and appended as
        /// an item, so a QueryCondition script object is stored as its native condition.
        /// </summary>
        internal override JsInstance Add3(JsDictionaryObject target, JsInstance[] args)
        {
            if (args != null && args.Length > 1)
            {
                return IndexOf2(target, args);
            }
            App.Wrappers.ListObject list = target as App.Wrappers.ListObject;
            object item = list.ToNativeValue(args[0]);
            list.Add2(item);
            return this;
        }
        /// <summary>
        /// Reads the field, the comparison operator and the value from args[0], args[1] and
        /// args[2], then appends them through AddCondition2.
        /// </summary>
        internal virtual JsInstance IndexOf2(JsDictionaryObject target, JsInstance[] args)
        {
            Containers.ConditionListObject list = target as Containers.ConditionListObject;
            string key = args[0].NativeValue().ToString();
            string val = args[1].NativeValue().ToString();
            bool isAnd = true;
            // A number literal as the third argument switches the default to OR before its string
            // form is taken, and an explicit fourth argument still overrides this. With ("id",
            // "=", 5) isAnd ends false; with ("id", "=", "5") it stays true.
            if (args [2] is App.Literals.JsNumberLiteral ) {
                isAnd = false ;
            }
            string value = args[2].ToStringValue();
            if (args.Length > 3)
            {
                isAnd = (bool)args[3].NativeValue();
            }
            list.AddCondition2(key, val, value, isAnd);

            return this;
        }
        /// <summary>
        /// Builds an empty list wrapper that shares this constructor's prototype.
        /// </summary>
        internal override Containers.ConditionListObject CreateList() {
            Containers.ConditionListObject obj = new Containers.ConditionListObject(GetPrototype());
            return obj;
        }
        /// <summary>
        /// Constructor arguments and their types are not read, so a script new always yields an
        /// empty condition list.
        /// </summary>
        internal override JsObject Construct(JsInstance[] newarg, DallaRen.Expressions.MemType[] argtypes, DallaRen.Expressions.IZmScriptVisitor iVisitor)
        {
            return CreateList();
        }
        /// <summary>
        /// 创建实例 以便外部 直接使用
        /// </summary>
        internal static Containers.ConditionListObject WrapConditionList(IGlobal g, com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList newArr)
        {
            // Finds the registered constructor by ClassName, so ConditionListClass has to be
            // registered in the global under that name for the call to succeed.
            return (g.GetInstance(ClassName) as ConditionListClass).CreateWrapper(newArr);
        }
        /// <summary>
        /// 创建实例 以便外部 直接使用
        /// </summary>
        internal Containers.ConditionListObject CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList newArr)
        {
            // Wraps the given native list with the shared prototype instead of creating a new
            // list.
            return new Containers.ConditionListObject(newArr , GetPrototype());
        }
        #endregion
        #endregion

        #region "自定义处理程序"
        /// <summary>
        /// Appends a string equality condition: args[0] is the field and args[1] the value, both
        /// taken with ToStringValue.
        /// </summary>
        private JsInstance InvokeStringEqual(JsDictionaryObject target, JsInstance[] args)
        {
            Containers.ConditionListObject list = target as Containers.ConditionListObject;
            string field = args[0].ToStringValue();
            string value = args[1].ToStringValue();
            list.ConditionList.AddStringEqual(field, value);
            return this;
        }
        /// <summary>
        /// Same shape as InvokeStringEqual, but the value goes through ToInt32 and is passed to
        /// AddIntEqual as an integer.
        /// </summary>
        private JsInstance InvokeIntEqual(JsDictionaryObject target, JsInstance[] args)
        {
            Containers.ConditionListObject list = target as Containers.ConditionListObject;
            string field = args[0].ToStringValue();
            int value = args[1].ToInt32();
            list.ConditionList.AddIntEqual(field, value);
            return this;
        }
        #endregion
    }
}
namespace App.Wrappers
{
    /// <summary>
    /// 实体对象 （SQL查询条件对象）
    /// </summary>
    class QueryTableObject : DallaRen.Native.JsObject
    {
        /// <summary>
        /// Backing native table; unlike the list wrappers, this wrapper keeps it in its own field
        /// rather than in base class items.
        /// </summary>
        private com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable oBase;
        #region "构造函数"
        /// <summary>
        /// A wrapper made this way always starts with a fresh, empty native table.
        /// </summary>
        internal QueryTableObject(DallaRen.Native.JsObject global)
            : base(global)
        {
            Table = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable();
        }
        /// <summary>
        /// Wraps an existing table; CreateWrapper uses it, and so does Construct when a table name
        /// and key field are given.
        /// </summary>
        internal QueryTableObject(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable newArr , DallaRen.Native.JsObject global)
            : base(global)
        {
            Table = newArr;
        }
        #endregion

        #region "属性"
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable Table
        {
            get
            {
                return this.oBase;
            }
            set
            {
                this.oBase = value;
            }
        }
        #endregion

        #region "方法"
        #region "协议方法"
        
        /// <summary>
        /// Passes the given name to AddColumn on the native table.
        /// </summary>
        internal void tableName(string sArrayKey)
        {
            this.Table.AddColumn(sArrayKey);
        }

        #endregion
        #endregion

    }
}
namespace App.Scripting
{
    /// <summary>
    /// 整个表相关的 SQL生成器
    /// </summary>
    class QueryTableClass : DallaRen.Native.JsConstructor
    {
        #region "构造函数"
        /// <summary>
        /// Same prototype setup as the list constructors: the function is named after ClassName and
        /// gets a fixed, hidden prototype shared by every wrapper it makes.
        /// </summary>
        internal QueryTableClass(DallaRen.Native.IGlobal newGlobal)
            : base(newGlobal)
        {
            SetFunctionName(ClassName);
            DefineProperty(JsFunction.PrototypeKey, newGlobal.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);   
        }

        #endregion
        #region "属性"

        /// <summary>
        /// 对象基类名称
        /// </summary>
        internal static string ClassName = Core2.ResourceKeys.bano();
        /// <summary>
        /// 对象类=QueryTable
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote(){ Name = ClassName, Type=ClassName};
            note.SetTypePackageFramework();
            note.Note = Core2.ResourceKeys.bzfz();
            return note ;
        }

        #endregion
        #region "方法"
        #region "协议方法"
        /// <summary>
        /// Registers five non-enumerable methods on the prototype; four carry MemberNote
        /// documentation, while the one bound to InvokeGetTableName is registered without any.
        /// </summary>
        internal override void Initialize(IGlobal newGlobal)
        {
            JsObject prototype = GetPrototype();
            prototype.DefineNamedProperty(Core2.ResourceKeys.bzga(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeGetAlias),
                     new MemberNote() { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bpqk(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.avjc() }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bkpt(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue),
                     new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bpqe(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.aqab(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgb() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bzgc(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeAddColumn),
                     new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzgd(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.aqab(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgb() } } }, PropertyAttributes.DontEnum);           
            prototype.DefineNamedProperty(Core2.ResourceKeys.bzge(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeRemoveColumn),
                     new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzgf(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.aqab(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgb() } } }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bzgg(), newGlobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeGetTableName), PropertyAttributes.DontEnum);
        }
        #region list protected method
        /// <summary>
        /// Converts args[0] to text and adds it as a column through QueryTableObject.tableName,
        /// which calls AddColumn.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.QueryTableObject table = target as App.Wrappers.QueryTableObject;
            string arrName = args[0].NativeValue().ToString();
            table.tableName(arrName);
            return this;
        }
        /// <summary>
        /// Converts args[0] to text and passes it to AddGroupedColumn on the native table.
        /// </summary>
        internal virtual JsInstance InvokeAddColumn(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.QueryTableObject table = target as App.Wrappers.QueryTableObject;
            string key = args[0].NativeValue().ToString();
            table.Table.AddGroupedColumn(key);
            return this;
        }
        /// <summary>
        /// Converts args[0] to text and passes it to AddFunctionColumn on the native table.
        /// </summary>
        internal virtual JsInstance InvokeRemoveColumn(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.QueryTableObject table = target as App.Wrappers.QueryTableObject;
            string newField = args[0].NativeValue().ToString();
            table.Table.AddFunctionColumn(newField);
            return this;
        }
        /// <summary>
        /// Returns the native table's TableAlias as a script string.
        /// </summary>
        internal virtual JsInstance InvokeGetTableName(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.QueryTableObject table = target as App.Wrappers.QueryTableObject;
            return Global.StringClass.CreateString(table.Table.TableAlias);
        }
        /// <summary>
        /// Returns the native table's TableName as a script string.
        /// </summary>
        internal virtual JsInstance InvokeGetAlias(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.QueryTableObject table = target as App.Wrappers.QueryTableObject;
            return Global.StringClass.CreateString(table.Table.TableName);
        }
        #endregion
        internal App.Wrappers.QueryTableObject NewTableObject()
        {
            App.Wrappers.QueryTableObject obj = new App.Wrappers.QueryTableObject(GetPrototype());
            return obj;
        }
        /// <summary>
        /// With any argument, newarg[0] is taken as the table name and newarg[1] as the key field
        /// of a new ZmQueryTable, so a single argument is not enough because newarg[1] is always
        /// read. With no arguments the result is an empty table from NewTableObject.
        /// </summary>
        internal override JsObject Construct(JsInstance[] newarg, DallaRen.Expressions.MemType[] argtypes, DallaRen.Expressions.IZmScriptVisitor iVisitor)
        {
            if (newarg.Length > 0)
            {
                string sTableName = newarg[0].NativeValue().ToString();
                string sKeyField = newarg[1].NativeValue().ToString();
                return new App.Wrappers.QueryTableObject( new com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable(sTableName, sKeyField), GetPrototype());
            }
            return NewTableObject();
        }
        /// <summary>
        /// 创建实例 以便外部 直接使用
        /// </summary>
        internal static App.Wrappers.QueryTableObject WrapTable(IGlobal g, com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable newArr)
        {
            // Finds the registered constructor by ClassName, so QueryTableClass has to be
            // registered in the global under that name.
            return (g.GetInstance(ClassName) as QueryTableClass).CreateWrapper(newArr);
        }
        /// <summary>
        /// 创建实例 以便外部 直接使用
        /// </summary>
        internal App.Wrappers.QueryTableObject CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable newArr)
        {
            return new App.Wrappers.QueryTableObject(newArr, GetPrototype());
        }
        #endregion
        #endregion

    }
}
namespace Containers
{
	/// <summary>
	/// 多个字符串赋值环境
	/// </summary>
	class QueryTableListObject : App.Wrappers.ListObject
	{
		#region "构造函数"
		/// <summary>
		/// Used by CreateList when a script creates a new table list; no native list is passed in
		/// here.
		/// </summary>
		internal QueryTableListObject(DallaRen.Native.JsObject global)
			: base(global)
		{
		}
		/// <summary>
		/// Wraps an existing native table list, storing it through the TableList setter into the
		/// base class items.
		/// </summary>
		internal QueryTableListObject(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList newArr , DallaRen.Native.JsObject global)
			: base(global)
		{
			TableList = newArr;
		}
		#region protected method
		/// <summary>
		/// Supplies an empty native table list as the default item store for the base ListObject.
		/// </summary>
		protected override void InitializeItems()
		{
			TableList = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList();
		}
		#endregion
		#endregion
		#region "属性"
		/// <summary>
		/// Typed view of the base class items; the as cast yields null when the items are not a
		/// ZmQueryTableList.
		/// </summary>
		internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList TableList
		{
			get
			{
				return this.GetItems() as com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList;
			}
			set
			{
				SetItems(value);
			}
		}
		/// <summary>
		/// Each native element reaches scripts through QueryTableClass.WrapTable, so the QueryTable
		/// constructor has to be registered in the same global.
		/// </summary>
		internal override DallaRen.Native.JsInstance ToScriptValue(object value)
		{
			return App.Scripting.QueryTableClass.WrapTable(GetGlobal(), value as com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable );
		}
		/// <summary>
		/// Unwraps a QueryTableObject to its native Table; any other value falls back to the base
		/// conversion.
		/// </summary>
		internal override object ToNativeValue(DallaRen.Native.JsInstance jsinstance)
		{
			if (jsinstance is App.Wrappers.QueryTableObject)
			{
				return ((App.Wrappers.QueryTableObject)jsinstance).Table;
			}
			return base.ToNativeValue(jsinstance);
		}
		#endregion
	}
}
namespace Annotations
{
	/// <summary>
	/// 对象类=QueryTableList
	/// </summary>
	class QueryTableListClass : App.Scripting.ListConstructor
	{
		#region "构造函数"
		/// <summary>
		/// Same prototype setup as ConditionListClass: a read-only, hidden prototype shared by
		/// every wrapper this constructor creates.
		/// </summary>
		internal QueryTableListClass(IGlobal newGlobal)
			: base(newGlobal)
		{
			SetFunctionName(ClassName);
			DefineProperty(JsFunction.PrototypeKey, newGlobal.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}
		#endregion
		#region "属性"

		/// <summary>
		/// 对象基类名称
		/// </summary>
		internal static string ClassName = Core2.NativeStrings.banp();
		/// <summary>
		/// 对象类=QueryTableList
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			ClassNote note = new ClassNote(){ Name = ClassName, Type=ClassName};
			note.SetTypePackageFramework();
			note.Note = Core2.NativeStrings.bzxi();
			return note ;
		}

		#endregion
		#region "方法"
		#region "协议方法"
		/// <summary>
		/// Adds no methods of its own after the base list setup.
		/// </summary>
		internal override void Initialize(IGlobal newGlobal)
		{
			base.Initialize(newGlobal);
			JsObject prototype = GetPrototype();
		}

		/// <summary>
		/// Builds an empty table list wrapper that shares this constructor's prototype.
		/// </summary>
		internal override Containers.QueryTableListObject CreateList() {
			Containers.QueryTableListObject obj = new Containers.QueryTableListObject(GetPrototype());
			return obj;
		}
		/// <summary>
		/// Constructor arguments are not read, so a script new always yields an empty table list.
		/// </summary>
		internal override JsObject Construct(JsInstance[] newarg, DallaRen.Expressions.MemType[] argtypes, DallaRen.Expressions.IZmScriptVisitor iVisitor)
		{
			return CreateList();
		}
		/// <summary>
		/// 创建实例 以便外部 直接使用
		/// </summary>
		internal static Containers.QueryTableListObject WrapTableList(IGlobal g, com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList newArr)
		{
			// Finds the registered constructor by ClassName, so QueryTableListClass has to be
			// registered in the global under that name.
			return (g.GetInstance(ClassName) as QueryTableListClass).CreateWrapper(newArr);
		}
		/// <summary>
		/// 创建实例 以便外部 直接使用
		/// </summary>
		internal Containers.QueryTableListObject CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList newArr)
		{
			// Wraps the given native table list with the shared prototype instead of creating a
			// new one.
			return new Containers.QueryTableListObject(newArr , GetPrototype());
		}
		#endregion
		#endregion
	}
}
namespace Containers
{
    /// <summary>
    /// Script wrapper around a native return message held as the base hash; the JSON and schema
    /// writer interfaces are met by delegating to that message.
    /// </summary>
    class ReturnMsgObject : Bindings.HashObject , Storage.IHashJsonWriter , Storage.ISchemaWriter
    {
        internal ReturnMsgObject(DallaRen.Native.JsObject global)
            : base(global)
        {
        }

        /// <summary>
        /// The default hash is a fresh ZmReturnMsg, so ReturnMsg has an object to work on even when
        /// none was passed in.
        /// </summary>
        internal override void InitializeHash()
        {
            SetHash(new com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg());
        }
        /// <summary>
        /// Writes the schema only when a hash is present; with no hash it writes nothing into the
        /// target.
        /// </summary>
        public virtual void toSchema(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            if (GetHash() != null)
            {
                ReturnMsg.toSchema(hash);
            }
        }

        /// <summary>
        /// Writes JSON data only when a hash is present; with no hash the target is left untouched.
        /// </summary>
        public virtual void toJsonData(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            if (GetHash() != null)
            {
                ReturnMsg.toJsonData(hash);
            }
        }

        /// <summary>
        /// Wraps an existing native return message instead of creating a new one.
        /// </summary>
        internal ReturnMsgObject(com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg zmHash, DallaRen.Native.JsObject global)
            : base(zmHash, global)
        {
        }

        /// <summary>
        /// Typed view of the base hash; the as cast yields null when the hash is not a ZmReturnMsg.
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg ReturnMsg
        {
            get
            {
                return this.GetHash() as com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg ;
            }
        }

        /// <summary>
        /// Delegates the OK check to the native message.
        /// </summary>
        internal bool HasOkStatus()
        {
            return ReturnMsg.IsStatusOk();
        }

        /// <summary>
        /// Delegates the error check to the native message.
        /// </summary>
        internal bool HasErrorStatus()
        {
            return ReturnMsg.IsStatusError();
        }
    }
}
namespace DataAccess {
    /// <summary>
    /// A typed list that also serves data-access code: it resolves the current business database on
    /// demand and, lazily, a cache stored in the current HTTP context. Through that cache it
    /// reaches definitions and settings.
    /// </summary>
    class ContextDataList<TKey, TItem> : List<TItem>, App.Localization.IAccessControl, DataAccess2.IDbProvider
    {
        /// <summary>
        /// Runs the given name through FlowHelper.TruncateFileName and returns the result.
        /// </summary>
        public string ResolveTableName(string newstr)
        {
            return App.Localization.FlowHelper.TruncateFileName(newstr);
        }
        /// <summary>
        /// 得到获取当前 IBaseOLE链接对象
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.db.BaseProvider CurrentDb
        {
            get
            {
                // Not cached: every read goes through GetCurDb.
                return GetCurDb();
            }
        }

        /// <summary>
        /// Asks the application environment for the current business database on each call.
        /// </summary>
        public com.jalvanix.ixritec.appcom.common.db.BaseProvider GetCurDb()
        {
            return QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
        }

        /// <summary>
        /// Holds the context cache after it is first found.
        /// </summary>
        private DataAccess2.SystemDataCache dataCache;
        internal DataAccess2.SystemDataCache CurrentContext
        {
            get
            {
                // Looked up at most once per list when found; a null result is not kept, so the
                // lookup repeats on the next read until a cache is present.
                if (dataCache == null)
                {
                    dataCache = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
                }
                return dataCache;
            }
        }

        internal Core.PickListCache CurrentScope
        {
            get
            {
                // Each read goes through CurrentContext to GetContextInfo; CurrentSession and
                // CurrentFormatter build on this result.
                return CurrentContext.GetContextInfo() ;
            }
        }
        internal Storage.EntityResolver CurrentSession
        {
            get
            {
                return CurrentScope.Definition;
            }
        }
        internal Storage.CodeTableLookup CurrentFormatter
        {
            get
            {
                return CurrentScope.Settings;
            }
        }
        /// <summary>
        /// Looks up s with i through the Settings lookup of the current context.
        /// </summary>
        public string ResolveNameWithArgs(string s, object i)
        {
            return CurrentFormatter.LookupValue( s , i );
        }
    }
}
