///CodeGenFilePath:Assembly/Toolkit/src/Plugin/Core/WebMain.cs

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Flow;
using QuanoTec.Sys;
using System.Reflection;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.DAL;
using System.Text.Encodings.Web;


namespace Nodes
{
    /// <summary>
    /// Holds a database type filter as a '|'-joined string, together with a client kind and an
    /// owner name. Both classes in the file save these values to and from data under fixed keys.
    /// TypeFilterSettings writes a condition call whose method depends on whether the joined string
    /// names more than one type. FieldNode declares a variable of a fixed type and starts it either
    /// with a fixed expression or with a call on its default text. It then hands itself to the
    /// catalog to write.
    /// </summary>
    internal class TypeFilterSettings : App.Export.ModelBase2
    {
        //输入数据库
        private string joinedTypes;

        public string GetJoinedTypes()
        {
            return joinedTypes;
        }

        public void SetJoinedTypes(string value)
        {
            joinedTypes = value;
        }
        //检查的数据库列表
        private List<DatabaseType> databaseTypes;

        public List<DatabaseType> GetDatabaseTypes()
        {
            return databaseTypes;
        }

        public void SetDatabaseTypes(List<DatabaseType> value)
        {
            databaseTypes = value;
        }

        /// <summary>
        /// Rebuilds the joined string from the list, always overwriting the old value. A null or
        /// empty list gives an empty string, and types A and B give "A|B".
        /// </summary>
        internal void BuildJoinedTypes()
        {
            List<string> list = new List<string>();

            if (GetDatabaseTypes() != null && GetDatabaseTypes().Count > 0)
            {
                foreach (DatabaseType type in GetDatabaseTypes())
                {
                    list.Add(type.ToString());
                }
            }

            SetJoinedTypes(String.Join('|', list));
        }

        private string clientKind;

        public string GetClientKind()
        {
            return clientKind;
        }

        public void SetClientKind(string value)
        {
            clientKind = value;
        }

        private string ownerName;

        public string GetOwnerName()
        {
            return ownerName;
        }

        public void SetOwnerName(string value)
        {
            ownerName = value;
        }
        #region "GetSetData"
        /// <summary>
        /// Base fields are read first, then the three values, using the same keys that WriteFields
        /// stores.
        /// </summary>
        internal override void ReadFields(IGetData data)
        {
            base.ReadFields(data);
            SetClientKind(data.GetStringValue(Core2.ResourceKeys.bobs()));
            SetJoinedTypes(data.GetStringValue(Core2.ResourceKeys.bocx()));
            SetOwnerName(data.GetStringValue(Core2.ResourceKeys.bocy()));
        }
        #endregion

        #region "GetMethodBody.模板 [ReadMe.exe RD_WN_Plugin_06]"
        /// <summary>
        /// A matching client kind writes a fixed prefix before the call. The method switches to
        /// bocz when the joined string holds '|', which after BuildJoinedTypes means two or more
        /// types. A single type or a null string keeps akie.
        /// </summary>
        internal void WriteCondition(LanguageWriter writer, string target)
        {
            if (GetClientKind() == Core2.ResourceKeys.ahwm())
            {
                writer.WriteString(Core2.ResourceKeys.ajva());
            }
            //---分隔线--------------------------------
            var methodName = Core2.ResourceKeys.akie();
            if (GetJoinedTypes() != null && GetJoinedTypes().Contains('|'))
            {
                methodName = Core2.ResourceKeys.bocz();
            }
            // The joined type string is passed as the first argument and the target as the second,
            // both qualified by the auzn name.
            writer.WriteQualifiedAccess(methodName, [new(GetJoinedTypes(), true), new(target)], Core2.ResourceKeys.auzn(), false);
        }
        #endregion
        #region "SetMethodBody.模板 [ReadMe.exe RD_WN_Plugin_07]"
        /// <summary>
        /// The three values are written before the base fields, under the keys that ReadFields
        /// reads back.
        /// </summary>
        internal override void WriteFields(ISetData data)
        {
            data.SetValue(Core2.ResourceKeys.bocx(), GetJoinedTypes());
            data.SetValue(Core2.ResourceKeys.bocy(), GetOwnerName());
            data.SetValue(Core2.ResourceKeys.bobs(), GetClientKind());
            //---分隔线--------------------------------
            base.WriteFields(data);
        }
        #endregion

        public TypeFilterSettings() { }
        //类结束
    }
}

namespace ActionModels
{
    internal class FieldNode : CodeGen.Pages.LineEndWriter
    {
        #region "GetSetData"

        private string fieldName;
        private string fieldDefault;

        public string GetFieldName()
        {
            return fieldName;
        }

        public void SetFieldName(string value)
        {
            fieldName = value;
        }

        public string GetFieldDefault()
        {
            return fieldDefault;
        }

        public void SetFieldDefault(string value)
        {
            fieldDefault = value;
        }

        /// <summary>
        /// LoadRange and OnLoad read the same two keys after their base calls, so both load paths
        /// leave the name and default in the same state.
        /// </summary>
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
            SetFieldName(data.GetStringValue(Core2.ResourceKeys.boej()));
            SetFieldDefault(data.GetStringValue(Core2.ResourceKeys.akrg()));
        }

        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            SetFieldName(data.GetStringValue(Core2.ResourceKeys.boej()));
            SetFieldDefault(data.GetStringValue(Core2.ResourceKeys.akrg()));
        }

        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(Core2.ResourceKeys.boej(), GetFieldName());
            // A null default is saved as the ahpr key value, so this method never stores null for
            // the default.
            var defaultValue = GetFieldDefault();
            if (defaultValue == null)
            {
                defaultValue = Core2.ResourceKeys.ahpr();
            }
            data.SetValue(Core2.ResourceKeys.akrg(), defaultValue);
        }

        #endregion

        /// <summary>
        /// Registers the namespace for the declared type, then writes the declaration.
        /// </summary>
        internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            //生成解析的命名空间
            writer.RegisterNameSpace(options.CreateSecondaryNameSpace(Core2.ResourceKeys.aslr()));
            writer.WriteLine();

            writer.WriteTypedDeclaration(GetFieldName(), Core2.ResourceKeys.aslr());
            writer.WriteTypeSeparator();

            // Null and empty defaults are treated alike and get the fixed expression. Any other
            // default is passed as an argument to a qualified call, which needs its own namespace.
            if (string.IsNullOrEmpty(GetFieldDefault()))
            {
                writer.WriteString(Core2.ResourceKeys.bkxd());
                writer.WriteSemicolon();
            }
            else
            {
                writer.RegisterNameSpace(options.CreatePrimaryNameSpace(Core2.ResourceKeys.bkpo()));
                writer.WriteQualifiedCall(Core2.ResourceKeys.bkxe(), [new(GetFieldDefault(), true)], Core2.ResourceKeys.bkpo(), true);
            }

            // After the declaration, the catalog writes this node with the same writer and
            // options.
            catalog.WriteNode(this, writer, catalog, options);
        }

        #region "FormulaMethodName"
        /// <summary>
        /// 公式名称 Plugin
        /// </summary>
        internal override string Kind
        {
            get { return Core2.ResourceKeys.aqgz(); }
        }
        #endregion

        internal override void ApplyDefaults(App.Export.TypeRegistry registry)
        {
            // A fixed field name is set before the base defaults run.
            SetFieldName(Core2.ResourceKeys.aqha());

            base.ApplyDefaults(registry);
        }

        public FieldNode() { }
    }

}
