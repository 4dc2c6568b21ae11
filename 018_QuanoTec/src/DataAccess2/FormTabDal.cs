/*
 * Stores and loads the form tab-page table as SysSetFormTab models for BasicDALBase, through the
 * CurrentCreateModel, CurrentInsertPara, CurrentColumns and TableName overrides. Reads and writes
 * pair the same columns: URL with the URL column and TabCode with the TabPageSNO column. One
 * delete and two reads, all filtered on FormSNO, get their provider and SQL from BaseDelete or
 * BaseSelect.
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
    ///数据访问类:表单标签页表
    ///</summary>
    internal class FormTabDal : BasicDALBase<SysSetFormTab>
    {
        /// <summary>
		/// 创建模型
		/// </summary>
		/// <param name="dr">数据行</param>
		/// <returns>数据模型</returns>
        protected override SysSetFormTab CurrentCreateModel(DataRow dr)
        {
            // Each property must read the column that CurrentInsertPara writes it to; TabCode goes
            // with TabPageSNO.
            return new SysSetFormTab(){
                FormSno=DataConvert.ToString(dr[ResourceKeys.FormSNO()]),
                URL=DataConvert.ToString(dr[ResourceKeys.URL()]),
                TabCode=DataConvert.ToString(dr[ResourceKeys.TabPageSNO()]),
                Remark=DataConvert.ToString(dr[ResourceKeys.Remark()])
            };
        }


		/// <summary>
		/// 插入参数 
		/// </summary>
		/// <param name="db">数据提供者</param>
		/// <param name="obj">数据模型</param>
        protected override void CurrentInsertPara(IProvider db, SysSetFormTab obj)
        {
            db.AddParameter(ResourceKeys.FormSNO(), obj.FormSno);
            db.AddParameter(ResourceKeys.URL(), obj.URL);
            db.AddParameter(ResourceKeys.TabPageSNO(), obj.TabCode);
            db.AddParameter(ResourceKeys.Remark(), obj.Remark);
        }

        /// <summary>
        /// 根据表单ID删除数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool DeleteFormTab(SysSetFormTab c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            // Removes every tab of form c.FormSno. Returns true only when at least one row was
            // deleted, and rethrows any database error without writing e.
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
        /// Returns the raw tab rows of form c as a DataTable, filtered on the FormSNO column, with
        /// no models built.
        /// </summary>
        internal bool SelectFormTabTable(string c, out DataTable d, ref StringBuilder e)
        {
            return SelectDataTableByXSNO(ResourceKeys.FormSNO(), c, out d, ref e);
        }	          
        
        /// <summary>
        /// 根据Id查询
        /// </summary>
        /// <param name="c">查询参数</param>
        /// <param name="o">查询出来的数据</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectFormTabs(SysSetFormTab c, out List<SysSetFormTab> o, ref StringBuilder e)
        {
            o = new List<SysSetFormTab>();
            StringBuilder sbSql;
            // Filters through the DeleteByFormSNO condition key and orders by BASE_ORDER_BY. If no
            // rows match, the result is an empty list and true.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            
            
            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach(DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormTab md = CreateModel(dr);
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
		/// 当前选择列
		/// </summary>
		/// <value>The current select columns.</value>
        protected override String[] CurrentColumns
        {
            get
            {
                // A new array is built on each get, listing the columns in the order that
                // CurrentInsertPara binds them.
                return new String[]{
                    ResourceKeys.FormSNO(),
                    ResourceKeys.URL(),
                    ResourceKeys.TabPageSNO(),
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
            get { return ResourceKeys.FormTabTable(); }
        }
    }
}
