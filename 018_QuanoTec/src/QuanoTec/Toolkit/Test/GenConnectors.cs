/*
 * Produces a SQL script from the connector records that ConnectorService returns for the current
 * culture and writes it to a fixed file. Start throws when the service reports failure; otherwise
 * it lists every connector's name and serial number in a header comment block, then emits one
 * insert plus a run of property assignment lines per connector through genConnectorSqlString. The
 * genSqlStringBy and genSqlStringByInt overloads turn values into SQL literals for both parts.
 */
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using Services;
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QuanoTec.Toolkit.Test
{
    public class GenConnectors
    {

        public bool Start(StringBuilder sbrMsg)
        {
            List<SysSetConnector> connectorList = null;
            ConnectorService opt = BasicInstance<ConnectorService>.Instance;

            // AddRecord fills connectorList and gets sbrMsg by ref; a false result aborts with an
            // exception before any file is written.
            if (!opt.AddRecord(AppEnvironment.CultureTag, out connectorList, ref sbrMsg))
            {
                throw new Exception("读取措施数据失败");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(@"//以下为框架生成措施文件" + '\n');
            foreach (SysSetConnector connect in connectorList)
            {
                sb.AppendLine(@"//措施名称：" + connect.Name + @";SNO：" + connect.SerialNo + ";");
            }
            sb.Append("\n");
            foreach (SysSetConnector connect in connectorList)
            {
                this.genConnectorSqlString(connect, sb);
            }
            sb.Append("\n");
            string coSql = sb.ToString();


            // The file is overwritten with UTF-8 text on every run, and true is returned once it
            // is written.
            File.WriteAllText(@"E:\GitRoot\QuanoTecServer\store_procedure\ixvivia_archive\001_quanotec_connector_新增时间.sql", coSql, Encoding.UTF8);
            return true;

        }

        /// <summary>
        /// Builds a connector from tick counts, enabled flag, serial number, name and row number,
        /// blanking the remaining settings, and registers it in coMap keyed by serial number, so a
        /// repeated serial makes Dictionary.Add throw.
        /// </summary>
        private SysSetConnector genSysSetconnector(Dictionary<string, SysSetConnector> coMap, long idt, long edt, bool acv, string sno, string name, int rno)
        {
            SysSetConnector co = new SysSetConnector();
            co.CreatedTime = new DateTime(idt);
            co.EditTime = new DateTime(edt);
            co.IsEnabled = acv;
            co.SerialNo = sno;
            co.Name = name;
            co.RowNo = rno;
            co.SetIsSecure(true);
            co.ExtraJson = string.Empty;
            co.Flags = 0;
            co.Server = string.Empty;
            co.Database = string.Empty;
            co.ConnectorCategory = ConnectorCatagoryType.None;
            co.Password = string.Empty;
            co.Code = string.Empty;
            co.Sequence = 0;

            co.SetTimeout(0);
            co.SetConnectionString(string.Empty);
            co.SetProviderName(string.Empty);
            co.SetAccount(string.Empty);
            co.SetVersion(string.Empty);

            coMap.Add(sno, co);
            return co;

        }
        private void genConnectorSqlString(SysSetConnector connect, StringBuilder sb)
        {
            string key = connect.Name;

            List<string> fieldsList = new List<string>();
            // Times are written as raw tick counts without quotes, and .Value throws if either
            // nullable time is empty. The eight values have to stay in the order of the column
            // list in the insert.
            fieldsList.Add(connect.CreatedTime.Value.Ticks.ToString());
            fieldsList.Add(connect.EditTime.Value.Ticks.ToString());
            fieldsList.Add(genSqlStringBy(connect.IsEnabled));
            fieldsList.Add(genSqlStringBy(connect.SerialNo));
            fieldsList.Add(genSqlStringBy(connect.Name));
            fieldsList.Add(connect.RowNo.ToString());
            fieldsList.Add(genSqlStringBy(connect.ExtraJson));
            fieldsList.Add(genSqlStringByInt(connect.Flags));
            //insert
            sb.AppendLine("");
            // Each connector block starts with an SQL comment holding its name and alias.
            sb.AppendLine("--" + key + " " + connect.Alias);
            sb.AppendLine("insert into t_SysSetConnector/*" + key + "*/(IDT,EDT,Acv,SNO,Name,RNO,Ec,Mf) values(" + string.Join(",", fieldsList) + ")");



            // The other properties follow as 'Name.Column = literal,' lines, prefixed with the
            // connector name.
            genSqlStringAppend(sb, key, "Alias", connect.Alias);
            genSqlStringAppend(sb, key, "Remark", connect.Remark);
            genSqlStringAppend(sb, key, "TgtDataInst", connect.Address);
            genSqlStringAppend(sb, key, "XmlExpress", connect.GetExtraInfo());
            genSqlStringAppend(sb, key, "StrExpress", connect.GetRetryCount());
            genSqlStringAppend(sb, key, "ScriptType", connect.ScriptType.ToString());
            genSqlStringAppend(sb, key, "ScriptFlow", connect.UserName);
            genSqlStringAppend(sb, key, "DisplayName", connect.Host);
            genSqlStringAppend(sb, key, "TableName", connect.Extension);
            genSqlStringAppend(sb, key, "funcBaseChange", connect.Title);

            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("");
        }
        private void genSqlStringAppend(StringBuilder sb, string key, string paraName, string value, string dot)
        {
            sb.AppendLine(key + "." + paraName + " = " + dot + "." + value + ",");
        }
        private void genSqlStringAppend(StringBuilder sb, string key, string paraName, int value)
        {
            sb.AppendLine(key + "." + paraName + " = " + genSqlStringByInt(value) + ",");
        }
        private void genSqlStringAppend(StringBuilder sb, string key, string paraName, string value)
        {
            sb.AppendLine(key + "." + paraName + " = " + genSqlStringBy(value) + ",");
        }
        private void genSqlStringAppend(StringBuilder sb, string key, string paraName, bool value)
        {
            sb.AppendLine(key + "." + paraName + " = " + genSqlStringBy(value) + ",");
        }
        private string genSqlStringByInt(int value)
        {
            return value.ToString();
        }
        private string genSqlStringBy(bool value)
        {
            // Booleans become the literals 1 and 0.
            return value ? "1" : "0";
        }
        /// <summary>
        /// Null becomes NULL; otherwise single quotes are doubled. Values containing a double quote
        /// or a newline get the N prefix, so O'Neil becomes 'O''Neil' and a two-line text becomes
        /// N'...'.
        /// </summary>
        private string genSqlStringBy(string value)
        {
            if (value == null)
            {
                return "NULL";
            }
            if (value.Contains('"'))
            {
                return @"N'" + value.Replace("'", @"''") + @"'";
            }
            if (value.Contains('\n'))
            {
                return @"N'" + value.Replace("'", @"''") + @"'";
            }

            return "'" + value.Replace("'", @"''") + "'";
        }
        private string genSqlStringBy(DateTime value)
        {
            // Unlike the tick values in the insert, this overload puts the tick count in quotes.
            return ("'" + value.Ticks.ToString() + "'");
        }

    }
}
