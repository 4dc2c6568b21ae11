/*
 * Describes one table in a query: its name, its alias, and the column expressions to select. The
 * expressions are kept in ColumnExpressions, keyed by the name each column is exposed as,
 * alongside a separate GroupColumns map. The Add methods build expressions from the alias, aige()
 * and the column name, so TableAlias must be set, as the two-argument constructor does, before
 * columns are added. PushQueyColumns and PushGroupColumns then append the expressions to a
 * caller's column list.
 */
using System;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	/// <summary>
	/// 查询的表对象
	/// 查询的时候使用到的表对象
	/// </summary>
	public class ZmQueryTable
	{
        #region 对象属性
			
		private String _Name;

        internal string TableName
        {
            get { return _Name; }
            set { _Name = value; }
        }
			
		private String _Asname;

        internal string TableAlias
        {
            get { return _Asname; }
            set { _Asname = value; }
        }

		internal ZmStr2StrHash ColumnExpressions = new ZmStr2StrHash();
		public ZmStr2StrHash GroupColumns = new ZmStr2StrHash();

		internal ZmQueryTable()
		{
		}

		internal ZmQueryTable(String Name,String AsName)
		{
			this.TableName = Name;
			this.TableAlias = AsName;
		}
		#endregion

        #region 对象属性
			
		private String _EndColumns;

        internal string ExtraValue
        {
            get { return _EndColumns; }
            set { _EndColumns = value; }
        }
        #endregion


        public void PushGroupColumns(ZmStringList querycolumns)
        {
            foreach (String key in GroupColumns.Keys)
            {
                String ColumnString = GroupColumns[key];
                querycolumns.Add(ColumnString);
            }
        }

		public void PushQueyColumns (ZmStringList querycolumns)
		{
			foreach(String key in ColumnExpressions.Keys)
			{
				String ColumnString = ColumnExpressions[key];
				// A key equal to ajsi() is emitted bare; every other expression gets aknl() plus
				// its key. For example, AddColumn("code") on alias t yields t + aige() + code +
				// aknl() + code.
				if(key==Core2.ResourceKeys.ajsi())
				{
					querycolumns.Add(ColumnString);
				}
				else
				{
					querycolumns.Add(ColumnString+Core2.ResourceKeys.aknl()+key);
				}
			}
		}
			
		internal void AddColumn(String userColumn)
		{
			ColumnExpressions.Add(userColumn,this.TableAlias+Core2.ResourceKeys.aige()+userColumn);
		}
			
        internal void AddFunctionColumn(String userColumn)
        {
			// The expression is wrapped between aknm() and aixb().
			ColumnExpressions.Add(userColumn,Core2.ResourceKeys.aknm()+this.TableAlias+Core2.ResourceKeys.aige()+userColumn+Core2.ResourceKeys.aixb());
        }

        internal void AddGroupedColumn(String userColumn)
        {
            // Grouped columns go into both maps with the same expression, so they are selected and
            // also returned by PushGroupColumns.
            ColumnExpressions.Add(userColumn, this.TableAlias + Core2.ResourceKeys.aige() + userColumn);
            GroupColumns.Add(userColumn, this.TableAlias + Core2.ResourceKeys.aige() + userColumn);
        }

		internal void AddAliasedColumn(String userColumn,String asUserColumn)
		{
			// Keyed by asUserColumn, so the column is emitted under that name while the expression
			// uses userColumn.
			ColumnExpressions.Add(asUserColumn, this.TableAlias+Core2.ResourceKeys.aige()+userColumn);
		}
	}
}
