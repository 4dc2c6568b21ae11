/*
 * Upgrades the page setup during installation. It syncs the column lists of a main and a detail
 * table, runs one statement per registered theme and per free page, and rewrites a JSON connection
 * document stored for the current serial number. It then calls the base class's schema upgrade,
 * and UpgradeSchema fixes that order. Every database call goes to context.Database.
 * context.Global.SerialNo selects the row that the connection step reads and writes back, and
 * context.LogBuilder is only passed to SyncTableColumns.
 */
namespace CodeGen.Pages
{
    using Core2;
    using App.Layouts;
    using App.Export;
    using System.Collections.Generic;
    using QuanoTec.Framework.ADO;
    using QuanoTec.Framework.ETL;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Model;
    using QuanoTec.Util.Com;

    internal class PageSetupInstaller : InstanceRecordUpgrade
    {
        internal override string GetBaseTitle()
        {
            return ResourceKeys.bqel();
        }

        /// <summary>
        /// The table syncs run before the per-key statements and the connection rewrite, and
        /// base.UpgradeSchema comes last.
        /// </summary>
        internal override void UpgradeSchema(InstallContext context)
        {
            this.UpgradeMainTable(context);
            this.UpgradeDetailTable(context);
            this.UpdateThemes(context);
            this.UpdateFreePages(context);
            this.UpdateConnectionSettings(context);
            base.UpgradeSchema(context);
        }

        /// <summary>
        /// Runs one statement for each key of SysInitData.SysSetThemeDic. If the dictionary is
        /// empty, nothing runs.
        /// </summary>
        private void UpdateThemes(InstallContext context)
        {
            using (var enumerator = SysInitData.SysSetThemeDic.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    // Doubling each single quote keeps the key inside a SQL string literal, so a
                    // key a'b is embedded as a''b between the bqfo prefix and the aiyr suffix.
                    this.ExecuteNonQuery(ResourceKeys.bqfo() + current.Replace("'", "''") + ResourceKeys.aiyr(), context.Database);
                }
            }
        }

        /// <summary>
        /// Same pattern as UpdateThemes, over the keys of SysInitData.SysFreePageDic with the bqfp
        /// prefix.
        /// </summary>
        private void UpdateFreePages(InstallContext context)
        {
            using (var enumerator = SysInitData.SysFreePageDic.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    this.ExecuteNonQuery(ResourceKeys.bqfp() + current.Replace("'", "''") + ResourceKeys.aiyr(), context.Database);
                }
            }
        }

        private void UpdateConnectionSettings(InstallContext context)
        {
            // All four values come from the same resource key, ahpr, and are later bound to four
            // different parameters.
            string str = ResourceKeys.ahpr();
            string str2 = ResourceKeys.ahpr();
            string str3 = ResourceKeys.ahpr();
            string str4 = ResourceKeys.ahpr();
            // Reads the stored JSON for this serial number as one scalar and converts it to a
            // string.
            string str5 = DataConvert.ToString(this.ExecuteScalar(ResourceKeys.bqfq() + context.Global.SerialNo + ResourceKeys.aiyr(), context.Database));
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(str5);
            // The connection list sits two levels down: first under bpkn, then the list under
            // aqed.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList hashListValue = hash.GetHashValue(ResourceKeys.bpkn()).GetHashListValue(ResourceKeys.aqed());
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash2 = this.FindDefaultConnection(hashListValue);
            // Six nodes are each rebuilt from the default connection and differ only in the value
            // written under apfo.
            this.SetConnectionNode(hash, hash2, ResourceKeys.bqfr(), ResourceKeys.avht());
            this.SetConnectionNode(hash, hash2, ResourceKeys.bqfs(), ResourceKeys.ayrs());
            this.SetConnectionNode(hash, hash2, ResourceKeys.bqft(), ResourceKeys.blys());
            this.SetConnectionNode(hash, hash2, ResourceKeys.bqfu(), ResourceKeys.azvf());
            this.SetConnectionNode(hash, hash2, ResourceKeys.bqfv(), ResourceKeys.blyv());
            this.SetConnectionNode(hash, hash2, ResourceKeys.bqfw(), ResourceKeys.blyx());
            // If no default connection was found, every SetConnectionNode call returns early. The
            // parsed hash is still serialized and written back.
            str5 = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(hash);
            // The update binds every value as a parameter, including the rebuilt JSON and the
            // serial number, instead of concatenating them into the SQL.
            IProvider provider = ProviderFactory.CreateProvider(context.Database);
            string sql = ResourceKeys.bqfx();
            provider.AddParameter(ResourceKeys.arff(), str);
            provider.AddParameter(ResourceKeys.arfb(), str4);
            provider.AddParameter(ResourceKeys.arev(), str2);
            provider.AddParameter(ResourceKeys.arew(), str3);
            provider.AddParameter(ResourceKeys.arex(), str5);
            provider.AddParameter(ResourceKeys.akhd(), context.Global.SerialNo);
            provider.ExecNonQuery(sql);
        }

        /// <summary>
        /// Does nothing when Parameter is null, so a missing default connection leaves the hash
        /// untouched.
        /// </summary>
        private void SetConnectionNode(com.jalvanix.ixritec.appcom.common.framework.ZmHash hashtable, com.jalvanix.ixritec.appcom.common.framework.ZmHash Parameter, string node, string newValue)
        {
            if (Parameter == null)
            {
                return;
            }
            // A new hash is built for every node, so the six nodes never share one instance.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            hash.Add(ResourceKeys.apfn(), Parameter.GetStringValue(ResourceKeys.apfn()));
            hash.Add(ResourceKeys.apfm(), Parameter.GetStringValue(ResourceKeys.apfm()));
            hash.Add(ResourceKeys.apfp(), Parameter.GetStringValue(ResourceKeys.apfp()));
            hash.Add(ResourceKeys.bqfy(), Parameter.GetStringValue(ResourceKeys.bqfy()));
            hash.Add(ResourceKeys.bqfz(), Parameter.GetStringValue(ResourceKeys.bqfz()));
            hash.Add(ResourceKeys.bqga(), Parameter.GetStringValue(ResourceKeys.bqga()));
            // Parameter's own apfo value is not copied; newValue fills that key instead.
            hash.Add(ResourceKeys.apfo(), newValue);
            // Stores the copy under node in the top-level hash, not inside the connection list.
            hashtable.Set(node, hash);
        }

        /// <summary>
        /// Returns the first entry whose ajwu value equals ayrj. Later matches are ignored, and an
        /// empty list or no match yields null.
        /// </summary>
        private com.jalvanix.ixritec.appcom.common.framework.ZmHash FindDefaultConnection(com.jalvanix.ixritec.appcom.common.framework.ZmHashList argConList)
        {
            foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash hash in argConList)
            {
                if (hash.GetStringValue(ResourceKeys.ajwu()) == ResourceKeys.ayrj())
                {
                    return hash;
                }
            }
            return null;
        }

        /// <summary>
        /// Seven int, five numeric and seven text entries. bjcg and bqgg also appear as int entries
        /// in the main table list.
        /// </summary>
        private void UpgradeDetailTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddIntColumn(list, ResourceKeys.bjcg());
            this.AddIntColumn(list, ResourceKeys.bqgb());
            this.AddIntColumn(list, ResourceKeys.bqgc());
            this.AddIntColumn(list, ResourceKeys.bqgd());
            this.AddIntColumn(list, ResourceKeys.bqge());
            this.AddIntColumn(list, ResourceKeys.bqgf());
            this.AddIntColumn(list, ResourceKeys.bqgg());
            this.AddNumericAssignment(list, ResourceKeys.bjcj(), 50);
            this.AddNumericAssignment(list, ResourceKeys.bqgh(), 50);
            this.AddNumericAssignment(list, ResourceKeys.bqgi(), 50);
            this.AddNumericAssignment(list, ResourceKeys.bqgj(), 0x400);
            this.AddNumericAssignment(list, ResourceKeys.bqgk(), 0x400);
            this.AddTextColumn(list, ResourceKeys.bqgl());
            this.AddTextColumn(list, ResourceKeys.bqgm());
            this.AddTextColumn(list, ResourceKeys.bqgn());
            this.AddTextColumn(list, ResourceKeys.bqgo());
            this.AddTextColumn(list, ResourceKeys.bqgp());
            this.AddTextColumn(list, ResourceKeys.bqgq());
            this.AddTextColumn(list, ResourceKeys.bqgr());
            this.SyncTableColumns(ResourceKeys.bqgs(), list, context.Database, context.LogBuilder);
            this.ExecuteNonQuery(ResourceKeys.bqgt(), context.Database);
        }

        /// <summary>
        /// The first two numeric entries take 0xff (255) and the next two take 50. Then come one
        /// text entry and four int entries.
        /// </summary>
        private void UpgradeMainTable(InstallContext context)
        {
            List<SysSetColumn> list = new List<SysSetColumn>();
            this.AddNumericAssignment(list, ResourceKeys.asni(), 0xff);
            this.AddNumericAssignment(list, ResourceKeys.asmw(), 0xff);
            this.AddNumericAssignment(list, ResourceKeys.bqgu(), 50);
            this.AddNumericAssignment(list, ResourceKeys.bqgv(), 50);
            this.AddTextColumn(list, ResourceKeys.bjdq());
            this.AddIntColumn(list, ResourceKeys.bqgw());
            this.AddIntColumn(list, ResourceKeys.bqgg());
            this.AddIntColumn(list, ResourceKeys.bjcg());
            this.AddIntColumn(list, ResourceKeys.bjbr());
            this.SyncTableColumns(ResourceKeys.ards(), list, context.Database, context.LogBuilder);
            this.ExecuteNonQuery(ResourceKeys.bqgx(), context.Database);
        }
    }
}
