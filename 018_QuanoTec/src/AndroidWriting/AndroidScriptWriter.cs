/*
 * Makes the Java visitor target Android: it reports Android as its output language, and when the
 * default header is requested it passes one namespace line and then three Android using lines to
 * WriteUsingData.
 */
namespace AndroidWriting
{
    /// <summary>
    /// 导出为安卓专用代码
    /// </summary>
    internal class AndroidScriptWriter : App.Literals.JavaVisitor
    {
        /// <summary>
        /// 导出语言
        /// </summary>
        public override DallaRen.LanguageType OutLanguage { get { return DallaRen.LanguageType.Android; } }
        internal AndroidScriptWriter(DallaRen.Options options) : base(options)
        {

        }

        /// <summary>
        /// 写入默认的using头部代码
        /// </summary>
        public override void WriteDefaultUsingData()
        {
            // The namespace line goes first so it comes before the using lines in the header.
            this.WriteUsingData("namespace ZmMe.Droid.app.View;");
            this.WriteUsingData("using Android;");
            this.WriteUsingData("using Android.App;");
            this.WriteUsingData("using Android.OS;");
        }
    }
}
