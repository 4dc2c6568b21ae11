/*
 * Upgrades form-designer definitions and exposes entry points for the configuration and
 * business-database upgrades. The form paths load online forms and parse each form's ViewScript
 * JSON. They then walk its control tree to give duplicate control IDs fresh values above a stored
 * base, or in the other mode rewrite certain layout values, and save a form only when it is marked
 * changed. One UpgradeToolContext is shared per run, and its raised maximum is written back to the
 * global schema version after the forms are done. GetUpgradeList picks the ordered steps from the
 * current version onward, and the DbDataUpgrade helpers pair a check with the actual upgrade.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Export;
using App.Layouts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Services;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

namespace QuanoTec.Upgrade
{
    public partial class UpgradeTool
    {
        /// <summary>
        /// Selects what UpgradeForm does: Id renumbers duplicate control IDs, and any other value
        /// rewrites layout values and marks the form for saving. Only FormDesignConfigUpgradeAll
        /// assigns it here.
        /// </summary>
        public UpgradeCfgType UpgradeType;

        /// <summary>
        /// 升级全部
        /// </summary>
        public void FormDesignConfigUpgradeAll(StringBuilder sbrMsg)
        {
            this.UpgradeType = UpgradeCfgType.Id;
            var projectCultureTag = Core2.ResourceKeys.akfh();

            var autoDataSet = true;
            var lstDbForm = new List<SysSetForm>();
            // AddRecord yields the forms to process; if it fails, no form is touched, but the
            // completion message is still appended.
            if (BasicInstance<SetFormService>.Instance.AddRecord(projectCultureTag, out lstDbForm, ref sbrMsg))
            {
                var context = new UpgradeToolContext();
                // Both start at the stored schema version. UpgradeForm raises MaxControlId when it
                // hands out a new ID, and the comparison below decides whether the global value is
                // persisted.
                context.BeforeMaxControlId = AppEnvironment.CurGlobal.SchemaVersion;
                context.MaxControlId = AppEnvironment.CurGlobal.SchemaVersion;
                foreach (var dbForm in lstDbForm)
                {
                    // Only online-designed forms are processed; others keep their script
                    // unchanged.
                    if (dbForm.DesignType != DesignTypeEnum.OnLine)
                    {
                        continue;
                    }
                    
                    this.UpgradeForm(projectCultureTag, dbForm, context, autoDataSet, sbrMsg);
                }
                
                // Saving the new maximum and updating the in-memory SchemaVersion makes later runs
                // start their new IDs above those just issued.
                if (context.MaxControlId > context.BeforeMaxControlId)
                {
                    var g = new SysGlobalDal();
                    g.SaveMaxId(context.MaxControlId, ref sbrMsg);
                    AppEnvironment.CurGlobal.SchemaVersion = context.MaxControlId;
                }
                
            }
            
            sbrMsg.Append(@"表单设计升级完成");
        }

        public static List<string> GetUpgradeVersionListTitles(bool isProject, string curCfgDbVersion)
        {
            var lstCollection = UpgradeTool.GetUpgradeList(isProject, curCfgDbVersion);
            var lstValue = new List<string>();
            foreach (var item in lstCollection)
            {
                lstValue.Add(item.Title);
            }

            return lstValue;
        }

        /// <summary>
        /// Returns the steps from the first one whose title equals the current version through the
        /// end of the chosen registry list, inclusive. For example, titles A, B, C with current B
        /// yields B and C; a version matching no title yields an empty list.
        /// </summary>
        static List<UpgradeBase> GetUpgradeList(bool isProject, string curCfgDbVersion)
        {
            var lstCollection = new List<UpgradeBase>();
            var upgradeList = isProject
                ? UpgradeRegistry.GetInstance().Verions
                : UpgradeRegistry.GetInstance().upgrades;
            var isGet = false;
            foreach (var item in upgradeList)
            {
                if (item.GetBaseTitle()==curCfgDbVersion||isGet)
                {
                    lstCollection.Add(item);
                    isGet = true;
                }
            }

            return lstCollection;
        }

        /// <summary>
        /// 升级单个
        /// </summary>
        public void FormDesignConfigUpgradeSingleByKey(string key, StringBuilder sbrMsg)
        {
            // Unlike the bulk path, this does not set UpgradeType, so UpgradeForm uses whatever
            // mode the instance already holds; saving is always enabled.
            var projectCultureTag = Core2.ResourceKeys.akfh();

            var dbKey = new SysSetForm() { SerialNo = key };
            SysSetForm dbForm = null;
            if (BasicInstance<SetFormService>.Instance.FetchRecord(projectCultureTag, dbKey, out dbForm, ref sbrMsg))
            {
                var context = new UpgradeToolContext();
                context.BeforeMaxControlId = AppEnvironment.CurGlobal.SchemaVersion;
                context.MaxControlId = AppEnvironment.CurGlobal.SchemaVersion;
                // A local form is reported with a failure message instead of being skipped without
                // notice.
                if (dbForm.DesignType == DesignTypeEnum.OnLine)
                {
                    this.UpgradeForm(projectCultureTag, dbForm, context, true, sbrMsg);
                    if (context.MaxControlId > context.BeforeMaxControlId)
                    {
                        var g = new SysGlobalDal();
                        g.SaveMaxId(context.MaxControlId, ref sbrMsg);
                        AppEnvironment.CurGlobal.SchemaVersion = context.MaxControlId;
                    }
                    
                    sbrMsg.Append(@"表单设计升级完成");
                }
                else
                {
                    sbrMsg.Append(@"升级失败：表单为本地表单");
                }
            }
            else
            {
                sbrMsg.Append(@"升级失败：表单不存在");
            }
        }

        /// <summary>
        /// Runs the business-database upgrade without checking first; CheckUpgradeRunDb is the
        /// version-gated test, used first by TestUpgradeRunDb.
        /// </summary>
        public static void UpgradeRunDbData(SysProject sysProject, StringBuilder sbMsg)
        {
            var upgradeRunDb = new DbDataUpgrade();
            var context = upgradeRunDb.CreateUpgradeContext(sysProject, sbMsg);

            upgradeRunDb.UpgradeSchema(context);
        }

        public static bool CheckUpgradeRunDb(SysProject sysProject, StringBuilder sbMsg)
        {
            var upgradeRunDb = new DbDataUpgrade();
            var context = upgradeRunDb.CreateUpgradeContext(sysProject, sbMsg);

            return upgradeRunDb.NeedsUpgrade(context);
        }

        public static void TestUpgradeRunDb()
        {
            // Check and upgrade share one log builder but build separate DbDataUpgrade instances
            // and contexts.
            var sysProject = AppEnvironment.CurProject;
            var sbMsg = new StringBuilder();
            if (UpgradeTool.CheckUpgradeRunDb(sysProject, sbMsg))
            {
                UpgradeTool.UpgradeRunDbData(sysProject, sbMsg);
            }
        }
        #region UpgradeForm
        /// <summary>
        /// Edits the parsed ViewScript in place and writes it back to dbForm even when nothing
        /// changed; only the save depends on autoDataSet and the change flag.
        /// </summary>
        internal void UpgradeForm(string projectCultureTag, SysSetForm dbForm, UpgradeToolContext context, bool autoDataSet,
            StringBuilder sbrMsg)
        {
            var jsonObj = JsonConvert.DeserializeObject(dbForm.ViewScript) as JObject;

            // ids holds the IDs seen so far in this form only. beforeMaxId is a local copy of the
            // run's base, so each form starts its search for free IDs from the same base.
            var ids = new List<int>();
            var beforeMaxId = context.BeforeMaxControlId;
            var upgradeGlobalMaxId = false;
            foreach (var jsonProperty in jsonObj.Properties())
            {
                if (UpgradeType == UpgradeCfgType.Id)
                {
                    if (jsonProperty.Name == Core2.ResourceKeys.awce())
                    {
                        var jsonFormLayoutObj = jsonProperty.Value as JObject;
                        this.VisitControls(jsonFormLayoutObj, (_obj =>
                        {
                            var jsonControlObj = _obj;
                            // Controls lacking either key, or with an ID of zero or less, are left
                            // as they are and not recorded.
                            if (!_obj.ContainsKey(Core2.ResourceKeys.awkf()) || !_obj.ContainsKey(Core2.ResourceKeys.ajwg()))
                            {
                                return jsonControlObj;
                            }

                            var controlId = _obj.GetValue(Core2.ResourceKeys.ajwg()).Value<int>();
                            if (controlId <= 0)
                            {
                                return jsonControlObj;
                            }

                            // A repeated ID gets the first value at or above beforeMaxId not yet
                            // used in this form, and the first occurrence keeps its ID. For
                            // example, with {3, 5} seen and beforeMaxId 5, a second 3 finds 5
                            // taken and is set to 6, which is then recorded.
                            if (ids.Contains(controlId))
                            {
                                while (ids.Contains(beforeMaxId))
                                {
                                    beforeMaxId++;
                                }

                                jsonControlObj[Core2.ResourceKeys.ajwg()] = beforeMaxId;
                                ids.Add(beforeMaxId);
                                if (beforeMaxId > context.MaxControlId)
                                {
                                    context.MaxControlId = beforeMaxId;
                                }

                                upgradeGlobalMaxId = true;
                            }
                            else
                            {
                                ids.Add(controlId);
                            }

                            return jsonControlObj;
                        }));
                    }
                }
                else
                {
                    // In this mode any form with at least one top-level property is marked for
                    // saving, whether or not ReplaceLayoutValues changed anything.
                    upgradeGlobalMaxId = true;

                    if (jsonProperty.Name == Core2.ResourceKeys.awjq())
                    {
                        var jsonObject = jsonProperty.Value as JObject;
                        this.ReplaceLayoutValues(jsonObject);
                    }

                    continue;
                }
            }

            var value = jsonObj.ToString();
            dbForm.ViewScript = value;
            // A failed save throws instead of returning, which ends the caller's loop over the
            // remaining forms before the schema-version write.
            if (autoDataSet  && upgradeGlobalMaxId)
            {
                if (BasicInstance<SetFormService>.Instance.SaveForm(projectCultureTag, dbForm, true, ref sbrMsg) ==
                    false)
                {
                    throw (new Exception("当前表单和全局ID冲突，升级全局Id失败！"));
                }
            }
        }
        /// <summary>
        /// Within one property's array, each object whose string under a fixed key equals one
        /// resource value gets that value replaced by another; objects without the key are skipped.
        /// </summary>
        void ReplaceLayoutValues(JObject jsonObj)
        {
            foreach (var jsonProperty in jsonObj.Properties())
            {
                if (jsonProperty.Name == Core2.ResourceKeys.azrb())
                {
                    var jsonInnerFormLayout = jsonProperty.Value;
                    foreach (JObject jsonDataObj in jsonInnerFormLayout as JArray)
                    {
                        var valueobj = jsonDataObj.GetValue(Core2.ResourceKeys.azrc());
                        if (valueobj != null)
                        {
                            var value = valueobj.Value<string>();
                            if (value == Core2.ResourceKeys.almm())
                            {
                                jsonDataObj[Core2.ResourceKeys.azrc()] = Core2.ResourceKeys.almp();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the property only when it exists and holds null or an empty string; an absent
        /// property is not added.
        /// </summary>
        void SetEmptyViewModelClass(JObject jsonObj, string keyViewModelClassName)
        {
            var jsonObjApp = jsonObj.GetValue(Core2.ResourceKeys.azrd());

            if (jsonObjApp != null)
            {
                var value = string.IsNullOrEmpty(jsonObjApp.Value<string>());
                if (value)
                {
                    jsonObj[Core2.ResourceKeys.azrd()] = keyViewModelClassName;
                }
            }
        }

        /// <summary>
        /// Applies func to a node before its children, recursing through every array under a fixed
        /// property name, so duplicates are resolved in document order. The return value of func is
        /// ignored, so func must change the object in place, as UpgradeForm's callback does.
        /// </summary>
        void VisitControls(JObject jsonObj, Func<JObject, JObject> func)
        {
            func(jsonObj);

            foreach (JProperty jsonDataProperty in jsonObj.Properties())
            {
                if (jsonDataProperty.Name == Core2.ResourceKeys.awke())
                {
                    var jsonDataArray = jsonDataProperty.Value as JArray;
                    foreach (var controlData in jsonDataArray)
                    {
                        var jsonDataObj = controlData as JObject;
                        this.VisitControls(jsonDataObj, func);
                    }
                }
            }
        }
        #endregion
    }
}
