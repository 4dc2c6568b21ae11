/*
 * Reads and writes system user records through the BasicDALBase helpers. CurrentColumns,
 * TableName, CurrentCreateModel and CurrentInsertPara tell the base class which table and columns
 * to use and how a row maps to a SysUser. Each query method asks BaseSelect or BaseUpdate for a
 * provider and gets the generated SQL back in sqlOut. It then adds its named parameters to that
 * provider and only after that executes the SQL, so parameters must be added between those two
 * steps. Lookups return true with the first matching row or false with null, list methods return
 * true with a possibly empty list, and exceptions raised during execution are rethrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;


using QuanoTec.Framework.ADO;
using QuanoTec.Util.Com;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
	/// <summary>
	/// 系统用户数据访问类。
	/// </summary>
	internal class SysUserDal : BasicDALBase<SysUser>
	{
        // Order and where clauses of the user queries; the values are bound as parameters
        // named as the callers add them.
        private static readonly string r_OrderByColumnName = ColumnNames.UserID;
        /// <summary>
        /// Builds the clause "&lt;Cid&gt;=:&lt;Cid&gt;", which compares the column with a parameter
        /// of the same name; UpdateField supplies that parameter from its userID argument.
        /// </summary>
        private static readonly string r_SqlUpdateWhereCid = ColumnNames.Cid + "=:" + ColumnNames.Cid;
        /// <summary>
        /// Compares the UserID column with a parameter named UpdateUserID rather than UserID, so
        /// UpdateUserFields must add the value under that name for the clause to bind.
        /// </summary>
        private static readonly string r_SqlUpdateWhereUserId = ColumnNames.UserID + "=:" + ColumnNames.UpdateUserID;
        #region 实现基类的方法
        /// <summary>
        /// 当前当前实体对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected override SysUser CurrentCreateModel(DataRow dr)
        {
            // Each property is taken from the column that CurrentInsertPara writes it to: Phone
            // from Pwd, DisplayName from UserName and LoginName from CompanyCid. This method,
            // CurrentInsertPara and CurrentColumns must change together, or a saved value comes
            // back in a different property.
            return new SysUser
            {
                UserID = DataConvert.ToString(dr[ColumnNames.UserID]),
                Phone = DataConvert.ToString(dr[ColumnNames.Pwd]),
                IsSuper = DataConvert.ToBoolean(dr[ColumnNames.IsSuper]),
                DisplayName = DataConvert.ToString(dr[ColumnNames.UserName]),
                LoginName= DataConvert.ToString(dr[ColumnNames.CompanyCid]),
                Remark = DataConvert.ToString(dr[ColumnNames._Remark])//备注
            };
        }
        /// <summary>
        /// 给当前对象设置参数
        /// </summary>
        /// <param name="db"></param>
        /// <param name="obj"></param>
        protected override void CurrentInsertPara(IProvider db, SysUser obj)
        {
            // Adds one parameter per entry of CurrentColumns, in the same order and named after
            // that column.
            db.AddParameter(ColumnNames.UserID, obj.UserID);
            db.AddParameter(ColumnNames.Pwd, obj.Phone);
            // IsSuper is stored as an integer converted from the bool by DataConvert.ToInt32, and
            // CurrentCreateModel reads it back with DataConvert.ToBoolean.
            db.AddParameter(ColumnNames.IsSuper, DataConvert.ToInt32(obj.IsSuper));
            db.AddParameter(ColumnNames.UserName, obj.DisplayName);
            db.AddParameter(ColumnNames.CompanyCid, obj.LoginName);
            db.AddParameter(ColumnNames._Remark, obj.Remark);//备注
        }
        /// <summary>
        /// 当前访问对象的字段列表
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // A new array is built on every read, so changing a returned array does not affect
                // later reads.
                return new string[]
				{
                    ColumnNames.UserID,ColumnNames.Pwd,ColumnNames.IsSuper,
                    ColumnNames.UserName,ColumnNames.CompanyCid, ColumnNames._Remark
				};
            }
        }
        /// <summary>
        /// 列表当前显示与对象关联的表名
        /// </summary>
        protected override string TableName
        {
            get
            {
                return ModelTableNames.UserTable;
            }
        }
		#endregion

        /// <summary>
        /// 根据用户编号获得对象。
        /// </summary>
        /// <param name="objUser">操作员</param>
        /// <param name="errText">错误信息</param>
        /// <returns>true/false。</returns>
        internal bool FindUser(SysUser objUser, out SysUser obj, ref StringBuilder errText)
        {
            StringBuilder sqlOut;
            // BaseSelect creates the provider and fills sqlOut with the statement for
            // GetUserByUserID; string.Empty is passed where the list methods pass an order-by
            // column.
            IProvider db = BaseSelect(CurrentSelectColumns, CustOperatorProcNames.GetUserByUserID, string.Empty, out sqlOut, ref errText);
            // The parameter must be added after BaseSelect creates the provider and before
            // ExecDataSet runs the SQL.
            db.AddParameter(ColumnNames.UserID, objUser.UserID);
            try
            {
                DataSet ds = db.ExecDataSet(sqlOut.ToString());
                // The loop returns on its first iteration, so only the first row is used even if
                // several users match; an empty table falls through and returns false with obj set
                // to null.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    obj = CreateModel(dr);
                    return true;
                }
                obj = null;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据用户编号及第二条件获得对象。
        /// </summary>
        /// <param name="objUser">操作员</param>
        /// <param name="errText">错误信息</param>
        /// <returns>true/false。</returns>
        internal bool FindByUserIdAndName(SysUser objUser, out SysUser obj, ref StringBuilder errText)
        {
            StringBuilder sqlOut;
            // Matches on both UserID and the Pwd column; the Pwd value comes from objUser.Phone,
            // which is the property CurrentCreateModel fills from that column.
            IProvider db = BaseSelect(CurrentSelectColumns, CustOperatorProcNames.GetUserByUserIdPwd, string.Empty, out sqlOut, ref errText);
            db.AddParameter(ColumnNames.UserID, objUser.UserID);
            db.AddParameter(ColumnNames.Pwd, objUser.Phone);
            try
            {
                DataSet ds = db.ExecDataSet(sqlOut.ToString());
                // Uses the same first-row rule as FindUser: it returns false and null when no row
                // meets both conditions.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    obj = CreateModel(dr);
                    return true;
                }
                obj = null;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据文本条件检索列表
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="objs"></param>
        /// <param name="errText"></param>
        /// <returns></returns>
        internal bool ListByText(string cid, out List<SysUser> objs, ref StringBuilder errText)
        {
            objs = new List<SysUser>();
            //用于跟踪Sql
            StringBuilder sqlOut = new StringBuilder();

            // Results are ordered by the UserID column, taken from r_OrderByColumnName.
            IProvider db = BaseSelect(CurrentSelectColumns, CustOperatorProcNames.GetSysUserListByCompanyCid, r_OrderByColumnName, out sqlOut, ref errText);
            // The cid argument is bound under the UserName parameter name, so the
            // GetSysUserListByCompanyCid query receives it as that parameter.
            db.AddParameter(ColumnNames.UserName, cid);
            try
            {
                DataSet ds = db.ExecDataSet(sqlOut.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysUser m = CreateModel(dr);
                    objs.Add(m);
                }
                // An empty result still returns true, with objs as an empty list.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据查询条件，筛选账户列表
        /// </summary>
        /// <param name="isMySelf"></param>
        /// <param name="objs"></param>
        /// <param name="errText"></param>
        /// <returns></returns>
        internal bool ListByFlag(bool isMySelf, out List<SysUser> objs, ref StringBuilder errText)
        {
            objs = new List<SysUser>();
            string selectProc = string.Empty;
            // Only a false isMySelf selects GetSysUserListByQuery; with true, the empty procedure
            // name is passed to BaseSelect as it is. Neither case adds any parameters.
            if (!isMySelf)
                selectProc = CustOperatorProcNames.GetSysUserListByQuery;

            //用于跟踪Sql
            StringBuilder sqlOut = new StringBuilder();

            IProvider db = BaseSelect(CurrentSelectColumns, selectProc, r_OrderByColumnName, out sqlOut, ref errText);
            try
            {
                DataSet ds = db.ExecDataSet(sqlOut.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysUser m = CreateModel(dr);
                    objs.Add(m);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 检索所有列表
        /// </summary>
        /// <param name="objs"></param>
        /// <param name="errText"></param>
        /// <returns></returns>
        internal bool ListAll(out List<SysUser> objs, ref StringBuilder errText)
        {
            objs = new List<SysUser>();

            //用于跟踪Sql
            StringBuilder sqlOut = new StringBuilder();

            IProvider db = BaseSelect(CurrentSelectColumns, CustOperatorProcNames.GetSysUserListAll, r_OrderByColumnName, out sqlOut, ref errText);

            try
            {
                DataSet ds = db.ExecDataSet(sqlOut.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysUser m = CreateModel(dr);
                    objs.Add(m);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 修改字段
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="newPwd"></param>
        /// <param name="errText"></param>
        /// <returns></returns>
        internal bool UpdateField(string userID,string newPwd, ref StringBuilder errText)
        {
            StringBuilder sqlOut;
            // Builds the update from the ChangePwd procedure, limited by the "<Cid>=:<Cid>"
            // clause.
            IProvider db = BaseUpdate(CustOperatorProcNames.ChangePwd, r_SqlUpdateWhereCid, out sqlOut, ref errText);

            // newPwd is bound under the CompanyCid name, and userID is bound under Cid, the name
            // the where clause expects.
            db.AddParameter(ColumnNames.CompanyCid, newPwd);
            db.AddParameter(ColumnNames.Cid, userID);
            try
            {
                // Returns true only when at least one row changed, so a userID that matches no row
                // gives false rather than an exception.
                return db.ExecNonQuery(sqlOut.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// 保留接口，不做修改
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="isSuper"></param>
        /// <param name="errText"></param>
        /// <returns></returns>
        internal bool NoOpUpdate(string userID, bool isSuper, ref StringBuilder errText)
        {
            // Returns true without touching the database; userID, isSuper and errText are all
            // ignored.
            return true;

        }
        /// <summary>
        /// 修改用户字段
        /// </summary>
        /// <param name="u"></param>
        /// <param name="errText"></param>
        /// <returns></returns>
        internal bool UpdateUserFields(SysUser u, ref StringBuilder errText)
        {
            StringBuilder sqlOut;
            IProvider db = BaseUpdate(CustOperatorProcNames.SetUpdateRemarkByUserId, r_SqlUpdateWhereUserId, out sqlOut, ref errText);

            // u.UserID goes into UpdateUserID, the parameter named in r_SqlUpdateWhereUserId, so
            // the update applies to rows whose UserID equals u.UserID; u.Phone is bound as
            // UpdatePhone.
            db.AddParameter(ColumnNames.UpdateUserID, u.UserID);
            db.AddParameter(ColumnNames.UpdatePhone, u.Phone);
            try
            {
                return db.ExecNonQuery(sqlOut.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
    }
}
