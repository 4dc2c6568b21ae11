/*
 * Adds a package number to the model chain. It is stored in the serialised record after the
 * inherited fields, and three static helpers keep it in step with one database column, all using
 * the same column key. Subclasses call these helpers first and then add their own columns, as
 * PageModelBase does.
 */
using System;
using System.Data.Common;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
using QuanoTec.Framework.ADO;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using System.Collections.Generic;
using System.Data;
using QuanoTec.Cache;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// SysPackageRemarkModelBase
    /// </summary>
    [Serializable]
    public class PackageRemarkModelBase : PackageFunRemarkModelBase
    {
        
        /// <summary>
        /// 包编号
        /// </summary>
        private string __package_no;
        [XmlAttribute]
        public string PackageNo
        {
            get { return __package_no; }
            // Every assignment, including those in ReadData and FillFromRow, passes through
            // TextHelper.TrimOrNull.
            set { __package_no = TextHelper.TrimOrNull(value); }
        }

        #region 序列化
        /// <summary>
        /// 序列化
        /// </summary>
        internal override void ReadData(IGetData _reader)
        {
            base.ReadData(_reader);
            PackageNo = _reader.GetStringValue(SuperField.packageNo);

        }

        /// <summary>
        /// 反序列化
        /// </summary>
        internal override void WriteData(ISetData _writer)
        {
            base.WriteData(_writer);
            _writer.SetValue(SuperField.packageNo, PackageNo);
        }

        #endregion


        #region 下面是在Dal中需要实现的自动代码
        /// <summary>
        /// Builds a new array of the given columns with the package column added at the end; the
        /// input array is left unchanged.
        /// </summary>
        internal static string[] AppendColumns(string[] cols)
        {
            List<string> _cols = new List<string>();
            _cols.AddRange(cols);
            _cols.Add(OBF.F("packageno"));
            return _cols.ToArray();
        }

        internal static void AddParameters(IProvider _provider, PackageRemarkModelBase model)
        {
            _provider.AddParameter(OBF.F("packageno"), model.PackageNo);
        }

        /// <summary>
        /// The row must contain the column, or the DataRow indexer throws. The same model is
        /// returned so that callers can chain.
        /// </summary>
        internal static T FillFromRow<T>(T model, DataRow row) where T : PackageRemarkModelBase
        {
            model.PackageNo = DataConvert.ToString(row[OBF.F("packageno")]);
            return model;
        }

        #endregion
    }
}
