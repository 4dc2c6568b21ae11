/*
 * Maps theme records between data rows and SysSetTheme models, and runs a set of fixed statements
 * against one table. The base class BasicDALBase drives the general work through three overrides:
 * CurrentCreateModel, CurrentInsertPara and CurrentColumns, plus TableName. The internal methods
 * build command text by joining Core2.ResourceKeys fragments. Some create a provider themselves,
 * while others get one already set up from BaseSelect or BaseUpdate. Where ThemeScript is
 * involved, the fragment chosen and the parameter bound depend on the same empty-or-not test, so
 * the two must change together.
 */
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace QuanoTec.Sys.DAL
{
	/// <summary>
	/// SysSetTheme数据访问层的实现
	/// </summary>
	public class SysSetThemeDal:BasicDALBase<SysSetTheme>
	{
		#region 内部过程
		/// <summary>
		/// Builds a model from one row by reading eight columns by key. The int column is cast to
		/// CommonThemeType and the flag column is converted to bool. A key missing from the row's
		/// table makes the DataRow indexer throw.
		/// </summary>
		protected override SysSetTheme CurrentCreateModel(DataRow dr)
		{
			SysSetTheme model = new SysSetTheme()
			{
				ThemeScript=DataConvert.ToString(dr[Core2.ResourceKeys.ariy()]), ThemeType = (CommonThemeType)DataConvert.ToInt32(dr[Core2.ResourceKeys.aucl()]), Alias=DataConvert.ToString(dr[Core2.ResourceKeys.apls()]), Remark=DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]), IsSystem=DataConvert.ToBoolean(dr[Core2.ResourceKeys.atfl()])
				, ThemeTemplate = DataConvert.ToString(dr[Core2.ResourceKeys.ariw()]), ThemeStyle = DataConvert.ToString(dr[Core2.ResourceKeys.arix()]), ThemeDefault = DataConvert.ToString(dr[Core2.ResourceKeys.aucm()])
			};
			// Shared fields are filled last, and the object FillFromRow returns, not the local, is
			// the result.
			return PackageRemarkModelBase.FillFromRow(model, dr);
		}
		/// <summary>
		/// 插入时的参数的配置
		/// </summary>
		protected override void CurrentInsertPara(IProvider db, SysSetTheme obj)
		{
			// Shared parameters are bound first, then one parameter per column read in
			// CurrentCreateModel, under the same keys.
			PackageRemarkModelBase.AddParameters(db, obj);
			db.AddParameter(Core2.ResourceKeys.ariy(), obj.ThemeScript);
			// The enum goes in as its int value, which CurrentCreateModel casts back on read.
			db.AddParameter(Core2.ResourceKeys.aucl(), (int)obj.ThemeType);
			// The flag is stored as an int and read back through DataConvert.ToBoolean, so both
			// sides must agree on the column's numeric form.
			db.AddParameter(Core2.ResourceKeys.atfl(), DataConvert.ToInt32(obj.IsSystem));
			db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
			db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
			db.AddParameter(Core2.ResourceKeys.ariw(), obj.ThemeTemplate);
			db.AddParameter(Core2.ResourceKeys.arix(), obj.ThemeStyle);
			db.AddParameter(Core2.ResourceKeys.aucm(), obj.ThemeDefault);
		}
		protected override string[] CurrentColumns
		{
			get 
			{
				// Holds the same eight keys that CurrentCreateModel reads and CurrentInsertPara
				// binds, in a different order. Adding a column means touching all three places.
				return PackageRemarkModelBase.AppendColumns(new string[] { 
					Core2.ResourceKeys.ariy(),
					Core2.ResourceKeys.arix(),
					Core2.ResourceKeys.apls(),
					Core2.ResourceKeys.atfl(),
					Core2.ResourceKeys.aucl(),
					Core2.ResourceKeys.asqy(),
					Core2.ResourceKeys.aucm(),
					Core2.ResourceKeys.ariw()
				});
			}
		}
		protected override string TableName
		{
			// This table key is also spliced straight into the command text in DeleteByScript and
			// DeleteThemes.
			get { return Core2.ResourceKeys.ance(); }
		}
		#endregion

		#region 主题处理
		/// <summary>
		/// 根据主题脚本处理主题记录
		/// </summary>
		/// <param name="modelIn">条件实体</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool DeleteByScript(SysSetTheme modelIn, ref StringBuilder message)
		{
			bool result;
			StringBuilder sql = new StringBuilder();
			// The command is built as fragment aswd, then the table name, then aucn, then one of
			// two script fragments.
			sql.Append(Core2.ResourceKeys.aswd());
			sql.Append(TableName);
			sql.Append(Core2.ResourceKeys.aucn());

			// The provider is created before the branch so the ThemeScript parameter can be bound
			// inside the branch.
			IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
			// For a null or empty ThemeScript, fragment auco is appended and no parameter is
			// bound. For "x", fragment aucp is appended and ariy is bound to "x".
			if (string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				sql.Append(Core2.ResourceKeys.auco());
			}
			else
			{
				sql.Append(Core2.ResourceKeys.aucp());
				db.AddParameter(Core2.ResourceKeys.ariy(), modelIn.ThemeScript);
			}
			try
			{
				// The result is true only when at least one row is affected. Zero rows gives
				// false, and any exception propagates to the caller.
				result = db.ExecNonQuery(sql.ToString()) > 0;
			}
			catch (Exception e){throw e;}
			return result;
		}
		#endregion

		#region 主题处理
		/// <summary>
		/// 根据主题脚本处理主题记录
		/// </summary>
		/// <param name="modelIn">条件实体</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool DeleteThemes(SysSetTheme modelIn, ref StringBuilder message)
		{
			bool result;
			StringBuilder sql = new StringBuilder();
			sql.Append(Core2.ResourceKeys.aswd());
			sql.Append(TableName);
			// This is the same as DeleteByScript except that fragment atwl follows the table name
			// in place of aucn.
			sql.Append(Core2.ResourceKeys.atwl());

			IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
			if (string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				sql.Append(Core2.ResourceKeys.auco());
			}
			else
			{
				sql.Append(Core2.ResourceKeys.aucp());
				db.AddParameter(Core2.ResourceKeys.ariy(), modelIn.ThemeScript);
			}
			try
			{
				// Affected rows greater than zero give true. Errors reach the caller as
				// exceptions.
				result = db.ExecNonQuery(sql.ToString()) > 0;
			}
			catch (Exception e){throw e;}
			return result;
		}
		#endregion

		#region 查询
		/// <summary>
		/// 单表查询
		/// </summary>
		/// <param name="modelIn">查询的条件实体</param>
		/// <param name="modelOut">返回的实体列表</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool QueryBySystemFlag(SysSetTheme modelIn,out List<SysSetTheme> modelOut, ref StringBuilder message)
		{
			modelOut = new List<SysSetTheme>();
			StringBuilder sql;
			bool result;
			// BaseSelect assembles the select over CurrentSelectColumns with fragments aucq and
			// atwn. It returns the provider and the text through sql.
			IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.aucq(), Core2.ResourceKeys.atwn(), out sql, ref message);
			// IsSystem is bound as an int under key atwo, matching how CurrentInsertPara stores
			// the flag.
			db.AddParameter(Core2.ResourceKeys.atwo(), DataConvert.ToInt32(modelIn.IsSystem));
									
			try
			{
				// Only the first table of the returned DataSet is read. Each row becomes a model
				// through the inherited CreateModel.
				foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
				{
					SysSetTheme model = CreateModel(dr);
					modelOut.Add(model);
				}
				// The method returns true even when no rows come back, so callers check
				// modelOut.Count for emptiness. A failure arrives as an exception, not as false.
				result = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion

		#region 查询
		/// <summary>
		/// 单表查询
		/// </summary>
		/// <param name="modelIn">查询的条件实体</param>
		/// <param name="modelOut">返回的实体列表</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool QueryBySystemFlagAndScript(SysSetTheme modelIn, out List<SysSetTheme> modelOut, ref StringBuilder message)
		{
			modelOut = new List<SysSetTheme>();
			StringBuilder sql;
			bool result;
			StringBuilder str = new StringBuilder();
			// This chooses the script fragment by the same test used later to decide whether ariy
			// is bound.
			if (string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				str.Append(Core2.ResourceKeys.auco());
			}
			else
			{
				str.Append(Core2.ResourceKeys.aucp());
			}
			// The chosen fragment is appended to aucq, and atwp is the second fragment passed.
			IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.aucq() + str, Core2.ResourceKeys.atwp(), out sql, ref message);
			db.AddParameter(Core2.ResourceKeys.atwo(), DataConvert.ToInt32(modelIn.IsSystem));
			// This test must mirror the fragment choice. Binding ariy without aucp, or the
			// reverse, would leave the text and its parameters out of step.
			if (!string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				db.AddParameter(Core2.ResourceKeys.ariy(), modelIn.ThemeScript);
			}

			try
			{
				foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
				{
					SysSetTheme model = CreateModel(dr);
					modelOut.Add(model);
				}
				result = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion

		#region 查询
		/// <summary>
		/// 单表查询
		/// </summary>
		/// <param name="modelIn">查询的条件实体</param>
		/// <param name="modelOut">返回的实体列表</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool QueryThemeList(SysSetTheme modelIn, out List<SysSetTheme> modelOut, ref StringBuilder message)
		{
			modelOut = new List<SysSetTheme>();
			StringBuilder sql;
			bool result;
			// This call uses fragments aucr and atwr and binds no parameters, so modelIn does not
			// shape the query.
			IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.aucr(), Core2.ResourceKeys.atwr(), out sql, ref message);
			
			try
			{
				foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
				{
					SysSetTheme model = CreateModel(dr);
					modelOut.Add(model);
				}
				result = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion

		#region 查询
		/// <summary>
		/// 单表查询
		/// </summary>
		/// <param name="modelIn">查询的条件实体</param>
		/// <param name="modelOut">返回的实体列表</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool QueryByScript(SysSetTheme modelIn, out List<SysSetTheme> modelOut, ref StringBuilder message)
		{
			modelOut = new List<SysSetTheme>();
			StringBuilder sql;
			bool result;
			StringBuilder str = new StringBuilder();
			if (string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				str.Append(Core2.ResourceKeys.auco());
			}
			else
			{
				str.Append(Core2.ResourceKeys.aucp());
			}
			// The script fragment is appended to aucr, with atwn as the second fragment. IsSystem
			// is not bound here.
			IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.aucr() + str, Core2.ResourceKeys.atwn(), out sql, ref message);
			if (!string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				db.AddParameter(Core2.ResourceKeys.ariy(), modelIn.ThemeScript);
			}

			try
			{
				foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
				{
					SysSetTheme model = CreateModel(dr);
					modelOut.Add(model);
				}
				result = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion

		#region 查询
		/// <summary>
		/// 单表查询
		/// </summary>
		/// <param name="modelIn">查询的条件实体</param>
		/// <param name="modelOut">返回的实体列表</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool QueryThemesUnfiltered(SysSetTheme modelIn, out List<SysSetTheme> modelOut, ref StringBuilder message)
		{
			modelOut = new List<SysSetTheme>();
			StringBuilder sql;
			bool result;
			// An empty string is passed as BaseSelect's second fragment, and no parameters are
			// bound.
			IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.aucs(), string.Empty, out sql, ref message);
						
			try
			{
				foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
				{
					SysSetTheme model = CreateModel(dr);
					modelOut.Add(model);
				}
				result = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion

		#region 查询
		/// <summary>
		/// 单表查询
		/// </summary>
		/// <param name="modelIn">查询的条件实体</param>
		/// <param name="modelOut">返回的实体列表</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool QueryThemesByScriptClause(SysSetTheme modelIn, out List<SysSetTheme> modelOut, ref StringBuilder message)
		{
			modelOut = new List<SysSetTheme>();
			StringBuilder sql;
			bool result;
			StringBuilder str = new StringBuilder();
			if (string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				str.Append(Core2.ResourceKeys.auco());
			}
			else
			{
				str.Append(Core2.ResourceKeys.aucp());
			}
			// The script fragment follows aucs, and the second fragment is empty. The parameter
			// below is bound only in the non-empty case.
			IProvider db = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.aucs() + str, string.Empty, out sql, ref message);
			if (!string.IsNullOrEmpty(modelIn.ThemeScript))
			{
				db.AddParameter(Core2.ResourceKeys.ariy(), modelIn.ThemeScript);
			}

			try
			{
				foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
				{
					SysSetTheme model = CreateModel(dr);
					modelOut.Add(model);
				}
				result = true;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion

		#region 更新
		/// <summary>
		/// （更新） - 根据主键修改
		/// </summary>
		/// <param name="modelIn">传入的实体</param>
		/// <param name="message">返回执行过程中的信息</param>
		/// <returns>True：成功，False：失败</returns>
		internal bool UpdateBySerialNo(SysSetTheme modelIn, ref StringBuilder message)
		{
			StringBuilder sql;
			bool result;
			// BaseUpdate builds the command from fragments atwt and atwu and returns the provider.
			IProvider db = BaseUpdate(Core2.ResourceKeys.atwt(), Core2.ResourceKeys.atwu(), out sql, ref message);
			// Only SerialNo is bound here, under key akhd.
			db.AddParameter(Core2.ResourceKeys.akhd(), modelIn.SerialNo);
			try
			{
				// The result is true when at least one row is affected, so a SerialNo that matches
				// nothing gives false.
				result = db.ExecNonQuery(sql.ToString()) > 0;
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
		#endregion
	}
}
