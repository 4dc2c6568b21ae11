/*
 * Generates a settings-style info table, its input form and the form's layout, scripts and data
 * flows from a GenerateModel. BuildPage creates the table and form and records them on the model,
 * then CreateDesign adds the columns in a fixed order. That order fills the config store with
 * default values, lays out the cells, and stores the paths of the type, value, script and return
 * fields in TypeKey, ValueKey, ParentKey and ReturnKey. AddKindField then runs once per field kind
 * and adds to the class definition, the layout, a save-check flow and a load flow. These flows are
 * created empty and only turned into script text at the end of CreateDesign. RegisterInitDefaults
 * writes the same kind of defaults as plain SQL values, for use outside the builder.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ActionModels;
using AndroidWriting;
using App.Export;
using CodeGen.Pages;
using Containers;
using Core;
using Core2;
using HtmlAgilityPack;
using Models;
using Nodes;
using PageGeneration;
using Utilities;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Util.Com;

namespace CodeGeneration
{
    /// <summary>
    /// 基础表
    /// </summary>
    internal class FormPageBuilder : SysSetupBuilder
    {
        /// <summary>
        /// HTML opening for a user agreement. The paragraph it opens is closed only by
        /// UserAgreementBody, so the two are concatenated, with the software's name placed between
        /// them.
        /// </summary>
        internal const string WelcomeHeading = "<p>欢迎使用";
        /// <summary>
        /// Rest of the user-agreement HTML, from the end of the first paragraph through all
        /// numbered sections.
        /// </summary>
        internal const string UserAgreementBody = "（以下简称“本软件”或“服务”）。在您注册、登录或使用本软件之前，请仔细阅读本用户协议（以下简称“协议”）。本协议是您与我们之间具有法律约束力的协议，规定了您使用本软件的权利和义务。</p><h2>1. 接受协议</h2><p>1.1 通过注册、登录或使用本软件，即表示您已阅读、理解并同意接受本协议的所有条款和条件。如果您不同意本协议的任何条款，请立即停止使用本软件。</p><p>1.2 我们保留随时修改本协议的权利。修改后的协议将在本软件或相关平台上公布，并在公布后生效。您继续使用本软件即视为您接受修改后的协议。</p><h2>2. 服务内容</h2><p>2.1 本软件旨在帮助用户管理相关信息、流程和营销活动等。</p><p>2.2 我们有权根据业务需要调整、升级或终止部分或全部服务功能，且无需事先通知用户。</p><h2>3. 用户注册与账户</h2><p>3.1 您需要注册一个账户以使用本软件。注册时，您必须提供真实、准确、完整的个人信息，并及时更新。</p><p>3.2 您应对您的账户和密码的安全性负责，并对其下的所有操作承担法律责任。如发现账户被盗用或未经授权的使用，请立即通知我们。</p><p>3.3 您不得将账户转让、出售或出借给他人使用。</p><h2>4. 用户义务</h2><p>4.1 您承诺遵守所有适用的法律法规，并不得利用本软件从事任何非法活动。</p><p>4.2 您不得通过本软件上传、发布或传播任何含有以下内容的信息：</p><ul><li>违反法律法规或社会公德的内容；</li><li>侵犯他人知识产权、隐私权或其他合法权益的内容；</li><li>病毒、恶意代码或其他可能破坏软件功能的内容。</li></ul><p>4.3 您不得对本软件进行反向工程、解密、修改或创建衍生作品。</p><h2>5. 数据隐私与安全</h2><p>5.1 我们将按照《隐私政策》的规定收集、使用和保护您的个人信息。请仔细阅读我们的隐私政策以了解详细信息。</p><p>5.2 您理解并同意，我们可能会出于服务改进、数据分析等目的，收集和使用您的匿名化数据。</p><p>5.3 我们将采取合理的技术和管理措施保护您的数据安全，但无法保证绝对的安全。您应自行承担因数据泄露、丢失等风险。</p><h2>6. 知识产权</h2><p>6.1 本软件及其所有内容（包括但不限于文字、图形、图标、软件代码等）的知识产权归我们所有。</p><p>6.2 您仅可根据本协议的授权使用本软件，不得以任何形式侵犯我们的知识产权。</p><h2>7. 服务变更与终止</h2><p>7.1 我们有权根据业务需要暂停、终止或调整部分或全部服务，且无需事先通知用户。</p><p>7.2 如您违反本协议，我们有权立即终止您的账户和服务，且不承担任何责任。</p><h2>8. 免责声明</h2><p>8.1 本软件按“现状”提供，我们不提供任何形式的明示或暗示的保证，包括但不限于适销性、适用性或非侵权性。</p><p>8.2 对于因使用或无法使用本软件导致的任何直接、间接、特殊或附带损害，我们不承担任何责任。</p><h2>9. 争议解决</h2><p>9.1 本协议适用国家法律。</p><p>9.2 如因本协议产生争议，双方应首先通过友好协商解决；协商不成的，任何一方可向[仲裁机构名称]申请仲裁，或向[法院名称]提起诉讼。</p><h2>10. 其他条款</h2><p>10.1 本协议构成您与我们之间关于使用本软件的完整协议，取代任何先前或同期的口头或书面协议。</p><p>10.2 如本协议的任何条款被认定为无效或不可执行，不影响其他条款的效力。</p><p>10.3 我们未行使或延迟行使本协议项下的任何权利，不构成对该权利的放弃。</p>";
        /// <summary>
        /// HTML opening for a privacy notice. Like WelcomeHeading, it leaves its paragraph open for
        /// PrivacyNoticeBody, with the software's name between them.
        /// </summary>
        internal const string PrivacyNoticeHeading = "<p>本隐私声明（以下简称“声明”）旨在向您说明我们如何收集、使用、存储和保护您在使用";
        /// <summary>
        /// Rest of the privacy-notice HTML. The closing empty heading holding a line break is part
        /// of the stored text.
        /// </summary>
        internal const string PrivacyNoticeBody = "（以下简称“本软件”或“服务”）过程中提供的个人信息。请仔细阅读本声明，以了解我们的隐私政策和实践。</p><h2>1. 信息收集范围</h2><p>我们可能会收集以下类型的个人信息：</p><p>1.1&nbsp;<strong>注册信息</strong>：当您注册账户时，我们可能会收集您的姓名、电子邮件地址、电话号码、公司名称等信息。</p><p>1.2&nbsp;<strong>使用信息</strong>：当您使用本软件时，我们可能会收集您的IP地址、设备信息、浏览器类型、操作日志、使用频率等数据。</p><p>1.3&nbsp;<strong>客户数据</strong>：您在使用本软件时上传的客户信息（如姓名、联系方式、交易记录等）将由您自行管理，我们仅根据您的授权进行处理。</p><p>1.4&nbsp;<strong>其他信息</strong>：您通过客服、调查问卷或其他方式主动提供的任何信息。</p><h2>2. 信息使用目的</h2><p>我们收集您的个人信息主要用于以下目的：</p><p>2.1 为您提供本软件的功能和服务；</p><p>2.2 改进和优化本软件的性能及用户体验；</p><p>2.3 向您发送与服务相关的通知、更新或安全提醒；</p><p>2.4 进行数据分析、市场研究和业务开发；</p><p>2.5 遵守法律法规或响应司法机关的要求。</p><h2>3. 信息共享与披露</h2><p>我们承诺不会将您的个人信息出售给第三方。但在以下情况下，我们可能会共享或披露您的信息：</p><p>3.1&nbsp;<strong>获得您的明确同意</strong>；</p><p>3.2&nbsp;<strong>服务提供商</strong>：我们可能会与第三方服务提供商（如云存储、数据分析公司）共享必要的信息，以支持本软件的运营；</p><p>3.3&nbsp;<strong>法律要求</strong>：为遵守法律法规、法院命令或政府机构的要求；</p><p>3.4&nbsp;<strong>业务转让</strong>：在公司合并、收购或资产转让的情况下，您的信息可能会作为交易的一部分被转移。</p><h2>4. 数据存储与安全</h2><p>4.1 您的个人信息将存储在我们的服务器或第三方服务提供商的服务器上，存储地点可能位于[国家/地区]或其他国家/地区。</p><p>4.2 我们将采取合理的技术和管理措施保护您的个人信息安全，包括但不限于加密、访问控制、防火墙等。</p><p>4.3 尽管我们采取了合理的安全措施，但无法保证数据的绝对安全。您应妥善保管账户信息，并对因数据泄露、丢失等风险自行承担责任。</p><h2>5. 数据保留期限</h2><p>我们仅在实现本声明所述目的所需的期限内保留您的个人信息。当您的信息不再需要时，我们将安全地删除或匿名化处理。</p><h2>6. 您的权利</h2><p>根据适用法律法规，您享有以下权利：</p><p>6.1&nbsp;<strong>访问权</strong>：您可以请求访问我们持有的您的个人信息；</p><p>6.2&nbsp;<strong>更正权</strong>：您可以要求更正不准确或不完整的个人信息；</p><p>6.3&nbsp;<strong>删除权</strong>：您可以要求删除您的个人信息；</p><p>6.4&nbsp;<strong>限制处理权</strong>：您可以要求限制对您个人信息的处理；</p><p>6.5&nbsp;<strong>数据携带权</strong>：您可以要求以结构化、通用的格式获取您的个人信息；</p><p>6.6&nbsp;<strong>反对权</strong>：您可以反对我们基于特定目的处理您的个人信息。</p><p>如您希望行使上述权利，请通过本声明末尾的联系方式与我们联系。</p><h2>7. Cookie与追踪技术</h2><p>7.1 我们可能会使用Cookie和类似技术来收集您的使用信息，以改善用户体验和分析软件性能。</p><p>7.2 您可以通过浏览器设置拒绝或管理Cookie，但这可能会影响本软件的部分功能。</p><h2>8. 未成年人隐私保护</h2><p>8.1 本软件不面向未满[年龄]岁的未成年人提供服务。</p><p>8.2 如果我们发现无意中收集了未成年人的个人信息，将尽快删除相关数据。</p><h2>9. 隐私声明的更新</h2><p>我们可能会不时更新本隐私声明。更新后的声明将在本软件或相关平台上公布，并在公布后生效。请您定期查阅以了解最新内容。</p><h2><br></h2>";

        /// <summary>
        /// Holds the same suffix that BuildPage appends to the table name. Each generated button,
        /// window and return script embeds this suffix, so those scripts name the same table that
        /// was created.
        /// </summary>
        private string infoSuffix = ResourceKeys.InfoTableSuffix();
        /// <summary>
        /// Collects the default row of the info table. BuildPage binds it to the table before any
        /// column adds values, and the model keeps a reference to it as OwnerItems.
        /// </summary>
        internal InsertSqlBuilder configStore = new InsertSqlBuilder();

        /// <summary>
        /// 创建基础表及其界面
        /// </summary>
        /// <param name="model">生成模型</param>
        /// <param name="message">消息</param>
        internal void BuildPage(GenerateModel model, StringBuilder message)
        {
            // By default the table name comes from the title-case alias and the display text from
            // the prefix. For example, if the alias is "Sales", the table becomes "Sales" plus the
            // info suffix.
            string entityTable = model.TitleCaseAlias;
            string entityDisplay = model.Prefix;
            // Active models use the account table prefix and a blank display prefix, so the
            // caption is only the info alias suffix.
            if (model.IsActive)
            {
                entityTable = ResourceKeys.AccountTablePrefix();
                entityDisplay = ResourceKeys.Blank();
            }
            //创建实体
            SysSetTable infotable = this.CreateTable(model, entityTable + ResourceKeys.InfoTableSuffix(), message);
            infotable.Alias = entityDisplay + ResourceKeys.InfoAliasSuffix();
            model.OwnerTable = infotable;
            // The store is bound to the table before CreateDesign runs, because every SetValue
            // call there writes into this table's row.
            configStore.SetTable(infotable);
            model.OwnerItems = configStore;
            //创建界面
            SysSetForm infoForm = CreateForm(model, infotable, message);
            // The form searches by the table's serial number.
            infoForm.SearchFilter = infotable.SerialNo;
            model.OwnerForm = infoForm;
            // The layout, scripts and flows are built first. BuildFormHtml then renders the
            // finished form, so the two calls cannot be swapped.
            this.CreateDesign(model, infotable, infoForm, message);
            this.BuildFormHtml(infoForm);
        }

        /// <summary>
        /// 主档的界面设计保存
        /// </summary>
        private void CreateDesign(GenerateModel model, SysSetTable setTable, SysSetForm setForm, StringBuilder message)
        {
            // dataList gathers the data-process and event entries of every field added below.
            // GetLastDataProcessAttr reads its most recent entry, so a field's path must be read
            // before the next field is added.
            datalistAttr dataList = new datalistAttr();
            FitLayoutDesignModel layout = CreateDesignDocument();
            List<BaseDesignModel> designs = new List<BaseDesignModel>();
            designs.Add(layout);
            // The primary key column is created first, so KeyType 2 can store a generated run key
            // for it.
            SysSetColumn primaryColumn = CreatePrimaryKeyColumn(setTable, configStore, ResourceKeys.PrimaryFieldName(), ResourceKeys.PrimaryFieldCaption(), false);
            string newKey = KeyMigrator.BuildRunKey(RunSnoKey.SAP, new string[] { model.Alias });
            // Only key type 2 fills the primary column with the run key built from the model
            // alias. Other key types leave it unset here.
            if (GetInitConfig().KeyType == 2)
            {
                configStore.SetValue(primaryColumn.Name, newKey);
                configStore.SetValue(newKey);
            }
            model.OwnerColumn2 = primaryColumn;
            // tableIndex gives each form field its position. It is incremented after every use and
            // passed by reference into AddKindField, so the per-kind fields continue the same
            // numbering.
            int tableIndex = 0;
            // The empty field takes index 0, ahead of the name column.
            this.CreateEmptyFormField(model, setTable, setForm, tableIndex++, message);
            PickListBuilder pickBuilder = new PickListBuilder();
            pickBuilder.SetInitConfig(GetInitConfig());
            // Maps each field kind to its caption. Insertion adds each key once, so a repeated
            // kind would throw on Add. The map drives both the static pick list and the per-kind
            // loop further down.
            Dictionary<string, string> fieldKinds = new Dictionary<string, string>();
            fieldKinds.Add(ResourceKeys.TextKind(), ResourceKeys.TextKindCaption());
            fieldKinds.Add(ResourceKeys.NumberKind(), ResourceKeys.NumberKindCaption());
            fieldKinds.Add(ResourceKeys.DateKind(), ResourceKeys.DateKindCaption());
            fieldKinds.Add(ResourceKeys.DateTimeKind(), ResourceKeys.DateTimeKindCaption());
            fieldKinds.Add(ResourceKeys.PickKind(), ResourceKeys.PickKindCaption());
            fieldKinds.Add(ResourceKeys.SelectKind(), ResourceKeys.SelectKindCaption());
            fieldKinds.Add(ResourceKeys.FileKind(), ResourceKeys.FileKindCaption());
            fieldKinds.Add(ResourceKeys.ImageKind(), ResourceKeys.ImageKindCaption());
            fieldKinds.Add(ResourceKeys.MemoKind(), ResourceKeys.MemoKindCaption());
            fieldKinds.Add(ResourceKeys.RichTextKind(), ResourceKeys.RichTextKindCaption());
            // The parameter-type pick list is built from fieldKinds only when the init config does
            // not already hold one. Otherwise the existing SysParamTypePick is reused.
            if (!GetInitConfig().ExistSysParamTypePick)
            {
                GetInitConfig().SysParamTypePick = pickBuilder.CreateStaticPickList(model, ResourceKeys.ParamTypePickName(), ResourceKeys.ParamTypePickCaption(), fieldKinds, message);
            }

            // The name column is added and then given its default value.
            this.AddFormColumnField(model, setForm, setTable, configStore, ResourceKeys.NameColumn(), ResourceKeys.NameCaption(), 100, false, true, true, tableIndex++, layout, dataList, message);
            configStore.SetValue(ResourceKeys.NameColumn(), ResourceKeys.NameDefault());
            // Sets the EditFlag boolean to true on the visible binding of the field design taken
            // from the layout.
            GetFormDesignFromLayout(layout).VisibleBinding.SetBoolValue(ResourceKeys.EditFlag(), true);
            this.AddFormColumnField(model, setForm, setTable, configStore, ResourceKeys.OrderColumn(), ResourceKeys.OrderCaption(), 100, false, true, true, tableIndex++, layout, dataList, message);
            configStore.SetValue(ResourceKeys.OrderColumn(), ResourceKeys.OrderDefault());
            // The parameter-type column is a pick field whose source is the serial number of the
            // kind pick list. That is why the pick list must exist before this line.
            this.CreateSizedColumnWithFormField(model, setForm, setTable, configStore, ResourceKeys.ParamTypeColumn(), ResourceKeys.ParamTypeCaption(), GetInitConfig().SysParamTypePick.SerialNo, 100, false, false, true, tableIndex++, layout, false, dataList, message);
            // The type column defaults to the rich-text kind, which matches the binding set on the
            // value cell below.
            configStore.SetValue(ResourceKeys.ParamTypeColumn(), ResourceKeys.RichTextKind());
            GetFormDesignFromLayout(layout).VisibleBinding.SetBoolValue(ResourceKeys.EditFlag(), true);

            // The type field's path is read right after the field is added. TypeKey is then reused
            // by both flows, by the script binding and by every kind cell.
            dataProcessAttr typeProcess = this.GetLastDataProcessAttr(dataList);
            TypeKey = typeProcess.pathValue;

            // The value column uses a rich editor. Its default value wraps the init config's
            // DefaultPath between a fixed start and a fixed end text.
            this.AddFormRichEditorField(model, setForm, setTable, configStore, ResourceKeys.ValueColumn(), ResourceKeys.ValueCaption(), true, false, false, tableIndex++, layout, dataList, false, message);
            configStore.SetValue(ResourceKeys.ValueColumn(), ResourceKeys.ValueDefaultStart() + GetInitConfig().DefaultPath + ResourceKeys.ValueDefaultEnd());
            dataProcessAttr valueProcess = GetLastDataProcessAttr(dataList);
            ValueKey = valueProcess.pathValue;
            // Binds the value cell to the type path with the rich-text kind.
            GetDesignContext(layout).Binding.SetBinding(TypeKey, ResourceKeys.RichTextKind());
            string category = model.Category.ResolvedName;
            string typeName = model.GetTypeName;

            // The script column is a 300-wide text button. Its binding script and click event both
            // read TypeKey, so TypeKey must already be set.
            AddFormTextButtonField(model, setForm, setTable, configStore, ResourceKeys.ScriptColumn(), ResourceKeys.ScriptCaption(), 300, true, false, false, tableIndex++, layout, dataList, false, message);
            FitCellDesignModel scriptCell = GetDesignContext(layout);
            scriptCell.Binding.LoadScript(ResourceKeys.ScriptBindStart() + TypeKey + ResourceKeys.ScriptBindMiddle() + TypeKey + ResourceKeys.ScriptBindEnd());
            dataProcessAttr scriptProcess = GetLastDataProcessAttr(dataList);
            // The script field's path becomes ParentKey. The pick and select controls and the
            // window's OK condition refer to it later.
            ParentKey = scriptProcess.pathValue;
            TextButtonDesigner scriptButton = GetFormDesignFromContext(scriptCell) as TextButtonDesigner;
            scriptButton.Tooltip = ResourceKeys.ScriptButtonFunction();
            List<eventProcessAttr> buttonEvents = dataList.EventProcesses;
            eventProcessAttr buttonEvent = new eventProcessAttr();
            buttonEvent.funName = scriptButton.Tooltip;
            buttonEvent.funType = ResourceKeys.ClickEventType();
            // The click script is built from TypeKey, the model's type name and category, the form
            // name and the info suffix. It therefore names the exact form and table generated
            // here.
            buttonEvent.script = ResourceKeys.ScriptEventStart() + TypeKey + ResourceKeys.ScriptEventTypePart() + typeName + ResourceKeys.NamespaceSeparator() + category + ResourceKeys.FormNamePart() + setForm.Name + ResourceKeys.ScriptEventFormPart() + infoSuffix + ResourceKeys.ScriptEventEnd();
            buttonEvent.type = ResourceKeys.Blank();
            buttonEvents.Add(buttonEvent);
            configStore.SetValue(ResourceKeys.ScriptColumn(), ResourceKeys.Blank());

            // The update-time column is created on the table only, with no form field, and gets
            // its own default.
            CreateDateTimeColumn(setTable, configStore, ResourceKeys.UpdateTimeColumn(), ResourceKeys.UpdateTimeCaption(), true);
            configStore.SetValue(ResourceKeys.UpdateTimeColumn(), ResourceKeys.UpdateTimeDefault());

            // This class definition describes the row object. It starts with id, name, code,
            // parent and edit flag, and AddKindField later adds one member per visible kind. It is
            // built into AfterQueryParams.
            ScriptBuilder saveScript = new ScriptBuilder();
            saveScript.Reset();
            ClassDef classDef = saveScript.ClassDef;
            classDef.CreateTypedProperty(ResourceKeys.ItemIdProperty(), ResourceKeys.Blank(), ResourceKeys.ItemIdCaption(), ResourceKeys.NumberScriptType());
            classDef.CreateTypedProperty(ResourceKeys.ItemNameProperty(), ResourceKeys.Blank(), ResourceKeys.ItemNameCaption(), ResourceKeys.StringScriptType());
            classDef.CreateTypedProperty(ResourceKeys.ItemCodeProperty(), ResourceKeys.Blank(), ResourceKeys.ItemCodeCaption(), ResourceKeys.StringScriptType());
            classDef.CreateTypedProperty(ResourceKeys.ItemParentProperty(), ResourceKeys.Blank(), ResourceKeys.ItemParentCaption(), ResourceKeys.NumberScriptType());
            classDef.CreateTypedProperty(ResourceKeys.EditFlag(), ResourceKeys.Blank(), ResourceKeys.EditFlagCaption(), ResourceKeys.BoolScriptType());

            // The save-check flow gets its own catalog, registry, type lookup and table.
            // InitSaveCheckFlow needs TypeKey to be set already.
            ItemCatalog checkCatalog = new ItemCatalog();
            TypeRegistry checkRegistry = ScriptHelper.CreateFlow(checkCatalog);
            KeyedLookupNode checkTypeLookup = FlowModelRegister._CreateShape(ResourceKeys.LookupNodeKind(), checkRegistry) as KeyedLookupNode;
            TableNode checkTable = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKind(), checkRegistry) as TableNode;
            this.InitSaveCheckFlow(checkCatalog, checkRegistry, checkTypeLookup, checkTable);
            // The load flow has two lookups, one over ValueKey and one over TypeKey, so ValueKey
            // must be set before InitLoadFlow.
            ItemCatalog loadCatalog = new ItemCatalog();
            TypeRegistry loadRegistry = ScriptHelper.CreateFlow(loadCatalog);
            KeyedLookupNode loadValueLookup = FlowModelRegister._CreateShape(ResourceKeys.LookupNodeKind(), loadRegistry) as KeyedLookupNode;
            KeyedLookupNode loadTypeLookup = FlowModelRegister._CreateShape(ResourceKeys.LookupNodeKind(), loadRegistry) as KeyedLookupNode;
            TableNode loadTable = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKind(), loadRegistry) as TableNode;
            this.InitLoadFlow(loadCatalog, loadRegistry, loadValueLookup, loadTypeLookup, loadTable);
            // Each kind in the map becomes a typed field plus one entry in each flow. Both flows
            // must be completed with Finish* after this loop.
            foreach (string kind in fieldKinds.Keys)
            {
                string caption = fieldKinds[kind];
                this.AddKindField(kind, caption, classDef, model, typeProcess.pathValue, setForm, setTable, configStore, ref tableIndex, layout, dataList, message, checkCatalog, checkRegistry, checkTypeLookup, checkTable, loadCatalog, loadRegistry, loadValueLookup, loadTypeLookup, loadTable);
            }

            // The remark is a 1024-long select field with a blank default.
            AddFormSelectField(model, setForm, setTable, configStore, ResourceKeys.RemarkColumn(), ResourceKeys.RemarkCaption(), 1024, true, false, false, tableIndex++, layout, dataList, message);
            configStore.SetValue(ResourceKeys.RemarkColumn(), ResourceKeys.Blank());
            this.CreateNullFormField(model, setTable, setForm, tableIndex++, message);
            // The return column is a text button. Its path becomes ReturnKey, which the window
            // binding and the OK condition need.
            AddFormTextButtonField(model, setForm, setTable, configStore, ResourceKeys.ReturnColumn(), ResourceKeys.ReturnCaption(), 100, true, true, true, tableIndex++, layout, dataList, true, message);
            dataProcessAttr returnProcess = GetLastDataProcessAttr(dataList);
            ReturnKey = returnProcess.pathValue;
            FitCellDesignModel returnCell = GetDesignContext(layout);
            // Sets EditFlag to false on the return cell's binding.
            returnCell.Binding.SetBoolValue(ResourceKeys.EditFlag(), false);
            TextButtonDesigner returnButton = GetFormDesignFromContext(returnCell) as TextButtonDesigner;
            returnButton.Tooltip = ResourceKeys.ReturnButtonFunction();
            List<eventProcessAttr> returnEvents = dataList.EventProcesses;
            buttonEvent = new eventProcessAttr();
            buttonEvent.funName = returnButton.Tooltip;
            buttonEvent.funType = ResourceKeys.ClickEventType();
            // The return click script is built like the script-button event, from the type name,
            // category, form name and info suffix.
            buttonEvent.script = ResourceKeys.ReturnEventStart() + typeName + ResourceKeys.NamespaceSeparator() + category + ResourceKeys.FormNamePart() + setForm.Name + ResourceKeys.ReturnEventFormPart() + infoSuffix + ResourceKeys.ReturnEventEnd();
            buttonEvent.type = ResourceKeys.Blank();
            returnEvents.Add(buttonEvent);
            configStore.SetValue(ResourceKeys.ReturnColumn(), ResourceKeys.ReturnDefault());
            this.CreateNullFormField(model, setTable, setForm, tableIndex++, message);
            // Inactive models get an extra key column named after the model, with a default value
            // of 1. Active models skip it.
            if (!model.IsActive)
            {
                this.AddFormKeyColumn(model, setTable, configStore, setForm, message);
                configStore.SetValue(model.Name, 1);
            }
            // The primary column gets a form field only after all other fields, so it comes last
            // in the layout order.
            this.AddFormColumnOnly(model, setForm, setTable, configStore, primaryColumn, tableIndex++, layout, dataList, message);
            CreateNullSubFormField(model, setTable, setForm, tableIndex++, message);
            // The row class, including the per-kind members, is emitted as JavaScript.
            setForm.AfterQueryParams = saveScript.BuildScript(DallaRen.LanguageType.JavaScript);
            ScriptGenerator scriptGenerator = new ScriptGenerator(GetInitConfig(), model, setTable, setForm, message);
            // ScriptGenerator receives the table and form only after all columns exist, so the
            // script it builds covers the complete column set.
            setForm.ExtraQueryTwo = scriptGenerator.BuildScript();
            // The save-check and load flows are completed here and turned into script, once every
            // kind has added its items.
            setForm.OnPageSaveCheckData = FinishSaveCheckFlow(checkCatalog, checkRegistry, checkTypeLookup, checkTable);
            setForm.PageFinishLoadData = FinishLoadFlow(loadCatalog, loadRegistry, loadValueLookup, loadTypeLookup, loadTable);
            // FormFlowBuilder applies its flows to the form once the form's scripts are set.
            FormFlowBuilder flowBuilder = new FormFlowBuilder(GetInitConfig(), model, setTable, setForm, message);
            flowBuilder.ApplyFlows();

            // A separate script that declares only the edit flag becomes ExtraQueryParams.
            ScriptBuilder queryScript = new ScriptBuilder();
            queryScript.Reset();
            queryScript.ClassDef.CreateTypedProperty(ResourceKeys.EditFlag(), ResourceKeys.Blank(), ResourceKeys.EditFlagCaption(), ResourceKeys.BoolScriptType());
            setForm.ExtraQueryParams = queryScript.BuildScript(DallaRen.LanguageType.JavaScript);
            // The detail filter and the detail style receive the same operate-conditions string.
            ApplyOperateConditions(model, setTable, setForm, message);

            // A vertical flex holding a popup window is added as the second top-level design,
            // after the fit layout.
            VerticalFlex flex = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vflex) as VerticalFlex;
            flex.Order = NextSequence();
            WindowDesigner window = WindowDesigner.GetWindowDesigner();
            window.Order = NextSequence();
            window.TitleText = ResourceKeys.WindowTitle();
            window.DefaultBodyText = ResourceKeys.WindowHint();
            // The window lists items keyed by item id, and its return binding points at ReturnKey.
            window.AddListBinding(ResourceKeys.WindowListName(), ResourceKeys.ItemIdProperty(), ResourceKeys.ListDataKey(), ResourceKeys.ListTextKey(), ResourceKeys.ListValueKey());
            window.AddBinding(ResourceKeys.ReturnBindingName(), ReturnKey, AttributeValueQuote.DoubleQuote);
            window.OpenScript.SetScriptSource(ResourceKeys.WindowEventStart() + infoSuffix + ResourceKeys.LoadEventEnd());
            window.BodyScript.SetScriptSource(ResourceKeys.WindowEventStart() + infoSuffix + ResourceKeys.ShowEventEnd());
            window.FooterScript.SetScriptSource(ResourceKeys.WindowEventStart() + infoSuffix + ResourceKeys.OkEventEnd());
            // The OK action runs only under a condition built from ReturnKey and ParentKey, both
            // captured earlier in this method.
            window.FooterScript.PreScript = ResourceKeys.OkConditionStart() + ReturnKey + ResourceKeys.OkConditionMiddle() + ParentKey + ResourceKeys.OkConditionEnd();
            window.TitleMode.SetCustomValue(ResourceKeys.WindowEventStart() + infoSuffix + ResourceKeys.CloseEventEnd());
            flex.Children.Add(window);
            designs.Add(flex);
            // All designs and the collected data list are saved together as the form design.
            this.CreateFormDesign(setForm, dataList, message, designs.ToArray());
        }

        private void ApplyOperateConditions(GenerateModel model, SysSetTable setTable, SysSetForm setForm, StringBuilder message)
        {
            // BuildOperateConditions is called twice, so each setter receives its own string with
            // the same content.
            setForm.SetDetailFilter(this.BuildOperateConditions());
            setForm.SetDetailStyle(this.BuildOperateConditions());
        }

        private string BuildOperateConditions()
        {
            // Operate type 1 combines the list conditions with fixed edit-condition text and
            // serializes the result to one string.
            return new OperateConditionsInfo() { OperateType = 1, ListConditions = BuildListConditions(), EditConditions = ResourceKeys.EditConditionsText() }.JoinClassString();
        }

        private string BuildListConditions()
        {
            BoolConditionsInfo conditions = new BoolConditionsInfo();
            // The list condition tests EditFlag against false.
            conditions.InitializeScript(ResourceKeys.EditFlag(), false);
            return conditions.JoinMethodString();
        }

        private void InitLoadFlow(ItemCatalog catalog, TypeRegistry registry, KeyedLookupNode valueLookup, KeyedLookupNode typeLookup, TableNode table)
        {
            // Builds the fixed outer frame of the load flow. The root table holds a value lookup,
            // the value lookup holds a type lookup, and the type lookup holds the table that
            // AddLoadFlowItem fills with one key and item per kind.
            registry.AddBaseImports();
            TableNode root = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKind(), registry) as TableNode;
            // The root table has a count of 0, is disabled, and is keyed by a named identifier.
            root.Count(0);
            root.IsEnabled(false);
            Identifier2 rootKey = FlowModelRegister._CreateShape(ResourceKeys.IdentifierNodeKind(), registry) as Identifier2;
            rootKey.SetName(ResourceKeys.RootKeyName());
            root.KeyNode(rootKey);
            // Each registry type added here yields a reference string. The lookups store that
            // string, and the item nodes later read it back through GetReference.
            string valueRef = registry.AddType(ResourceKeys.ValueVariableName(), ResourceKeys.Blank(), ResourceKeys.Blank(), ResourceKeys.Blank());
            valueLookup.SetReference(valueRef);
            Identifier2 valueId = FlowModelRegister._CreateShape(ResourceKeys.IdentifierNodeKind(), registry) as Identifier2;
            valueId.SetName(ValueKey);
            valueLookup.SetExpression(valueId);
            string typeRef = registry.AddType(ResourceKeys.TypeVariableName(), ResourceKeys.Blank(), ResourceKeys.Blank(), ResourceKeys.Blank());
            typeLookup.SetReference(typeRef);
            Identifier2 typeId = FlowModelRegister._CreateShape(ResourceKeys.IdentifierNodeKind(), registry) as Identifier2;
            typeId.SetName(TypeKey);
            typeLookup.SetExpression(typeId);
            // The count of 2 is only an initial value. FinishLoadFlow replaces it with the number
            // of items.
            table.Count(2);
            table.IsEnabled(false);
            // The nesting is wired child-first, and the catalog gets a single entry, the root.
            typeLookup.Child = table;
            valueLookup.Child = typeLookup;
            root.ItemNode(valueLookup);
            catalog.Entries.Add(root);
        }

        private void AddLoadFlowItem(string kind, string fieldPath, string name, string caption, string dbType, int length, int precision, int scale, ItemCatalog catalog, TypeRegistry registry, KeyedLookupNode valueLookup, KeyedLookupNode typeLookup, TableNode table)
        {
            // Adds one case to the load flow's table. The key matches the type reference against
            // this kind's text. The item either shows a fixed message for rich text or assigns the
            // value reference to the field path.
            bool isRichText = kind == ResourceKeys.RichTextKind();
            string valueRef = valueLookup.GetReference();
            string typeRef = typeLookup.GetReference();
            // The dictionary key pairs the type reference, as the key type, with the kind text, as
            // the value type.
            DictionaryTypeSpec keySpec = FlowModelRegister._CreateShape(ResourceKeys.DictionaryNodeKind(), registry) as DictionaryTypeSpec;
            keySpec.Label = ResourceKeys.DictionaryLabel();
            NamedValueVariant typeRefNode = FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), registry) as NamedValueVariant;
            typeRefNode.SetValue(typeRef);
            keySpec.KeyType = typeRefNode;
            TextValueNode2 kindText = FlowModelRegister._CreateShape(ResourceKeys.TextNodeKind(), registry) as TextValueNode2;
            kindText.SetText(kind);
            keySpec.ValueType = kindText;
            // Rich text has no field of its own. Its case puts a fixed message block in the table
            // through KeyNode and ItemNode and returns before any assignment is built.
            if (isRichText)
            {
                BlockStep block = FlowModelRegister._CreateShape(ResourceKeys.BlockNodeKind(), registry) as BlockStep;
                TextValueNode2 blockText = FlowModelRegister._CreateShape(ResourceKeys.TextNodeKind(), registry) as TextValueNode2;
                blockText.SetText(ResourceKeys.RichTextMessage());
                block.SetBody(blockText);
                table.KeyNode(keySpec);
                table.ItemNode(block);
                return;
            }
            // The other kinds assign the value lookup's reference to the field's binding path.
            IndexedValue assign = FlowModelRegister._CreateShape(ResourceKeys.IndexedNodeKind(), registry) as IndexedValue;
            assign.SetName(fieldPath);
            NamedValueVariant valueRefNode = FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), registry) as NamedValueVariant;
            valueRefNode.SetValue(valueRef);
            assign.SetChild(valueRefNode);
            // For pick fields, the assignment's Child is set to a reference element from the base
            // library that takes ParentKey as its argument.
            if (kind == ResourceKeys.PickKind())
            {
                ReferenceElement reference = FlowModelRegister._CreateShape(ResourceKeys.ReferenceNodeKind(), registry) as ReferenceElement;
                reference.Label2(ResourceKeys.ReferenceLabel());
                reference.ReferenceName2(registry.GetBaseLibrary());
                reference.Indent2(1);
                Identifier2 parentId = FlowModelRegister._CreateShape(ResourceKeys.IdentifierNodeKind(), registry) as Identifier2;
                parentId.SetName(ParentKey);
                reference.Children().Add(parentId);
                assign.Child = reference;
            }
            // The key and the item are appended together, so the table's key list and item list
            // stay index-aligned.
            table.Keys().Add(keySpec);
            table.Items().Add(assign);
        }

        private string FinishLoadFlow(ItemCatalog catalog, TypeRegistry registry, KeyedLookupNode valueLookup, KeyedLookupNode typeLookup, TableNode table)
        {
            // The count is set to the number of items collected. For example, nine non-rich kinds
            // appended give a count of 9.
            table.Count(table.Items().Count);
            return ColumnFlowFactory.GenerateScript(catalog, GetInitConfig().GetSysGlobal());
        }

        private void InitSaveCheckFlow(ItemCatalog catalog, TypeRegistry registry, KeyedLookupNode typeLookup, TableNode table)
        {
            // The save-check flow starts as a type lookup over TypeKey. That lookup is the
            // catalog's only entry, and the per-kind table is attached under it only in
            // FinishSaveCheckFlow.
            registry.AddBaseImports();
            string typeRef = registry.AddType(ResourceKeys.TypeVariableName(), ResourceKeys.Blank(), ResourceKeys.Blank(), ResourceKeys.Blank());
            typeLookup.SetReference(typeRef);
            Identifier2 typeId = FlowModelRegister._CreateShape(ResourceKeys.IdentifierNodeKind(), registry) as Identifier2;
            typeId.SetName(TypeKey);
            typeLookup.SetExpression(typeId);
            // The count of 2 is only an initial value. FinishSaveCheckFlow replaces it with the
            // real number of items.
            table.Count(2);
            table.IsEnabled(false);
            catalog.Entries.Add(typeLookup);
        }

        private void AddSaveCheckFlowItem(string kind, string fieldPath, string name, string caption, string dbType, int length, int precision, int scale, ItemCatalog catalog, TypeRegistry registry, KeyedLookupNode typeLookup, TableNode table)
        {
            bool isRichText = kind == ResourceKeys.RichTextKind();
            string typeRef = typeLookup.GetReference();
            DictionaryTypeSpec keySpec = FlowModelRegister._CreateShape(ResourceKeys.DictionaryNodeKind(), registry) as DictionaryTypeSpec;
            keySpec.Label = ResourceKeys.DictionaryLabel();
            NamedValueVariant typeRefNode = FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), registry) as NamedValueVariant;
            typeRefNode.SetValue(typeRef);
            keySpec.KeyType = typeRefNode;
            TextValueNode2 kindText = FlowModelRegister._CreateShape(ResourceKeys.TextNodeKind(), registry) as TextValueNode2;
            kindText.SetText(kind);
            keySpec.ValueType = kindText;
            // Adds one case to the save-check table. The case looks up the field's value under a
            // registry type named after the kind, then runs a nested check through a base-support
            // link.
            KeyedLookupNode fieldLookup = FlowModelRegister._CreateShape(ResourceKeys.LookupNodeKind(), registry) as KeyedLookupNode;
            string fieldRef = registry.AddType(name, ResourceKeys.Blank(), ResourceKeys.Blank(), ResourceKeys.Blank());
            fieldLookup.SetReference(fieldRef);
            Identifier2 fieldId = FlowModelRegister._CreateShape(ResourceKeys.IdentifierNodeKind(), registry) as Identifier2;
            fieldId.SetName(fieldPath);
            fieldLookup.SetExpression(fieldId);
            // The nested table has a count of 0, is disabled, and holds one member key and one
            // container step.
            TableNode checkTable = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKind(), registry) as TableNode;
            checkTable.Count(0);
            checkTable.IsEnabled(false);
            // The link's arguments are, in order: the field reference, the caption, the database
            // type, the length, the precision, the scale and a value node. For a number field they
            // are the reference, the caption, NUMERIC, 0, 18, 4 and the value node.
            MemberTypeSpec memberSpec = FlowModelRegister._CreateShape(ResourceKeys.MemberNodeKind(), registry) as MemberTypeSpec;
            LinkElement link = FlowModelRegister._CreateShape(ResourceKeys.LinkNodeKind(), registry) as LinkElement;
            link.Label2(ResourceKeys.LinkLabel());
            link.LinkTarget2(registry.GetBaseSupport());
            link.Indent2(7);
            NamedValueVariant fieldRefNode = FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), registry) as NamedValueVariant;
            fieldRefNode.SetValue(fieldRef);
            link.Children().Add(fieldRefNode);
            TextValueNode2 captionText = FlowModelRegister._CreateShape(ResourceKeys.TextNodeKind(), registry) as TextValueNode2;
            captionText.SetText(caption);
            link.Children().Add(captionText);
            TextValueNode2 dbTypeText = FlowModelRegister._CreateShape(ResourceKeys.TextNodeKind(), registry) as TextValueNode2;
            dbTypeText.SetText(dbType);
            link.Children().Add(dbTypeText);
            LiteralBlock lengthNode = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeKind(), registry) as LiteralBlock;
            lengthNode.SetValue(length.ToString());
            link.Children().Add(lengthNode);
            LiteralBlock precisionNode = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeKind(), registry) as LiteralBlock;
            precisionNode.SetValue(precision.ToString());
            link.Children().Add(precisionNode);
            LiteralBlock scaleNode = FlowModelRegister._CreateShape(ResourceKeys.LiteralNodeKind(), registry) as LiteralBlock;
            scaleNode.SetValue(scale.ToString());
            link.Children().Add(scaleNode);
            TextValueNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.ValueNodeKind(), registry) as TextValueNode;
            valueNode.ValueText(ResourceKeys.ValueNodeText);
            link.Children().Add(valueNode);
            memberSpec.MemberType = link;
            checkTable.KeyNode(memberSpec);
            ContainerStep step = FlowModelRegister._CreateShape(ResourceKeys.ContainerNodeKind(), registry) as ContainerStep;
            step.SetName(ResourceKeys.ContainerName());
            checkTable.ItemNode(step);
            fieldLookup.Child = checkTable;
            // For rich text the case stops after the check and goes through KeyNode and ItemNode.
            // It does not assign to ValueKey.
            if (isRichText)
            {
                table.KeyNode(keySpec);
                table.ItemNode(fieldLookup);
                return;
            }
            // The other kinds copy the looked-up field value into ValueKey as the child of the
            // nested check.
            IndexedValue assign = FlowModelRegister._CreateShape(ResourceKeys.IndexedNodeKind(), registry) as IndexedValue;
            assign.SetName(ValueKey);
            NamedValueVariant assignValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), registry) as NamedValueVariant;
            assignValue.SetValue(fieldRef);
            assign.SetChild(assignValue);
            checkTable.Child = assign;
            table.Keys().Add(keySpec);
            table.Items().Add(fieldLookup);
        }

        private string FinishSaveCheckFlow(ItemCatalog catalog, TypeRegistry registry, KeyedLookupNode typeLookup, TableNode table)
        {
            // The count is set from the items collected, and only then is the table attached under
            // the type lookup before the script is generated.
            table.Count(table.Items().Count);
            typeLookup.Child = table;
            return ColumnFlowFactory.GenerateScript(catalog, GetInitConfig().GetSysGlobal());
        }

        /// <summary>
        /// Path of the value field, set in CreateDesign. The load flow's value lookup and the
        /// save-check assignment read it.
        /// </summary>
        public string ValueKey { get; private set; }

        /// <summary>
        /// Path of the type field. Each kind cell, both flows and the script binding use it.
        /// </summary>
        public string TypeKey { get; private set; }

        /// <summary>
        /// Path of the return field, used by the window's return binding and OK condition.
        /// </summary>
        public string ReturnKey { get; private set; }

        /// <summary>
        /// Path of the script field. The pick and select controls, the load flow's pick reference
        /// and the OK condition all use it.
        /// </summary>
        public string ParentKey { get; private set; }

        private void AddKindField(string kind, string caption, ClassDef classDef, GenerateModel model, string typePath, SysSetForm setForm, SysSetTable setTable, InsertSqlBuilder store, ref int tableIndex, FitLayoutDesignModel layout, datalistAttr dataList, StringBuilder message, ItemCatalog checkCatalog, TypeRegistry checkRegistry, KeyedLookupNode checkTypeLookup, TableNode checkTable, ItemCatalog loadCatalog, TypeRegistry loadRegistry, KeyedLookupNode loadValueLookup, KeyedLookupNode loadTypeLookup, TableNode loadTable)
        {
            // Builds one kind-specific field. It sets the column type, adds a layout cell tied to
            // the type path (except for rich text), adds a class member and adds one case to each
            // flow. The chosen kind decides the storage shape and the controls.
            string prefix = ResourceKeys.FieldPrefix();
            string name = CaseConverter.UpperFirstLetter(kind);
            string display = caption + ResourceKeys.FieldCaptionSuffix();
            string defaultText = ResourceKeys.Blank();
            // Every kind is stored as a single-valued property.
            EntityPropType propType = EntityPropType.Single;
            string propTypeName = propType.ToString();
            string dbType = ResourceKeys.Blank();
            int length = 0;
            int precision = 0;
            int scale = 0;
            bool isDate = false;
            string scriptType = ResourceKeys.Blank();
            // Numbers use NUMERIC with precision 18 and scale 4 and the decimal script type. A
            // kind that matches no branch keeps a blank database type and zero sizes.
            if (kind == ResourceKeys.NumberKind())
            {
                dbType = DbCommonDataType.NUMERIC.ToString();
                length = 0;
                precision = 18;
                scale = 4;
                scriptType = ResourceKeys.DecimalScriptType();
            }
            else if (kind == ResourceKeys.DateTimeKind() || kind == ResourceKeys.DateKind())
            {
                dbType = DbCommonDataType.DATETIME.ToString();
                length = 0;
                precision = 0;
                scale = 0;
                isDate = true;
                scriptType = ResourceKeys.DateScriptType();
            }
            else if (kind == ResourceKeys.ImageKind() || kind == ResourceKeys.FileKind())
            {
                // Images and files store a VARCHAR of length 500, memos a VARCHAR of length 2000,
                // and pick, select and text fields a VARCHAR of length 200.
                dbType = DbCommonDataType.VARCHAR.ToString();
                length = 500;
                precision = 0;
                scale = 0;
                scriptType = ResourceKeys.StringScriptType();
            }
            else if (kind == ResourceKeys.MemoKind())
            {
                dbType = DbCommonDataType.VARCHAR.ToString();
                length = 2000;
                precision = 0;
                scale = 0;
                scriptType = ResourceKeys.StringScriptType();
            }
            else if (kind == ResourceKeys.RichTextKind())
            {
                dbType = DbCommonDataType.TEXT.ToString();
                length = 0;
                precision = 0;
                scale = 0;
                scriptType = ResourceKeys.StringScriptType();
            }
            else if (kind == ResourceKeys.PickKind() || kind == ResourceKeys.SelectKind() || kind == ResourceKeys.TextKind())
            {
                dbType = DbCommonDataType.VARCHAR.ToString();
                length = 200;
                precision = 0;
                scale = 0;
                scriptType = ResourceKeys.StringScriptType();
            }
            // The composed prefix-plus-name path is kept for the rich-text, pick and select kinds.
            // Kinds laid out through RegisterDesignLayout replace it with that layout's
            // data-process path.
            string fieldPath = NameHelpers.ComposeBinding(prefix, name);
            // Rich text gets no cell and no class member, because the value column already holds
            // rich text. It only takes part in the two flows.
            if (kind != ResourceKeys.RichTextKind())
            {
                // Pick and select fields are built by hand as a cell containing a label and a
                // custom control. Orders come from NextOrder and are handed out in sequence: cell,
                // label, control.
                if (kind == ResourceKeys.PickKind() || kind == ResourceKeys.SelectKind())
                {
                    Func<int> nextOrder = new Func<int>(NextOrder);
                    FitCellDesignModel cell = FitCellDesignModel.Current();
                    cell.Order = nextOrder();
                    LabelDesignModel label = LabelDesignModel.GetInstance();
                    label.Order = nextOrder();
                    label.Binding.LoadScript(ResourceKeys.LabelBindExpression());
                    label.Caption = ResourceKeys.LabelCaption();
                    CustomControl control = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.cusControl.ToString()) as CustomControl;
                    control.Order = nextOrder();
                    control.Kind = ResourceKeys.CustomControlKind();
                    // Pick controls pass code, parent, parent path, title and type settings.
                    // Select controls drop the parent and title settings and add a multi-select
                    // setting.
                    if (kind == ResourceKeys.PickKind())
                    {
                        control.Path = ResourceKeys.PickControlPath();
                        control.AddItem(ResourceKeys.ControlSourceKey(), ResourceKeys.PickSourceValue());
                        control.AddItem(ResourceKeys.ControlCodeKey(), ResourceKeys.ItemCodeProperty());
                        control.AddItem(ResourceKeys.ControlParentKey(), ResourceKeys.ItemParentProperty());
                        control.AddItem(ResourceKeys.ControlParentPathKey(), ParentKey);
                        control.AddItem(ResourceKeys.ControlTitleKey(), ResourceKeys.PickTitleValue());
                        control.AddItem(ResourceKeys.ControlTypeKey(), ResourceKeys.PickTypeValue());
                    }
                    else
                    {
                        control.Path = ResourceKeys.SelectControlPath();
                        control.AddItem(ResourceKeys.ControlSourceKey(), ResourceKeys.SelectSourceValue());
                        control.AddItem(ResourceKeys.ControlCodeKey(), ResourceKeys.ItemCodeProperty());
                        control.AddItem(ResourceKeys.ControlParentPathKey(), ParentKey);
                        control.AddItem(ResourceKeys.ControlMultiKey(), ResourceKeys.SelectMultiValue());
                        control.AddItem(ResourceKeys.ControlTypeKey(), ResourceKeys.SelectTypeValue());
                    }
                    // The control's reference is made of a fixed prefix plus the field prefix and
                    // name, and the label points at that reference.
                    control.Ref = ResourceKeys.ControlRefPrefix() + prefix + name;
                    control.Caption = ResourceKeys.ControlCaptionPrefix() + ModelHelper.ResolveScriptKeyword(ResourceKeys.ControlCaptionKeyword());
                    label.Label = control.Ref;
                    label.Mode = display;
                    cell.Children.Add(label);
                    cell.Children.Add(control);
                    layout.Children.Add(cell);
                    // The cell is bound to the type path with this kind as its value, the same
                    // pattern used for the value cell.
                    cell.Binding.SetBinding(typePath, kind);
                }
                else
                {
                    // The other kinds go through RegisterDesignLayout. The data-process entry it
                    // adds supplies the field path.
                    this.RegisterDesignLayout(prefix, layout, name, display, kind, defaultText, true, dataList, 0, propTypeName, dbType, length, precision, scale);
                    fieldPath = GetLastDataProcessAttr(dataList).pathValue;
                    FitCellDesignModel cell = GetDesignContext(layout);
                    cell.Binding.SetBinding(typePath, kind);
                    GetFormDesignFromContext(cell);
                }
                // Each non-rich kind takes one null form field, which moves the shared tableIndex
                // forward.
                this.CreateNullFormField(model, setTable, setForm, tableIndex++, message);
                // Date and date-time fields are declared through CreateMethodWithBody, the other
                // kinds through CreateTypedProperty.
                if (isDate)
                {
                    classDef.CreateMethodWithBody(fieldPath, ResourceKeys.Blank(), display, scriptType);
                }
                else
                {
                    classDef.CreateTypedProperty(fieldPath, ResourceKeys.Blank(), display, scriptType);
                }
                // File and image fields get a second string member for the file name, formed by
                // appending a fixed suffix to the path and caption.
                if (kind == ResourceKeys.FileKind() || kind == ResourceKeys.ImageKind())
                {
                    classDef.CreateTypedProperty(fieldPath + ResourceKeys.FileNameSuffix(), ResourceKeys.Blank(), display + ResourceKeys.FileNameCaptionSuffix(), ResourceKeys.StringScriptType());
                }
            }
            // Both flows receive a case for every kind, including rich text, whose path stays the
            // composed one.
            this.AddSaveCheckFlowItem(kind, fieldPath, name, display, dbType, length, precision, scale, checkCatalog, checkRegistry, checkTypeLookup, checkTable);
            this.AddLoadFlowItem(kind, fieldPath, name, display, dbType, length, precision, scale, loadCatalog, loadRegistry, loadValueLookup, loadTypeLookup, loadTable);
        }

        /// <summary>
        /// Writes the default row straight into store.Values, with quotes added around the value
        /// text and the key. It mirrors the defaults CreateDesign sets. For key type 2 it requires
        /// model.OwnerColumn2 to be set already, as CreateDesign does.
        /// </summary>
        internal static void RegisterInitDefaults(InsertSqlBuilder store, InitConfig config, GenerateModel model)
        {
            store.Values[ResourceKeys.NameColumn()] = ResourceKeys.NameInitValue();
            store.Values[ResourceKeys.OrderColumn()] = ResourceKeys.OrderInitValue();
            string valueText = ResourceKeys.ValueInitStart() + config.DefaultPath + ResourceKeys.ValueInitEnd();
            store.Values[ResourceKeys.ValueColumn()] = ResourceKeys.Quote() + valueText + ResourceKeys.Quote();
            // For key type 2 the primary column receives the quoted SNO.NEW key, and the store
            // records that key.
            if (config.KeyType == 2)
            {
                string newKey = SNO.NEW;
                store.Values[model.OwnerColumn2.Name] = ResourceKeys.Quote() + newKey + ResourceKeys.Quote();
                store.SetValue(newKey);
            }
        }

        /// <summary>
        /// Wraps NextSequence so it can be passed as the Func&lt;int&gt; that AddKindField uses to
        /// order the cells it builds by hand.
        /// </summary>
        private int NextOrder()
        {
            return NextSequence();
        }
    }
}
