/*
 * Holds one column's settings for a generated query and turns them into SQL fragments. ReadFields
 * and WriteFields move the properties and the nested ColumnType through IGetData/ISetData under
 * fixed keys. BuildSql runs once per field against lists and dictionaries shared by all fields of
 * a query. It adds one select expression and may add group-by, order-by and join entries and a
 * table alias, which RelationConfig.AppendClause later reads. ControlType picks how the column is
 * wrapped, and dbType decides whether functions come from the BaseProvider or are written as
 * schema-qualified calls. WriteColumn instead emits a DAO query call through a LanguageWriter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using Utilities;
using App.Export;
using Core2;

namespace Nodes
{
    /// <summary>
    /// 表字段配置
    /// </summary>
    internal class FieldConfig : ModelBase2
    {
        /// <summary>
        /// Column type details read by WriteColumn, and by the pick-list branch of BuildSql through
        /// IsStringLike. ReadFields replaces this instance with a fresh one before reading into it.
        /// </summary>
        public ColumnType extra = new ColumnType();

        public FieldConfig()
        {
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Alias;
        public string Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }

        private string _ControlType;
        public string ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }

        private string _Role;
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }

        private string _Caption;
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        private string _Source;
        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        private string _Prefix;
        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        private int _Index;
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private bool _IsRequired;
        public bool IsRequired
        {
            get { return _IsRequired; }
            set { _IsRequired = value; }
        }

        private string _Query;
        public string Query
        {
            get { return _Query; }
            set { _Query = value; }
        }

        private string _Wrapper;
        public string Wrapper
        {
            get { return _Wrapper; }
            set { _Wrapper = value; }
        }

        private string _Separator;
        public string Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }

        private string _Lead;
        public string Lead
        {
            get { return _Lead; }
            set { _Lead = value; }
        }

        private string _Tail;
        public string Tail
        {
            get { return _Tail; }
            set { _Tail = value; }
        }

        /// <summary>
        /// Every output collection is shared with the other fields of the same query, so field
        /// order decides which alias a lookup table keeps. The ControlType branches are tested in
        /// order and the first match sets expression. An unmatched ControlType leaves the plain
        /// qualified column. defaultCaption becomes the alias only when Caption is empty.
        /// </summary>
        internal void BuildSql(Dictionary<string, string> tableAliases, List<string> selectList, List<string> groupByList, List<string> orderByList, string schema, Dictionary<string, string> pickListFields, Dictionary<string, string> lookupFields, string dbType, List<string> joinList, BaseProvider provider)
        {
            // Only a dbType equal to ResourceKeys.aqnt uses the provider's builders and leaves
            // arguments unquoted; every other dbType gets schema-qualified calls. The pick-list
            // branch below uses a wider test that also admits ResourceKeys.aqnq.
            bool useProvider = dbType == ResourceKeys.aqnt();
            // A null or empty schema falls back to the ResourceKeys.aqha value, so the
            // schema-qualified forms always receive one.
            if (string.IsNullOrEmpty(schema))
            {
                schema = ResourceKeys.aqha();
            }
            // The column is qualified only when Alias is a key of tableAliases. For example, Alias
            // "orders" mapped to "o" with Name "id" gives "o" + ResourceKeys.aige() + "id".
            // Otherwise the ResourceKeys.ahpr value is prepended.
            string tablePrefix = ResourceKeys.ahpr();
            if (tableAliases.ContainsKey(Alias))
            {
                tablePrefix = tableAliases[Alias] + ResourceKeys.aige();
            }
            // columnName stays the qualified column used by the join, group-by and order-by
            // entries. expression is what gets wrapped and selected.
            string columnName = tablePrefix + Name;
            string expression = columnName;
            string defaultCaption = ResourceKeys.ahpr();
            // Only the non-provider path changes anything here. With the provider, the column is
            // selected as is and gets an alias only from Caption.
            if (ControlType == ResourceKeys.amhz())
            {
                if (!useProvider)
                {
                    expression = ResourceKeys.boby() + schema + ResourceKeys.bobz() + expression + ResourceKeys.boca();
                    defaultCaption = Name;
                }
            }
            else if (ControlType == ResourceKeys.aiuc() || ControlType == ResourceKeys.amie())
            {
                // Builds the argument list inline rather than through CollectArguments, so the
                // middle argument can be the wrapped inner expression. Empty Wrapper, Separator,
                // Lead or Tail values are skipped, which shifts the later positions.
                List<string> args = new List<string>();
                AppendArgument(args, Wrapper, useProvider);
                AppendArgument(args, Separator, useProvider);
                string inner = expression;
                // For the ResourceKeys.amie type, the column is first wrapped in an inner call, in
                // provider or schema-qualified form, before it joins the outer argument list.
                if (ControlType == ResourceKeys.amie())
                {
                    if (useProvider)
                    {
                        inner = ResourceKeys.aihy() + ResourceKeys.aiwz() + expression + ResourceKeys.bocb();
                    }
                    else
                    {
                        inner = ResourceKeys.bobu() + schema + ResourceKeys.bocc() + expression + ResourceKeys.bocd();
                    }
                }
                AppendArgument(args, inner, useProvider);
                AppendArgument(args, Lead, useProvider);
                AppendArgument(args, Tail, useProvider);
                if (useProvider)
                {
                    expression = ResourceKeys.aiuc() + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.aphd();
                }
                else
                {
                    expression = ResourceKeys.boby() + schema + ResourceKeys.boce() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.bocf();
                }
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.amia() || ControlType == ResourceKeys.amib())
            {
                // The two types differ only in the suffix argument: ResourceKeys.amib takes
                // ResourceKeys.aizx and the other takes ResourceKeys.akan. The provider path calls
                // the function named by ResourceKeys.aiup; the other path writes a
                // schema-qualified form.
                string suffix = ControlType == ResourceKeys.amib() ? ResourceKeys.aizx() : ResourceKeys.akan();
                if (useProvider)
                {
                    string functionName = ResourceKeys.aiup();
                    expression = functionName + ResourceKeys.aiwz() + expression + ResourceKeys.aixa() + suffix + ResourceKeys.aphd();
                }
                else
                {
                    expression = ResourceKeys.boby() + schema + ResourceKeys.bocg() + expression + ResourceKeys.awkt() + suffix + ResourceKeys.boca();
                }
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiqw())
            {
                // Each function type from here on goes through the ApplyFunction overload matching
                // the lambda's arity. With the provider, the lambda receives the first zero to
                // three collected arguments. Otherwise the call is written as schema plus function
                // name over all collected arguments.
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y) => provider.SqlStrftime(x, y));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.airo())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlTrim(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.boch())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlYear(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.boci())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlMonth(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.bocj())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlDay(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiuv())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlLength(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiqf())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlCeil(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiqo())
            {
                // SqlRand, and likewise SqlUuid and SqlNow below, take no arguments. The collected
                // arguments are therefore dropped on the provider path but still listed in the
                // non-provider call.
                ApplyFunction(ControlType, schema, useProvider, ref expression, () => provider.SqlRand());
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aitx())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, x => provider.SqlRound(x));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aitj())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y, z) => provider.SqlConvertDate(x, y, z));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aitq())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y) => provider.SqlCast(x, y));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aisv())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, () => provider.SqlUuid());
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aism())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y) => provider.SqlLeft(x, y));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiss())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y) => provider.SqlRight(x, y));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aisi())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y, z) => provider.SqlDatediff(x, y, z));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.airx())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y, z) => provider.SqlTimestampdiff(x, y, z));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aitc())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, () => provider.SqlNow());
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.airf())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y) => provider.SqlFormat(x, y));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.airj())
            {
                ApplyFunction(ControlType, schema, useProvider, ref expression, (x, y) => provider.SqlDateFormat(x, y));
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aijd() || ControlType == ResourceKeys.aiis() || ControlType == ResourceKeys.aiir() || ControlType == ResourceKeys.aihz() || ControlType == ResourceKeys.aihu())
            {
                // These five types write ControlType itself as the function name around the
                // current expression, with no schema and the same form for every dbType.
                expression = ResourceKeys.aiym() + ControlType + ResourceKeys.aiwz() + expression + ResourceKeys.aphd();
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiwd() || ControlType == ResourceKeys.aiwg() || ControlType == ResourceKeys.aiwj() || ControlType == ResourceKeys.aiwm() || ControlType == ResourceKeys.airt() || ControlType == ResourceKeys.airu())
            {
                // These six more types use the same shape as the previous branch.
                expression = ResourceKeys.aiym() + ControlType + ResourceKeys.aiwz() + expression + ResourceKeys.aphd();
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.aiwp())
            {
                // For example, Wrapper "a", Separator empty, Lead "b" and Tail "c" give args ["a",
                // column, "b", "c"], each quoted unless the provider is used. Only the first three
                // of these are written.
                List<string> args = CollectArguments(expression, useProvider);
                if (args.Count >= 3)
                {
                    expression = ResourceKeys.aiym() + ControlType + ResourceKeys.apjt() + args[0] + ResourceKeys.aixa() + args[1] + ResourceKeys.aixa() + args[2] + ResourceKeys.aphd();
                }
                else
                {
                    expression = ResourceKeys.aiym() + ControlType + ResourceKeys.apjt() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.aphd();
                }
                defaultCaption = Name;
            }
            else if (ControlType == ResourceKeys.amic() || ControlType == ResourceKeys.amid())
            {
                // Pick-list and lookup types are resolved from the database only for these two
                // dbTypes. For any other dbType they are handed to pickListFields or lookupFields,
                // and the column is selected unchanged.
                if (dbType == ResourceKeys.aqnt() || dbType == ResourceKeys.aqnq())
                {
                    StringBuilder errorBuilder = new StringBuilder();
                    PickListDal pickListDal = new PickListDal();
                    // Query is the filter for the pick-list definition. Only the first returned
                    // row is read, and with no rows both expression and defaultCaption stay
                    // unchanged.
                    DataTable table = pickListDal.LoadFiltered(Query);
                    if (table.Rows.Count > 0)
                    {
                        DataRow row = table.Rows[0];
                        if (ControlType == ResourceKeys.amid())
                        {
                            // The table and column names from the row are normalized by
                            // CaseConverter before use; the alias is used as stored.
                            string lookupAlias = DbUtil.GetRowStringValue(row, ResourceKeys.ajsv());
                            string lookupTable = CaseConverter.NormalizeWithUnderscore(DbUtil.GetRowStringValue(row, ResourceKeys.aqlq()));
                            string keyColumn = CaseConverter.NormalizeWithUnderscore(DbUtil.GetRowStringValue(row, ResourceKeys.aqyt()));
                            string textColumn = CaseConverter.NormalizeWithUnderscore(DbUtil.GetRowStringValue(row, ResourceKeys.aqyu()));
                            // Only the first alias for a table is recorded; later lookups to the
                            // same table still join under their own alias. The new alias is also
                            // seen by later fields and relations that read tableAliases.
                            if (!tableAliases.ContainsKey(lookupTable))
                            {
                                tableAliases.Add(lookupTable, lookupAlias);
                            }
                            // joinList receives the lookup table under lookupAlias, matched from
                            // columnName to the lookup's keyColumn. The select then reads
                            // textColumn through that same alias.
                            joinList.Add(ResourceKeys.awqv() + lookupTable + ResourceKeys.aiym() + lookupAlias + ResourceKeys.begb() + columnName + ResourceKeys.ahyg() + lookupAlias + ResourceKeys.aige() + keyColumn + ResourceKeys.aiym());
                            expression = lookupAlias + ResourceKeys.aige() + textColumn;
                            defaultCaption = Name;
                        }
                        else
                        {
                            // The constant list is fetched by the name stored in the pick-list
                            // row. If SelectByName2 returns false, expression stays the plain
                            // column and errorBuilder is not read here.
                            string constName = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
                            PickListConstDal constDal = new PickListConstDal();
                            List<SysPickListConst> items = null;
                            if (constDal.SelectByName2(new SysPickListConst() { ItemName = constName }, out items, ref errorBuilder))
                            {
                                // Values are quoted with the ResourceKeys.aiyr value only when
                                // extra is non-null and string-like. Otherwise the
                                // ResourceKeys.ahpr value serves as the quote.
                                string quote = ResourceKeys.ahpr();
                                bool isString = false;
                                if (extra != null && extra.IsStringLike())
                                {
                                    isString = true;
                                }
                                if (isString)
                                {
                                    quote = ResourceKeys.aiyr();
                                }
                                // For example, constants (1, "A") and (2, "B") give behf +
                                // columnName, then behg + quote + "1" + quote + bock + "A" + akhb,
                                // the same for 2/"B", and finally bocl. All of these are
                                // ResourceKeys values.
                                StringBuilder caseBuilder = new StringBuilder();
                                caseBuilder.Append(ResourceKeys.behf() + columnName);
                                foreach (SysPickListConst item in items)
                                {
                                    caseBuilder.Append(ResourceKeys.behg() + quote + item.Value + quote + ResourceKeys.bock() + item.Name + ResourceKeys.akhb());
                                }
                                caseBuilder.Append(ResourceKeys.bocl());
                                expression = caseBuilder.ToString();
                                defaultCaption = Name;
                            }
                        }
                    }
                }
                else
                {
                    // The dictionary key is Caption when set, else Name. Dictionary.Add throws
                    // ArgumentException if two fields in the same run produce the same key.
                    string key = Name;
                    if (!string.IsNullOrEmpty(Caption))
                    {
                        key = Caption;
                    }
                    if (ControlType == ResourceKeys.amic())
                    {
                        pickListFields.Add(key, Query);
                    }
                    else
                    {
                        lookupFields.Add(key, Query);
                    }
                }
            }
            // A set Caption overrides the default alias. In branches that never assign
            // defaultCaption, it keeps its initial value and is appended only if non-empty.
            if (!string.IsNullOrEmpty(Caption))
            {
                expression = expression + ResourceKeys.aknl() + Caption;
            }
            else if (!string.IsNullOrEmpty(defaultCaption))
            {
                expression = expression + ResourceKeys.aknl() + defaultCaption;
            }
            selectList.Add(expression);
            // Only Index equal to 1 adds the field to group-by, and it adds columnName, not the
            // wrapped expression.
            if (Index == 1)
            {
                groupByList.Add(columnName);
            }
            // Order-by entries are written only for the two Role values matched here, as
            // columnName followed by Role itself.
            if (Role == ResourceKeys.aiho() || Role == ResourceKeys.aihp())
            {
                orderByList.Add(ResourceKeys.aiym() + columnName + ResourceKeys.aiym() + Role + ResourceKeys.aiym());
            }
        }

        /// <summary>
        /// All four overloads share the same non-provider form and differ only in how many
        /// collected arguments the provider builder takes. This overload's builder takes none.
        /// </summary>
        private void ApplyFunction(string functionName, string schema, bool useProvider, ref string expression, Func<string> build)
        {
            List<string> args = CollectArguments(expression, useProvider);
            if (useProvider)
            {
                expression = build();
                return;
            }
            expression = ResourceKeys.boby() + schema + ResourceKeys.aige() + functionName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.bocf();
        }

        /// <summary>
        /// On the provider path this needs at least three non-empty values among Wrapper,
        /// Separator, the column, Lead and Tail; with fewer, the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void ApplyFunction(string functionName, string schema, bool useProvider, ref string expression, Func<string, string, string, string> build)
        {
            List<string> args = CollectArguments(expression, useProvider);
            if (useProvider)
            {
                expression = build(args[0], args[1], args[2]);
                return;
            }
            expression = ResourceKeys.boby() + schema + ResourceKeys.aige() + functionName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.bocf();
        }

        /// <summary>
        /// args[0] is the first non-empty of Wrapper, Separator and the column. So when Wrapper is
        /// set, the provider builder receives Wrapper rather than the column.
        /// </summary>
        private void ApplyFunction(string functionName, string schema, bool useProvider, ref string expression, Func<string, string> build)
        {
            List<string> args = CollectArguments(expression, useProvider);
            if (useProvider)
            {
                expression = build(args[0]);
                return;
            }
            expression = ResourceKeys.boby() + schema + ResourceKeys.aige() + functionName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.bocf();
        }

        /// <summary>
        /// Takes args[0] and args[1]. For example, Separator set and Wrapper empty give (Separator,
        /// column), and Lead and Tail are dropped on the provider path.
        /// </summary>
        private void ApplyFunction(string functionName, string schema, bool useProvider, ref string expression, Func<string, string, string> build)
        {
            List<string> args = CollectArguments(expression, useProvider);
            if (useProvider)
            {
                expression = build(args[0], args[1]);
                return;
            }
            expression = ResourceKeys.boby() + schema + ResourceKeys.aige() + functionName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), args) + ResourceKeys.bocf();
        }

        /// <summary>
        /// The order is fixed as Wrapper, Separator, column, Lead, Tail. Empty entries are skipped,
        /// so positions depend on which settings are filled.
        /// </summary>
        private List<string> CollectArguments(string column, bool useProvider)
        {
            List<string> args = new List<string>();
            AppendArgument(args, Wrapper, useProvider);
            AppendArgument(args, Separator, useProvider);
            AppendArgument(args, column, useProvider);
            AppendArgument(args, Lead, useProvider);
            AppendArgument(args, Tail, useProvider);
            return args;
        }

        /// <summary>
        /// Null or empty values add nothing. On the non-provider path each value, including the
        /// column expression, is enclosed in the ResourceKeys.aiww value on both sides.
        /// </summary>
        private void AppendArgument(List<string> args, string value, bool useProvider)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (useProvider)
                {
                    args.Add(value);
                    return;
                }
                args.Add(ResourceKeys.aiww() + value + ResourceKeys.aiww());
            }
        }

        /// <summary>
        /// Reads the base fields first, then each property under its own key. extra is recreated
        /// and reads its own keys from the same source.
        /// </summary>
        internal override void ReadFields(IGetData getData)
        {
            base.ReadFields(getData);

            Name = getData.GetStringValue(ResourceKeys.ajsv());
            Alias = getData.GetStringValue(ResourceKeys.akeq());
            ControlType = getData.GetStringValue(ResourceKeys.bocm());
            Role = getData.GetStringValue(ResourceKeys.aiiz());
            Caption = getData.GetStringValue(ResourceKeys.apls());
            Source = getData.GetStringValue(ResourceKeys.bobt());
            Prefix = getData.GetStringValue(ResourceKeys.aizf());
            Index = getData.GetIntValue(ResourceKeys.aiig());
            IsRequired = getData.GetBoolValue(ResourceKeys.aifx());
            extra = new ColumnType();
            extra.ReadFields(getData);
            Query = getData.GetStringValue(ResourceKeys.bjwj());
            Wrapper = getData.GetStringValue(ResourceKeys.bocn());
            Separator = getData.GetStringValue(ResourceKeys.boco());
            Lead = getData.GetStringValue(ResourceKeys.bocp());
            Tail = getData.GetStringValue(ResourceKeys.bocq());
        }

        /// <summary>
        /// Writes the same keys ReadFields reads, in a different order, with extra written through
        /// its own WriteFields in between. The base fields are written last.
        /// </summary>
        internal override void WriteFields(ISetData setData)
        {
            setData.SetValue(ResourceKeys.aiiz(), Role);
            setData.SetValue(ResourceKeys.apls(), Caption);
            setData.SetValue(ResourceKeys.bobt(), Source);
            setData.SetValue(ResourceKeys.aizf(), Prefix);
            setData.SetValue(ResourceKeys.aiig(), Index);
            setData.SetValue(ResourceKeys.ajsv(), Name);
            setData.SetValue(ResourceKeys.akeq(), Alias);
            setData.SetValue(ResourceKeys.bocm(), ControlType);
            setData.SetValue(ResourceKeys.aifx(), IsRequired);

            extra.WriteFields(setData);
            setData.SetValue(ResourceKeys.bocp(), Lead);
            setData.SetValue(ResourceKeys.bocq(), Tail);
            setData.SetValue(ResourceKeys.bjwj(), Query);
            setData.SetValue(ResourceKeys.bocn(), Wrapper);
            setData.SetValue(ResourceKeys.boco(), Separator);

            base.WriteFields(setData);
        }

        /// <summary>
        /// 生成DAO的查询方法代码
        /// </summary>
        private void GenerTmDAOQueryCode(LanguageWriter cw, DbCommonDataType comDataType, int strLen, int numericLen, int numericScale, string fieldName, string valueObj, string realFieldColumnName, bool isNullable)
        {
            cw.WriteLine();
            // The first argument is always fieldName with its flag set to true; the rest depend on
            // the data type.
            List<ParamInfo> joinParamList = new List<ParamInfo>();
            joinParamList.Add(new ParamInfo(fieldName, true));

            string oprStr = ResourceKeys.ahpr();
            // NA, the character types and any unlisted type share one operator and add the column
            // with isNullable plus strLen. INT and NUMERIC always pass false for the column flag,
            // and NUMERIC also adds length and scale. The date types add only the column.
            switch (comDataType)
            {
                case DbCommonDataType.NA:
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.TEXT:
                case DbCommonDataType.CHAR:
                    {
                        oprStr = ResourceKeys.aipx();
                        joinParamList.Add(new ParamInfo(realFieldColumnName, isNullable));
                        joinParamList.Add(new ParamInfo(strLen.ToString()));
                    }
                    break;
                case DbCommonDataType.INT:
                    {
                        joinParamList.Add(new ParamInfo(realFieldColumnName, false));
                        oprStr = ResourceKeys.ajad();
                    }
                    break;
                case DbCommonDataType.NUMERIC:
                    {
                        oprStr = ResourceKeys.ajbs();
                        joinParamList.Add(new ParamInfo(realFieldColumnName, false));
                        joinParamList.Add(new ParamInfo(numericLen.ToString()));
                        joinParamList.Add(new ParamInfo(numericScale.ToString()));
                    }
                    break;
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    {
                        joinParamList.Add(new ParamInfo(realFieldColumnName, isNullable));
                        oprStr = ResourceKeys.ajbp();
                    }
                    break;
                default:
                    {
                        oprStr = ResourceKeys.aipx();
                        joinParamList.Add(new ParamInfo(realFieldColumnName, isNullable));
                        joinParamList.Add(new ParamInfo(strLen.ToString()));
                    }
                    break;
            }
            // The called name is ResourceKeys.ajbf + the chosen operator + ResourceKeys.bjen,
            // invoked on valueObj.
            string attTextVal = ResourceKeys.ajbf() + oprStr + ResourceKeys.bjen();
            cw.WriteQualifiedCall(attTextVal, joinParamList.ToArray(), valueObj, true);
        }

        /// <summary>
        /// Prefix is passed as the column argument and the Source check as its flag. A Source equal
        /// to ResourceKeys.ajup therefore clears that flag for the character, date and unlisted
        /// types.
        /// </summary>
        internal void WriteColumn(LanguageWriter cw, string valueObj, ItemCatalog catalog, WriteOptions options)
        {
            bool isStringParam = true;
            string delemiter = Prefix;
            if (Source == ResourceKeys.ajup())
            {
                isStringParam = false;
            }
            GenerTmDAOQueryCode(cw, extra.GetDataType(), extra.GetLength(), extra.GetPrecision(), extra.GetScale(), Name, valueObj, delemiter, isStringParam);
        }
    }
}
