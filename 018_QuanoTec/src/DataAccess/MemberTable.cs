/*
 * MemberTable keeps the members produced by the script text scanner in three dictionaries keyed by
 * name, one per kind. MemberEntry pairs a member type with body text, and only code in the same
 * assembly can set that body.
 */
using System.Collections.Generic;
using DallaRen.Expressions;

namespace DataAccess
{
    /// <summary>
    /// 接口、类型成员
    /// </summary>
    class MemberTable : DallaRen.Native.MemberNote
    {
        public Dictionary<string, MemberEntry> Methods = new Dictionary<string, MemberEntry>();
        public Dictionary<string, MemberEntry> Properties = new Dictionary<string, MemberEntry>();
        public Dictionary<string, MemberEntry> Fields = new Dictionary<string, MemberEntry>();

        /// <summary>
        /// Dictionary.Add throws on a repeated name within one kind, although a method and a field
        /// may share a name; a member of any other type, such as Class or Interface, is not stored
        /// at all.
        /// </summary>
        internal void AddMember(MemberEntry member)
        {
            if (member.MemberType == DallaRen.ScriptMemberType.Propertity)
            {
                Properties.Add(member.Name, member);
                return;
            }
            if (member.MemberType == DallaRen.ScriptMemberType.Method)
            {
                Methods.Add(member.Name, member);
                return;
            }
            if (member.MemberType == DallaRen.ScriptMemberType.Field)
            {
                Fields.Add(member.Name, member);
            }
        }
    }

    class MemberEntry : DallaRen.Native.MemberNote
    {
        DallaRen.ScriptMemberType _type;
        public DallaRen.ScriptMemberType MemberType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        string _content;
        /// <summary>
        /// ParseMemberLine fills this only for braced members; a field keeps a null body.
        /// </summary>
        public string Body
        {
            get
            {
                return _content;
            }
            internal set
            {
                _content = value;
            }
        }
    }
}
