//flow: FlowDefineStep.cs 

using System;
using com.jalvanix.ixritec.appcom.common.framework;
namespace  QuanoTec.Sys.Formula
{

    /// <summary>
    /// 流程定义步骤
    /// </summary>
    public class FlowDefineStep : ModelBase
    {
        /// <summary>
        /// 模型步骤
        /// </summary>
        private String sno;
        
        /// <summary>
        /// 所在流程定义
        /// </summary>
        private String defineSno;
        
        /// <summary>
        /// 图形标识
        /// </summary>
        private String tag;
        
        /// <summary>
        /// X坐标
        /// </summary>
        private int px;
        
        /// <summary>
        /// Y坐标
        /// </summary>
        private int py;
        
        /// <summary>
        /// 调用流程
        /// </summary>
        private String callFlowSno;
        
        /// <summary>
        /// 指定表单
        /// </summary>
        private String formSno;
        
        /// <summary>
        /// 参与者类型
        /// </summary>
        private int actorType;
        
        /// <summary>
        /// 参与者编号
        /// </summary>
        private String actorSno;
        
        /// <summary>
        /// 角色参与方式
        /// </summary>
        private int roleJoinModel;
        
        /// <summary>
        /// 是否可撤回
        /// </summary>
        private int cancelEnable;
        
        /// <summary>
        /// 备注
        /// </summary>
        private String remark;
        
        /// <summary>
        /// 名称
        /// </summary>
        private String name;
        
        /// <summary>
        /// 自定义字段
        /// </summary>
        private String cusField;
        
        /// <summary>
        /// 参与者字段
        /// </summary>
        private String actorField;
        
        /// <summary>
        /// 组织机构级别
        /// </summary>
        private int actorLevel;
        
        /// <summary>
        /// 允许跳转到步骤
        /// </summary>
        private int isJump;
        
        /// <summary>
        /// 允许撤回到步骤
        /// </summary>
        private int isWithdraw;
        
        /// <summary>
        /// 允许转办步骤是否可用
        /// </summary>
        private int isTransfer;
        
        /// <summary>
        /// 允许会签步骤是否可用
        /// </summary>
        private int isEndorse;
        
        /// <summary>
        /// 允许驳回到步骤
        /// </summary>
        private int isReject;
        
        /// <summary>
        /// 需要参与者选择
        /// </summary>
        private int needActor;
        
        /// <summary>
        /// 是否虚拟步骤
        /// </summary>
        private int isVirtual;
        
        /// <summary>
        /// 空审批者处理方式
        /// </summary>
        private int approverNull;

        /// <summary>
        /// All properties forward straight to their backing fields with no checks, so any string,
        /// including null, and any int is stored exactly as given.
        /// </summary>
        public string Sno { get =>sno; set=>sno = value; } 
        public string DefineSno { get =>defineSno; set=>defineSno = value; } 
        public string Tag { get =>tag; set=>tag = value; } 
        /// <summary>
        /// Px and Py are plain ints; toJsonData stores them with Set, and fromJsonData reads them
        /// back with GetIntValue.
        /// </summary>
        public int Px { get =>px; set=>px = value; } 
        public int Py { get =>py; set=>py = value; } 
        public string CallFlowSno { get =>callFlowSno; set=>callFlowSno = value; } 
        public string FormSno { get =>formSno; set=>formSno = value; } 
        /// <summary>
        /// ActorType, RoleJoinModel, CancelEnable, ActorLevel and the Is-, NeedActor and
        /// ApproverNull values are ints, not bools, and nothing here limits them to 0 and 1 or any
        /// other range.
        /// </summary>
        public int ActorType { get =>actorType; set=>actorType = value; } 
        public string ActorSno { get =>actorSno; set=>actorSno = value; } 
        public int RoleJoinModel { get =>roleJoinModel; set=>roleJoinModel = value; } 
        public int CancelEnable { get =>cancelEnable; set=>cancelEnable = value; } 
        public string Remark { get =>remark; set=>remark = value; } 
        public string Name { get =>name; set=>name = value; } 
        public string CusField { get =>cusField; set=>cusField = value; } 
        public string ActorField { get =>actorField; set=>actorField = value; } 
        public int ActorLevel { get =>actorLevel; set=>actorLevel = value; } 
        public int IsJump { get =>isJump; set=>isJump = value; } 
        public int IsWithdraw { get =>isWithdraw; set=>isWithdraw = value; } 
        public int IsTransfer { get =>isTransfer; set=>isTransfer = value; } 
        public int IsEndorse { get =>isEndorse; set=>isEndorse = value; } 
        public int IsReject { get =>isReject; set=>isReject = value; } 
        public int NeedActor { get =>needActor; set=>needActor = value; } 
        public int IsVirtual { get =>isVirtual; set=>isVirtual = value; } 
        public int ApproverNull { get =>approverNull; set=>approverNull = value; } 
        /// <summary>
        /// Writes the base fields first, then each property under a key from ResourceKeys. Every
        /// key call here must match the call fromJsonData uses for the same property, or that value
        /// won't come back under the right property after a round trip.
        /// </summary>
        public override void toJsonData(ZmHash hash)
        {
            base.toJsonData(hash);
            hash.Set(Core2.ResourceKeys.akhd(), this.Sno);
            hash.Set(Core2.ResourceKeys.blfz(), this.DefineSno);
            hash.Set(Core2.ResourceKeys.awkf(), this.Tag);
            // Int properties go to Set as ints, not text, and fromJsonData reads these keys back
            // with GetIntValue.
            hash.Set(Core2.ResourceKeys.ahqn(), this.Px);
            hash.Set(Core2.ResourceKeys.bjgo(), this.Py);
            hash.Set(Core2.ResourceKeys.booi(), this.CallFlowSno);
            hash.Set(Core2.ResourceKeys.alko(), this.FormSno);
            hash.Set(Core2.ResourceKeys.avbf(), this.ActorType);
            hash.Set(Core2.ResourceKeys.avbg(), this.ActorSno);
            hash.Set(Core2.ResourceKeys.blgs(), this.RoleJoinModel);
            hash.Set(Core2.ResourceKeys.blgt(), this.CancelEnable);
            hash.Set(Core2.ResourceKeys.asqy(), this.Remark);
            hash.Set(Core2.ResourceKeys.ajsv(), this.Name);
            hash.Set(Core2.ResourceKeys.blgf(), this.CusField);
            hash.Set(Core2.ResourceKeys.blgw(), this.ActorField);
            hash.Set(Core2.ResourceKeys.blgz(), this.ActorLevel);
            hash.Set(Core2.ResourceKeys.blhb(), this.IsJump);
            hash.Set(Core2.ResourceKeys.blhd(), this.IsWithdraw);
            hash.Set(Core2.ResourceKeys.blhf(), this.IsTransfer);
            hash.Set(Core2.ResourceKeys.blhh(), this.IsEndorse);
            hash.Set(Core2.ResourceKeys.blhj(), this.IsReject);
            hash.Set(Core2.ResourceKeys.blhl(), this.NeedActor);
            // ApproverNull and IsVirtual come in the reverse of their declaration order here and
            // in fromJsonData; each value is paired with its property by key.
            hash.Set(Core2.ResourceKeys.blhn(), this.ApproverNull);
            hash.Set(Core2.ResourceKeys.blgv(), this.IsVirtual);
        } 
        /// <summary>
        /// Restores the state that toJsonData writes: base fields first, then each property read by
        /// the same key, with GetStringValue for string properties and GetIntValue for int
        /// properties. Adding a property means adding a matching line to both methods.
        /// </summary>
        public override void fromJsonData(ZmHash hash)
        {
            base.fromJsonData(hash);
            // Every property is assigned, so values set earlier on this object are replaced by
            // whatever the hash returns for each key.
            this.Sno = hash.GetStringValue(Core2.ResourceKeys.akhd());
            this.DefineSno = hash.GetStringValue(Core2.ResourceKeys.blfz());
            this.Tag = hash.GetStringValue(Core2.ResourceKeys.awkf());
            this.Px = hash.GetIntValue(Core2.ResourceKeys.ahqn());
            this.Py = hash.GetIntValue(Core2.ResourceKeys.bjgo());
            this.CallFlowSno = hash.GetStringValue(Core2.ResourceKeys.booi());
            this.FormSno = hash.GetStringValue(Core2.ResourceKeys.alko());
            this.ActorType = hash.GetIntValue(Core2.ResourceKeys.avbf());
            this.ActorSno = hash.GetStringValue(Core2.ResourceKeys.avbg());
            this.RoleJoinModel = hash.GetIntValue(Core2.ResourceKeys.blgs());
            this.CancelEnable = hash.GetIntValue(Core2.ResourceKeys.blgt());
            this.Remark = hash.GetStringValue(Core2.ResourceKeys.asqy());
            this.Name = hash.GetStringValue(Core2.ResourceKeys.ajsv());
            this.CusField = hash.GetStringValue(Core2.ResourceKeys.blgf());
            this.ActorField = hash.GetStringValue(Core2.ResourceKeys.blgw());
            this.ActorLevel = hash.GetIntValue(Core2.ResourceKeys.blgz());
            this.IsJump = hash.GetIntValue(Core2.ResourceKeys.blhb());
            this.IsWithdraw = hash.GetIntValue(Core2.ResourceKeys.blhd());
            this.IsTransfer = hash.GetIntValue(Core2.ResourceKeys.blhf());
            this.IsEndorse = hash.GetIntValue(Core2.ResourceKeys.blhh());
            this.IsReject = hash.GetIntValue(Core2.ResourceKeys.blhj());
            this.NeedActor = hash.GetIntValue(Core2.ResourceKeys.blhl());
            this.ApproverNull = hash.GetIntValue(Core2.ResourceKeys.blhn());
            this.IsVirtual = hash.GetIntValue(Core2.ResourceKeys.blgv());
        } 

    }

}

//end FlowDefineStep
