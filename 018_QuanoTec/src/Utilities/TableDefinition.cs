/*
 * Groups a table name, its key column, and two lists of ColumnDefinition for columns and indexes.
 * Both lists start empty and are fields, so callers add to them directly. KeyColumn stays null
 * until it is assigned.
 */
namespace Utilities
{
    internal class TableDefinition
    {
        private string name;
        private ColumnDefinition keyColumn;

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal ColumnDefinition KeyColumn
        {
            get { return keyColumn; }
            set { keyColumn = value; }
        }

        internal System.Collections.Generic.List<ColumnDefinition> Columns = new System.Collections.Generic.List<ColumnDefinition>();
        internal System.Collections.Generic.List<ColumnDefinition> Indexes = new System.Collections.Generic.List<ColumnDefinition>();

        public TableDefinition()
        {
        }
    }
}
