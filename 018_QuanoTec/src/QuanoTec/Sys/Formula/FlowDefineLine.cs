/*
 * Holds one connection in a flow definition: a serial number, a name, the owning definition's
 * serial number, the two endpoint step serials with their port styles, and a custom field. It
 * converts these eight strings to and from a ZmHash. The base class's fields are handled first in
 * both directions.
 */
using System;

namespace QuanoTec.Sys.Formula
{
    /// <summary>
    /// 流程定义连线类
    /// </summary>
    public class FlowDefineLine : com.jalvanix.ixritec.appcom.common.framework.ModelBase
    {
        /// <summary>
        /// Every backing field starts as null and stays that way until a setter or fromJsonData
        /// assigns it.
        /// </summary>
        private String Sno_;
        private String Name_;
        private String DefineSno_;
        private String FmDeStepSno_;
        private String ToDeStepSno_;
        private String FromPort_;
        private String ToPort_;
        private String CusField_;

        public String Sno { get => Sno_; set => Sno_ = value; }
        public String Name { get => Name_; set => Name_ = value; }
        public String DefineSno { get => DefineSno_; set => DefineSno_ = value; }
        /// <summary>
        /// 起始流程定义步骤的流水号
        /// </summary>
        public string FmDeStepSno { get => FmDeStepSno_; set => FmDeStepSno_ = value; }
        /// <summary>
        /// 到达流程定义步骤流水号
        /// </summary>
        public string ToDeStepSno { get => ToDeStepSno_; set => ToDeStepSno_ = value; }
        /// <summary>
        /// 起始点样式
        /// </summary>
        public string FromPort { get => FromPort_; set => FromPort_ = value; }
        /// <summary>
        /// 到达点样式
        /// </summary>
        public string ToPort { get => ToPort_; set => ToPort_ = value; }
        /// <summary>
        /// 自定义属性
        /// </summary>
        public string CusField { get => CusField_; set => CusField_ = value; }

        /// <summary>
        /// Calls the base serializer before adding this class's eight entries. Each resource key
        /// here must match the one fromJsonData reads for the same field. For example, FmDeStepSno
        /// is written under booe and read back under booe, so a round trip restores it.
        /// </summary>
        public override void toJsonData(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            base.toJsonData(hash);
            hash.Set(Core2.ResourceKeys.akhd(), Sno);
            hash.Set(Core2.ResourceKeys.ajsv(), Name);
            hash.Set(Core2.ResourceKeys.blfz(), DefineSno);
            hash.Set(Core2.ResourceKeys.booe(), FmDeStepSno);
            hash.Set(Core2.ResourceKeys.boof(), ToDeStepSno);
            hash.Set(Core2.ResourceKeys.boog(), FromPort);
            hash.Set(Core2.ResourceKeys.booh(), ToPort);
            hash.Set(Core2.ResourceKeys.blgf(), CusField);
        }

        /// <summary>
        /// Every field is assigned from the hash, so values set before this call are replaced by
        /// whatever GetStringValue returns for each key.
        /// </summary>
        public override void fromJsonData(com.jalvanix.ixritec.appcom.common.framework.ZmHash hash)
        {
            base.fromJsonData(hash);
            Sno = hash.GetStringValue(Core2.ResourceKeys.akhd());
            Name = hash.GetStringValue(Core2.ResourceKeys.ajsv());
            DefineSno = hash.GetStringValue(Core2.ResourceKeys.blfz());
            FmDeStepSno = hash.GetStringValue(Core2.ResourceKeys.booe());
            ToDeStepSno = hash.GetStringValue(Core2.ResourceKeys.boof());
            FromPort = hash.GetStringValue(Core2.ResourceKeys.boog());
            ToPort = hash.GetStringValue(Core2.ResourceKeys.booh());
            CusField = hash.GetStringValue(Core2.ResourceKeys.blgf());
        }
    }
}
