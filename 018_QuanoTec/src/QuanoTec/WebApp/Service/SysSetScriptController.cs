/*
 * Adds, deletes, fetches and updates setting-script records posted by the client, and answers
 * every action with a JSON response whose error text comes from one shared StringBuilder. Before
 * storing, GenericScriptByModel may rebuild the script text in ScriptExtra. On add it always runs
 * the namespace and init part. On update it runs only for Model scripts of category Design or
 * TableDesign, after the script validator has accepted the posted source. Generation looks up the
 * application and category records to build namespace segments. It then registers namespace paths
 * with a UiTransWriter and writes property declarations taken from selected table columns and from
 * ScriptPath pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using Services;
using DataAccess2;
using Binding;
using QuanoTec.Allocator;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 系统设置：设置脚本
    /// </summary>
    [DesignRoute("SysSetScript/[action].aspx")]
    public class SysSetScriptController:WebAppServiceBase
    {
        #region 操作

        /// <summary>
        /// 添加数据
        /// </summary>
        public void addData()
        {
            // Success requires all three steps in order: binding the posted data, generating
            // script text, then AddRecord. Short-circuiting means no record is stored when
            // generation fails.
            StringBuilder strError = new StringBuilder();
            SysSetScript model = new SysSetScript();
            if (ModelFromPostData(model, ref strError))
            {
                // A new GUID serial is set before generation, and it is returned to the client as
                // "scriptsno".
                model.SerialNo = AppEnvironment.NewGuidString();
                if (GenericScriptByModel(model,false,strError) && BasicInstance<SetScriptService>.Instance.AddRecord(CurrentSession.GetSessionKey(), model, ref strError))
                {
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString("scriptsno",model.SerialNo));
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);
        }


/// <summary>
/// 为Model或Design或TableDesign生成脚本代码
/// </summary>
private bool GenericScriptByModel(SysSetScript model, bool isEditMode, StringBuilder strError)
{
    // With isEditMode false every flag below is false, so an add runs the namespace and init part
    // but never the design section.
    bool isScriptModelGen = isEditMode && model.ScriptType == SetScriptType.Model;
    bool isScriptModelDesignGen = isScriptModelGen && model.Category == ScriptCatagoryType.Design;
    bool isScriptModelTableDesignGen = isScriptModelGen && model.Category == ScriptCatagoryType.TableDesign;

    bool isDesignGen = isScriptModelDesignGen || isScriptModelTableDesignGen;


    // In edit mode, scripts that are not Design/TableDesign models skip this block and return true
    // with ScriptExtra untouched, so the posted text is stored as sent.
    if (!isEditMode || isDesignGen)
    {
        SysGlobal global = LoadGenData.LoadDefaultGlobal();
        
        string appNameSpace = NameSpaceConst.Default;
        //当不是通用脚本时，查询应用程序的NameSpace
        if (model.ScriptType != SetScriptType.GlobalCommon)
        {
            SysSetting systemModel = new SysSetting { SerialNo = model.ScriptGroup };
            SysSetting rsystemModel = null;
            if (!BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), systemModel, out rsystemModel, ref strError))
            {
                strError.Append("查询应用程序出错");
                // The caller writes the failure response with strError.
                return false;
            }
            appNameSpace = rsystemModel.GetEffectiveName();
        }
        //当不是通用脚本时，查询类别的NameSpace
        string cateNameSpace = NameSpaceConst.Default;
        // ScriptNote holds the category serial, and only scripts that are neither AppCommon nor
        // GlobalCommon look it up. Either lookup failing ends generation with false and a message
        // appended.
        if (model.ScriptType != SetScriptType.AppCommon && model.ScriptType != SetScriptType.GlobalCommon)
        {
            SysCategory category = new SysCategory { SerialNo = model.ScriptNote };
            SysCategory rcategory = null;
            if (!BasicInstance<SysCategoryService>.Instance.FetchRecord(CurrentSession.GetSessionKey(),
                category, out rcategory, ref strError))
            {
                strError.Append("查询类别出错");
                return false;
            }
            cateNameSpace = rcategory.ResolvedName;
        }

        // The segments nest: company, product and name form the base; the app segment extends the
        // base; the category segment extends that. With parts A, B, C, app P and category Q, the
        // three values are A, B, C joined by the separator, then plus P, then plus Q.
        string baseNameSpace = ZmNameSpace.JoinNotEmpty(ZmNameSpace.Separator,
                global.CompanyCode, global.ProductCode, global.Name);

        string virtalNameSpace = ZmNameSpace.JoinNotEmpty(ZmNameSpace.Separator, baseNameSpace, appNameSpace);

        string factNameSpace = ZmNameSpace.JoinNotEmpty(ZmNameSpace.Separator, virtalNameSpace, cateNameSpace);

   

        UiTransWriter translator = new UiTransWriter(LanguageType.ZmScript);
        // The root is the base extended by the default app and category code names. Controller,
        // Service and Entity hang under its model path, and Model hangs under Common. All four are
        // registered with the translator.
        ZmNameSpace rootNameSpace = ZmNameSpace.ParseNameSegments(baseNameSpace).NewSelfNameSpace(global.DefaultAppCodeName, global.DefaultCategoryCodeName);

        ZmNameSpace appCategoryNameSpace = rootNameSpace.NewSelfNameSpace(global.ModelPath);
        ZmNameSpace commonNameSpace = rootNameSpace.NewSelfNameSpace(NameSpaceConst.Common);

        ZmNameSpace rootControllerNameSpace = appCategoryNameSpace.NewSelfNameSpace(NameSpaceConst.Controller);
        translator.RegisterNameSpace(rootControllerNameSpace);
        

        ZmNameSpace rootServiceNameSpace = appCategoryNameSpace.NewSelfNameSpace(NameSpaceConst.Service);
        translator.RegisterNameSpace(rootServiceNameSpace);

        ZmNameSpace rootEntityNameSpace = appCategoryNameSpace.NewSelfNameSpace(NameSpaceConst.Entity);
        translator.RegisterNameSpace(rootEntityNameSpace);


        ZmNameSpace rootModelNameSpace = commonNameSpace.NewSelfNameSpace(NameSpaceConst.Model);

        translator.RegisterNameSpace(rootModelNameSpace);


        ZmNameSpace.ParseNameSegments(factNameSpace);
        


        #region 创建init方法
        switch (model.ScriptType)
        {
            // Only Entity scripts get the bracketed init value written into the body.
            case SetScriptType.Entity:
                translator.WriteBracketedValue(NameSpaceConst.EntityInit);
                break;
            default:
                break;
        }

        #endregion

        if (isDesignGen)
        {
            if (isDesignGen && !string.IsNullOrEmpty(model.ScriptTarget))
            {
                
                translator.header.AppendLine(model.ScriptTarget);
            }
            // Keys are property names, and each value holds the type spelling and the display
            // alias. Dictionary.Add throws on a duplicate key, so a name occurring twice across
            // the columns and the ScriptPath pairs would raise an exception here.
            Dictionary<string, Tuple<string, string>> mapList = new Dictionary<string, Tuple<string,string>>();
            List<SysSetColumn> dcolumnList = null;
            // Columns are those of the table whose serial is ScriptOwner. If the fetch fails or
            // ScriptTitle is empty, no column properties are added and generation still continues.
            if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetSessionKey(),
                                                    new SysSetColumn { TableSNO = model.ScriptOwner }, out dcolumnList, ref strError)
                        && !string.IsNullOrEmpty(model.ScriptTitle))
            {
                List<string> scolumnList = new List<string>();
                // ScriptTitle is a '-'-separated list of selected column serials, for example
                // "c1-c3", and only columns whose SerialNo appears in it are turned into
                // properties.
                var arrs = model.ScriptTitle.Split('-');
                scolumnList.AddRange(arrs);
                foreach (SysSetColumn dcModel in dcolumnList)
                {
                    if (scolumnList.Contains(dcModel.SerialNo))
                    {

                        translator.WriteLine();

                        mapList.Add(dcModel.RawName, new Tuple<string, string>(translator.GetDbTypeSpelling(dcModel.ColumnDbType, false), dcModel.DisplayAlias));

                        // These property kinds also get a companion key formed from the raw name
                        // plus the value-text flag, typed VARCHAR and carrying the same alias.
                        if (dcModel.PropType == EntityPropType.ValueText
                            || dcModel.PropType == EntityPropType.NameValues
                            || dcModel.PropType == EntityPropType.RefNameValues)
                        {
                            mapList.Add(dcModel.RawName + SpecColumnConst.DispatchValueTextFlag, new Tuple<string, string>(
                                translator.GetDbTypeSpelling(DbCommonDataType.VARCHAR, false), dcModel.DisplayAlias));
                        }
                    }
                }
            }


            if (!string.IsNullOrEmpty(model.ScriptPath))
            {
                // ScriptPath holds "name|type" pairs separated by '-'. For example,
                // "Age|int-Code|string" adds Age→int and Code→string with no alias, and any piece
                // without exactly one '|' is skipped.
                var stringlist = model.ScriptPath.Split('-');

                foreach (var keystr in stringlist)
                {
                    var pairarr = keystr.Split('|');
                    if (pairarr.Length == 2)
                    {

                        mapList.Add(pairarr[0], new Tuple<string, string>(pairarr[1], null));
                    }

                }
            }

            // Each collected entry becomes one annotated property, preceded by a line break.
            foreach (string propName in mapList.Keys)
            {
                translator.WriteLine();
                translator.WriteAnnotatedProperty(propName, mapList[propName].Item1, mapList[propName].Item2, null, false, Array.Empty<string>());
            }

            if (isDesignGen && !string.IsNullOrEmpty(model.ScriptSource))
            {
                translator.WriteLine();
                // The class wrapper is stripped from ScriptSource, and the remaining body is
                // appended after the generated properties.
                string tbodycode = SheetCodeGenerator.StripClassScript(model.ScriptSource);
                translator.WriteString(tbodycode);
            }
        }
       
        // Only the translator's body text is stored in ScriptExtra, replacing what was there
        // before.
        model.ScriptExtra = translator.body.ToString();
    }

    return true;
}



        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        public void deleteData(string id)
        {
            StringBuilder strError = new StringBuilder();
            SysSetScript model = new SysSetScript();
            model.SerialNo = id;

            // An empty id skips RemoveRecord and sends a failure with whatever text strError
            // holds, possibly none.
            if (!string.IsNullOrEmpty(id)
                && BasicInstance<SetScriptService>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), model, ref strError))
            {
                JSON.WriteResponse(Context, true);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="id">主键</param>
        public void getData(string id)
        {
            StringBuilder strError = new StringBuilder();
            SysSetScript model = new SysSetScript();
            model.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysSetScript rmodel = null;
                if (BasicInstance<SetScriptService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), model, out rmodel, ref strError))
                {
                    ZmHash hash = new ZmHash();

                    // The fetched record writes its fields into the hash, and that hash becomes
                    // the response data.
                    rmodel.WriteData(hash);

                    JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, strError);
        }


        public void updateData()
        {
            StringBuilder strError = new StringBuilder();
            SysSetScript model = new SysSetScript();
            //此处数据包括了SNO和Code以及CodeResult
            if (ModelFromPostData(model,ref strError))
            {
                // These are the same Design/TableDesign checks that GenericScriptByModel applies
                // in edit mode.
                bool isScriptModelGen = model.ScriptType == SetScriptType.Model;
                bool isScriptModelDesignGen = isScriptModelGen && model.Category == ScriptCatagoryType.Design;
                bool isScriptModelTableDesignGen = isScriptModelGen && model.Category == ScriptCatagoryType.TableDesign;

                bool isDesignGen = isScriptModelDesignGen || isScriptModelTableDesignGen;

                // Design scripts are validated from ScriptSource, because their ScriptExtra is
                // about to be regenerated from it; all other scripts are validated from
                // ScriptExtra. Validation comes before generation and UpdateRecord, so invalid
                // source is never saved.
                if (Storage.ScriptValidator.ParserJs(isDesignGen?model.ScriptSource:model.ScriptExtra, model.Name, 1, NameSpaceConst.Default, strError)
                    //根据模型进行脚本生成
                    && GenericScriptByModel(model, true,  strError)
                    && BasicInstance<SetScriptService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), model, ref strError))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strError);

        }

        #endregion


    }
}
