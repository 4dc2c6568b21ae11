/*
 * Creates image thumbnails by delegating to an IDrawing service. The service is resolved from
 * HttpContextStatic on first use and cached in a static field shared by all callers.
 * CreateThumbnailResult wraps the service's boolean result in a ZmReturnMsg, while CreateThumbnail
 * returns the boolean directly.
 */
namespace Storage
{
    class ThumbnailHelper
    {
        static com.jalvanix.ixritec.plugin.drawing.IDrawing drawingService;

        internal static com.jalvanix.ixritec.plugin.drawing.IDrawing GetDrawingService()
        {
            // The lookup repeats on each call until it yields an IDrawing. A null result or
            // another type leaves the field null.
            if (drawingService == null)
            {
                drawingService = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetService(typeof(com.jalvanix.ixritec.plugin.drawing.IDrawing)) as com.jalvanix.ixritec.plugin.drawing.IDrawing;
            }
            return drawingService;
        }

        /// <summary>
        /// 生成图片缩略图
        /// </summary>
        /// <param name="srcPath">相对于web根目录的相对路径</param>
        /// <param name="thumbPath">相对于web根目录的相对路径</param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg CreateThumbnailResult(string srcPath, string thumbPath, int width, int height, string mode)
        {
            // Only the two paths and the two sizes reach MakeThumb. The mode argument is not
            // passed on.
            if (!GetDrawingService().MakeThumb(srcPath, thumbPath, width, height))
            {
                // A false result from MakeThumb becomes an error message asking the caller to
                // confirm the file exists.
                return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg("请确认文件已经存在。");
            }
            return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg();
        }

        #region 原本的生成缩略图

        /// <summary>
        /// 申成缩略图
        /// </summary>
        /// <param name="srcPath">相对于web根目录的相对路径</param>
        /// <param name="thumbPath">相对于web根目录的相对路径</param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns>true:申成成功</returns>
        internal static bool CreateThumbnail(string srcPath, string thumbPath, int width, int height)
        {
            return GetDrawingService().MakeThumb(srcPath, thumbPath, width, height);
        }

        #endregion
    }
}
