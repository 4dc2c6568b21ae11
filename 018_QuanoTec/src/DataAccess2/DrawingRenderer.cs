/*
 * Renders a drawing control tree to image bytes through an IDrawingControl service taken from the
 * request context, and saves them as a file under the web root. RenderToHash builds the file name
 * and saves the file through SaveImage. It then returns the file path and a URL in a ZmHash, and
 * AddRenderedImage passes that path on as a sized image.
 */
using System;
using System.IO;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;

namespace DataAccess2
{
    internal class DrawingRenderer
    {
        #region 重载服务
        
        IDrawingControl __serv;

        /// <summary>
        /// Looked up on first access and then cached. A null result is not cached, so the lookup
        /// repeats on the next access.
        /// </summary>
        public IDrawingControl DrawingControl
        {
            get
            {
                if (__serv == null)
                {
                    var obj = HttpContextStatic.GetService(typeof(IDrawingControl)) as IDrawingControl;
                    __serv = obj;
                }
                return __serv;
            }
        }
        #endregion
        
        public byte[] RenderBytes(DrawingControlBase page, DrawingControlConfig config)
        {
            return DrawingControl.DrawControlCore(page, config);
        }

        /// <summary>
        /// Rendering runs before any disk work, so a rendering exception leaves the disk untouched.
        /// Failures throw rather than returning false.
        /// </summary>
        public bool SaveImage(DrawingControlBase formPage, DrawingControlConfig config, string imgFile)
        {
            byte[] img = RenderBytes(formPage, config);
            FileInfo file = new FileInfo(imgFile);
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            if (file.Exists)
            {
                file.Delete();
            }

            File.WriteAllBytes(imgFile, img);
            return true;
        }

        internal static ZmHash RenderToHash(DrawingControlBase page, DrawingControlConfig config)
        {
            DrawingRenderer drawCore = new DrawingRenderer();
            // The upper bound of Random.Next is exclusive, so the number runs from 10000 to 99998.
            int ran = new Random().Next(10000, 99999);
            string timeStr = DateTime.Now.ToString(ResourceKeys.allb());

            string name = config.Key.ToString() + timeStr + ran.ToString() + ResourceKeys.ajph();
            string ide = AppEnvironment.ProjectIdString(AppEnvironment.CurProject);
            if (!string.IsNullOrEmpty(ide))
            {
                //如果有ide那么前面切到对应目录
                name = Path.Combine(ide, name);
            }

            string filePath = Path.Combine(AppEnvironment.WwwrootFullPath(), name);
            // Backslashes left by Path.Combine become forward slashes for the URL.
            string urlExt = AppEnvironment.DefaultIndexFile + ResourceKeys.ajsh() + name.Replace('\\', '/');

            drawCore.SaveImage(page, config, filePath);

            ZmHash hash = new ZmHash();
            hash.Set(ResourceKeys.aufv(), filePath);
            hash.Set(ResourceKeys.aufw(), urlExt);
            return hash;
        }

        /// <summary>
        /// Only the saved path is used here; the URL in the hash is dropped.
        /// </summary>
        public static void AddRenderedImage(DrawingControlBase page, DrawingControlConfig config, ZmHashList dataset)
        {
            string file = RenderToHash(page, config).GetStringValue(ResourceKeys.aufv());
            WordUtil.AddImage(dataset, file, page.Width, page.Height);
        }
    }
}
