/*
 * Reads and writes rows that link a form to its sub-forms, keyed by the form number column, on top
 * of BasicDALBase. CurrentCreateModel and CurrentInsertPara map between rows and SysSetSubForm.
 * The delete and select helpers take their SQL from BaseDelete or BaseSelect filtered by
 * FormSnoKeys, bind FormSno from item.SubFormCode, run the command and turn each row into a model
 * through CreateModel. Each helper passes the strCommand builder by reference to the base call.
 * Unlike the job and script classes, this class uses no PackageRemarkModelBase columns or
 * FillFromRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Core2;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    /// 界面表单下属对应表单
    /// </summary>
    internal class SubFormSettingsDAL : BasicDALBase<SysSetSubForm>
    {
        protected override SysSetSubForm CurrentCreateModel(DataRow dr)
        {
            // The FormSno column fills SubFormCode, and Remark holds the sub-form name; the two
            // flags are read as booleans.
            var item = new SysSetSubForm()
            {
                SubFormCode = DataConvert.ToString(dr[ResourceKeys.FormSno()]),
                SubFormSNO = DataConvert.ToString(dr[ResourceKeys.SubFormSno()]),
                DefaultValue = DataConvert.ToString(dr[ResourceKeys.DefaultValue()]),
                IsPrivate = DataConvert.ToBoolean(dr[ResourceKeys.IsPrivate()]),
                IsRequired = DataConvert.ToBoolean(dr[ResourceKeys.IsRequired()]),
                SubFormName = DataConvert.ToString(dr[ResourceKeys.Remark()])
            };
            // Only ChangeNote is checked: when it is present, Int2, String1, String2 and String3
            // are indexed too, and a missing one makes the DataRow indexer throw. When it is
            // absent, none of the five setters is called.
            if (dr.Table.Columns.Contains(ResourceKeys.ChangeNote()))
            {
                item.SetChangeNote(DataConvert.ToString(dr[ResourceKeys.ChangeNote()]));
                item.SetSortOrder(DataConvert.ToInt(dr[ResourceKeys.Int2()]));
                item.SetColumnName(DataConvert.ToString(dr[ResourceKeys.String1()]));
                item.SetColumnTitle(DataConvert.ToString(dr[ResourceKeys.String2()]));
                item.SetColumnType(DataConvert.ToString(dr[ResourceKeys.String3()]));
            }
            // The model is returned as built, with no shared base-class fill.
            return item;
        }

        protected override void CurrentInsertPara(IProvider db, SysSetSubForm obj)
        {
            // All 11 columns are always written, including the five the read side may skip.
            db.AddParameter(ResourceKeys.FormSno(), obj.SubFormCode);
            db.AddParameter(ResourceKeys.SubFormSno(), obj.SubFormSNO);
            db.AddParameter(ResourceKeys.DefaultValue(), obj.DefaultValue);
            // The booleans are converted to integers for storage and read back through
            // DataConvert.ToBoolean.
            db.AddParameter(ResourceKeys.IsPrivate(), DataConvert.ToInt32(obj.IsPrivate));
            db.AddParameter(ResourceKeys.IsRequired(), DataConvert.ToInt32(obj.IsRequired));
            db.AddParameter(ResourceKeys.Remark(), obj.SubFormName);
            db.AddParameter(ResourceKeys.ChangeNote(), obj.GetChangeNote());
            db.AddParameter(ResourceKeys.Int2(), obj.GetSortOrder());
            db.AddParameter(ResourceKeys.String1(), obj.GetColumnName());
            db.AddParameter(ResourceKeys.String2(), obj.GetColumnTitle());
            db.AddParameter(ResourceKeys.String3(), obj.GetColumnType());
        }

        /// <summary>
        /// BaseDelete returns the provider and puts the SQL, filtered by FormSnoKeys, into sb; the
        /// FormSno value is bound only afterwards. Every sub-form row of the form is targeted, not
        /// just the one for item.SubFormSNO.
        /// </summary>
        internal bool DeleteSubForm(SysSetSubForm item, ref StringBuilder strCommand)
        {
            StringBuilder sb;
            IProvider db = base.BaseDelete(item, ResourceKeys.FormSnoKeys(), out sb, ref strCommand);
            db.AddParameter(ResourceKeys.FormSno(), item.SubFormCode);
            try
            {
                // True only when at least one row was deleted, so a form with no sub-forms yields
                // false.
                return db.ExecNonQuery(sb.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a dictionary keyed by SubFormSNO for the form in item.SubFormCode. It returns
        /// true on success; exceptions from the query reach the caller.
        /// </summary>
        internal bool SelectSubFormDictionary(SysSetSubForm item, out Dictionary<string, SysSetSubForm> list, ref StringBuilder strCommand)
        {
            list = new Dictionary<string, SysSetSubForm>();
            StringBuilder sb;
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, ResourceKeys.FormSnoKeys(), BASE_ORDER_BY, out sb, ref strCommand);
            db.AddParameter(ResourceKeys.FormSno(), item.SubFormCode);
            try
            {
                // Only the first table of the returned data set is used.
                DataTable dt = db.ExecDataSet(sb.ToString()).Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    var e = CreateModel(dr);
                    // Duplicate keys keep the first row in BASE_ORDER_BY order; for rows A, B, A
                    // the result is {A: first row, B}.
                    if (!list.ContainsKey(e.SubFormSNO))
                    {
                        list.Add(e.SubFormSNO, e);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same query as SelectSubFormDictionary, but every row is kept in BASE_ORDER_BY order,
        /// duplicates included.
        /// </summary>
        internal bool SelectSubFormList(SysSetSubForm item, out List<SysSetSubForm> list, ref StringBuilder strCommand)
        {
            list = new List<SysSetSubForm>();
            StringBuilder sb;
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, ResourceKeys.FormSnoKeys(), BASE_ORDER_BY, out sb, ref strCommand);
            db.AddParameter(ResourceKeys.FormSno(), item.SubFormCode);
            try
            {
                DataTable dt = db.ExecDataSet(sb.ToString()).Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    var e = CreateModel(dr);
                    list.Add(e);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal bool SelectSubFormTable(string formSno, out DataTable dt, ref StringBuilder strCommand)
        {
            // Returns the raw rows whose FormSno equals formSno, through the base
            // SelectDataTableByXSNO, without converting them to models.
            return base.SelectDataTableByXSNO(ResourceKeys.FormSno(), formSno, out dt, ref strCommand);
        }

        protected override string[] CurrentColumns
        {
            // The same 11 keys as CurrentInsertPara; this list is returned as is, with no
            // AppendColumns call.
            get { return new string[] { ResourceKeys.FormSno(), ResourceKeys.SubFormSno(), ResourceKeys.DefaultValue(), ResourceKeys.IsPrivate(), ResourceKeys.IsRequired(), ResourceKeys.Remark(), ResourceKeys.ChangeNote(), ResourceKeys.Int2(), ResourceKeys.String1(), ResourceKeys.String2(), ResourceKeys.String3() }; }
        }

        protected override string TableName
        {
            get { return ResourceKeys.SubFormTable(); }
        }
    }
}
