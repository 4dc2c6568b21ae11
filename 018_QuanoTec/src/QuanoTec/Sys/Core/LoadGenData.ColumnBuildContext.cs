/*
 * Turns one designer JSON object into a design model for the column being built, choosing one of
 * three designer kinds by designerType. Input and text designers record their name in the owner's
 * list, mark HasColumn and load bindings while keeping the model's template text. They then
 * resolve the bound column from the binding path and set HasField when it is the context's own
 * Column. A third kind sets LayoutModel, and the return value tells whether a model was added to
 * modelList.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using QuanoTec.Sys.Model;
using QuanoTec.Design;
using Core;
using CodeGen.Pages;
using AndroidWriting;
using App.Export;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Core
{

    /// <summary>
    /// 加载生成数据
    /// </summary>
    public partial class LoadGenData
    {
        private sealed partial class ColumnBuildContext
        {
            #region 处理设计模型

            /// <summary>
            /// 处理设计模型
            /// </summary>
            /// <param name="designerType"></param>
            /// <param name="obj"></param>
            /// <param name="modelList"></param>
            /// <returns></returns>
            internal bool LoadModel(string designerType, JObject obj, List<BaseDesignModel> modelList)
            {
                if (designerType == ResourceKeys.avlw())
                {
                    // The name is recorded and HasColumn is set before the model is created or
                    // validated, so both stay changed even when a later check throws or returns
                    // false.
                    string designerName = JsonHelper2.GetString(Source, obj, ResourceKeys.avpz());

                    if (!Owner.inputDesignerList.Contains(designerName))
                    {
                        Owner.inputDesignerList.Add(designerName);
                    }

                    HasColumn = true;

                    BaseDesignModel model = Owner.CreateDesignerForTag(designerName);

                    if (model == null)
                    {
                        throw new Exception(ResourceKeys.bjky());
                    }
                    // TagStyleText and outputText are saved and restored around LoadBindingsJson,
                    // so loading the JSON cannot replace them.
                    string tagStyleText = model.TagStyleText;
                    string outputText = model.outputText;
                    model.LoadBindingsJson(obj, Source);
                    model.outputText = outputText;
                    model.TagStyleText = tagStyleText;

                    // Label models take their mode from the JSON and drop all bindings, so they
                    // skip the column lookup and the field check.
                    if (model is LabelDesignModel)
                    {
                        ((LabelDesignModel)model).Mode = JsonHelper2.GetString(Source, obj, ResourceKeys.bjkz());
                        model.bindings.Clear();
                    }
                    else
                    {
                        BindingEntry inputColInfo = model.bindings[ResourceKeys.aqbo()];
                        string inputColInfoStr = inputColInfo.GetPath();
                        // When the path contains bjla, it is replaced by bjlb and written back to
                        // the binding before splitting.
                        if (inputColInfoStr.Contains(ResourceKeys.bjla()))
                        {
                            inputColInfoStr = inputColInfoStr.Replace(ResourceKeys.bjla(), ResourceKeys.bjlb());
                            inputColInfo.SetPath(inputColInfoStr);
                        }
                        // The path must split on underscores into exactly three parts, the third
                        // being the column name: a_b_Price gives Price, while a_b or a_b_c_d
                        // throws.
                        string[] columnInfo = inputColInfoStr.Split('_');
                        if (columnInfo.Length != 3)
                        {
                            throw new Exception(ResourceKeys.bjlc());
                        }
                        string columnName = columnInfo[2];

                        SysSetColumn column = SysSetColumn.FindColumnByName(Columns, columnName);
                        if (column == null)
                        {
                            // An unknown column returns false here without adding the model; the
                            // text branch throws instead.
                            return false;
                        }

                        if (Column.SerialNo == column.SerialNo)
                        {
                            HasField = true;
                        }

                        // The column must also appear among Fields by serial number, or an
                        // exception is thrown.
                        if (SysSetFormField.FindColumnBySno(Fields, column.SerialNo) == null)
                        {
                            throw new Exception(ResourceKeys.bjld());
                        }

                        ModelHelper.BuildDataProcessAttr(model, inputColInfo, ListAttribute, column);
                    }

                    modelList.Add(model);
                    return true;
                }
                if (designerType == ResourceKeys.azzn())
                {
                    string designerName = JsonHelper2.GetString(Source, obj, ResourceKeys.avpz());

                    if (!Owner.textareaDesignerList.Contains(designerName))
                    {
                        Owner.textareaDesignerList.Add(designerName);
                    }

                    HasColumn = true;

                    // Follows the input branch without label handling, path substitution or the
                    // Fields check.
                    BaseDesignModel model = Owner.CreateTextDesigner(designerName);
                    string tagStyleText = model.TagStyleText;
                    string outputText = model.outputText;
                    model.LoadBindingsJson(obj, Source);
                    model.outputText = outputText;
                    model.TagStyleText = tagStyleText;
                    BindingEntry inputColInfo = model.bindings[ResourceKeys.aqbo()];
                    string[] columnInfo = inputColInfo.GetPath().Split('_');
                    if (columnInfo.Length != 3)
                    {
                        throw new Exception(ResourceKeys.bjlc());
                    }

                    string columnName = columnInfo[2];
                    SysSetColumn column = SysSetColumn.FindColumnByName(Columns, columnName);

                    if (column == null)
                    {
                        throw new Exception(ResourceKeys.bjle());
                    }
                    if (Column.SerialNo == column.SerialNo)
                    {
                        HasField = true;
                    }
                    ModelHelper.BuildDataProcessAttr(model, inputColInfo, ListAttribute, column);

                    modelList.Add(model);
                    return true;
                }
                if (designerType == ResourceKeys.babl())
                {
                    BaseDesignModel model = ModelRegistry2.CreateModel(designerType);
                    model.LoadBindingsJson(obj, Source);
                    modelList.Add(model);
                    // The as cast yields null when the created model is not a
                    // FitLayoutDesignModel, and each call replaces the previous LayoutModel.
                    LayoutModel = model as FitLayoutDesignModel;
                    return true;
                }
                // Any other designer type is left unhandled and nothing is added to modelList.
                return false;
            }

            #endregion
        }
    }

}
