/*
 * Holds one flow definition: header fields, lists of steps and connecting lines, and extra UI
 * nodes kept as raw hashes. toJsonData and fromJsonData map these to and from a ZmHash under fixed
 * keys, and each step and line writes and reads its own nested hash, so the two methods must use
 * the same keys. The two lists can be null until fromJsonData or AddStep and AddLine create them;
 * the write path and the add methods allow for that.
 */
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Formula
{
    public class FlowDefine : ModelBase, Storage.IHashJsonWriter
    {
        private string sno; //-- 文案编号; 系列号
        private string appNo; //-- 应用编号
        private string category; //-- 文案类型
        private int levelType; //-- 等级类型
        private string remark; //-- 备注
        private string name; //-- 流程名称
        private int cancelEnable;
        private string defaultFormSno;
        /// <summary>
        /// Null until it is assigned, read from a hash or filled by AddStep; toJsonData writes an
        /// empty list in that case.
        /// </summary>
        private ZmModelList<FlowDefineStep> flowDefineStepList;  //-- sub
        private ZmModelList<FlowDefineLine> flowDefineLineList;  //-- sub


        /// <summary>
        /// Stored and written back whole; neither JSON method looks inside it.
        /// </summary>
        private ZmHashList otherNodes;//附加，除必要属性外的UI节点
        /// <summary>
        /// Flags kept as integers, 0 by default, and written out as numbers.
        /// </summary>
        private int supportImage = 0; //是否可上传图片
        private int supportAttach = 0; //是否可添加附件
        private string cusField; //附加自定义属性


        public string Sno { get { return sno; } set { sno = value; } }

        public string AppNo { get { return appNo; } set { appNo = value; } }

        public string Category { get { return category; } set { category = value; } }

        public int LevelType { get { return levelType; } set { levelType = value; } }

        public string Remark { get { return remark; } set { remark = value; } }

        public string Name { get { return name; } set { name = value; } }

        public int CancelEnable { get { return cancelEnable; } set { cancelEnable = value; } }

        public string DefaultFormSno { get { return defaultFormSno; } set { defaultFormSno = value; } }

        /// <summary>
        /// step集合
        /// </summary>
        public ZmModelList<FlowDefineStep> FlowDefineStepList{get{return flowDefineStepList;} set {flowDefineStepList = value;}}

        /// <summary>
        /// line集合
        /// </summary>
        public ZmModelList<FlowDefineLine> FlowDefineLineList { get { return flowDefineLineList; } set { flowDefineLineList = value; } }

        /// <summary>
        /// 其它不必要的属性
        /// </summary>
        public ZmHashList OtherNodes{get{return otherNodes;} set {otherNodes = value;}}

        public int SupportImage { get { return supportImage; } set { supportImage = value; } }

        public int SupportAttach { get { return supportAttach; } set { supportAttach = value; } }

        public string CusField { get { return cusField; } set { cusField = value; } }

 
        /// <summary>
        /// Writes base fields first, then the scalar fields, then steps and lines. The stepNodes
        /// and lineNodes keys are always written, because a null list produces an empty hash list.
        /// For example, two steps and a null line list give stepNodes with two hashes and an empty
        /// lineNodes.
        /// </summary>
        public override void toJsonData(ZmHash hash)
        {
            base.toJsonData(hash);

            hash.Set(Core2.ResourceKeys.akhd() /* "sno" */, Sno);
            hash.Set(Core2.ResourceKeys.avcx() /* "appNo" */, AppNo);
            hash.Set(Core2.ResourceKeys.aqar() /* "category" */, Category);
            hash.Set(Core2.ResourceKeys.asuw() /* "levelType" */, LevelType);
            hash.Set(Core2.ResourceKeys.asqy() /* "remark" */, Remark);
            hash.Set(Core2.ResourceKeys.ajsv() /* "name" */, Name);
            hash.Set(Core2.ResourceKeys.blgt() /* "cancelEnable" */, CancelEnable);
            hash.Set(Core2.ResourceKeys.bonz() /* "defaultFormSno" */, DefaultFormSno);
           
            hash.Set(Core2.ResourceKeys.booa() /* "supportImage" */, SupportImage);
            hash.Set(Core2.ResourceKeys.boob() /* "supportAttach" */, SupportAttach);
            hash.Set(Core2.ResourceKeys.blgf() /* "cusField" */, CusField);

            ZmHashList gg = new ZmHashList();
            if (FlowDefineStepList != null)
            {
                // Each step writes itself into a fresh hash, and list order is kept.
                foreach(var jsonString in FlowDefineStepList)
                {
                    ZmHash hh = new ZmHash();
                    jsonString.toJsonData(hh);
                    gg.Add(hh);
                }
            }
            hash.Set(Core2.ResourceKeys.booc() /* "stepNodes" */, gg);//步骤集合

            ZmHashList ggline = new ZmHashList();
            if (FlowDefineLineList != null)
            {
                foreach (var jsonString in FlowDefineLineList)
                {
                    ZmHash hh = new ZmHash();
                    jsonString.toJsonData(hh);
                    ggline.Add(hh);
                }
            }

            hash.Set(Core2.ResourceKeys.bood() /* "lineNodes" */, ggline);//连线集合

            // OtherNodes is set without per-item conversion, unlike the step and line lists.
            hash.Set(Core2.ResourceKeys.blcy() /* "otherNodes" */, OtherNodes);
        }
 

        /// <summary>
        /// Reverses toJsonData over the same keys, with base fields first. Both lists are always
        /// replaced by new lists, even when the hash holds no entries, so earlier steps and lines
        /// are discarded rather than merged. The stepNodes and lineNodes values must be present as
        /// lists, because a foreach over null throws.
        /// </summary>
        public override void fromJsonData(ZmHash hash)
        {
            base.fromJsonData(hash);

            Sno = hash.GetStringValue(Core2.ResourceKeys.akhd() /* "sno" */);
            AppNo = hash.GetStringValue(Core2.ResourceKeys.avcx() /* "appNo" */);
            Category = hash.GetStringValue(Core2.ResourceKeys.aqar() /* "category" */);
            LevelType = hash.GetIntValue(Core2.ResourceKeys.asuw() /* "levelType" */);
            Remark = hash.GetStringValue(Core2.ResourceKeys.asqy() /* "remark" */);
            Name = hash.GetStringValue(Core2.ResourceKeys.ajsv() /* "name" */);
            CancelEnable = hash.GetIntValue(Core2.ResourceKeys.blgt() /* "cancelEnable" */);
            DefaultFormSno = hash.GetStringValue(Core2.ResourceKeys.bonz() /* "defaultFormSno" */);            
            SupportImage = hash.GetIntValue(Core2.ResourceKeys.booa() /* "supportImage" */);
            SupportAttach = hash.GetIntValue(Core2.ResourceKeys.boob() /* "supportAttach" */);
            CusField = hash.GetStringValue(Core2.ResourceKeys.blgf() /* "cusField" */);


            ZmHashList gg = hash.GetHashListValue(Core2.ResourceKeys.booc() /* "stepNodes" */);
            var fdsList = ZmUtil.newModelList<FlowDefineStep>();
                 foreach (ZmHash hh in gg)
            {
                // Each nested hash becomes a new step in the order it is read, with no check for
                // repeated numbers.
                FlowDefineStep sm = new FlowDefineStep();
                sm.fromJsonData(hh);
                fdsList.Add(sm);
            }
            FlowDefineStepList = fdsList;

            ZmHashList ggline = hash.GetHashListValue(Core2.ResourceKeys.bood() /* "lineNodes" */);
            var fdsLineList = ZmUtil.newModelList<FlowDefineLine>();
            foreach (ZmHash hh in ggline)
            {
                FlowDefineLine sm = new FlowDefineLine();
                sm.fromJsonData(hh);
                fdsLineList.Add(sm);
            }
            FlowDefineLineList = fdsLineList;
            

            // Read back as a raw hash list, matching how toJsonData wrote it.
            OtherNodes = hash.GetHashListValue(Core2.ResourceKeys.blcy() /* "otherNodes" */);
        }


       /// <summary>
       /// Creates the step list on first use, then appends; the same step can be added more than
       /// once.
       /// </summary>
       internal void AddStep(FlowDefineStep value)
        {
            if (FlowDefineStepList == null)
                FlowDefineStepList = ZmUtil.newModelList<FlowDefineStep>();

            FlowDefineStepList.Add(value);
        }

        /// <summary>
        /// Creates the line list the same way on first use; toJsonData then emits the lines under
        /// lineNodes.
        /// </summary>
        internal void AddLine(FlowDefineLine value)
        {
            if (FlowDefineLineList == null)
                FlowDefineLineList = ZmUtil.newModelList<FlowDefineLine>();

            FlowDefineLineList.Add(value);
        }
    }
}
