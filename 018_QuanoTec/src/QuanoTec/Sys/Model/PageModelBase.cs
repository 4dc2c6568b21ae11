/*
 * Describes a page by adding page fields and category and app names to the package model, and maps
 * them to serialised records and to database rows. ReadData and WriteData chain to the base class
 * first and then handle the page fields by SuperField keys. AppendColumns2, AddParameters and
 * FillFromRow2 chain to the PackageRemarkModelBase helpers and then cover eight page columns.
 * PageId, PageName and PageTitle appear only in the record methods, not in the row helpers.
 * PageFlag drives RootScrollerMode.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Framework.ADO;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using System.Collections.Generic;
using System.Data;
using QuanoTec.Cache;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 页面模型类定义
    /// </summary>
    [Serializable]
    public class PageModelBase : PackageRemarkModelBase
    {

        internal int PageId { get; set; }

        internal string PageName { get; set; }

        internal string PageTitle { get; set; }

        internal string PageRoute { get; set; }

        internal int PageLevel { get; set; }

        internal string PageIcon { get; set; }

        internal int PageOrder { get; set; }

        internal string PageSummary { get; set; }


        public string CategoryName { get; set; }
        public string CategoryAlias { get; set; }
        public string AppName { get; set; }
        public string AppAlias { get; set; }
        public bool AppIgnoreName
        {
            get;
            set;
        }

        public bool CategoryIgnoreName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns an empty string instead of the category name when CategoryIgnoreName is set.
        /// XmlIgnore keeps this derived value out of XML output.
        /// </summary>
        [XmlIgnore]
        public string CategoryCodeIgnoreName => this.CategoryIgnoreName ? string.Empty : CategoryName;
        /// <summary>
        /// Works the same way for the app name, keyed on AppIgnoreName.
        /// </summary>
        [XmlIgnore]
        public string AppCodeIgnoreName => this.AppIgnoreName ? string.Empty : AppName;

        internal string PageCode { get; set; }

        internal string PageGroup { get; set; }

        internal int PageFlag { get; set; }

        #region 序列化

        /// <summary>
        /// 序列化
        /// </summary>
        internal override void ReadData(IGetData _reader)
        {
            base.ReadData(_reader);//父类方法
            // Page properties sit under general-purpose keys, such as PageTitle under
            // SuperField.code and PageOrder under SuperField.appId. WriteData must use the same
            // pairing, or values shift between properties on a round trip.
            this.PageId = _reader.GetIntValue(SuperField.categoryId);
            this.PageName = _reader.GetStringValue(SuperField.name);
            this.PageTitle = _reader.GetStringValue(SuperField.code);
            this.PageRoute = _reader.GetStringValue(SuperField.alias);
            this.PageLevel = _reader.GetIntValue(SuperField.sort);
            this.PageIcon = _reader.GetStringValue(SuperField.description);
            this.PageOrder = _reader.GetIntValue(SuperField.appId);
            this.PageFlag = _reader.GetIntValue(SuperField.root_scroller);
            this.PageSummary = _reader.GetStringValue(SuperField.permission);
            this.PageCode = _reader.GetStringValue(SuperField.pageExtend_dataSource);
            this.PageGroup = _reader.GetStringValue(SuperField.pageExtend_dealRequest);
        }

        /// <summary>
        /// 反序列化，填装数据
        /// </summary>
        internal override void WriteData(ISetData _writer)
        {
            base.WriteData(_writer);//父类方法
            _writer.SetValue(SuperField.categoryId, this.PageId);
            _writer.SetValue(SuperField.name, this.PageName);
            _writer.SetValue(SuperField.code, this.PageTitle);
            _writer.SetValue(SuperField.alias, this.PageRoute);
            _writer.SetValue(SuperField.sort, this.PageLevel);
            _writer.SetValue(SuperField.description, this.PageIcon);
            _writer.SetValue(SuperField.appId, this.PageOrder);
            _writer.SetValue(SuperField.root_scroller, this.PageFlag);
            _writer.SetValue(SuperField.permission, this.PageSummary);

            // The category and app fields are written here, but ReadData does not read them back,
            // so after a read they keep whatever value they already had.
            _writer.SetValue(SuperField.categoryName, this.CategoryName);
            _writer.SetValue(SuperField.categoryAlias, this.CategoryAlias);
            _writer.SetValue(SuperField.appName, this.AppName);
            _writer.SetValue(SuperField.appAlias, this.AppAlias);
            _writer.SetValue(SuperField.appIgnoreName, this.AppIgnoreName);
            _writer.SetValue(SuperField.categoryIgnoreName, this.CategoryIgnoreName);

            _writer.SetValue(SuperField.pageExtend_dataSource, this.PageCode);
            _writer.SetValue(SuperField.pageExtend_dealRequest, this.PageGroup);
        }

        #endregion

        #region 下面是在Dal中需要实现的自动代码


        /// <summary>
        /// The output order is the caller's columns, then the package column, then the eight page
        /// columns, matching the parameters that AddParameters adds.
        /// </summary>
        internal static string[] AppendColumns2(string[] cols)
        {
            List<string> _cols = new List<string>();
            _cols.AddRange(PackageRemarkModelBase.AppendColumns(cols));
            _cols.Add(OBF.F("alias"));
            _cols.Add(OBF.F("sort"));
            _cols.Add(OBF.F("description"));
            _cols.Add(OBF.F("app_id"));
            _cols.Add(OBF.F("permission"));
            _cols.Add(OBF.F("pageExtend_dataSource"));
            _cols.Add(OBF.F("pageExtend_dealRequest"));
            _cols.Add(OBF.F("root_scroller"));

            return _cols.ToArray();
        }

        internal static void AddParameters(IProvider _provider, PageModelBase model)
        {
            // Base parameters go first, then one parameter per page column under the same keys as
            // AppendColumns2. Unlike the row fill, this adds the extend and scroller parameters
            // every time.
            PackageRemarkModelBase.AddParameters(_provider, model);

            _provider.AddParameter(OBF.F("alias"), model.PageRoute);
            _provider.AddParameter(OBF.F("sort"), model.PageLevel);
            _provider.AddParameter(OBF.F("description"), model.PageIcon);
            _provider.AddParameter(OBF.F("app_id"), model.PageOrder);
            _provider.AddParameter(OBF.F("permission"), model.PageSummary);
            _provider.AddParameter(OBF.F("pageExtend_dataSource"), model.PageCode);
            _provider.AddParameter(OBF.F("pageExtend_dealRequest"), model.PageGroup);
            _provider.AddParameter(OBF.F("root_scroller"), model.PageFlag);
        }

        internal static T FillFromRow2<T>(T model, DataRow row) where T : PageModelBase
        {
            // Fills the package number first. The five columns read without a check below must
            // exist in the row.
            PackageRemarkModelBase.FillFromRow<T>(model, row);
            model.PageRoute = DataConvert.ToString(row[OBF.F("alias")]);
            model.PageLevel = DataConvert.ToInt(row[OBF.F("sort")]);
            model.PageIcon = DataConvert.ToString(row[OBF.F("description")]);
            model.PageOrder = DataConvert.ToInt(row[OBF.F("app_id")]);
            model.PageSummary = DataConvert.ToString(row[OBF.F("permission")]);
            // The two extend columns and the scroller column are optional: if the table lacks
            // them, the properties keep their current values. Only the first extend column is
            // checked, so a table that has it must also have the second.
            if (row.Table.Columns.Contains(OBF.F("pageExtend_dataSource")))
            {
                model.PageCode = DataConvert.ToString(row[OBF.F("pageExtend_dataSource")]);
                model.PageGroup = DataConvert.ToString(row[OBF.F("pageExtend_dealRequest")]);
            }
            if (row.Table.Columns.Contains(OBF.F("root_scroller")))
            {
                model.PageFlag = DataConvert.ToInt(row[OBF.F("root_scroller")]);
            }
            return model;
        }

        #endregion


        #region 解析方法
        public virtual String DealRequest { get; set; }

        /// <summary>
        /// Always true at this level; subclasses can override it.
        /// </summary>
        public virtual bool IsMainPage => true;


        /// <summary>
        /// 树根节点是否带滚动条,1 带滚动条,2不带滚动条,其他默认
        /// </summary>
        internal virtual RootScrollerType RootScrollerMode
        {
            // PageFlag 1 gives HasScroller, 2 gives NoScroller, and any other value, such as 0,
            // gives Default.
            get
            {
                if (this.PageFlag == 1)
                    return RootScrollerType.HasScroller;
                else if (this.PageFlag == 2)
                    return RootScrollerType.NoScroller;

                return RootScrollerType.Default;
            }
        }


        #endregion


    }
}
