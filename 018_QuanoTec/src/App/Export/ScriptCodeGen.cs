/*
 * Converts between JSON text, the Nodes model and generated code, with every member static and no
 * shared state. ParseModel, CreateFromJson and CreateNodeFromJson parse JSON with System.Text.Json
 * and let the model object read itself through a TextJsonGetData wrapper. WriteCode,
 * GenerateZmScript, GenerateJavaScript and RenderModel write a model into a LanguageWriter, using
 * the WriteOptions built by CreateGenContext from the global's company, product and name codes.
 * GroupTextsByKey walks every JSON object and groups objects by their ahqd() value. CollectTexts
 * and BuildHashFromText turn two of those groups into ID lists stored in a ZmHash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Text.Json;
using QuanoTec.Sys.GenCode;
using Core2;

namespace App.Export
{
    class ScriptCodeGen
    {
        /*
         * UIJson对象转换为脚本
         */
        internal static string GenerateZmScript(Nodes.ItemCatalog _UIJsonObj, WriteOptions content)
        {
            LanguageWriter lw = new LanguageWriter(DallaRen.LanguageType.ZmScript);
            // Both Generate methods differ only in the language the writer is created with.
            return WriteCode(_UIJsonObj, lw, content);
        }
        /*
        * UIJson对象转换为JS
        */
        internal static string GenerateJavaScript(Nodes.ItemCatalog _UIJsonObj, WriteOptions content)
        {
            LanguageWriter lw = new LanguageWriter(DallaRen.LanguageType.JavaScript);

            return WriteCode(_UIJsonObj, lw, content);
        }
        /*
       * UIJson对象转换为脚本
       */
        internal static string WriteCode(Nodes.ItemCatalog json, LanguageWriter lw, WriteOptions content)
        {
            // The catalog is both the receiver and the root argument, so nested writers can refer
            // back to the whole document.
            json.WriteFields(lw, json, content);
            string res = lw.ToString();
            return res;
        }
        /*
        * 将脚本字符串转换为UIJson对象。传入脚本中JSon部分
        */
        internal static Nodes.ItemCatalog ParseModel(string _json)
        {
            // MaxDepth is raised from the default of 64 to 2048 so deeply nested UI trees still
            // parse.
            JsonElement root = JsonDocument.Parse(_json, new JsonDocumentOptions() { MaxDepth = 2048 }).RootElement;
            TextJsonGetData _TextJsonGetData = new TextJsonGetData();
            _TextJsonGetData.RootElement = root;
            Nodes.ItemCatalog _UIJsonObj = new Nodes.ItemCatalog();
            // The catalog fills itself from the wrapped root element; the JsonDocument itself is
            // never disposed here.
            _UIJsonObj.ReadFields(_TextJsonGetData);
            return _UIJsonObj;
        }
        #region A2_UIScriptGenCode 所需的方法
        internal static void DumpFileHashes()
        {
            // Reads the JSON file named by awrz() as UTF-8 and builds the same ID hash that
            // BuildHashFromText returns.
            string json = File.ReadAllText(ResourceKeys.awrz(), Encoding.UTF8);
            List<string> idList = new List<string>();
            List<string> iidList = new List<string>();
            CollectTexts(json, idList, iidList);
            ZmHash h = BuildHashFromText(json);
            JsonHelper.HashToJson(h);
        }
        /*
        * 解析UI Json,返回需要的HASH结果，ZmHash
        */
        internal static ZmHash BuildHashFromText(string json)
        {
            // The result holds two keys, bdaq() for idList and bdar() for iidList. Each maps to a
            // list of single-entry hashes of the form ajsv() → id.
            ZmHash h = new ZmHash();
            List<string> idList = new List<string>();
            List<string> iidList = new List<string>();
            CollectTexts(json, idList, iidList);
            setHash(h, ResourceKeys.bdaq(), idList);
            setHash(h, ResourceKeys.bdar(), iidList);
            return h;
        }

        private static void setHash(ZmHash h, string _key, List<string> iidList)
        {
            // An empty ID list still adds the key with an empty list.
            ZmHashList _list = new ZmHashList();
            foreach (var iid in iidList)
            {
                ZmHash _hash = new ZmHash();
                _hash.Add(ResourceKeys.ajsv(), iid);
                _list.Add(_hash);
            }
            h.Add(_key, _list);
        }
        /*
        * 解析JSon，把脚本需要用的ID，和图片和样式等等ID填入list
        */
        internal static void CollectTexts(string json, List<string> idList, List<string> iidList)
        {
            // Objects grouped under awrx() fill idList, and those grouped under awra() fill
            // iidList. Each contributes the bdas() string of its bcmu() child, and empty values
            // are skipped. A missing group leaves its list unchanged.
            var idEntityMap = GroupTextsByKey(json);
            List<TextJsonGetData> _entity_idList = new List<TextJsonGetData>();
            if (idEntityMap.ContainsKey(ResourceKeys.awra()))
            {
                _entity_idList = idEntityMap[ResourceKeys.awra()];
            }
            List<TextJsonGetData> _entity_IidList = new List<TextJsonGetData>();
            if (idEntityMap.ContainsKey(ResourceKeys.awrx()))
            {
                _entity_IidList = idEntityMap[ResourceKeys.awrx()];
            }
            if (_entity_IidList.Count > 0)
            {
                foreach (var _e in _entity_IidList)
                {
                    string value = _e.GetIGetDataValue(ResourceKeys.bcmu()).GetStringValue(ResourceKeys.bdas());
                    if (!string.IsNullOrEmpty(value))
                    {
                        idList.Add(value);
                    }
                }
            }
            if (_entity_idList.Count > 0)
            {
                foreach (var _e in _entity_idList)
                {
                    string value = _e.GetIGetDataValue(ResourceKeys.bcmu()).GetStringValue(ResourceKeys.bdas());
                    if (!string.IsNullOrEmpty(value))
                    {
                        iidList.Add(value);
                    }
                }
            }
        }
        /*
        * 解析Json到一个字典，key是类型的名字，值是包含该类型对象的列表
        */
        internal static Dictionary<string, List<TextJsonGetData>> GroupTextsByKey(string json)
        {
            // Parses with the same 2048 depth limit as ParseModel.
            Dictionary<string, List<TextJsonGetData>> _idEntityMap = new Dictionary<string, List<TextJsonGetData>>();
            JsonElement root = JsonDocument.Parse(json, new JsonDocumentOptions() { MaxDepth = 2048 }).RootElement;
            TextJsonGetData _TextJsonGetData = new TextJsonGetData()
            {
                RootElement = root
            };
            // JsonVisit calls back for visited elements. For each object, a property named ahqd()
            // with a non-empty string value files the whole object under that value, in visit
            // order.
            _TextJsonGetData.JsonVisit((valueKind, element) =>
            {
                if (valueKind == JsonValueKind.Object)
                {
                    var objectEnumerator = element.EnumerateObject();
                    foreach (var currentProperty in objectEnumerator)
                    {
                        if (currentProperty.Name == ResourceKeys.ahqd())
                        {
                            // GetString throws InvalidOperationException when the ahqd() property
                            // holds a non-string JSON value.
                            var value = currentProperty.Value.GetString();
                            if (!string.IsNullOrEmpty(value))
                            {
                                TextJsonGetData _IGetDataxx = new TextJsonGetData()
                                {
                                    RootElement = element
                                };
                                if (_idEntityMap.ContainsKey(value))
                                {
                                    _idEntityMap[value].Add(_IGetDataxx);
                                }
                                else
                                {
                                    List<TextJsonGetData> _tem = new List<TextJsonGetData>() { _IGetDataxx };
                                    _idEntityMap.Add(value, _tem);
                                }
                            }
                        }
                    }
                }
            });
            _TextJsonGetData.GetIGetDataValue(ResourceKeys.bdae());
            return _idEntityMap;
        }
        #endregion

        #region A32_FrameData 解析UIJSon代码专用
        /*
         * 解析UIJson的json为对象
         */
        internal static T CreateFromJson<T>(string json) where T : ModelBase2, new()
        {
            // Unlike ParseModel, this uses the default depth limit of 64, so deeper JSON throws
            // JsonException.
            JsonElement root = JsonDocument.Parse(json).RootElement;
            TextJsonGetData _TextJsonGetData = new TextJsonGetData();
            _TextJsonGetData.RootElement = root;
            T obj = new T();
            obj.ReadFields(_TextJsonGetData);
            return obj;
        }
        internal static T CreateNodeFromJson<T>(string json) where T : Nodes.CodeNode, new()
        {
            JsonElement root = JsonDocument.Parse(json).RootElement;
            TextJsonGetData _TextJsonGetData = new TextJsonGetData();
            _TextJsonGetData.RootElement = root;
            T obj = new T();
            // Nodes load through LoadRange, while ModelBase2 objects load through ReadFields.
            obj.LoadRange(_TextJsonGetData);
            return obj;
        }
        /*
        * 按名称查找对象
        */
        internal static Nodes.CodeNode FindByName(List<Nodes.CodeNode> _ctn, string _wtype)
        {
            // Returns the first node whose Name matches, or null when none does.
            foreach (var item in _ctn)
            {
                if (item.Name == _wtype) { return item; }
            }
            return null;
        }
        #endregion
        #region 界面代码生成程序(这里是UI json根据界面代码模板生成最终的界面代码)
        /*
         * @method UIJson到UI脚本
         * @return 得到的脚本字符串
         */
        internal static string RenderModel(Nodes.ItemCatalog _UIJsonObj, SysGlobal _curglobal, DallaRen.LanguageType screenType, ref string _usetip, ref string _fnName)
        {
            // _usetip carries existing imports in and the rebuilt using block out, and _fnName
            // receives the references text. ParseImports runs before WriteCode so imports added
            // while writing are merged into the same block.
            LanguageWriter lw = new LanguageWriter(screenType);
            WriteOptions _frameData = CreateGenContext(_curglobal, lw);
            lw.ParseImports(_usetip);
            string res = WriteCode(_UIJsonObj, lw, _frameData);
            _usetip = lw.BuildUsingBlock();
            _fnName = _frameData.GetReferencesText();
            return res;
        }
        /*
         * @method 得到界面代码生成数据类，需要传入当前全局和当前渲染控制
         */
        internal static WriteOptions CreateGenContext(SysGlobal _curglobal, LanguageWriter lw)
        {
            // Namespace segments are added in the order company code, product code, global name.
            ZmNameSpace _dialogContent = new ZmNameSpace();
            _dialogContent.segments.Add(_curglobal.CompanyCode);
            _dialogContent.segments.Add(_curglobal.ProductCode);
            _dialogContent.segments.Add(_curglobal.Name);
            WriteOptions _frameData = new WriteOptions(lw);
            _frameData.SetSysGlobal(_curglobal);//添加global当前控制对象的引用实例
            _frameData.SetNameSpace(_dialogContent);//添加namepace当前控制对象的引用实例
            return _frameData;
        }
        #endregion
    }
}
