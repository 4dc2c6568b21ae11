using System;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	/// <summary>
	/// 查询条件的集合
	/// </summary>
	public class ZmQueryConditionList:ZmListBase<ZmQueryCondition>
	{
        /// <summary>
        /// 等于: the relation AddStringEqual/AddIntEqual use, for callers of Add(field, opEQ, value).
        /// </summary>
        public static readonly String opEQ = Core2.ResourceKeys.akie();

        /// <summary>
        /// 添加一个字符串等于的条件 (FieldName=ValueString)
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="ValueString"></param>
        public virtual void AddStringEqual(String FieldName,String ValueString)
        {
            // Strings are wrapped in aiyr() because hasQ is true here, while AddIntEqual passes
            // false and leaves integers bare.
            Add(FieldName,Core2.ResourceKeys.akie(),ValueString,true);
        }

        /// <summary>
        /// 添加一个整型数值等于的条件 (FieldName=ValueInt)
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="ValueInt"></param>
        public virtual void AddIntEqual(String FieldName,Int32 ValueInt)
        {
            Add(FieldName,Core2.ResourceKeys.akie(),ValueInt,false);
        }

		/// <summary>
		/// 添加一个BETWEEN的查询条件
		/// </summary>
		/// <param name="FieldName">字段名</param>
		/// <param name="ValueString">两个值之间的值</param>
		/// <param name="ValueStringEnd">值最后的范围值</param>
		public virtual void AddBetween(String FieldName, String ValueString,String ValueStringEnd,Boolean hasQ=true)
		{
			ZmQueryCondition addUnit = new ZmQueryCondition();
			addUnit.FieldName = FieldName;
			// ValueStringEnd is set only by the AddBetween overloads, so every other condition
			// leaves it null.
			addUnit.Relation = Core2.ResourceKeys.aknk();
			// With hasQ, each bound is placed between two aiyr() strings exactly as given. With
			// hasQ false, it is used as is.
			addUnit.ValueString = hasQ?Core2.ResourceKeys.aiyr()+ValueString+Core2.ResourceKeys.aiyr():ValueString;
			addUnit.ValueStringEnd = hasQ?Core2.ResourceKeys.aiyr()+ValueStringEnd+Core2.ResourceKeys.aiyr():ValueStringEnd;
			
			base.Add(addUnit);
		}

		/// <summary>
		/// 添加一个BETWEEN的查询条件
		/// </summary>
		/// <param name="FieldName">字段名</param>
		/// <param name="ValueString">两个值之间的值</param>
		/// <param name="ValueStringEnd">值最后的范围值</param>
		public virtual void AddBetween(String FieldName, Int32 ValueString,Int32 ValueStringEnd,Boolean hasQ=true)
		{
			ZmQueryCondition addUnit = new ZmQueryCondition();
			addUnit.FieldName = FieldName;
			addUnit.Relation = Core2.ResourceKeys.aknk();
			// Integers are wrapped by default here, since hasQ defaults to true, unlike the
			// IConvertible AddCondition.
			addUnit.ValueString = hasQ?Core2.ResourceKeys.aiyr()+ValueString.ToString()+Core2.ResourceKeys.aiyr():ValueString.ToString();
			addUnit.ValueStringEnd = hasQ?Core2.ResourceKeys.aiyr()+ValueStringEnd.ToString()+Core2.ResourceKeys.aiyr():ValueStringEnd.ToString();
			
			base.Add(addUnit);
		}

		/// <summary>
		/// 添加一个字符串的条件用于SQL
		/// </summary>
		/// <param name="FieldName">字段名</param>
		/// <param name="Relation">关系</param>
		/// <param name="ValueString">值</param>
		/// <param name="hasQ"></param>
		public virtual void AddCondition(String FieldName, String Relation, String ValueString , Boolean hasQ=true)
		{
			ZmQueryCondition addUnit = new ZmQueryCondition();
			addUnit.FieldName = FieldName;
			addUnit.Relation = Relation;
			// A null ValueString with hasQ gives just the two aiyr() strings, because C#
			// concatenation treats null as empty.
			addUnit.ValueString = hasQ?Core2.ResourceKeys.aiyr()+ValueString+Core2.ResourceKeys.aiyr():ValueString;
			
			base.Add(addUnit);
		}

		/// <summary>
		/// 添加一个字符串的条件用于SQL
		/// </summary>
		/// <param name="FieldName">字段名</param>
		/// <param name="Relation">关系</param>
		/// <param name="ValueBool">值</param>
		public virtual void AddCondition(String FieldName, String Relation, Boolean ValueBool,Boolean hasQ=false)
		{
			ZmQueryCondition addUnit = new ZmQueryCondition();
			addUnit.FieldName = FieldName;
			addUnit.Relation = Relation;
			// Boolean.ToString yields "True" or "False".
			addUnit.ValueString = hasQ?Core2.ResourceKeys.aiyr()+ValueBool.ToString()+Core2.ResourceKeys.aiyr():ValueBool.ToString();
			
			base.Add(addUnit);
		}

		/// <summary>
		/// 添加一个整型的数据
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="Relation"></param>
		/// <param name="ValueIConvertible"></param>
		public virtual void AddCondition(String FieldName, String Relation, IConvertible ValueIConvertible,Boolean hasQ=false)
		{
			ZmQueryCondition addUnit = new ZmQueryCondition();
			addUnit.FieldName = FieldName;
			addUnit.Relation = Relation;
			// ToString() follows the current culture, so a double such as 1.5 may print with a
			// comma as the decimal separator.
			addUnit.ValueString = hasQ?Core2.ResourceKeys.aiyr()+ValueIConvertible.ToString()+Core2.ResourceKeys.aiyr():ValueIConvertible.ToString();
			
			base.Add(addUnit);
		}
		
		/// <summary>
		/// 添加一个字符串的条件用于SQL
		/// </summary>
		/// <param name="FieldName">字段名</param>
		/// <param name="Relation">关系</param>
		/// <param name="ValueString">值</param>
		public virtual void Add(String FieldName, String Relation, String ValueString,Boolean hasQ = true)
		{
			// The Add overloads only forward. The overload is picked by the value's static type: a
			// String comes here, a Boolean goes to the bool form, and other IConvertibles such as
			// Int32 go to the IConvertible form.
			AddCondition(FieldName,Relation,ValueString,hasQ);
			
		}
	
        /// <summary>
        /// 添加一个字符串的条件用于SQL
        /// </summary>
        /// <param name="FieldName">字段名</param>
        /// <param name="Relation">关系</param>
        /// <param name="ValueBool">值</param>
        public virtual void Add(String FieldName, String Relation, Boolean ValueBool,Boolean hasQ=false)
        {
            AddCondition(FieldName,Relation,ValueBool,hasQ);
        }

		/// <summary>
		/// 添加一个整型的数据
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="Relation"></param>
		/// <param name="ValueIConvertible"></param>
		public virtual void Add(String FieldName, String Relation, IConvertible ValueIConvertible,Boolean hasQ=false)
		{
			AddCondition(FieldName,Relation,ValueIConvertible,hasQ);
		}

		/// <summary>
		/// Each hash becomes one condition through FormHash, appended in list order after any
		/// existing conditions.
		/// </summary>
		internal virtual void AddFromHashList(ZmHashList hashList)
		{
			foreach (ZmHash hash in hashList)
			{
				ZmQueryCondition unit = new ZmQueryCondition();
				unit.FormHash(hash);
				base.Add(unit);
			}
		}
	}
}
