/*
 * Maps rows of the package table to SysAppPackage models and back to provider parameters, and runs
 * the package queries against the primary database. The standard lookups (by serial number, by
 * name, by tag, and the whole list) add a where or ordering fragment to the shared select text in
 * sql. They bind their values as named parameters, read the first result table and build models
 * through the base class's CreateModel. The package-number reports work differently: they place
 * the escaped package number directly into SQL text built from ResourceKeys fragments, and pick
 * one fragment by database type. Two of these reports collect the rows of several queries into one
 * ZmHashList through CoreReadFormat, one query after another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.DAL
{
    /// <summary>
    /// Supplies the column list, table name, row mapping and insert parameters to BasicDALBase, and
    /// replaces its lookups with queries built on the text held in sql.
    /// </summary>
    public class SysAppPackageDal : BasicDALBase<SysAppPackage>
    {
		/// <summary>
		/// Reads twenty-two columns without checking for them, so a result set missing any one of
		/// them makes the DataRow indexer throw. The model's Version2 and Flags2 properties are
		/// filled from the Version and Flags columns.
		/// </summary>
		protected override SysAppPackage CurrentCreateModel(DataRow dr)
		{
			var sysAppPackage = new SysAppPackage
			{
				Alias = DataConvert.ToString(dr[ResourceKeys.AliasColumn()]),
				Tag = DataConvert.ToString(dr[ResourceKeys.TagColumn()]),
				SortOrder = DataConvert.ToInt	  (dr[ResourceKeys.SortOrderColumn()]),
				PackageType = DataConvert.ToInt(dr[ResourceKeys.PackageTypeColumn()])
			};
			sysAppPackage.ItemWidth = DataConvert.ToInt(dr[ResourceKeys.ItemWidthColumn()]);
			sysAppPackage.ItemHeight = DataConvert.ToInt(dr[ResourceKeys.ItemHeightColumn()]);
			sysAppPackage.IconType	= DataConvert.ToInt(dr[ResourceKeys.IconTypeColumn()]);
			sysAppPackage.Caption = DataConvert.ToString(dr[ResourceKeys.CaptionColumn()]);
			sysAppPackage.Subtitle = DataConvert.ToString(dr[ResourceKeys.SubtitleColumn()]);
			sysAppPackage.ConfigJson = DataConvert.ToString(dr[ResourceKeys.ConfigJsonColumn()]);
			sysAppPackage.LaunchPath = DataConvert.ToString(dr[ResourceKeys.LaunchPathColumn()]);
			sysAppPackage.Arguments = DataConvert.ToString(dr[ResourceKeys.ArgumentsColumn()]);
			sysAppPackage.WorkingDirectory = DataConvert.ToString(dr[ResourceKeys.WorkingDirectoryColumn()]);
			sysAppPackage.IconPath = DataConvert.ToString(dr[ResourceKeys.IconPathColumn()]);
			sysAppPackage.Version2 = DataConvert.ToString(dr[ResourceKeys.VersionColumn()]);
			sysAppPackage.Publisher = DataConvert.ToString(dr[ResourceKeys.PublisherColumn()]);
			sysAppPackage.Priority = DataConvert.ToInt(dr[ResourceKeys.PriorityColumn()]);
			sysAppPackage.Flags2 = DataConvert.ToInt(dr[ResourceKeys.FlagsColumn()]);
			sysAppPackage.Description = DataConvert.ToString(dr[ResourceKeys.DescriptionColumn()]);
			sysAppPackage.Manufacturer = DataConvert.ToString(dr[ResourceKeys.ManufacturerColumn()]);
			sysAppPackage.Platform = DataConvert.ToString(dr[ResourceKeys.PlatformColumn()]);
			sysAppPackage.Remark = DataConvert.ToString(dr[ResourceKeys.RemarkColumn()]);
			
			// Only the Language column is tested. When it is present, Region, Vendor and Checksum
			// must be present too, or the indexer throws. When it is absent, all four properties
			// are left unset.
			if(dr.Table.Columns.Contains(ResourceKeys.LanguageColumn()))
			{
				sysAppPackage.Language = DataConvert.ToString(dr[ResourceKeys.LanguageColumn()]);
				sysAppPackage.Region = DataConvert.ToString(dr[ResourceKeys.RegionColumn()]);
				sysAppPackage.Vendor = DataConvert.ToString(dr[ResourceKeys.VendorColumn()]);
				sysAppPackage.Checksum = DataConvert.ToString(dr[ResourceKeys.ChecksumColumn()]);
			}
				
			return sysAppPackage;
		}

		/// <summary>
		/// Binds all twenty-six columns, including the four that CurrentCreateModel reads only when
		/// present, so every insert writes them. Each parameter is named after its column, the same
		/// names CurrentColumns lists.
		/// </summary>
		protected override void CurrentInsertPara(IProvider db, SysAppPackage obj)
		{
			db.AddParameter(ResourceKeys.AliasColumn()         , obj.Alias        );
			db.AddParameter(ResourceKeys.TagColumn()           , obj.Tag          );
			db.AddParameter(ResourceKeys.SortOrderColumn()     , obj.SortOrder    );
			db.AddParameter(ResourceKeys.PackageTypeColumn()   , obj.PackageType  );
			db.AddParameter(ResourceKeys.ItemWidthColumn()	 , obj.ItemWidth	);
			db.AddParameter(ResourceKeys.ItemHeightColumn()	 , obj.ItemHeight	);
			db.AddParameter(ResourceKeys.IconTypeColumn()	 , obj.IconType	);
			db.AddParameter(ResourceKeys.CaptionColumn()     , obj.Caption    );
			db.AddParameter(ResourceKeys.SubtitleColumn()    , obj.Subtitle   );
			db.AddParameter(ResourceKeys.ConfigJsonColumn()  , obj.ConfigJson );
			db.AddParameter(ResourceKeys.LaunchPathColumn()  , obj.LaunchPath );
			db.AddParameter(ResourceKeys.ArgumentsColumn()   , obj.Arguments  );
			db.AddParameter(ResourceKeys.WorkingDirectoryColumn(), obj.WorkingDirectory);
			db.AddParameter(ResourceKeys.IconPathColumn()    , obj.IconPath   );
			db.AddParameter(ResourceKeys.VersionColumn()     , obj.Version2   );
			db.AddParameter(ResourceKeys.PublisherColumn()   , obj.Publisher  );
			db.AddParameter(ResourceKeys.PriorityColumn()    , obj.Priority   );
			db.AddParameter(ResourceKeys.FlagsColumn()       , obj.Flags2     );
			db.AddParameter(ResourceKeys.DescriptionColumn() , obj.Description);
			db.AddParameter(ResourceKeys.ManufacturerColumn(), obj.Manufacturer);
			db.AddParameter(ResourceKeys.PlatformColumn()    , obj.Platform   );
			db.AddParameter(ResourceKeys.RemarkColumn()      , obj.Remark       );
			db.AddParameter(ResourceKeys.LanguageColumn() 	 , obj.Language 	);
			db.AddParameter(ResourceKeys.RegionColumn() 	 , obj.Region 	  );
			db.AddParameter(ResourceKeys.VendorColumn() 	 , obj.Vendor   );
			db.AddParameter(ResourceKeys.ChecksumColumn() 	 , obj.Checksum 	  );
		}

        internal override bool DeleteCore(SysAppPackage inObj, ref StringBuilder sbrMsg)
        {
            return base.DeleteCore(inObj, ref sbrMsg);
        }

        /// <summary>
        /// Returns the first row matching inObj.SerialNo as a model; any further matching rows are
        /// ignored because the loop returns on its first pass. An empty result gives false with
        /// outObj null, and a database error comes back as an exception, not as a false return.
        /// </summary>
        public override bool SelectBySNO(SysAppPackage inObj, out SysAppPackage outObj, ref StringBuilder sbrMsg)
        {
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            // The where fragment must come directly after the shared select text and must use the
            // parameter named by SnoParameter, which is bound below.
            sbrSql.Append(ResourceKeys.PackageWhereBySno());
            
            var db     = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.SnoParameter(), inObj.SerialNo);
            
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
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
        /// Same first-row lookup as SelectBySNO, keyed on inObj.Name through the NameParameter
        /// binding; no row gives false and a null outObj.
        /// </summary>
        public override bool SelectByName(SysAppPackage inObj, out SysAppPackage outObj, ref StringBuilder sbrMsg)
        {
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.PackageWhereByName());
                
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.NameParameter(), inObj.Name);
            
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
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
        /// Returns the raw first table of the full package select plus the list suffix, without
        /// building models; the result is true or an exception.
        /// </summary>
        public override bool SelectDataTable(out DataTable dt, ref StringBuilder sbrMsg)
        {
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.PackageListSuffix());
            
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            try
            {
                var ds = db.ExecDataSet(sbrSql.ToString());
                dt = ds.Tables[0];;
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取指定包管理软件函数表
        /// </summary>
        /// <param name="packageNo"></param>
        /// <returns></returns>
        public DataTable SelectPackageFunTableByPackageNo(string packageNo)
        {
            // Escaping happens before the branch tests, so the branches compare the escaped form.
            // A null input stays null, and unless it equals ConstNull it reaches the IsNullOrEmpty
            // test.
            packageNo = EscapeSqlLiteral(packageNo);
            var dBType = AppEnvironment.PRIMARY_DB.DbType;
            var f = ResourceKeys.FunSource();
            // Default filter: the escaped number sits between the FunPackageNoFilter and
            // QuoteClose fragments, and for an ordinary package number both q and s are this same
            // text.
            string q = $"{ResourceKeys.FunPackageNoFilter()}{packageNo}{ResourceKeys.QuoteClose()}";
            // SQL Server gets the TryBegin fragment and every other database type gets IfBegin; v
            // is used only inside the special-case filters below.
            var  v = dBType == DatabaseType.SqlServer ? ResourceKeys.TryBegin() : ResourceKeys.IfBegin();
            var  s = q;
            // The ConstNull case and the CurrentUseNum or empty case replace the filter with
            // fragments that leave out the number. In each branch s is built first because q
            // embeds it; swapping the two lines would put the default filter inside q.
            if (packageNo == ResourceKeys.ConstNull())
            {
                s =  $"{ResourceKeys.FunIfPart()}{v}{ResourceKeys.FunNullFilter()}";
                    q = $"{ResourceKeys.FunIfPart()}{v}{ResourceKeys.FunIfPart2()}{s}";
            }
            else if (packageNo == ResourceKeys.CurrentUseNum() || string.IsNullOrEmpty(packageNo))
            {
                s =  $"{ResourceKeys.FunIfPart()}{v}{ResourceKeys.FunNotNullFilter()}";
                    q = $"{ResourceKeys.FunIfPart()}{v}{ResourceKeys.FunIfPart2()}{s}";
            }

            // The final text holds f eight times and q seven times, and s once, in the slot just
            // before FunSql17. Only that last slot differs from q, and only in the special cases.
            var l =
                $"{ResourceKeys.FunSql01()}{f}{ResourceKeys.FunSql02()}{q}{ResourceKeys.FunSql03()}{f}{ResourceKeys.FunSql04()}{q}" +
                $"{ResourceKeys.FunSql05()}{f}{ResourceKeys.FunSql06()}{q}{ResourceKeys.FunSql07()}{f}{ResourceKeys.FunSql08()}{q}" +
                $"{ResourceKeys.FunSql09()}{f}{ResourceKeys.FunSql10()}{q}{ResourceKeys.FunSql11()}{f}{ResourceKeys.FunSql12()}{q}" +
                $"{ResourceKeys.FunSql13()}{f}{ResourceKeys.FunSql14()}{q}{ResourceKeys.FunSql15()}{f}{ResourceKeys.FunSql16()}{s}{ResourceKeys.FunSql17()}";

            // Sends the whole text as one batch on a new provider and returns only the first
            // result table.
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            return db.ExecDataSet(l).Tables[0];
        }

        /// <summary>
        /// 获取指定包单据表
        /// </summary>
        /// <param name="packageNo"></param>
        /// <returns></returns>
        public DataTable SelectBillDataTableByPackageNo(string packageNo)
        {
            // As in the function-table query, escaping comes before the comparisons with ConstNull
            // and CurrentUseNum, and a null number stays null.
            packageNo = EscapeSqlLiteral(packageNo);
            var dBType = AppEnvironment.PRIMARY_DB.DbType;
            var  v = dBType == DatabaseType.SqlServer ? ResourceKeys.TryBegin() : ResourceKeys.IfBegin();
            // Default case: q places the number between BillPackageNoFilter and QuoteClose, and s
            // embeds the number twice plus the database-type fragment v.
            var q = $"{ResourceKeys.BillPackageNoFilter()}{packageNo}{ResourceKeys.QuoteClose()}";
            var  s = 
                $"{ResourceKeys.BillCollection1()}{packageNo}{ResourceKeys.BillCollection2()}" +
                $"{packageNo}{ResourceKeys.BillCollection3()}{v}{ResourceKeys.BillCollectionEnd()}";
            // In both special cases q and s leave out the number. s then holds v twice and ends
            // with BillIfEnd, and q holds v once.
            if (packageNo == ResourceKeys.ConstNull())
            {
                q = $"{ResourceKeys.FlagLessPart()}{v}{ResourceKeys.BillNullFilter()}";
                s 
                    =  $"{ResourceKeys.FlagLessPart()}{v}{ResourceKeys.BillElseNullFilter()}{v}{ResourceKeys.BillIfEnd()}";
            }
            else if (packageNo == ResourceKeys.CurrentUseNum() || string.IsNullOrEmpty(packageNo))
            {
                q =  $"{ResourceKeys.FlagLessPart()}{v}{ResourceKeys.BillNotNullFilter()}";
                s = 
                    $"{ResourceKeys.FlagLessPart()}{v}{ResourceKeys.BillElseNotNullFilter()}{v}{ResourceKeys.BillIfEnd()}";
            }

            // q fills nineteen slots and s fills only the one after BillSql04, so any change to
            // the filtering means editing q and s together.
            var l = $"{ResourceKeys.BillSql01()}{q}{ResourceKeys.BillSql02()}{q}{ResourceKeys.BillSql03()}{q}{ResourceKeys.BillSql04()}{s}" +
                    $"{ResourceKeys.BillSql05()}{q}{ResourceKeys.BillSql06()}{q}{ResourceKeys.BillSql07()}{q}{ResourceKeys.BillSql08()}{q}" +
                    $"{ResourceKeys.BillSql09()}{q}{ResourceKeys.BillSql10()}{q}{ResourceKeys.BillSql11()}{q}{ResourceKeys.BillSql12()}{q}" +
                    $"{ResourceKeys.BillSql13()}{q}{ResourceKeys.BillSql14()}{q}{ResourceKeys.BillSql15()}{q}{ResourceKeys.BillSql16()}{q}" +
                    $"{ResourceKeys.BillSql17()}{q}{ResourceKeys.BillSql18()}{q}{ResourceKeys.BillSql19()}{q}{ResourceKeys.BillSql20()}{q}{ResourceKeys.BillSql21()}";

            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            return db.ExecDataSet(l).Tables[0];
        }

        /// <summary>
        /// Runs five queries in a fixed order (v, w, x, y, aa) on the primary database and appends
        /// their converted rows to one ZmHashList. Callers therefore see the first query's rows
        /// first. Each query includes the shared fragment q.
        /// </summary>
        public ZmHashList GetDependencyBillDataTableByPackageNo(string packageNo)
        {
            packageNo = EscapeSqlLiteral(packageNo);
            var readFormatArray = new ZmHashList();
            var db     = AppEnvironment.PRIMARY_DB;
            var  s = db.DbType == DatabaseType.SqlServer ? ResourceKeys.TryBegin() : ResourceKeys.IfBegin();
            // q starts with IfPartSelect and the database-type fragment s, and ends with the
            // escaped number before QuoteClose; it is appended to each of the five queries.
            var q = $"{ResourceKeys.IfPartSelect()}{s}{ResourceKeys.DependSql01()}{packageNo}{ResourceKeys.QuoteClose()}";
            // The number appears six times in v. A value such as A'B appears as A''B in each of
            // those places, and a null number leaves them all empty.
            var v = $"{ResourceKeys.DependSql02()}{packageNo}{ResourceKeys.DependSql03()}" +
                    $"{packageNo}{ResourceKeys.DependSql04()}{packageNo}{ResourceKeys.DependSql05()}{packageNo}" +
                    $"{ResourceKeys.DependSql06()}{packageNo}{ResourceKeys.DependSql07()}{s}{ResourceKeys.DependSql08()}" +
                    $"{packageNo}{ResourceKeys.DependSql09()}{q}";

            CoreReadFormat(db, v, readFormatArray);
            
            var  w = $"{ResourceKeys.DependSql10()}{packageNo}{ResourceKeys.DependSql11()}{packageNo}{ResourceKeys.DependSql12()}" +
                    $"{packageNo}{ResourceKeys.DependSql13()}{packageNo}{ResourceKeys.DependSql14()}{packageNo}" +
                    $"{ResourceKeys.DependSql15()}{packageNo}{ResourceKeys.DependSql16()}{packageNo}" +
                    $"{ResourceKeys.DependSql17()}{q}";

            CoreReadFormat(db, w, readFormatArray);
            
            var  x = $"{ResourceKeys.DependSql18()}{packageNo}{ResourceKeys.DependSql19()}{q}";

            CoreReadFormat(db, x, readFormatArray);
            
            // y joins two pieces, the DependSql20 piece and the DependSql21/22 piece, each
            // followed by q, and sends them in a single call. The first piece reuses the
            // DependSql19 fragment from x.
            var  y = $"{ResourceKeys.DependSql20()}{packageNo}{ResourceKeys.DependSql19()}{q}" +
                    $"{ResourceKeys.DependSql21()}{packageNo}{ResourceKeys.DependSql22()}{q}";

            CoreReadFormat(db, y, readFormatArray);

            var  aa = $"{ResourceKeys.DependSql23()}{packageNo}{ResourceKeys.DependSql24()}{q}";

            CoreReadFormat(db, aa, readFormatArray);

            return readFormatArray;
        }

        /// <summary>
        /// Produces ifBegin, part 1, the column, part 2, ifBegin, part 3, ifBegin, part 4. It
        /// depends only on its arguments, so repeated calls with the same values give identical
        /// text.
        /// </summary>
        private string WrapCondition(string column, string ifBegin)
        {
            return $"{ifBegin}{ResourceKeys.ConditionPart1()}{column}{ResourceKeys.ConditionPart2()}{ifBegin}{ResourceKeys.ConditionPart3()}{ifBegin}{ResourceKeys.ConditionPart4()}";
        }

        /// <summary>
        /// Like GetDependencyBillDataTableByPackageNo, this runs five queries (w, x, y, aa, bb) and
        /// appends their converted rows in that order. The five filters differ only in their RefSql
        /// fragment; each places the escaped number between IfPartSelect plus s and IfPartEnd.
        /// </summary>
        public ZmHashList getRefDependencyPackage(string packageNo)
        {
            packageNo = EscapeSqlLiteral(packageNo);
            var refArray = new ZmHashList();
            var db = AppEnvironment.PRIMARY_DB;
            var s = db.DbType == DatabaseType.SqlServer ? ResourceKeys.TryBegin() : ResourceKeys.IfBegin();
            var packageFilter = $"{ResourceKeys.RefSql01()}{packageNo}{ResourceKeys.QuoteClose()}";
            var filter1 = $"{ResourceKeys.IfPartSelect()}{s}{ResourceKeys.RefSql02()}{packageNo}{ResourceKeys.IfPartEnd()}";
            var filter2 = $"{ResourceKeys.IfPartSelect()}{s}{ResourceKeys.RefSql03()}{packageNo}{ResourceKeys.IfPartEnd()}";
            var filter3 = $"{ResourceKeys.IfPartSelect()}{s}{ResourceKeys.RefSql04()}{packageNo}{ResourceKeys.IfPartEnd()}";
            var filter4 = $"{ResourceKeys.IfPartSelect()}{s}{ResourceKeys.RefSql05()}{packageNo}{ResourceKeys.IfPartEnd()}";
            var filter5 = $"{ResourceKeys.IfPartSelect()}{s}{ResourceKeys.RefSql06()}{packageNo}{ResourceKeys.IfPartEnd()}";
            // wrappedFilter nests filter1 inside fragments that depend on s, so filter1 reaches w
            // and x both directly and through wrappedFilter.
            var wrappedFilter = $"{ResourceKeys.RefSql07()}{s}{ResourceKeys.RefSql08()}{filter1}{ResourceKeys.RefSql09()}";
            var dependPart = $"{ResourceKeys.RefSql10()}{s}{ResourceKeys.RefSql11()}{packageNo}{ResourceKeys.RefSql12()}";
            // mainCondition is used only in w. The later queries call WrapCondition again with the
            // same arguments and so get the same text.
            var mainCondition = WrapCondition(ResourceKeys.RefSql14(), s);

            var w = $"{ResourceKeys.RefSql13()}{mainCondition}{ResourceKeys.RefSql15()}{filter2}{ResourceKeys.RefSql16()}{filter2}" +
                    $"{ResourceKeys.RefSql17()}{filter1}{ResourceKeys.RefSql18()}{filter1}{ResourceKeys.RefSql19()}{wrappedFilter}" +
                    $"{ResourceKeys.RefSql20()}{dependPart}{ResourceKeys.RefSql21()}{packageFilter}{ResourceKeys.RefSql22()}";

            CoreReadFormat(db, w, refArray);

            var x = $"{ResourceKeys.RefSql23()}{WrapCondition(ResourceKeys.RefSql14(), s)}{ResourceKeys.RefSql24()}{filter2}{ResourceKeys.RefSql25()}{filter5}" +
                    $"{ResourceKeys.RefSql26()}{filter5}{ResourceKeys.RefSql27()}{filter1}{ResourceKeys.RefSql28()}{filter1}" +
                    $"{ResourceKeys.RefSql29()}{wrappedFilter}{ResourceKeys.RefSql30()}{dependPart}{ResourceKeys.RefSql31()}{packageFilter}";

            CoreReadFormat(db, x, refArray);

            var y = $"{ResourceKeys.RefSql32()}{WrapCondition(ResourceKeys.RefSql14(), s)}{ResourceKeys.RefSql33()}{filter4}{ResourceKeys.RefSql34()}{packageFilter}";

            CoreReadFormat(db, y, refArray);

            // aa is the only query that wraps a second column, RefSql38, and the only one that
            // uses filter3. filter4 is shared by y, aa and bb.
            var aa = $"{ResourceKeys.RefSql35()}{WrapCondition(ResourceKeys.RefSql14(), s)}{ResourceKeys.RefSql36()}{filter4}{ResourceKeys.RefSql34()}{packageFilter}" +
                     $"{ResourceKeys.RefSql37()}{WrapCondition(ResourceKeys.RefSql38(), s)}{ResourceKeys.RefSql39()}{filter3}{ResourceKeys.RefSql40()}{packageFilter}";

            CoreReadFormat(db, aa, refArray);

            var bb = $"{ResourceKeys.RefSql35()}{WrapCondition(ResourceKeys.RefSql14(), s)}{ResourceKeys.RefSql41()}{filter4}{ResourceKeys.RefSql42()}{packageFilter}";

            CoreReadFormat(db, bb, refArray);

            return refArray;
        }

        /// <summary>
        /// Builds a new provider for db, converts the first result table with JSON.FromDataTable
        /// and appends the converted rows to the caller's list. This is how both dependency methods
        /// collect results across their queries.
        /// </summary>
        private void CoreReadFormat(SysSetDatabase db, string querySql, ZmHashList readFormatArray)
        {
            ZmHashList zmarrreadformat = JSON.FromDataTable(ProviderFactory.CreateProvider(db).ExecDataSet(querySql).Tables[0]);
            readFormatArray.AddRange(zmarrreadformat);
        }

        /// <summary>
        /// Doubles every single quote so the value can be placed inside a quoted SQL literal; for
        /// example A'B becomes A''B. Null passes through as null, and interpolating null later
        /// produces an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns every row whose tag matches name, as models in the order the list suffix gives.
        /// name is bound under the Tag column's parameter name. An empty result still returns true
        /// with an empty list.
        /// </summary>
        internal bool SelectListByCald(string p, string name, out List<SysAppPackage> getList, ref StringBuilder sbrMsg)
        {            
            getList = new List<SysAppPackage>();
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            // The tag filter has to come before the list suffix that is appended next.
            sbrSql.Append(ResourceKeys.PackageWhereByTag());
            sbrSql.Append(ResourceKeys.PackageListSuffix());
            
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.TagColumn(), name);
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    var sysAppPackage = CreateModel(dr);
                    getList.Add(sysAppPackage);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Turns the whole package select plus the list suffix into models. It returns true with an
        /// empty list when there are no rows, and throws on any database failure.
        /// </summary>
        public override bool SelectList(out List<SysAppPackage> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysAppPackage>();
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.PackageListSuffix());

            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    var sysAppPackage = CreateModel(dr);
                    outList.Add(sysAppPackage);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads rows with PackageTableSelect plus PackageTableSuffix, not the shared sql text, and
        /// returns every row as a model. It is a separate overload from the DeleteCore override
        /// above.
        /// </summary>
        internal virtual bool DeleteCore(out List<SysAppPackage> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysAppPackage>();
            var sbrSql = new StringBuilder();
            sbrSql.Append(ResourceKeys.PackageTableSelect());
            sbrSql.Append(ResourceKeys.PackageTableSuffix());

            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    var sysAppPackage = CreateModel(dr);
                    outList.Add(sysAppPackage);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
  
		/// <summary>
		/// Base select text shared by the lookups. The field initializer sets it before any method
		/// runs, and each lookup appends its own where or ordering fragment after it.
		/// </summary>
		private string sql = ResourceKeys.PackageSelect();
  
        /// <summary>
        /// Lists twenty-six columns, including the four that CurrentCreateModel reads only when
        /// present. The names match those CurrentInsertPara binds, though in a different order.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                return new[]
                {
                    ResourceKeys.AliasColumn()        ,
                    ResourceKeys.TagColumn()          ,
                    ResourceKeys.SortOrderColumn()    ,
                    ResourceKeys.PackageTypeColumn()  ,
                    ResourceKeys.ItemWidthColumn()	  ,
                    ResourceKeys.ItemHeightColumn()	  ,
                    ResourceKeys.IconTypeColumn()	  ,
                    ResourceKeys.CaptionColumn()      ,
                    ResourceKeys.SubtitleColumn()     ,
                    ResourceKeys.LanguageColumn()     ,
                    ResourceKeys.RegionColumn()       ,
                    ResourceKeys.VendorColumn()       ,
                    ResourceKeys.ChecksumColumn()     ,
                    ResourceKeys.ConfigJsonColumn()   ,
                    ResourceKeys.LaunchPathColumn()   ,
                    ResourceKeys.ArgumentsColumn()    ,
                    ResourceKeys.WorkingDirectoryColumn(),
                    ResourceKeys.IconPathColumn()     ,
                    ResourceKeys.VersionColumn()      ,
                    ResourceKeys.PublisherColumn()    ,
                    ResourceKeys.PriorityColumn()     ,
                    ResourceKeys.FlagsColumn()        ,
                    ResourceKeys.DescriptionColumn()  ,
                    ResourceKeys.ManufacturerColumn() ,
                    ResourceKeys.PlatformColumn()     ,
                    ResourceKeys.RemarkColumn()
                }; 
            }
        }

        protected override string TableName
        {
            get
            {
                return ResourceKeys.PackageTableName();
            }
        }
    }
}
