/*
 * Maps rows of one table to SysOperate models and back, building on BasicDALBase.
 * CurrentCreateModel reads each column through DataConvert, setting some values in the object
 * initializer and others through setter methods. CurrentInsertPara binds the same keys as named
 * parameters, and CurrentColumns lists them in the same order. SysCommonOperate adds its own
 * columns at each of those three points. Delete5 and SelectList2 both get their SQL text and
 * provider from base helpers, then bind the atlk key to the model's code before they run.
 */
using System;
using System.Transactions;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys;

namespace DataAccess2
{


	//------------------------------------------------------------ 
	// CLASS: SysOperateDAL                              
	// Comment: SysOperate 的数据接口实现    
	//------------------------------------------------------------ 
	internal class SysOperateDAL : BasicDALBase<SysOperate>
	{
        /// <summary>
        /// Builds one SysOperate from a result row. Each Core2.ResourceKeys value is used as the
        /// row's column name, and DataConvert turns the raw cell into a string or int before it is
        /// assigned.
        /// </summary>
        protected override  SysOperate  CurrentCreateModel(DataRow dr)
        {
            // Enum-typed values are cast straight from the converted integer, and C# does not
            // check the range of such a cast. For example, a stored 7 with no matching OpPageType
            // member still becomes (OpPageType)7, with no error here.
            SysOperate obj =  new SysOperate {
                DisplayName = DataConvert.ToString(dr[Core2.ResourceKeys.aqyu()])    , 
                CardNo = DataConvert.ToString(dr[Core2.ResourceKeys.argt()])    , 
                PageType = (OpPageType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atnc()])    , 
                Override = (OpOverideType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atnd()])    , 
                OpKind = (OpType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atne()])    , 
                Group2 = DataConvert.ToString(dr[Core2.ResourceKeys.asij()])    , 
                Remark5 = DataConvert.ToString(dr[Core2.ResourceKeys.aqar()])    , 
                Url = DataConvert.ToString(dr[Core2.ResourceKeys.atmp()])    , 
                ClassName = DataConvert.ToString(dr[Core2.ResourceKeys.atmq()])    , 
                ClickHandler = DataConvert.ToString(dr[Core2.ResourceKeys.atmr()])    , 
                Href = DataConvert.ToString(dr[Core2.ResourceKeys.atms()])    , 
                Target = DataConvert.ToString(dr[Core2.ResourceKeys.atmt()])    , 
                ConfirmMessage = DataConvert.ToString(dr[Core2.ResourceKeys.atmu()])    , 
                Hint = DataConvert.ToString(dr[Core2.ResourceKeys.atmv()])    , 
                Icon2 = DataConvert.ToString(dr[Core2.ResourceKeys.atmw()])    , 
                Tooltip = DataConvert.ToString(dr[Core2.ResourceKeys.atmx()])    , 
                ImageUrl = DataConvert.ToString(dr[Core2.ResourceKeys.atmy()])    , 
                Shortcut = DataConvert.ToString(dr[Core2.ResourceKeys.atmz()])    , 
                Hint3 = DataConvert.ToString(dr[Core2.ResourceKeys.atna()])    , 
                Tag = DataConvert.ToString(dr[Core2.ResourceKeys.atnb()])    , 
                Route2 = DataConvert.ToString(dr[Core2.ResourceKeys.argu()])    , 
                Remark      = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()])    , 
            };

            // These values can only be set through setter methods, so they cannot go in the
            // initializer above. They are all read unconditionally, so the row must contain every
            // one of these columns.
            obj.SetCode(DataConvert.ToString(dr[Core2.ResourceKeys.atlk()]));
            obj.Index = DataConvert.ToInt(dr[Core2.ResourceKeys.atgb()]);
            obj.SetInnerType((OpInnerType)DataConvert.ToInt(dr[Core2.ResourceKeys.atnf()]));
            obj.SetSortOrder(DataConvert.ToInt(dr[Core2.ResourceKeys.atng()]));
            obj.SetLevel(DataConvert.ToInt(dr[Core2.ResourceKeys.atnh()]));
            obj.SetWidth(DataConvert.ToInt(dr[Core2.ResourceKeys.atni()]));
            obj.SetHeight(DataConvert.ToInt(dr[Core2.ResourceKeys.atnj()]));
            obj.SetFlags(DataConvert.ToInt(dr[Core2.ResourceKeys.atnk()]));
            obj.SetScript(DataConvert.ToString(dr[Core2.ResourceKeys.atfz()]));
            obj.SetTemplate(DataConvert.ToString(dr[Core2.ResourceKeys.atnl()]));
            obj.SetLayout(DataConvert.ToString(dr[Core2.ResourceKeys.atnm()]));
            obj.SetHeader(DataConvert.ToString(dr[Core2.ResourceKeys.atnn()]));
            obj.SetFooter(DataConvert.ToString(dr[Core2.ResourceKeys.atno()]));
            obj.SetColor(DataConvert.ToString(dr[Core2.ResourceKeys.argv()]));
            obj.SetStyle(DataConvert.ToString(dr[Core2.ResourceKeys.argw()]));
            obj.SetFormat(DataConvert.ToString(dr[Core2.ResourceKeys.argx()]));
            obj.SetPrefix(DataConvert.ToString(dr[Core2.ResourceKeys.argy()]));
            obj.SetSuffix(DataConvert.ToString(dr[Core2.ResourceKeys.argz()]));
            obj.SetScope(DataConvert.ToString(dr[Core2.ResourceKeys.arha()]));
            obj.SetFilter(DataConvert.ToString(dr[Core2.ResourceKeys.arhb()]));
            obj.Label = DataConvert.ToString(dr[Core2.ResourceKeys.atnp()]);
            obj.SetSourceKey(DataConvert.ToString(dr[Core2.ResourceKeys.atnq()]));
            obj.SetTargetKey(DataConvert.ToString(dr[Core2.ResourceKeys.atnr()]));
            obj.Caption = DataConvert.ToString(dr[Core2.ResourceKeys.atns()]);
            obj.SetPosition(DataConvert.ToInt(dr[Core2.ResourceKeys.asxj()]));
            obj.SetNote(DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]));
            obj.SetMemo(DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));

            // The five values below are read only when the row has the apxx column. Rows from
            // queries without it leave them unset by this method. The check tests apxx only, so
            // the other four columns must appear together with it.
            if(dr.Table.Columns.Contains(Core2.ResourceKeys.apxx()))
            {
                obj.SetWeight(DataConvert.ToInt(dr[Core2.ResourceKeys.atnt()]))    ;
                obj.SetAlias(DataConvert.ToString(dr[Core2.ResourceKeys.ardt()]))    ;
                obj.SetPath(DataConvert.ToString(dr[Core2.ResourceKeys.atnu()]))    ;
                obj.SetTitle(DataConvert.ToString(dr[Core2.ResourceKeys.apxx()]))    ;
                obj.SetCaption(DataConvert.ToString(dr[Core2.ResourceKeys.atnv()]))    ;
            }
            // SysCommonOperate reads its extra columns only when the atnw column is present. This
            // keeps rows from narrower selects usable.
            if(dr.Table.Columns.Contains(Core2.ResourceKeys.atnw()))
            {
				SysCommonOperate.FillFromRow(obj,dr);
            }
            return obj;
        }

        /// <summary>
        /// Binds every persisted value as a named parameter, using the same keys as the column
        /// names in CurrentCreateModel. Enum values are sent as their int.
        /// </summary>
        protected override  void    CurrentInsertPara(IProvider    db, SysOperate obj)
        {
            db.AddParameter(Core2.ResourceKeys.atlk() , obj.GetCode());
            db.AddParameter(Core2.ResourceKeys.aqyu() , obj.DisplayName);
            db.AddParameter(Core2.ResourceKeys.argt() , obj.CardNo);
            db.AddParameter(Core2.ResourceKeys.atnc() , (int)obj.PageType);
            db.AddParameter(Core2.ResourceKeys.atnd() , (int)obj.Override);
            db.AddParameter(Core2.ResourceKeys.atne() , (int)obj.OpKind);
            db.AddParameter(Core2.ResourceKeys.asij() , obj.Group2);
            db.AddParameter(Core2.ResourceKeys.aqar() , obj.Remark5);
            db.AddParameter(Core2.ResourceKeys.atmp() , obj.Url);
            db.AddParameter(Core2.ResourceKeys.atmq() , obj.ClassName);
            db.AddParameter(Core2.ResourceKeys.atmr() , obj.ClickHandler);
            db.AddParameter(Core2.ResourceKeys.atms() , obj.Href);
            db.AddParameter(Core2.ResourceKeys.atmt() , obj.Target);
            db.AddParameter(Core2.ResourceKeys.atmu() , obj.ConfirmMessage);
            db.AddParameter(Core2.ResourceKeys.atmv() , obj.Hint);
            db.AddParameter(Core2.ResourceKeys.atmw() , obj.Icon2);
            db.AddParameter(Core2.ResourceKeys.atmx() , obj.Tooltip);
            db.AddParameter(Core2.ResourceKeys.atmy() , obj.ImageUrl);
            db.AddParameter(Core2.ResourceKeys.atmz() , obj.Shortcut);
            db.AddParameter(Core2.ResourceKeys.atna() , obj.Hint3);
            db.AddParameter(Core2.ResourceKeys.atnb() , obj.Tag);
            db.AddParameter(Core2.ResourceKeys.argu() , obj.Route2);
            db.AddParameter(Core2.ResourceKeys.atgb() , obj.Index);
            db.AddParameter(Core2.ResourceKeys.atnf() , (int)obj.GetInnerType());
            db.AddParameter(Core2.ResourceKeys.atng() , obj.GetSortOrder());
            db.AddParameter(Core2.ResourceKeys.atnh() , obj.GetLevel());
            db.AddParameter(Core2.ResourceKeys.atni() , obj.GetWidth());
            db.AddParameter(Core2.ResourceKeys.atnj() , obj.GetHeight());
            db.AddParameter(Core2.ResourceKeys.atnk() , obj.GetFlags());
            db.AddParameter(Core2.ResourceKeys.atfz() , obj.GetScript());
            db.AddParameter(Core2.ResourceKeys.atnl() , obj.GetTemplate());
            db.AddParameter(Core2.ResourceKeys.atnm() , obj.GetLayout());
            db.AddParameter(Core2.ResourceKeys.atnn() , obj.GetHeader());
            db.AddParameter(Core2.ResourceKeys.atno() , obj.GetFooter());
            db.AddParameter(Core2.ResourceKeys.argv() , obj.GetColor());
            db.AddParameter(Core2.ResourceKeys.argw() , obj.GetStyle());
            db.AddParameter(Core2.ResourceKeys.argx() , obj.GetFormat());
            db.AddParameter(Core2.ResourceKeys.argy() , obj.GetPrefix());
            db.AddParameter(Core2.ResourceKeys.argz() , obj.GetSuffix());
            db.AddParameter(Core2.ResourceKeys.arha() , obj.GetScope());
            db.AddParameter(Core2.ResourceKeys.arhb() , obj.GetFilter());
            db.AddParameter(Core2.ResourceKeys.atnp() , obj.Label);
            db.AddParameter(Core2.ResourceKeys.atnq() , obj.GetSourceKey());
            db.AddParameter(Core2.ResourceKeys.atnr() , obj.GetTargetKey());
            db.AddParameter(Core2.ResourceKeys.atns() , obj.Caption);
            db.AddParameter(Core2.ResourceKeys.asxj() , obj.GetPosition());
            db.AddParameter(Core2.ResourceKeys.asxl() , obj.GetNote());
            db.AddParameter(Core2.ResourceKeys.asxn() , obj.GetMemo());
            db.AddParameter(Core2.ResourceKeys.asqy() , obj.Remark);
            // These five are bound on every insert, even though CurrentCreateModel reads them back
            // only when the apxx column is present.
            db.AddParameter(Core2.ResourceKeys.atnt() , obj.GetWeight());
            db.AddParameter(Core2.ResourceKeys.ardt() , obj.GetAlias());
            db.AddParameter(Core2.ResourceKeys.atnu() , obj.GetPath());
            db.AddParameter(Core2.ResourceKeys.apxx() , obj.GetTitle());
            db.AddParameter(Core2.ResourceKeys.atnv() , obj.GetCaption());
			// Lets SysCommonOperate add its own parameters. It pairs with FillFromRow on read and
			// GetColumnNames in CurrentColumns, so a column added there needs all three to match.
			SysCommonOperate.SaveParameters(db, obj);

        }


	

		/// <summary>
		/// Deletes the record that matches the model's code. BaseDelete returns a provider and SQL
		/// text built around the atlw key, and the code is then bound under atlk.
		/// </summary>
		internal	bool  Delete5(SysOperate  model, ref StringBuilder vmessage)
		{

			StringBuilder sbSql;
			IProvider db = BaseDelete(model, Core2.ResourceKeys.atlw() , out sbSql, ref vmessage);
			// The parameter must be added after BaseDelete, because the provider that receives it
			// is created there.
			db.AddParameter(Core2.ResourceKeys.atlk() , model.GetCode());
			try
			{
				// Returns true only when at least one row was affected. For example, a code with
				// no stored record gives 0 and returns false rather than throwing.
				return db.ExecNonQuery(sbSql.ToString()) > 0;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}





		

		/// <summary>
		/// Looks up rows whose atlk column equals vNO and returns them as a raw DataTable through
		/// the base helper, without building models.
		/// </summary>
		internal	bool  SelectDataTableByKey(string  vNO, out  System.Data.DataTable vResultDataTable, ref StringBuilder vmessage)
		{
			return   base.SelectDataTableByXSNO(Core2.ResourceKeys.atlk(), vNO, out vResultDataTable, ref vmessage);
		}

		/// <summary>
		/// Selects the rows matching vobj's code and converts each one through CreateModel. A query
		/// with no matching rows still returns true, with an empty list.
		/// </summary>
		internal	bool  SelectList2(SysOperate  vobj, out  List< SysOperate> vModelList, ref StringBuilder vmessage)
		{
			 // The list is created before the query so that the out parameter is assigned even if
			 // execution throws.
			 vModelList = new  List< SysOperate >();			
	            StringBuilder sbSql;
				// BaseSelect builds the statement from the select columns, the atlw key and
				// BASE_ORDER_BY, so the order of the returned list follows that ordering.
				IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.atlw() , BASE_ORDER_BY, out sbSql, ref vmessage);
				db.AddParameter(Core2.ResourceKeys.atlk(), vobj.GetCode());
				try
				{
					// Only the first table of the returned DataSet is read.
					DataTable dt = db.ExecDataSet(sbSql.ToString()).Tables[0];
					foreach (DataRow dr in dt.Rows)
					{
						SysOperate obj = CreateModel(dr);
						vModelList.Add(obj);
					}
					return true;
				}
				catch (Exception ex)
				{
					throw ex;
				}
		}







        /// <summary>
        /// 当前数据表字段
        /// </summary>
        protected override string[] CurrentColumns
        {
            // The key order here matches the binding order in CurrentInsertPara. Keep the two in
            // step when adding a column.
            get 
            { 
				List<string> list = new List<string>()
				{
					Core2.ResourceKeys.atlk() ,
					Core2.ResourceKeys.aqyu() ,
					Core2.ResourceKeys.argt() ,
					Core2.ResourceKeys.atnc() ,
					Core2.ResourceKeys.atnd() ,
					Core2.ResourceKeys.atne() ,
					Core2.ResourceKeys.asij() ,
					Core2.ResourceKeys.aqar() ,
					Core2.ResourceKeys.atmp() ,
					Core2.ResourceKeys.atmq() ,
					Core2.ResourceKeys.atmr() ,
					Core2.ResourceKeys.atms() ,
					Core2.ResourceKeys.atmt() ,
					Core2.ResourceKeys.atmu() ,
					Core2.ResourceKeys.atmv() ,
					Core2.ResourceKeys.atmw() ,
					Core2.ResourceKeys.atmx() ,
					Core2.ResourceKeys.atmy() ,
					Core2.ResourceKeys.atmz() ,
					Core2.ResourceKeys.atna() ,
					Core2.ResourceKeys.atnb() ,
					Core2.ResourceKeys.argu() ,
					Core2.ResourceKeys.atgb() ,
					Core2.ResourceKeys.atnf() ,
					Core2.ResourceKeys.atng() ,
					Core2.ResourceKeys.atnh() ,
					Core2.ResourceKeys.atni() ,
					Core2.ResourceKeys.atnj() ,
					Core2.ResourceKeys.atnk() ,
					Core2.ResourceKeys.atfz() ,
					Core2.ResourceKeys.atnl() ,
					Core2.ResourceKeys.atnm() ,
					Core2.ResourceKeys.atnn() ,
					Core2.ResourceKeys.atno() ,
					Core2.ResourceKeys.argv() ,
					Core2.ResourceKeys.argw() ,
					Core2.ResourceKeys.argx() ,
					Core2.ResourceKeys.argy() ,
					Core2.ResourceKeys.argz() ,
					Core2.ResourceKeys.arha() ,
					Core2.ResourceKeys.arhb() ,
					Core2.ResourceKeys.atnp() ,
					Core2.ResourceKeys.atnq() ,
					Core2.ResourceKeys.atnr() ,
					Core2.ResourceKeys.atns() ,
					Core2.ResourceKeys.asxj() ,
					Core2.ResourceKeys.asxl() ,
					Core2.ResourceKeys.asxn() ,
					Core2.ResourceKeys.asqy() ,
					Core2.ResourceKeys.atnt() ,
					Core2.ResourceKeys.ardt() ,
					Core2.ResourceKeys.atnu() ,
					Core2.ResourceKeys.apxx() ,
					Core2.ResourceKeys.atnv() ,
				};

				// Columns from SysCommonOperate are appended after the table's own keys, so they
				// always come last in the array.
				list.AddRange(SysCommonOperate.GetColumnNames());

                // A new array is built on every access. Callers can change it without affecting
                // later reads.
                return list.ToArray(); 
            }
        }
        /// <summary>
        /// 当前数据表名
        /// </summary>
        protected override string TableName
        {
            // The table name comes from Core2.ResourceKeys, like every column key in this class.
            get { return Core2.ResourceKeys.ardv(); }
        }
	}


	
	
	
}
