/*
 * Serves one API call. It works out which app, category, function and operation the request
 * targets: from query-string parameters when a function key is given, otherwise from a stored page
 * definition or the segments of the request path. It then runs the matching request script or
 * formula and writes the result back. Binary results are written raw with their own content type.
 * Other results become a hash written as JSON, and RPC replies also carry serializer type data.
 * The record-building overloads walk a hash or script class instance recursively and build a
 * nested description of its keys, kinds and column metadata.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Binding;
using Bindings;
using Containers;
using Core2;
using DataAccess2;
using System;
using System.Text;
using Utilities;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using DallaRen.Native;

namespace QuanoTec.WebApp.Service
{
    public class ApiAjaxHandler
    {
        protected UserSession CurrentSession;

        /// <summary>
        /// Query-string values are kept unless the function key parameter is empty. In that case
        /// the path is consulted, and each route field it can fill replaces the value read from the
        /// query.
        /// </summary>
        public void ProcessRequest(ZmActiveRequest request) {
            var funKey = request.QueryString(ResourceKeys.apfp());
            var opName = request.QueryString(ResourceKeys.apfo());
            request.AppName = request.QueryString(ResourceKeys.apfn());
            request.Catagory = request.QueryString(ResourceKeys.apfm());
            request.FunKey = funKey;
            request.Operator = opName;
            // Each flag is true only when its parameter equals ResourceKeys.akfx() exactly, so a
            // missing or different value gives false.
            var isRpc = request.QueryString(ResourceKeys.apfk()) == ResourceKeys.akfx();
            var needInvokeLog = request.QueryString(ResourceKeys.apfl()) == ResourceKeys.akfx();
            if (string.IsNullOrEmpty(request.FunKey)) {
                string path = request.getRequestPath();
                var norPath = path;
                // Only one leading slash is removed, so the page lookup gets the path in relative
                // form.
                if (norPath.StartsWith('/')) {
                    norPath = norPath.Substring(1);
                }

                var dicForm = new ZmHash();
                // A stored page definition for the path takes priority over deriving the route
                // from the path segments.
                var row = LoadGenData.GetSinglePage(norPath, dicForm, true, ResourceKeys.akgy());
                if (row != null) {
                    request.AppName = row[ResourceKeys.apvp()].ToString();
                    request.Catagory = row[ResourceKeys.apvq()].ToString();
                    request.FunKey = row[ResourceKeys.apvr()].ToString();
                    request.Operator = row[ResourceKeys.apvs()].ToString();
                } else {
                    // Segments are read from the end. For "/a/b/c/d.x" the split gives five parts,
                    // the first one empty, so AppName = a, Catagory = b, FunKey = c and Operator =
                    // d.x, later cut to d. Shorter paths fill only the rightmost fields, and the
                    // rest keep their query-string values.
                    var definedByDirs = path.Split('/');
                    if (definedByDirs.Length > 3) {
                        request.AppName = definedByDirs[definedByDirs.Length - 4];
                    }

                    if (definedByDirs.Length > 2) {
                        request.Catagory = definedByDirs[definedByDirs.Length - 3];
                    }

                    if (definedByDirs.Length > 1) {
                        request.FunKey = definedByDirs[definedByDirs.Length - 2];
                    }

                    // The derived names are checked against stored data. When a row comes back,
                    // its values replace them: the function key is read from the ajsv column
                    // rather than apvr as in the page branch, and the operator is still taken from
                    // the path.
                    var dt = LoadGenData.QueryWithFallback(request.AppName, request.Catagory, request.FunKey);
                    if (dt.Rows.Count > 0) {
                        row = dt.Rows[0];
                        request.AppName = row[ResourceKeys.apvp()].ToString();
                        request.Catagory = row[ResourceKeys.apvq()].ToString();
                        request.FunKey = row[ResourceKeys.ajsv()].ToString();
                    }

                    if (definedByDirs.Length > 0) {
                        request.Operator = definedByDirs[definedByDirs.Length - 1];
                        // Everything from the first dot on is dropped, so "save.json" becomes
                        // "save".
                        if (request.Operator.IndexOf('.') > -1) {
                            request.Operator = request.Operator.Split('.')[0];
                        }
                    }
                }
            }

            // With no operator, nothing is run and nothing is written to the response.
            if (!string.IsNullOrEmpty(request.Operator)) {
                object returnResult = null;
                // The non-short-circuit | evaluates both sides. The script path is taken when the
                // operator ends with either suffix or the call is RPC.
                if ((request.Operator.EndsWith(ResourceKeys.apvt()) || request.Operator.EndsWith(ResourceKeys.apvu())) | isRpc) {
                    var reverseSelect = request.Operator;
                    // Every occurrence of either suffix, not only a trailing one, is replaced with
                    // ResourceKeys.ahpr(), and the scripts are loaded while Operator holds this
                    // changed name.
                    request.Operator = request.Operator.Replace(ResourceKeys.apvt(), ResourceKeys.ahpr()).Replace(ResourceKeys.apvu(), ResourceKeys.ahpr());
                    if (isRpc) {
                        //如果是RPC调用（直接把远方对象返回回来），则加上反序处理
                        reverseSelect = request.Operator + ResourceKeys.apvu();
                    }

                    var dictMaiming = ResourceKeys.akfh();
                    var eval = new System.Text.StringBuilder();
                    var maimingTable = FormularForm.LoadRequestScripts(dictMaiming, request, ref eval);
                    // Operator is switched back only after loading, so the invocation sees the
                    // original name, or for RPC the changed name plus ResourceKeys.apvu(). Moving
                    // this assignment above the load would make the load see that suffixed name
                    // instead.
                    request.Operator = reverseSelect;
                    returnResult = FormularForm.InvokeRequestScript(request, maimingTable);
                } else {
                    returnResult = FormularForm.RunFormulaRequest(request);
                }

                if (returnResult != null) {
                    // A RequestHolder is expected to carry a (content type, bytes) tuple. It is
                    // written raw and the method returns, which skips JSON output and the monitor
                    // log.
                    if (returnResult is RequestHolder) {
                        var r = returnResult as RequestHolder;
                        var retBytes = r.Value as Tuple<string, byte[]>;
                        var rep = request.CreateOrGetResponse();
                        rep.ContentType = retBytes.Item1;
                        rep.WriteBytes(retBytes.Item2, 0, retBytes.Item2.Length);
                        return;
                    }

                    OutResultToResponse(request, returnResult, isRpc);
                }
            }
        }

        /// <summary>
        /// A HashObject is unwrapped to its hash first. A null result, or a hash that comes back
        /// null, writes nothing.
        /// </summary>
        private void OutResultToResponse(ZmActiveRequest request, object retObj, bool isRpc) {
            object docRes = retObj;
            if (retObj is HashObject) {
                docRes = (retObj as HashObject).GetHash();
            }

            if (docRes != null) {
                if (isRpc == true) {
                    // RPC replies pack the value hash under ajua and the serializer's type data
                    // under apvv, so the caller receives both the data and what it needs to
                    // restore its types.
                    var dictRpcResult = new ZmHash();
                    var typeDict = HashSerializer.Serialize(docRes);
                    var valueDict = JsonConverter2.ToHash(docRes);
                    dictRpcResult.Add(ResourceKeys.ajua(), valueDict);
                    dictRpcResult.Add(ResourceKeys.apvv(), typeDict);

                    var json = JsonHelper.ObjectToJson<ZmHash>(dictRpcResult);
                    request.ResponseWriteJson(json);
                } else {
                    // Plain replies send only the value hash, and it is passed to the request
                    // monitor before being written; the RPC branch does not log.
                    var dict = JsonConverter2.ToHash(docRes);
                    OutToResponseRecord(request, dict);
                    var json = JsonHelper.ObjectToJson<ZmHash>(dict);
                    request.ResponseWriteJson(json);
                }
            }
        }

        private void OutToResponseRecord(ZmActiveRequest request, ZmHash dict) {
            // Nothing is logged unless AppEnvironment.CurRequestMonitor is on. The body is read
            // only for POST requests and otherwise stays ResourceKeys.ahpr().
            if (AppEnvironment.CurRequestMonitor) {
                var requestBody = ResourceKeys.ahpr();
                if (request.IsPost()) {
                    requestBody = request.GetPostJson();
                }

                // The four route fields are joined by ZmNameSpace.JoinNotEmpty with
                // ResourceKeys.akgy(), the same value given to the page lookup, to name the call
                // in the log.
                var nameSpace = ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), new string[] { request.AppName, request.Catagory, request.FunKey, request.Operator });
                // The dict is serialized here for the log and again by the caller for the
                // response.
                Util.Com.RequestMonitor.SaveTextLog(request.HttpMethod, nameSpace, request.getRequestPath(), Util.Com.RequestMonitor.BuildQueryString(request),
                    requestBody, JsonHelper.ObjectToJson<ZmHash>(dict));
            }
        }

        /// <summary>
        /// 转成标准字典格式
        /// </summary>
        private void OutToResponseRecord(ZmHash dict, ZmHash resultDict) {
            // Each key gets a record holding its name under ajsv and the kind ajay under aknn. The
            // branches below add shape details by value type, and a value of any other type keeps
            // just those two entries.
            var keys = dict.Keys;
            foreach (string key in keys) {
                var record = new ZmHash();
                record.Add(ResourceKeys.ajsv(), key);//列名
                record.Add(ResourceKeys.aknn(), ResourceKeys.ajay());
                var value = dict[key];

                if (value is ClassObject) {
                    var obj = value as ClassObject;
                    if (obj != null) {
                        OutToResponseRecord(obj, record);
                        resultDict.Add(key, record);
                    }
                } else if (value is ListInstance) {
                    // Lists are described by their first item only, because the loop describes one
                    // ClassObject and breaks. That call sets aitm to akno and ahqd to the class
                    // name, so aitm is set back to aknq, leaving the element's class name with the
                    // list kind. An empty list keeps aknq in both fields.
                    record.Add(ResourceKeys.aitm(), ResourceKeys.aknq());
                    record.Add(ResourceKeys.ahqd(), ResourceKeys.aknq());

                    var jsonArray = value as ListInstance;
                    foreach (ClassObject obj in jsonArray.GetItems()) {
                        OutToResponseRecord(obj, record);

                        record.Set(ResourceKeys.aitm(), ResourceKeys.aknq());
                        break;
                    }
                    resultDict.Add(key, record);
                } else if (value is ZmHash) {
                    // Nested hashes are described recursively into a new hash stored under aknp.
                    var Hash_item = value as ZmHash;
                    record.Set(ResourceKeys.ahqd(), ResourceKeys.ajay());
                    record.Set(ResourceKeys.aitm(), ResourceKeys.ajay());

                    var valueDict = new ZmHash();
                    record.Set(ResourceKeys.aknp(), valueDict);
                    OutToResponseRecord(Hash_item, valueDict);

                    resultDict.Add(key, record);
                } else if (value is ZmHashList) {
                    var hashList_item = value as ZmHashList;
                    record.Set(ResourceKeys.ahqd(), ResourceKeys.apvw());
                    record.Set(ResourceKeys.aitm(), ResourceKeys.apvw());
                    // As with lists, only the first hash is described, and an empty list gets no
                    // aknp entry.
                    foreach (ZmHash listItem in hashList_item) {
                        var dictList_item = new ZmHash();
                        record.Set(ResourceKeys.aknp(), dictList_item);
                        OutToResponseRecord(listItem, dictList_item);

                        break;
                    }
                    resultDict.Add(key, record);
                } else {
                    resultDict.Add(key, record);
                }
            }
        }

        private void OutToResponseRecord(ClassObject ent, ZmHash resultDic) {
            // The class name is the source unit's namespace and the declaration's name joined by
            // ResourceKeys.aige(). Set overwrites any ahqd, aitm or aknp the caller already put in
            // the record.
            var className = ent.GetClassConstructor().SourceUnit.GetNamespace() + ResourceKeys.aige() + ent.GetClassConstructor().Declaration.GetName();
            resultDic.Set(ResourceKeys.ahqd(), className);
            resultDic.Set(ResourceKeys.aitm(), ResourceKeys.akno());
            var descDic = new ZmHash();
            resultDic.Set(ResourceKeys.aknp(), descDic);
            OutPropertiesToRecord(ent, descDic);
        }

        private void OutPropertiesToRecord(ClassObject ent, ZmHash resultDic) {
            var ctx = ent.GetClassConstructor().CollectMetadata();
            // Every metadata column becomes an entry keyed by its resolved name. Required columns
            // get no description. Instead, when the column's descriptor is an AccessorDescriptor
            // whose current value is a ClassObject, that object is described recursively into the
            // same entry. Other columns carry their Description under ahqd.
            foreach (ColumnDefinition item in ctx.Columns) {
                if (item.IsRequired) {
                    var result = new ZmHash();
                    result.Add(ResourceKeys.aknn(), ResourceKeys.ajdw());
                    result.Add(ResourceKeys.ajsv(), item.ResolveName(false));
                    var descriptor = ent.GetClassConstructor().GetDescriptor(item.Declaration.Name);
                    if (descriptor is AccessorDescriptor) {
                        var cls = descriptor.ReadValue(ent) as ClassObject;
                        if (cls != null) {
                            OutToResponseRecord(cls, result);
                        }
                    }
                    resultDic.Add(item.ResolveName(false), result);
                } else {
                    var result = new ZmHash();
                    result.Add(ResourceKeys.ajsv(), item.ResolveName(false));
                    result.Add(ResourceKeys.aknn(), ResourceKeys.ajdw());
                    result.Add(ResourceKeys.ahqd(), item.Description);
                    resultDic.Add(item.ResolveName(false), result);
                }
            }
        }

        public bool IsReusable {
            get { return true; }
        }
    }
}
