/*
 * Maps SysPointApp objects to and from rows of one table, always going through a provider for the
 * primary database. CurrentCreateModel turns a DataRow into a SysPointApp, CurrentInsertPara binds
 * the same fields as named parameters, and CurrentColumns lists the same columns, so the three
 * must be changed together. Most query methods build their SQL by appending resource-key fragments
 * to the shared select text in mSelectTxt, add any parameters, run ExecDataSet on a fresh
 * provider, and pass each row of the first result table to CreateModel. None of the query methods
 * writes to sbrMsg; on failure they rethrow, and on success they return true, except that the
 * single-object lookups return false when nothing matches.
 */
namespace DataAccess2
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using QuanoTec.Sys.Model;
	using QuanoTec.Sys.DAL;
	using QuanoTec.Sys.Global;
	using QuanoTec.Framework.ADO;
	using QuanoTec.Framework.ETL;
	using QuanoTec.Util.Com;

	/// <summary>
	/// Every column name and table name comes from a Core2.ResourceKeys method, and the same key is
	/// used as both the column name and the parameter name, so a rename has to stay consistent
	/// across the reader, the parameter binder and the column list.
	/// </summary>
	internal class PointAppDal : BasicDALBase<SysPointApp>
    {
        /// <summary>
        /// Leading SQL text shared per instance: SelectBySNO, SelectByName, SelectDataTable,
        /// SelectByCategory and SelectList each start from it, while SelectAll and SelectByFilter
        /// start from other fragments instead.
        /// </summary>
        string mSelectTxt = Core2.ResourceKeys.atrh();

        /// <summary>
        /// Each value goes through DataConvert into a string or int, and fields without plain
        /// properties are filled through their Set methods. Every column read here except the last
        /// is indexed unconditionally, so a result set missing any of them makes the DataRow
        /// indexer throw.
        /// </summary>
        protected override SysPointApp CurrentCreateModel(DataRow dr)
        {
            SysPointApp obj = new SysPointApp
            {
                Alias = DataConvert.ToString(dr[Core2.ResourceKeys.apls()]),
                CategoryName = DataConvert.ToString(dr[Core2.ResourceKeys.asij()]),
                Category = DataConvert.ToInt(dr[Core2.ResourceKeys.atgb()]),
            };
            obj.SetLevel(DataConvert.ToInt(dr[Core2.ResourceKeys.atqu()]));//点相关的方法动作执行结果
            obj.SetRank(DataConvert.ToInt(dr[Core2.ResourceKeys.aswz()]));
            obj.SetQuantity(DataConvert.ToInt(dr[Core2.ResourceKeys.atqv()]));//点模型节点是否包含子集
            obj.SetCount(DataConvert.ToInt(dr[Core2.ResourceKeys.atqw()]));//程序点是否加载到脚本中
            obj.PackageNo = DataConvert.ToString(dr[Core2.ResourceKeys.apxx()]);
            obj.SetColorCode(DataConvert.ToString(dr[Core2.ResourceKeys.atqx()]));//point_app 扩展参数，如：NamespaceAlias=wuliu|NamespaceKey=Order
            obj.SetColorSpec(DataConvert.ToString(dr[Core2.ResourceKeys.arhc()]));
            obj.SetPointCode(DataConvert.ToString(dr[Core2.ResourceKeys.arhd()]));
            obj.SetPointRemark(DataConvert.ToString(dr[Core2.ResourceKeys.asxd()]));
            obj.SetPointNote(DataConvert.ToString(dr[Core2.ResourceKeys.atqy()]));//父子关系SQL；用于层级结构的数据关系输出格式；如：BASE_USER~UserNo~PUserNo】表名~主键~父节点键
            obj.SetPointTag(DataConvert.ToString(dr[Core2.ResourceKeys.atqz()]));//自定义方法扩展：类名
            obj.SetPointLabel(DataConvert.ToString(dr[Core2.ResourceKeys.asxg()]));
            obj.SetPointDescription(DataConvert.ToString(dr[Core2.ResourceKeys.asxi()]));
            obj.SetSequence(DataConvert.ToInt(dr[Core2.ResourceKeys.asxj()]));
            obj.SetSerial(DataConvert.ToInt(dr[Core2.ResourceKeys.asxb()]));
            obj.SetCodeA(DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]));
            obj.SetCodeB(DataConvert.ToString(dr[Core2.ResourceKeys.asxm()]));
            obj.SetCodeC(DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));
            obj.Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);//备注
            // This column is optional: result sets without it leave AppCodeName at its default
            // rather than throwing, so one mapper serves queries with or without it.
            if (dr.Table.Columns.Contains(Core2.ResourceKeys.atfj()))
            {
                obj.AppCodeName = DataConvert.ToString(dr[Core2.ResourceKeys.atfj()]);
            }
            return obj;
        }

        /// <summary>
        /// 当前模型对象的参数值对象;数据参数，除了系统字段也必须在这里添加参数值对象
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysPointApp obj)
        {
            // Binds the same 22 keys that CurrentCreateModel reads, using getters for the fields
            // set through Set methods; AppCodeName is never bound, so it is only ever read by this
            // class.
            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            db.AddParameter(Core2.ResourceKeys.asij(), obj.CategoryName);
            db.AddParameter(Core2.ResourceKeys.atgb(), obj.Category);
            db.AddParameter(Core2.ResourceKeys.atqu(), obj.GetLevel());
            db.AddParameter(Core2.ResourceKeys.aswz(), obj.GetRank());
            db.AddParameter(Core2.ResourceKeys.atqv(), obj.GetQuantity());
            db.AddParameter(Core2.ResourceKeys.atqw(), obj.GetCount());
            db.AddParameter(Core2.ResourceKeys.apxx(), obj.PackageNo);
            db.AddParameter(Core2.ResourceKeys.atqx(), obj.GetColorCode());
            db.AddParameter(Core2.ResourceKeys.arhc(), obj.GetColorSpec());
            db.AddParameter(Core2.ResourceKeys.arhd(), obj.GetPointCode());
            db.AddParameter(Core2.ResourceKeys.asxd(), obj.GetPointRemark());
            db.AddParameter(Core2.ResourceKeys.atqy(), obj.GetPointNote());
            db.AddParameter(Core2.ResourceKeys.atqz(), obj.GetPointTag());
            db.AddParameter(Core2.ResourceKeys.asxg(), obj.GetPointLabel());
            db.AddParameter(Core2.ResourceKeys.asxi(), obj.GetPointDescription());
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.GetSequence());
            db.AddParameter(Core2.ResourceKeys.asxb(), obj.GetSerial());
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.GetCodeA());
            db.AddParameter(Core2.ResourceKeys.asxm(), obj.GetCodeB());
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetCodeC());
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
        }

        /// <summary>
        /// 对模型点定义重复规则约束；默认为主键
        /// </summary>
        internal override bool DeleteCore(SysPointApp obj, ref StringBuilder sbrMsg)
        {
            // Short-circuits: the base delete runs first and CheckNameUnique runs only if it
            // returned true, so the result is true only when both steps succeed.
            return base.DeleteCore(obj, ref sbrMsg) && CheckNameUnique(obj, ref sbrMsg);
        }
        internal bool CheckNameUnique(SysPointApp obj, ref StringBuilder sbrMsg)
        {
            // Passes the object's Name and the primary database key to
            // PhysicalFactory.ExecNamedAlterStatement, handing sbrMsg on by reference, and returns
            // whatever that call returns.
            return PhysicalFactory.ExecNamedAlterStatement(obj.Name, AppEnvironment.PRIMARY_DB, ref sbrMsg);
        }

        /// <summary>
        /// 根据SNO查询模型对象，返回模型对象
        /// </summary>
        public override bool SelectBySNO(SysPointApp inObj, out SysPointApp outObj, ref StringBuilder sbrMsg)
        {
            // The query is the shared select text followed by one fragment, with inObj.SerialNo
            // bound under its parameter key; no other field of inObj is used.
            StringBuilder sbr = new StringBuilder();
            sbr.Append(mSelectTxt);
            sbr.Append(Core2.ResourceKeys.atra());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(Core2.ResourceKeys.akhd(),inObj.SerialNo);
            try
            {
                // Only the first row is used, because the loop returns on its first pass; extra
                // matching rows are ignored, and an empty result falls through to a null outObj
                // and false.
                foreach (DataRow dr in db.ExecDataSet(sbr.ToString()).Tables[0].Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }
                outObj = null;
                return false;
            }
            catch (Exception ex)
            {
                // Any provider or mapping error propagates to the caller instead of being recorded
                // in sbrMsg.
                throw ex;
            }
        }
        /// <summary>
        /// 根据模型名查询模型对象，返回模型对象
        /// </summary>
        public override bool SelectByName(SysPointApp inObj, out SysPointApp outObj, ref StringBuilder sbrMsg)
        {
            // Same pattern as SelectBySNO, but keyed on inObj.Name under a different parameter key
            // and using a different fragment after the select text.
            StringBuilder sbr = new StringBuilder();
            sbr.Append(mSelectTxt);
            sbr.Append(Core2.ResourceKeys.atrb());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(Core2.ResourceKeys.ajsv(), inObj.Name);
            try
            {
                // Returns on the first row; with no match, outObj is null and the result is false.
                foreach (DataRow dr in db.ExecDataSet(sbr.ToString()).Tables[0].Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }
                outObj = null;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据当前模型得到数据DataTable
        /// </summary>
        public override bool SelectDataTable(out DataTable dt, ref StringBuilder sbrMsg)
        {
            // Uses the same select text and trailing fragment as SelectList but binds no
            // parameters.
            StringBuilder sbr = new StringBuilder();
            sbr.Append(mSelectTxt);
            sbr.Append(Core2.ResourceKeys.atrc());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                // Returns the first result table as it is, without mapping rows to models; an
                // empty result still returns true with an empty table.
                dt = db.ExecDataSet(sbr.ToString()).Tables[0];
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询对象集合
        /// </summary>
        internal bool SelectByCategory(string userName, string pointAppType, out List<SysPointApp> pPointList, ref StringBuilder sbrMsg)
        {
            // The list is created before the query, so callers get an empty list rather than null
            // when no rows match.
            pPointList = new List<SysPointApp>();
            StringBuilder sbr = new StringBuilder();
            sbr.Append(mSelectTxt);
            // The SQL is the select text, this fragment, then the same trailing fragment that
            // SelectDataTable and SelectList use.
            sbr.Append(Core2.ResourceKeys.atrd());
            sbr.Append(Core2.ResourceKeys.atrc());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // pointAppType is bound under the same key as the CategoryName column.
            db.AddParameter(Core2.ResourceKeys.asij(), pointAppType);

            try
            {
                // Every row becomes one SysPointApp, in the order the query returns them.
                foreach (DataRow dr in db.ExecDataSet(sbr.ToString()).Tables[0].Rows)
                {
                    SysPointApp o = CreateModel(dr);
                    pPointList.Add(o);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool SelectList(out List<SysPointApp> outList, ref StringBuilder sbrMsg)
        {
            // Same query as SelectDataTable, but each row is mapped to a model; an empty result
            // gives an empty list and true.
            outList = new List<SysPointApp>();
            StringBuilder sbr = new StringBuilder();
            sbr.Append(mSelectTxt);
            sbr.Append(Core2.ResourceKeys.atrc());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbr.ToString()).Tables[0].Rows)
                {
                    SysPointApp o = CreateModel(dr);
                    outList.Add(o);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Virtual, so a subclass can replace it; this query does not start from mSelectTxt, so its
        /// result must still carry every column CurrentCreateModel reads unconditionally.
        /// </summary>
        internal virtual bool SelectAll(out List<SysPointApp> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysPointApp>();
            StringBuilder sbr = new StringBuilder();
            sbr.Append(Core2.ResourceKeys.atre());
            sbr.Append(Core2.ResourceKeys.atrf());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbr.ToString()).Tables[0].Rows)
                {
                    SysPointApp o = CreateModel(dr);
                    outList.Add(o);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            // Table name, like the column names, is looked up through a resource-key method on
            // each read.
            get { return Core2.ResourceKeys.anbu(); }
        }
        /// <summary>
        /// 对象列集合
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // Returns a new array on each read, listing the same 22 columns that
                // CurrentCreateModel reads and CurrentInsertPara binds; the optional AppCodeName
                // column is left out.
                return new string[] { Core2.ResourceKeys.apls(),//模型点或数据集元素点显示名
                Core2.ResourceKeys.asij(),//对象类型：1=模型对象;2=数据模型，3=非数据模型，如果为4表示自定义点（处理方法由自己**点击事件实现）;
                Core2.ResourceKeys.atgb(),
                    Core2.ResourceKeys.atqu(),
                    Core2.ResourceKeys.aswz(),
                    Core2.ResourceKeys.atqv(),
                    Core2.ResourceKeys.atqw(),
                    Core2.ResourceKeys.apxx(),//引擎元数据包编码,如：s001
                    Core2.ResourceKeys.atqx(),//【可空】point_app 扩展参数，如：NamespaceAlias=wuliu|NamespaceKey=Order
                    Core2.ResourceKeys.arhc(),
                    Core2.ResourceKeys.arhd(),//【可空】point_app排序条件
                    Core2.ResourceKeys.asxd(),
                    Core2.ResourceKeys.atqy(),//父子关系SQL；用于层级结构的数据关系输出格式；如：BASE_USER~UserNo~PUserNo】表名~主键~父节点键
                    Core2.ResourceKeys.atqz(),//【asxk等于3时必填，否则可空】自定义方法扩展：类名
                    Core2.ResourceKeys.asxg(),
                    Core2.ResourceKeys.asxi(),//数据操作类型: 0=Select_UpdateState;1=INSERT INTO 方式;	2=UPDATE方式;	3=DELETE方式; 用于执行ajid格式的记录
                    Core2.ResourceKeys.asxj(),//分组权限，启用独立分组条件权限
                    Core2.ResourceKeys.asxb(),//条件权限，启用独立条件权限
                    Core2.ResourceKeys.asxl(),
                    Core2.ResourceKeys.asxm(),
                    Core2.ResourceKeys.asxn(),
                    Core2.ResourceKeys.asqy()
                };
            }
        }

        /// <summary>
        /// 根据条件查询对象集合
        /// </summary>
        internal bool SelectByFilter(string filter, out List<SysPointApp> outList, ref StringBuilder sbrMsg)
        {
            // whereText stays empty for a null or empty filter, so the query then runs with only
            // its fixed fragments.
            string whereText = string.Empty;
            if (!string.IsNullOrEmpty(filter))
            {
                // If the filter lacks the aijm fragment, the aswr fragment is put in front of it;
                // a filter that already contains aijm is appended unchanged.
                if (!filter.Contains(Core2.ResourceKeys.aijm()))
                {
                    whereText = Core2.ResourceKeys.aswr();
                }
                whereText += filter;
            }
            outList = new List<SysPointApp>();
            StringBuilder sbr = new StringBuilder();
            sbr.Append(Core2.ResourceKeys.atrg());
            // whereText is concatenated directly after the aiym fragment, so the filter becomes
            // part of the SQL string rather than a bound parameter.
            sbr.Append(Core2.ResourceKeys.aiym() + whereText);
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                // Each row of the first table becomes one SysPointApp; an empty result gives an
                // empty list and true.
                foreach (DataRow dr in db.ExecDataSet(sbr.ToString()).Tables[0].Rows)
                {
                    SysPointApp o = CreateModel(dr);
                    outList.Add(o);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	}
}
