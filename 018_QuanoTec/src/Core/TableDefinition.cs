/*
 * Collects one table's settings in a mutable holder: a Name from which lower-camel, Pascal and
 * snake forms are derived, a primary key kind mapped to id and sequence type strings, an Alias
 * with case variants, and many references to related tables, columns and pick lists. Derived names
 * fall back to resource defaults when Name is null or empty, while the alias forms read Alias
 * directly. The class is internal and its setters are internal, so it can only be filled from
 * within its assembly, and nothing is validated apart from alias trimming.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.util;
using System.Text.Encodings.Web;
using Newtonsoft.Json;
using QuanoTec.Tools.SoftInit;
namespace Core
{
    #region 工具
    internal class TableDefinition
    {
        /// <summary>
        /// When Name is null or empty, each of these three forms returns its own resource default
        /// instead of transforming Name, so the StringUtil helpers are never given an empty or null
        /// input.
        /// </summary>
        internal string LowerCamelName => string.IsNullOrEmpty(Name) ? Core2.ResourceKeys.DefaultLowerCamelName() : StringUtil.FirstLower(Name);
        internal string PascalName => string.IsNullOrEmpty(Name) ? Core2.ResourceKeys.DefaultPascalName() : StringUtil.FirstUpper(Name);
        internal string SnakeName => string.IsNullOrEmpty(Name) ? Core2.ResourceKeys.DefaultSnakeName() : StringUtil.camelCaseToUnderScore(Name);
        internal string Name { get; set; }
        internal SysSetting Setting { get; set; }
        internal PrimaryKeyType KeyType { get; set; }
        /// <summary>
        /// Only IntIdentity and LongIdentity get specific id types; every other KeyType yields
        /// DefaultKeyType, the same fallback GetSeqType below uses.
        /// </summary>
        internal string GetIdType => KeyType switch
        {
            PrimaryKeyType.IntIdentity => Core2.ResourceKeys.IntIdType(),
            PrimaryKeyType.LongIdentity => Core2.ResourceKeys.LongIdType(),
            _ => Core2.ResourceKeys.DefaultKeyType() };
        internal string GetSeqType => KeyType switch
        {
            PrimaryKeyType.IntIdentity => Core2.ResourceKeys.IntSeqType(),
            PrimaryKeyType.LongIdentity => Core2.ResourceKeys.LongSeqType(),
            _ => Core2.ResourceKeys.DefaultKeyType(),
        };
        internal SysPickList PickList {get; set; }
        public SysSetColumn Column { get; internal set; }
        internal SysPickList LookupList { get; set; }
        internal SysSetTable Table { get; set; }
        internal SysSetTable ParentTable { get; set; }
        public SysSetColumn KeyColumn { get; internal set; }
        public SysSetColumn LabelColumn { get; internal set; }
        internal SysSetTable DetailTable { get; set; }
        internal SysPickList StatusList { get; set; }
        public SysSetColumn IdColumn { get; internal set; }
        internal SysSetColumn CodeColumn { get; set; }
        public SysSetTable ChildTable { get; internal set; }
        public SysSetColumn NameColumn { get; internal set; }
        public SysSetColumn SortColumn { get; internal set; }
        public SysSetColumn StatusColumn { get; internal set; }
        public SysSetTable ReferenceTable { get; internal set; }
        public SysSetColumn CreatedColumn { get; internal set; }
        public SysSetColumn UpdatedColumn { get; internal set; }
        public SysPickList TypeList { get; internal set; }
        public SysSetColumn ParentIdColumn { get; internal set; }
        public SysSetTable JoinTable { get; internal set; }
        public SysSetColumn ForeignKeyColumn { get; internal set; }
        public SysSetColumn TitleColumn { get; internal set; }
        public SysSetColumn DescriptionColumn { get; internal set; }
        public SysSetTable ViewTable { get; internal set; }
        public SysSetTable ExtensionTable { get; internal set; }
        public SysSetColumn AmountColumn { get; internal set; }
        public SysSetColumn DateColumn { get; internal set; }
        public SysSetColumn SerialColumn { get; internal set; }
        public SysSetColumn FlagColumn { get; internal set; }
        public SysSetColumn OwnerColumn { get; internal set; }
        /// <summary>
        /// These read Alias without a null check, so Alias must hold at least one character, since
        /// Substring(0, 1) throws on an empty string. Everything after the first character is
        /// lowercased, so an alias of orderItem gives TitleCaseAlias Orderitem and CamelCaseAlias
        /// orderitem.
        /// </summary>
        internal string TitleCaseAlias => Alias.Substring(0, 1).ToUpper() + Alias.Substring(1).ToLower();
        internal string CamelCaseAlias => Alias.Substring(0, 1).ToLower() + Alias.Substring(1).ToLower();
        internal string LowerAlias => Alias.ToLower();
        /// <summary>
        /// Returns exactly the same value as LowerAlias.
        /// </summary>
        internal string LowerAliasKey => LowerAlias;
        private string alias;
        internal string Alias
        {
            get => alias;
            // Every assignment passes through Storage.TextHelper.TrimOrNull, so the stored value
            // is whatever that helper returns, not the raw input.
            set => alias = Storage.TextHelper.TrimOrNull(value);
        }
        internal bool IsActive { get; set; }
        internal bool IsVisible { get; set; }
        internal SysSetTable SourceTable { get; set; }
        public SysSetColumn AuditColumn { get; internal set; }
        public SysSetColumn SecondaryColumn { get; internal set; }
        public SysSetColumn ExtraColumn { get; internal set; }
        internal SysSetTable BridgeTable { get; set; }
        public SysSetColumn MarkerColumn { get; internal set; }
        public SysSetColumn SignColumn { get; internal set; }
        internal UserFunType userFunType; //功能权限方式
        /// <summary>
        /// True for exactly three values, UserRoleFun, RoleFunDepartment and WorkFlow; any other
        /// userFunType gives false.
        /// </summary>
        public bool IsRoleBased => userFunType == UserFunType.UserRoleFun || userFunType == UserFunType.RoleFunDepartment || userFunType == UserFunType.WorkFlow;
        public ProjectLevelType ProjectLevel { get; internal set; } //项目级别
        public bool IsLocked { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool IsRequired { get; internal set; }
        public bool IsUnique { get; internal set; }
        public bool IsIndexed { get; internal set; }
        public bool IsNullable { get; internal set; }
        /// <summary>
        /// Two-level maps keyed by one string and then another; this class never creates or reads
        /// them, so they stay null until assigned.
        /// </summary>
        public Dictionary<string, Dictionary<string, ZmHash>> Hashes { get; internal set; }
        public Dictionary<string, Dictionary<string, ZmHash>> SecondaryHashes { get; internal set; }
        /// <summary>
        /// Likewise, nothing in this class fills TablesByName, so it is null until assigned.
        /// </summary>
        public Dictionary<string, SysSetTable> TablesByName { get; internal set; }
    }
    #endregion
}
