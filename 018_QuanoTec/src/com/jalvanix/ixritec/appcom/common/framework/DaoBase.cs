/*
 * Base data-access object that writes one model to the table named by TableName through its
 * BaseProvider. Its virtual hooks are empty, and subclasses fill them to map the model into column
 * fields and parameters. Inserts and updates call PrepareParams for the values and
 * PrepareWhereParams for the conditions, then pass everything to the provider.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 所有相关Dao的基类，提供基本的增删改查处理能力
    /// </summary>
    public class DaoBase
    {
        /// <summary>
        /// 与本Dao对应的数据操作类
        /// </summary>
        internal BaseProvider provider;
        /// <summary>
        /// 对应数据库表的名称
        /// </summary>
        internal virtual string TableName()
        {
            // override
            return ResourceKeys.ahpr();
        }

        /// <summary>
        ///  由派生类来完成hash表转换为mode的处理
        /// </summary>
        internal virtual void OnResult(ModelBase model, ZmReturnMsg message)
        {
            // override
        }
        /// <summary>
        ///  由派生类来完成hash表转换为mode的处理
        /// </summary>
        internal virtual void OnStatus(ModelBase model, bool flag)
        {
            // override
        }

        internal virtual void OnQuery(ZmQueryTable query)
        {
        }

        /// <summary>
        /// 默认支持增加操作
        /// </summary>
        internal virtual void InsertRecord(ModelBase model, ZmStr2StrHash fields, TalreViaParamList parameters)
        {
            // Both hooks write into the same fields and parameters, so any where values a subclass
            // adds are passed to Insert together with the column values. The provider must be set
            // before this runs.
            PrepareParams(model, fields, parameters);
            PrepareWhereParams(model, fields, parameters);
            provider.Insert(TableName(), fields, parameters);
        }
        /// <summary>
        /// 由派生类来完成hash表转换为mode的处理 
        /// </summary>
        internal virtual void PrepareParams(ModelBase model, ZmStr2StrHash fields, TalreViaParamList parameters)
        {
            // override
        }

        /// <summary>
        /// 由派生类来完成hash表转换为mode的处理
        /// </summary>
        internal virtual void PrepareParams(ModelBase model, ZmReturnMsg message)
        {
            // override
        }

        /// <summary>
        /// 由派生类来完成hash表转换为mode的处理
        /// </summary>
        internal virtual void PrepareWhereParams(ModelBase model, ZmStr2StrHash fields, TalreViaParamList parameters)
        {
            // override
        }

        /// <summary>
        /// 默认支持修改操作
        /// </summary>
        private void UpdateRecord(ModelBase model, ZmStr2StrHash fields, TalreViaParamList parameters)
        {
            PrepareParams(model, fields, parameters);
            // Conditions go into new collections, separate from the values being set, so
            // PrepareWhereParams output reaches Update as its where part instead of being mixed
            // with the columns that change.
            ZmStr2StrHash whereFields = new ZmStr2StrHash();
            TalreViaParamList whereParameters = new TalreViaParamList();
            PrepareWhereParams(model, whereFields, whereParameters);
            provider.Update(TableName(), fields, parameters, whereFields, whereParameters);
        }
    }
}
