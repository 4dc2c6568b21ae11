/*
 * Holds one query condition: a field name, a relation, and one or two value strings, the second
 * set by the aknk() range conditions that ZmQueryConditionList builds. FormHash and ToHash move
 * the four values to and from a ZmHash under the bogz(), bjdj(), bjcq() and boha() keys, after the
 * ModelBase part.
 */
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.db;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	/// <summary>
	/// 查询的条件类
	/// </summary>
	public class ZmQueryCondition : ModelBase
	{
	    #region 对象属性
		private string _FieldName;

        internal string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

		private string _Relation;

        internal string Relation
        {
            get { return _Relation; }
            set { _Relation = value; }
        }

		private string _ValueString;

        internal string ValueString
        {
            get { return _ValueString; }
            set { _ValueString = value; }
        }

		private string _ValueStringEnd;

        internal string ValueStringEnd
        {
            get { return _ValueStringEnd; }
            set { _ValueStringEnd = value; }
        }

		#endregion
		/// <summary>
		/// 从HashMap中读取对象内容
		/// </summary>
		/// <param name="hash"></param>
		public override void FormHash(ZmHash hash)
		{
			// Base fields come first, then the four keys this class owns. ToHash writes the same
			// keys, so a round trip keeps all four values.
			base.FormHash(hash);

            this.FieldName = hash.GetStringValue(Core2.ResourceKeys.bogz());

			this.Relation = hash.GetStringValue(Core2.ResourceKeys.bjdj());

			this.ValueString = hash.GetStringValue(Core2.ResourceKeys.bjcq());

			this.ValueStringEnd = hash.GetStringValue(Core2.ResourceKeys.boha());

		}

		/// <summary>
		/// 取得对象的内容
		/// </summary>
		/// <returns></returns>
		public override void ToHash(ZmHash hash)
		{
			base.ToHash(hash);
			hash.Set(Core2.ResourceKeys.bogz(),this.FieldName);

			hash.Set(Core2.ResourceKeys.bjdj(),this.Relation);

			hash.Set(Core2.ResourceKeys.bjcq(),this.ValueString);

			hash.Set(Core2.ResourceKeys.boha(),this.ValueStringEnd);

		}

		/// <summary>
		/// 取得没有引号的值
		/// </summary>
		/// <returns></returns>
        public string getValueStringNoQuote()
        {
            // Removes the aiyr() wrapping that ZmQueryConditionList adds around values when hasQ
            // is true, through StringUtil.TrimByString.
            return StringUtil.TrimByString(ValueString, Core2.ResourceKeys.aiyr());
        }

        public string getValueStringEndNoQuote() {
            // Does the same for the end value of a range condition.
            return StringUtil.TrimByString(ValueStringEnd, Core2.ResourceKeys.aiyr());
        }
    }
}
