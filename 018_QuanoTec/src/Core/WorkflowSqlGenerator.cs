/*
 * Builds a workflow SQL script for one setting and returns it through ref parameters.
 * GenerateWorkflowScript fills a TableDefinition from the setting and the global primary-key type.
 * It then has SysSettingController set the workflow init type and the generation-data columns, and
 * only then calls BuildScript. BuildScript writes the script line by line into a StringBuilder.
 * Each line joins resource-key fragments with table, view, column and type names taken from the
 * definition. Whether the key type is Guid switches several fragments. Two helpers supply prefixed
 * references, or the ahpr fallback when their condition fails.
 */
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.AppTools;
using QuanoTec.WebApp.Service;
using Core2;
using Utilities;
using CodeGeneration;

namespace Core
{
    internal class WorkflowSqlGenerator
    {
        /// <summary>
        /// Returns true even when nothing is generated. In that case script and extra keep whatever
        /// the caller passed in.
        /// </summary>
        internal static bool GenerateWorkflowScript(string projectPath, SysSetting setting, SysGlobal global, ref string script, ref string extra, StringBuilder log)
        {
            // A null setting, a null global or an inactive setting counts as nothing to do, not as
            // a failure.
            if (setting == null || global == null || !setting.GetActive())
            {
                return true;
            }
            TableDefinition definition=new TableDefinition
            {
            };
            // The global primary-key type is passed in here, and BuildScript later reads the key
            // type back from the definition.
            SoftInitTool.FillSettingFields(definition, setting, global.PrimaryKeytype);
            // A failure at either configuration step returns false before BuildScript, so script
            // and extra are left unassigned.
            if (!SysSettingController.ConfigureInitType(projectPath, definition, setting, SingleConfigInitType.WorkFlow, log))
            {
                return false;
            }
            if (!SysSettingController.ConfigureGenDataColumns(projectPath, definition, setting, log))
            {
                return false;
            }
            BuildScript(definition, ref script, ref extra, log);
            return true;
        }
        /// <summary>
        /// Every table and column the definition refers to is dereferenced without a null check.
        /// They must all be filled in before the call, or a NullReferenceException is thrown
        /// partway through building the script.
        /// </summary>
        internal static void BuildScript(TableDefinition definition, ref string script, ref string extra, StringBuilder log)
        {
            string joinName=definition.JoinTable.Name;
            // Each variable name is the table name with the akkc suffix. For example, a view table
            // named V gives V followed by that fragment, and the same pattern holds for the join
            // and extension tables.
            string joinVar=definition.JoinTable.Name + ResourceKeys.akkc();
            string viewName=definition.ViewTable.Name;
            string viewVar=definition.ViewTable.Name + ResourceKeys.akkc();
            string extensionName=definition.ExtensionTable.Name;
            string extensionVar=definition.ExtensionTable.Name + ResourceKeys.akkc();
            // The key text is the same fragment everywhere it appears below.
            string keyText=ResourceKeys.ayew();
            SysSetTable table=definition.Table;
            SysPickList pickList=definition.LookupList;
            // Both columns are looked up by SNO in the main table's column list, using the pick
            // list's Caption and TargetTable values. Later lines read their names directly, so
            // both lookups must find a column.
            SysSetColumn captionColumn=SysSetColumn.FindColumnBySNO(table.ColumnList, pickList.Caption);
            SysSetColumn targetColumn=SysSetColumn.FindColumnBySNO(table.ColumnList, pickList.TargetTable);
            string amountName=definition.AmountColumn.Name;
            string serialName=definition.SerialColumn.Name;
            string dateName=definition.DateColumn.Name;
            string flagName=definition.FlagColumn.Name;
            string ownerName=definition.OwnerColumn.Name;
            StringBuilder sql=new StringBuilder();
            sql.AppendLine(ResourceKeys.ayex());
            // These lines emit the extension, view and join variables, in that order. The three
            // lines after them pair each variable with itself again.
            sql.AppendLine(ResourceKeys.ayey() + extensionVar + ResourceKeys.ayez());
            sql.AppendLine(ResourceKeys.ayfa() + viewVar + ResourceKeys.ayfb());
            sql.AppendLine(ResourceKeys.ayfc() + joinVar + ResourceKeys.ayfd());
            sql.AppendLine(ResourceKeys.ayfe() + joinVar + ResourceKeys.ayff() + joinVar + ResourceKeys.ayfg());
            sql.AppendLine(ResourceKeys.ayfh() + viewVar + ResourceKeys.ayfi() + viewVar + ResourceKeys.ayfj());
            sql.AppendLine(ResourceKeys.ayfk() + extensionVar + ResourceKeys.ayfl() + extensionVar + ResourceKeys.ayfm());
            // This line appears only when the definition has a name, and it uses that name with a
            // lower-cased first letter, so Order becomes order.
            if (!string.IsNullOrEmpty(definition.Name))
            {
                sql.AppendLine(ResourceKeys.ayfn() + definition.GetIdType + ResourceKeys.axlp() + CaseConverter.LowerFirstLetter(definition.Name) + ResourceKeys.axlq() + definition.GetSeqType + ResourceKeys.axlr());
            }
            sql.AppendLine(ResourceKeys.ayfo() + CaseConverter.LowerFirstLetter(table.Name) + ResourceKeys.axlt());
            sql.AppendLine(ResourceKeys.ayfp() + table.PhysicalTableName + ResourceKeys.axly());
            // The caption column appears by physical name, then its SQL dot form twice.
            sql.AppendLine(ResourceKeys.axlz() + captionColumn.PhysicalColumnName + ResourceKeys.ahyg() + captionColumn.GetSqlDot() + ResourceKeys.axma() + captionColumn.GetSqlDot() + ResourceKeys.apjl());
            sql.AppendLine(ResourceKeys.axmb());
            sql.AppendLine(ResourceKeys.ayfq() + definition.GetIdType + ResourceKeys.axmd() + CaseConverter.LowerFirstLetter(captionColumn.Name) + ResourceKeys.axme() + definition.GetSeqType + ResourceKeys.axmf());
            sql.AppendLine(ResourceKeys.ayfr() + CaseConverter.LowerFirstLetter(targetColumn.Name) + ResourceKeys.axmh());
            // These locals are read only by the lines below, and the same column objects appear in
            // several fragments.
            SysSetTable childTable=definition.ChildTable;
            SysSetColumn nameColumn=definition.NameColumn;
            SysSetColumn sortColumn=definition.SortColumn;
            SysSetColumn statusColumn=definition.StatusColumn;
            SysSetTable referenceTable=definition.ReferenceTable;
            SysSetColumn createdColumn=definition.CreatedColumn;
            SysSetColumn updatedColumn=definition.UpdatedColumn;
            // The reference table is written with the created column. That column's SQL dot form
            // appears twice, as it does for the caption column above.
            sql.AppendLine(ResourceKeys.ayfs() + referenceTable.PhysicalTableName + ResourceKeys.axmm() + createdColumn.PhysicalColumnName + ResourceKeys.ahyg() + createdColumn.GetSqlDot() + ResourceKeys.axmn() + createdColumn.GetSqlDot() + ResourceKeys.ayft());
            sql.AppendLine(ResourceKeys.ayfu() + definition.GetIdType + ResourceKeys.axms());
            // Guid keys get one fixed fragment here, and every other key type gets a different
            // one.
            if (definition.KeyType == PrimaryKeyType.Guid)
            {
                sql.AppendLine(ResourceKeys.axmt());
            }
            else
            {
                sql.AppendLine(ResourceKeys.axmu());
            }
            sql.AppendLine(ResourceKeys.axmv());
            // This line combines the child table, its status column and its name column in that
            // order.
            sql.AppendLine(ResourceKeys.ayfv() + childTable.PhysicalTableName + ResourceKeys.axmm() + statusColumn.PhysicalColumnName + ResourceKeys.axmy() + nameColumn.PhysicalColumnName + ResourceKeys.ahyg() + nameColumn.GetSqlDot() + ResourceKeys.axmn() + nameColumn.GetSqlDot() + ResourceKeys.ayfw());
            sql.AppendLine(ResourceKeys.ayfx() + sortColumn.CamelCaseName + ResourceKeys.ayfy());
            // This single line reads many values: extension and view names, the child table, the
            // id type and sequence type, the serial and flag names, the key text, the sort
            // column's physical and dot forms, and the camel-case names of the name and updated
            // columns. The extension name appears four times.
            sql.AppendLine(ResourceKeys.ayfz() + extensionName + ResourceKeys.ayga() + viewName + ResourceKeys.aygb() + childTable.PhysicalTableName + ResourceKeys.aygc() + definition.GetIdType + ResourceKeys.aygd() + serialName + ResourceKeys.ayge() + flagName + ResourceKeys.aygf() + definition.GetIdType + ResourceKeys.aygg() + extensionName + ResourceKeys.aygh() + keyText + ResourceKeys.aygi() + flagName + ResourceKeys.aygj() + sortColumn.PhysicalColumnName + ResourceKeys.ahyg() + sortColumn.GetSqlDot() + ResourceKeys.aygk() + sortColumn.GetSqlDot() + ResourceKeys.aygl() + definition.GetIdType + ResourceKeys.aygm() + definition.GetSeqType + ResourceKeys.axwn() + nameColumn.CamelCaseName + ResourceKeys.aygn() + definition.GetSeqType + ResourceKeys.axwn() + updatedColumn.CamelCaseName + ResourceKeys.aygo() + definition.GetSeqType + ResourceKeys.axwn() + updatedColumn.CamelCaseName + ResourceKeys.aygp() + extensionName + ResourceKeys.aygq() + keyText + ResourceKeys.aygr() + extensionName + ResourceKeys.aygs());
            // This line adds the label column, the detail table and the key column's camel-case
            // name. It also adds the child table and the sort column's camel-case name.
            sql.AppendLine(ResourceKeys.aygt() + definition.LabelColumn.PhysicalColumnName + ResourceKeys.ahyg() + definition.LabelColumn.GetSqlDot() + ResourceKeys.axng() + definition.LabelColumn.GetSqlDot() + ResourceKeys.axnh() + definition.DetailTable.PhysicalTableName + ResourceKeys.axni() + definition.KeyColumn.CamelCaseName + ResourceKeys.aygu() + nameColumn.PhysicalColumnName + ResourceKeys.ahyg() + createdColumn.GetSqlDot() + ResourceKeys.axng() + createdColumn.GetSqlDot() + ResourceKeys.axnh() + childTable.PhysicalTableName + ResourceKeys.axnm() + sortColumn.CamelCaseName + ResourceKeys.aygv());
            // The same aizp fragment is emitted here and again below as a fixed line between
            // blocks.
            sql.AppendLine(ResourceKeys.aizp());
            sql.AppendLine(ResourceKeys.aygw() + extensionName + ResourceKeys.ayga() + viewName + ResourceKeys.aygx() + serialName + ResourceKeys.aygy());
            sql.AppendLine(ResourceKeys.aygz() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayhb());
            sql.AppendLine(ResourceKeys.ayhc());
            sql.AppendLine(ResourceKeys.ayhd() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayhe() + extensionName + ResourceKeys.ayhf() + serialName + ResourceKeys.ayhg() + extensionName + ResourceKeys.ayhh());
            // Guid keys use the fixed ayhi expression. Every other key type wraps the sequence
            // type, for example ayhj, then the sequence type, then ayhk.
            string idExpression=ResourceKeys.ayhi();
            if (definition.KeyType != PrimaryKeyType.Guid)
            {
                idExpression = ResourceKeys.ayhj() + definition.GetSeqType + ResourceKeys.ayhk();
            }
            sql.AppendLine(ResourceKeys.ayhl() + idExpression + ResourceKeys.ayhm());
            // AmountColumn.Name and DateColumn.Name are read from the definition again here. They
            // hold the same values as amountName and dateName.
            sql.AppendLine(ResourceKeys.ayhn() + flagName + ResourceKeys.ayho() + definition.AmountColumn.Name + ResourceKeys.ayhp() + definition.DateColumn.Name + ResourceKeys.ayhq());
            sql.AppendLine(ResourceKeys.aizp());
            sql.AppendLine(ResourceKeys.ayhr() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayhs() + extensionName + ResourceKeys.ayht());
            sql.AppendLine(ResourceKeys.ayhu() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayhv() + extensionName + ResourceKeys.ayhw() + keyText + ResourceKeys.ayhx());
            sql.AppendLine(ResourceKeys.ayhy() + extensionName + ResourceKeys.ayhz() + extensionName + ResourceKeys.ayia());
            // For Guid keys the date reference comes from BuildFieldReference with the ayib
            // prefix. For other keys a fixed fragment wraps the date column name instead.
            if (definition.KeyType == PrimaryKeyType.Guid)
            {
                sql.AppendLine(BuildFieldReference(definition, ResourceKeys.ayib(), dateName) + ResourceKeys.ayic());
            }
            else
            {
                sql.AppendLine(ResourceKeys.ayid() + definition.DateColumn.Name + ResourceKeys.ayie());
            }
            sql.AppendLine(ResourceKeys.ayif());
            // The key type picks the closing fragment inline: aizw for Guid, aizx otherwise.
            // BuildFieldReference here returns the ahpr fallback unless the setting's key type is
            // Guid.
            sql.AppendLine(ResourceKeys.ayig() + extensionName + ResourceKeys.ayih() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayii() + definition.GetIdType + ResourceKeys.ayij() + BuildFieldReference(definition, ResourceKeys.ayib(), dateName) + ResourceKeys.ayik() + flagName + ResourceKeys.ayil() + ownerName + ResourceKeys.ayim() + amountName + ResourceKeys.ayin() + dateName + ResourceKeys.ayio() + (definition.KeyType == PrimaryKeyType.Guid ? ResourceKeys.aizw() : ResourceKeys.aizx()) + ResourceKeys.ayip());
            sql.AppendLine(ResourceKeys.ayiq() + viewName + ResourceKeys.ayir() + extensionName + ResourceKeys.ayis() + extensionName + ResourceKeys.ayit() + extensionName + ResourceKeys.ayiu() + serialName + ResourceKeys.ayiv() + amountName + ResourceKeys.ayiw() + serialName + ResourceKeys.ayix() + amountName + ResourceKeys.ayiy() + dateName + ResourceKeys.ayiz());
            sql.AppendLine(ResourceKeys.ayja() + extensionName + ResourceKeys.ayjb() + viewName + ResourceKeys.ayjc() + viewVar + ResourceKeys.ayjd());
            // The key text is lower-cased on its first letter here, and the date column appears in
            // camel case.
            sql.AppendLine(ResourceKeys.ayje() + extensionName + ResourceKeys.ayjf() + CaseConverter.LowerFirstLetter(keyText) + ResourceKeys.ayjg() + definition.DateColumn.CamelCaseName + ResourceKeys.ayjh() + definition.GetIdType + ResourceKeys.ayji() + ownerName + ResourceKeys.ayjj() + viewName + ResourceKeys.ayjk());
            sql.AppendLine(ResourceKeys.ayjl() + extensionName + ResourceKeys.ayjm() + viewName + ResourceKeys.ayjn() + amountName + ResourceKeys.ayjo() + serialName + ResourceKeys.ayho() + amountName + ResourceKeys.ayjp() + dateName + ResourceKeys.ayjq());
            sql.AppendLine(ResourceKeys.ayjr() + extensionName + ResourceKeys.ayjs() + viewName + ResourceKeys.ayjt() + serialName + ResourceKeys.ayju() + extensionName + ResourceKeys.ayjv() + keyText + ResourceKeys.ayjw() + extensionName + ResourceKeys.ayjx() + extensionName + ResourceKeys.ayjy() + flagName + ResourceKeys.ayho() + definition.AmountColumn.Name + ResourceKeys.ayjz() + definition.DateColumn.Name + ResourceKeys.ayka());
            sql.AppendLine(ResourceKeys.aykb() + extensionName + ResourceKeys.aykc() + viewName + ResourceKeys.aykd() + extensionName + ResourceKeys.ayke() + extensionName + ResourceKeys.aykf());
            sql.AppendLine(ResourceKeys.aykg() + extensionName + ResourceKeys.aykh() + viewName + ResourceKeys.ayki() + viewName + ResourceKeys.aykj() + extensionName + ResourceKeys.aykk());
            // This is the longest extension block. The extension name appears nine times, and the
            // key text three times in a row followed by a fourth use.
            sql.AppendLine(ResourceKeys.aykl() + extensionName + ResourceKeys.ayjm() + viewName + ResourceKeys.aykm() + extensionName + ResourceKeys.aykn() + extensionName + ResourceKeys.ayko() + extensionName + ResourceKeys.aykp() + extensionName + ResourceKeys.aykq() + keyText + ResourceKeys.aykr() + keyText + ResourceKeys.ayks() + keyText + ResourceKeys.aykt() + extensionName + ResourceKeys.ayku() + keyText + ResourceKeys.aykv() + extensionName + ResourceKeys.aykw() + extensionName + ResourceKeys.aykx() + extensionName + ResourceKeys.ayky() + extensionName + ResourceKeys.ayjx() + extensionName + ResourceKeys.aykz() + flagName + ResourceKeys.ayho() + definition.AmountColumn.Name + ResourceKeys.ayjz() + definition.DateColumn.Name + ResourceKeys.ayla());
            // BuildFieldReference and BuildOptionalReference both use the aylk prefix here. The
            // first depends on a Guid key, and the second depends on the definition having a name.
            sql.AppendLine(ResourceKeys.aylb() + viewName + ResourceKeys.aylc() + extensionName + ResourceKeys.ayld() + extensionVar + ResourceKeys.ayle() + extensionName + ResourceKeys.aylf() + extensionName + ResourceKeys.aylg() + viewVar + ResourceKeys.aylh() + ownerName + ResourceKeys.ayli() + viewName + ResourceKeys.aylj() + viewName + ResourceKeys.ayhh() + BuildFieldReference(definition, ResourceKeys.aylk(), amountName) + ResourceKeys.ayll() + serialName + ResourceKeys.aylm() + keyText + ResourceKeys.ayln() + extensionName + ResourceKeys.aylo() + BuildOptionalReference(definition, ResourceKeys.aylk()) + ResourceKeys.aylp() + extensionName + ResourceKeys.aylq() + extensionName + ResourceKeys.aylr() + amountName + ResourceKeys.ayls() + dateName + ResourceKeys.aylt());
            sql.AppendLine(ResourceKeys.aylu() + extensionName + ResourceKeys.aylv());
            sql.AppendLine(ResourceKeys.aylw() + extensionName + ResourceKeys.aylx() + definition.GetIdType + ResourceKeys.ayji() + ownerName + ResourceKeys.ayly() + viewName + ResourceKeys.aylz() + keyText + ResourceKeys.ayma() + definition.DateColumn.Name + ResourceKeys.aymb());
            sql.AppendLine(ResourceKeys.aymc() + definition.GetIdType + ResourceKeys.aymd() + definition.GetIdType + ResourceKeys.ayme() + definition.GetIdType + ResourceKeys.aymf() + joinName + ResourceKeys.axot() + joinName + ResourceKeys.axou() + BuildFieldReference(definition, ResourceKeys.alfm(), definition.ForeignKeyColumn.Name) + ResourceKeys.axov() + definition.TitleColumn.Name + ResourceKeys.aymg() + BuildOptionalReference(definition, ResourceKeys.alfm()) + ResourceKeys.axox() + joinVar + ResourceKeys.aymh());
            sql.AppendLine(ResourceKeys.aymi() + extensionName + ResourceKeys.ayjb() + viewName + ResourceKeys.aymj());
            sql.AppendLine(ResourceKeys.aymk() + extensionName + ResourceKeys.ayml() + viewName + ResourceKeys.aymm());
            sql.AppendLine(ResourceKeys.aymn() + extensionName + ResourceKeys.aymo() + viewName + ResourceKeys.aymp() + extensionName + ResourceKeys.aymq());
            sql.AppendLine(ResourceKeys.aymr() + extensionName + ResourceKeys.ayms() + extensionName + ResourceKeys.aymt() + viewName + ResourceKeys.aymu());
            sql.AppendLine(ResourceKeys.aymv() + extensionName + ResourceKeys.ayms() + extensionName + ResourceKeys.aymt() + viewName + ResourceKeys.aymw());
            sql.AppendLine(ResourceKeys.aymx() + extensionName + ResourceKeys.ayms() + extensionName + ResourceKeys.aymt() + viewName + ResourceKeys.aymm());
            sql.AppendLine(ResourceKeys.aymy() + extensionName + ResourceKeys.aymz() + extensionVar + ResourceKeys.ayna() + extensionName + ResourceKeys.aynb());
            sql.AppendLine(ResourceKeys.aync() + viewName + ResourceKeys.aynd() + definition.GetIdType + ResourceKeys.ayne() + viewVar + ResourceKeys.aynf() + viewName + ResourceKeys.ayng());
            sql.AppendLine(ResourceKeys.aynh() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayni() + extensionVar + ResourceKeys.ayle() + extensionName + ResourceKeys.aynj() + keyText + ResourceKeys.aynk());
            // The key type picks between ahxn for Guid and ahvp otherwise, placed after the owner
            // column name.
            sql.AppendLine(ResourceKeys.aynl() + definition.GetIdType + ResourceKeys.aynm() + definition.OwnerColumn.Name + ResourceKeys.aynn() + (definition.KeyType == PrimaryKeyType.Guid ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.ayno() + extensionVar + ResourceKeys.aynp());
            sql.AppendLine(ResourceKeys.aynq() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.aynr() + extensionVar + ResourceKeys.ayns());
            sql.AppendLine(ResourceKeys.aynt() + extensionName + ResourceKeys.aynu() + extensionName + ResourceKeys.aynv() + extensionName + ResourceKeys.aynw() + extensionName + ResourceKeys.aynx());
            sql.AppendLine(ResourceKeys.ayny() + extensionName + ResourceKeys.aynz() + extensionName + ResourceKeys.ayoa() + extensionName + ResourceKeys.ayob() + extensionName + ResourceKeys.ayoc());
            sql.AppendLine(ResourceKeys.ayod() + extensionName + ResourceKeys.ayoe() + extensionName + ResourceKeys.ayof() + definition.GetIdType + ResourceKeys.ayog() + extensionName + ResourceKeys.ayoh() + dateName + ResourceKeys.ayoi());
            sql.AppendLine(ResourceKeys.ayoj() + extensionName + ResourceKeys.ayok() + extensionName + ResourceKeys.ayol() + extensionName + ResourceKeys.ayom() + extensionName + ResourceKeys.ayon() + extensionName + ResourceKeys.ayoo());
            sql.AppendLine(ResourceKeys.ayop() + extensionName + ResourceKeys.ayoq() + extensionName + ResourceKeys.ayor() + extensionName + ResourceKeys.ayom() + extensionName + ResourceKeys.ayos() + extensionName + ResourceKeys.ayot());
            sql.AppendLine(ResourceKeys.ayou() + extensionName + ResourceKeys.ayov() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.ayow() + extensionName + ResourceKeys.ayom() + extensionName + ResourceKeys.ayox() + extensionName + ResourceKeys.ayoy() + keyText + ResourceKeys.ayoz() + dateName + ResourceKeys.aypa() + dateName + ResourceKeys.aypb());
            // These three lines are fixed fragments with no names inserted.
            sql.AppendLine(ResourceKeys.aypc());
            sql.AppendLine(ResourceKeys.aypd());
            sql.AppendLine(ResourceKeys.aype());
            sql.AppendLine(ResourceKeys.aypf() + viewName + ResourceKeys.ayha() + extensionName + ResourceKeys.aypg() + extensionName + ResourceKeys.aynj() + keyText + ResourceKeys.ayph() + extensionVar + ResourceKeys.aypi() + extensionName + ResourceKeys.aypj() + dateName + ResourceKeys.aypa() + dateName + ResourceKeys.aypk());
            // The whole built text replaces script, and extra is always set to the ahpr fragment.
            script = sql.ToString();
            extra = ResourceKeys.ahpr();
        }
        /// <summary>
        /// The key type is read from definition.Setting, not from definition.KeyType, which
        /// BuildScript checks elsewhere.
        /// </summary>
        internal static string BuildFieldReference(TableDefinition definition, string prefix, string field)
        {
            if (definition.Setting.KeyType == PrimaryKeyType.Guid)
            {
                // For example, prefix P and field Date give P, then aige, then Date, then aypl.
                return prefix + ResourceKeys.aige() + field + ResourceKeys.aypl();
            }
            // For every key type other than Guid, the ahpr fragment is returned in place of a
            // reference.
            return ResourceKeys.ahpr();
        }
        internal static string BuildOptionalReference(TableDefinition definition, string prefix)
        {
            // With a non-empty name, the result is the prefix, then aige, the definition name and
            // aypm. A null or empty name gives ahpr.
            if (!string.IsNullOrEmpty(definition.Name))
            {
                return prefix + ResourceKeys.aige() + definition.Name + ResourceKeys.aypm();
            }
            return ResourceKeys.ahpr();
        }
    }
}
