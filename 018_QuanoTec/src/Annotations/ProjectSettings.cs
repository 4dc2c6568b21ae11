/*
 * Defines the XML shape of a project-settings record. ProjectSettings adds ten string properties
 * and two flags on top of DatabaseConfig, which in turn adds a connection string and a database
 * kind to SysSetDatabase. Every ProjectSettings string setter passes its value through
 * TextHelper.TrimOrNull and stores the result in a private backing field, which the getter returns
 * unchanged. The flags and the DatabaseConfig members are plain auto-properties. Every property
 * carries XmlAttribute and the root is named SysProject, so XmlSerializer writes one element whose
 * attributes also include the inherited ConnectionString and DatabaseKind.
 */
using System;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;

namespace Annotations
{
	///<summary>
	/// 系统项目信息 类对象
	/// SysProject
	///</summary>
	[Serializable, System.Xml.Serialization.XmlRoot("SysProject")]
    public class ProjectSettings : App.Scripting.DatabaseConfig
	{
        #region 字段设置
		/// <summary>
		/// Backing fields for the string properties below. They start as null and are assigned only
		/// inside the setters, so each holds whatever TrimOrNull returned for the last assignment.
		/// </summary>
		private string _projectName;
		private string _projectPath;
		private string _projectOwner;
		private string _projectDirectory;
		private string _projectVersion;
		private string _projectTitle;
		private string _projectKey;
		private string _projectRemark;
		private string _projectLayout;
		private string _projectTheme;
		/// <summary>
		/// 允许调试
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool IsEnabled6{get;set;}
		/// <summary>
		/// 名称说明
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectName{get{return _projectName;}set{_projectName = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// FormKeyCtrl动态生成代码
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public bool IsLocked{get;set;}
		/// <summary>
		/// DIY_GZ_FormKeyCtrl
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectPath{get{return _projectPath;}set{_projectPath = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 菜单管理工具
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectOwner{get{return _projectOwner;}set{_projectOwner = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 云软件工具
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectDirectory{get{return _projectDirectory;}set{_projectDirectory = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 自定义类库
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectVersion{get{return _projectVersion;}set{_projectVersion = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 相对路径
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectTitle{get{return _projectTitle;}set{_projectTitle = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 报表模板目录
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectKey{get{return _projectKey;}set{_projectKey = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 格式化程序
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectRemark{get{return _projectRemark;}set{_projectRemark = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// 外部应用
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectLayout{get{return _projectLayout;}set{_projectLayout = TextHelper.TrimOrNull(value);}}
		/// <summary>
		/// ProjectTheme follows the same pattern as the other strings: the setter normalizes
		/// through TrimOrNull, and the getter returns _projectTheme as stored.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string ProjectTheme{get{return _projectTheme;}set{_projectTheme = TextHelper.TrimOrNull(value);}}
		#endregion
	}
}

namespace App.Scripting
{
    /// <summary>
    /// Base of ProjectSettings. Its two properties are serialized as attributes on the derived
    /// class's element as well.
    /// </summary>
    public class DatabaseConfig: QuanoTec.Sys.Model.SysSetDatabase
    {
        /// <summary>
        /// ConnectionString is stored exactly as assigned, without the TrimOrNull step the derived
        /// class applies to its own strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string ConnectionString { get; set; }
        /// <summary>
        /// XmlSerializer writes this enum as the name of its member, not as its numeric value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public QuanoTec.Sys.Model.DatabaseType DatabaseKind { get; set; }
    }
}
