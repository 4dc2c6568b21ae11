/*
 * Helpers for building page design models from data-column definitions, plus the AnchorTextModel
 * designer type. String keys flow through three steps: GetEditorTypeName chooses a key from a
 * column's data type, length and property type. CreateControl turns that key into a designer
 * instance. ResolveScriptKeyword turns the control's tag style text into a caption.
 * AddControlWithLabel and CreateNamedControl combine these into a labelled control inside a fit
 * cell, and BuildDataProcessAttr records a matching data-processing entry for the bound property.
 * The tree searches, ApplyShowType and ApplyDisabledType then inspect or adjust the models
 * produced.
 */
namespace App.Export
{

    using QuanoTec.Design;
    using QuanoTec.Sys.Model;
    using CodeGen.Pages;
    using Core;
    using Widgets;
    using DataAccess;
    using PageGeneration;
    using AndroidWriting;
    using App.Scripting;
    using Containers;
    using ResourceKeys = global::Core2.ResourceKeys;

    using HtmlAgilityPack;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Stateless static helpers shared by the export and page-generation code; nothing here keeps
    /// state between calls, so callers may use them in any order.
    /// </summary>
    internal class ModelHelper
    {
        /// <summary>
        /// Returns true as soon as getTest accepts one element. An empty list returns false without
        /// calling getTest.
        /// </summary>
        internal static bool AnyDesignModel(List<BaseDesignModel> bodyContents, Func<BaseDesignModel, bool> getTest)
        {
            var flag = false;
            // Walks from the last index down to zero, so getTest sees elements in reverse order
            // and stops at the first, counted from the end, that passes.
            for (var i = bodyContents.Count - 1; i >= 0; i--)
            {
                flag = getTest(bodyContents[i]);
                if (flag)
                {

                    break;

                }
            }

            return flag;
        }

        /// <summary>
        /// Same reverse scan and early stop as the BaseDesignModel overload, applied to plain
        /// BaseModel lists.
        /// </summary>
        internal static bool AnyDesignModel(List<BaseModel> bodyContents, Func<BaseModel, bool> getTest)
        {
            var flag = false;
            for (var i = bodyContents.Count - 1; i >= 0; i--)
            {
                flag = getTest(bodyContents[i]);
                if (flag)
                {

                    break;

                }
            }

            return flag;
        }

        /// <summary>
        /// Depth-first, pre-order search: the node itself is tested before any child, and the first
        /// child subtree that reports true ends the search.
        /// </summary>
        internal static bool FindInDesignTree(BaseDesignModel node, List<BaseDesignModel> parentNodes, Func<BaseDesignModel, List<BaseDesignModel>, bool> getTest)
        {
            // getTest receives the node together with the chain of ancestors above it; at the root
            // this is whatever the caller passed, which may be null.
            var flag = getTest(node, parentNodes);
            //子模型
            if (!flag)
            {
                // Only RowsModel and ContainerModel2 expose children here. Any other node type is
                // a leaf, and a null Children list is skipped.
                var cnodes = new List<BaseDesignModel>();
                if (node is RowsModel)
                {
                    cnodes = (node as RowsModel).Children;
                }
                else if (node is ContainerModel2)
                {
                    cnodes = (node as ContainerModel2).Children;
                }
                if (cnodes != null)
                {
                    if (cnodes.Count > 0)
                    {
                        foreach (var item in cnodes)
                        {
                            // A fresh ancestor list is built for every child, so a sibling's
                            // recursion never sees entries added for another branch. For root R
                            // with child C, C is tested with [R], and C's child with [R, C].
                            var pp = new List<BaseDesignModel>();
                            if (parentNodes != null)
                            {
                                if (parentNodes.Count > 0)
                                {
                                    pp.AddRange(parentNodes);
                                }
                            }
                            pp.Add(node);
                            // Recursion depth equals tree depth, so very deep trees consume stack
                            // proportionally.
                            var flag2 = FindInDesignTree(item, pp, getTest);
                            if (flag2)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 判断当前模型及子模型中是否存在，在getTest方法中的条件
        /// </summary>
        /// <param name="node">当前模型</param>
        /// <param name="parentNodes">父节点集合</param>
        /// <param name="getTest">判断方法</param>
        /// <returns>是否存在</returns>
        internal static bool FindInModelTree(BaseModel node, List<BaseModel> parentNodes, Func<BaseModel, List<BaseModel>, bool> getTest)
        {
            // Uses the same pre-order, early-exit pattern as FindInDesignTree, but over BaseModel
            // trees.
            var flag = getTest(node, parentNodes);
            //子模型
            if (!flag)
            {
                List<BaseModel> cnodes = new List<BaseModel>();
                // Only ChildContainerModel nodes are descended into; every other BaseModel is
                // treated as a leaf.
                if (node is ChildContainerModel)
                {
                    cnodes = (node as ChildContainerModel).Children;
                }
                if (cnodes != null)
                {
                    if (cnodes.Count > 0)
                    {
                        foreach (var item in cnodes)
                        {
                            // The parent chain is copied per child, as in FindInDesignTree, so
                            // each call's parentNodes lists exactly that node's ancestors, nearest
                            // last.
                            var pp = new List<BaseModel>();
                            if (parentNodes != null)
                            {
                                if (parentNodes.Count > 0)
                                {
                                    pp.AddRange(parentNodes);
                                }
                            }
                            pp.Add(node);
                            var flag2 = FindInModelTree(item, pp, getTest);
                            if (flag2)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return flag;
        }



        /// <summary>
        /// 获取与数据库对应的前端控件类型
        /// </summary>
        /// <param name="ct">数据类型</param>
        /// <param name="l">数据长度</param>
        /// <param name="pt">前端实体类型</param>
        /// <returns>前端控件类型</returns>
        internal static string GetEditorTypeName(DbCommonDataType ct, int l, EntityPropType pt)
        {

            // ResourceKeys.amio() is the fallback key returned when no later test matches.
            var dt = ResourceKeys.amio();
            // This property-type test runs first, so a NameValues, Reference or RefNameValues
            // column gets ResourceKeys.alho() whatever its length or data type; CreateControl
            // turns that key into a PickListDesigner.
            if (pt == EntityPropType.NameValues || pt == EntityPropType.Reference || pt == EntityPropType.RefNameValues)
            {
                dt = ResourceKeys.alho();
            }
            else if (pt == EntityPropType.NameValues)
            {
                dt = ResourceKeys.amit();
            }
            else if (l == 1 || l == 2)
            {
                // Length is checked before the data type, so a TEXT column of length 2 yields
                // ResourceKeys.amiw() (a DataViewDesigner in CreateControl) rather than
                // ResourceKeys.amix().
                dt = ResourceKeys.amiw();
            }
            else if (ct == DbCommonDataType.TEXT)
            {
                // TEXT maps to ResourceKeys.amix(), which CreateControl builds as a
                // TextareaDesigner.
                dt = ResourceKeys.amix();
            }
            else if (ct == DbCommonDataType.INT || ct == DbCommonDataType.NUMERIC || ct == DbCommonDataType.BIGINT || ct == DbCommonDataType.DECIMAL)
            {
                // All four numeric column types share ResourceKeys.amip(), which CreateControl
                // builds as a NumberInputDesigner.
                dt = ResourceKeys.amip();
            }
            else if (ct == DbCommonDataType.DATETIME)
            {
                // DATETIME and DATE get distinct keys, which CreateControl builds as
                // DateTimeDesigner and DateDesigner respectively.
                dt = ResourceKeys.amir();
            }
            else if (ct == DbCommonDataType.DATE)
            {
                dt = ResourceKeys.amiq();
            }

            // An unmatched column keeps ResourceKeys.amio(). CreateControl has no branch for that
            // key, so it becomes a TextInputDesigner, while ResolveScriptKeyword maps it to
            // caption ResourceKeys.azyz().
            return dt;
        }

        /// <summary>
        /// Maps each TagType value to its own resource key; one case per listed enum member.
        /// </summary>
        internal static string GetTagTypeName(TagType ct)
        {
            switch (ct)
            {
                case TagType.inputtext:
                    return ResourceKeys.avlm();
                case TagType.inputpassword:
                    return ResourceKeys.azxz();
                case TagType.inputnumber:
                    return ResourceKeys.azya();
                case TagType.ctrdatetime:
                    return ResourceKeys.azyb();
                case TagType.textarea:
                    return ResourceKeys.avyp();
                case TagType.ctrimage:
                    return ResourceKeys.amjc();
                case TagType.picklist:
                    return ResourceKeys.amjb();
                case TagType.ctrdate:
                    return ResourceKeys.azyc();
                case TagType.ctrfile:
                    return ResourceKeys.amjd();
                case TagType.ctrvideo:
                    return ResourceKeys.amje();
                case TagType.ctraudio:
                    return ResourceKeys.azyd();
                case TagType.checkbox:
                    return ResourceKeys.avyu();
                case TagType.checkboxlist:
                    return ResourceKeys.avyt();
                case TagType.radiolist:
                    return ResourceKeys.avys();
                case TagType.ctrlocation:
                    return ResourceKeys.arql();
                case TagType.slider:
                    return ResourceKeys.azye();
                case TagType.stepper:
                    return ResourceKeys.arzc();
                case TagType.vdata:
                    return ResourceKeys.amjf();
                case TagType.richeditor:
                    return ResourceKeys.amjh();
                // Every TagType value not listed above shares ResourceKeys.avzh().
                default:
                    return ResourceKeys.avzh();
            }
        }

        /// <summary>
        /// 根据控件类型返回控件标题
        /// </summary>
        /// <param name="ct">控件类型</param>
        /// <returns>控件标题</returns>
        internal static string ResolveScriptKeyword(string ct)
        {
            // Null or empty input returns ResourceKeys.ahpr() before Trim is reached, so Trim is
            // never called on null.
            if (string.IsNullOrEmpty(ct))
            {
                return ResourceKeys.ahpr();
            }
            // Surrounding whitespace is removed first, so the suffix test and the equality tests
            // below compare against the bare key.
            ct = ct.Trim();
            // When the key ends with ResourceKeys.axaz(), String.Replace substitutes every
            // occurrence of that text with ResourceKeys.ahpr(), after which the stripped key is
            // compared with the captions below.
            if (ct.EndsWith(ResourceKeys.axaz()))
            {
                ct = ct.Replace(ResourceKeys.axaz(), ResourceKeys.ahpr());
            }

            // Each test accepts one or two keys and returns one caption; the first matching test
            // wins. The key groups largely mirror CreateControl's branches, for example
            // ResourceKeys.amix() is a TextareaDesigner there and caption ResourceKeys.azyh()
            // here.
            if (ct == ResourceKeys.ahoz() || ct == ResourceKeys.amiy())
            {
                return ResourceKeys.azyg();
            }
            if (ct == ResourceKeys.amix())
            {
                return ResourceKeys.azyh();
            }
            if (ct == ResourceKeys.amiw())
            {
                return ResourceKeys.azyi();
            }
            if (ct == ResourceKeys.amit() || ct == ResourceKeys.akeh())
            {
                return ResourceKeys.azyj();
            }
            if (ct == ResourceKeys.akjf() || ct == ResourceKeys.amiu())
            {
                return ResourceKeys.azyk();
            }
            if (ct == ResourceKeys.amiv() || ct == ResourceKeys.avbz())
            {
                return ResourceKeys.azyl();
            }
            if (ct == ResourceKeys.avuq() || ct == ResourceKeys.avca())
            {
                return ResourceKeys.azym();
            }
            if (ct == ResourceKeys.alho() || ct == ResourceKeys.ampe())
            {
                return ResourceKeys.azyn();
            }
            if (ct == ResourceKeys.amis() || ct == ResourceKeys.akju())
            {
                return ResourceKeys.azyo();
            }
            if (ct == ResourceKeys.aiic() || ct == ResourceKeys.amip())
            {
                return ResourceKeys.azyp();
            }
            if (ct == ResourceKeys.avcb())
            {
                return ResourceKeys.azyq();
            }
            if (ct == ResourceKeys.arou())
            {
                return ResourceKeys.azyr();
            }
            if (ct == ResourceKeys.aryk())
            {
                return ResourceKeys.azys();
            }
            if (ct == ResourceKeys.avrr())
            {
                return ResourceKeys.azyt();
            }
            if (ct == ResourceKeys.arzb())
            {
                return ResourceKeys.azyu();
            }
            if (ct == ResourceKeys.ajyk() || ct == ResourceKeys.arqk())
            {
                return ResourceKeys.azyv();
            }
            if (ct == ResourceKeys.aizm() || ct == ResourceKeys.amir())
            {
                return ResourceKeys.azyw();
            }
            if (ct == ResourceKeys.avur() || ct == ResourceKeys.arre())
            {
                return ResourceKeys.azyx();
            }
            if (ct == ResourceKeys.aiib() || ct == ResourceKeys.amiq())
            {
                return ResourceKeys.azyy();
            }
            if (ct == ResourceKeys.azyf() || ct == ResourceKeys.avus() || ct == ResourceKeys.amio())
            {
                return ResourceKeys.azyz();
            }
            // Keys with no test here fall through to ResourceKeys.ahpr(), including several that
            // CreateControl does map to designers, such as ResourceKeys.arvj(),
            // ResourceKeys.arwu(), ResourceKeys.arrp() and ResourceKeys.alhq().
            return ResourceKeys.ahpr();

        }

        /// <summary>
        /// 根据控件类型返回控件对象
        /// </summary>
        /// <param name="ct">控件类型</param>
        /// <returns>控件对象</returns>
        internal static ControlDesignModel CreateControl(string ct)
        {
            // The else-if chain assigns crtModel exactly once, so the method never returns null
            // from its own logic; the first matching key decides the designer.
            ControlDesignModel crtModel = null;

            // Comparisons use string equality with no trimming, so a key carrying surrounding
            // spaces reaches the TextInputDesigner fallback.
            if (ct == ResourceKeys.ahoz() || ct == ResourceKeys.amiy())
            {
                crtModel = RichTextDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.amix())
            {
                crtModel = TextareaDesigner.Instance();
            }
            else if (ct == ResourceKeys.amiw())
            {
                crtModel = DataViewDesigner.GetDataDesigner();
            }
            else if (ct == ResourceKeys.amit() || ct == ResourceKeys.akeh())
            {
                crtModel = ImageUploadDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.arvj() || ct == ResourceKeys.avut())
            {
                // This branch and several after it are keys that ResolveScriptKeyword has no
                // caption for, so such controls receive ResourceKeys.ahpr() as caption in
                // AddControlWithLabel.
                crtModel = SignatureDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.akjf() || ct == ResourceKeys.amiu())
            {
                crtModel = FileUploadDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.amiv() || ct == ResourceKeys.avbz())
            {
                crtModel = VideoUploadDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.avuq() || ct == ResourceKeys.avca())
            {
                crtModel = AudioUploadDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.alho() || ct == ResourceKeys.ampe() || ct == ResourceKeys.alhq() || ct == ResourceKeys.alhp())
            {
                crtModel = PickListDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.avcb())
            {
                crtModel = CheckBoxDesigner.GetInstance();
            }
            else if (ct == ResourceKeys.arre())
            {
                crtModel = TimeDesigner.GetInstance();
            }
            else if (ct == ResourceKeys.arou())
            {
                crtModel = CheckBoxListDesigner.GetInstance();
            }
            else if (ct == ResourceKeys.aryk())
            {
                crtModel = RadioListDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.avrr())
            {
                crtModel = SliderDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.arzb())
            {
                crtModel = StepperDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.ajyk() || ct == ResourceKeys.arqk())
            {
                crtModel = LocationDesigner.GetInstance();
            }
            else if (ct == ResourceKeys.arwu() || ct == ResourceKeys.azza())
            {
                crtModel = MarkdownEditorDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.arrp() || ct == ResourceKeys.axkl())
            {
                crtModel = TextButtonDesigner.GetInstance();
            }
            else if (ct == ResourceKeys.akju() || ct == ResourceKeys.amis())
            {
                crtModel = PasswordInputDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.amip() || ct == ResourceKeys.aiic())
            {
                crtModel = NumberInputDesigner.GetDesigner();
            }
            else if (ct == ResourceKeys.aizm() || ct == ResourceKeys.amir())
            {
                crtModel = DateTimeDesigner.GetInstance();
            }
            else if (ct == ResourceKeys.aiib() || ct == ResourceKeys.amiq())
            {
                crtModel = DateDesigner.GetInstance();
            }
            else
            {
                // Unknown keys, null, and the default editor key ResourceKeys.amio() all end here.
                crtModel = TextInputDesigner.GetDesigner();
            }
            return crtModel;
        }

        /// <summary>
        /// 创建dataProcessAttr模型，然后添加到数据列模型的数据处理集合中
        /// dataProcessAttr是用于数据处理操作的模型
        /// </summary>
        /// <param name="od">前端模型对象</param>
        /// <param name="binding">绑定对象</param>
        /// <param name="dl">数据列集合</param>
        /// <param name="dc">系统模型定义数据列模型</param>
        internal static dataProcessAttr BuildDataProcessAttr(BaseDesignModel od, BindingEntry binding, datalistAttr dl, SysSetColumn dc)
        {
            // Copies the column definition into scalar arguments so BuildDataProcessAttrCore can
            // also be called from code that has no SysSetColumn.
            var keyType = dc.KeyType;
            // A field counts as required only when SupportNullCode is exactly 0; any other code,
            // including negative values, means nullable.
            var notNull = dc.SupportNullCode == 0;
            // PropType and DataType travel on as their enum names via ToString, not as numbers.
            var pp = dc.PropType.ToString();
            var dp = dc.DataType.ToString();
            var length = dc.Length;
            var precision = dc.Precision;
            var scale = dc.Scale;
            var alias = dc.Alias;
            var refNo = dc.RefSno;
            // Like the core method, this appends the new entry to dl.ProcessActions as well as
            // returning it.
            return BuildDataProcessAttrCore(od, binding, dl, keyType, notNull, pp, dp, length, precision, scale, alias, refNo);
        }

        /// <summary>
        /// 创建dataProcessAttr模型，然后添加到数据列模型的数据处理集合中
        /// dataProcessAttr是用于数据处理操作的模型
        /// </summary>
        /// <param name="od">前端模型对象</param>
        /// <param name="binding">绑定对象</param>
        /// <param name="dl">数据列集合</param>
        /// <param name="keyType">key类型</param>
        /// <param name="notNull">是否必须字段</param>
        /// <param name="pp">实体类型</param>
        /// <param name="dp">数据类型</param>
        /// <param name="length">长度</param>
        /// <param name="precision">精度</param>
        /// <param name="scale">小数位数</param>
        /// <param name="alias">别名</param>
        /// <param name="refNo">引用编号</param>
        internal static dataProcessAttr BuildDataProcessAttrCore(BaseDesignModel od, BindingEntry binding, datalistAttr dl, int keyType, bool notNull, string pp, string dp, int length, int precision, int scale, string alias, string refNo)
        {
            // The binding path is read before the binding is changed; it becomes pathValue and the
            // base for both generated function names.
            var propValue = binding.GetPath();
            // The binding is switched to TwoWay in place, so the caller's BindingEntry is changed
            // as a side effect of building the attribute.
            binding.Mode = DatasBindingMode.TwoWay;


            // Style name = path with ResourceKeys.aige() replaced by ResourceKeys.ajsf(), then
            // ResourceKeys.awzr() appended. It must be set before the initializer below, because
            // funName reads it back with GetStyleName.
            binding.SetStyleName(propValue.Replace(ResourceKeys.aige(), ResourceKeys.ajsf()) + ResourceKeys.awzr());


            var dataProcesses = dl.ProcessActions;

            var ctype = od.GetTagName();

            // Script, type and check fields start at fixed defaults; only the column metadata, the
            // path-derived names and the control's tag name vary per call.
            var dataProcess = new dataProcessAttr
            {
                type = ResourceKeys.ahvf(),
                funName = binding.GetStyleName(),
                pathValue = propValue,
                ctrType = ctype,
                beforeGetDataScript = ResourceKeys.ahpr(),
                getDataType = ResourceKeys.ahvf(),
                getDataScript = ResourceKeys.ahpr(),
                afterGetDataScript = ResourceKeys.ahpr(),
                checkValueType = ResourceKeys.almp(),
                checkValueFunName = propValue.Replace(ResourceKeys.aige(), ResourceKeys.ajsf()) + ResourceKeys.axgc(),
                checkValueList = new List<checkSingleAttr>(),
                checkValueScript = ResourceKeys.ahpr(),
                beforeSetDataScript = ResourceKeys.ahpr(),
                setDataType = ResourceKeys.ahvf(),
                setDataScript = ResourceKeys.ahpr(),
                afterSetDataScript = ResourceKeys.ahpr(),
                defaultValueType = ResourceKeys.ahvf(),
                defaultValueScript = ResourceKeys.ahpr(),
                loadScriptType = ResourceKeys.ahvf(),
                loadScript = ResourceKeys.ahpr(),
                saveScriptType = ResourceKeys.ahvf(),
                saveScript = ResourceKeys.ahpr(),
                listScriptType = ResourceKeys.ahvf(),
                listScript = ResourceKeys.ahpr(),
                keyType = keyType,
                notNull = notNull,
                propType = pp,
                dataType = dp,
                Length = length,
                Precision = precision,
                Scale = scale,
                alias = alias,
                refNo = refNo
            };
            // Each call appends a new entry without checking for an existing one for the same
            // path, so calling twice for one binding leaves two entries in dl.ProcessActions.
            dataProcesses.Add(dataProcess);
            return dataProcess;

        }

        /// <summary>
        /// 根据标记类型，控件类型返回控件模型对象
        /// </summary>
        /// <param name="ind">indicator对象，它指示了模型属性编号</param>
        /// <param name="dt">控件类型</param>
        /// <param name="tag">标记类型</param>
        /// <param name="propName">属性名称</param>
        /// <param name="getIndicatorIndex">缩进值获取方法</param>
        /// <returns></returns>
        internal static ControlDesignModel CreateNamedControl(string ind, string dt, string tag, string propName, Func<int> getIndicatorIndex)
        {
            //根据渲染类型得到一个基础的标签
            var baseCrt = CreateControl(dt);
            // getIndicatorIndex is invoked once per control here, so the caller's callback
            // determines the Order value.
            baseCrt.Order = getIndicatorIndex.Invoke();
            // Only pick lists receive the tag argument; for every other designer tag is ignored.
            if (baseCrt is PickListDesigner)
            {
                //下拉选择框
                (baseCrt as PickListDesigner).DictionaryValue = tag;
            }
            // The binding value comes from NameHelpers.ComposeBinding on ind and propName and is
            // attached under ResourceKeys.aqbo() with single quotes.
            var tagValue = NameHelpers.ComposeBinding(ind, propName);
            baseCrt.AddBinding(ResourceKeys.aqbo(), tagValue, AttributeValueQuote.SingleQuote);
            return baseCrt;
        }

        /// <summary>
        /// 根据标记类型，控件类型创建控件模型对象，并与标签一起添加到容器中
        /// </summary>
        /// <param name="panel">标签容器模型对象</param>
        /// <param name="ind">indicator对象，它指示了模型属性编号</param>
        /// <param name="layout">布局模型对象</param>
        /// <param name="alias">别名</param>
        /// <param name="dt">控件类型</param>
        /// <param name="tag">标记类型</param>
        /// <param name="propName">属性名称</param>
        /// <param name="hasDescription">是否有描述列</param>
        /// <param name="getIndicatorIndex">获取缩进的方法</param>
        /// <returns></returns>
        internal static ControlDesignModel AddControlWithLabel(FitCellDesignModel panel, string ind, FitLayoutDesignModel layout, string alias, string dt, string tag, string propName, bool hasDescription, Func<int> getIndicatorIndex)
        {
            // getIndicatorIndex runs three times per call: panel, label, then the control inside
            // CreateNamedControl. A callback that returns 5, 6 and 7 gives them those orders in
            // that sequence.
            panel.Order = getIndicatorIndex.Invoke();
            //创建标签
            var label = LabelDesignModel.GetInstance();
            label.Order = getIndicatorIndex.Invoke();
            var empty = ResourceKeys.ahpr();
            // With a description column, the label's show script becomes ResourceKeys.ahxn()
            // instead of ResourceKeys.ahpr().
            if (hasDescription)
            {
                empty = ResourceKeys.ahxn();
            }
            label.show.LoadScript(empty);
            label.Caption = ResourceKeys.ahpn();
            //创建控件
            var ultraControl = CreateNamedControl(ind, dt, tag, propName, getIndicatorIndex);
            // Ref = ResourceKeys.ajwg() + ind + propName. It is set before the label is linked,
            // because label.Label copies it below.
            ultraControl.Ref = ResourceKeys.ajwg() + ind + propName;
            // The caption is derived from the created control's TagStyleText, not from dt
            // directly, so it follows whatever tag style the designer reports.
            ultraControl.Caption = ResolveScriptKeyword(ultraControl.TagStyleText);
            // A DataViewDesigner also gets the panel binding script ResourceKeys.ahvp(), and text
            // areas and rich text get a panel title. Other controls leave the panel unchanged.
            if (ultraControl is DataViewDesigner)
            {
                panel.Binding.LoadScript(ResourceKeys.ahvp());
            }
            else if (ultraControl is TextareaDesigner || ultraControl is RichTextDesigner)
            {
                panel.CellTitle = ResourceKeys.ahvj();
            }
            label.Label = ultraControl.Ref;
            // The label's Mode holds the alias; UpdateLabelText later locates labels by this
            // value.
            label.Mode = alias;
            //添加标签和控件模型
            panel.Children.Add(label);
            panel.Children.Add(ultraControl);
            // Label is added before control, so the cell's children render in that order; the
            // panel itself is appended to the layout on every call.
            layout.Children.Add(panel);
            return ultraControl;
        }

        /// <summary>
        /// 设置附带选项的模型信息
        /// </summary>
        /// <param name="viewContent">视图模型</param>
        /// <param name="optionName">选项字段实体属性名称</param>
        /// <param name="optionRefer">选项参照表名称</param>
        /// <param name="hasOptions">是否有选项值</param>
        /// <param name="isSearch">是否混合搜索</param>
        /// <param name="propsLen">选项字段长度</param>
        internal static void UpdateLabelText(ContainerModel2 viewContent, string optionName, string optionRefer, bool hasOptions, bool isSearch, int propsLen)
        {
            // Only direct children of viewContent are examined; labels nested in inner containers
            // are not reached.
            foreach (var item in viewContent.Children)
            {
                if (item is LabelDesignModel)
                {
                    //标签模型
                    var label = (item as LabelDesignModel);
                    // Every matching label is rewritten, not just the first, and after the rewrite
                    // its Mode no longer equals optionName, so a second call with the same
                    // arguments finds nothing.
                    if (label.Mode == optionName)
                    {
                        //进行真实的设置
                        label.Mode = optionRefer;
                        if (isSearch)
                        {
                            //如果有选项值的名称，并且是搜索类型
                            label.show.LoadScript(propsLen == 0 ? ResourceKeys.ahxn() : ResourceKeys.ahpr());
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 计算标准选项的默认值
        /// </summary>
        /// <param name="dt">字段类型</param>
        /// <returns></returns>
        internal static DefaultYesNo GetDefaultYesNo(string dt)
        {
            // The listed editor keys default to No; any other value, including null or an unknown
            // key, defaults to Yes.
            if (dt == ResourceKeys.amix() ||
                dt == ResourceKeys.amiw() ||
                dt == ResourceKeys.amiy() ||
                dt == ResourceKeys.amiu() ||
                dt == ResourceKeys.amit() ||
                dt == ResourceKeys.amiv() ||
                dt == ResourceKeys.avuq())
            {
                //不是必须选择
                return DefaultYesNo.No;
            }
            //必须选择
            return DefaultYesNo.Yes;
        }

        /// <summary>
        /// 根据显示类型，设置模型绑定属性，用于视图中标签是否显示
        /// </summary>
        /// <param name="dom">基本模型对象</param>
        /// <param name="propName">属性名称</param>
        /// <param name="isShow">显示类型</param>
        internal static void ApplyShowType(BaseDesignModel dom, string propName, FieldShowType isShow)
        {
            //默认的视图可显示条件
            var visibleType = ResourceKeys.ahpr();
            // dynamic decides between the three-argument SetBindingValue and a plain LoadScript.
            // Only the no case clears it.
            var dynamic = true;
            //默认的条件是程序中写上的
            var customControls = ResourceKeys.ahpr();
            var isAdv = true;
            // Only the no case writes a plain binding through LoadScript; every other case goes through
            // the three-argument form. The notdetail, notcreate and notedit cases pass isAdv as
            // false, and the rest pass true.
            switch (isShow)
            {
                // The no case writes ResourceKeys.ahvp(), the same script AddControlWithLabel
                // loads for data-view panels.
                case FieldShowType.no:
                    visibleType = ResourceKeys.ahvp();
                    dynamic = false;
                    break;
                case FieldShowType.create:
                    visibleType = ResourceKeys.azzb();
                    customControls = ResourceKeys.awsx();
                    break;
                case FieldShowType.edit:
                    visibleType = ResourceKeys.azzc();
                    customControls = ResourceKeys.azzd();
                    break;
                case FieldShowType.detail:
                    visibleType = ResourceKeys.azze();
                    customControls = ResourceKeys.aufu();
                    break;
                case FieldShowType.notdetail:
                    visibleType = ResourceKeys.azzf();
                    customControls = ResourceKeys.aufu();
                    isAdv = false;
                    break;
                case FieldShowType.notcreate:
                    visibleType = ResourceKeys.azzg();
                    customControls = ResourceKeys.awsx();
                    isAdv = false;
                    break;
                case FieldShowType.notedit:
                    visibleType = ResourceKeys.azzh();
                    customControls = ResourceKeys.azzd();
                    isAdv = false;
                    break;

                // dyn builds the condition from ResourceKeys.aiyi() plus the property name, and
                // passes the bare property name as the second binding argument.
                case FieldShowType.dyn:
                    visibleType = ResourceKeys.aiyi() + propName;
                    customControls = propName;
                    break;
                default:
                    break;
            }

            // A value matching no case keeps visibleType at ResourceKeys.ahpr(), and the binding
            // is written only if that value is non-empty.
            if (!string.IsNullOrEmpty(visibleType))
            {
                if (dynamic)
                {
                    dom.Binding.SetBindingValue(visibleType, customControls, isAdv);
                }
                else
                {
                    dom.Binding.LoadScript(visibleType);

                }
            }
        }

        /// <summary>
        /// 根据禁用类型，设置模型绑定属性，用于视图中控件是否禁用
        /// </summary>
        /// <param name="h5Ctr">基本模型对象</param>
        /// <param name="propName">属性名称</param>
        /// <param name="isShow">禁用类型</param>
        internal static void ApplyDisabledType(ControlDesignModel h5Ctr, string propName, FieldDisabledType isShow)
        {
            //默认的视图禁用条件、表达式条件
            var disabledType = ResourceKeys.awhe();
            // disabledType (ResourceKeys.awhe()) is the base of every condition except the yes
            // case, and is always passed as the second expression.
            var customControls = ResourceKeys.ahpr();
            var hasExpression = false;
            //附加自定义属性的表达式值
            var addCustomValue = true;
            //重写自定义属性值
            var flag = false;
            // addReExpression names the view mode compared against: the create, edit and detail
            // cases reuse the keys ApplyShowType uses for the same modes, and dyn uses the
            // property name.
            var addReExpression = ResourceKeys.ahpr();
            var flag2 = false;
            var customControls2 = ResourceKeys.ahpr();
            // not is cleared only for notcreate, notedit and notdetail; addCustomValue stays true
            // in every case.
            var not = true;
            // flag2 selects the six-argument overload, used for create, edit, notcreate, notedit,
            // notdetail and dyn. The no and detail cases use the three-argument form. The yes case
            // and any unlisted value write customControls directly through LoadScript.
            switch (isShow)
            {
                // no and detail share one branch and produce identical bindings.
                case FieldDisabledType.no:
                case FieldDisabledType.detail:
                    customControls = ResourceKeys.aiyi() + disabledType;
                    hasExpression = true;
                    customControls2 = disabledType;
                    break;
                case FieldDisabledType.create:
                    customControls = ResourceKeys.aiyi() + disabledType + ResourceKeys.azzi();
                    customControls2 = disabledType;
                    flag = true;
                    addReExpression = ResourceKeys.awsx();
                    flag2 = true;
                    break;
                case FieldDisabledType.yes:
                    customControls = ResourceKeys.ahxn();
                    break;
                case FieldDisabledType.edit:
                    customControls = ResourceKeys.aiyi() + disabledType + ResourceKeys.azzj();
                    customControls2 = disabledType;
                    flag = true;
                    addReExpression = ResourceKeys.azzd();
                    flag2 = true;
                    break;
                case FieldDisabledType.notcreate:
                    customControls = ResourceKeys.aiyi() + disabledType + ResourceKeys.azzk();
                    customControls2 = disabledType;
                    flag = true;
                    // For notcreate, notedit and notdetail, not is false and flag2 true, so the
                    // six-argument overload receives not=false, the only difference from the
                    // positive create, edit and detail forms apart from the suffix key.
                    not = false;
                    addReExpression = ResourceKeys.awsx();
                    flag2 = true;
                    break;
                case FieldDisabledType.notedit:
                    customControls = ResourceKeys.aiyi() + disabledType + ResourceKeys.azzl();
                    customControls2 = disabledType;
                    flag = true;
                    not = false;
                    addReExpression = ResourceKeys.azzd();
                    flag2 = true;
                    break;
                case FieldDisabledType.notdetail:
                    customControls = ResourceKeys.aiyi() + disabledType + ResourceKeys.azzm();
                    customControls2 = disabledType;
                    flag = true;
                    addReExpression = ResourceKeys.aufu();
                    not = false;
                    flag2 = true;
                    break;
                case FieldDisabledType.dyn:
                    // dyn appends ResourceKeys.ahwh() and the property name to the shared prefix,
                    // and also passes the property name as addReExpression.
                    customControls = ResourceKeys.aiyi() + disabledType + ResourceKeys.ahwh() + propName;
                    customControls2 = disabledType;
                    flag = true;
                    addReExpression = propName;
                    flag2 = true;
                    break;
                default:
                    break;
            }
            // Every branch writes to the control's VisibleBinding, not to its Binding, and exactly
            // one of the three writes happens per call.
            if (flag2)
            {

                h5Ctr.VisibleBinding.SetTwoBindings(customControls, flag, customControls2, addCustomValue, addReExpression, not);

            }
            else if (hasExpression)
            {

                h5Ctr.VisibleBinding.SetBindingValue(customControls, customControls2, addCustomValue);

            }
            else
            {

                h5Ctr.VisibleBinding.LoadScript(customControls);

            }
        }

    }
}

namespace CodeGen.Pages
{

    using QuanoTec.Design;
    using Core;
    using App.Codegen;
    using ResourceKeys = global::Core2.ResourceKeys;

    using HtmlAgilityPack;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Designer model for an anchor text element: it stores a maximum length, text content and a
    /// LabelAttr link. It renders the text before its base output and the link after it.
    /// </summary>
    internal class AnchorTextModel : BaseDesignModel
    {
        /// <summary>
        /// 模型标识
        /// </summary>
        internal const int ControlTypeId = 293;
        /// <summary>
        /// 模型引用对象名称
        /// </summary>
        internal const string DesignerKey = "alinkDesigner";
        /// <summary>
        /// 模型标题
        /// </summary>
        internal const string AnchorTextCaption = "锚文本";


        /// <summary>
        /// json序列化时，调用的方法
        /// </summary>
        /// <param name="jo">json对象</param>
        /// <param name="ss">序列化会话</param>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper ss)
        {
            base.SaveBindingsJson(jo, ss);
            // Each value is saved under a fixed key, and LoadBindingsJson reads the same keys, so
            // renaming one side alone breaks round-tripping.
            JsonHelper2.AddInt(ss, MaxLength, jo, ResourceKeys.akes());
            
            // The base fields are written first, then MaxLength, TextContent and LinkAttribute;
            // AddAttrAlways stores the link attribute even when it has default content.
            JsonHelper2.AddString(ss, TextContent, jo, ResourceKeys.bepl());
            //它是一个特殊类型。
            JsonHelper2.AddAttrAlways(ss, LinkAttribute, jo, ResourceKeys.ajww());
        }

        /// <summary>
        /// json反序列化时，调用的方法
        /// </summary>
        /// <param name="jo">json对象</param>
        /// <param name="ss">序列化会话</param>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper ss)
        {
            // Mirrors SaveBindingsJson key for key, so each value written there is restored here.
            base.LoadBindingsJson(jo, ss);
            MaxLength = JsonHelper2.GetInt(ss, jo, ResourceKeys.akes());
            
            TextContent = JsonHelper2.GetString(ss, jo, ResourceKeys.bepl());
            // LinkAttribute is replaced by whatever GetAttr returns, overwriting the instance
            // created by the field initializer.
            LinkAttribute = JsonHelper2.GetAttr<LabelAttr>(ss, jo, ResourceKeys.ajww());
        }

        /// <summary>
        /// 当前实例使用的视图类型标识
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTagName()
        {
            // GetTagName supplies ctrType in BuildDataProcessAttrCore, so this key becomes the
            // control type recorded for an anchor text binding.
            return ResourceKeys.ajxt();
        }



        /// <summary>
        /// 获取当前实例的样式类集合
        /// </summary>
        /// <returns>样式类集合</returns>
        [System.Runtime.CompilerServices.SpecialName]
        internal override List<string> GetClassList()
        {
            // Inherited classes come first, then one class made from ResourceKeys.bjta() followed
            // by Order, e.g. Order 3 gives ResourceKeys.bjta() + "3".
            var classList = new List<string>();
            classList.AddRange(base.GetClassList());
            // Because the class name includes Order, two anchors with the same Order share a
            // class, and changing Order changes the emitted class.
            var className = ResourceKeys.bjta() + Order.ToString();
            classList.Add(className);
            return classList;
        }


        /// <summary>
        /// 渲染之后输出链接属性
        /// </summary>
        /// <param name="jw">页面输出对象</param>
        internal override void OnRenderAfter(HtmlPageWriter jw)
        {
            // The link label is emitted before the base after-render output.
            jw.RenderLabel(LinkAttribute);
            base.OnRenderAfter(jw);
        }

        /// <summary>
        /// 渲染之前输出锚文本的内容
        /// </summary>
        /// <param name="jw">页面输出对象</param>
        internal override void OnRenderBefore(HtmlPageWriter jw)
        {
            // Writes TextContent straight to the current writer and does not call the base
            // OnRenderBefore.
            jw.CurrentWriter().WriteString(TextContent);
        }


        /// <summary>
        /// 获取当前模型的实例
        /// </summary>
        /// <returns>
        /// 当前模型实例
        /// </returns>
        internal static AnchorTextModel GetCurrent()
        {

            // Creation goes through the model registry under ResourceKeys.babf(). The as cast
            // yields null if the registry returns something other than an AnchorTextModel.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.babf()) as AnchorTextModel;

        }

        /// <summary>
        /// 锚文本的最大长度
        /// </summary>
        internal int MaxLength = 50;

        /// <summary>
        /// 锚文本的内容
        /// </summary>
        internal string TextContent = ResourceKeys.ahpr();


        /// <summary>
        /// Starts as a new LabelAttr so rendering and saving have an object before any JSON is
        /// loaded.
        /// </summary>
        internal LabelAttr LinkAttribute = new LabelAttr();

    }
}
