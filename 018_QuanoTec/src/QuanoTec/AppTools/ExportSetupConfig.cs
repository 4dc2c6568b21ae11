/*
 * Holds the settings for one export or installer build: target and package type, output and WiX
 * tool paths, manufacturer, website and version code, whether the CEF runtime is bundled, and
 * three optional custom images. Every member is a plain backing field behind a property, with no
 * validation and no links between properties. Callers fill the public setters. Title, FullName,
 * Name and ExportOutputPath have internal setters, so only code in this assembly can assign them.
 */
using System;

namespace QuanoTec.AppTools
{
    public class ExportSetupConfig
    {
        private ExportSetupType _ExportType;
        public ExportSetupType ExportType { get { return _ExportType; } set { _ExportType = value; } }
        private ExportSetupPackageType _PackageType;
        public ExportSetupPackageType PackageType { get { return _PackageType; } set { _PackageType = value; } }

        private string _ExportPath;
        public string ExportPath { get { return _ExportPath; } set { _ExportPath = value; } }

        private string _Manufacturer;
        public string Manufacturer { get { return _Manufacturer; } set { _Manufacturer = value; } }

        private string _WebsiteUrl;
        public string WebsiteUrl { get { return _WebsiteUrl; } set { _WebsiteUrl = value; } }

        private string _RunVersionCode;
        public string RunVersionCode { get { return _RunVersionCode; } set { _RunVersionCode = value; } }

        private bool _HasCefRunTime;
        public bool HasCefRunTime { get { return _HasCefRunTime; } set { _HasCefRunTime = value; } }



        /// <summary>
        /// Each Custom* flag sits next to a path property, but this class does not tie them
        /// together. A path may be set while its flag is false, or left null while the flag is
        /// true.
        /// </summary>
        private bool _CustomFormSmallPngImage;
        public bool CustomFormSmallPngImage { get { return _CustomFormSmallPngImage; } set { _CustomFormSmallPngImage = value; } }

        private string _FormSmallPngImagePath;
        public string FormSmallPngImagePath { get { return _FormSmallPngImagePath; } set { _FormSmallPngImagePath = value; } }


        private bool _CustomLoadingImage;
        public bool CustomLoadingImage { get { return _CustomLoadingImage; } set { _CustomLoadingImage = value; } }

        private string _LoadingImagePath;
        public string LoadingImagePath { get { return _LoadingImagePath; } set { _LoadingImagePath = value; } }

        private bool _CustomAppIcoImage;
        public bool CustomAppIcoImage { get { return _CustomAppIcoImage; } set { _CustomAppIcoImage = value; } }

        private string _AppIcoImagePath;
        public string AppIcoImagePath { get { return _AppIcoImagePath; } set { _AppIcoImagePath = value; } }

        /// <summary>
        /// This is a value type, so it stays DateTime.MinValue until a caller assigns it.
        /// </summary>
        private DateTime _ExportDateTime;
        public DateTime ExportDateTime { get { return _ExportDateTime; } set { _ExportDateTime = value; } }

        private string _Title;
        /// <summary>
        /// Title, FullName and Name are read-only outside this assembly.
        /// </summary>
        public string Title { get { return _Title; } internal set { _Title = value; } }

        private string _FullName;
        public string FullName { get { return _FullName; } internal set { _FullName = value; } }

        private string _Name;
        public string Name { get { return _Name; } internal set { _Name = value; } }

        private string _WixToolPath;
        /// <summary>
        /// Stored as given. Nothing here checks that the path exists.
        /// </summary>
        public string WixToolPath { get { return _WixToolPath; } set { _WixToolPath = value; } }


        private string _ExportOutputPath;
        /// <summary>
        /// Only code inside this assembly can set this, unlike ExportPath, which any caller can
        /// set.
        /// </summary>
        public string ExportOutputPath { get { return _ExportOutputPath; } internal set { _ExportOutputPath = value; } }



    }
}
