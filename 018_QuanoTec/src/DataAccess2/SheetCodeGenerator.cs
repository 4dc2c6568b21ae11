/*
 * Builds generated source text for one page definition and writes it to disk or to an in-memory
 * table on the project context. Callers first supply the shared state through the setters: project
 * context, language set, page definition and the name parts. InitializeWriter must then create the
 * writer, before any write. Namespace helpers combine root, base and fixed segments through the
 * project's namespace rule, and CreateOutputFolders turns those segments into folders. Script
 * snippets are packed with Join*Script into separator-delimited fields and later split back into
 * body, imports and config before reaching the writer. SaveFile is the final step: in debug mode
 * text goes to the project's label table, otherwise into files.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.ZmTemplate;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System.Collections.Generic;
using QuanoTec.Sys.Global;
using Core2;
using Utilities;
using Core;
using Binding;
using App.Localization;
using App.Codegen;
using CodeGeneration;
using QuanoTec.Sys.Utils;

namespace DataAccess2
{
	/// <summary>
	/// 所有生成类的父类
	/// </summary>
	internal class SheetCodeGenerator
	{
		/// <summary>
		/// 上传文件的根目录 默认
		/// </summary>
		internal const string WebRootFolder = "wwwroot";
		/// <summary>
		/// 当前动态对象名
		/// </summary>
		internal const string CurrentObjectKey = "curObj";

		/// <summary>
		/// $vwbill_getSheetClass 判断返回的代码阈值,取$curObj.EntityName 表对象均包含类型数据
		/// </summary>
		internal const string GetSheetClassKey = "getSheetClass";
		/// <summary>
		/// $vwbill_getSheetStyle 判断返回的代码阈值
		/// </summary>
		internal const string GetSheetStyleKey = "getSheetStyle";

		/// <summary>
		/// Resource-backed text fields, read once when the type is first used; they are static and
		/// mutable, so a change affects every generator.
		/// </summary>
		internal static string LeadingText = ResourceKeys.ajto();

		internal static string TrailingText = ResourceKeys.aufn();

		internal static string OpeningText = ResourceKeys.amcn();

		internal static string ClosingText = ResourceKeys.aqcn();

		/// <summary>
		/// Optional overrides: when set, these win over values derived from the page definition or
		/// global settings; baseNamespace and subNamespace have no fallback and stay null until
		/// set.
		/// </summary>
		private string fileBaseName; // 生成文件名
		private string rootNamespaceName;
		private string appName;
		private string categoryName;
		private string baseNamespace;
		private string subNamespace;

		/// <summary>
		/// Shared collaborators; most members dereference them without null checks, so their
		/// setters must run before generation starts.
		/// </summary>
		private SystemDataCache projectContext; //主配置信息
		private GenCodeLanguageSet languageSet; //当前待生成脚本的配置信息
		private PageViewModel pageDefinition; //当前待生成脚本的业务对象


		private UiTransWriter writer; //脚本数据对象
		/// <summary>
		/// Number of leading namespace segments that CreateOutputFolders skips when building the
		/// output path.
		/// </summary>
		internal int skipLevels; //目录生成层数

		internal string ModelClassName()
		{
			return ResourceKeys.amhy();
		}

		internal string ListClassName()
		{
			return ResourceKeys.asil();
		}

		internal string TableName()
		{
			return ResourceKeys.akrg();
		}

		internal string KeyName()
		{
			return ResourceKeys.aqnj();
		}

		internal bool UsesFourInterfaceArchitecture()
		{
			// Throws if no page definition has been set, unlike IsMultiRowPage and IsTreePage,
			// which return false in that case.
			return PageDefinition().Architecture() == QuanoTec.Sys.Model.ArchitectureMode.FourInterface;
		}

		internal bool IsGenerationEnabled()
		{
			return true;
		}

		internal ArchitectureMode ArchitectureMode()
		{
			return PageDefinition().Architecture();
		}

		internal ZmNameSpace NamespaceFromPath(string path)
		{
			// Each dot-separated part becomes one segment, so "A.B.C" yields three segments.
			string[] strArrays = path.Split('.');
			return this.CreateNamespace(strArrays);
		}

		/// <summary>
		/// 以.*则层次结构生成文件夹
		/// </summary>
		/// <param name="names"></param>
		/// <returns></returns>
		internal ZmNameSpace CreateNamespace(params string[] names)
		{
			ZmNameSpace zmNameSpace = new ZmNameSpace();
			return zmNameSpace.NewSelfNameSpace(names);
		}

		internal ZmNameSpace GetServiceNamespace()
		{
			// Each Get*Namespace method joins root, base, one fixed resource segment and a type
			// name derived from GetPageTypeName, so they differ only in the third and fourth
			// segments.
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.GetRootNamespaceName(), this.GetBaseNamespaceName(), ResourceKeys.auey(), GetQualifiedTypeName() });
		}

		internal virtual ZmNameSpace GetPageNamespace()
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.GetRootNamespaceName(), this.GetBaseNamespaceName(), ResourceKeys.auez(), GetInterfaceName() });
		}

		internal virtual ZmNameSpace GetCommandNamespace()
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.GetRootNamespaceName(), this.GetBaseNamespaceName(), ResourceKeys.aufa(), GetPrefixedFileName() });
		}

		internal virtual ZmNameSpace GetListNamespace()
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.GetRootNamespaceName(), this.GetBaseNamespaceName(), ResourceKeys.aufb(), GetDtoName() });
		}

		internal virtual ZmNameSpace GetDetailNamespace()
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.GetRootNamespaceName(), this.GetBaseNamespaceName(), ResourceKeys.aufc(), GetPrefixedDtoName() });
		}

		internal virtual ZmNameSpace GetExportNamespace()
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { this.GetRootNamespaceName(), this.GetBaseNamespaceName(), ResourceKeys.apys(), GetPageTypeName() });
		}

		/// <summary>
		/// 类库命名空间Namespace前缀基础上的根
		/// </summary>
		internal virtual string GetRootNamespaceName()
		{
			return RootNamespaceName();
		}

		internal virtual string GetBaseNamespaceName()
		{
			return BaseNamespace();
		}

		/// <summary>
		/// Namespace基础的自由扩展结构
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		internal ZmNameSpace CreateSubNamespace(string name)
		{
			// Unlike the Get* variants, this skips BaseNamespace and uses the fixed model and list
			// names as the middle segments.
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { RootNamespaceName(), ModelClassName(), ListClassName(), name });
		}

		/// <summary>
		/// Namespace基础的自由扩展结构
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		internal ZmNameSpace CreateNamespaceFromName(string name)
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { RootNamespaceName(), ModelClassName(), name });
		}

		/// <summary>
		/// ExtNameSpace当前扩展
		/// </summary>
		/// <param name="names"></param>
		/// <returns></returns>
		internal ZmNameSpace CreateNamespaceFromParts(params string[] names)
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(names);
		}

		/// <summary>
		/// 生成器 相关脚本的扩展
		/// </summary>
		/// <param name="names"></param>
		/// <returns></returns>
		internal ZmNameSpace CreateTwoPartNamespace(params string[] names)
		{
			// Exactly two names are required; null, one or three names throw before the namespace
			// rule is touched.
			if (names == null || names.Length != 2)
			{
				throw new Exception(ResourceKeys.aufd());
			}

			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { RootNamespaceName(), BaseNamespace(), names[0], names[1] });
		}
		/// <summary>
		/// 生成器 相关脚本的扩展
		/// </summary>
		/// <param name="names"></param>
		/// <returns></returns>
		internal ZmNameSpace CreateDefaultNamespace(params string[] names)
		{
			if (names == null || names.Length != 2)
			{
				throw new Exception(ResourceKeys.aufd());
			}

			// Same two-name contract as CreateTwoPartNamespace, but the first two segments come
			// from the global default app and category codes, not the root and base names.
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { DefaultAppCodeName(), DefaultCategoryCodeName(), names[0], names[1] });
		}

		internal ZmNameSpace CreateSheetNamespace(string name)
		{
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { DefaultAppCodeName(), ResourceKeys.aqwa(), ResourceKeys.aufe(), name });
		}

		internal ZmNameSpace CreateAppNamespace(string name)
		{
			// The four Create*Namespace helpers below fix the first name and pass the caller's
			// name as the second, so the two-name check always passes.
			return CreateDefaultNamespace(new string[] { ConfiguredAppName(), name });
		}

		internal ZmNameSpace CreateCategoryNamespace(string name)
		{
			return CreateDefaultNamespace(new string[] { TableName(), name });
		}

		internal ZmNameSpace CreateTypeNamespace(string name)
		{
			return CreateDefaultNamespace(new string[] { KeyName(), name });
		}

		internal ZmNameSpace CreateFormNamespace(string name)
		{
			return CreateDefaultNamespace(new string[] { ResourceKeys.auff(), name });
		}

		/// <summary>
		/// App模块 基础命名空间 App层
		/// </summary>
		internal string DefaultAppCodeName()
		{
			return ProjectContext().GetGlobalSettings().DefaultAppCodeName;
		}

		internal string DefaultCategoryCodeName()
		{
			return ProjectContext().GetGlobalSettings().DefaultCategoryCodeName;
		}

		internal string ConfiguredAppName()
		{
			// Reads the same setting as DefaultAppCodeName, so both return identical values.
			return ProjectContext().GetGlobalSettings().DefaultAppCodeName;
		}

		/// <summary>
		/// 生成的文件名
		/// </summary>
		internal string FileBaseName()
		{
			return fileBaseName;
		}

		internal void SetFileBaseName(string name)
		{
			fileBaseName = name;
		}

		/// <summary>
		/// Name of the generated output; generators whose output is named otherwise override it.
		/// </summary>
		internal virtual string GetOutputName()
		{
			return FileBaseName();
		}

		/// <summary>
		/// Name of the template engine the generator writes for.
		/// </summary>
		internal virtual string GetEngineName()
		{
			return LanguageSet().Template.ToString();
		}

		#region 生成器 模块名称
		/// <summary>
		/// 生成的模块化目录
		/// </summary>
		internal virtual ZmNameSpace GetRootSubNamespace()
		{
			// Its segments drive both the folder chain in CreateOutputFolders and the key in
			// SaveToProject; a null base or sub namespace passes straight through to the namespace
			// rule.
			return ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[] { RootNamespaceName(), BaseNamespace(), SubNamespace() });
		}

		internal bool IsMultiRowPage()
		{
			if (PageDefinition() == null)
			{
				return false;
			}

			// Multi-row status is read from the page's category-name-ignored flag, and tree status
			// from its app-name-ignored flag; GetIndentPrefix depends on both.
			return PageDefinition().IsCategoryNameIgnored();
		}

		internal bool IsTreePage()
		{
			if (PageDefinition() == null)
			{
				return false;
			}

			return PageDefinition().IsAppNameIgnored();
		}
		#endregion
		#region 重载各项文件夹


		internal string RootNamespaceName()
		{
			// Fallback order: explicit override, then the page's AppName, then an empty string
			// when no page is set.
			if (!string.IsNullOrEmpty(rootNamespaceName))
			{
				return rootNamespaceName;
			}

			if (PageDefinition() != null)
			{
				return PageDefinition().AppName();
			}
			else
			{
				return string.Empty;
			}
		}

		internal void SetRootNamespaceName(string name)
		{
			rootNamespaceName = name;
		}

		internal string AppName()
		{
			// Fallback order: explicit override, then the page's AppCode, then the global default
			// app code.
			if (!string.IsNullOrEmpty(appName))
			{
				return appName;
			}
			else if (PageDefinition() != null)
			{
				return PageDefinition().AppCode();
			}
			else
			{
				return DefaultAppCodeName();
			}
		}

		internal void SetAppName(string name)
		{
			appName = name;
		}

		internal virtual PathSpaceTypeEnum PathSpaceType()
		{
			return PathSpaceTypeEnum.Default;
		}

		internal string CategoryName()
		{
			// Uses the page's display name, while CategoryCodeOrDefault uses the page's
			// CategoryName and ignores the override.
			if (!string.IsNullOrEmpty(categoryName))
			{
				return categoryName; //显式设置的分类名
			}
			else if (PageDefinition() != null)
			{
				return PageDefinition().CategoryDisplayName();
			}
			else
			{
				return DefaultCategoryCodeName();
			}
		}

		internal void SetCategoryName(string name)
		{
			categoryName = name;
		}

		internal string CategoryCodeOrDefault()
		{
			if (PageDefinition() != null)
			{
				return PageDefinition().CategoryName();
			}
			else
			{
				return DefaultCategoryCodeName();
			}
		}

		internal string BaseNamespace()
		{
			return baseNamespace;
		}

		internal void SetBaseNamespace(string name)
		{
			baseNamespace = name;
		}

		internal string SubNamespace()
		{
			return subNamespace;
		}

		internal void SetSubNamespace(string name)
		{
			subNamespace = name;
		}
		#endregion
		#region 各项对象

		/// <summary>
		/// 配置文件 本生成器程序运行时主配置 唯一数据
		/// </summary>
		internal SystemDataCache ProjectContext()
		{
			return projectContext;
		}

		internal void SetProjectContext(SystemDataCache context)
		{
			projectContext = context;
		}

		internal string GetWriterVariable()
		{
			// Requires InitializeWriter or SetWriter to have run first, since Writer() returns the
			// stored field as is.
			return Writer().GetVariable(ResourceKeys.ahxj());
		}

		internal string GetQualifiedTypeName()
		{
			// The name builders below add fixed resource prefixes and suffixes to GetPageTypeName;
			// the service, page, command, list and detail namespaces use them as their last
			// segment.
			return GetPageTypeName() + ResourceKeys.anou();
		}

		internal string GetInterfaceName()
		{
			return GetPageTypeName() + ResourceKeys.amab();
		}

		internal string GetPrefixedFileName()
		{
			return ResourceKeys.anvf() + GetPageTypeName() + ResourceKeys.anou();
		}

		internal string GetDtoName()
		{
			return GetPageTypeName() + ResourceKeys.akkc();
		}

		internal string GetPrefixedDtoName()
		{
			return ResourceKeys.anvf() + GetPageTypeName() + ResourceKeys.akkc();
		}

		internal string GetServiceName()
		{
			return GetPageTypeName() + ResourceKeys.aufg();
		}


		/// <summary>
		/// 脚本框架信息对象
		/// </summary>
		internal GenCodeLanguageSet LanguageSet()
		{
			return languageSet;
		}

		internal void SetLanguageSet(GenCodeLanguageSet set)
		{
			languageSet = set;
		}

		/// <summary>
		/// 是否为Uni-app移动端小程序生成
		/// </summary>
		internal bool IsUniAppScript()
		{
			return ScriptLanguage() == LanguageType.UniAppScript;
		}

		/// <summary>
		/// 当前生成的业务对象
		/// </summary>
		internal PageViewModel PageDefinition()
		{
			return pageDefinition;
		}

		internal void SetPageDefinition(PageViewModel page)
		{
			pageDefinition = page;
		}

		/// <summary>
		/// 是否存在表对象字段集合
		/// </summary>
		/// <returns></returns>
		internal bool HasFieldList()
		{
			// Assumes a page definition is set; no null check here or in the other page accessors
			// below.
			return PageDefinition().children.Count > 0;
		}

		internal int GetPageSize()
		{
			return PageDefinition().index;
		}
		#endregion
		/// <summary>
		/// 代码类型
		/// </summary>
		internal LanguageType ScriptLanguage()
		{
			return LanguageSet().Language;
		}

		virtual internal string GetPageTypeName()
		{
			// For Form targets the table name is used, for all other targets the target name, so a
			// form's folder and class names follow its table.
			if (PageDefinition().TargetType() == MenuTargetType.Form)
			{
				return PageDefinition().Table().Name; //窗体名称作为Moudle目录
			}
			else
			{
				return PageDefinition().TargetName();
			}
		}

		internal string GetEncodedTitle()
		{
			return CaseConverter.NormalizeWithUnderscore(PageDefinition().TableName());
		}

		virtual internal GenerateTypeEnum GenerateType()
		{
			if (PageDefinition() == null)
			{
				// With no page set this reports MutiPage, so generators without a page definition
				// still get a defined type.
				return GenerateTypeEnum.MutiPage;
			}
			return PageDefinition().GenerateType();
		}

		internal SysMaster GetMasterConfig()
		{
			return PageDefinition().MasterRecord();
		}

		virtual internal bool IsSubsetEnabled()
		{
			return false;
		}
		/// <summary>
		/// 主表设置
		/// </summary>
		internal SysSetTable GetSetTable()
		{
			return PageDefinition().Table();
		}

		internal string GetPageTitle()
		{
			return PageDefinition().TableOrTargetName();
		}

		internal List<FormColumnField> GetLeftColumns()
		{
			return PageDefinition().Items();
		}

		internal List<SysSetColumn> GetHeaderColumns()
		{
			return PageDefinition().Columns();
		}
		/// <summary>
		/// 主表字段集合
		/// </summary>
		internal List<SysSetColumn> GetSetColumns()
		{
			return PageDefinition().Table().AllColumns;
		}

		internal List<FormColumnField> GetRightColumns()
		{
			return PageDefinition().KeyItems();
		}

		internal SysSetColumn GetSelectedColumn()
		{
			return PageDefinition().KeyColumn();
		}

		internal virtual void InitializeWriter()
		{
			// Replaces any existing writer, so anything written before this call is discarded.
			this.SetWriter(CreateWriter());
		}
		/// <summary>
		/// 初始化脚本对象
		/// </summary>
		/// <returns></returns>
		internal UiTransWriter CreateWriter()
		{
			// Only WinCSharp gets one extra namespace registered up front; other languages start
			// with no pre-registered namespaces.
			UiTransWriter uiTransWriter = new UiTransWriter(this.ScriptLanguage());
			if (this.ScriptLanguage() == LanguageType.WinCSharp)
			{
				ZmNameSpace nameSpace = new ZmNameSpace();
				nameSpace.segments.Add(ResourceKeys.aqnx());
				uiTransWriter.RegisterNameSpace(nameSpace);
			}
			return uiTransWriter;
		}

		internal UiTransWriter Writer()
		{
			return writer;
		}

		internal void SetWriter(UiTransWriter scriptWriter)
		{
			writer = scriptWriter;
		}
		/// <summary>
		/// 打印脚本内容
		/// </summary>
		/// <returns>UI代码</returns>
		internal string GetWriterText()
		{
			return GetWriterContent(); //生成脚本内容
		}

		virtual internal string GetOutputFolder()
		{
			return LanguageSet().CodeName;
		}

		virtual internal string GetTemplateOutputFolder()
		{
			// Default and NetMvc templates get one extra subfolder, JFMaker two nested subfolders,
			// and any other engine writes straight into the code folder.
			if (LanguageSet().Template == TemplateEngine.Default || LanguageSet().Template == TemplateEngine.NetMvc)
			{
				return Path.Combine(LanguageSet().CodeName, ResourceKeys.aqwf());
			}
			else if (LanguageSet().Template == TemplateEngine.JFMaker)
			{
				return Path.Combine(LanguageSet().CodeName, ResourceKeys.aufh(), ResourceKeys.ahxe());
			}
			else
			{
				return LanguageSet().CodeName;
			}
		}

		virtual internal string GetWriterContent()
		{
			return Writer().ToString();
		}
		
		/// <summary>
		/// (抽象) 基类重写 服务器端业务文件的生成
		/// </summary>
		internal virtual void SaveFile()
		{
			// Debug mode keeps output in memory and returns early, so no folders are created and
			// no files are written.
			if (ProjectContext().IsDebugMode)
			{
				this.SaveToProject(); //写到默认
				return;
			}

			string spath = this.CreateOutputFolders(); //按照目录生成
			this.WriteFile(spath);           //写到自定义
		}

		/// <summary>
		/// 写到当前一维散列表 针对单页面的生成器
		/// </summary>
		internal virtual void SaveToProject()
		{
			// Starts with only the namespace path as key; for generators with a page, or for the
			// listed generator types, the file base name is appended so each output gets its own
			// key.
			string key = this.GetRootSubNamespace().JoinAll(ResourceKeys.aige());
			if (this.PageDefinition() != null || this is FlowPageWriter || this is SettingsCodeTemplate || this is PickServiceGenerator || this is ConnectorScriptWriter) //普通业务类 或 主配置类
			{
				key = this.GetRootSubNamespace().JoinWithSeparator(this.FileBaseName());
			}
			ProjectContext().LabelTexts.Add(key, this.GetWriterText());
		}

		/// <summary>
		/// 写到当前二维散列表 跨服务器端业务文件的生成器 
		/// 用于 多个目录 同一目录 不同结构 的生成器
		/// </summary>
		internal virtual void WriteLanguageFiles(List<GenCodeLanguageSet> sets, Dictionary<string, string> values)
		{
			foreach (GenCodeLanguageSet curGet in sets)
			{
				this.WriteLanguageFile(curGet.Language, curGet.CodeName, values);
			}
		}

		/// <summary>
		/// 写到当前二维散列表 跨服务器端业务文件的生成器 
		/// 用于 多个目录 同一目录 不同结构 的生成器
		/// </summary>
		internal virtual void WriteLanguageFile(LanguageType language, string codeName, Dictionary<string, string> values)
		{
			// Left empty here and filled by CompileScriptRuntime with target path to text pairs;
			// nothing is written when the compile returns null or has no output visitor.
			Dictionary<string, string> etargetfiles = new Dictionary<string, string>();

			//按照代码类型提取数据
			CompiledScript loadModel = LoadGenData.CompileScriptRuntime(language, values, codeName, AppName(), ProjectContext(), etargetfiles);
			if (loadModel != null && loadModel.OutputVisitor != null)
			{
				OutPutWriter outPutWriter = loadModel.OutputVisitor.OutPutWriter;

				//跨目录批量写入
				foreach (var key in etargetfiles.Keys)
				{
					string data = PreCompiler.PreprocessForBackend(etargetfiles[key], language);
					// The BOM flag comes from the compiled output writer, not from this
					// generator's own writer.
					this.WriteTextFile(key, data, outPutWriter.IsDynamicLanguage());
				}
			}
		}

		/// <summary>
		/// (抽象) 基类重写 服务器端业务文件的生成 写到自定义一级目录
		/// </summary>
		/// <param name="folder"></param>
		internal virtual void WriteFile(string folder)
		{
			// The writer's dynamic-language flag decides whether a BOM is written.
			this.WriteFileInFolder(folder, this.Writer().IsDynamicLanguage()); //纯写入文件 
		}

		/// <summary>
		/// (抽象) 基类重写 服务器端业务文件的生成 写到自定义一级目录
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="withBom"></param>
		internal virtual void WriteFileInFolder(string folder, bool withBom)
		{
			// File name is base name, a resource separator and the writer's language extension,
			// placed in the folder from CreateOutputFolders.
			string spath = Path.Combine(folder, this.FileBaseName() + ResourceKeys.aige() + this.Writer().GetLanguageFileExtension());
			//生成器数据内容到文件
			string spage = this.GetWriterText();
			this.WriteTextFile(spath, spage, withBom); //纯写入文件
		}
		protected virtual void WriteTextFile(string path, string content, bool withBom)
		{
			// An existing file is deleted first so the append below produces exactly the new
			// content; the parent folder is only checked when the file did not exist.
			if (System.IO.File.Exists(path))
			{
				System.IO.File.Delete(path);
			}
			else
			{
				FileInfo fileInfo = new FileInfo(path);
				if (!fileInfo.Directory.Exists)
				{
					fileInfo.Directory.Create();
				}
			}
			

			// UTF8Encoding(true) emits a byte order mark; false writes plain UTF-8.
			System.Text.UTF8Encoding bom = new System.Text.UTF8Encoding(withBom); //是否带BOM
			System.IO.File.AppendAllText(path, content, bom);
		}
		

		/// <summary>
		/// 按Namespace目录逐级生成输出路径
		/// </summary>
		/// <returns></returns>
		virtual protected string CreateOutputFolders()
		{
			string localCodeDir = this.GetOutputFolder(); //默认路径

			//多层缩写逐级路径生成
			ZmNameSpace nameSpace = this.GetRootSubNamespace();
			int n = 0;
			// Segments with index below skipLevels are skipped; for example, with skipLevels 1 and
			// segments A, B, C the result is outputFolder/B/C, with each level created if missing.
			foreach (string directory in nameSpace.segments)
			{
				if (n >= skipLevels)
				{
					localCodeDir = Path.Combine(localCodeDir, directory);
					if (!System.IO.Directory.Exists(localCodeDir)) //生成逐级 目标路径
					{
						System.IO.Directory.CreateDirectory(localCodeDir);
					}
				}

				n++;
			}

			return localCodeDir;
		}

		/// <summary>
		/// 写入当前文件与代码结构
		/// </summary>
		virtual protected void WriteTemplateHeader(string target, UiTransWriter scriptWriter)
		{
			SortField sort = this.PageDefinition().DefaultSort();
			// No sort field means the call is written with zero parameters; otherwise it gets two,
			// the field name and the direction's enum text.
			if (string.IsNullOrEmpty(sort.FieldName))
			{
				scriptWriter.WriteQualifiedCall(ResourceKeys.aufi(), new ParamInfo[0], target, true);
			}
			else
			{
				scriptWriter.WriteQualifiedCall(ResourceKeys.aufi(), new ParamInfo[] {
				new ParamInfo(sort.FieldName, true),
				new ParamInfo(sort.Direction.ToString(), true) }, target, true);
			}
		}
		/// <summary>
		/// 各类对象 JS命名空间 添加命名空间
		/// </summary>
		/// <param name="script"></param>
		internal void WriteJoinedFile(string script)
		{
			// The namespace prefix is built from every non-empty segment of the project's
			// namespace rule.
			string js_namesapce = ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), ProjectContext().GetNamespaceRule().segments.ToArray()); //js的命名空间 基础的容纳所有扩展
			string items = ExpandJsonItems(script, js_namesapce);
			Writer().ParseImports(items);
		}

		#region js使用 对象命名空间
		/// <summary>
		/// js使用 对象命名空间
		/// </summary>
		/// <returns></returns>
		public static string ExpandJsonItems(string json, string nameSpace)
		{
			if (!string.IsNullOrEmpty(json)) //空自不用处理
			{
				// Text without both braces is returned unchanged, and so is null or empty input.
				if (json.Contains("{") && json.Contains("}"))
				{
					List<string> buffer = new List<string>();
					ZmHashList objList = JsonHelper.ParseHashList(json); //js的Json串

					foreach (ZmHash curObj in objList)
					{
						string spath = curObj.GetStringValue(ResourceKeys.akei()); //原始路径

						//相对路径加上js命名空间
						if (!spath.Contains(nameSpace))
						{
							spath = nameSpace + ResourceKeys.aige() + spath.Trim();
						}

						string jsObj = ResourceKeys.aufj() + spath + ResourceKeys.aiyq();
						buffer.Add(jsObj);
					}

					return string.Join(Environment.NewLine, buffer);
				}
			}

			return json;
		}
		#endregion

		internal string ReplaceIndentMarker(string script)
		{
			int n = script.IndexOf(ResourceKeys.aufk());
			// Only a marker after position 0 triggers the rewrite: the text before it is dropped
			// and the indent prefix added. A marker at index 0, or no marker, leaves the script
			// unchanged.
			if (n > 0)
			{
				return this.GetIndentPrefix() + script.Substring(n);//加上前缀
			}
			else
			{
				return script;
			}
		}

		/// <summary>
		/// 生成各层类使用相同的命名空间开头部分
		/// </summary>
		virtual internal string GetIndentPrefix()
		{
			// Always two indent units, plus one for non-tree pages and one for single-row pages,
			// so the prefix has two to four units.
			string result = ResourceKeys.aufl();
			if (!this.IsTreePage())
			{
				result += ResourceKeys.aufl();
			}
			if (!this.IsMultiRowPage())
			{
				result += ResourceKeys.aufl();
			}
			result += ResourceKeys.aufl();
			return result;
		}

		#region 专业方法
		internal bool WriteBodyCode(UiTransWriter scriptWriter, string script)
		{
			string imports = ResourceKeys.ahpr();
			string config = ResourceKeys.ahpr();
			// Imports and config are passed to the writer even when the body is empty; only a
			// non-empty body makes this return true.
			string body = SplitClassDeclaration(script, ref imports, ref config);
			if (!string.IsNullOrEmpty(imports))
			{
				scriptWriter.ParseImports(imports);
			}
			if (!string.IsNullOrEmpty(config))
			{
				scriptWriter.ParseAutowiredConfig(config);
			}
			if (!string.IsNullOrEmpty(body))
			{
				scriptWriter.WriteLine();
				scriptWriter.WriteString(body);
				return true;
			}
			return false;
		}

		internal bool WriteBodyCodeLegacy(UiTransWriter scriptWriter, string script)
		{
			string imports = ResourceKeys.ahpr();
			string config = ResourceKeys.ahpr();
			// Same flow as WriteBodyCode, but the script is split on the method separator instead
			// of the class separator.
			string body = SplitMethodDeclaration(script, ref imports, ref config);
			if (!string.IsNullOrEmpty(imports))
			{
				scriptWriter.ParseImports(imports);
			}
			if (!string.IsNullOrEmpty(config))
			{
				scriptWriter.ParseAutowiredConfig(config);
			}
			if (!string.IsNullOrEmpty(body))
			{
				scriptWriter.WriteLine();
				scriptWriter.WriteString(body);
				return true;
			}
			return false;
		}

		internal static string StripClassScript(string script)
		{
			if (!string.IsNullOrEmpty(script))
			{
				string spath = script;
				if (script.Contains(AppEnvironment.SplitClassScript))
				{
					// Keeps only the text before the first class separator, the body field written
					// by JoinClassScript.
					spath = script.Split(AppEnvironment.SplitClassScript)[0];
				}

				return spath;
			}

			return ResourceKeys.ahpr();
		}

		internal static string StripMethodScript(string script)
		{
			if (!string.IsNullOrEmpty(script))
			{
				string spath = script;
				if (script.Contains(AppEnvironment.SplitMethodScript))
				{
					// Keeps only the text before the first method separator, the body field
					// written by JoinMethodScript.
					spath = script.Split(AppEnvironment.SplitMethodScript)[0];
				}

				return spath;
			}

			return ResourceKeys.ahpr();
		}

		#region 正则解析的方法
		public static string SplitTemplateBody(string script, ref string args)
		{
			// Expects a '{' with a later '}'; without a '{', the Substring call gets a negative
			// length and throws.
			int iFirstBrock = script.IndexOf('{');
			int iLastBrock = script.LastIndexOf('}');

			string sHead = script.Substring(0, iFirstBrock);// 方法头
			string sBody = script.Substring(iFirstBrock + 1, iLastBrock - iFirstBrock - 1);// js脚本体

			int iFirstColon = sHead.IndexOf(';');
			int iTailColon = sHead.LastIndexOf(';');
			// Takes the text after the first ';' in the header, up to and including the last one;
			// with no ';' both indexes are -1 and the result is empty.
			string sArgs = sHead.Substring(iFirstColon + 1, iTailColon - iFirstColon); // 参数说明
			args = sArgs; // 参数说明
			return sBody;
		}
		internal static string SplitClassDeclaration(string script, ref string imports, ref string config)
		{
			imports = ResourceKeys.ahpr();
			config = ResourceKeys.ahpr();
			if (!string.IsNullOrEmpty(script))
			{
				string spath = script;
				if (script.Contains(AppEnvironment.SplitClassScript))
				{
					// Contains guarantees at least two parts, so temp[1] is safe. For a string
					// built by JoinClassScript, index 4 holds the name argument, and that field
					// becomes config.
					string[] temp = script.Split(AppEnvironment.SplitClassScript);
					spath = temp[0];
					imports = temp[1];
					if (temp.Length > 4)
					{
						config = temp[4];
					}
				}

				return spath;
			}

			return ResourceKeys.ahpr();
		}
		#endregion


		#region 注入
		internal static string SplitMethodDeclaration(string script, ref string imports, ref string config)
		{
			imports = ResourceKeys.ahpr();
			config = ResourceKeys.ahpr();
			if (!string.IsNullOrEmpty(script))
			{
				string spath = script;
				if (script.Contains(AppEnvironment.SplitMethodScript))
				{
					// Same layout as SplitClassDeclaration but on the method separator; index 4 of
					// a JoinMethodScript string is its name argument.
					string[] temp = script.Split(AppEnvironment.SplitMethodScript);
					spath = temp[0];
					imports = temp[1];
					if (temp.Length > 4)
					{
						config = temp[4];
					}
				}

				return spath;
			}

			return ResourceKeys.ahpr();
		}

		internal static string SplitMethodSignature(string script, ref string imports)
		{
			// Splits on the class separator and discards the config field, returning only body and
			// imports.
			string comment = ResourceKeys.ahpr();
			return SplitClassDeclaration(script, ref imports, ref comment);
		}
		internal static string SplitClassSignature(string script, ref string imports)
		{
			// Splits on the method separator and discards the config field.
			string comment = ResourceKeys.ahpr();
			return SplitMethodDeclaration(script, ref imports, ref comment);
		}

		internal static string ConvertClassScript(string script, DallaRen.LanguageType language)
		{
			string js = StripClassScript(script);
			if (!string.IsNullOrEmpty(js))
			{
				// Only the body field before the separator is preprocessed for the target
				// language; empty input skips preprocessing.
				js = PreCompiler.PreprocessForDevice(js, language);//支持ts转换为js时的处理
				return js;
			}

			return js;
		}

		internal static string ConvertMethodScript(string script, DallaRen.LanguageType language = DallaRen.LanguageType.JavaScript)
		{
			string fromJS = StripMethodScript(script);
			if (!string.IsNullOrEmpty(fromJS))
			{
				fromJS = PreCompiler.PreprocessForDevice(fromJS, language);//支持ts转换为js时的处理
				return fromJS;
			}

			return fromJS;
		}

		internal string ConvertClassScriptForLanguage(string script)
		{
			return ConvertClassScript(script, this.ScriptLanguage());
		}

		internal string ConvertMethodScriptForLanguage(string script)
		{
			return ConvertMethodScript(script, this.ScriptLanguage());
		}


		internal bool WriteClassScript(UiTransWriter scriptWriter, string script)
		{
			string sDebugArgsComment = ConvertClassScriptForLanguage(script);
			// Whitespace-only output is treated as empty, so nothing is written and false is
			// returned.
			if (!string.IsNullOrEmpty(sDebugArgsComment) && !string.IsNullOrEmpty(sDebugArgsComment.Trim()))
			{
				scriptWriter.WriteLine();
				scriptWriter.WriteString(sDebugArgsComment);
				return true;
			}

			return false;
		}

		internal bool WriteClassScriptBlock(UiTransWriter scriptWriter, string script)
		{
			string sDebugArgsComment = ConvertClassScriptForLanguage(script);
			return this.WriteWrappedBlock(scriptWriter, sDebugArgsComment);
		}

		internal bool WriteWrappedBlock(UiTransWriter scriptWriter, string script)
		{
			// Writes the script, a line break and the fixed closing text; whitespace-only input
			// writes nothing.
			if (!string.IsNullOrEmpty(script) && !string.IsNullOrEmpty(script.Trim()))
			{
				scriptWriter.WriteLine();
				scriptWriter.WriteString(script);
				scriptWriter.WriteLine();
				scriptWriter.WriteString(ResourceKeys.aixa());
				return true;
			}
			return false;
		}

		internal bool WriteMethodScript(UiTransWriter scriptWriter, string script)
		{
			string sDebugArgsComment = ConvertMethodScriptForLanguage(script);
			if (!string.IsNullOrEmpty(sDebugArgsComment) && !string.IsNullOrEmpty(sDebugArgsComment.Trim()))
			{
				scriptWriter.WriteLine();
				scriptWriter.WriteString(sDebugArgsComment);
				return true;
			}

			return false;
		}

		internal bool WriteRawScript(UiTransWriter scriptWriter, string script)
		{
			// Unlike the other write helpers, whitespace-only text is written here, since only
			// null or empty is rejected.
			if (!string.IsNullOrEmpty(script))
			{
				scriptWriter.WriteLine();
				scriptWriter.WriteString(script);
				return true;
			}

			return false;
		}

		#endregion

		#region 工具方法

		internal static string JoinMethodScript(string body, string imports, string remark, string name, string extra = "")
		{
			// Produces six fields in the order the splitters expect: body at 0, imports at 1, a
			// fixed type marker at 2, remark, name at 4 and extra at 5.
			return string.Join(AppEnvironment.SplitMethodScript, new string[] {
				body,
				imports,
				ResourceKeys.aqnj(),
				remark,
				name,
				extra
			});
		}

		internal static string JoinTypedMethodScript(string body, string imports, string remark, string name, string extra = "")
		{
			return string.Join(AppEnvironment.SplitMethodScript, new string[] {
				body,
				imports,
				ResourceKeys.ajvb(),
				remark,
				name,
				extra
			});
		}

		internal static string JoinClassScript(string body, string imports, string remark, string name, string extra = "")
		{
			// Same six-field layout as JoinMethodScript, but joined with the class separator and a
			// different fixed marker at index 2.
			return string.Join(AppEnvironment.SplitClassScript, new string[] {
				body,
				imports,
				ResourceKeys.aufm(),
				remark,
				name,
				extra
			});
		}


		/// <summary>
		/// 包含资源头则不处理,跳转
		/// </summary>
		/// <returns></returns>
		internal static bool ContainsPlaceholder(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}

			string temp = value.Trim();
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}

			// Null or empty gives false; otherwise the trimmed text is searched for the resource
			// marker.
			return temp.Contains(ResourceKeys.aiyi());
		}
		#endregion
		#endregion

		#region 对代码字符串清理 注入功能

		internal void WriteScriptBody(string script)
		{
			WriteScriptSegment(Writer(), script);
		}

		internal static void WriteScriptSegment(UiTransWriter scriptWriter, string script)
		{
			if (!string.IsNullOrEmpty(script))
			{
				string sCs = ResourceKeys.ahpr();
				// Splits on the class separator; the body is written on a new line and the imports
				// field is added as a raw namespace comment.
				string temp = SplitMethodSignature(script, ref sCs);
				if (!string.IsNullOrEmpty(temp))
				{
					scriptWriter.WriteLine();
					scriptWriter.WriteString(temp);
				}
				if (!string.IsNullOrEmpty(sCs))
				{
					scriptWriter.AddRawNamespaceComment(sCs);
				}
			}
		}

		#endregion

		protected void AddTemplateEntry(string key, string message)
		{
			// Errors and warnings are recorded on the shared project context under the given key,
			// not on this generator.
			ProjectContext().RecordErrorMessage(key, message);
		}

		protected void AddTemplatePair(string key, string message)
		{
			ProjectContext().RecordWarningMessage(key, message);
		}
	}
}
