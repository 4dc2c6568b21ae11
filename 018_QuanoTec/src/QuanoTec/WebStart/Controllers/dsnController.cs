/*
 * Handles design-time requests from a page designer: it turns posted JSON layouts into saved page
 * definitions, hands out new numeric ids, and creates or updates form, table, column, sub-form and
 * report records through service singletons obtained from BasicInstance<T>.Instance. Three entry
 * points, control_op, row_op and page_op, dispatch on a command string by comparing it with keys
 * from ResourceKeys and routing it to a private handler. The page_op handlers write into a shared
 * DesignContentResult. Failures come back either as a JSON object built by RespondError or as a
 * message wrapped by NewPageSave(string). The static SaveFormData chain walks a designer tree of
 * tab, window and list containers and saves each nested sub-page's definition, fields, operations
 * and relations before the main form's JSON is produced, because saving a sub-page moves its
 * actions out of the shared data list and calls ClearItems on its container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using Core2;
using Models;
using CodeGen.Pages;
using App.Wrappers;
using PageGeneration;
using Containers;
using AndroidWriting;
using App.Scripting;
using Storage;
using Services;
using DataAccess2;
using Core;
using App.Export;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("dsn/[action].aspx")]
    public class dsnController : PageBase
    {
        /// <summary>
        /// Posted dispatcher for designer controls: cmd decides how the info JSON text is parsed.
        /// All branches except the placeholder branch end in Content(reval). reval starts as the
        /// aizz key, and an unknown cmd turns it into the bruq key.
        /// </summary>
        [DesignHttpPost]
        public IDesignActionResult control_op(string cmd, string info)
        {
            string reval = ResourceKeys.aizz();
            if (cmd == ResourceKeys.bruj())
            {
                // The model is loaded from info, and the raw text is passed along as well, so
                // SyncModelJson receives both the text and its loaded form.
                BaseDesignModel model = new BaseDesignModel();
                model.LoadFromJsonText(info);
                controlBusiness biz = new controlBusiness();
                reval = biz.SyncModelJson(info, model);
            }
            else if (cmd == ResourceKeys.bruk())
            {
                // A table layout comes with two extra form values. The brun value is the serial of
                // the form to build from, and the bruo value is the serial of the set form whose
                // Name becomes the search form title. Both go to the three-argument NewPageSave.
                TableDesigner layout = new TableDesigner();
                layout.LoadFromJsonText(info);
                string funmenuJson = Request.QueryFormString(ResourceKeys.brun());
                string funsetJson = Request.QueryFormString(ResourceKeys.bruo());

                reval = NewPageSave(layout, funmenuJson, funsetJson);
            }
            else if (cmd == ResourceKeys.brul())
            {
                // A composite template layout is parsed from info and saved through the
                // single-argument overload, which reads its settings from the layout's Title.
                CompositeTemplateDesigner localPageInfo = new CompositeTemplateDesigner();
                localPageInfo.LoadFromJsonText(info);
                reval = NewPageSave(localPageInfo);
            }
            else if (cmd == ResourceKeys.brum())
            {
                // This branch reads its template from the brup form key, which is a different key
                // from the bruo key used by the table branch.
                string funsetJson = Request.QueryFormString(ResourceKeys.brup());

                BaseDesignModel model = new BaseDesignModel();
                model.LoadFromJsonText(info);

                // PageBuilder.ReplacePlaceholder fills the template with the model's Rule. The
                // result is sent back under the ajdo key, next to a bdaj flag of true, the same
                // flag that RespondError sets to false.
                var buttonid = PageBuilder.ReplacePlaceholder(funsetJson, model.Rule);

                var rev = new ZmHash { { ResourceKeys.bdaj(), true }, { ResourceKeys.ajdo(), buttonid } };
                // Returns directly, so this branch never reaches the shared Content(reval) at the
                // end of the method.
                return Content(JsonHelper.HashToJson(rev), null);
            }
            else
            {
                reval = ResourceKeys.bruq();
            }

            return Content(reval, null);
        }

        /// <summary>
        /// Builds the saved-page text for a composite template. Title must be non-empty and contain
        /// the ahoy marker, which is also the string that ends a successful result. Title is then
        /// parsed as a JSON hash whose brus entry picks the view factory.
        /// </summary>
        private string NewPageSave(CompositeTemplateDesigner layout)
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(layout.Title)
                || layout.Title.IndexOf(ResourceKeys.ahoy()) < 0)
            {
                return NewPageSave(ResourceKeys.brur());
            }

            string resultmsg = null;
            BaseDesignModel newrootModel = null;
            List<pageCssAttr> crsslist = new List<pageCssAttr>();

            try
            {
                // Parsing and TryLoad run inside the try block. Malformed Title JSON or an
                // exception from the loader therefore becomes a wrapped error string and does not
                // escape the action.
                ZmHash ziprject = JsonHelper.JsonToHash(layout.Title);
                // An unrecognised type name gives null here, which is reported with the brut
                // message.
                var showType = ViewFactoryRegistry.Create(ziprject.GetStringValue(ResourceKeys.brus()));
                if (showType == null)
                {
                    return NewPageSave(ResourceKeys.brut());
                }
                // TryLoad fills newrootModel, adds page CSS entries to crsslist and sets
                // resultmsg. When it returns false, that message is returned wrapped.
                if (!showType.TryLoad(ziprject, layout, crsslist, ref newrootModel, ref resultmsg))
                {
                    return NewPageSave(resultmsg);
                }
            }
            catch (Exception ex)
            {
                return NewPageSave(ex.Message.ToString());
            }

            // TryLoad can report success and still leave newrootModel null, so this check stays
            // after the try block.
            if (newrootModel == null)
            {
                return NewPageSave(ResourceKeys.bruu());
            }
            PreCompileWrapper pageSerializer = new PreCompileWrapper();
            JObject jobj = new JObject();
            newrootModel.SaveBindingsJson(jobj, pageSerializer);

            string jsonModels = Newtonsoft.Json.JsonConvert.SerializeObject(jobj, Newtonsoft.Json.Formatting.Indented);
            //生成页面css
            JObject jobj2 = new JObject();
            // The CSS entries go under the bjxm key of a separate object. The result therefore
            // carries two indented JSON blocks, models and CSS, joined as ahow + Order + ahox +
            // models + bruv + css + ahoy.
            JsonHelper2.AddList(pageSerializer, crsslist, jobj2, ResourceKeys.bjxm());
            string jsonpagecss = Newtonsoft.Json.JsonConvert.SerializeObject(jobj2, Newtonsoft.Json.Formatting.Indented);

            //返回保存后的页面定义内容
            return ResourceKeys.ahow()
                + layout.Order.ToString()
                + ResourceKeys.ahox()
                + jsonModels
                + ResourceKeys.bruv()
                + jsonpagecss
                + ResourceKeys.ahoy();

        }

        /// <summary>
        /// Builds a search-form page from stored records, fetched in this order: the form by the
        /// funmenuJson serial, the set form by funsetJson, the form's fields, the table named by
        /// the form's SearchFilter, and that table's columns. Each failed fetch returns its own
        /// wrapped error and skips the rest, so every later lookup can rely on savedForm being
        /// loaded.
        /// </summary>
        private string NewPageSave(TableDesigner info, string funmenuJson, string funsetJson)
        {
            StringBuilder sb = new StringBuilder();

            SetFormService formser = BasicInstance<SetFormService>.Instance;
            SysSetForm savedForm = null;
            SysSetForm selectForm = new SysSetForm() { SerialNo = funmenuJson };
            if (!formser.FetchRecord(defaultKey, selectForm, out savedForm, ref sb))
            {
                return NewPageSave(ResourceKeys.bicc());
            }
            SysSetForm setForm = null;
            SysSetForm setForm2 = new SysSetForm() { SerialNo = funsetJson };
            if (!formser.FetchRecord(defaultKey, setForm2, out setForm, ref sb))
            {
                return NewPageSave(ResourceKeys.bruw());
            }

            //读取表单Field
            List<SysSetFormField> formfields = null;
            FormFieldService fieldsser = BasicInstance<FormFieldService>.Instance;
            SysSetFormField FormField = new SysSetFormField() { FormSNO = savedForm.SerialNo };
            if (!fieldsser.LoadByForm(defaultKey, FormField, out formfields, ref sb))
            {
                return NewPageSave(ResourceKeys.bntu());
            }
            //读视图
            SysSetTable savedTable = null;
            SetTableService tableser = BasicInstance<SetTableService>.Instance;
            // The fetched form's SearchFilter is used as a table serial here and as TableSNO in
            // the column query below, so both lookups refer to the same table.
            SysSetTable table = new SysSetTable() { SerialNo = savedForm.SearchFilter };
            if (!tableser.FetchRecord(defaultKey, table, out savedTable, ref sb))
            {
                return NewPageSave(ResourceKeys.brux());
            }
            //读Columns
            List<SysSetColumn> Columns = null;
            ColumnService colser = BasicInstance<ColumnService>.Instance;
            SysSetColumn col = new SysSetColumn() { TableSNO = savedForm.SearchFilter };
            if (!colser.FetchRecord(defaultKey, col, out Columns, ref sb))
            {
                return NewPageSave(ResourceKeys.bruy());
            }

            // BuildSearchForm fills info in place, and the bindings serialised next come from that
            // filled designer. Unlike the composite overload, the result has no CSS section: ahow
            // + Order + ahox + models + ahoy.
            PageBuilder.BuildSearchForm(info, setForm.Name, savedForm, formfields, savedTable, Columns);
            PreCompileWrapper pageSerializer = new PreCompileWrapper();
            JObject jobj = new JObject();
            info.SaveBindingsJson(jobj, pageSerializer);

            string jsonModels = Newtonsoft.Json.JsonConvert.SerializeObject(jobj, Newtonsoft.Json.Formatting.Indented);

            //返回保存后的页面定义内容
            return ResourceKeys.ahow()
                + info.Order.ToString()
                + ResourceKeys.ahox()
                + jsonModels
                + ResourceKeys.ahoy();
        }

        /// <summary>
        /// Wraps an error message between the bruz and belh keys. Every failure path of the two
        /// overloads above goes through here, so the client always finds the message in this one
        /// envelope.
        /// </summary>
        private string NewPageSave(string msg)
        {
            return ResourceKeys.bruz() + msg + ResourceKeys.belh();
        }

        /// <summary>
        /// Draws one id from AppEnvironment.NextMaxId and returns it between the brva and ahoy
        /// keys.
        /// </summary>
        public IDesignActionResult getNewMaxId()
        {
            int newId = AppEnvironment.NextMaxId();
            string strcontent = ResourceKeys.brva() + newId.ToString() + ResourceKeys.ahoy();

            return Content(strcontent, null);
        }

        /// <summary>
        /// 一次获取多个数值
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public IDesignActionResult addNewMaxIds(int count)
        {
            // Draws count ids in total and reports only the last one, together with the count. For
            // count 3 there is one call here, then the loop runs for i = 3 and i = 2, making three
            // calls in all, and newId holds the third value. A count of 1, 0 or a negative number
            // draws exactly one id. The limit check comes after the first draw, so a count above
            // 100 still takes one id before the exception is thrown.
            int newId = AppEnvironment.NextMaxId();
            if (count > 100)
            {
                throw new Exception(ResourceKeys.brvb());
            }
            if (count > 1)
            {
                for (int i = count; i > 1; i--)
                {
                    newId = AppEnvironment.NextMaxId();
                }
            }
            // The reply holds the last id between the brva and brvc keys, then the requested
            // count, then ahoy.
            string strcontent = ResourceKeys.brva() + newId.ToString() + ResourceKeys.brvc() + count.ToString() + ResourceKeys.ahoy();

            return Content(strcontent, null);
        }

        /// <summary>
        /// Only the bbvb command is handled: ProcessRowJson receives the row JSON and the column
        /// id. Any other cmd returns the bruq key, the same as in control_op.
        /// </summary>
        [DesignHttpPost]
        public IDesignActionResult row_op(string cmd, string info, string _colId)
        {
            string reval = ResourceKeys.aizz();
            if (cmd == ResourceKeys.bbvb())
            {
                RowBusiness biz = new RowBusiness();
                reval = biz.ProcessRowJson(info, _colId);
            }
            else
            {
                reval = ResourceKeys.bruq();
            }

            return Content(reval, null);
        }

        /// <summary>
        /// Routes page operations by the bjvu parameter. It is taken from the form first, and from
        /// the query string only when the form value is empty. Each handler writes ContentType and
        /// Content into the shared contentResult, which is returned as is.
        /// </summary>
        public IDesignActionResult page_op()
        {
            DesignContentResult contentResult = new DesignContentResult();
            //获取request对象
            var oldRequest = HttpContext;
            ZmActiveRequest curRequest = Request;
            // The wrapper request's HttpMethod is copied from the underlying context before any
            // handler receives curRequest.
            curRequest.HttpMethod = oldRequest.Request.HttpMethod;
            var operate = Request.QueryFormString(ResourceKeys.bjvu());
            if (string.IsNullOrEmpty(operate))
            {
                operate = Request.QueryString(ResourceKeys.bjvu());
            }
            if (operate == ResourceKeys.brvd())
            {
                ReadAndResponseFile(operate, contentResult);
            }
            else if (operate == ResourceKeys.ahyn())
            {
                ReadAndResponseFile1(operate, contentResult);
            }
            else if (operate == ResourceKeys.brve())
            {
                ZeroButtonSave1(operate, contentResult);
            }
            else if (operate == ResourceKeys.brvf())
            {
                FormFileSaveOnServer2(curRequest, contentResult);
            }
            else if (operate == ResourceKeys.brvg())
            {
                ZeroButtonSave2(operate, contentResult);
            }
            else if (operate == ResourceKeys.brvh())
            {
                OneTableSave1(operate, contentResult);
            }
            else if (operate == ResourceKeys.brvi())
            {
                OneButtonSave1(operate, contentResult);
            }
            else if (operate == ResourceKeys.brvj())
            {
                ReadPageDesign(curRequest, contentResult);
            }
            else if (operate == ResourceKeys.brvk())
            {
                FormFileSaveOnServer(operate, contentResult);
            }
            else if (operate == ResourceKeys.brvl())
            {
                SingleTableSave2(curRequest, contentResult);
            }
            else if (operate == ResourceKeys.brvn())
            {
                OneTableSave2(curRequest, contentResult);
            }
            else if (operate == ResourceKeys.brvo())
            {
                OneButtonSave2(curRequest, contentResult);
            }
            else if (operate != ResourceKeys.brvm())
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.aizz();
            }

            return contentResult;
        }

        /// <summary>
        /// Checks a file path posted in the brvq field and sends it back with two flags. Client
        /// mode is detected on the raw value, before FileBackupProcess may cut it down to the
        /// quoted path inside it.
        /// </summary>
        private void FormFileSaveOnServer2(ZmActiveRequest curRequest, DesignContentResult contentResult)
        {
            string pageName = RequestReader.GetFormString(Request, ResourceKeys.brvp());
            string filePath = RequestReader.GetFormString(Request, ResourceKeys.brvq());
            if (string.IsNullOrEmpty(filePath))
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.brvr();
                return;
            }

            bool isClient = filePath.Contains(ResourceKeys.bjsg());//是客户端载入模式
            // The extracted path is trimmed and then checked for emptiness a second time, because
            // extraction can replace the value.
            filePath = FileBackupProcess(filePath).Trim();
            if (string.IsNullOrEmpty(filePath))
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.brvr();
                return;
            }
            //文件路径检测
            bool isWin = false;
            // The path prefix decides the platform flag. aqsn gives isWin false, ajsh gives true,
            // and any other prefix is rejected with brvs. aqsn is tested first, so a path that
            // matches both prefixes counts as not Windows.
            if (filePath.StartsWith(ResourceKeys.aqsn()))
            {
                isWin = false;
            }
            else if (filePath.StartsWith(ResourceKeys.ajsh()))
            {
                isWin = true;
            }
            else
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.brvs();
                return;
            }
            string loadImpleName = ResourceKeys.akle();

            contentResult.ContentType = ResourceKeys.ajki();
            // Each boolean is written as the ahxn key when true and the ahvp key when false. The
            // path and the akle loader name follow, and belh closes the text.
            contentResult.Content = ResourceKeys.brvt()
                + (isWin ? ResourceKeys.ahxn() : ResourceKeys.ahvp())
                + ResourceKeys.brvu()
                + (isClient ? ResourceKeys.ahxn() : ResourceKeys.ahvp())
                + ResourceKeys.brvv()
                + filePath
                + ResourceKeys.brvw()
                + loadImpleName
                + ResourceKeys.belh();

            return;
        }

        /// <summary>
        /// The markers are tested in order, brvx first and then brvy. The first one present decides
        /// where the quoted path is taken from. A path containing neither marker is returned
        /// unchanged.
        /// </summary>
        private string FileBackupProcess(string filePath)
        {
            if (filePath.Contains(ResourceKeys.brvx()))
            {
                return subFileName(filePath, ResourceKeys.brvx());
            }
            else if (filePath.Contains(ResourceKeys.brvy()))
            {
                return subFileName(filePath, ResourceKeys.brvy());
            }
            return filePath;
        }

        /// <summary>
        /// Returns the first quoted run after the first occurrence of compareStr. If the text after
        /// the marker is  = "a.txt" x, the first quote is at index 2, the rest becomes a.txt" x,
        /// the next quote is at index 5, and a.txt is returned. FileBackupProcess only passes a
        /// compareStr it has found in the path, so element [1] of the split exists.
        /// </summary>
        private string subFileName(string filePath, string compareStr)
        {
            string dataStr = filePath.Split(compareStr)[1];

            char splitChar = '"';
            // splitChar is passed by reference, but the second search again looks for either kind
            // of quote. The run therefore ends at the nearest quote of any kind.
            var startIndex = GetFirstMarkIndex(dataStr, ref splitChar);
            // When there is no opening quote, or no closing quote, the ahpr key is returned
            // instead of a path.
            if (startIndex == -1)
            {
                return ResourceKeys.ahpr();
            }
            dataStr = dataStr.Substring(startIndex + 1);
            startIndex = GetFirstMarkIndex(dataStr, ref splitChar);
            if (startIndex == -1)
            {
                return ResourceKeys.ahpr();
            }

            dataStr = dataStr.Substring(0, startIndex);

            return dataStr;
        }

        /// <summary>
        /// 找到字符串第一个分隔符的位置
        /// </summary>
        /// <param name="dataStr"></param>
        /// <param name="splitChar"></param>
        /// <returns></returns>
        private int GetFirstMarkIndex(string dataStr, ref char splitChar)
        {
            // Finds the earlier of the first single quote and the first double quote, and reports
            // which one it was through splitChar. It returns -1 when neither occurs, and then
            // splitChar is left as passed. For it's "x", the single quote at index 2 wins over the
            // double quote at index 5.
            int s = dataStr.IndexOf('\'');
            int d = dataStr.IndexOf('"');
            if (s < 0 && d < 0)
            {
                return -1;
            }
            //两种断定义都有时，比较哪个位置小，用小的断定义
            if (s >= 0 && d >= 0)
            {
                if (s > d)
                {
                    splitChar = '"';
                    return d;
                }
                else
                {
                    splitChar = '\'';
                    return s;
                }
            }
            if (s >= 0)
            {
                splitChar = '\'';
                return s;
            }
            //一定是d >= 0
            splitChar = '"';
            return d;
        }

        /// <summary>
        /// Merges a sub-table using three posted JSON hashes. The akfr value gives the table to
        /// merge, the brvz value is read into a SysSetForm, and the brwa value is read into the
        /// saved table. On success the returned message itself is serialised with a bdaj flag of
        /// true added. On failure its MsgContent goes through RespondError.
        /// </summary>
        private void FormFileSaveOnServer(string pageName, DesignContentResult contentResult)
        {
            string newContent = RequestReader.GetFormString(Request, ResourceKeys.akrm());
            string jsonstr = RequestReader.GetFormString(Request, ResourceKeys.akfr());
            string tableJson = RequestReader.GetFormString(Request, ResourceKeys.brvz());
            string frmJson = RequestReader.GetFormString(Request, ResourceKeys.brwa());
            ZmHash hash = JsonHelper.JsonToHash(jsonstr);
            SysSetTable settab = new SysSetTable();
            settab.ReadData(hash);
            StringBuilder sb = new StringBuilder();
            SysSetForm setForm = new SysSetForm();
            ZmHash hash2 = JsonHelper.JsonToHash(tableJson);
            setForm.ReadData(hash2);
            SysSetTable savedTable = new SysSetTable();
            ZmHash hash3 = JsonHelper.JsonToHash(frmJson);
            savedTable.ReadData(hash3);

            ZmReturnMsg msg = PageBuilder.MergeSubTable(defaultKey, settab, savedTable, setForm, sb);

            if (msg.IsStatusOk())
            {
                contentResult.ContentType = ResourceKeys.ajki();
                msg.Add(ResourceKeys.bdaj(), true);
                contentResult.Content = JsonHelper.HashToJson(msg);
            }
            else
            {
                RespondError(msg.MsgContent, contentResult);
            }
        }

        /// <summary>
        /// Creates a form from an existing table. The table is fetched by the serial in the akhd
        /// field. The akfr JSON supplies the chosen columns, the generation type and the captions
        /// passed to CreateFormFromTable.
        /// </summary>
        private void ZeroButtonSave1(string pageName, DesignContentResult contentResult)
        {
            StringBuilder sb = new StringBuilder();
            string tjson = RequestReader.GetFormString(Request, ResourceKeys.akhd());
            SysSetTable table = new SysSetTable() { SerialNo = tjson };
            SetTableService Tableser = BasicInstance<SetTableService>.Instance;
            SysSetTable savedTable = null;
            if (!Tableser.FetchRecord(defaultKey, table, out savedTable, ref sb))
            {
                RespondError(ResourceKeys.brwi(), contentResult);
                return;
            }
            string buttonCaption = RequestReader.GetFormString(Request, ResourceKeys.ahqd());
            ZmHash hash = JsonHelper.JsonToHash(RequestReader.GetFormString(Request, ResourceKeys.akfr()));
            ZmHashList columns = hash.GetHashListValue(ResourceKeys.bcmu());
            GenerateTypeEnum generateType;
            // The parse ignores case. If the text names no GenerateTypeEnum member, generateType
            // is left at the enum's default (zero) value and the call goes ahead.
            Enum.TryParse<GenerateTypeEnum>(hash.GetStringValue(ResourceKeys.brwj()), true, out generateType);
            string menubbsno = hash.GetStringValue(ResourceKeys.brwd());
            string formcaption = hash.GetStringValue(ResourceKeys.brwe());
            // formcaption and formcaption2 both read the brwe key, so the two arguments carry the
            // same value.
            string formcaption2 = hash.GetStringValue(ResourceKeys.brwe());

            ZmReturnMsg backMsg = PageBuilder.CreateFormFromTable(defaultKey, savedTable, columns, buttonCaption,
                hash.GetStringValue(ResourceKeys.akez()),
                hash.GetStringValue(ResourceKeys.atls()),
                hash.GetStringValue(ResourceKeys.bjdk()),
                hash.GetStringValue(ResourceKeys.betj()),
                hash.GetStringValue(ResourceKeys.brnc()),
                generateType, menubbsno, formcaption, formcaption2, sb);

            // Success wraps MsgContent between brwc and belh, the same envelope that
            // OneButtonSave1 and OneTableSave1 use.
            if (backMsg.IsStatusOk())
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.brwc() + backMsg.MsgContent + ResourceKeys.belh();
            }
            else
            {
                RespondError(backMsg.MsgContent, contentResult);
            }

        }

        /// <summary>
        /// Adds the columns of a posted table to an existing form's table. The source form is
        /// fetched by the serial in akrm. The stored table is fetched with the posted table itself
        /// as the lookup condition.
        /// </summary>
        private void OneButtonSave1(string pageName, DesignContentResult contentResult)
        {
            string srcFormSno = RequestReader.GetFormString(Request, ResourceKeys.akrm());
            ZmHash hash = JsonHelper.JsonToHash(RequestReader.GetFormString(Request, ResourceKeys.akfr()));
            SysSetTable newTable1 = new SysSetTable();
            newTable1.ReadData(hash);
            StringBuilder sb = new StringBuilder();
            SysSetForm srcForm = null;
            SetFormService Formser = BasicInstance<SetFormService>.Instance;
            SysSetForm src = new SysSetForm() { SerialNo = srcFormSno };
            if (!Formser.FetchRecord(defaultKey, src, out srcForm, ref sb))
            {
                RespondError(ResourceKeys.brwb(), contentResult);
                return;
            }

            //读取原表数据
            SysSetTable srcTable = null;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(defaultKey, newTable1, out srcTable, ref sb))
            {
                RespondError(ResourceKeys.aqof(), contentResult);
                return;
            }
            //排查列唯一性
            foreach (var col in newTable1.ColumnList)
            {
                // Every posted column name is checked against the stored table. The first name
                // already present stops the save with brmx plus that name, so no column is written
                // when any name clashes.
                if (SysSetColumn.FindColumnByName(srcTable.ColumnList, col.Name) != null)
                {
                    RespondError(ResourceKeys.brmx() + col.Name, contentResult);
                    return;
                }
            }

            var r = PageBuilder.SaveFormTableColumns(defaultKey, newTable1, srcForm, sb);
            if (r.IsStatusOk())
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.brwc() + r.MsgContent + ResourceKeys.belh();
            }
            else
            {
                RespondError(r.MsgContent, contentResult);
            }

        }

        /// <summary>
        /// Creates a new table and a form over it. The SysMaster record is looked up by the brnc
        /// value and supplies GenerateType. The database record is looked up by the posted table's
        /// DbSNO, and a failure there appends the service messages collected in sb.
        /// </summary>
        private void OneTableSave1(string pageName, DesignContentResult contentResult)
        {
            string newFormSno = RequestReader.GetFormString(Request, ResourceKeys.brna());
            string newFormName = RequestReader.GetFormString(Request, ResourceKeys.brnb());
            string newFormCaption = RequestReader.GetFormString(Request, ResourceKeys.brnc());
            string belongsbbsno = RequestReader.GetFormString(Request, ResourceKeys.brwd());
            string formCaption = RequestReader.GetFormString(Request, ResourceKeys.brwe());
            ZmHash hash = JsonHelper.JsonToHash(RequestReader.GetFormString(Request, ResourceKeys.akfr()));
            SysSetTable newTable = new SysSetTable();
            newTable.ReadData(hash);
            StringBuilder sb = new StringBuilder();
            SysMaster master = null;
            if (!BasicInstance<SysMasterService>.Instance.FetchRecord(defaultKey, new SysMaster { SerialNo = newFormCaption }, out master, ref sb))
            {
                RespondError(ResourceKeys.brlf(), contentResult);
                return;
            }
            SysSetDatabase setinfo = null;
            SysSetDatabase condi = new SysSetDatabase() { SerialNo = newTable.DbSNO };
            if (!BasicInstance<DatabaseService>.Instance.FetchRecord(defaultKey, condi, out setinfo, ref sb))
            {
                RespondError(string.Concat(ResourceKeys.awlv(), sb.ToString()), contentResult);
                return;
            }

            // Identity and audit fields are set only after both lookups pass, and they replace
            // whatever the posted JSON held: a fresh GUID serial, the current time for both
            // timestamps, enabled, and EntityTableType.Table.
            newTable.SerialNo = AppEnvironment.NewGuidString();
            newTable.CreatedTime = DateTime.Now;
            newTable.EditTime = DateTime.Now;
            newTable.IsEnabled = true;
            newTable.EntityType = EntityTableType.Table;
            // The table's pick lists are added before CreateTableAndForm runs.
            BasicInstance<PickListService>.Instance.AddRecord(defaultKey, newTable.PagePickList, ref sb);
            var r = PageBuilder.CreateTableAndForm(defaultKey, newTable, setinfo, ResourceKeys.ajvc(), newFormSno, newFormName, newFormCaption, master.GenerateType, belongsbbsno, formCaption, sb);
            if (r.IsStatusOk())
            {
                contentResult.ContentType = ResourceKeys.ajki();
                contentResult.Content = ResourceKeys.brwc() + r.MsgContent + ResourceKeys.belh();
            }
            else
            {
                RespondError(r.MsgContent, contentResult);
            }

        }

        /// <summary>
        /// Links a new sub-form, named by the posted button name, to a form and a table that are
        /// both posted as JSON. defaultKey serves as the page serial.
        /// </summary>
        private void ZeroButtonSave2(string pageName, DesignContentResult contentResult)
        {
            StringBuilder sb = new StringBuilder();
            string newFormName = RequestReader.GetFormString(Request, ResourceKeys.bbrq());
            string buttonName = RequestReader.GetFormString(Request, ResourceKeys.aqyd());
            string nsmastercaption = RequestReader.GetFormString(Request, ResourceKeys.brwf());
            string pageCurrSno = defaultKey;

            ZmHash formMoreHash = JsonHelper.JsonToHash(RequestReader.GetFormString(Request, ResourceKeys.brwg()));
            SysSetForm newForm = new SysSetForm();
            newForm.ReadData(formMoreHash);

            ZmHash tableModelHash = JsonHelper.JsonToHash(RequestReader.GetFormString(Request, ResourceKeys.brwh()));
            SysSetTable newTable = new SysSetTable();
            newTable.ReadData(tableModelHash);

            ZmHash buttonSnoHash = JsonHelper.JsonToHash(RequestReader.GetFormString(Request, ResourceKeys.akfr()));
            SysSetSubForm subForm = new SysSetSubForm();
            subForm.ReadData(buttonSnoHash);
            // Any identity the posted akfr hash held is replaced: the new-serial marker, the
            // button name, the current time for both timestamps, version 1, and change type
            // create.
            subForm.SerialNo = QuanoTec.Util.Com.SNO.NEW;
            subForm.Name = buttonName;
            subForm.CreatedTime = DateTime.Now;
            subForm.EditTime = DateTime.Now;
            subForm.Version = 1;
            subForm.SetChangeType(DataChangeType.create);

            // The first key column of the posted table becomes the relation key. The table must
            // define at least one key column, because indexing an empty result throws.
            SysSetColumn newid = SysSetColumn.ListKeyColumns(newTable.ColumnList)[0];
            ZmReturnMsg rMess = PageBuilder.CreateSubFormRelation(pageCurrSno, newForm, newTable, subForm, nsmastercaption, newTable.SerialNo, newForm.Name, newid, newFormName, buttonName, sb);
            if (rMess.IsStatusOk())
            {
                contentResult.ContentType = ResourceKeys.ajki();
                // Unlike the other save handlers, success returns MsgContent without the brwc/belh
                // envelope.
                contentResult.Content = rMess.MsgContent;
            }
            else
            {
                RespondError(rMess.MsgContent, contentResult);
            }

        }

        /// <summary>
        /// Error reply used by the page_op handlers: a JSON object with bdaj set to false and the
        /// message under anik, sent with the ajki content type.
        /// </summary>
        private void RespondError(string errocontent, DesignContentResult contentResult)
        {
            contentResult.ContentType = ResourceKeys.ajki();
            ZmHash pcenow = new ZmHash();
            pcenow.Add(ResourceKeys.bdaj(), false);
            pcenow.Add(ResourceKeys.anik(), errocontent);
            contentResult.Content = JsonHelper.HashToJson(pcenow);
        }

        /// <summary>
        /// Returns the form hash for the request's serial as JSON, with the akmt content type.
        /// </summary>
        private void OneTableSave2(ZmActiveRequest curRequest, DesignContentResult contentResult)
        {
            string json = JsonHelper.ObjectToJson(PageBuilder.LoadFormHash(curRequest.QuerySNO()));

            contentResult.ContentType = ResourceKeys.akmt();
            contentResult.Content = json;
        }

        /// <summary>
        /// Same lookup and same reply as OneTableSave2.
        /// </summary>
        private void OneButtonSave2(ZmActiveRequest curRequest, DesignContentResult contentResult)
        {
            string json = JsonHelper.ObjectToJson(PageBuilder.LoadFormHash(curRequest.QuerySNO()));

            contentResult.ContentType = ResourceKeys.akmt();
            contentResult.Content = json;
        }

        /// <summary>
        /// Builds the designer tree for a stored page. When the avpz flag equals aluc the page is
        /// loaded as a report, and any other value loads it as a form. iscaseform is true only when
        /// bjwn equals akfx. TryBuildDesignModel fills subform, the secondl list and complexPage,
        /// and takes GetNextId for generating ids.
        /// </summary>
        private void ReadPageDesign(ZmActiveRequest curRequest, DesignContentResult contentResult)
        {
            string sno = curRequest.QuerySNO();

            string preflag = Request.QueryFormString(ResourceKeys.avpz());
            bool iscaseform = Request.QueryFormString(ResourceKeys.bjwn()) == ResourceKeys.akfx();
            VerticalFlex subform = null;
            StringBuilder tMess = new StringBuilder();
            List<BaseDesignModel> secondl = new List<BaseDesignModel>();
            ButtonEventHolder complexPage = new ButtonEventHolder();
            if (preflag == ResourceKeys.aluc())
            {
                // The report and form paths differ only in the load type and in the error prefix,
                // brwk or aqcy, which is followed by the messages collected in tMess.
                if (!new LoadGenData().TryBuildDesignModel(secondl, defaultKey, LoadGenDataType.Report, sno, iscaseform, ref subform, complexPage, GetNextId, tMess, true, true, false))
                {
                    RespondError(ResourceKeys.brwk() + tMess.ToString(), contentResult);
                    return;
                }
            }
            else
            {
                if (!new LoadGenData().TryBuildDesignModel(secondl, defaultKey, LoadGenDataType.Form, sno, iscaseform, ref subform, complexPage, GetNextId, tMess, true, true, false))
                {
                    RespondError(ResourceKeys.aqcy() + tMess.ToString(), contentResult);
                    return;
                }
            }
            contentResult.ContentType = ResourceKeys.akmt();
            //先获取表单。把子表加入。
            complexPage.Children.Add(subform);
            complexPage.Children.AddRange(secondl);
            contentResult.Content = complexPage.ToJsonText();
        }

        /// <summary>
        /// Returns the report hash for the request's serial as JSON, with the akmt content type.
        /// </summary>
        private void SingleTableSave2(ZmActiveRequest curRequest, DesignContentResult contentResult)
        {
            string json = JsonHelper.ObjectToJson(PageBuilder.LoadReportHash(curRequest.QuerySNO()));

            contentResult.ContentType = ResourceKeys.akmt();
            contentResult.Content = json;
        }

        /// <summary>
        /// Saves a page edited in the designer. The request key is set from the posted _colId and
        /// the stored page row is found for it. The row's asii column selects form, report or
        /// free-page handling; any other value, or a missing record, throws with brtc plus the key.
        /// Operations and pick lists posted alongside are saved after that, followed by the log
        /// entry, the optional global CSS update and the brwu success reply.
        /// </summary>
        private void ReadAndResponseFile1(string pageName, DesignContentResult contentResult)
        {
            PageDataAttr pageDefineInfo = new PageDataAttr();
            pageDefineInfo.LoadFromRequest(Request);
            var pageInfoStr = RequestReader.GetFormString(Request, ResourceKeys.brwl());
            var fileName = RequestReader.GetFormString(Request, ResourceKeys.axep());
            List<SysPickList> plist = new List<SysPickList>();
            var picklist = RequestReader.GetFormString(Request, ResourceKeys.alho());
            JsonModelMapper.FillModelListFromJson(plist, picklist);
            List<SysOperate> oplist = new List<SysOperate>();
            var oplist1 = RequestReader.GetFormString(Request, ResourceKeys.axey());
            JsonModelMapper.FillModelListFromJson(oplist, oplist1);

            string pageCurrSno = defaultKey;
            StringBuilder tMess = new StringBuilder();
            // SetRequestKey must run before GetRequestKey is used, both for the row lookup and in
            // every error message below.
            SetRequestKey(pageDefineInfo._colId);
            //取得对应请求页面的设计定义
            ZmHash rowHash = new ZmHash();
            DataRow pageRow = PageBuilder.FindSinglePageRow(GetRequestKey(), rowHash);
            if (pageRow == null)
            {
                throw new Exception(string.Concat(ResourceKeys.brtc(), GetRequestKey().ToString()));
            }

            string belongsource = pageRow[ResourceKeys.asii()].ToString();

            if (belongsource == ResourceKeys.amkp())
            {
                SysSetForm formDefine = PageBuilder.FindSetForm(pageRow);
                if (formDefine == null)
                {
                    throw new Exception(string.Concat(ResourceKeys.brtc(), GetRequestKey().ToString()));
                }
                // The apwi column, lower-cased and compared with amcn, becomes SaveFormData's
                // isEdit flag. That flag chooses between the ViewScript path with sub-page
                // processing and the ViewHtml path.
                bool isNewWindows = pageRow[ResourceKeys.apwi()].ToString().ToLower() == ResourceKeys.amcn();
                SysSetForm pageModel = new SysSetForm();
                // fileName holds JSON here, not a path: it is parsed into the form model that is
                // saved below.
                ZmHash hash = JsonHelper.JsonToHash(fileName);
                pageModel.ReadData(hash);
                SaveFormData(pageDefineInfo, formDefine, pageModel, isNewWindows, pageInfoStr);
            }
            else if (belongsource == ResourceKeys.aluc())
            {
                SysReportMain rptModel = new SysReportMain();
                // The report JSON must map onto the model and carry a Name; otherwise the same
                // brtc error is thrown.
                if (!JsonModelMapper.FillModelFromJson(rptModel, fileName) || rptModel == null || string.IsNullOrEmpty(rptModel.Name))
                {
                    throw new Exception(string.Concat(ResourceKeys.brtc(), GetRequestKey().ToString()));
                }
                PageBuilder.SyncReportRecord(pageDefineInfo, rptModel);
            }
            else if (belongsource == ResourceKeys.alud())
            {
                SysFreePage freepage = PageBuilder.FindFreePageRow(pageRow);
                if (freepage == null)
                {
                    throw new Exception(string.Concat(ResourceKeys.brtc(), GetRequestKey().ToString()));
                }

                // The master record named by the free page's PageCode2 is loaded and passed to
                // SyncFreePageDesign.
                var onlyCase = PageBuilder.LoadMaster(pageCurrSno, freepage.PageCode2, ref tMess);

                SysFreePage pageModel2 = new SysFreePage();
                ZmHash hash = JsonHelper.JsonToHash(fileName);
                pageModel2.ReadData(hash);
                PageBuilder.SyncFreePageDesign(pageDefineInfo, freepage, pageModel2, onlyCase);

            }
            else
            {
                throw new Exception(string.Concat(ResourceKeys.brtc(), GetRequestKey().ToString()));
            }

            OperateService sysop = BasicInstance<OperateService>.Instance;
            // These saves run only after the page-specific save has finished. A failure throws
            // with the collected service messages appended.
            if (!sysop.AddRecord(pageCurrSno, oplist, ref tMess))
            {
                throw new Exception(string.Concat(ResourceKeys.brwm(), GetRequestKey().ToString(), tMess.ToString()));
            }
            PickListService sysplist = BasicInstance<PickListService>.Instance;
            if (!sysplist.AddRecord(pageCurrSno, plist, ref tMess))
            {
                throw new Exception(string.Concat(ResourceKeys.brwn(), GetRequestKey().ToString(), tMess.ToString()));
            }

            // The log text records the source kind, the page JSON and the page info string.
            WriteOperatorLog(ResourceKeys.brwo() + belongsource + ResourceKeys.brwp() + fileName + ResourceKeys.brwq() + pageInfoStr + ResourceKeys.brwr() + pageInfoStr + ResourceKeys.brws() + pageInfoStr);
            var sysMessage = RequestReader.GetFormString(Request, ResourceKeys.brwt());
            // Runs last, after all records are saved. An empty message skips it.
            ProcessSysMessage(sysMessage, pageCurrSno, tMess);

            contentResult.ContentType = ResourceKeys.ajki();
            contentResult.Content = ResourceKeys.brwu();
        }

        /// <summary>
        /// Updates the global extra CSS from an optional posted message. The text is parsed only
        /// when it contains a ']', and it has an effect only when its brwv flag is true.
        /// </summary>
        private void ProcessSysMessage(string sysMessage, string pageCurrSno, StringBuilder tMess)
        {
            if (string.IsNullOrEmpty(sysMessage)) return;
            if (sysMessage.Contains(']'))
            {
                ZmHash ajhash = JsonHelper.JsonToHash(sysMessage);
                if (ajhash.GetBoolValue(ResourceKeys.brwv()))
                {

                    var datalist = JsonHelper.HashListToJson(ajhash.GetHashListValue(ResourceKeys.brsw()));

                    // The list under brsw is serialised again and compared with the current global
                    // value. The in-memory setting and the asxn database field are written only
                    // when the two differ.
                    if (AppEnvironment.CurGlobal.GetExtraCssJson() != datalist)
                    {
                        AppEnvironment.CurGlobal.SetExtraCssJson(datalist);
                        BasicInstance<SysGlobalService>.Instance.UpdateRawField(pageCurrSno, AppEnvironment.CurGlobal.SerialNo, ResourceKeys.asxn(), datalist, ref tMess);

                    }
                }
            }
        }

        /// <summary>
        /// Saves the main form's design. The design and the data list are wrapped in a new
        /// DataListModel and the design packages are synced. With isEdit, each tab item found
        /// directly under the center part, or inside a ListPage child, is saved as its own sub-page
        /// through UpdateaccessProcessor. That pass runs before mainroot is serialised, because it
        /// moves process actions out of the shared data list and calls ClearItems on the sub-page
        /// containers; the main form's JSON then holds only what remains.
        /// </summary>
        public static void SaveFormData(PageDataAttr dataattr, SysSetForm setForm, SysSetForm savedForm, bool isEdit, string funPageJson)
        {
            // Every save in this chain uses the akfh key as the database serial.
            string CurrDbSno = ResourceKeys.akfh();
            StringBuilder tMess = new StringBuilder();
            //重新生成json字符串。
            DataListModel mainroot = new DataListModel();
            mainroot.centerPart = dataattr.info.centerPart;
            mainroot.DataList = dataattr.datalist;

            savedForm.DesignType = DesignTypeEnum.OnLine;
            PageBuilder.SyncDesignPackages(dataattr.info.centerPart, BillFunctionType.form, savedForm, tMess);
            if (isEdit)
            {
                ZmHash ajhash = JsonHelper.JsonToHash(funPageJson);
                foreach (BaseDesignModel model in mainroot.centerPart.Children)
                {
                    if (model is TabControlDesigner)
                    {
                        foreach (TabItemDesigner sufmodel in (model as TabControlDesigner).Children)
                        {
                            UpdateaccessProcessor(CurrDbSno, dataattr, sufmodel, setForm, ajhash, ref tMess);
                        }
                    }
                    else if (model is ListPage)
                    {
                        foreach (BaseDesignModel submodel in (model as ListPage).Children)
                        {
                            if (submodel is TabControlDesigner)
                            {
                                foreach (TabItemDesigner sufmodel in (submodel as TabControlDesigner).Children)
                                {
                                    UpdateaccessProcessor(CurrDbSno, dataattr, sufmodel, setForm, ajhash, ref tMess);
                                }
                            }
                        }
                    }
                }

                // Related tables and the main form's fields are saved after all tab items have
                // been processed, and only then is the JSON taken.
                UpdateRelateFormpages(CurrDbSno, ajhash, setForm, savedForm, ref tMess);
                CreateOrModify(CurrDbSno, setForm, savedForm, ref tMess);
                savedForm.ViewScript = mainroot.ToJsonText();
            }
            else
            {
                CreateOrModify(CurrDbSno, setForm, savedForm, ref tMess);
                savedForm.ViewHtml = mainroot.ToJsonText();
            }
            // UpdateRecord runs before SaveForm. Any failure throws with the messages collected so
            // far. SaveForm receives the same isEdit flag that chose between ViewScript and
            // ViewHtml.
            if (!BasicInstance<SetFormService>.Instance.UpdateRecord(CurrDbSno, savedForm, ref tMess))
            {
                throw new Exception(tMess.ToString());
            }
            if (!BasicInstance<SetFormService>.Instance.SaveForm(CurrDbSno, savedForm, isEdit, ref tMess))
            {
                throw new Exception(tMess.ToString());
            }
        }

        /// <summary>
        /// 处理数据表和操作界面的逻辑
        /// </summary>
        private static void UpdateRelateFormpages(string CurrDbSno, ZmHash ajhash, SysSetForm setForm, SysSetForm savedForm, ref StringBuilder tMess)
        {
            // Reads the table under axfa and applies its change type. Create adds the record and
            // then syncs the physical table. Modify updates the row through SysSetTableDal and
            // saves the columns. Delete removes the record. Any other type saves only the columns.
            var hash = ajhash.GetHashValue(ResourceKeys.axfa());
            SysSetTable settab = new SysSetTable();
            settab.ReadData(hash);
            var columnList = settab.ColumnList;
            if (settab.GetChangeType() == DataChangeType.create)
            {
                BasicInstance<SetTableService>.Instance.AddRecord(CurrDbSno, settab, ref tMess);
                BasicInstance<SetTableService>.Instance.SyncPhysicalTable(CurrDbSno, settab, ref tMess);
            }
            else if (settab.GetChangeType() == DataChangeType.modify)
            {
                (new SysSetTableDal()).Update(settab, ref tMess);

                BasicInstance<ColumnService>.Instance.SaveColumns(CurrDbSno, settab.SerialNo, columnList, ref tMess);
            }
            else if (settab.GetChangeType() == DataChangeType.delete)
            {
                BasicInstance<SetTableService>.Instance.RemoveRecord(CurrDbSno, settab, ref tMess);
            }
            else
            {
                BasicInstance<ColumnService>.Instance.SaveColumns(CurrDbSno, settab.SerialNo, columnList, ref tMess);
            }
        }

        /// <summary>
        /// Applies the field changes carried by savedForm. The existing fields are loaded in order
        /// for setForm's serial, unless savedForm is new. A new form gets an empty list, so every
        /// dirty field is added and no delete runs. A failed load throws with brww.
        /// </summary>
        private static void CreateOrModify(string CurrDbSno, SysSetForm setForm, SysSetForm savedForm, ref StringBuilder tMess)
        {
            List<SysSetFormField> fields = savedForm.Fields;

            List<SysSetFormField> oldfields = null;
            if (savedForm.GetDataChangeType() == DataChangeType.create)
            {
                oldfields = new List<SysSetFormField>();
            }
            else
            {
                SysSetFormField condi = new SysSetFormField { FormSNO = setForm.SerialNo };
                if (!BasicInstance<FormFieldService>.Instance.LoadFieldsOrdered(CurrDbSno, condi, out oldfields, ref tMess))
                {
                    throw new Exception(ResourceKeys.brww());
                }
            }

            // Deleted fields are removed only when they already exist. Dirty fields are updated
            // when found by serial and added otherwise. Fields that are neither deleted nor dirty
            // are left alone.
            foreach (var fld in fields)
            {
                if (fld.IsDelete)
                {
                    //只有存在的分录才删除
                    if (SysSetFormField.FindBySno(oldfields, fld.SerialNo) != null)
                    {
                        BasicInstance<FormFieldService>.Instance.RemoveRecord(CurrDbSno, fld, ref tMess);
                    }
                }
                else if (fld.IsDirty)
                {
                    if (SysSetFormField.FindBySno(oldfields, fld.SerialNo) != null)
                    {
                        BasicInstance<FormFieldService>.Instance.UpdateRecord(CurrDbSno, fld, ref tMess);
                    }
                    else
                    {
                        BasicInstance<FormFieldService>.Instance.AddRecord(CurrDbSno, fld, ref tMess);
                    }
                }
            }
        }

        /// <summary>
        /// Saves one sub-page container into pageModel. The container is placed in a new
        /// DataListModel. When ispagevariable is set, the form is marked on-line and its JSON goes
        /// to ViewScript if a data list is included, or to ViewHtml if not. With withDataList, the
        /// process actions belonging to this form are moved out of the shared list even when
        /// ispagevariable is false.
        /// </summary>
        private static void UpdateformSaveAttrOrNot(string CurrDbSno, bool ispagevariable, PageDataAttr dataattr, SysSetForm pageModel, PageContainer container, bool withDataList, ref StringBuilder tMess)
        {
            DataListModel listModel = new DataListModel();
            listModel.centerPart.Children.Add(container);
            if (ispagevariable)
            {
                pageModel.DesignType = DesignTypeEnum.OnLine;
            }
            if (withDataList)
            {
                listModel.DataList = new datalistAttr();
                MoveProcessActions(dataattr.datalist, listModel.DataList, pageModel);
                if (ispagevariable)
                {
                    pageModel.ViewScript = listModel.ToJsonText();
                }
            }
            else if (ispagevariable)
            {
                pageModel.ViewHtml = listModel.ToJsonText();
            }
            // ClearItems runs last, after serialisation. The container's items are then stored
            // only on this sub-form and are absent when the enclosing form is serialised later.
            container.ClearItems();
        }

        /// <summary>
        /// A new form is only added. An existing form is updated and then saved twice, once with
        /// isEdit true and once with false, the two flag values that SaveFormData passes on its
        /// edit and non-edit paths.
        /// </summary>
        private static void UpdateformDefinfo(string CurrDbSno, SysSetForm form, ref StringBuilder tMess)
        {
            if (form.GetDataChangeType() == DataChangeType.create)
            {
                BasicInstance<SetFormService>.Instance.AddRecord(CurrDbSno, form, ref tMess);
                return;
            }
            BasicInstance<SetFormService>.Instance.UpdateRecord(CurrDbSno, form, ref tMess);
            BasicInstance<SetFormService>.Instance.SaveForm(CurrDbSno, form, true, ref tMess);
            BasicInstance<SetFormService>.Instance.SaveForm(CurrDbSno, form, false, ref tMess);
        }

        /// <summary>
        /// Moves every action whose pathValue starts with auhj + form name + ajsf from source to
        /// target. The loop runs backwards so that RemoveAt never shifts an index not yet visited,
        /// and Insert(0) keeps the original order. For example, source [A*, B, C*] gives target
        /// [A*, C*] and leaves source [B]. Actions with a null pathValue stay where they are.
        /// </summary>
        private static void MoveProcessActions(datalistAttr source, datalistAttr target, SysSetForm form)
        {
            string prefix = ResourceKeys.auhj() + form.Name + ResourceKeys.ajsf();
            for (int n = source.ProcessActions.Count - 1; n >= 0; n--)
            {
                dataProcessAttr action = source.ProcessActions[n];
                if (action.pathValue != null && action.pathValue.StartsWith(prefix))
                {
                    source.ProcessActions.RemoveAt(n);
                    target.ProcessActions.Insert(0, action);
                }
            }
        }

        /// <summary>
        /// Saves one tab item as its own sub-page. The entry for the tab's Title is looked up in
        /// ajhash, and without an entry nothing happens. A new page model is used as is and is
        /// always serialised. An existing page is fetched by name and serialised only when RunAt is
        /// 1 and the sub-form is private.
        /// </summary>
        private static void UpdateaccessProcessor(string CurrDbSno, PageDataAttr dataattr, TabItemDesigner model, SysSetForm setform, ZmHash ajhash, ref StringBuilder tMess)
        {
            SysSetForm model3 = new SysSetForm() { Name = model.Title };
            var pageset = UpdateUtilAndHelper(ajhash, model.Title);
            if (pageset == null) return;

            SysSetForm pageModel = new SysSetForm();
            var hash1 = pageset.GetHashValue(ResourceKeys.axep());
            pageModel.ReadData(hash1);

            var pickhash = pageset.GetHashValue(ResourceKeys.axev());
            var mastmodel = new SysSetSubForm();
            mastmodel.ReadData(pickhash);

            //如果是新增的。
            SysSetForm page3;
            var ispagevariable = false;
            if (pageModel.GetDataChangeType() == DataChangeType.create)
            {
                page3 = pageModel;
                ispagevariable = true;
            }
            else
            {
                BasicInstance<SetFormService>.Instance.FetchByName(CurrDbSno, model3, out page3, ref tMess);
                ispagevariable = pageModel.RunAt == 1 && mastmodel.IsPrivate;
            }

            if (page3 != null)
            {
                // Nested tab items recurse with this page model and this page's entry, so deeper
                // sub-pages are looked up in the axer list of this entry. Under a ListPage, the
                // nested tabs are processed before the ListPage itself is serialised and cleared.
                foreach (var item1 in model.Children)
                {
                    if (item1 is DetailPage)
                    {
                        DetailPage attr = item1 as DetailPage;
                        // A DetailPage is saved without a data list, so no process actions move
                        // for it.
                        UpdateformSaveAttrOrNot(CurrDbSno, ispagevariable, dataattr, pageModel, attr, false, ref tMess);
                    }
                    else if (item1 is WindowDesigner)
                    {
                        foreach (var submodel1 in (item1 as WindowDesigner).Children)
                        {
                            if (submodel1 is ListPage)
                            {
                                ListPage attr = submodel1 as ListPage;
                                foreach (var submodel2 in attr.Children)
                                {
                                    if (submodel2 is TabControlDesigner)
                                    {
                                        foreach (TabItemDesigner tabItem in (submodel2 as TabControlDesigner).Children)
                                        {
                                            UpdateaccessProcessor(CurrDbSno, dataattr, tabItem, pageModel, pageset, ref tMess);
                                        }
                                    }
                                }
                                UpdateformSaveAttrOrNot(CurrDbSno, ispagevariable, dataattr, pageModel, attr, true, ref tMess);
                            }
                            else if (submodel1 is TabControlDesigner)
                            {
                                foreach (TabItemDesigner tabItem in (submodel1 as TabControlDesigner).Children)
                                {
                                    UpdateaccessProcessor(CurrDbSno, dataattr, tabItem, pageModel, pageset, ref tMess);
                                }
                            }
                        }
                    }
                }

                //处理页面逻辑
                UpdateformDefinfo(CurrDbSno, pageModel, ref tMess);

                // After the containers and the page form record, the operations listed under axey
                // are read into records and added in one call.
                List<SysOperate> ops = new List<SysOperate>();
                foreach (ZmHash item in pageset.GetHashListValue(ResourceKeys.axey()))
                {
                    SysOperate aa = new SysOperate();
                    aa.ReadData(item);
                    ops.Add(aa);
                }
                BasicInstance<OperateService>.Instance.AddRecord(CurrDbSno, ops, ref tMess);

                //辅助功能页的处理 新增、更新、删除
                if (mastmodel.GetChangeType() == DataChangeType.create)
                {
                    // The sub-form record follows its own change type; any other change type
                    // leaves it untouched.
                    BasicInstance<SetSubFormService>.Instance.AddRecord(CurrDbSno, mastmodel, ref tMess);
                }
                else if (mastmodel.GetChangeType() == DataChangeType.modify)
                {
                    BasicInstance<SetSubFormService>.Instance.UpdateRecord(CurrDbSno, mastmodel, ref tMess);
                }
                else if (mastmodel.GetChangeType() == DataChangeType.delete)
                {
                    BasicInstance<SetSubFormService>.Instance.RemoveRecord(CurrDbSno, mastmodel, ref tMess);
                }

                //辅助功能页下属页表的处理
                var rellist = new List<SysSetFormRelation>();
                // Relations listed under axew are read and saved together through SaveAll.
                var onepickfhash = pageset.GetHashListValue(ResourceKeys.axew());
                foreach (ZmHash kk in onepickfhash)
                {
                    SysSetFormRelation relation = new SysSetFormRelation();
                    relation.ReadData(kk);
                    rellist.Add(relation);
                }
                BasicInstance<SysSetFormRelationService>.Instance.SaveAll(CurrDbSno, rellist, ref tMess);
            }

            // Table changes are applied even when no page form was found. The field changes need
            // page3, because its serial selects the existing fields to compare against.
            UpdateRelateFormpages(CurrDbSno, pageset, page3, pageModel, ref tMess);
            if (page3 != null)
            {
                CreateOrModify(CurrDbSno, page3, pageModel, ref tMess);
            }
        }

        /// <summary>
        /// Returns the first entry in the axer list whose axep hash has akez equal to pageName, or
        /// null when there is none. With duplicate names, only the first entry is used.
        /// </summary>
        private static ZmHash UpdateUtilAndHelper(ZmHash ajhash, string pageName)
        {
            foreach (ZmHash hh in ajhash.GetHashListValue(ResourceKeys.axer()))
            {
                //页面需要修改
                if (hh.GetHashValue(ResourceKeys.axep()).GetStringValue(ResourceKeys.akez()) == pageName)
                {
                    return hh;
                }
            }
            return null;
        }

        public void ReadAndResponseFile(string cmd, DesignContentResult contentResult)
        {
        }

    }
}
