/*
 * Maps rows of the form relation table to SysSetFormRelation models and back, and deletes or looks
 * up rows either by form (FormSNO) or by the FormRelationSNO column. It plugs CurrentCreateModel,
 * CurrentInsertPara, CurrentColumns and TableName into BasicDALBase, and uses BaseDelete and
 * BaseSelect for providers and SQL. Property names do not follow the column names: MainColumnSno
 * is kept in FormRelationSNO, ExtraKey in SubFormSNO, SubColumnSno in DatabaseSNO and JoinKey in
 * TableName. The read, insert and by-target methods all use this same pairing.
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
    ///数据访问类:表单关系表
    ///</summary>
    internal class FormRelationDal : BasicDALBase<SysSetFormRelation>
    {
        /// <summary>
		/// 创建模型
		/// </summary>
		/// <param name="dr">数据行</param>
		/// <returns>数据模型</returns>
        protected override SysSetFormRelation CurrentCreateModel(DataRow dr)
        {
            // Each property here must read the column that CurrentInsertPara binds it to, or saved
            // values would come back in different properties.
            return new SysSetFormRelation(){
                FormSno=DataConvert.ToString(dr[ResourceKeys.FormSNO()]),
                MainColumnSno=DataConvert.ToString(dr[ResourceKeys.FormRelationSNO()]),
                ExtraKey=DataConvert.ToString(dr[ResourceKeys.SubFormSNO()]),
                SubColumnSno=DataConvert.ToString(dr[ResourceKeys.DatabaseSNO()]),
                JoinKey=DataConvert.ToString(dr[ResourceKeys.TableName()]),
                Remark=DataConvert.ToString(dr[ResourceKeys.Remark()])
            };
        }


		/// <summary>
		/// 插入参数 
		/// </summary>
		/// <param name="db">数据提供者</param>
		/// <param name="obj">数据模型</param>
        protected override void CurrentInsertPara(IProvider db, SysSetFormRelation obj)
        {
            // Parameters are bound in CurrentColumns order, which differs from the order in which
            // CurrentCreateModel reads the properties.
            db.AddParameter(ResourceKeys.FormSNO(), obj.FormSno);
            db.AddParameter(ResourceKeys.SubFormSNO(), obj.ExtraKey);
            db.AddParameter(ResourceKeys.FormRelationSNO(), obj.MainColumnSno);
            db.AddParameter(ResourceKeys.DatabaseSNO(), obj.SubColumnSno);
            db.AddParameter(ResourceKeys.TableName(), obj.JoinKey);
            db.AddParameter(ResourceKeys.Remark(), obj.Remark);
        }

        /// <summary>
        /// 根据表单ID删除数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool DeleteRelation(SysSetFormRelation c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            // Deletes every relation row of form c.FormSno. Returns true only if some row was
            // removed; database errors are rethrown.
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
        /// 根据表单关系ID删除数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool DeleteRelationByTarget(SysSetFormRelation c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            // Deletes by the FormRelationSNO column, taking its value from c.MainColumnSno.
            // FormSno is not bound, so matching rows of any form are removed.
            IProvider db = BaseDelete(c, ResourceKeys.DeleteByFormrelationSNO(), out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormRelationSNO(), c.MainColumnSno);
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
        /// 根据表单ID查询（key为子表单ID）
        /// </summary>
        /// <param name="c">查询参数</param>
        /// <param name="o">查询出来的数据</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectRelationDictionary(SysSetFormRelation c, out Dictionary<string, SysSetFormRelation> o, ref StringBuilder e)
        {
            o = new Dictionary<string, SysSetFormRelation>();
            StringBuilder sbSql;
            // Filters by form through the DeleteByFormSNO condition key in BASE_ORDER_BY order,
            // and that order decides which row wins a repeated key below.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            
            
            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach(DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormRelation md = CreateModel(dr);
                    // Entries are keyed by ExtraKey, which is read from SubFormSNO. When several
                    // rows share a key, the first one in query order is kept and the rest are
                    // skipped without error. A null ExtraKey would make ContainsKey throw
                    // ArgumentNullException.
                    if (!o.ContainsKey(md.ExtraKey))
                    {
                        o.Add(md.ExtraKey, md);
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
        /// 根据表单关系ID查询
        /// </summary>
        /// <param name="c">查询参数</param>
        /// <param name="o">查询出来的数据</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectRelationsByTarget(SysSetFormRelation c, out List<SysSetFormRelation> o, ref StringBuilder e)
        {
            o = new List<SysSetFormRelation>();
            StringBuilder sbSql;
            // Lists every relation whose FormRelationSNO equals c.MainColumnSno, across all forms,
            // in BASE_ORDER_BY order.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormrelationSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormRelationSNO(), c.MainColumnSno);
            
            
            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach(DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormRelation md = CreateModel(dr);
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
        /// 根据表单ID查询数据
        /// </summary>
        /// <param name="c">查询参数</param>
        /// <param name="o">查询出来的数据</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectRelations(SysSetFormRelation c, out List<SysSetFormRelation> o, ref StringBuilder e)
        {
            o = new List<SysSetFormRelation>();
            StringBuilder sbSql;
            // Uses the same filter and ordering as SelectRelationDictionary but keeps every row,
            // including rows that share an ExtraKey.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSno);
            
            
            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach(DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormRelation md = CreateModel(dr);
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
        /// Returns the raw relation rows for form c as a DataTable, filtered on the FormSNO column,
        /// without building models.
        /// </summary>
        internal bool SelectRelationTable(string c, out DataTable d, ref StringBuilder e)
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
                // This column order matches the order in which CurrentInsertPara binds its
                // parameters.
                return new String[]{
                    ResourceKeys.FormSNO(),
                    ResourceKeys.SubFormSNO(),
                    ResourceKeys.FormRelationSNO(),
                    ResourceKeys.DatabaseSNO(),
                    ResourceKeys.TableName(),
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
            get { return ResourceKeys.FormRelationTable(); }
        }
    }
}
