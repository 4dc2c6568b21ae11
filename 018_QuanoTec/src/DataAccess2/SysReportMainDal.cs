/*
 * Maps report definition rows between database rows and SysReportMain entities, and builds the
 * column lists, SET clauses and parameters the base data-access class uses to read, insert and
 * update them. Reads run BASE_SQL plus a key-specific fragment on a new primary-database provider,
 * and CreateModel turns each result row into an entity through CurrentCreateModel. Writes share
 * one set of column names: GetAllColumnNames feeds CurrentColumns, CurrentSetColumns and
 * AddInsertParameters, and DesignColumnNames feeds the design-only update. Insert binds both
 * groups of parameters, Update binds all but the design group, and UpdateRecord binds only the
 * design group.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Framework;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.DAL;
using ResourceKeys = Core2.ResourceKeys;

namespace DataAccess2
{
	/// <summary>
	/// 表数据层访问对象基类:SysReportMain
	/// </summary>
	internal class SysReportMainDal : BasicDALBase<SysReportMain>
	{
		/// <summary>
		/// Shared SELECT prefix for every query in this class; each Select method appends its own
		/// filter or ordering fragment after it.
		/// </summary>
		private string BASE_SQL = ResourceKeys.atwc();

		#region 类接口方法
		/// <summary>
		/// 创建数据实体
		/// </summary>
		/// <param name="dr">数据对象</param>
		/// <returns>数据实体对象</returns>
 		protected override SysReportMain CurrentCreateModel(DataRow dr)
		{
			// Most columns are read through the DataRow indexer with no presence check, so a query
			// that leaves any of them out throws instead of yielding a default. Only AppAlias and
			// the two IgnoreName flags are guarded with Columns.Contains, falling back to
			// ResourceKeys.ahpr() and false; CategoryName, CategoryAlias and AppName go through
			// DbUtil.GetRowStringValue. Enum fields are stored as integers and cast back here.
			SysReportMain model = new SysReportMain()
			{
			    IsSys = DataConvert.ToBoolean(dr[ResourceKeys.atcz()]),
			    SourceTable = DataConvert.ToString(dr[ResourceKeys.atgj()]),
			    Icon = DataConvert.ToString(dr[ResourceKeys.arjj()]),
			    Description = DataConvert.ToString(dr[ResourceKeys.atub()]),
			    PreviewUrl = DataConvert.ToString(dr[ResourceKeys.arjq()]),
			    PrintUrl = DataConvert.ToString(dr[ResourceKeys.arjr()]),
			    Remark6 = DataConvert.ToString(dr[ResourceKeys.arjk()]),
			    HelpUrl = DataConvert.ToString(dr[ResourceKeys.arjl()]),
			    ChartUrl = DataConvert.ToString(dr[ResourceKeys.arjm()]),
			    ExportUrl = DataConvert.ToString(dr[ResourceKeys.arjn()]),
			    CreatorName = DataConvert.ToString(dr[ResourceKeys.arit()]),
			    CreatedBy = DataConvert.ToString(dr[ResourceKeys.arjo()]),
			    DealRequest = DataConvert.ToString(dr[ResourceKeys.arkf()]),
			    UpdatedBy = DataConvert.ToString(dr[ResourceKeys.arjp()]),
                Category = DataConvert.ToString(dr[ResourceKeys.aqar()]),
                AppNO = DataConvert.ToString(dr[ResourceKeys.asij()]),

            CategoryName = DbUtil.GetRowStringValue(dr, ResourceKeys.atfq()),
            CategoryAlias = DbUtil.GetRowStringValue(dr, ResourceKeys.atfr()),
            AppName = DbUtil.GetRowStringValue(dr, ResourceKeys.apfn()),
			AppAlias = dr.Table.Columns.Contains(ResourceKeys.atfp()) ? DataConvert.ToString(dr[ResourceKeys.atfp()]) : ResourceKeys.ahpr(),
            AppIgnoreName = dr.Table.Columns.Contains(ResourceKeys.atfs()) ? DataConvert.ToBoolean(dr[ResourceKeys.atfs()]) : false,
            CategoryIgnoreName = dr.Table.Columns.Contains(ResourceKeys.atft()) ? DataConvert.ToBoolean(dr[ResourceKeys.atft()]) : false,

			    ViewCode = DataConvert.ToInt32(dr[ResourceKeys.atuc()]),
			    ConnectionName = DataConvert.ToString(dr[ResourceKeys.arjs()]),
			    Keyword = DataConvert.ToString(dr[ResourceKeys.ardt()]),
                PathSpaceType = (PathSpaceTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asiq()]),
			    TagText = DataConvert.ToString(dr[ResourceKeys.asir()]),
                DesignType = (DesignTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asis()]),
                ViewCodeType = (ViewCodeTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asit()]),
			    DatabaseName = DataConvert.ToString(dr[ResourceKeys.arev()]),
			    TableName = DataConvert.ToString(dr[ResourceKeys.arew()]),
			    FilterExpression = DataConvert.ToString(dr[ResourceKeys.arex()]),
			    ParamList = DataConvert.ToString(dr[ResourceKeys.arey()]),
			    SortExpression = DataConvert.ToString(dr[ResourceKeys.arez()]),
			    GroupExpression = DataConvert.ToString(dr[ResourceKeys.arjt()]),
			    SchemaName = DataConvert.ToString(dr[ResourceKeys.arju()]),
			    ServerName = DataConvert.ToString(dr[ResourceKeys.arfa()]),
			    HavingExpression = DataConvert.ToString(dr[ResourceKeys.arjv()]),
			    OrderExpression = DataConvert.ToString(dr[ResourceKeys.arjw()]),
			    TemplateName = DataConvert.ToString(dr[ResourceKeys.arjx()]),
			    StyleName = DataConvert.ToString(dr[ResourceKeys.arjy()]),
			    ThemeName = DataConvert.ToString(dr[ResourceKeys.arjz()]),
			    LayoutName = DataConvert.ToString(dr[ResourceKeys.arka()]),
			    PageTitle3 = DataConvert.ToString(dr[ResourceKeys.arkb()]),
			    FooterText = DataConvert.ToString(dr[ResourceKeys.arkc()]),
			    ExportTarget = DataConvert.ToString(dr[ResourceKeys.arfb()]),
			    OwnerName = DataConvert.ToString(dr[ResourceKeys.arkd()]),
			    GroupName = DataConvert.ToString(dr[ResourceKeys.arkg()]),
			    Timeout = DataConvert.ToInt32(dr[ResourceKeys.atgb()]),
			    ConnectionString = DataConvert.ToString(dr[ResourceKeys.aqjx()]),
                GenerateType = (GenerateTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asiu()]),
			};
			// These values go through Set methods rather than the initializer, so they are applied
			// after it; their matching Get methods are what AddInsertParameters writes back, which
			// keeps reading and writing symmetric.
			model.SetSerialNo(DataConvert.ToInt32(dr[ResourceKeys.asxj()]));
			model.SetSerialPrefix(DataConvert.ToString(dr[ResourceKeys.asxl()]));
			model.SetSerialSuffix(DataConvert.ToString(dr[ResourceKeys.asxm()]));
			model.SetSerialFormat(DataConvert.ToString(dr[ResourceKeys.asxn()]));
			model.Alias = DataConvert.ToString(dr[ResourceKeys.apls()]);
			model.ClassName = DataConvert.ToString(dr[ResourceKeys.atgg()]);
			// ReportType is stored as an integer and cast to ReportTypeEnum here;
			// AddInsertParameters casts it back with (int) before binding.
			model.SetReportType((ReportTypeEnum)DataConvert.ToInt(dr[ResourceKeys.atud()]));
			model.SetTitleText(DataConvert.ToString(dr[ResourceKeys.atue()]));
			model.SetSubTitleText(DataConvert.ToString(dr[ResourceKeys.atuf()]));
			model.SetKeyColumnSno(DataConvert.ToString(dr[ResourceKeys.atug()]));
			model.SetRowFieldsText(DataConvert.ToString(dr[ResourceKeys.atuh()]));
			model.SetColFieldsText(DataConvert.ToString(dr[ResourceKeys.atui()]));
			model.SetDimensionFieldsText(DataConvert.ToString(dr[ResourceKeys.atuj()]));
			model.SetMetricFieldsText(DataConvert.ToString(dr[ResourceKeys.arkh()]));
			model.SetDimensionsText(DataConvert.ToString(dr[ResourceKeys.arki()]));
			model.SetLayout(DataConvert.ToInt(dr[ResourceKeys.atuk()]));
			model.SetTitle(DataConvert.ToString(dr[ResourceKeys.atul()]));
			model.SetCaption(DataConvert.ToString(dr[ResourceKeys.arkj()]));
			model.SetFilter(DataConvert.ToString(dr[ResourceKeys.arkk()]));
			model.SetSort(DataConvert.ToString(dr[ResourceKeys.arkl()]));
			model.SetGroupBy(DataConvert.ToString(dr[ResourceKeys.atum()]));
			model.SetSummary(DataConvert.ToString(dr[ResourceKeys.atun()]));
			model.SetTemplate(DataConvert.ToString(dr[ResourceKeys.atuo()]));
			model.SetScript(DataConvert.ToString(dr[ResourceKeys.atup()]));
			model.SetRows(DataConvert.ToInt(dr[ResourceKeys.atuq()]));
			model.SetDataSourceType(DataConvert.ToInt(dr[ResourceKeys.atur()]));
			model.SetPageSize(DataConvert.ToInt(dr[ResourceKeys.atus()]));
			model.SetPageIndex(DataConvert.ToInt(dr[ResourceKeys.asxk()]));
			model.SetHeader(DataConvert.ToString(dr[ResourceKeys.arkm()]));
			model.SetFooter(DataConvert.ToString(dr[ResourceKeys.arkn()]));
			model.SetStyle(DataConvert.ToString(dr[ResourceKeys.arko()]));
			model.Remark = DataConvert.ToString(dr[ResourceKeys.asqy()]);
			model.ExtraInfo = DataConvert.ToString(dr[ResourceKeys.atgh()]);
			model.GridLayoutType = (GridViewLayoutType)DataConvert.ToInt32(dr[ResourceKeys.atut()]);
			model.Version5 = DataConvert.ToInt32(dr[ResourceKeys.akek()]);
			// NativeScript and ScriptText are optional in the result set: when the column is
			// absent they get ResourceKeys.ahpr() instead of throwing.
			model.NativeScript = dr.Table.Columns.Contains(ResourceKeys.atfd()) ? DataConvert.ToString(dr[ResourceKeys.atfd()]) : ResourceKeys.ahpr();
			model.SetScriptText(dr.Table.Columns.Contains(ResourceKeys.atuu()) ? DataConvert.ToString(dr[ResourceKeys.atuu()]) : ResourceKeys.ahpr());
			model.ReportGroup = DataConvert.ToString(dr[ResourceKeys.ares()]);
			
			// The shared page-model columns are filled by PageModelBase.FillFromRow2, and every
			// step below works on the instance it returns, which is also what the method returns.
			// On the write side AddInsertParameters begins with PageModelBase.AddParameters to
			// match.
			SysReportMain Object = PageModelBase.FillFromRow2(model, dr);
			// RowLimit is read only when its column is present, so queries that omit it leave the
			// entity's own default in place.
			if (dr.Table.Columns.Contains(ResourceKeys.atuv()))
			{
				Object.SetRowLimit(DataConvert.ToInt(dr[ResourceKeys.atuv()]));
			}
			// Presence of the atpl column gates this whole group, but the other columns in the
			// group are read without their own check, so a result set that has atpl must also
			// carry every column read here.
			if (dr.Table.Columns.Contains(ResourceKeys.atpl()))
			{
				Object.SetPosition(DataConvert.ToInt(dr[ResourceKeys.atpl()]));
				Object.SetUrl(DataConvert.ToString(dr[ResourceKeys.atuw()]));
				Object.SetTarget(DataConvert.ToString(dr[ResourceKeys.atux()]));
				Object.SetFormula(DataConvert.ToString(dr[ResourceKeys.atuy()]));
				Object.SetTooltip(DataConvert.ToString(dr[ResourceKeys.atuz()]));
				Object.SetScriptMode(DataConvert.ToInt(dr[ResourceKeys.atva()]));
				Object.SetValidateScript(DataConvert.ToString(dr[ResourceKeys.atvb()]));
				Object.SetReadOnlyFilter(DataConvert.ToString(dr[ResourceKeys.atvc()]));
				Object.SetPaging(DataConvert.ToInt(dr[ResourceKeys.atiw()]));
				Object.SetMultiSelectMode((ListCommonMutiSelectType)DataConvert.ToInt(dr[ResourceKeys.atvd()]));
				Object.SetSelectedValues(DataConvert.ToString(dr[ResourceKeys.atve()]));
				Object.SetDisplayFormat(DataConvert.ToString(dr[ResourceKeys.atvf()]));
				Object.ListPageChangedBegin = DataConvert.ToString(dr[ResourceKeys.atvg()]);
				Object.ListPageChangedRow = DataConvert.ToString(dr[ResourceKeys.atvh()]);
				Object.ListPageChangedEnd = DataConvert.ToString(dr[ResourceKeys.atvi()]);
				Object.SetGroup(DataConvert.ToString(dr[ResourceKeys.arfs()]));
				Object.SetExtra(DataConvert.ToString(dr[ResourceKeys.atvj()]));
				Object.SetColumns(DataConvert.ToInt(dr[ResourceKeys.atvk()]));
				Object.SetSqlProcessType((MutiDbSqlProcessType)DataConvert.ToInt(dr[ResourceKeys.atvl()]));
			}
			// Also gated on atpl rather than on the columns it reads, so the SQL fields below have
			// the same requirement: any result containing atpl must include them too.
			if (dr.Table.Columns.Contains(ResourceKeys.atpl()))
			{
				Object.SetSqlPrimary(DataConvert.ToString(dr[ResourceKeys.atvm()]));
				Object.SetSqlSecondary(DataConvert.ToString(dr[ResourceKeys.atvn()]));
				Object.SetSqlTail(DataConvert.ToString(dr[ResourceKeys.atvo()]));
				Object.SetSecondarySqlProcessType((MutiDbSqlProcessType)DataConvert.ToInt(dr[ResourceKeys.atvp()]));
				Object.SetSqlHead(DataConvert.ToString(dr[ResourceKeys.atvq()]));
				Object.SetSqlBody(DataConvert.ToString(dr[ResourceKeys.atvr()]));
				Object.SetSqlFooter(DataConvert.ToString(dr[ResourceKeys.atvs()]));
			}
			// The atvt column gates the height, order, limit, category and footnote fields
			// together; all five must appear together in the result set.
			if (dr.Table.Columns.Contains(ResourceKeys.atvt()))
			{
				Object.SetHeight(DataConvert.ToInt(dr[ResourceKeys.atvt()]));
				Object.SetOrder(DataConvert.ToInt(dr[ResourceKeys.atvu()]));
				Object.SetLimit(DataConvert.ToInt(dr[ResourceKeys.atvv()]));
				Object.SetCategory(DataConvert.ToString(dr[ResourceKeys.atvw()]));
				Object.SetFootnote(DataConvert.ToString(dr[ResourceKeys.atvx()]));
			}
			      
 			// Returns the instance from FillFromRow2 with the optional groups applied.
 			return Object; 
		}
		
 		/// <summary>
 		/// 注入实体的参数列表(本接口主要用于新增实体记录时使用)
		/// </summary>
 		/// <param name="db">数据库操作对象</param>
 		/// <param name="obj">数据实体</param>
		protected override void CurrentInsertPara(IProvider db, SysReportMain obj)
		{
			// Inserts bind the full column set first and then the design columns, matching
			// CurrentColumns, which lists GetAllColumnNames followed by DesignColumnNames.
			AddInsertParameters(db, obj);
			AddDesignParameters(db, obj);
		}
		
		/// <summary>
 		/// 注入实体的参数列表(本接口主要用于新增或修改实体记录时使用)
		/// </summary>
 		/// <param name="db">数据库操作对象</param>
 		/// <param name="Object">数据实体</param>
		protected void AddInsertParameters(IProvider db, SysReportMain Object)
		{
			// Shared page-model parameters come first, mirroring FillFromRow2 on the read side.
			// Every parameter name below matches a column read in CurrentCreateModel, so a new
			// field needs an entry in both places and in GetAllColumnNames.
			PageModelBase.AddParameters(db, Object);
 			
 			// IsSys is bound as an Int32 through DataConvert and read back with
 			// DataConvert.ToBoolean, so the column holds a number rather than a boolean type.
 			db.AddParameter(ResourceKeys.atcz(), DataConvert.ToInt32(Object.IsSys));
 			db.AddParameter(ResourceKeys.arjj(), Object.Icon);
 			db.AddParameter(ResourceKeys.atgj(), Object.SourceTable);
 			db.AddParameter(ResourceKeys.aqar(), Object.Category);
 			db.AddParameter(ResourceKeys.asij(), Object.AppNO);
 			db.AddParameter(ResourceKeys.atgb(), Object.Timeout);
 			db.AddParameter(ResourceKeys.aqjx(), Object.ConnectionString);
 			db.AddParameter(ResourceKeys.arjs(), Object.ConnectionName);
 			db.AddParameter(ResourceKeys.atuc(), Object.ViewCode);
 			db.AddParameter(ResourceKeys.arev(), Object.DatabaseName);
 			db.AddParameter(ResourceKeys.arew(), Object.TableName);
 			db.AddParameter(ResourceKeys.arex(), Object.FilterExpression);
 			db.AddParameter(ResourceKeys.arey(), Object.ParamList);
 			db.AddParameter(ResourceKeys.arez(), Object.SortExpression);
 			db.AddParameter(ResourceKeys.arjt(), Object.GroupExpression);
 			db.AddParameter(ResourceKeys.arju(), Object.SchemaName);
 			db.AddParameter(ResourceKeys.arfa(), Object.ServerName);
 			db.AddParameter(ResourceKeys.arjv(), Object.HavingExpression);
 			db.AddParameter(ResourceKeys.arjw(), Object.OrderExpression);
 			db.AddParameter(ResourceKeys.arjx(), Object.TemplateName);
 			db.AddParameter(ResourceKeys.arjy(), Object.StyleName);
 			db.AddParameter(ResourceKeys.arjz(), Object.ThemeName);
 			db.AddParameter(ResourceKeys.arka(), Object.LayoutName);
 			db.AddParameter(ResourceKeys.arkb(), Object.PageTitle3);
 			db.AddParameter(ResourceKeys.arkc(), Object.FooterText);
 			db.AddParameter(ResourceKeys.arfb(), Object.ExportTarget);
 			db.AddParameter(ResourceKeys.arkd(), Object.OwnerName);
 			db.AddParameter(ResourceKeys.arkg(), Object.GroupName);
 			db.AddParameter(ResourceKeys.asiu(), Object.GenerateType);
 			db.AddParameter(ResourceKeys.atub(), Object.Description);
 			db.AddParameter(ResourceKeys.arjq(), Object.PreviewUrl);
 			db.AddParameter(ResourceKeys.arjr(), Object.PrintUrl);
 			db.AddParameter(ResourceKeys.arjk(), Object.Remark6);
 			db.AddParameter(ResourceKeys.arjl(), Object.HelpUrl);
 			db.AddParameter(ResourceKeys.arjm(), Object.ChartUrl);
 			db.AddParameter(ResourceKeys.arjn(), Object.ExportUrl);
 			db.AddParameter(ResourceKeys.arit(), Object.CreatorName);
 			db.AddParameter(ResourceKeys.arjo(), Object.CreatedBy);
 			db.AddParameter(ResourceKeys.arkf(), Object.DealRequest);
 			db.AddParameter(ResourceKeys.arjp(), Object.UpdatedBy);
 			db.AddParameter(ResourceKeys.asqy(), Object.Remark);
 			db.AddParameter(ResourceKeys.apls(), Object.Alias);
 			db.AddParameter(ResourceKeys.atgg(), Object.ClassName);
 			db.AddParameter(ResourceKeys.atgh(), Object.ExtraInfo);
 			db.AddParameter(ResourceKeys.atut(), Object.GridLayoutType);
 			db.AddParameter(ResourceKeys.akek(), Object.Version5);
 			db.AddParameter(ResourceKeys.ares(), Object.ReportGroup);
 			db.AddParameter(ResourceKeys.atfd(), Object.NativeScript);
			// From here on most values come from the entity's Get methods, paired with the Set
			// calls in CurrentCreateModel.
			db.AddParameter(ResourceKeys.atud(), (int)Object.GetReportType());
 			db.AddParameter(ResourceKeys.atue(), Object.GetTitleText());
 			db.AddParameter(ResourceKeys.atuf(), Object.GetSubTitleText());
 			db.AddParameter(ResourceKeys.atug(), Object.GetKeyColumnSno());
 			db.AddParameter(ResourceKeys.atuh(), Object.GetRowFieldsText());
 			db.AddParameter(ResourceKeys.atui(), Object.GetColFieldsText());
 			db.AddParameter(ResourceKeys.atuj(), Object.GetDimensionFieldsText());
 			db.AddParameter(ResourceKeys.arkh(), Object.GetMetricFieldsText());
 			db.AddParameter(ResourceKeys.arki(), Object.GetDimensionsText());
 			db.AddParameter(ResourceKeys.atuk(), Object.GetLayout());
 			db.AddParameter(ResourceKeys.atul(), Object.GetTitle());
 			db.AddParameter(ResourceKeys.arkj(), Object.GetCaption());
 			db.AddParameter(ResourceKeys.arkk(), Object.GetFilter());
 			db.AddParameter(ResourceKeys.arkl(), Object.GetSort());
 			db.AddParameter(ResourceKeys.atum(), Object.GetGroupBy());
 			db.AddParameter(ResourceKeys.atun(), Object.GetSummary());
 			db.AddParameter(ResourceKeys.atuo(), Object.GetTemplate());
 			db.AddParameter(ResourceKeys.atup(), Object.GetScript());
 			db.AddParameter(ResourceKeys.atuq(), Object.GetRows());
 			db.AddParameter(ResourceKeys.atur(), Object.GetDataSourceType());
 			db.AddParameter(ResourceKeys.atus(), Object.GetPageSize());
 			db.AddParameter(ResourceKeys.asxk(), Object.GetPageIndex());
 			db.AddParameter(ResourceKeys.arkm(), Object.GetHeader());
 			db.AddParameter(ResourceKeys.arkn(), Object.GetFooter());
 			db.AddParameter(ResourceKeys.arko(), Object.GetStyle());
 			// The serial fields are written through their getters here, while AddDesignParameters
 			// separately binds the SerialNo property under the akhd key.
 			db.AddParameter(ResourceKeys.asxj(), Object.GetSerialNo());
 			db.AddParameter(ResourceKeys.asxl(), Object.GetSerialPrefix());
 			db.AddParameter(ResourceKeys.asxm(), Object.GetSerialSuffix());
 			db.AddParameter(ResourceKeys.asxn(), Object.GetSerialFormat());
 			db.AddParameter(ResourceKeys.atuu(), Object.GetScriptText());
 			// These trailing parameters cover the columns CurrentCreateModel treats as optional,
 			// but they are always bound on write, so the target table must have them even though
 			// reads tolerate their absence.
 			db.AddParameter(ResourceKeys.atuv(), Object.GetRowLimit());
			db.AddParameter(ResourceKeys.atpl(), Object.GetPosition());
 			db.AddParameter(ResourceKeys.atuw(), Object.GetUrl());
 			db.AddParameter(ResourceKeys.atux(), Object.GetTarget());
 			db.AddParameter(ResourceKeys.atuy(), Object.GetFormula());
 			db.AddParameter(ResourceKeys.atuz(), Object.GetTooltip());
 			db.AddParameter(ResourceKeys.atva(), Object.GetScriptMode());
 			db.AddParameter(ResourceKeys.atvb(), Object.GetValidateScript());
 			db.AddParameter(ResourceKeys.atvc(), Object.GetReadOnlyFilter());
 			db.AddParameter(ResourceKeys.atiw(), Object.GetPaging());
 			// Enum-typed values such as the multi-select mode and the SQL process types are cast
 			// to int before binding, matching the DataConvert.ToInt reads and enum casts on the
 			// way in.
 			db.AddParameter(ResourceKeys.atvd(), (int)Object.GetMultiSelectMode());
 			db.AddParameter(ResourceKeys.atve(), Object.GetSelectedValues());
 			db.AddParameter(ResourceKeys.atvf(), Object.GetDisplayFormat());
 			db.AddParameter(ResourceKeys.atvg(), Object.ListPageChangedBegin);
 			db.AddParameter(ResourceKeys.atvh(), Object.ListPageChangedRow);
 			db.AddParameter(ResourceKeys.atvi(), Object.ListPageChangedEnd);
 			db.AddParameter(ResourceKeys.arfs(), Object.GetGroup());
 			db.AddParameter(ResourceKeys.atvj(), Object.GetExtra());
 			db.AddParameter(ResourceKeys.atvk(), Object.GetColumns());
 			db.AddParameter(ResourceKeys.atvl(), (int)Object.GetSqlProcessType());
 			db.AddParameter(ResourceKeys.atvm(), Object.GetSqlPrimary());
 			db.AddParameter(ResourceKeys.atvn(), Object.GetSqlSecondary());
 			db.AddParameter(ResourceKeys.atvo(), Object.GetSqlTail());
			db.AddParameter(ResourceKeys.atvp(), (int)Object.GetSecondarySqlProcessType());
 			db.AddParameter(ResourceKeys.atvq(), Object.GetSqlHead());
 			db.AddParameter(ResourceKeys.atvr(), Object.GetSqlBody());
 			db.AddParameter(ResourceKeys.atvs(), Object.GetSqlFooter());
			db.AddParameter(ResourceKeys.atvt(), Object.GetHeight());
 			db.AddParameter(ResourceKeys.atvu(), Object.GetOrder());
 			db.AddParameter(ResourceKeys.atvv(), Object.GetLimit());
 			db.AddParameter(ResourceKeys.atvw(), Object.GetCategory());
 			db.AddParameter(ResourceKeys.atvx(), Object.GetFootnote());
		}

		/// <summary>
 		/// 注入设计相关字段的参数列表
		/// </summary>
 		/// <param name="db">数据库操作对象</param>
 		/// <param name="Object">数据实体</param>
		private void AddDesignParameters(IProvider db, SysReportMain Object)
		{
			// Binds the design-only fields used by inserts and by UpdateRecord. akhd is the same
			// parameter name SelectBySNO uses for its lookup code, and the other five keys match
			// DesignColumnNames.
			db.AddParameter(ResourceKeys.akhd(), Object.SerialNo);
			db.AddParameter(ResourceKeys.asir(), Object.TagText);
			db.AddParameter(ResourceKeys.asiq(), Object.PathSpaceType);
			db.AddParameter(ResourceKeys.asis(), Object.DesignType);
			db.AddParameter(ResourceKeys.ardt(), Object.Keyword);
			db.AddParameter(ResourceKeys.asit(), Object.ViewCodeType);
		}
		#endregion
		
		#region 数据列表相关接口
		/// <summary>
		/// 获取数据记录列表
		/// </summary>
		/// <param name="outList">输出数据实体列表对象</param>
		/// <param name="sbrMsg">消息输出对象</param>
		/// <returns>成功或失败</returns>
		public override bool SelectList(out List<SysReportMain> outList,ref StringBuilder sbrMsg)
		{	
			// The list is created before the query runs, so the out parameter is assigned even if
			// an exception follows.
			outList = new List<SysReportMain>();
			bool blRet;
			
			StringBuilder sbrSql = new StringBuilder();
			sbrSql.Append(BASE_SQL);
			// No row filter is added here: only the aiym fragment and the base class ordering
			// follow BASE_SQL, so every row in the table is returned.
			sbrSql.Append(ResourceKeys.aiym() + BASE_ORDER_BY);
			// A new provider is created for each call; parameters added to it belong only to the
			// single command it runs.
			IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);		
	
			try
			{
			    // Only the first table of the returned DataSet is read, and each row becomes an
			    // entity through the base class CreateModel.
			    foreach(DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows) {
					SysReportMain newObj = CreateModel(dr);
					outList.Add(newObj);
				}
				
				blRet = true;
			}
			catch(Exception e)
			{
				// The exception is rethrown, so a failed query reaches the caller as an exception
				// and never as a false return.
				throw e;
			}
			
			// blRet is always assigned by this point because the catch block always throws, so the
			// method returns true whenever it returns, including for an empty list.
			return blRet;
		}


		/// <summary>
		/// 根据应用编码获取数据记录列表
		/// </summary>
		/// <param name="sno">编码</param>
		/// <param name="appNO">应用编码</param>
		/// <param name="outList">输出数据实体列表对象</param>
		/// <param name="sbrMsg">消息输出对象</param>
		/// <returns>成功或失败</returns>
		internal bool SelectListByAppNo(string sno, string appNO, out List<SysReportMain> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysReportMain>();
            bool blRet;
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(BASE_SQL);
            // The atvy filter fragment and the asij parameter are added under the same
            // null-or-empty test. With appNO null or empty, neither is added and only atvz follows
            // BASE_SQL; the two tests must stay in step so that any placeholder in the fragment
            // always has a bound value.
            if (!string.IsNullOrEmpty(appNO))
                sbrSql.Append(ResourceKeys.atvy());
            // atvz is appended whether or not the application filter was added.
            sbrSql.Append(ResourceKeys.atvz());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            // Binds the application number only when the matching fragment was appended above.
            if (!string.IsNullOrEmpty(appNO))
            {
                db.AddParameter(ResourceKeys.asij(), appNO);
            }
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    SysReportMain newObj = CreateModel(dr);
                    outList.Add(newObj);
                }

                blRet = true;
            }
            catch (Exception e)
            {
                throw e;
            }

            return blRet;
        }
		#endregion
		
        #region 获取对象相关的接口方法

		/// <summary>
		/// 根据编码标识获取数据实体对象
		/// </summary>
		/// <param name="SNO">编码</param>
		/// <param name="outObj">输出数据实体对象</param>
		/// <param name="sbrMsg">消息输出对象</param>
		/// <returns>成功或失败</returns>
		public override bool SelectBySNO(string SNO,out SysReportMain outObj,ref StringBuilder sbrMsg)
		{	
			// The lookup is built as BASE_SQL plus the atwa fragment, with the code bound under
			// akhd.
			StringBuilder sbrSql = new StringBuilder();
			sbrSql.Append(BASE_SQL);
			sbrSql.Append(ResourceKeys.atwa());
			IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
			db.AddParameter(ResourceKeys.akhd(), SNO);
	
			try
			{
			    // Returns on the first row, so if several rows match only the first is used; an
			    // empty result falls through to the not-found branch.
			    foreach(DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows) {
					outObj = CreateModel(dr);
					return true;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
	
			// When nothing matches, outObj is a new empty entity rather than null and the method
			// returns false, so callers must check the return value rather than test outObj for
			// null.
			outObj = new SysReportMain();
			return false;	
		}
		
		/// <summary>
		/// 根据名称获取数据实体对象
		/// </summary>
		/// <param name="Name">名称</param>
		/// <param name="outObj">输出数据实体对象</param>
		/// <param name="sbrMsg">消息输出对象</param>
		/// <returns>成功或失败</returns>
		public override bool SelectByName(string Name,out SysReportMain outObj,ref StringBuilder sbrMsg)
		{	
			// Same pattern as SelectBySNO, but with the atwb fragment and the name bound under
			// ajsv.
			StringBuilder sbrSql = new StringBuilder();
			sbrSql.Append(BASE_SQL);
			sbrSql.Append(ResourceKeys.atwb());
			IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
			db.AddParameter(ResourceKeys.ajsv(), Name);
	
			try
			{
			    // Only the first matching row is mapped; later matches are ignored.
			    foreach(DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows) {
					outObj = CreateModel(dr);
					return true;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
	
			// A missing name yields an empty entity and false, exactly like SelectBySNO.
			outObj = new SysReportMain();
			return false;	
		}
		#endregion
		
		#region 增、删、改接口方法
		/// <summary>
		/// 修改数据记录
		/// </summary>
		/// <param name="Object">数据实体对象</param>
		/// <param name="sbrMsg">消息输出对象</param>
		/// <returns>成功或失败</returns>
		internal virtual bool Update(SysReportMain Object, ref StringBuilder sbrMsg)
		{
			StringBuilder sbrSql;
			bool blRef;
			
			// Upcast to BasicModelBase so the base class can bind its own parameters in
			// BaseUpdatePara.
			BasicModelBase obj = Object;
			// BaseUpdate builds the UPDATE text into sbrSql from the base SET columns followed by
			// CurrentSetColumns, with the aswt key, and returns the provider used to bind the
			// parameters. CurrentSetColumns starts with a separator, which is what lets it follow
			// BASE_SET_COLUMNS directly.
			IProvider db = BaseUpdate(BASE_SET_COLUMNS + CurrentSetColumns,ResourceKeys.aswt(), out sbrSql, ref sbrMsg);
			// Base parameters must be bound on the same provider before the command runs,
			// otherwise the base SET columns would have no values.
			BaseUpdatePara(db,obj);
			// Binds a value for every column in CurrentSetColumns. The design parameters are not
			// bound here and the design columns are not in the SET clause; UpdateRecord writes
			// them separately.
			AddInsertParameters(db, Object);
			try {
				// Succeeds only when at least one row changed: a key that matches no row gives 0
				// and a false return instead of an exception.
				blRef = db.ExecNonQuery(sbrSql.ToString()) > 0;
			} catch (Exception e) {
				throw e;
			}
			return blRef;
		}
		
		/// <summary>
		/// 修改数据记录
		/// </summary>
		/// <param name="Object">数据实体对象</param>
		/// <param name="sbrMsg">消息输出对象</param>
		/// <returns>成功或失败</returns>
		internal virtual bool UpdateRecord(SysReportMain Object, ref StringBuilder sbrMsg)
		{
			StringBuilder sbrSql;
			bool blRef;
			
			// Updates only the five design columns. The SET clause comes from BuildDesignSetClause
			// and the values from AddDesignParameters, and BaseUpdatePara is not called, so no
			// base columns are written.
			IProvider db = BaseUpdate(BuildDesignSetClause(),ResourceKeys.aswt(), out sbrSql, ref sbrMsg);
			AddDesignParameters(db, Object);
			try {
				// Like Update, a result of zero affected rows is reported as false.
				blRef = db.ExecNonQuery(sbrSql.ToString()) > 0;
			} catch (Exception e) {
				throw e;
			}
			return blRef;
		}
		#endregion
		
		#region 属性子段设置区
		/// <summary>
		/// 设计相关的列清单
		/// </summary>
		protected string[] DesignColumnNames()
		{
			// Five design columns; each has a parameter of the same name in AddDesignParameters,
			// which also binds akhd. They are kept out of GetAllColumnNames so that Update leaves
			// them alone.
			return new string[] { ResourceKeys.asir(), ResourceKeys.asiq(), ResourceKeys.asis(), ResourceKeys.ardt(), ResourceKeys.asit() };
		}

		/// <summary>
		/// 设计相关列的变更语句
		/// </summary>
		protected string BuildDesignSetClause()
		{
			// Builds the design SET clause as a list of column, aswp key, column entries. The
			// first item is prefixed with aiym and each later one with aixa, so the five design
			// columns give one aiym prefix and four aixa separators.
			StringBuilder sbrColumns = new StringBuilder();
			bool isFirst = true;
			foreach (string col in DesignColumnNames())
			{
				// isFirst keeps the separator off the first item, so this clause can stand on its
				// own instead of being appended to another list as CurrentSetColumns is.
				if (isFirst)
				{
					sbrColumns.Append(ResourceKeys.aiym());
					isFirst = false;
				}
				else
				{
					sbrColumns.Append(ResourceKeys.aixa());
				}
				// The column name appears on both sides of the aswp fragment, so each SET entry
				// refers to a parameter of the same name as its column, which AddDesignParameters
				// binds.
				sbrColumns.Append(col);
				sbrColumns.Append(ResourceKeys.aswp());
				sbrColumns.Append(col);
			}
			return sbrColumns.ToString();
		}

		/// <summary>
		/// 全部数据列清单
		/// </summary>
		protected string[] GetAllColumnNames()
		{
			// The full column list, extended by PageModelBase.AppendColumns2. CurrentColumns and
			// CurrentSetColumns both derive from it, so adding a column here affects both inserts
			// and Update, and it needs a matching parameter in AddInsertParameters and a read in
			// CurrentCreateModel.
			return PageModelBase.AppendColumns2(new string[] {
				ResourceKeys.atcz(), ResourceKeys.atgj(), ResourceKeys.arjj(), ResourceKeys.atub(), ResourceKeys.arjq(), ResourceKeys.arjr(),
				ResourceKeys.arjk(), ResourceKeys.arjl(), ResourceKeys.arjm(), ResourceKeys.arjn(), ResourceKeys.arit(), ResourceKeys.arjo(),
				ResourceKeys.arkf(), ResourceKeys.arjp(), ResourceKeys.asqy(), ResourceKeys.apls(), ResourceKeys.atgg(), ResourceKeys.aqar(),
				ResourceKeys.asij(), ResourceKeys.arjs(), ResourceKeys.atuc(), ResourceKeys.arev(), ResourceKeys.arew(), ResourceKeys.arex(),
				ResourceKeys.arey(), ResourceKeys.arez(), ResourceKeys.arjt(), ResourceKeys.arju(), ResourceKeys.arfa(), ResourceKeys.arjv(),
				ResourceKeys.arjw(), ResourceKeys.arjx(), ResourceKeys.arjy(), ResourceKeys.arjz(), ResourceKeys.arka(), ResourceKeys.arkb(),
				ResourceKeys.arkc(), ResourceKeys.arfb(), ResourceKeys.arkd(), ResourceKeys.asiu(), ResourceKeys.arkg(), ResourceKeys.asxj(),
				ResourceKeys.asxl(), ResourceKeys.asxm(), ResourceKeys.asxn(), ResourceKeys.atud(), ResourceKeys.atue(), ResourceKeys.atuf(),
				ResourceKeys.atug(), ResourceKeys.atuh(), ResourceKeys.atui(), ResourceKeys.atuj(), ResourceKeys.arkh(), ResourceKeys.arki(),
				ResourceKeys.atuk(), ResourceKeys.atul(), ResourceKeys.arkj(), ResourceKeys.arkk(), ResourceKeys.arkl(), ResourceKeys.atum(),
				ResourceKeys.atun(), ResourceKeys.atuo(), ResourceKeys.atup(), ResourceKeys.atuq(), ResourceKeys.atur(), ResourceKeys.atus(),
				ResourceKeys.asxk(), ResourceKeys.arkm(), ResourceKeys.arkn(), ResourceKeys.arko(), ResourceKeys.atfd(), ResourceKeys.atgh(),
				ResourceKeys.atgb(), ResourceKeys.aqjx(), ResourceKeys.atut(), ResourceKeys.akek(), ResourceKeys.ares(), ResourceKeys.atuv(),
				ResourceKeys.atuu(), ResourceKeys.atpl(), ResourceKeys.atuw(), ResourceKeys.atux(), ResourceKeys.atuy(), ResourceKeys.atuz(),
				ResourceKeys.atva(), ResourceKeys.atvb(), ResourceKeys.atvc(), ResourceKeys.atiw(), ResourceKeys.atvd(), ResourceKeys.atve(),
				ResourceKeys.atvg(), ResourceKeys.atvh(), ResourceKeys.atvi(), ResourceKeys.arfs(), ResourceKeys.atvj(), ResourceKeys.atvk(),
				ResourceKeys.atvl(), ResourceKeys.atvf(), ResourceKeys.atvm(), ResourceKeys.atvn(), ResourceKeys.atvo(), ResourceKeys.atvp(),
				ResourceKeys.atvq(), ResourceKeys.atvr(), ResourceKeys.atvs(), ResourceKeys.atvt(), ResourceKeys.atvu(), ResourceKeys.atvv(),
				ResourceKeys.atvw(), ResourceKeys.atvx()
			});
		}

		/// <summary>
		/// 设置列清单
		/// </summary>
		protected override string[] CurrentColumns
        {
			get
			{   
				// The insert column list is the full column set followed by the design columns;
				// CurrentInsertPara binds parameters for both groups in the same order.
				List<string> list = new List<string>();
				list.AddRange(GetAllColumnNames());
				// The design columns appear only in this list and in BuildDesignSetClause, never
				// in CurrentSetColumns.
				list.AddRange(DesignColumnNames());
				return list.ToArray();
			}
        }
		
		/// <summary>
		/// 设置变更的列清单
		/// </summary>
		protected override string CurrentSetColumns
                {
			get 
			{ 
				// Built on first access and stored in _SetColumns; later calls reuse the cached
				// string for as long as it is non-empty.
				if(string.IsNullOrEmpty(_SetColumns))
				{
					StringBuilder sbrColumns = new StringBuilder();
					foreach(string col in GetAllColumnNames())
					{
						// Every entry, including the first, starts with the aixa separator, so the
						// string is meant to follow BASE_SET_COLUMNS as Update concatenates it,
						// not to stand alone as BuildDesignSetClause does.
						sbrColumns.Append(ResourceKeys.aixa());
						sbrColumns.Append(col);
						// Each entry pairs the column name with a parameter of the same name,
						// which AddInsertParameters binds.
						sbrColumns.Append(ResourceKeys.aswp());
						sbrColumns.Append(col);
					}
					
					// Caching means changes to GetAllColumnNames take effect only on an instance
					// that has not built this string yet.
					_SetColumns = sbrColumns.ToString();
				}
				return _SetColumns;
			}
        }
		
		/// <summary>
		/// 设置表名称
		/// </summary>
		protected override string TableName { get { return ResourceKeys.anbv();} }
		#endregion
    }
}
