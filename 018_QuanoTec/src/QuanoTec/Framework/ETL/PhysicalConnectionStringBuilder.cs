/*
 * Parses a semicolon-separated key=value connection string into server, catalog, user and password
 * fields, then rebuilds a connection string for a chosen database type. The constructor first
 * collects every key=value segment into a dictionary, then matches each key against names from
 * Core2.ResourceKeys and copies the value into the matching property. Keys that match none of
 * those names are dropped. ToString passes the stored type and fields to
 * AppEnvironment.BuildConnStr.
 */
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using System.Collections.Generic;

namespace QuanoTec.Framework.ETL
{
    public class PhysicalConnectionStringBuilder
    {
        private DatabaseType dbType;
        private string initialCatalog;
        private string dataSource;
        private string password;
        private string userId;

        /// <summary>
        /// The setter is protected, so outside code can only set the type through the constructor.
        /// </summary>
        public DatabaseType DbType{get=>dbType;protected set=>this.dbType = value;}

        //
        // 摘要:
        //     Gets or sets the name of the default database.
        public string InitialCatalog
        {
            get
            {
                return initialCatalog;
            }
            set
            {
                initialCatalog = value;
            }
        }
        //
        // 摘要:
        //     Gets or sets the name or network address of the database server to connect
        //     to.
        public string DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
            }
        }


        //
        // 摘要:
        //     Gets or sets the password for the account to be used when connecting.
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
        //
        // 摘要:
        //     Gets or sets the user ID to be used when connecting.
        public string UserID
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }


        /// <summary>
        /// A null conStr throws at Split; properties with no matching key stay null.
        /// </summary>
        public PhysicalConnectionStringBuilder(DatabaseType dbType,string conStr)
        {
            this.DbType = dbType;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string str in conStr.Split(';'))
            {
                // Segments without '=' are skipped, such as the empty piece after a trailing ';'.
                if (str.Contains('='))
                {
                    // Splitting into at most two parts keeps later '=' signs in the value, e.g.
                    // "pwd=a=b" gives key "pwd" and value "a=b".
                    string[] kvStrArr = str.Split('=', 2);
                    // Trimming and lowercasing turn " Data Source " into "data source" before
                    // matching.
                    string key= kvStrArr[0].Trim().ToLower();
                    // Add throws on a repeated key, so "server=x;Server=y" fails once both become
                    // "server".
                    dic.Add(key, kvStrArr[1].Trim());
                }
            }

            foreach(string str in dic.Keys)
            {
                string value=dic[str];
                if (str == Core2.ResourceKeys.apoa())
                {
                    this.DataSource=value;
                }
                else if (str == Core2.ResourceKeys.apob()|| str == Core2.ResourceKeys.apoc())
                {
                    this.InitialCatalog=value;
                }
                else if (str == Core2.ResourceKeys.apod())
                {
                    this.UserID = value;
                }
                else if (str == Core2.ResourceKeys.akju())
                {
                    this.Password = value;
                }
            }
        }

        public override  string ToString()
        {
            return AppEnvironment.BuildConnStr(this.DbType,this.DataSource,this.InitialCatalog,this.UserID,this.Password);
        }
    }
}
