/*
 * Maps rows of the pick-list constant table to SysPickListConst models and back, and adds lookups
 * and deletes by type code, parent code or C code. The base class drives the shared work: it calls
 * CurrentCreateModel for each row read, CurrentInsertPara for each insert, and uses CurrentColumns
 * and TableName to build its SQL. Each custom method follows the same order. It asks BaseSelect or
 * BaseDelete for a provider and the SQL text, binds the filter value under the column-named
 * parameter, executes, then builds models from the first result table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataConvert = QuanoTec.Util.Com.DataConvert;
using IProvider = QuanoTec.Framework.ADO.IProvider;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    ///     数据访问类
    /// </summary>
    internal class PickListConstDal : BasicDALBase<SysPickListConst>
    {
        #region 必要实现方法

        /// <summary>
        ///     创建模型实例
        /// </summary>
        protected override SysPickListConst CurrentCreateModel(DataRow dr)
        {
            // Each model property is filled from one column, and the names do not line up:
            // ItemNote holds the pick-list type code, ItemKey the PC code, ItemName the C code,
            // ItemCode the alias and ItemLabel the remark.
            var objModel = new SysPickListConst
            {
                ItemNote = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_PICK_LIST_TYPE_CODE]),
                ItemKey = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_PC_CODE]),
                ItemName = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_C_CODE]),
                Value = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_VALUE]),
                ItemCode = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_ALIAS]),
                ItemLabel = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_REMARK])
            };
            // The F_TAG column is read only if the row's table has it, so result sets without that
            // column still load, with an empty bind name.
            objModel.SetBindName(DataConvert.ToString(dr.Table.Columns.Contains(B_SYS_PICK_LIST_CONST.F_TAG)
                ? dr[B_SYS_PICK_LIST_CONST.F_TAG]
                : ""));
            // The order number is kept as a string, not a number, so any sorting on ItemOrder in
            // memory compares text.
            objModel.ItemOrder = DataConvert.ToString(dr[B_SYS_PICK_LIST_CONST.F_ORDER_NUMBER]);
            return objModel;
        }

        /// <summary>
        ///     插入参数列表
        /// </summary>
        /// <param name="__objModel">待插入的模型实例</param>
        protected override void CurrentInsertPara(IProvider db, SysPickListConst __objModel)
        {
            // These bindings mirror CurrentCreateModel: each property is written to the column it
            // was read from, so a model that is loaded and then re-inserted keeps its values.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_PICK_LIST_TYPE_CODE, __objModel.ItemNote);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_PC_CODE, __objModel.ItemKey);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_C_CODE, __objModel.ItemName);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_VALUE, __objModel.Value);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_ALIAS, __objModel.ItemCode);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_REMARK, __objModel.ItemLabel);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_ORDER_NUMBER, __objModel.ItemOrder);
            // F_TAG is always bound on insert, even though CurrentCreateModel treats that column
            // as optional when reading.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_TAG, __objModel.GetBindName());
        }

        /// <summary>
        ///     加载需要操作的字段列表
        /// </summary>
        protected override string[] CurrentColumns => new[]
        {
            B_SYS_PICK_LIST_CONST.F_PICK_LIST_TYPE_CODE, B_SYS_PICK_LIST_CONST.F_PC_CODE, B_SYS_PICK_LIST_CONST.F_C_CODE,
            B_SYS_PICK_LIST_CONST.F_VALUE, B_SYS_PICK_LIST_CONST.F_ALIAS, B_SYS_PICK_LIST_CONST.F_REMARK,
            B_SYS_PICK_LIST_CONST.F_ORDER_NUMBER, B_SYS_PICK_LIST_CONST.F_TAG
        };

        /// <summary>
        ///     表名称
        /// </summary>
        protected override string TableName => B_SYS_PICK_LIST_CONST.F__table_name;

        #endregion

        #region 自定义方法

        /// <summary>
        ///     根据编码删除数据
        /// </summary>
        /// <param name="delModel">删除对象</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool DeleteByName(SysPickListConst delModel, ref StringBuilder sbException)
        {
            //1、创建SQL
            var db = BaseDelete(delModel, B_SYS_PICK_LIST_CONST.SQL_ByCCode,
                out var paraSql, ref sbException);

            // The value is bound after BaseDelete has built the statement, under the F_C_CODE
            // name. This method therefore deletes by ItemName (the C code), whatever its name
            // suggests.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_C_CODE, delModel.ItemName);
            // The result is true only when at least one row was deleted. If nothing matches, it
            // returns false and leaves sbException alone.
            try
            {
                //3、返回结果
                return db.ExecNonQuery(paraSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                // Provider errors go to the caller rather than into sbException, so every false
                // result from this class means "nothing matched", not "failed".
                throw ex;
            }
        }

        /// <summary>
        ///     删除某行数据根据ID
        /// </summary>
        /// <param name="delModel">删除对象</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool DeleteByCode(SysPickListConst delModel, ref StringBuilder sbException)
        {
            //1、创建SQL
            var db = BaseDelete(delModel, B_SYS_PICK_LIST_CONST.SQL_ByPickListTypeCode,
                out var paraSql, ref sbException);

            // The filter value is ItemNote, which holds the pick-list type code, so one call can
            // remove every constant of that type.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_PICK_LIST_TYPE_CODE, delModel.ItemNote);
            try
            {
                //3、返回结果
                return db.ExecNonQuery(paraSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     查找所有数据根据静态参数编码
        /// </summary>
        /// <param name="selectModel">查找对象</param>
        /// <param name="lstResult">返回的结果list</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool SelectByCode(SysPickListConst selectModel,
            out List<SysPickListConst> lstResult, ref StringBuilder sbException)
        {
            // The list is created before the query runs, so a query that matches no rows gives an
            // empty list and a true result, never null.
            lstResult = new List<SysPickListConst>();
            //获取拼接字段SQL
            var db = BaseSelect(CurrentSelectColumns,
                B_SYS_PICK_LIST_CONST.SQL_ByPickListTypeCode, BASE_ORDER_BY, out var sbSql,
                ref sbException);
            // The only filter is the type code taken from ItemNote. The other properties of
            // selectModel are ignored.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_PICK_LIST_TYPE_CODE, selectModel.ItemNote);

            try
            {
                // Only the first table of the returned DataSet is read. Each row becomes a model
                // through the base CreateModel.
                var result = db.ExecDataSet(sbSql.ToString()).Tables[0];
                foreach (DataRow dr in result.Rows)
                {
                    var model = CreateModel(dr);
                    lstResult.Add(model);
                }

                // True means the query ran, not that it found rows. Callers must check
                // lstResult.Count.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     查找所有数据根据静态参数编码
        /// </summary>
        /// <param name="selectModel">查找对象</param>
        /// <param name="lstResult">返回的结果list</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool SelectByParentCode(SysPickListConst selectModel,
            out List<SysPickListConst> lstResult, ref StringBuilder sbException)
        {
            lstResult = new List<SysPickListConst>();
            //获取拼接字段SQL
            var db = BaseSelect(CurrentSelectColumns,
                B_SYS_PICK_LIST_CONST.SQL_SelectByPCCode, BASE_ORDER_BY, out var sbSql,
                ref sbException);
            // The filter is ItemKey, which CurrentCreateModel fills from the PC code column, so
            // this lists the children of one parent code.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_PC_CODE, selectModel.ItemKey);
            try
            {
                var result = db.ExecDataSet(sbSql.ToString()).Tables[0];
                foreach (DataRow dr in result.Rows)
                {
                    var model = CreateModel(dr);
                    lstResult.Add(model);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     查找所有数据根据编码
        /// </summary>
        /// <param name="selectModel">查找对象</param>
        /// <param name="lstResult">返回的结果list</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool SelectByName2(SysPickListConst selectModel,
            out List<SysPickListConst> lstResult, ref StringBuilder sbException)
        {
            lstResult = new List<SysPickListConst>();
            //获取拼接字段SQL
            var db = BaseSelect(CurrentSelectColumns,
                B_SYS_PICK_LIST_CONST.SQL_ByCCode, BASE_ORDER_BY, out var sbSql,
                ref sbException);
            // The filter is ItemName (the C code), the same column DeleteByName deletes by.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_C_CODE, selectModel.ItemName);
            try
            {
                var result = db.ExecDataSet(sbSql.ToString()).Tables[0];
                foreach (DataRow dr in result.Rows)
                {
                    var model = CreateModel(dr);
                    lstResult.Add(model);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     查找所有数据根据静态参数编码
        /// </summary>
        /// <param name="selectModel">查找对象</param>
        /// <param name="lstResult">返回的结果list</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool SelectByCodeAndName(SysPickListConst selectModel,
            out List<SysPickListConst> lstResult, ref StringBuilder sbException)
        {
            lstResult = new List<SysPickListConst>();
            //获取拼接字段SQL
            var db = BaseSelect(CurrentSelectColumns,
                B_SYS_PICK_LIST_CONST.SQL_SelectByPickListTypeCodeAndPCCode, BASE_ORDER_BY, out var sbSql,
                ref sbException);
            // Two values are bound: the type code from ItemNote and the C code from ItemName.
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_PICK_LIST_TYPE_CODE, selectModel.ItemNote);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_C_CODE, selectModel.ItemName);
            try
            {
                var result = db.ExecDataSet(sbSql.ToString()).Tables[0];
                foreach (DataRow dr in result.Rows)
                {
                    var model = CreateModel(dr);
                    // The hint is not stored in the table. It is copied from the query model onto
                    // every result, so callers get back what they passed in.
                    model.SetHint(selectModel.GetHint());
                    lstResult.Add(model);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///     查找值在List里面
        /// </summary>
        /// <param name="selectModel">查找对象</param>
        /// <param name="lstResult">返回的结果list</param>
        /// <param name="sbException">异常</param>
        /// <returns>true成功，false失败</returns>
        internal bool FindByValueAndName(SysPickListConst selectModel,
            out SysPickListConst lstResult, ref StringBuilder sbException)
        {
            // The out value starts as null, and it stays null when no row matches.
            lstResult = null;

            //获取拼接字段SQL
            var db = BaseSelect(CurrentSelectColumns,
                B_SYS_PICK_LIST_CONST.SQL_SelectByValueAndPickListTypeCode, BASE_ORDER_BY, out var sbSql,
                ref sbException);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_VALUE, selectModel.Value);
            db.AddParameter(B_SYS_PICK_LIST_CONST.F_C_CODE, selectModel.ItemName);
            try
            {
                var result = db.ExecDataSet(sbSql.ToString()).Tables[0];
                foreach (DataRow dr in result.Rows)
                {
                    // Only the first row is turned into a model, and the method returns at once.
                    // Any further matches are ignored.
                    lstResult = CreateModel(dr);
                    return true;
                }

                // This is reached only when the result table is empty: the return is false and
                // lstResult is null.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The base SelectDataTableByXSNO returns a raw DataTable filtered on the F_C_CODE column
        /// with the value xsNO, without building models.
        /// </summary>
        internal bool SelectTableByName(string xsNO, out DataTable dt, ref StringBuilder sbException)
        {
            return SelectDataTableByXSNO(B_SYS_PICK_LIST_CONST.F_C_CODE, xsNO, out dt, ref sbException);
        }

        #endregion
    }
}
