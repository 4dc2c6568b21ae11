/*
 * Keeps a typed Value and a ZmHash in the message's own keyed storage. toJsonData writes both
 * after the inherited fields. EmptyResponseMessage adds nothing to its base.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using DataAccess2;

namespace App.Wrappers
{
    class ResultMessage<T> : ZmReturnMsg
    {
        internal T Value { get { return this.GetValue<T>(ResourceKeys.ajua()); } set { SetValue(ResourceKeys.ajua(), value); } }
        internal void AssignValue(T c) { Value = c; }
        internal ZmHash Hash { get { return this.GetValue<ZmHash>(ResourceKeys.akiy()); } set { SetValue(ResourceKeys.akiy(), value); } }
        internal void AssignHash(ZmHash c) { Hash = c; }


        /// <summary>
        /// Value and Hash are written under the same resource keys they are stored under, after
        /// base.toJsonData has run.
        /// </summary>
        public override void toJsonData(ZmHash hash)
        {
            base.toJsonData(hash);
            JsonConverter2.SetValue(hash, ResourceKeys.ajua(), Value);
            JsonConverter2.SetValue(hash, ResourceKeys.akiy(), Hash);
        }
    }

    class EmptyResponseMessage : ZmReturnMsg
    {
    }
}
