namespace Core
{
    /// <summary>
    /// 分享控件模型. Registered in ModelRegistry2 for the shareCtr tag style; its share settings
    /// and rendering come from BaseDesignModel.
    /// </summary>
    internal class ShareControlModel : QuanoTec.Design.BaseDesignModel
    {
        public ShareControlModel() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.shareCtr);
        }
    }
}
