/*
 * Describes one data-processing group of a page design: the data it works on, its call type and
 * name, and many pairs of bool flags and script strings named after page steps such as default,
 * load, list, check, save, edit, delete, cancel and reserve. SaveBindingsJson writes every design
 * field into a JObject under its own resource key, and LoadBindingsJson reads them back from the
 * same keys; both run the base class first. A second set of string properties holds page event
 * names, and hasDataDefine with its data-define source holds in-memory state set from inside the
 * assembly; the two JSON methods here neither write nor read any of these. FindByDataName picks a
 * group out of a dictionary by its dataName.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using Core;
using App.Codegen;
using DataAccess2;
using Consts = Core2.ResourceKeys;

namespace QuanoTec.Design
{
    /*数据处理组模型属性
     */
    public class dataProcessGroupAttr : BaseAttr, IPageEventNames
    {
        #region 设计
        /*调用类型,page:fun,proclib:script
         */
        public string type = String.Empty;
        /// <summary>
        /// FindByDataName compares this with ==, so a match must be exact and case-sensitive.
        /// </summary>
        public string dataName = String.Empty;
        /*调用名称
         */
        public string name = String.Empty;
        /// <summary>
        /// The flags and script strings below are stored and restored independently, so a script
        /// kept while its flag is false still survives a save and load.
        /// </summary>
        public bool defaultGen = true;
        public bool loadGen = true;
        public string defaultScript = String.Empty;
        public string loadScript = String.Empty;
        public bool listGen = true;
        public bool checkValueGen = true;
        public string checkValueScript = String.Empty;
        public string saveScript = String.Empty;
        public bool saveGen = true;
        public string listScript = String.Empty;
        /*一次全部生成,当dataName==init有效
         */
        public bool allGen = true;
        /// <summary>
        /// afterSetData and beforeSetData start false while most other flags start true, so a new
        /// group begins with these two hooks off.
        /// </summary>
        public string afterSetDataScript = String.Empty;
        public bool afterSetData = false;
        public string beforeSetDataScript = String.Empty;
        public bool beforeSetData = false;
        /// <summary>
        /// fieldMust and fieldMustValue travel as a string and a bool under separate keys.
        /// </summary>
        public string fieldMust = String.Empty;
        public bool fieldMustValue = false;
        public bool editGen = true;
        public string editScript = String.Empty;
        /// <summary>
        /// The data-prefixed pairs sit beside the plain ones with keys of their own; changing one
        /// pair leaves the other untouched.
        /// </summary>
        public bool defaultDataGen = true;
        public bool loadDataGen = true;
        public string defaultDataScript = String.Empty;
        public string loadDataScript = String.Empty;
        public bool listDataGen = true; 
        public bool checkDataGen = true;
        public string checkDataScript = String.Empty;
        public string saveDataScript = String.Empty;
        public bool saveDataGen = true;
        public string listDataScript = String.Empty;
        /// <summary>
        /// The multi-row flags differ in their starting value: mutiEditData starts true,
        /// mutiDeleteData false.
        /// </summary>
        public string mutiEditDataScript = String.Empty;
        public bool mutiEditData = true;
        public string mutiDeleteDataScript = String.Empty;
        public bool mutiDeleteData = false;
        public string saveAllScript = String.Empty;
        /// <summary>
        /// saveAllGen starts false, as do deleteIndexData and deleteGen below.
        /// </summary>
        public bool saveAllGen = false;
        public bool editIndexGen = true;
        /*用来设置当前数据行数
         */
        public string editIndexScript = String.Empty;
        public string deleteIndexScript = String.Empty;
        public bool deleteIndexData = false;
        public string editDataScript = String.Empty;
        public bool editData = true;
        /// <summary>
        /// The reserve flags and scripts form a third group next to the plain and data ones; all
        /// start with generation on and empty scripts.
        /// </summary>
        public bool defaultReserveGen = true;
        public bool loadReserveGen = true;
        public string defaultReserveScript = String.Empty;
        public string loadReserveScript = String.Empty;
        /*是否有序号字段
         */
        public bool hasRowNumber = true;
        /*序号字段
         */
        public string rowNumberField = String.Empty;
        public string saveReserveScript = String.Empty;
        public bool saveReserveGen = true;
        public bool cancelDataGen = true;
        public string cancelDataScript = String.Empty;
        public string deleteScript = String.Empty;
        public bool deleteGen = false;
        /// <summary>
        /// saveAction and deleteAction are plain strings with no paired flag.
        /// </summary>
        public string saveAction = String.Empty;
        public string deleteAction = String.Empty;
        /// <summary>
        /// Load replaces this list object with the one GetAttrList builds rather than adding to it.
        /// </summary>
        public List<changeFunAttr> changeFunList = new List<changeFunAttr>();
        #endregion

        #region 列表排序

        /// <summary>
        /// Maps the row-number flag to an int: hasRowNumber true gives 1, false gives 0. Nothing
        /// else feeds it, so changing the ordering mode means changing hasRowNumber.
        /// </summary>
        public int OrderType
        { 
            get
            {
                return hasRowNumber==true?1:0;
            }
        }

        /// <summary>
        /// Returns the stored rowNumberField as it is, even when hasRowNumber is false.
        /// </summary>
        public string RowNumberField
        {
            get
            {
                return this.rowNumberField;
            }
        }
        #endregion

        #region 默认控件生成模型
        /*页面保存成功或失败
         */
        string OnPageSaveOkOrCancel_val;
        /// <summary>
        /// Each event property below is a plain get/set over a private string that starts null, not
        /// String.Empty like the design fields; the two JSON methods of this class never touch
        /// them, so a round trip through those methods alone does not carry them.
        /// </summary>
        public string OnPageSaveOkOrCancel { get { return OnPageSaveOkOrCancel_val; } set { OnPageSaveOkOrCancel_val = value; } }
        /*页面载入后
         */
        string PageAfterLoadData_val;
        public string PageAfterLoadData { get { return PageAfterLoadData_val; } set { PageAfterLoadData_val = value; } }
        /*页面载入完毕
         */
        string PageFinishLoadData_val;
        public string PageFinishLoadData { get { return PageFinishLoadData_val; } set { PageFinishLoadData_val = value; } }
        /*页面保存前
          */
        string OnPageBeforeSave_val;
        public string OnPageBeforeSave { get { return OnPageBeforeSave_val; } set { OnPageBeforeSave_val = value; } }
        /*页面保存前检查数据
          */
        string OnPageSaveCheckData_val;
        public string OnPageSaveCheckData { get { return OnPageSaveCheckData_val; } set { OnPageSaveCheckData_val = value; } }
        /*页面保存前整理数据
          */
        string OnPageSaveBeforePostData_val;
        public string OnPageSaveBeforePostData { get { return OnPageSaveBeforePostData_val; } set { OnPageSaveBeforePostData_val = value; } }
        /*页面保存后
          */
        string OnPageAfterSave_val;
        public string OnPageAfterSave { get { return OnPageAfterSave_val; } set { OnPageAfterSave_val = value; } }
        /*列表页面进入编辑前
          */
        string ListPageEditStart_val;
        public string ListPageEditStart { get { return ListPageEditStart_val; } set { ListPageEditStart_val = value; } }
        /*列表页面进入编辑
          */
        string ListPageEdit_val;
        public string ListPageEdit { get { return ListPageEdit_val; } set { ListPageEdit_val = value; } }
        /*列表页面删除数据前
          */
        string ListPageMutiDeleteStart_val;
        public string ListPageMutiDeleteStart { get { return ListPageMutiDeleteStart_val; } set { ListPageMutiDeleteStart_val = value; } }
        /*列表页面删除数据后
          */
        string ListPageMutiDeleteEnd_val;
        public string ListPageMutiDeleteEnd { get { return ListPageMutiDeleteEnd_val; } set { ListPageMutiDeleteEnd_val = value; } }
        /*列表页面删除单条数据前
          */
        string ListPageDeleteStart_val;
        public string ListPageDeleteStart { get { return ListPageDeleteStart_val; } set { ListPageDeleteStart_val = value; } }
        /*列表页面删除单条数据后
          */
        string ListPageDeleteEnd_val;
        public string ListPageDeleteEnd { get { return ListPageDeleteEnd_val; } set { ListPageDeleteEnd_val = value; } }
        /*页面初始化之子集字段值
          */
        string OnPageSubSetDefaultData_val;
        public string OnPageSubSetDefaultData { get { return OnPageSubSetDefaultData_val; } set { OnPageSubSetDefaultData_val = value; } }
        /*页面载入开始
         */
        string PageLoadStart_val;
        public string PageLoadStart { get { return PageLoadStart_val; } set { PageLoadStart_val = value; } }
        /*页面载入结束
         */
        string PageLoadEnd_val;
        public string PageLoadEnd { get { return PageLoadEnd_val; } set { PageLoadEnd_val = value; } }
        /*列表页面内容变化前
          */
        string ListPageChangedBegin_val;
        public string ListPageChangedBegin { get { return ListPageChangedBegin_val; } set { ListPageChangedBegin_val = value; } }
        /*列表页面内容变化行处理
          */
        string ListPageChangedRow_val;
        public string ListPageChangedRow { get { return ListPageChangedRow_val; } set { ListPageChangedRow_val = value; } }
        /*列表页面内容变化完毕
          */
        string ListPageChangedEnd_val;
        public string ListPageChangedEnd { get { return ListPageChangedEnd_val; } set { ListPageChangedEnd_val = value; } }

        #endregion 
        #region 系统用模型
        /*是否有欂位定义信息
         */
        bool hasDataDefine_val = false;
        /// <summary>
        /// Readable from anywhere but set only inside the assembly; it starts false and the JSON
        /// methods here do not store it.
        /// </summary>
        public bool hasDataDefine { get { return hasDataDefine_val; } internal set { hasDataDefine_val = value; } }
        /// <summary>
        /// Reached only through the get/set method pair below and held only in memory;
        /// SaveBindingsJson does not write it.
        /// </summary>
        ListViewConfig dataDefineSource;
        internal ListViewConfig GetDataDefineSource()
        {
            return dataDefineSource;
        }
        internal void SetDataDefineSource(ListViewConfig value)
        {
            dataDefineSource = value;
        }
        #endregion
        #region 内部函数
        /// <summary>
        /// Every call writes all design fields. The key constants here must match those in
        /// LoadBindingsJson one for one; for instance loadGen goes under const_load_name and
        /// saveScript under const_save_name, not under names built from the field.
        /// </summary>
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.SaveBindingsJson(modelInfo, owner);
            // type, dataName and name go first; dataName is what FindByDataName later compares.
            JsonHelper2.AddString(owner, type, modelInfo, Consts.const_type_name);
            JsonHelper2.AddString(owner, dataName, modelInfo, Consts.const_dataname_name);
            JsonHelper2.AddString(owner, name, modelInfo, Consts.const_name);
            JsonHelper2.AddBool(owner, defaultGen, modelInfo, Consts.const_defaultGen_name);
            JsonHelper2.AddBool(owner, loadGen, modelInfo, Consts.const_load_name);
            JsonHelper2.AddString(owner, defaultScript, modelInfo, Consts.const_defaultscript_name);
            JsonHelper2.AddString(owner, loadScript, modelInfo, Consts.const_loadscript_name);
            JsonHelper2.AddBool(owner, listGen, modelInfo, Consts.const_listGen_name);
            JsonHelper2.AddBool(owner, checkValueGen, modelInfo, Consts.const_checkValue_name);
            JsonHelper2.AddString(owner, checkValueScript, modelInfo, Consts.const_checkValueScript_name);
            JsonHelper2.AddString(owner, saveScript, modelInfo, Consts.const_save_name);
            JsonHelper2.AddBool(owner, saveGen, modelInfo, Consts.const_saveGen_name);
            JsonHelper2.AddString(owner, listScript, modelInfo, Consts.const_listscript_name);
            // allGen is written as a plain bool; only the load side treats its absence specially.
            JsonHelper2.AddBool(owner, allGen, modelInfo, Consts.const_allGen_name);
            JsonHelper2.AddString(owner, afterSetDataScript, modelInfo, Consts.const_afterSetDataScript_name);
            JsonHelper2.AddBool(owner, afterSetData, modelInfo, Consts.const_afterSetData_name);
            JsonHelper2.AddString(owner, beforeSetDataScript, modelInfo, Consts.const_beforeSetDataScript_name);
            JsonHelper2.AddBool(owner, beforeSetData, modelInfo, Consts.const_beforeSetData_name);
            JsonHelper2.AddString(owner, fieldMust, modelInfo, Consts.const_fieldMust_name);
            JsonHelper2.AddBool(owner, fieldMustValue, modelInfo, Consts.const_fieldMustValue_name);
            JsonHelper2.AddString(owner, editScript, modelInfo, Consts.const_editScript_name);
            JsonHelper2.AddBool(owner, defaultDataGen, modelInfo, Consts.const_defaultDataGen_name);
            JsonHelper2.AddBool(owner, loadDataGen, modelInfo, Consts.const_loadDataGen_name);
            JsonHelper2.AddString(owner, defaultDataScript, modelInfo, Consts.const_defaultDataScript_name);
            JsonHelper2.AddString(owner, loadDataScript, modelInfo, Consts.const_loadDataScript_name);
            JsonHelper2.AddBool(owner, listDataGen, modelInfo, Consts.const_listDataGen_name);
            JsonHelper2.AddBool(owner, checkDataGen, modelInfo, Consts.const_checkDataGen_name);
            JsonHelper2.AddString(owner, checkDataScript, modelInfo, Consts.const_checkDataScript_name);
            JsonHelper2.AddString(owner, saveDataScript, modelInfo, Consts.const_saveDataScript_name);
            JsonHelper2.AddBool(owner, saveDataGen, modelInfo, Consts.const_saveDataGen_name);
            JsonHelper2.AddString(owner, listDataScript, modelInfo, Consts.const_listDataScript_name);
            JsonHelper2.AddBool(owner, editGen, modelInfo, Consts.const_editGen_name);            
            JsonHelper2.AddString(owner, mutiEditDataScript, modelInfo, Consts.const_mutiEditDataScript_name);
            JsonHelper2.AddBool(owner, mutiEditData, modelInfo, Consts.const_mutiEditData_name);
            JsonHelper2.AddString(owner, mutiDeleteDataScript, modelInfo, Consts.const_mutiDeleteDataScript_name);
            JsonHelper2.AddBool(owner, mutiDeleteData, modelInfo, Consts.const_mutiDeleteData_name);
            JsonHelper2.AddString(owner, saveAllScript, modelInfo, Consts.const_saveAllScript_name);
            JsonHelper2.AddBool(owner, saveAllGen, modelInfo, Consts.const_saveAllGen_name);
            JsonHelper2.AddString(owner,editIndexScript, modelInfo, Consts.const_editIndexScript_name);                        
            JsonHelper2.AddString(owner, saveAction, modelInfo, Consts.const_saveAction_name);
            JsonHelper2.AddString(owner, deleteAction, modelInfo, Consts.const_deleteAction_name);
            JsonHelper2.AddBool(owner, defaultReserveGen, modelInfo, Consts.const_defaultReserveGen_name);
            JsonHelper2.AddBool(owner, loadReserveGen, modelInfo, Consts.const_loadReserveGen_name); 
            JsonHelper2.AddString(owner, defaultReserveScript, modelInfo, Consts.const_defaultReserveScript_name);
            JsonHelper2.AddString(owner, loadReserveScript, modelInfo, Consts.const_loadReserveScript_name);
            JsonHelper2.AddBool(owner, cancelDataGen, modelInfo, Consts.const_cancelDataGen_name);
            // hasRowNumber and rowNumberField are saved under separate keys and come back as a
            // pair, so OrderType and RowNumberField reflect what was saved.
            JsonHelper2.AddBool(owner, hasRowNumber, modelInfo, Consts.const_hasRowNumber_name);
            JsonHelper2.AddString(owner, rowNumberField, modelInfo, Consts.const_rowNumberField_name);
            JsonHelper2.AddString(owner, saveReserveScript, modelInfo, Consts.const_saveReserveScript_name);
            JsonHelper2.AddBool(owner, saveReserveGen, modelInfo, Consts.const_saveReserveGen_name);
            JsonHelper2.AddString(owner, cancelDataScript, modelInfo, Consts.const_cancelDataScript_name);
            JsonHelper2.AddBool(owner, editIndexGen, modelInfo, Consts.const_editIndexGen_name);
            JsonHelper2.AddString(owner, editDataScript, modelInfo, Consts.const_editDataScript_name);
            JsonHelper2.AddBool(owner, editData, modelInfo, Consts.const_editData_name);
            JsonHelper2.AddString(owner, deleteIndexScript, modelInfo, Consts.const_deleteIndexScript_name);
            JsonHelper2.AddBool(owner, deleteIndexData, modelInfo, Consts.const_deleteIndexData_name);
            JsonHelper2.AddString(owner, deleteScript, modelInfo, Consts.const_deleteScript_name);
            JsonHelper2.AddBool(owner, deleteGen, modelInfo, Consts.const_deleteGen_name);
            // changeFunList goes in as one list under its own key through AddList.
            JsonHelper2.AddList(owner, changeFunList, modelInfo, Consts.const_changeFunList_keyname);
        }

        /// <summary>
        /// Overwrites every field with the value read from its key, so the field initialisers only
        /// last for a group that has never been loaded; the base class loads first.
        /// </summary>
        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper owner)
        {
            base.LoadBindingsJson(modelInfo, owner);
            type = JsonHelper2.GetString(owner, modelInfo, Consts.const_type_name);
            dataName = JsonHelper2.GetString(owner, modelInfo, Consts.const_dataname_name);
            name = JsonHelper2.GetString(owner, modelInfo, Consts.const_name);
            // Every flag except allGen takes GetBool's result directly, so the true or false
            // initialisers above do not act as fallbacks on load.
            defaultGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_defaultGen_name);
            loadGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_load_name);
            defaultScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_defaultscript_name);
            loadScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_loadscript_name);
            listGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_listGen_name);
            checkValueGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_checkValue_name);
            checkValueScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_checkValueScript_name);
            saveScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_save_name);
            saveGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_saveGen_name);
            listScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_listscript_name);
            // allGen alone is read as an optional bool: when the key is absent GetOptionalBool
            // gives null and allGen falls back to true, so JSON written without this key still
            // yields the default; a stored true or false is taken as is.
            bool? getAllGen= JsonHelper2.GetOptionalBool(owner, modelInfo, Consts.const_allGen_name);
            if (getAllGen == null)
            {
                allGen = true;
            }
            else
            {
                allGen = getAllGen.Value;
            }
            afterSetDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_afterSetDataScript_name);
            afterSetData = JsonHelper2.GetBool(owner, modelInfo, Consts.const_afterSetData_name);
            beforeSetDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_beforeSetDataScript_name);
            beforeSetData = JsonHelper2.GetBool(owner, modelInfo, Consts.const_beforeSetData_name);
            fieldMust = JsonHelper2.GetString(owner, modelInfo, Consts.const_fieldMust_name);
            fieldMustValue = JsonHelper2.GetBool(owner, modelInfo, Consts.const_fieldMustValue_name);
            editScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_editScript_name);
            defaultDataGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_defaultDataGen_name);
            loadDataGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_loadDataGen_name);
            defaultDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_defaultDataScript_name);
            loadDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_loadDataScript_name);
            listDataGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_listDataGen_name);
            checkDataGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_checkDataGen_name);
            checkDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_checkDataScript_name);
            saveDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_saveDataScript_name);
            saveDataGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_saveDataGen_name);
            listDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_listDataScript_name);
            editGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_editGen_name);             
            mutiEditDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_mutiEditDataScript_name);
            mutiEditData = JsonHelper2.GetBool(owner, modelInfo, Consts.const_mutiEditData_name);
            mutiDeleteDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_mutiDeleteDataScript_name);
            mutiDeleteData = JsonHelper2.GetBool(owner, modelInfo, Consts.const_mutiDeleteData_name);
            saveAllScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_saveAllScript_name);
            saveAllGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_saveAllGen_name);
            saveAction = JsonHelper2.GetString(owner, modelInfo, Consts.const_saveAction_name);
            deleteAction = JsonHelper2.GetString(owner, modelInfo, Consts.const_deleteAction_name);
            editIndexScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_editIndexScript_name);
            defaultReserveGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_defaultReserveGen_name);
            loadReserveGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_loadReserveGen_name);
            defaultReserveScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_defaultReserveScript_name);
            loadReserveScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_loadReserveScript_name);
            cancelDataGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_cancelDataGen_name);
            // The hasRowNumber loaded here drives OrderType, and the rowNumberField on the next
            // line is what RowNumberField returns.
            hasRowNumber = JsonHelper2.GetBool(owner, modelInfo, Consts.const_hasRowNumber_name);
            rowNumberField = JsonHelper2.GetString(owner, modelInfo, Consts.const_rowNumberField_name);
            saveReserveScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_saveReserveScript_name);
            saveReserveGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_saveReserveGen_name);
            cancelDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_cancelDataScript_name);
            editIndexGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_editIndexGen_name);
            editDataScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_editDataScript_name);
            editData = JsonHelper2.GetBool(owner, modelInfo, Consts.const_editData_name);
            deleteIndexScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_deleteIndexScript_name);
            deleteIndexData = JsonHelper2.GetBool(owner, modelInfo, Consts.const_deleteIndexData_name);
            deleteScript = JsonHelper2.GetString(owner, modelInfo, Consts.const_deleteScript_name);
            deleteGen = JsonHelper2.GetBool(owner, modelInfo, Consts.const_deleteGen_name);
            // Puts a new list in place of the old one, so any reference to the old list held
            // elsewhere no longer sees this group's entries.
            changeFunList = JsonHelper2.GetAttrList<changeFunAttr>(owner, modelInfo, Consts.const_changeFunList_keyname);
        }
        #endregion
        #region 几个静态方法
        /// <summary>
        /// Walks the dictionary's keys and returns the first value whose dataName equals the
        /// argument, or null when none match; the dictionary key itself is not compared. For
        /// example, with entries a→{dataName "init"} and b→{dataName "list"}, asking for "list"
        /// returns b's group and asking for "x" returns null. When two groups share a dataName, the
        /// one returned depends on the dictionary's enumeration order. A null dictionary throws
        /// when Keys is read.
        /// </summary>
        internal static dataProcessGroupAttr FindByDataName(Dictionary<string, dataProcessGroupAttr> allLoadGroupAttr, string dataName)
        {
            foreach(string key in allLoadGroupAttr.Keys)
            {
                if (allLoadGroupAttr[key].dataName == dataName)
                    return allLoadGroupAttr[key];
            }
            return null;
        }
        #endregion
    }
}
