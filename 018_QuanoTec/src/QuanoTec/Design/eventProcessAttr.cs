/*
 * Records one event handler of a design: its call type, event name, whether it runs before the
 * event, and its script, all saved to and loaded from the binding JSON under matching keys.
 * SetFunction and SetFunctionName fill all four fields in one step, and CreateFromName builds a
 * new instance through SetFunctionName.
 */
using Newtonsoft.Json.Linq;
using Core;
using Consts = Core2.ResourceKeys;

namespace QuanoTec.Design
{
    /*事件处理模型属性
     */
    public class eventProcessAttr : BaseAttr
    {
        #region 设计成员
        /*调用类型,page:fun,proclib:script
         */
        public string type = string.Empty;
        /*事件名
         */
        public string funName = string.Empty;
        /*在本事件前后执行
         */
        public string funType = string.Empty;
        /*脚本内容
         */
        public string script = string.Empty;
        #endregion
        #region 只读属性
        /*是否是事件执行前
         */
        public bool IsFunTypeFront { get { return funType == Consts.const_before; } }
        #endregion
        #region 内部函数
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.SaveBindingsJson(modelInfo, owner);
            JsonHelper2.AddString(owner, type, modelInfo, Consts.const_type_name);
            JsonHelper2.AddString(owner, funName, modelInfo, Consts.const_funName_name);
            JsonHelper2.AddString(owner, funType, modelInfo, Consts.const_funType_name);
            JsonHelper2.AddString(owner, script, modelInfo, Consts.const_script_name);
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.LoadBindingsJson(modelInfo, owner);
            type= JsonHelper2.GetString(owner, modelInfo, Consts.const_type_name);
            funName = JsonHelper2.GetString(owner, modelInfo, Consts.const_funName_name);
            funType = JsonHelper2.GetString(owner, modelInfo, Consts.const_funType_name);
            script =JsonHelper2.GetString(owner, modelInfo, Consts.const_script_name);
        }
        /// <summary>
        /// Fills in a handler that runs before the event: type becomes the fun constant and funType
        /// becomes const_before, so IsFunTypeFront becomes true.
        /// </summary>
        internal void SetFunction(string funName_val, string script_val)
        {
            type = Consts.const_fun;
            funName = funName_val;
            funType = Consts.const_before;
            script = script_val;
        }
        /// <summary>
        /// Marks the handler as custom, so IsFunTypeFront is false, and stores the fun constant as
        /// its script in place of real script text.
        /// </summary>
        internal void SetFunctionName(string funName_val)
        {
            type = Consts.const_fun;
            funName = funName_val;
            funType = Consts.const_custom;
            script = Consts.const_fun;
        }
        /// <summary>
        /// Always returns a new handler already filled in by SetFunctionName.
        /// </summary>
        internal static eventProcessAttr CreateFromName(string funName_val)
        {
            eventProcessAttr ret = new eventProcessAttr();
            ret.SetFunctionName(funName_val);
            return ret;
        }
        #endregion 
    }
}
