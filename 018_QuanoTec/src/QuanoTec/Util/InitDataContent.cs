/*
 * Converts three named collections to and from JSON, namely static pick lists, dynamic pick lists
 * and table settings. ToJson writes each dictionary's values as a list under its own key. FormJson
 * parses JSON into a ZmHash and reads each list back into a dictionary keyed by the item's Alias.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework; // For ISetData, IGetData, ZmHash
using com.jalvanix.ixritec.appcom.common.util; // For JsonHelper
using QuanoTec.Sys.Global;
using Core2;

namespace QuanoTec.Util
{
    public class InitDataContent : BasicModelBase
    {
        public Dictionary<string, QuanoTec.Sys.Model.SysPickList> staticPickList = new Dictionary<string, QuanoTec.Sys.Model.SysPickList>();
        public Dictionary<string, QuanoTec.Sys.Model.SysPickList> dynPickList = new Dictionary<string, QuanoTec.Sys.Model.SysPickList>();
        public Dictionary<string, QuanoTec.Sys.Model.SysSetTable> tableList = new Dictionary<string, QuanoTec.Sys.Model.SysSetTable>();
        /// <summary>
        /// The base data is written first, then each collection as a list of child records. The
        /// dictionary keys themselves are not written, only the entries. An item stored under a key
        /// other than its Alias therefore comes back under its Alias.
        /// </summary>
        internal override void WriteData(ISetData isetData)
        {
            base.WriteData(isetData);
            List<ISetData> dataList = new List<ISetData>();
            foreach (string key in this.staticPickList.Keys)
            {
                SysPickList pick = this.staticPickList[key];
                ISetData this2 = isetData.CreateISetData();
                pick.WriteData(this2);
                dataList.Add(this2);
            }
            isetData.SetISetListDataValue(ResourceKeys.StaticPickList, dataList);

            List<ISetData> dataList2 = new List<ISetData>();
            foreach (string key in this.dynPickList.Keys)
            {
                SysPickList pick = this.dynPickList[key];
                ISetData this2 = isetData.CreateISetData();
                pick.WriteData(this2);
                dataList2.Add(this2);
            }
            isetData.SetISetListDataValue(ResourceKeys.DynPickList, dataList2);

            List<ISetData> dataList3 = new List<ISetData>();
            foreach (string key in this.tableList.Keys)
            {
                SysSetTable table = this.tableList[key];
                ISetData this2 = isetData.CreateISetData();
                table.WriteData(this2);
                dataList3.Add(this2);
            }
            isetData.SetISetListDataValue(ResourceKeys.TableList, dataList3);
        }

        /// <summary>
        /// Each dictionary is replaced, not merged, so entries present before reading are
        /// discarded. Dictionary.Add throws if two items in one list share an Alias.
        /// </summary>
        internal override void ReadData(IGetData igetData)
        {
            base.ReadData(igetData);
            List<IGetData> dataList = igetData.GetIGetDataListValue(ResourceKeys.StaticPickList);
            this.staticPickList = new Dictionary<string, SysPickList>();
            foreach (IGetData data in dataList)
            {
                SysPickList pick = new SysPickList();
                pick.ReadData(data);
                this.staticPickList.Add(pick.Alias, pick);
            }

            List<IGetData> dataList2 = igetData.GetIGetDataListValue(ResourceKeys.DynPickList);
            this.dynPickList = new Dictionary<string, SysPickList>();
            foreach (IGetData data in dataList2)
            {
                SysPickList pick = new SysPickList();
                pick.ReadData(data);
                this.dynPickList.Add(pick.Alias, pick);
            }

            List<IGetData> dataList3 = igetData.GetIGetDataListValue(ResourceKeys.TableList);
            this.tableList = new Dictionary<string, SysSetTable>();
            foreach (IGetData data in dataList3)
            {
                SysSetTable table = new SysSetTable();
                table.ReadData(data);
                this.tableList.Add(table.Alias, table);
            }
        }

        /// <summary>
        /// Reads the parsed hash through ReadData, so the same replace and duplicate-Alias rules
        /// apply.
        /// </summary>
        public void FormJson(string json)
        {
            ZmHash hash = JsonHelper.JsonToHash(json);
            this.ReadData(hash);
        }

        /// <summary>
        /// A fresh ZmHash is filled by WriteData and then serialized, so the result reflects the
        /// dictionaries at the moment of the call.
        /// </summary>
        public string ToJson()
        {
            ZmHash hash = new ZmHash();
            this.WriteData(hash);
            return JsonHelper.HashToJson(hash);
        }
    }
}
