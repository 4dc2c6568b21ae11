/*
 * Serves column-definition records on SysSetColumn/{action}.aspx through the shared ColumnService
 * instance and writes JSON results to Context. Add and get work like the other setting
 * controllers. Update and delete first fetch the stored row, so that after the service call
 * succeeds they can pass that row to SysSetTableController.SaveColumnChanges for the owning table,
 * together with lists of old, new and modified columns. Single-record fetches call FetchRecord
 * through a cast to BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>. getDataList calls the
 * list-returning FetchRecord on the instance directly.
 */
namespace QuanoTec.WebApp.Service
{
	[QuanoTec.WebStart.Controllers.DesignRoute("SysSetColumn/[action].aspx")]
	public class SysSetColumnController : QuanoTec.WebApp.Service.WebAppServiceBase
	{
		/// <summary>
		/// The new key is assigned after binding, which overrides any posted SerialNo. The response
		/// echoes the key so the client can address the new column.
		/// </summary>
		public void addData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetColumn();
			if (ModelFromPostData(model, ref sbError))
			{
				model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				// Length is reported only for VARCHAR and CHAR, and Precision and Scale only for
				// NUMERIC and DECIMAL. TEXT, INT and every unlisted type report all three as 0, so
				// a DECIMAL with Precision 18 and Scale 4 is answered as 0, 18, 4. The model sent
				// to AddRecord is not changed.
				int L = 0;
				int P = 0;
				int S = 0;
				switch (model.DataType)
				{
					case QuanoTec.Sys.Model.DbCommonDataType.VARCHAR:
					case QuanoTec.Sys.Model.DbCommonDataType.CHAR:
						L = model.Length;
						break;
					case QuanoTec.Sys.Model.DbCommonDataType.NUMERIC:
					case QuanoTec.Sys.Model.DbCommonDataType.DECIMAL:
						P = model.Precision;
						S = model.Scale;
						break;
					case QuanoTec.Sys.Model.DbCommonDataType.TEXT:
						break;
					case QuanoTec.Sys.Model.DbCommonDataType.INT:
						break;
				}
				if (QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance.AddRecord(CurrentSession.GetCultureId(), model, ref sbError))
				{
					var json = new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.aizx(), model.SerialNo)
						.AddString(Core2.ResourceKeys.akfx(), model.Name)
						.AddString(Core2.ResourceKeys.akfy(), model.Alias)
						.AddEnum(Core2.ResourceKeys.akfz(), model.DataType)
						.AddInt(Core2.ResourceKeys.akga(), L)
						.AddInt(Core2.ResourceKeys.akgb(), P)
						.AddInt(Core2.ResourceKeys.akgx(), S)
						.AddString(Core2.ResourceKeys.alpg(), model.Remark)
					;
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// Returns the full column definition, including TableSNO, the five parent and child links,
		/// pick-list fields, calc type and operator values read through getter methods, key type,
		/// custom type and the min and max bounds.
		/// </summary>
		public void getData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetColumn()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysSetColumn queryModel;
				// The cast to BasicCoreBase selects the FetchRecord overload that returns a single
				// SysSetColumn. Update and delete use the same cast.
				if (((QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetColumn, Services.ColumnService, DataAccess2.ColumnDAL>)QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance).FetchRecord(CurrentSession.GetCultureId(), model, out queryModel, ref sbError))
				{
					// This applies the same type-dependent zeroing as addData, DECIMAL included.
					int L = 0;
					int P = 0;
					int S = 0;
					switch (queryModel.DataType)
					{
						case QuanoTec.Sys.Model.DbCommonDataType.VARCHAR:
						case QuanoTec.Sys.Model.DbCommonDataType.CHAR:
							L = queryModel.Length;
							break;
						case QuanoTec.Sys.Model.DbCommonDataType.NUMERIC:
						case QuanoTec.Sys.Model.DbCommonDataType.DECIMAL:
							P = queryModel.Precision;
							S = queryModel.Scale;
							break;
						case QuanoTec.Sys.Model.DbCommonDataType.TEXT:
							break;
						case QuanoTec.Sys.Model.DbCommonDataType.INT:
							break;
					}
					var json = new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.akms(), queryModel.SerialNo)
						.AddString(Core2.ResourceKeys.akez(), queryModel.Name)
						.AddString(Core2.ResourceKeys.ailu(), queryModel.Alias)
						.AddEnum(Core2.ResourceKeys.aimt(), queryModel.DataType)
						.AddInt(Core2.ResourceKeys.boai(), L)
						.AddInt(Core2.ResourceKeys.ajst(), P)
						.AddInt(Core2.ResourceKeys.brkh(), S)
						.AddNullableDate(Core2.ResourceKeys.brje(), queryModel.CreatedTime)
						.AddNullableDate(Core2.ResourceKeys.brjf(), queryModel.EditTime)
						.AddString(Core2.ResourceKeys.atls(), queryModel.Remark)
						.AddString(Core2.ResourceKeys.bjdx(), queryModel.TableSNO)
						.AddEnum(Core2.ResourceKeys.baeo(), queryModel.PropType)
						.AddString(Core2.ResourceKeys.baem(), queryModel.ColumnDbName)
						.AddString(Core2.ResourceKeys.axqr(), queryModel.RefSno)
						.AddString(Core2.ResourceKeys.awwe(), queryModel.GroupKey)
						.AddString(Core2.ResourceKeys.baeg(), queryModel.Category)
						.AddString(Core2.ResourceKeys.brkk(), queryModel.ParentSno1)
						.AddString(Core2.ResourceKeys.brkl(), queryModel.ChildSno1)
						.AddInt(Core2.ResourceKeys.asml(), queryModel.RowNo)
						.AddInt(Core2.ResourceKeys.bjbq(), queryModel.GetDisplayOrder())
						.AddString(Core2.ResourceKeys.bjbs(), queryModel.GetPickListKey())
						.AddString(Core2.ResourceKeys.bjbt(), queryModel.GetPickListValue())
						.AddString(Core2.ResourceKeys.bjbu(), queryModel.GetPickListText())
						.AddString(Core2.ResourceKeys.brkm(), queryModel.ParentSno2)
						.AddString(Core2.ResourceKeys.brkn(), queryModel.ChildSno2)
						.AddString(Core2.ResourceKeys.brko(), queryModel.ParentSno3)
						.AddString(Core2.ResourceKeys.brkp(), queryModel.ChildSno3)
						.AddString(Core2.ResourceKeys.brkq(), queryModel.ParentSno4)
						.AddString(Core2.ResourceKeys.brkr(), queryModel.ChildSno4)
						.AddString(Core2.ResourceKeys.brks(), queryModel.ParentSno5)
						.AddString(Core2.ResourceKeys.brkt(), queryModel.ChildSno5)
						.AddInt(Core2.ResourceKeys.bqpz(), queryModel.GetCalcType1())
						.AddInt(Core2.ResourceKeys.bqqa(), queryModel.GetCalcType2())
						.AddInt(Core2.ResourceKeys.bqqb(), queryModel.GetCalcType3())
						.AddInt(Core2.ResourceKeys.bqqc(), queryModel.GetCalcType4())
						.AddInt(Core2.ResourceKeys.bqqd(), queryModel.GetCalcOperator1())
						.AddInt(Core2.ResourceKeys.bqqe(), queryModel.GetCalcOperator2())
						.AddInt(Core2.ResourceKeys.bqqf(), queryModel.GetCalcOperator3())
						.AddInt(Core2.ResourceKeys.bqqg(), queryModel.GetCalcOperator4())
						.AddString(Core2.ResourceKeys.bjbi(), queryModel.ValueSource)
						.AddInt(Core2.ResourceKeys.baeq(), queryModel.SupportNullCode)
						.AddString(Core2.ResourceKeys.boqe(), queryModel.DefaultValue)
						.AddInt(Core2.ResourceKeys.baep(), queryModel.KeyType)
						.AddEnum(Core2.ResourceKeys.baer(), queryModel.CustomType)
						.AddDecimal(Core2.ResourceKeys.appy(), queryModel.MinValue)
						.AddDecimal(Core2.ResourceKeys.appz(), queryModel.MaxValue)
					;
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// Binds the posted data as a filter model and fetches the matching columns. When
		/// labalvalue is 1 the per-column JSON objects are returned as an array. Any other value,
		/// including the default 0, returns one string built from a list of serial numbers and a
		/// list of titles.
		/// </summary>
		public void getDataList(int labalvalue = 0)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetColumn();
			if (ModelFromPostData(model, ref sbError))
			{
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> queryModel;
				if (QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureId(), model, out queryModel, ref sbError))
				{
					// values collects each column's SerialNo and columns collects its title. Each
					// item is wrapped in the same resource key on both sides, and both lists begin
					// with the opening key that also starts the final string.
					System.Text.StringBuilder columns = new System.Text.StringBuilder();
					System.Text.StringBuilder values = new System.Text.StringBuilder();
					values.Append(Core2.ResourceKeys.ajzs());
					columns.Append(Core2.ResourceKeys.ajzs());
					System.Collections.Generic.List<QuanoTec.Util.Com.JSON> resultColumns = new System.Collections.Generic.List<QuanoTec.Util.Com.JSON>();
					// isaddComma suppresses the separator only before the first item, so n columns
					// produce n-1 separators in each list. An empty result gives just the opening
					// and closing keys.
					bool isaddComma = false;
					foreach (var columnInfo in queryModel)
					{
						if (isaddComma) { values.Append(Core2.ResourceKeys.aixa()); columns.Append(Core2.ResourceKeys.aixa()); }
						// The title is the bare Name unless Alias is non-empty. In that case the
						// Alias and the DataType name are appended, each after its own
						// resource-key separator.
						string titlestr = columnInfo.Name;
						if (!string.IsNullOrEmpty(columnInfo.Alias)) { titlestr = titlestr + Core2.ResourceKeys.avuv() + columnInfo.Alias + Core2.ResourceKeys.avuw() + columnInfo.DataType.ToString(); }
						columns.Append(Core2.ResourceKeys.aiyr());
						columns.Append(titlestr.Replace(Core2.ResourceKeys.aiyr(), Core2.ResourceKeys.aiyr()));
						columns.Append(Core2.ResourceKeys.aiyr());
 
						values.Append(Core2.ResourceKeys.aiyr());
						values.Append(columnInfo.SerialNo.Replace(Core2.ResourceKeys.aiyr(), Core2.ResourceKeys.aiyr()));
						values.Append(Core2.ResourceKeys.aiyr());
						// The per-column object carries SerialNo under two keys, plus the title,
						// type name, PropType, KeyType, Name and Alias. It is built on every pass
						// but only sent when labalvalue is 1.
						var json = new QuanoTec.Util.Com.JSON();
						json.AddString(Core2.ResourceKeys.aizf(), columnInfo.SerialNo);
						json.AddString(Core2.ResourceKeys.alls(), titlestr);
						json.AddString(Core2.ResourceKeys.bdez(), columnInfo.DataType.ToString());
						json.AddEnum(Core2.ResourceKeys.bjwi(), columnInfo.PropType);
						json.AddInt(Core2.ResourceKeys.astk(), columnInfo.KeyType);
						json.AddString(Core2.ResourceKeys.akhd(), columnInfo.SerialNo);
						json.AddString(Core2.ResourceKeys.ajsv(), columnInfo.Name);
						json.AddString(Core2.ResourceKeys.apls(), columnInfo.Alias);
 
						resultColumns.Add(json);
						isaddComma = true;
					}
					values.Append(Core2.ResourceKeys.apxo());
					columns.Append(Core2.ResourceKeys.apxo());
					var json2 = new QuanoTec.Util.Com.JSON();
					// On the string path, string.Concat calls ToString on each StringBuilder. The
					// result is the opening key, the values list, a separator, the columns list
					// and the closing key, in that order.
					if (labalvalue == 1) { json2.AddArray(Core2.ResourceKeys.ajua(), resultColumns); } else
					{
						json2.AddStringFlag(Core2.ResourceKeys.ajua(), string.Concat(new object[]  { 
						Core2.ResourceKeys.ajzs(),
						 values,
						Core2.ResourceKeys.aixa(),
						 columns,
						Core2.ResourceKeys.apxo(),        }), false);
					}
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json2);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// Binds the posted model, loads the stored version by SerialNo, updates it, then reports
		/// any structural change to the table-level saver. The fetch runs before UpdateRecord so
		/// that the stored definition can be compared with the new one.
		/// </summary>
		public void updateData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetColumn();
			if (ModelFromPostData(model, ref sbError))
			{
				QuanoTec.Sys.Model.SysSetColumn queryModel;
				if (!((QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetColumn, Services.ColumnService, DataAccess2.ColumnDAL>)QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance).FetchRecord(CurrentSession.GetCultureId(), model, out queryModel, ref sbError))
				{
					// When no stored row is found, one more resource message is appended to
					// whatever the fetch wrote, and the method returns before any update.
					sbError.Append(Core2.ResourceKeys.bbgw());
					QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
					return;
				}
				// modifyColumns stays empty on this path; only matching entries in oldColumns and
				// newColumns are added here.
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> modifyColumns = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>();
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> oldColumns = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>();
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> newColumns = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>();
				if (QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), model, ref sbError))
				{
					var newColumn = model;
					// A pair is recorded only when neither the stored nor the new column has
					// PropType Collection and HasStructuralChange reports a difference. Otherwise
					// SaveColumnChanges receives three empty lists.
					if (queryModel.PropType != QuanoTec.Sys.Model.EntityPropType.Collection && newColumn.PropType != QuanoTec.Sys.Model.EntityPropType.Collection && QuanoTec.Sys.Model.SysSetColumn.HasStructuralChange(queryModel, newColumn))
					{
						oldColumns.Add(queryModel);
						newColumns.Add(newColumn);
					}
					// SaveColumnChanges receives Context and the shared sbError. When it returns
					// false, this method writes nothing further, and the update already made by
					// UpdateRecord is not undone here.
					if (!SysSetTableController.SaveColumnChanges(CurrentSession.GetCultureId(), Context, queryModel.TableSNO, oldColumns, newColumns, modifyColumns, sbError)) { return; }
					QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// Loads the column before removing it because its TableSNO and PropType are still needed
		/// after RemoveRecord.
		/// </summary>
		public void deleteData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var param = new QuanoTec.Sys.Model.SysSetColumn()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysSetColumn queryModel;
				if (!((QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetColumn, Services.ColumnService, DataAccess2.ColumnDAL>)QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance).FetchRecord(CurrentSession.GetCultureId(), param, out queryModel, ref sbError))
				{
					sbError.Append(Core2.ResourceKeys.bbgw());
					QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
					return;
				}
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> modifyColumns = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>();
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> oldColumns = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>();
				System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn> newColumns = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetColumn>();
				if (QuanoTec.Sys.Service.BasicInstance<Services.ColumnService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), param, ref sbError))
				{
					// A removed column that is not a Collection goes into modifyColumns, while
					// oldColumns and newColumns stay empty. A Collection column leaves all three
					// lists empty.
					if (queryModel.PropType != QuanoTec.Sys.Model.EntityPropType.Collection) { modifyColumns.Add(queryModel); }
					// As in updateData, a false result ends the method without a further response,
					// after the row has already been removed.
					if (!SysSetTableController.SaveColumnChanges(CurrentSession.GetCultureId(), Context, queryModel.TableSNO, oldColumns, newColumns, modifyColumns, sbError)) { return; }
					QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
					return;
				}
			}
			// Reached for a null or empty id, with sbError still empty, or when RemoveRecord
			// fails.
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
	}
}
