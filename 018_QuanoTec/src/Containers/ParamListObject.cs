using DallaRen.Native;
using App.Wrappers;
using com.jalvanix.ixritec.appcom.common.db;

namespace Containers
{
    /// <summary>
    /// Sql 传参对象列表 类库
    /// </summary>
    internal class ParamListObject : ListObject
    {
        #region 构建方法

        /// <summary>
        /// A new list always starts with its own empty TalreViaParamList.
        /// </summary>
        internal ParamListObject(JsObject proto) : base(proto)
        {
            this.SetParamList(new TalreViaParamList());
        }
        internal ParamListObject(TalreViaParamList inner, JsObject proto) : base(proto)
        {
            this.SetParamList(inner);
        }
        /// <summary>
        /// Resetting replaces the inner list with a fresh empty one.
        /// </summary>
        protected override void InitializeItems()
        {
            this.SetParamList(new TalreViaParamList());
        }
        #endregion

        #region MemberFunctions

        #region 类内部对象易用方法
        internal virtual TalreViaParamList GetParamList()
        {
            // Returns null when the stored items are not a TalreViaParamList.
            return this.GetItems() as TalreViaParamList;
        }
        internal virtual void SetParamList(TalreViaParamList inner)
        {
            base.SetItems(inner);
        }
        /// <summary>
        /// A new wrapper is built every time an item is read into script.
        /// </summary>
        internal override JsInstance ToScriptValue(object target)
        {
            return App.Scripting.DbParamConstructor.CreateParamObject(this.GetGlobal(), target as TalreViaParam);
        }
        internal override object ToNativeValue(JsInstance outterOrInnerOrProto)
        {
            // Wrappers are unwrapped, so the list holds TalreViaParam objects. Other values go
            // through the base conversion.
            if (outterOrInnerOrProto is SqlParamWrapper wrapper)
            {
                return wrapper.GetParam();
            }
            return base.ToNativeValue(outterOrInnerOrProto);
        }
        #endregion

        #endregion
    }
}
