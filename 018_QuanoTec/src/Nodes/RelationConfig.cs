/*
 * Holds one join between tables and renders it as a clause string. ReadFields and WriteFields
 * carry the six properties under fixed keys, alongside the base fields. AppendClause reads the
 * shared tableAliases dictionary, which FieldConfig.BuildSql can extend for lookup tables, so
 * clauses appended after the fields are built see those aliases.
 */
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Core2;

namespace Nodes
{
    internal class RelationConfig : ModelBase2
    {
        private string _Kind;
        public string Kind
        {
            get { return _Kind; }
            set { _Kind = value; }
        }

        private string _Owner;
        public string Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }

        private string _Parent;
        public string Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        private string _Child;
        public string Child
        {
            get { return _Child; }
            set { _Child = value; }
        }

        private string _Relation;
        public string Relation
        {
            get { return _Relation; }
            set { _Relation = value; }
        }

        private string _Detail;
        public string Detail
        {
            get { return _Detail; }
            set { _Detail = value; }
        }

        internal override void ReadFields(IGetData getData)
        {
            base.ReadFields(getData);

            Child = getData.GetStringValue(ResourceKeys.bocr());
            Owner = getData.GetStringValue(ResourceKeys.bocs());
            Kind = getData.GetStringValue(ResourceKeys.boct());
            Relation = getData.GetStringValue(ResourceKeys.bocu());
            Parent = getData.GetStringValue(ResourceKeys.bocv());
            Detail = getData.GetStringValue(ResourceKeys.bocw());
        }

        /// <summary>
        /// Writes the same six keys ReadFields reads, then the base fields last.
        /// </summary>
        internal override void WriteFields(ISetData setData)
        {
            setData.SetValue(ResourceKeys.bocu(), Relation);
            setData.SetValue(ResourceKeys.bocv(), Parent);
            setData.SetValue(ResourceKeys.bocw(), Detail);
            setData.SetValue(ResourceKeys.bocr(), Child);
            setData.SetValue(ResourceKeys.bocs(), Owner);
            setData.SetValue(ResourceKeys.boct(), Kind);

            base.WriteFields(setData);
        }

        /// <summary>
        /// For example, Owner "t", Parent "p", Child "c", Detail "d" and an unmapped Relation give
        /// prefix + aiym + "t" + aiym + "p" + aiym + begb + "p" + aige + "c" + ahyg + "d" + aiym.
        /// Here prefix is ResourceKeys.awqv when Kind matches ResourceKeys.amjj, else
        /// ResourceKeys.blms.
        /// </summary>
        internal void AppendClause(Dictionary<string, string> tableAliases, List<string> clauses)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Kind == ResourceKeys.amjj() ? ResourceKeys.awqv() : ResourceKeys.blms());
            sb.Append(ResourceKeys.aiym() + Owner + ResourceKeys.aiym());
            // An empty Parent drops both its own segment and the qualifier on Child, leaving Child
            // bare.
            if (!string.IsNullOrEmpty(Parent))
            {
                sb.Append(Parent);
                sb.Append(ResourceKeys.aiym());
            }
            sb.Append(ResourceKeys.begb());
            if (!string.IsNullOrEmpty(Parent))
            {
                sb.Append(Parent);
                sb.Append(ResourceKeys.aige());
            }
            sb.Append(Child);
            sb.Append(ResourceKeys.ahyg());
            // Detail is left unqualified when Relation has no entry in tableAliases at the time
            // this runs.
            if (tableAliases.ContainsKey(Relation))
            {
                sb.Append(tableAliases[Relation]);
                sb.Append(ResourceKeys.aige());
            }
            sb.Append(Detail);
            sb.Append(ResourceKeys.aiym());
            clauses.Add(sb.ToString());
        }

        public RelationConfig()
        {
        }
    }
}
