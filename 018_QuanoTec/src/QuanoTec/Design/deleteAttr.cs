/*
 * Keeps two integer lists, rows and controls, and stores each in the binding JSON under its own
 * key after the base fields; loading replaces each list with a new one read from the same key.
 */
using System.Collections.Generic;
using Core;
using QuanoTec.Design;
using Newtonsoft.Json.Linq;
using Consts = Core2.ResourceKeys;

namespace QuanoTec.Design
{
    /*删除属性，里面包含单行删除属性定义
     */
    public class deleteAttr : BaseAttr
    {
        #region 行列交叉数组集合
        /// <summary>
        /// Nothing in this class ties the two lists' lengths or order together; they are saved and
        /// loaded independently.
        /// </summary>
        public List<int> rows = new List<int>();
        public List<int> controls = new List<int>();
        #endregion
        #region 内部函数
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.SaveBindingsJson(modelInfo, owner);
            JsonHelper2.AddList(owner, rows, modelInfo, Consts.const_rows_name);
            JsonHelper2.AddList(owner, controls, modelInfo, Consts.const_controls_name);
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.LoadBindingsJson(modelInfo, owner);
            rows = JsonHelper2.GetIntList(owner, modelInfo, Consts.const_rows_name);
            controls = JsonHelper2.GetIntList(owner, modelInfo, Consts.const_controls_name);
        }
        #endregion
    }
}
