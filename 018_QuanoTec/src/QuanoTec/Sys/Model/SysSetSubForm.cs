/*
 * Holds one sub-form link record: flags, codes and names for a sub-form, plus column-like
 * settings, a change type and a sort order kept in private fields. ReadData loads fourteen keys
 * from IGetData after the base class, and WriteData saves the same fourteen keys, in the same
 * order, to ISetData, so both must change together when a key is added. The references SubForm,
 * ParentSubForm, ChildSubForm and Column and the formRelations list are not touched by either
 * method.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    [XmlRoot("SysSetSubForm")]
    public class SysSetSubForm : BasicModelBase
    {
        /// <summary>
        /// Starts as an empty list rather than null, so code can add to it without a check;
        /// ReadData and WriteData do not use it.
        /// </summary>
        internal List<SysSetFormRelation> formRelations = new List<SysSetFormRelation>();

        private bool isRequired;
        private SysSetForm subForm;
        private string subFormCode;
        private bool isPrivate;
        /// <summary>
        /// Parent and child links let sub-forms form a chain. Both are XmlIgnore and are set
        /// nowhere in this class, so they stay null until assigned.
        /// </summary>
        private SysSetSubForm parentSubForm;
        private SysSetSubForm childSubForm;
        private string subFormName;
        private string subFormSno;

        #region
        [XmlAttribute]
        internal bool IsRequired
        {
            get
            {
                return this.isRequired;
            }
            set { this.isRequired = value; }
        }

        /// <summary>
        /// Public and not ignored, so XmlSerializer writes the referenced SysSetForm as a child
        /// element; ReadData and WriteData carry only SubFormCode, not this object.
        /// </summary>
        public SysSetForm SubForm
        {
            get
            {
                return this.subForm;
            }
            set { this.subForm = value; }
        }

        [XmlAttribute]
        internal string SubFormCode
        {
            get
            {
                return this.subFormCode;
            }
            // The value passes through TextHelper.TrimOrNull before storage, as SubFormSNO does.
            set { this.subFormCode = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public Boolean IsPrivate
        {
            get
            {
                return this.isPrivate;
            }
            set
            {
                this.isPrivate = value;
            }
        }

        [XmlIgnore]
        internal SysSetSubForm ParentSubForm
        {
            get
            {
                return this.parentSubForm;
            }
            set
            {
                this.parentSubForm = value;
            }
        }

        [XmlIgnore]
        internal SysSetSubForm ChildSubForm
        {
            get
            {
                return this.childSubForm;
            }
            set
            {
                this.childSubForm = value;
            }
        }

        [XmlAttribute]
        internal string SubFormName
        {
            get
            {
                return this.subFormName;
            }
            set
            {
                // Stored as given, unlike SubFormCode and SubFormSNO; DataSource and DefaultValue
                // also skip TrimOrNull.
                this.subFormName = value;
            }
        }

        [XmlAttribute]
        public String SubFormSNO
        {
            get
            {
                return this.subFormSno;
            }
            set { this.subFormSno = TextHelper.TrimOrNull(value); }
        }
        #endregion
        /// <summary>
        /// The fields from here to columnType have no properties. They are reached through Get/Set
        /// methods and persisted only by ReadData and WriteData, not by XmlSerializer.
        /// </summary>
        DataChangeType changeType;

        string changeNote;

        int sortOrder;

        string columnName;

        string columnTitle;

        string columnType;

        string dataSource;

        int maxLength;

        string defaultValue;

        /// <summary>
        /// Column is XmlIgnore and not among the stored keys, so it stays null until code assigns
        /// it.
        /// </summary>
        SysSetColumn column;

        #region

        [XmlAttribute]
        internal string DataSource
        {
            get
            {
                return this.dataSource;
            }
            set { this.dataSource = value; }
        }

        [XmlAttribute]
        internal Int32 MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                this.maxLength = value;
            }
        }

        [XmlAttribute]
        internal string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set { this.defaultValue = value; }
        }

        [XmlIgnore]
        internal SysSetColumn Column
        {
            get
            {
                return this.column;
            }
            set
            {
                this.column = value;
            }
        }
        #endregion

        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            IsRequired = c.GetBoolValue(ResourceKeys.MainFlag());
            SubFormCode = c.GetStringValue(ResourceKeys.RelationSerial());
            IsPrivate = c.GetBoolValue(ResourceKeys.PrivateFlag());
            SubFormName = c.GetStringValue(ResourceKeys.SetGroupId());
            SubFormSNO = c.GetStringValue(ResourceKeys.SubFormSerial());
            DefaultValue = c.GetStringValue(ResourceKeys.RelationLogic());
            DataSource = c.GetStringValue(ResourceKeys.Precondition());
            // MaxLength takes the integer stored under the GridMinRows key, and WriteData writes
            // it back under the same key.
            MaxLength = c.GetIntValue(ResourceKeys.GridMinRows());
            DataChangeType eupdateOption;
            // When TryReadEnum returns false, the change type keeps its current value, which is
            // the enum's zero value on a new instance.
            if (base.TryReadEnum<DataChangeType>(c, ResourceKeys.UpdateOption(), out eupdateOption))
            {
                SetChangeType(eupdateOption);
            }
            // These Set methods store the strings and integer as received, with no trimming.
            SetChangeNote(c.GetStringValue(ResourceKeys.SubFormExpression()));
            SetSortOrder(c.GetIntValue(ResourceKeys.ReserveInt2()));
            SetColumnName(c.GetStringValue(ResourceKeys.ReserveText1()));
            SetColumnTitle(c.GetStringValue(ResourceKeys.ReserveText2()));
            SetColumnType(c.GetStringValue(ResourceKeys.ReserveText3()));
        }
        internal override void WriteData(ISetData c)
        {
            // Keys are written in the same order that ReadData reads them, each paired with the
            // property or Get method that ReadData filled.
            base.WriteData(c);
            c.SetValue(ResourceKeys.MainFlag(), IsRequired);
            c.SetValue(ResourceKeys.RelationSerial(), SubFormCode);
            c.SetValue(ResourceKeys.PrivateFlag(), IsPrivate);
            c.SetValue(ResourceKeys.SetGroupId(), SubFormName);
            c.SetValue(ResourceKeys.SubFormSerial(), SubFormSNO);
            c.SetValue(ResourceKeys.RelationLogic(), DefaultValue);
            c.SetValue(ResourceKeys.Precondition(), DataSource);
            c.SetValue(ResourceKeys.GridMinRows(), MaxLength);
            WriteEnum(c, ResourceKeys.UpdateOption(), GetChangeType());
            c.SetValue(ResourceKeys.SubFormExpression(), GetChangeNote());
            c.SetValue(ResourceKeys.ReserveInt2(), GetSortOrder());
            c.SetValue(ResourceKeys.ReserveText1(), GetColumnName());
            c.SetValue(ResourceKeys.ReserveText2(), GetColumnTitle());
            c.SetValue(ResourceKeys.ReserveText3(), GetColumnType());
        }

        /// <summary>
        /// These are plain accessors for the fields that have no property; none of them validates
        /// or trims.
        /// </summary>
        internal DataChangeType GetChangeType()
        {
            return this.changeType;
        }

        internal void SetChangeType(DataChangeType c)
        {
            this.changeType = c;
        }

        internal string GetChangeNote()
        {
            return this.changeNote;
        }

        internal void SetChangeNote(string c)
        {
            this.changeNote = c;
        }

        internal int GetSortOrder()
        {
            return this.sortOrder;
        }

        internal void SetSortOrder(int c)
        {
            this.sortOrder = c;
        }

        internal string GetColumnName()
        {
            return this.columnName;
        }

        internal void SetColumnName(string c)
        {
            this.columnName = c;
        }

        internal string GetColumnTitle()
        {
            return this.columnTitle;
        }

        internal void SetColumnTitle(string c)
        {
            this.columnTitle = c;
        }

        internal string GetColumnType()
        {
            return this.columnType;
        }

        internal void SetColumnType(string c)
        {
            this.columnType = c;
        }
    }
}
