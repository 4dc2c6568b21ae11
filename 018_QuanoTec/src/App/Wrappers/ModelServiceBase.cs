/*
 * Maps model objects of type T0 to rows of one table through hash records. A subclass supplies the
 * table name, id column, column list, single-row load and save, while the base turns models into
 * hashes and back, builds the lookup tables and resolver entries, and assembles raw command text.
 * A save runs model.ToHash, then the subclass WriteHash, which fills the column and parameter
 * lists, appends six shared columns from FillSaveParams and calls SaveRecord; on insert it copies
 * the generated id back into the hash before FormHash refreshes the model. The database used is
 * the one set through SetDatabase, or the project database while none is set.
 */
using System.Collections.Generic;
using System.Linq;
using Storage;
using DataAccess;
using DataAccess2;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Sys.Model;

namespace App.Wrappers
{
	/// <summary>
	/// Generic base for a table service. T0 needs a public parameterless constructor because
	/// InsertAndGetId creates it with new T0() before filling it from a hash.
	/// </summary>
	internal abstract class ModelServiceBase<T0> : DataAccess.MainDataAccess where T0:QuanoTec.Sys.Model.CusModel, new()
	{
		/// <summary>
		/// Returns the rows matching conditions, paged and sorted; the subclass decides which
		/// columns are selected.
		/// </summary>
		internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmHashList QueryList(com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList conditions, com.jalvanix.ixritec.appcom.common.framework.ZmPager pager, com.jalvanix.ixritec.appcom.common.framework.ZmSorterList sorters);
		/// <summary>
		/// Reads one row by its id into a hash; the subclass in this document parses id with
		/// long.Parse, so a non-numeric id throws.
		/// </summary>
		internal abstract com.jalvanix.ixritec.appcom.common.framework.ZmHash LoadHash(bool forUpdate, string id);
		/// <summary>
		/// The table name and the id column are pasted verbatim into command text by OnResult and
		/// ExecuteSql.
		/// </summary>
		internal abstract string GetTableName();
		internal abstract string GetIdColumn();
		/// <summary>
		/// Saves the hash as a new row when isNew is true and as an update otherwise. On insert the
		/// subclass writes the generated id back into the same hash, which the model-based callers
		/// then read back into the model.
		/// </summary>
		internal abstract void WriteHash(bool isNew, com.jalvanix.ixritec.appcom.common.framework.ZmHash hash);
		/// <summary>
		/// Uses the database set through SetDatabase while one is set, otherwise the project-wide
		/// database from the application environment.
		/// </summary>
		internal override QuanoTec.Sys.Model.SysSetDatabase GetDatabase()
		{
			if ( CustomDatabase != null)
			{
				return CustomDatabase;
			}
			return QuanoTec.Sys.Global.AppEnvironment.ProjectDb;
		}
		/// <summary>
		/// Passing null clears the override, so GetDatabase falls back to the project database
		/// again.
		/// </summary>
		internal override void SetDatabase(QuanoTec.Sys.Model.SysSetDatabase database)
		{
			CustomDatabase = database;
		}
		/// <summary>
		/// Rebuilds both repositories on each call. The provider is attached only after
		/// BuildMappingSet returns, so an override of that method runs before the new resolver has
		/// a provider.
		/// </summary>
		protected override void EnsureRepositories()
		{
			ItemRepository = BuildMappingSet();
			ItemRepository.DbProvider = GetDbProvider();
			BatchRepository = BuildFieldMap();
		}
		/// <summary>
		/// Builds eighteen code tables, each a hash from code keys to resource values, and
		/// registers each one under its own table key. Codes such as aizx and akfx recur across
		/// tables, so a code means something only together with its table key. The method is
		/// virtual, so a subclass can replace the whole set.
		/// </summary>
		internal virtual Storage.CodeTableLookup BuildFieldMap()
		{
			Storage.CodeTableLookup lookup = new Storage.CodeTableLookup();
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable1 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable1.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.alra());
			codeTable1.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.alqz());
			// This table key is the same key the subclass's LoadHash passes last to InsertHash.
			lookup.AddTable(Core2.ResourceKeys.asrf(), codeTable1);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable2 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable2.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsge());
			codeTable2.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.bsgf());
			codeTable2.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.bsgg());
			lookup.AddTable(Core2.ResourceKeys.assw(), codeTable2);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable3 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable3.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.alsc());
			codeTable3.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.alsd());
			lookup.AddTable(Core2.ResourceKeys.assz(), codeTable3);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable4 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable4.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsgh());
			codeTable4.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.bsgi());
			lookup.AddTable(Core2.ResourceKeys.aste(), codeTable4);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable5 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable5.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.alzj());
			codeTable5.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.almg());
			codeTable5.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.alzk());
			codeTable5.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.alzl());
			codeTable5.Add(Core2.ResourceKeys.akga(), Core2.ResourceKeys.alzm());
			codeTable5.Add(Core2.ResourceKeys.akgb(), Core2.ResourceKeys.alzn());
			lookup.AddTable(Core2.ResourceKeys.bsgj(), codeTable5);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable6 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable6.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.amjp());
			codeTable6.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.bsgk());
			codeTable6.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.amjq());
			codeTable6.Add(Core2.ResourceKeys.akgx(), Core2.ResourceKeys.amjr());
			lookup.AddTable(Core2.ResourceKeys.asth(), codeTable6);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable7 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable7.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsgl());
			codeTable7.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.azls());
			codeTable7.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.bsgm());
			codeTable7.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.anch());
			codeTable7.Add(Core2.ResourceKeys.akga(), Core2.ResourceKeys.bsgn());
			lookup.AddTable(Core2.ResourceKeys.asus(), codeTable7);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable8 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable8.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.alnw());
			codeTable8.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.alnx());
			codeTable8.Add(Core2.ResourceKeys.akgb(), Core2.ResourceKeys.alny());
			codeTable8.Add(Core2.ResourceKeys.akhc(), Core2.ResourceKeys.alnz());
			lookup.AddTable(Core2.ResourceKeys.asuy(), codeTable8);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable9 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable9.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.amhg());
			codeTable9.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.amhh());
			lookup.AddTable(Core2.ResourceKeys.asuv(), codeTable9);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable10 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable10.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsgo());
			codeTable10.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.brqy());
			codeTable10.Add(Core2.ResourceKeys.akgb(), Core2.ResourceKeys.bsgp());
			codeTable10.Add(Core2.ResourceKeys.alpg(), Core2.ResourceKeys.brra());
			codeTable10.Add(Core2.ResourceKeys.akhc(), Core2.ResourceKeys.azpq());
			lookup.AddTable(Core2.ResourceKeys.asvs(), codeTable10);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable11 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable11.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.alnm());
			codeTable11.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.alnn());
			codeTable11.Add(Core2.ResourceKeys.akhc(), Core2.ResourceKeys.alno());
			codeTable11.Add(Core2.ResourceKeys.bngi(), Core2.ResourceKeys.azot());
			lookup.AddTable(Core2.ResourceKeys.asvq(), codeTable11);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable12 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable12.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsgq());
			codeTable12.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.bsgr());
			codeTable12.Add(Core2.ResourceKeys.akgb(), Core2.ResourceKeys.bsgs());
			codeTable12.Add(Core2.ResourceKeys.akhc(), Core2.ResourceKeys.alno());
			codeTable12.Add(Core2.ResourceKeys.bngi(), Core2.ResourceKeys.alnp());
			lookup.AddTable(Core2.ResourceKeys.asss(), codeTable12);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable13 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable13.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.almj());
			codeTable13.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.almg());
			lookup.AddTable(Core2.ResourceKeys.asvo(), codeTable13);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable14 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			// This is the only table whose codes use neither aizx nor akfx.
			codeTable14.Add(Core2.ResourceKeys.aqyd(), Core2.ResourceKeys.bsgt());
			codeTable14.Add(Core2.ResourceKeys.aqyc(), Core2.ResourceKeys.bsgu());
			lookup.AddTable(Core2.ResourceKeys.asuj(), codeTable14);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable15 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable15.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsgv());
			codeTable15.Add(Core2.ResourceKeys.akfz(), Core2.ResourceKeys.bsgw());
			lookup.AddTable(Core2.ResourceKeys.bsgx(), codeTable15);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable16 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable16.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.almg());
			codeTable16.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.bsgy());
			lookup.AddTable(Core2.ResourceKeys.astm(), codeTable16);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable17 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable17.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.bsgz());
			codeTable17.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.bsha());
			codeTable17.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.bshb());
			lookup.AddTable(Core2.ResourceKeys.astq(), codeTable17);
			com.jalvanix.ixritec.appcom.common.framework.ZmHash codeTable18 = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			codeTable18.Add(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.amfc());
			codeTable18.Add(Core2.ResourceKeys.akfx(), Core2.ResourceKeys.amfd());
			codeTable18.Add(Core2.ResourceKeys.akfy(), Core2.ResourceKeys.amfe());
			lookup.AddTable(Core2.ResourceKeys.astk(), codeTable18);
			return lookup;
		}
		/// <summary>
		/// Registers five condition groups. Each group is opened by one BeginItem call with four
		/// resource keys, and the last of those keys is ahpr in every group. The last three groups
		/// are registered under the same key as their own first item argument.
		/// </summary>
		internal virtual Storage.EntityResolver BuildMappingSet()
		{
			Storage.EntityResolver resolver = new Storage.EntityResolver();
			Storage.ConditionGroup group1 = new Storage.ConditionGroup();
			group1.BeginItem(Core2.ResourceKeys.alfn(), Core2.ResourceKeys.bshc(), Core2.ResourceKeys.akez(), Core2.ResourceKeys.ahpr());
			resolver.AddEntry(Core2.ResourceKeys.bshd(), group1);
			Storage.ConditionGroup group2 = new Storage.ConditionGroup();
			group2.BeginItem(Core2.ResourceKeys.bnif(), Core2.ResourceKeys.bshc(), Core2.ResourceKeys.akez(), Core2.ResourceKeys.ahpr());
			resolver.AddEntry(Core2.ResourceKeys.bshe(), group2);
			Storage.ConditionGroup group3 = new Storage.ConditionGroup();
			group3.BeginItem(Core2.ResourceKeys.asri(), Core2.ResourceKeys.bshf(), Core2.ResourceKeys.akez(), Core2.ResourceKeys.ahpr());
			// This entry key matches the last argument the subclass's LoadHash passes to SaveHash.
			resolver.AddEntry(Core2.ResourceKeys.asri(), group3);
			Storage.ConditionGroup group4 = new Storage.ConditionGroup();
			group4.BeginItem(Core2.ResourceKeys.asum(), Core2.ResourceKeys.azoo(), Core2.ResourceKeys.bshg(), Core2.ResourceKeys.ahpr());
			resolver.AddEntry(Core2.ResourceKeys.asum(), group4);
			Storage.ConditionGroup group5 = new Storage.ConditionGroup();
			group5.BeginItem(Core2.ResourceKeys.asuo(), Core2.ResourceKeys.apxp(), Core2.ResourceKeys.aywc(), Core2.ResourceKeys.ahpr());
			resolver.AddEntry(Core2.ResourceKeys.asuo(), group5);
			return resolver;
		}
		/// <summary>
		/// Appends six parameters for the shared columns to queryParams, each with ahpr as its
		/// value. The four text parameters carry sizes 4000, 150, 150 and 4000, and the two integer
		/// ones carry size zero, the same sizes FillSaveParams uses for these columns. Only
		/// queryParams is changed.
		/// </summary>
		internal void FillQueryParams(com.jalvanix.ixritec.appcom.common.framework.ZmHashList list, com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, bool isNew, string tableName, com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList conditions, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList whereParams, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList queryParams)
		{
			queryParams.Add(Core2.ResourceKeys.aswk(), Core2.ResourceKeys.ahpr(), 0, Core2.ResourceKeys.aipu(), 4000, 0);
			queryParams.Add(Core2.ResourceKeys.atdu(), Core2.ResourceKeys.ahpr(), 0, Core2.ResourceKeys.aipu(), 150, 0);
			queryParams.Add(Core2.ResourceKeys.asxl(), Core2.ResourceKeys.ahpr(), 0, Core2.ResourceKeys.aipu(), 150, 0);
			queryParams.Add(Core2.ResourceKeys.asxm(), Core2.ResourceKeys.ahpr(), 0, Core2.ResourceKeys.aipu(), 4000, 0);
			queryParams.Add(Core2.ResourceKeys.asxj(), Core2.ResourceKeys.ahpr(), 0, Core2.ResourceKeys.aibu(), 0, 0);
			queryParams.Add(Core2.ResourceKeys.asxk(), Core2.ResourceKeys.ahpr(), 0, Core2.ResourceKeys.aibu(), 0, 0);
		}
		/// <summary>
		/// Appends the six shared columns to the field map and parameter list that WriteHash has
		/// already begun. Each column maps to itself, and its value is read from the hash under
		/// that same name. keys and keyParams are not touched, so the key set stays as the subclass
		/// built it.
		/// </summary>
		internal void FillSaveParams(bool isNew, com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, string tableName, com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash fields, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList fieldParams, com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash keys, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList keyParams)
		{
			fields.Add(Core2.ResourceKeys.aswk(), Core2.ResourceKeys.aswk());
			object text1 = hash.GetStringValue(Core2.ResourceKeys.aswk());
			fieldParams.Add(Core2.ResourceKeys.aswk(), text1, 0, Core2.ResourceKeys.aipu(), 4000, 0);
			fields.Add(Core2.ResourceKeys.atdu(), Core2.ResourceKeys.atdu());
			object text2 = hash.GetStringValue(Core2.ResourceKeys.atdu());
			fieldParams.Add(Core2.ResourceKeys.atdu(), text2, 0, Core2.ResourceKeys.aipu(), 150, 0);
			fields.Add(Core2.ResourceKeys.asxl(), Core2.ResourceKeys.asxl());
			object text3 = hash.GetStringValue(Core2.ResourceKeys.asxl());
			fieldParams.Add(Core2.ResourceKeys.asxl(), text3, 0, Core2.ResourceKeys.aipu(), 150, 0);
			fields.Add(Core2.ResourceKeys.asxm(), Core2.ResourceKeys.asxm());
			object text4 = hash.GetStringValue(Core2.ResourceKeys.asxm());
			fieldParams.Add(Core2.ResourceKeys.asxm(), text4, 0, Core2.ResourceKeys.aipu(), 4000, 0);
			fields.Add(Core2.ResourceKeys.asxj(), Core2.ResourceKeys.asxj());
			// Integer columns use the aibu type with size zero, unlike the sized aipu text columns
			// above.
			object number1 = hash.GetIntValue(Core2.ResourceKeys.asxj());
			fieldParams.Add(Core2.ResourceKeys.asxj(), number1, 0, Core2.ResourceKeys.aibu(), 0, 0);
			fields.Add(Core2.ResourceKeys.asxk(), Core2.ResourceKeys.asxk());
			object number2 = hash.GetIntValue(Core2.ResourceKeys.asxk());
			fieldParams.Add(Core2.ResourceKeys.asxk(), number2, 0, Core2.ResourceKeys.aibu(), 0, 0);
		}
		/// <summary>
		/// Empty hook that runs after the row is saved and, on insert, after the new id is in the
		/// hash, so code placed here sees the final hash.
		/// </summary>
		internal void PrepareSave(bool isNew, com.jalvanix.ixritec.appcom.common.framework.ZmHash hash, string tableName)
		{}
		/// <summary>
		/// Empty hook run by QueryList after the column list is built and before SearchList.
		/// Changes made here to table, joins, conditions, pager or sorters would shape the query.
		/// </summary>
		internal void PrepareQuery(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable table, com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList joins, com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList conditions, com.jalvanix.ixritec.appcom.common.framework.ZmPager pager, com.jalvanix.ixritec.appcom.common.framework.ZmSorterList sorters)
		{}
		/// <summary>
		/// Loads the row with the given id through LoadHash(false, id) and returns a new model
		/// filled from that hash; nothing is written here.
		/// </summary>
		internal T0 InsertAndGetId(string id)
		{
			com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = LoadHash(false, id);
			T0 model = new T0();
			model.FormHash(hash);
			return model;
		}
		internal virtual void OnResult(string id, com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg message)
		{
			// Executes a command built from fixed fragments, the table name, the id column and the
			// id. The id goes through long.Parse and is printed with invariant culture, so " 007"
			// becomes 7, while a non-numeric or out-of-range id throws before anything runs.
			ExecuteCommand(Core2.ResourceKeys.aswd() + GetTableName() + Core2.ResourceKeys.aknd() + GetIdColumn() + Core2.ResourceKeys.ahyg() + long.Parse(id).ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		/// <summary>
		/// Insert path: the model is copied into a fresh hash and written with isNew true. It is
		/// then refilled from the same hash so that it picks up the id WriteHash stores after the
		/// insert.
		/// </summary>
		internal virtual void OnResult(T0 model, com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg message)
		{
			com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			model.ToHash(hash);
			WriteHash(true, hash);
			model.FormHash(hash);
		}
		/// <summary>
		/// Update counterpart of the insert overload above. It does the same round trip with isNew
		/// false, so no new id is written back and the model is refilled with the hash as saved.
		/// </summary>
		internal virtual void PrepareParams(T0 model, com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg message)
		{
			com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
			model.ToHash(hash);
			WriteHash(false, hash);
			model.FormHash(hash);
		}
		/// <summary>
		/// Builds one command from the table name, one assignment per entry in values and, when
		/// conditions has entries, a filter part. Values are placed into the text in their string
		/// form, and the method returns whatever ExecuteCommand returns.
		/// </summary>
		internal virtual int ExecuteSql(com.jalvanix.ixritec.appcom.common.framework.ZmHash values, com.jalvanix.ixritec.appcom.common.framework.ZmHash conditions)
		{
			string tableName = GetTableName();
			System.Collections.Generic.List<string> assignments = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> filters = new System.Collections.Generic.List<string>();
			// Each entry becomes key, the ahyg fragment, then value. For example, two entries a
			// and b yield two parts, joined below by the aixa fragment in the order values
			// enumerates its keys. A null values throws here.
			foreach (string key in values.Keys)
			{
				assignments.Add(key + Core2.ResourceKeys.ahyg() + values.GetStringValue(key));
			}
			string sql;
			sql = Core2.ResourceKeys.apoj() + tableName + Core2.ResourceKeys.apok() + string.Join(Core2.ResourceKeys.aixa(),assignments.ToArray());
			// When conditions is null or empty, no filter part is added and the text ends after
			// the assignments.
			if ( conditions != null && conditions.Count > 0)
			{
				foreach (string key in conditions.Keys)
				{
					filters.Add(key + Core2.ResourceKeys.ahyg() + conditions.GetStringValue(key));
				}
				// Filters are joined with the akgz fragment, not the aixa fragment used between
				// assignments, and follow the aknd fragment.
				sql+=Core2.ResourceKeys.aknd() + string.Join(Core2.ResourceKeys.akgz(),filters.ToArray());
			}
			return ExecuteCommand(sql);
		}
		/// <summary>
		/// Protected, so only subclasses create instances.
		/// </summary>
		protected ModelServiceBase()
		{}
	}
}
namespace DataAccess2
{
	/// <summary>
	/// Service for the ProjectTemplate model, bound to the asqu table with asqv as its id column.
	/// It supplies the column list, the save mapping and the single-row load that the base calls.
	/// </summary>
	internal class ProjectTemplateService2 : App.Wrappers.ModelServiceBase<QuanoTec.Sys.Model.ProjectTemplate>
	{
		internal override string GetTableName()
		{
			return Core2.ResourceKeys.asqu();
		}
		internal override string GetIdColumn()
		{
			return Core2.ResourceKeys.asqv();
		}
		internal override com.jalvanix.ixritec.appcom.common.framework.ZmHashList QueryList(com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList conditions, com.jalvanix.ixritec.appcom.common.framework.ZmPager pager, com.jalvanix.ixritec.appcom.common.framework.ZmSorterList sorters)
		{
			com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable table = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable(Core2.ResourceKeys.asqu(), Core2.ResourceKeys.asqu());
			com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList joins = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList();
			// These are the same ten columns WriteHash saves, the id included; the six shared
			// columns that FillSaveParams adds are not selected here.
			table.AddColumn(Core2.ResourceKeys.asqw());
			table.AddColumn(Core2.ResourceKeys.ajvm());
			table.AddColumn(Core2.ResourceKeys.ajsv());
			table.AddColumn(Core2.ResourceKeys.asqx());
			table.AddColumn(Core2.ResourceKeys.asqy());
			table.AddColumn(Core2.ResourceKeys.asqv());
			table.AddColumn(Core2.ResourceKeys.asqz());
			table.AddColumn(Core2.ResourceKeys.ajwu());
			table.AddColumn(Core2.ResourceKeys.ajxu());
			table.AddColumn(Core2.ResourceKeys.asra());
			PrepareQuery(table, joins, conditions, pager, sorters);
			// Calls the base search directly, then passes the result through HashListToEntityName
			// before returning that same list.
			com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = base.SearchList(table, joins, conditions, pager, sorters);
			GetDbProvider().HashListToEntityName(result);
			return result;
		}
		internal override void WriteHash(bool isNew, com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
		{
			// fields and fieldParams hold the data columns, while keys and keyParams hold only the
			// id column.
			com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash fields = new com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash();
			com.jalvanix.ixritec.appcom.common.db.TalreViaParamList fieldParams = new com.jalvanix.ixritec.appcom.common.db.TalreViaParamList();
			com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash keys = new com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash();
			com.jalvanix.ixritec.appcom.common.db.TalreViaParamList keyParams = new com.jalvanix.ixritec.appcom.common.db.TalreViaParamList();
			fields.Add(Core2.ResourceKeys.asqw(), Core2.ResourceKeys.asqw());
			object text1 = hash.GetStringValue(Core2.ResourceKeys.asqw());
			fieldParams.Add(Core2.ResourceKeys.asqw(), text1, 0, Core2.ResourceKeys.aipu(), 50, 0);
			fields.Add(Core2.ResourceKeys.ajvm(), Core2.ResourceKeys.ajvm());
			object text2 = hash.GetStringValue(Core2.ResourceKeys.ajvm());
			fieldParams.Add(Core2.ResourceKeys.ajvm(), text2, 0, Core2.ResourceKeys.aipu(), 300, 0);
			fields.Add(Core2.ResourceKeys.ajsv(), Core2.ResourceKeys.ajsv());
			object text3 = hash.GetStringValue(Core2.ResourceKeys.ajsv());
			fieldParams.Add(Core2.ResourceKeys.ajsv(), text3, 0, Core2.ResourceKeys.aipu(), 100, 0);
			fields.Add(Core2.ResourceKeys.asqx(), Core2.ResourceKeys.asqx());
			object text4 = hash.GetStringValue(Core2.ResourceKeys.asqx());
			fieldParams.Add(Core2.ResourceKeys.asqx(), text4, 0, Core2.ResourceKeys.aipu(), 50, 0);
			fields.Add(Core2.ResourceKeys.asqy(), Core2.ResourceKeys.asqy());
			object text5 = hash.GetStringValue(Core2.ResourceKeys.asqy());
			// The largest text column, with size 8000.
			fieldParams.Add(Core2.ResourceKeys.asqy(), text5, 0, Core2.ResourceKeys.aipu(), 8000, 0);
			keys.Add(Core2.ResourceKeys.asqv(), Core2.ResourceKeys.asqv());
			// The id is read from the hash under asrb, not under the column name asqv. Its
			// parameter is passed with 1 in the third argument, where every data column passes 0.
			object idValue = hash.GetIntValue(Core2.ResourceKeys.asrb());
			keyParams.Add(Core2.ResourceKeys.asqv(), idValue, 1, Core2.ResourceKeys.aibu(), 0, 0);
			fields.Add(Core2.ResourceKeys.asqz(), Core2.ResourceKeys.asqz());
			object number1 = hash.GetIntValue(Core2.ResourceKeys.asqz());
			fieldParams.Add(Core2.ResourceKeys.asqz(), number1, 0, Core2.ResourceKeys.aibu(), 0, 0);
			fields.Add(Core2.ResourceKeys.ajwu(), Core2.ResourceKeys.ajwu());
			object text6 = hash.GetStringValue(Core2.ResourceKeys.ajwu());
			fieldParams.Add(Core2.ResourceKeys.ajwu(), text6, 0, Core2.ResourceKeys.aipu(), 50, 0);
			fields.Add(Core2.ResourceKeys.ajxu(), Core2.ResourceKeys.ajxu());
			object text7 = hash.GetStringValue(Core2.ResourceKeys.ajxu());
			fieldParams.Add(Core2.ResourceKeys.ajxu(), text7, 0, Core2.ResourceKeys.aipu(), 300, 0);
			fields.Add(Core2.ResourceKeys.asra(), Core2.ResourceKeys.asra());
			object number2 = hash.GetIntValue(Core2.ResourceKeys.asra());
			fieldParams.Add(Core2.ResourceKeys.asra(), number2, 0, Core2.ResourceKeys.aibu(), 0, 0);
			// The shared columns are appended after this class's own columns and before the record
			// is saved.
			FillSaveParams(isNew, hash, Core2.ResourceKeys.asqu(), fields, fieldParams, keys, keyParams);
			SaveRecord(isNew, Core2.ResourceKeys.asqu(), fields, fieldParams, keys, keyParams);
			// Only inserts read the id back. It is taken from keys under the id column after
			// SaveRecord and stored under asrb, so OnResult can refill the model with it.
			if ( isNew)
			{
				int newId = keys.GetInt(Core2.ResourceKeys.asqv());
				hash.SetValue(Core2.ResourceKeys.asrb(), newId);
			}
			// The hook runs last, after the id copy.
			PrepareSave(isNew, hash, Core2.ResourceKeys.asqu());
		}
		internal override com.jalvanix.ixritec.appcom.common.framework.ZmHash LoadHash(bool forUpdate, string id)
		{
			// Fetches one row by appending the id to the asrc prefix. The id is parsed as long and
			// printed with invariant culture, so a non-numeric id throws FormatException before
			// any query runs.
			com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = ExecHsHash(Core2.ResourceKeys.asrc() + long.Parse(id).ToString(System.Globalization.CultureInfo.InvariantCulture));
			GetDbProvider().HashToEntityName(hash);
			// The last arguments to InsertHash and SaveHash are the keys under which BuildFieldMap
			// registers its first code table and BuildMappingSet registers its third resolver
			// entry.
			InsertHash(hash, Core2.ResourceKeys.asrd(), Core2.ResourceKeys.asre(), Core2.ResourceKeys.asrf());
			SaveHash(hash, Core2.ResourceKeys.asrg(), Core2.ResourceKeys.asrh(), Core2.ResourceKeys.asri());
			return hash;
		}
		internal ProjectTemplateService2()
		{}
	}
}
