/*
 * Holds the shared state that an OA page import works on: a message buffer, the target database,
 * tables keyed by name, table and view name lists, a string replacement map, and two definition
 * maps reached through methods. All setters are internal, so only code in this assembly fills it.
 * TestImportOaPage reads the table map, the table-definition map and the message buffer while it
 * imports a page.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using App.Export;
using QuanoTec.Toolkit;

namespace QuanoTec.Toolkit.Test
{
    public class TestImportOaContext
    {
        /// <summary>
        /// Backing buffer that TestImportOaPage appends table names and unmatched titles or cells
        /// to.
        /// </summary>
        private StringBuilder m_sbrMsg;
        public StringBuilder sbrMsg
        {
            get { return m_sbrMsg; }

            internal set
            {
                m_sbrMsg = value;
            }
        }

        SysSetDatabase db;
        public SysSetDatabase database
        {
            get { return db; }
            internal set
            {
                db = value;
            }
        }

        Dictionary<string, SysSetTable> m_tableInfoDics;
        public Dictionary<string, SysSetTable> tableDics
        {
            get { return m_tableInfoDics; }
            internal set
            {
                m_tableInfoDics = value;
            }
        }

        List<string> m_tableslist;
        public List<string> allTables
        {
            get { return m_tableslist; }
            internal set
            {
                m_tableslist = value;
            }
        }

        List<string> m_viewNameList;
        public List<string> allViews
        {
            get { return m_viewNameList; }
            internal set
            {
                m_viewNameList = value;
            }
        }



        Dictionary<string, string> m_commonDics;
        public Dictionary<string, string> replaceList
        {
            get
            {
                return m_commonDics;
            }
            internal set
            {
                m_commonDics = value;
            }
        }

        Dictionary<string, FieldDefinition> m_fRows;
        internal Dictionary<string, FieldDefinition> StyleInfoMap()
        {
            return m_fRows;
        }
        /// <summary>
        /// This setter for the field map shares its name with the table-definition setter below, so
        /// the argument type alone picks which overload runs.
        /// </summary>
        internal void StyleInfoMap(Dictionary<string, FieldDefinition> value)
        {
            m_fRows = value;
        }

        /// <summary>
        /// Table definitions, which TestImportOaPage looks up by a table's PhysicalName. They are
        /// set through the StyleInfoMap overload taking TableDefinition values.
        /// </summary>
        Dictionary<string, TableDefinition> m_entrys;
        internal Dictionary<string, TableDefinition> TemplateInfoMap()
        {
            return m_entrys;
        }
        internal void StyleInfoMap(Dictionary<string, TableDefinition> value)
        {
            m_entrys = value;
        }
    }
}
