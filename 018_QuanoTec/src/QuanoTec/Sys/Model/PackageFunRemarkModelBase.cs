/*
 * Extends the remark model with a list of SysPackageFun children and moves that list to and from
 * the framework's IGetData/ISetData records. Both methods let the base class handle its own fields
 * first. FunsBySubType is a separate lookup that neither method fills.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Framework;
using QuanoTec.Framework.ADO;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Cache;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// SysPackageFunRemarkModelBase
    /// </summary>
    [Serializable]
    public class PackageFunRemarkModelBase : RemarkModelBase
    {
        internal Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> FunsBySubType { get; set; }

        internal List<SysPackageFun> PackageFuns = new List<SysPackageFun>();

        #region 序列化

        /// <summary>
        /// 序列化
        /// </summary>
        internal override void ReadData(IGetData _reader)
        {
            base.ReadData(_reader);
            var col_0f70d032 = _reader.GetIGetDataListValue(SuperField.packageFunList);
            // The list is replaced, not appended to, so reading twice does not duplicate entries.
            // Each child reads itself from its own record.
            this.PackageFuns = new List<SysPackageFun>();
            foreach (var item in col_0f70d032)
            {
                SysPackageFun row = new SysPackageFun();
                row.ReadData(item);
                this.PackageFuns.Add(row);
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        internal override void WriteData(ISetData _writer)
        {
            base.WriteData(_writer);
            var col_2aaae193 = new List<ISetData>();
            foreach (SysPackageFun item in this.PackageFuns)
            {
                // Each child gets a fresh record created by the same writer, and the whole list is
                // then stored at once under one key.
                var row = _writer.CreateISetData();
                item.WriteData(row);
                col_2aaae193.Add(row);
            }
            _writer.SetISetListDataValue(SuperField.packageFunList, col_2aaae193);
        }
        #endregion

    }
}
