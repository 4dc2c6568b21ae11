/*
 * Reads and writes the form print-page table as SysSetFormPrintPage models for BasicDALBase, which
 * calls CurrentCreateModel, CurrentInsertPara, CurrentColumns and TableName. The delete and select
 * methods take a provider and SQL from BaseDelete or BaseSelect, bind FormSNO (and, for one
 * delete, PrintPageSNO too), then execute. Properties and columns are crossed, the same way in
 * both directions: PrintPageCode is kept in the PrintPageSNO column and PrintPageSno in the
 * PrintPageName column.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Core2;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using DateTime=System.DateTime;
using String=System.String;
namespace DataAccess2
{
    ///<summary>
    ///数据访问类:表单打印页面表
    ///</summary>
    internal class FormPrintPageDal : BasicDALBase<SysSetFormPrintPage>
    {
        /// <summary>
		/// 创建模型
		/// </summary>
		/// <param name="dr">数据行</param>
		/// <returns>数据模型</returns>
        protected override SysSetFormPrintPage CurrentCreateModel(DataRow dr)
        {
            // This crossed mapping must stay in step with CurrentInsertPara. Changing one side
            // alone would swap the code and name values on the next save and load.
            return new SysSetFormPrintPage(){
                FormSno=DataConvert.ToString(dr[ResourceKeys.FormSNO()]),
                PrintPageCode=DataConvert.ToString(dr[ResourceKeys.PrintPageSNO()]),
                PrintPageSno=DataConvert.ToString(dr[ResourceKeys.PrintPageName()]),
                Remark=DataConvert.ToString(dr[ResourceKeys.Remark()])
            };
        }


		/// <summary>
		/// 插入参数 
		/// </summary>
		/// <param name="db">数据提供者</param>
		/// <param name="obj">数据模型</param>
        protected override void CurrentInsertPara(IProvider db, SysSetFormPrintPage obj)
        {
            db.AddParameter(ResourceKeys.FormSNO(), obj.FormSno);
            db.AddParameter(ResourceKeys.PrintPageSNO(), obj.PrintPageCode);
            db.AddParameter(ResourceKeys.PrintPageName(), obj.PrintPageSno);
            db.AddParameter(ResourceKeys.Remark(), obj.Remark);
        }

        /// <summary>
        /// 根据表单ID删除数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool DeletePrintPage(SysSetFormPrintPage c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            // Removes every print page of form c.FormSno. Returns true only if at least one row
            // was deleted, and rethrows database errors without writing e.
            IProvider db = BaseDelete(c, ResourceKeys.DeleteByFormSNO(), out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            try
            {
                return db.ExecNonQuery(sbSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }          
        /// <summary>
        /// Runs the same delete as DeletePrintPage, with the SysSetDatabase m passed to the
        /// BaseDelete overload alongside c.
        /// </summary>
        internal bool DeletePrintPageInDatabase(SysSetDatabase m, SysSetFormPrintPage c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            IProvider db = BaseDelete(m, c, ResourceKeys.DeleteByFormSNO(), out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            try
            {
                return db.ExecNonQuery(sbSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// 根据打印页面ID删除数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool DeletePrintPagesByPrintName(SysSetFormPrintPage c, ref StringBuilder e)
        {
            // This is narrower than DeletePrintPage: a row is removed only when both the form and
            // the print page match, so the form's other print pages stay.
            StringBuilder sbSql;
            // The PrintPageSNO parameter is bound from PrintPageCode, and the FormSNO parameter
            // from c.FormSno.
            IProvider db = BaseDelete(c, ResourceKeys.DeleteByFormSNOAndPrintPageSNO(), out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            db.AddParameter(ResourceKeys.PrintPageSNO(), c.PrintPageCode);
            try
            {
                return db.ExecNonQuery(sbSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }       
        
        /// <summary>
        /// 根据表单Id查询数据
        /// </summary>
        /// <param name="c">查询参数</param>
        /// <param name="o">查询出来的数据</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectPrintPages(SysSetFormPrintPage c, out List<SysSetFormPrintPage> o, ref StringBuilder e)
        {
            o = new List<SysSetFormPrintPage>();
            StringBuilder sbSql;
            // Lists the form's print pages in BASE_ORDER_BY order, filtering through the
            // DeleteByFormSNO condition key. An empty result gives an empty list and true.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            
            
            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach(DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormPrintPage md = CreateModel(dr);
                    o.Add(md);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Returns the raw rows for form c as a DataTable, filtered on the FormSNO column, without
        /// building models.
        /// </summary>
        internal bool SelectPrintPageTable(string c, out DataTable d, ref StringBuilder e)
        {
            return SelectDataTableByXSNO(ResourceKeys.FormSNO(), c, out d, ref e);
        }
		          
        
        
        
		/// <summary>
		/// 当前选择列
		/// </summary>
		/// <value>The current select columns.</value>
        protected override String[] CurrentColumns
        {
            get
            {
                // Columns are listed in the same order that CurrentInsertPara binds its
                // parameters, and a new array is returned on each get.
                return new String[]{
                    ResourceKeys.FormSNO(),
                    ResourceKeys.PrintPageSNO(),
                    ResourceKeys.PrintPageName(),
                    ResourceKeys.Remark()
                };
            }
        }

		/// <summary>
		/// 表名
		/// </summary>
		/// <value>表名.</value>
        protected override String TableName
        {
            get { return ResourceKeys.FormPrintPageTable(); }
        }
    }
}
