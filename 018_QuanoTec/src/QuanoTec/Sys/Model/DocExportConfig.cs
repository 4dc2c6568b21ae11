/*
 * Serializable set of export settings: export type and time, output language, range, file type, a
 * text label, paths for the output and an image, and a frame flag. Values are stored as given,
 * with no checks. The language starts as WinCSharp and UseFrame starts as true; all other settings
 * start at their type defaults.
 */
using System;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    public class DocExportConfig
    {
        /// <summary>
        /// 导出类型 = 编辑报表,视图报表
        /// </summary>
        private DocExportType _ExportType;

        public DocExportType ExportType
        {
            get { return _ExportType; }
            set { _ExportType = value; }
        }

        /// <summary>
        /// 导出时间
        /// </summary>
        private DateTime _ExportDateTime;

        /// <summary>
        /// Holds DateTime.MinValue until a caller sets it, since nothing here assigns it.
        /// </summary>
        public DateTime ExportDateTime
        {
            get { return _ExportDateTime; }
            set { _ExportDateTime = value; }
        }

        public DallaRen.LanguageType Languagelype = DallaRen.LanguageType.WinCSharp;
        /// <summary>
        /// 导出范围 = 用户自选,全部数据
        /// </summary>
        public ExportRangeType Rangelype;

        private ExportFileType _FileType;

        /// <summary>
        /// 导出文件类型
        /// </summary>
        public ExportFileType FileType
        {
            get { return _FileType; }
            set { _FileType = value; }
        }

        private string _ExportTypeText;

        public string ExportTypeText
        {
            get { return _ExportTypeText; }
            set { _ExportTypeText = value; }
        }

        private string _ExportPath;

        public string ExportPath
        {
            get { return _ExportPath; }
            set { _ExportPath = value; }
        }

        private string _ExportPathName;

        public string ExportPathName
        {
            get { return _ExportPathName; }
            set { _ExportPathName = value; }
        }

        private string _ImagePathName;

        public string ImagePathName
        {
            get { return _ImagePathName; }
            set { _ImagePathName = value; }

        }

        /// <summary>
        /// Starts true, so the flag stays on unless a caller clears it.
        /// </summary>
        public bool UseFrame = true;
    }
}
