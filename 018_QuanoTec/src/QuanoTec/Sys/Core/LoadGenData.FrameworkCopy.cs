/*
 * Copies fixed framework and UI template files from configured source roots into export or project
 * folders, and drives the generators that write C# application, data and database-config output
 * for each language set. File lists are built as lists of relative path segments with AddSection,
 * resolved against a source and a target root by CombinePathSegments, and copied by
 * CopyListedFiles, while the CopyNamedDirectories overload taking lists of segments clears the
 * whole target first. SaveCodeLanguageSet turns a LanguagePathType flag set into backend and UI
 * language-set entries. RenderScriptModel, TryRenderHtml and TryBuildDesignModel build a page
 * model through GenerateByType and pass it to a page generator or layout builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using App.Localization;
using App.Wrappers;
using CodeGen.Pages;
using CodeGeneration;
using Containers;
using Core;
using Core2;
using DataAccess2;
using Services;
using QuanoTec.Design;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.ZmTemplate;
using static QuanoTec.Util.Com.Utility;
namespace QuanoTec.Sys.Core
{
	public partial class LoadGenData
	{
		/// <summary>
		/// Each AddSection call records one relative file path as segments, and every entry here
		/// starts with the same two segments. Once all entries are collected, CopyListedFiles
		/// copies each one from sourceRoot to the same relative location under targetRoot. Missing
		/// folders are created and existing files are replaced.
		/// </summary>
		private void CopyFrameworkFiles(string sourceRoot, string targetRoot, bool overwrite, StringBuilder log)
		{
			List<List<string>> list = new List<List<string>>();
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.auza()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.aqyh(),
				ResourceKeys.autg()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.aqyh(),
				ResourceKeys.auzb()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auun()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auup()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auuq()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auur()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auus()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auut()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auuu()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auuv()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auuw()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auux()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auuy()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auuz()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auva()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auvb()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aqwf(),
				ResourceKeys.apwy(),
				ResourceKeys.auuo(),
				ResourceKeys.auvc()
			});
			// The target root is not deleted first, unlike the CopyNamedDirectories overload, so
			// other files already under targetRoot stay in place.
			this.CopyListedFiles(sourceRoot, targetRoot, list, log);
		}

		/// <summary>
		/// Walks the directory named by names under sourceRoot and copies it to the same place
		/// under targetRoot. During the walk, the CopyState callbacks sort files into form groups
		/// and button groups keyed by string. Each grouped file is then written again with token
		/// replacements into pluginDirectory/key/subPath plus its own relative segments.
		/// </summary>
		private void CopyLanguageProject(GenCodeLanguageSet languageSet, string keySuffix, string subPath, Dictionary<string, string> replacements, string sourceRoot, string targetRoot, List<string> names, StringBuilder log)
		{
			// CopyState holds the key suffix, this instance and the path segments, so that its
			// callback methods can record entries into FormGroups and ButtonGroups while the
			// directory is walked.
			CopyState state = new CopyState();
			state.KeySuffix = keySuffix;
			state.Owner = this;
			state.Names = names;
			state.FormGroups = new Dictionary<string, List<List<string>>>();
			state.ButtonGroups = new Dictionary<string, List<List<string>>>();
			string value = this.CombinePathSegments(sourceRoot, state.Names);
			string value2 = this.CombinePathSegments(targetRoot, state.Names);
			// The two group dictionaries are filled only through these callbacks, so both loops
			// below must run after this call.
			CopyOrMoveDirectory(value, value2, log, false, true, null, new Func<string, string, bool>(state.TryHandleFormGroup), new Func<string, string, bool>(state.TryHandleButtonGroup), new string[0]);
			string pluginDirectory = FrameRegister.GetPluginDirectory();
			foreach (string key in state.ButtonGroups.Keys)
			{
				// Example: pluginDirectory "P", key "K", subPath "S" and segments [a, b.txt] give
				// the target P/K/S/a/b.txt. ReplaceTokens then runs on that whole path, so tokens
				// in folder or file names are replaced as well.
				string path = Path.Combine(pluginDirectory, key, subPath);
				foreach (List<string> segments in state.ButtonGroups[key])
				{
					string sourceFilePath = this.CombinePathSegments(sourceRoot, segments);
					string toFilePath = TemplateFileProcessor.ReplaceTokens(this.CombinePathSegments(path, segments), replacements);
					// Button-group entries are processed one file at a time, going from the source
					// file to the replaced target path.
					ApplyTemplateReplacements(sourceFilePath, toFilePath, replacements, log);
				}
			}
			foreach (string key2 in state.FormGroups.Keys)
			{
				string path2 = Path.Combine(pluginDirectory, key2, subPath);
				foreach (List<string> segments2 in state.FormGroups[key2])
				{
					string sourceFilePath2 = this.CombinePathSegments(sourceRoot, segments2);
					string toFilePath2 = TemplateFileProcessor.ReplaceTokens(this.CombinePathSegments(path2, segments2), replacements);
					string fileName = Path.GetFileName(sourceFilePath2);
					// Form-group entries pass the two containing directories and the file name
					// separately to ApplyTemplateReplacementsToPath, instead of passing two full
					// file paths.
					ApplyTemplateReplacementsToPath(com.jalvanix.ixritec.appcom.common.framework.ZmFile.GetDirName(sourceFilePath2), com.jalvanix.ixritec.appcom.common.framework.ZmFile.GetDirName(toFilePath2), fileName, replacements, log);
				}
			}
		}

		/// <summary>
		/// Builds one entry as prefix followed by extList and appends it under key, creating the
		/// key's list on first use. Duplicate entries are kept, so a path added twice is processed
		/// twice.
		/// </summary>
		private void AddFileSection(string key, List<string> prefix, Dictionary<string, List<List<string>>> groups, params string[] extList)
		{
			List<string> list = new List<string>();
			list.AddRange(prefix);
			list.AddRange(extList);
			if (groups.ContainsKey(key))
			{
				groups[key].Add(list);
				return;
			}
			List<List<string>> list2 = new List<List<string>>();
			list2.Add(list);
			groups.Add(key, list2);
		}

		/// <summary>
		/// Copies a fixed set of entries from the WebReact base path into a subfolder of the export
		/// override path. Because this calls the CopyNamedDirectories overload that takes lists of
		/// segments, that subfolder is deleted first, so after each run it holds only these files.
		/// </summary>
		private void CopyUiCommonFiles(GenCodeUILanguageSet uiLanguageSet, SystemDataCache cache, StringBuilder log)
		{
			string basePath = AppEnvironment.WebReactBasePath;
			string exportPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aqwb());
			List<List<string>> list = new List<List<string>>();
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.autc()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.auym()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.auzc()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.auzd()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aura()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aurp()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.auze()
			});
			this.CopyNamedDirectories(basePath, exportPath, list, log);
		}

		/// <summary>
		/// Does the same for the WebVue base path with its own entry list. It then copies two whole
		/// directories under the shared first segment: one is a plain copy, and the other goes
		/// through the FileFilters extension and name checks.
		/// </summary>
		private void CopyUiTemplateFiles(GenCodeUILanguageSet uiLanguageSet, SystemDataCache cache, StringBuilder log)
		{
			string basePath = AppEnvironment.WebVueBasePath;
			string exportPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aqwa());
			List<List<string>> list = new List<List<string>>();
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.autc()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.auzf()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.auzg()
			});
			this.AddSection(list, new string[]
			{
				ResourceKeys.aqxe(),
				ResourceKeys.aura()
			});
			// This has to come before the two directory copies, because it deletes exportPath;
			// running it afterwards would erase what they copied.
			this.CopyNamedDirectories(basePath, exportPath, list, log);
			CopyDirectory(Path.Combine(basePath, ResourceKeys.aqxe(), ResourceKeys.auzh()), Path.Combine(exportPath, ResourceKeys.aqxe(), ResourceKeys.auzh()), log, false, null, null, new string[0]);
			CopyOrMoveDirectory(Path.Combine(basePath, ResourceKeys.aqxe(), ResourceKeys.auzi()), Path.Combine(exportPath, ResourceKeys.aqxe(), ResourceKeys.auzi()), log, false, true, null, new Func<string, string, bool>(FileFilters.Instance.IsSkippedExtension), new Func<string, string, bool>(FileFilters.Instance.IsSkippedName), new string[0]);
		}

		/// <summary>
		/// Removes the directory recursively and does nothing when it is absent, so callers need no
		/// existence check.
		/// </summary>
		private void DeleteDirectory(string root, string name)
		{
			string path = Path.Combine(root, name);
			if (Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}
		}

		/// <summary>
		/// Deletes the whole targetRoot recursively before copying, so only the listed files remain
		/// under it afterwards. A wrong targetRoot loses everything beneath it.
		/// </summary>
		private void CopyNamedDirectories(string sourceRoot, string targetRoot, List<List<string>> files, StringBuilder log)
		{
			if (Directory.Exists(targetRoot))
			{
				Directory.Delete(targetRoot, true);
			}
			this.CopyListedFiles(sourceRoot, targetRoot, files, log);
		}

		/// <summary>
		/// Each entry is a relative path that is resolved the same way under both roots. File.Copy
		/// with overwrite set to true replaces existing files. It throws when a source file is
		/// missing, which stops the remaining entries.
		/// </summary>
		private void CopyListedFiles(string sourceRoot, string targetRoot, List<List<string>> files, StringBuilder log)
		{
			foreach (List<string> segments in files)
			{
				string sourceFilePath = this.CombinePathSegments(sourceRoot, segments);
				string toFilePath = this.CombinePathSegments(targetRoot, segments);
				FileInfo fileInfo = new FileInfo(toFilePath);
				// File.Copy does not create folders, so the parent is created first;
				// Directory.Create also creates any missing intermediate folders.
				if (!fileInfo.Directory.Exists)
				{
					fileInfo.Directory.Create();
				}
				File.Copy(sourceFilePath, toFilePath, true);
			}
		}

		/// <summary>
		/// This overload copies whole top-level directories by name and uses
		/// FileFilters.IsSkippedPath as a filter. It does not clear targetRoot first.
		/// </summary>
		private void CopyNamedDirectories(string sourceRoot, string targetRoot, List<string> names, StringBuilder log)
		{
			foreach (string name in names)
			{
				string sourcePath = Path.Combine(sourceRoot, name);
				string targetPath = Path.Combine(targetRoot, name);
				CopyOrMoveDirectory(sourcePath, targetPath, log, false, true, null, null, new Func<string, string, bool>(FileFilters.Instance.IsSkippedPath), new string[0]);
			}
		}

		/// <summary>
		/// First resets targetRoot and copies the listed files. It then copies up to two optional
		/// directories and finally two fixed subfolders of the wwwroot path into the folder named
		/// by wwwrootSegments. A null or empty segment list skips its step. The reset must come
		/// first, because it deletes targetRoot.
		/// </summary>
		private void CopyProjectTree(string sourceRoot, string targetRoot, List<List<string>> files, List<string> wwwrootSegments, List<string> firstDirSegments, List<string> secondDirSegments, StringBuilder log)
		{
			this.CopyNamedDirectories(sourceRoot, targetRoot, files, log);
			if (firstDirSegments != null && firstDirSegments.Count > 0)
			{
				string sourcePath = this.CombinePathSegments(sourceRoot, firstDirSegments);
				string targetPath = this.CombinePathSegments(targetRoot, firstDirSegments);
				CopyDirectory(sourcePath, targetPath, log, true, null, null, new string[0]);
			}
			if (secondDirSegments != null && secondDirSegments.Count > 0)
			{
				string sourcePath2 = this.CombinePathSegments(sourceRoot, secondDirSegments);
				string targetPath2 = this.CombinePathSegments(targetRoot, secondDirSegments);
				CopyDirectory(sourcePath2, targetPath2, log, true, null, null, new string[0]);
			}
			if (wwwrootSegments != null && wwwrootSegments.Count > 0)
			{
				string wwwrootPath = AppEnvironment.WwwrootPath;
				string targetPath3 = this.CombinePathSegments(targetRoot, wwwrootSegments);
				CopyDirectory(Path.Combine(wwwrootPath, ResourceKeys.aqyh()), Path.Combine(targetPath3, ResourceKeys.aqyh()), log, true, null, null, new string[0]);
				CopyDirectory(Path.Combine(wwwrootPath, ResourceKeys.apwy()), Path.Combine(targetPath3, ResourceKeys.apwy()), log, true, null, null, new string[0]);
			}
		}

		/// <summary>
		/// Example: root "C:\out" with segments [a, b, c.txt] gives "C:\out\a\b\c.txt", and empty
		/// segments give root itself. Path.Combine starts over at any rooted segment, so an
		/// absolute segment discards root.
		/// </summary>
		private string CombinePathSegments(string root, List<string> segments)
		{
			List<string> list = new List<string>() { root };
			list.AddRange(segments);
			return Path.Combine(list.ToArray());
		}

		/// <summary>
		/// Copies the params array into a new list and appends it as one entry, so later changes to
		/// the array do not affect the stored path.
		/// </summary>
		private void AddSection(List<List<string>> sections, params string[] fileSec)
		{
			List<string> list = new List<string>();
			list.AddRange(fileSec);
			sections.Add(list);
		}

		/// <summary>
		/// Builds template replacements from the global settings. Then, for each UI language set,
		/// it asks a SheetCodeGenerator for its template output folder and seeds that folder from
		/// the current project's static store. Existing output is left alone unless overwrite is
		/// true.
		/// </summary>
		private void CopyProjectAssets(string projectNo, SystemDataCache cache, StringBuilder log, bool overwrite = false)
		{
			BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), cache.GetGlobalSettings().CompanyCode, cache.GetGlobalSettings().ProductCode, cache.GetGlobalSettings().Name, cache.GetGlobalSettings().ModuleCode);
			foreach (GenCodeUILanguageSet uiLanguageSet in cache.GetUiLanguageSets())
			{
				GenCodeLanguageSet genCodeLanguageSet = new GenCodeLanguageSet();
				genCodeLanguageSet.CodeName = uiLanguageSet.CodeName;
				genCodeLanguageSet.Template = uiLanguageSet.Template;
				genCodeLanguageSet.TargetType = uiLanguageSet.TargetType;
				// A backend language set is built from the UI set's code name, template and target
				// type because the generator is configured through GenCodeLanguageSet.
				GenCodeLanguageSet genCodeLanguageSet2 = genCodeLanguageSet;
				SheetCodeGenerator generator = new SheetCodeGenerator();
				generator.SetPageDefinition(null);
				generator.SetLanguageSet(genCodeLanguageSet2);
				generator.SetProjectContext(cache);
				generator.SetBaseNamespace(generator.DefaultCategoryCodeName());
				generator.SetSubNamespace(generator.ConfiguredAppName());
				generator.skipLevels = 3;
				string text = generator.GetTemplateOutputFolder();
				string curProjectStaticStoreParentPath = AppEnvironment.CurProjectStaticStoreParentPath;
				// When the output folder is the static store itself, the copy would go onto
				// itself, so it is skipped.
				if (curProjectStaticStoreParentPath != text)
				{
					string path = Path.Combine(new string[]
					{
						text,
						ResourceKeys.ahxe(),
						ResourceKeys.akeh(),
						ResourceKeys.aqyj(),
						ResourceKeys.auzj()
					});
					// The file at path acts as a marker. With overwrite false and the file
					// present, nothing is copied; with overwrite true, the folders are copied
					// again even if the file exists.
					if (overwrite || !File.Exists(path))
					{
						CopyDirectory(Path.Combine(curProjectStaticStoreParentPath, ResourceKeys.ahxe()), Path.Combine(text, ResourceKeys.ahxe()), log, false, null, null, new string[0]);
						// Only these five target types also get the second directory; every other
						// type receives just the first one.
						if (uiLanguageSet.TargetType == TransType.WinVue || uiLanguageSet.TargetType == TransType.MobiVue || uiLanguageSet.TargetType == TransType.Html || uiLanguageSet.TargetType == TransType.WebVue || uiLanguageSet.TargetType == TransType.WebReact)
						{
							CopyDirectory(Path.Combine(curProjectStaticStoreParentPath, ResourceKeys.aqye()), Path.Combine(text, ResourceKeys.aqye()), log, false, null, null, new string[0]);
						}
					}
				}
			}
		}

		private void NoOpGeneration(string projectNo, SystemDataCache cache, StringBuilder log)
		{
		}

		/// <summary>
		/// Only language sets whose language is WinCSharp are used; all others are skipped. Each
		/// one gets a new AppInfoGenerator, and all setters run before InitializeWriter and
		/// SaveFile.
		/// </summary>
		private void GenerateCSharpApps(string projectNo, SystemDataCache cache, StringBuilder log)
		{
			foreach (GenCodeLanguageSet genCodeLanguageSet in cache.GetLanguageSets())
			{
				if (genCodeLanguageSet.Language == DallaRen.LanguageType.WinCSharp)
				{
					AppInfoGenerator generator = new AppInfoGenerator();
					generator.SetPageDefinition(null);
					generator.SetRootNamespaceName(cache.GetGlobalSettings().DefaultAppCodeName);
					generator.SetLanguageSet(genCodeLanguageSet);
					generator.SetProjectContext(cache);
					generator.SetAppName2(projectNo);
					generator.SetBaseNamespace(cache.GetGlobalSettings().DefaultCategoryCodeName);
					generator.SetSubNamespace(cache.GetGlobalSettings().DefaultAppCodeName);
					generator.InitializeWriter();
					generator.SaveFile();
				}
			}
		}

		/// <summary>
		/// Tables, flow definitions, job records and web socket settings are loaded once and shared
		/// by every WinCSharp language set in the loop below.
		/// </summary>
		private void GenerateCSharpData(string projectNo, SystemDataCache cache, StringBuilder log)
		{
			DataTable allTables = GetAllTables(true, false);
			List<SysFlowDefine> list = new List<SysFlowDefine>();
			BasicInstance<FlowDefineCore>.Instance.FetchRecord(projectNo, ResourceKeys.ahpr(), out list, ref log);
			List<SysSetJob> list2 = null;
			BasicInstance<SetJobService>.Instance.AddRecord(cache.GetProductName(), out list2, ref log);
			List<SysSetWebSocket> list3 = this.SelectSetWebSocketList(cache.GetProductName(), log);
			SysSetWebSocket sysSetWebSocket = null;
			// Only the first web socket record is used. When none is found, null is passed on to
			// the writer.
			if (list3 != null && list3.Count > 0)
			{
				sysSetWebSocket = list3[0];
			}
			foreach (GenCodeLanguageSet genCodeLanguageSet in cache.GetLanguageSets())
			{
				if (genCodeLanguageSet.Language == DallaRen.LanguageType.WinCSharp)
				{
					ProjectFileWriter writer = new ProjectFileWriter();
					writer.SetPageDefinition(null);
					writer.SetRootNamespaceName(cache.GetGlobalSettings().DefaultAppCodeName);
					writer.SetLanguageSet(genCodeLanguageSet);
					writer.SetProjectContext(cache);
					writer.SetProjectName(projectNo);
					writer.SetEntityTable(allTables);
					writer.SetFlowDefines(list);
					writer.SetFlowDefines(list2);
					writer.SetWebSocket(sysSetWebSocket);
					// The rule table is queried inside the loop, once for each WinCSharp language
					// set.
					DataTable ruleTable = QueryOptionalFilter(ResourceKeys.auzk());
					writer.SetRuleTable(ruleTable);
					writer.SetBaseNamespace(cache.GetGlobalSettings().DefaultCategoryCodeName);
					writer.SetSubNamespace(cache.GetGlobalSettings().DefaultAppCodeName);
					writer.InitializeWriter();
					writer.SaveFile();
				}
			}
		}

		/// <summary>
		/// The database records are loaded once. Unlike the C# generators, this loop has no
		/// language filter, so a ConfigGenerator is run for every language set.
		/// </summary>
		private void GenerateDatabaseConfigs(string projectNo, SystemDataCache cache, StringBuilder log)
		{
			List<SysSetDatabase> list = null;
			BasicInstance<DatabaseService>.Instance.AddRecord(cache.GetProductName(), out list, ref log);
			foreach (GenCodeLanguageSet genCodeLanguageSet in cache.GetLanguageSets())
			{
				ConfigGenerator generator = new ConfigGenerator();
				generator.SetPageDefinition(null);
				generator.SetRootNamespaceName(cache.GetGlobalSettings().DefaultAppCodeName);
				generator.SetLanguageSet(genCodeLanguageSet);
				generator.SetProjectContext(cache);
				generator.SetBaseNamespace(cache.GetGlobalSettings().DefaultCategoryCodeName);
				generator.SetSubNamespace(cache.GetGlobalSettings().DefaultAppCodeName);
				generator.SetDatabases(list);
				generator.InitializeWriter();
				generator.SaveFile();
			}
		}

		/// <summary>
		/// Appends entries to both lists according to the flags that are set and never clears them,
		/// so calling it twice with the same lists adds duplicates. Each backend flag adds one
		/// backend set with a fixed template engine.
		/// </summary>
		public static void SaveCodeLanguageSet(List<GenCodeLanguageSet> GenCodeLanguageSets, List<GenCodeUILanguageSet> GenCodeUILanguageSets, LanguagePathType languagePathType, SysProject CurProject)
		{
			if ((languagePathType & LanguagePathType.WinCSharp) != 0)
			{
				GenCodeLanguageSets.Add(new GenCodeLanguageSet
				{
					Language = DallaRen.LanguageType.WinCSharp,
					Template = TemplateEngine.NetMvc,
					CodeName = AppEnvironment.GetGenCodePath(LanguagePathType.WinCSharp, CurProject)
				});
			}
			if ((languagePathType & LanguagePathType.WinJava) != 0)
			{
				GenCodeLanguageSets.Add(new GenCodeLanguageSet
				{
					Language = DallaRen.LanguageType.WinJava,
					Template = TemplateEngine.JFMaker,
					CodeName = AppEnvironment.GetGenCodePath(LanguagePathType.WinJava, CurProject)
				});
			}
			if ((languagePathType & LanguagePathType.WinPHP) != 0)
			{
				GenCodeLanguageSets.Add(new GenCodeLanguageSet
				{
					Language = DallaRen.LanguageType.WinPHP,
					Template = TemplateEngine.TpPhp,
					CodeName = AppEnvironment.GetGenCodePath(LanguagePathType.WinPHP, CurProject)
				});
			}
			if ((languagePathType & LanguagePathType.Python) != 0)
			{
				GenCodeLanguageSets.Add(new GenCodeLanguageSet
				{
					Language = DallaRen.LanguageType.Python,
					Template = TemplateEngine.Mako,
					CodeName = AppEnvironment.GetGenCodePath(LanguagePathType.Python, CurProject)
				});
			}
			if ((languagePathType & LanguagePathType.NodeTs) != 0)
			{
				GenCodeLanguageSets.Add(new GenCodeLanguageSet
				{
					Language = DallaRen.LanguageType.NodeTypeScript,
					Template = TemplateEngine.Ets,
					CodeName = AppEnvironment.GetGenCodePath(LanguagePathType.NodeTs, CurProject)
				});
			}
			if ((languagePathType & LanguagePathType.NodeJs) != 0)
			{
				GenCodeLanguageSets.Add(new GenCodeLanguageSet
				{
					Language = DallaRen.LanguageType.NodeJavaScript,
					Template = TemplateEngine.Ejs,
					CodeName = AppEnvironment.GetGenCodePath(LanguagePathType.NodeJs, CurProject)
				});
			}
			// The web UI branch runs when either web flag is set, and React is chosen when both
			// are set.
			bool isWebVue = (languagePathType & LanguagePathType.WebVue) != 0;
			bool isWebReact = (languagePathType & LanguagePathType.WebReact) != 0;
			if (isWebVue | isWebReact)
			{
				// Example: WebVue, WebReact and WinJava all set give one WebReact UI set with the
				// JFMaker template.
				TransType transType = isWebReact ? TransType.WebReact : TransType.WebVue;
				LanguagePathType uiPathType = isWebReact ? LanguagePathType.WebReact : LanguagePathType.WebVue;
				if ((languagePathType & LanguagePathType.WinPHP) != 0)
				{
					LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, transType, TemplateEngine.TpPhp, AppEnvironment.GetGenCodePath(uiPathType, CurProject, LanguagePathType.WinPHP));
				}
				if ((languagePathType & LanguagePathType.WinJava) != 0)
				{
					LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, transType, TemplateEngine.JFMaker, AppEnvironment.GetGenCodePath(uiPathType, CurProject, LanguagePathType.WinJava));
				}
				if ((languagePathType & LanguagePathType.Python) != 0)
				{
					LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, transType, TemplateEngine.Mako, AppEnvironment.GetGenCodePath(uiPathType, CurProject, LanguagePathType.Python));
				}
				if ((languagePathType & LanguagePathType.NodeTs) != 0)
				{
					LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, transType, TemplateEngine.Ets, AppEnvironment.GetGenCodePath(uiPathType, CurProject, LanguagePathType.NodeTs));
				}
				if ((languagePathType & LanguagePathType.NodeJs) != 0)
				{
					LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, transType, TemplateEngine.Ejs, AppEnvironment.GetGenCodePath(uiPathType, CurProject, LanguagePathType.NodeJs));
				}
				// The count check covers the whole list, including entries the caller added before
				// this call. Example: flags with only WebVue set and an empty list give one WebVue
				// NetMvc set. If the list already held entries, this fallback is not added unless
				// WinCSharp is set.
				if ((languagePathType & LanguagePathType.WinCSharp) != 0 || GenCodeUILanguageSets.Count == 0)
				{
					LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, transType, TemplateEngine.NetMvc, AppEnvironment.GetGenCodePath(uiPathType, CurProject, LanguagePathType.WinCSharp));
				}
			}
			// Each of these UI flags adds its own Vue-template set, independent of the web branch
			// above.
			if ((languagePathType & LanguagePathType.WeiXinApp) != 0)
			{
				LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, TransType.WeiXinApp, TemplateEngine.Vue, AppEnvironment.GetGenCodePath(LanguagePathType.WeiXinApp, CurProject));
			}
			if ((languagePathType & LanguagePathType.Weex) != 0)
			{
				LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, TransType.Weex, TemplateEngine.Vue, AppEnvironment.GetGenCodePath(LanguagePathType.Weex, CurProject));
			}
			if ((languagePathType & LanguagePathType.ReactNative) != 0)
			{
				LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, TransType.ReactNative, TemplateEngine.Vue, AppEnvironment.GetGenCodePath(LanguagePathType.ReactNative, CurProject));
			}
			if ((languagePathType & LanguagePathType.UniApp) != 0)
			{
				LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, TransType.UniApp, TemplateEngine.Vue, AppEnvironment.GetGenCodePath(LanguagePathType.UniApp, CurProject));
			}
			if ((languagePathType & LanguagePathType.WinVue) != 0)
			{
				LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, TransType.WinVue, TemplateEngine.Vue, AppEnvironment.GetGenCodePath(LanguagePathType.WinVue, CurProject));
			}
			if ((languagePathType & LanguagePathType.MobiVue) != 0)
			{
				LoadGenData.AddUiLanguageSet(GenCodeUILanguageSets, TransType.MobiVue, TemplateEngine.Vue, AppEnvironment.GetGenCodePath(LanguagePathType.MobiVue, CurProject));
			}
		}

		/// <summary>
		/// Appends one UI language set built from the given target type, template and output path.
		/// </summary>
		private static void AddUiLanguageSet(List<GenCodeUILanguageSet> GenCodeUILanguageSets, TransType transType, TemplateEngine template, string codePath)
		{
			GenCodeUILanguageSets.Add(new GenCodeUILanguageSet
			{
				TargetType = transType,
				Template = template,
				CodeName = codePath
			});
		}

		/// <summary>
		/// Builds the page model in Html mode and returns false when there is none, leaving html
		/// unchanged. Otherwise it builds a search model from the page and its form field map and
		/// renders it as Vue HTML with an empty replacement dictionary.
		/// </summary>
		internal bool TryRenderHtml(string key, LoadGenDataType dataType, string pageNo, ref string html, StringBuilder log)
		{
			GenUIType uiType = GenUIType.Html;
			PageViewModel page = this.GenerateByType(key, dataType, uiType, pageNo, log);
			if (page != null)
			{
				List<BaseModel> source = new List<BaseModel>();
				BaseModel target = AutoListComponent.BuildSearchModel(page, source, page.FormFieldMap());
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				html = CodeWriterBase.BuildModelResult(target, DallaRen.LanguageType.WebVueHtml, TemplateEngine.Vue, dictionary).CurrentWriter().ToString();
				return true;
			}
			return false;
		}

		/// <summary>
		/// With asChild set, the page gets a new empty parent page and index 1 before the layout is
		/// built. flex is assigned only when a page exists, and the three option flags are passed
		/// through unchanged.
		/// </summary>
		internal bool TryBuildDesignModel(List<BaseDesignModel> models, string key, LoadGenDataType dataType, string pageNo, bool asChild, ref VerticalFlex flex, ButtonEventHolder buttonEvents, Func<int> nextIndex, StringBuilder log, bool option1 = true, bool option2 = true, bool option3 = false)
		{
			GenUIType uiType = GenUIType.Html;
			PageViewModel page = this.GenerateByType(key, dataType, uiType, pageNo, log);
			if (asChild && page != null)
			{
				page.ParentPage(new PageViewModel());
				page.index = 1;
			}
			if (page != null)
			{
				flex = AutoListComponent.BuildDesignSearch(page, models, page.FormFieldMap(), buttonEvents, nextIndex, option1, option2, option3);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Static method that builds the page model on a new LoadGenData instance in Script mode.
		/// The generator is chosen by dataType first and isForm second, so Report and FreePage win
		/// over isForm. It returns null before writing any of the ref outputs when there is no
		/// page.
		/// </summary>
		internal static PageViewModel RenderScriptModel(string key, LoadGenDataType dataType, GenUIType uiType, string pageNo, bool isForm, ref string extraCode, ref string tailCode, ref string middleCode, StringBuilder log)
		{
			PageViewModel page = new LoadGenData().GenerateByType(key, dataType, GenUIType.Script, pageNo, log);
			if (page == null)
			{
				return null;
			}
			PageCodeGenerator generator = null;
			if (dataType == LoadGenDataType.Report)
			{
				generator = new ReportPageGenerator();
			}
			else if (dataType == LoadGenDataType.FreePage)
			{
				generator = new PageGeneration.PageCodeGenerator();
			}
			else if (isForm)
			{
				generator = new PageGeneration.FormPageGenerator();
			}
			else
			{
				generator = new ListFormWriter();
			}
			// A fixed WebVue language set with the NetMvc template is used, and
			// ApplyScriptLanguage is run on it before it reaches the generator.
			GenCodeLanguageSet genCodeLanguageSet = new GenCodeLanguageSet();
			genCodeLanguageSet.CodeName = ResourceKeys.ahpr();
			genCodeLanguageSet.Template = TemplateEngine.NetMvc;
			genCodeLanguageSet.TargetType = TransType.WebVue;
			GenCodeLanguageSet genCodeLanguageSet2 = genCodeLanguageSet;
			string baseNamespace = page.CategoryDisplayName();
			string subNamespace = page.TargetName();
			genCodeLanguageSet2.ApplyScriptLanguage();
			generator.SetPageDefinition(page);
			generator.SetLanguageSet(genCodeLanguageSet2);
			generator.SetProjectContext(page.DataContext());
			generator.skipLevels = 3;
			generator.SetBaseNamespace(baseNamespace);
			generator.SetSubNamespace(subNamespace);
			// Each generator gets its type-specific preparation call here. The casts match the
			// choice made above, so changing one branch means changing the other.
			if (dataType == LoadGenDataType.Report)
			{
				((ReportPageGenerator)generator).WriteImports();
			}
			else if (dataType == LoadGenDataType.FreePage)
			{
				((PageGeneration.PageCodeGenerator)generator).ApplyPageName();
			}
			else if (isForm)
			{
				((PageGeneration.FormPageGenerator)generator).InitializeLayout();
				((PageGeneration.FormPageGenerator)generator).WriteFormFields(page, null, ((PageGeneration.FormPageGenerator)generator).ScriptSections, page.Form(), null, true);
			}
			else
			{
				((ListFormWriter)generator).ApplyDefaultScript();
			}
			// The tail, core and extra-variable sections are each written into a new UiTransWriter
			// so that their output does not mix.
			UiTransWriter uiTransWriter = new UiTransWriter(generator.ScriptLanguage());
			generator.WriteTailSections(uiTransWriter);
			tailCode = uiTransWriter.ToString();
			// Closing lines are appended only when the tail has content, so an empty tail stays
			// empty.
			if (!string.IsNullOrEmpty(tailCode))
			{
				uiTransWriter.WriteStringLine(ResourceKeys.auzl());
				uiTransWriter.WriteStringLine(ResourceKeys.aiyn());
				uiTransWriter.WriteStringLine(ResourceKeys.ahoy());
			}
			// The tail is read again so that it includes the closing lines appended above.
			tailCode = uiTransWriter.ToString();
			uiTransWriter = new UiTransWriter(generator.ScriptLanguage());
			generator.WriteCoreSections(uiTransWriter);
			middleCode = uiTransWriter.ToString();
			uiTransWriter = new UiTransWriter(generator.ScriptLanguage());
			generator.WriteExtraVariables(uiTransWriter);
			extraCode = uiTransWriter.ToString();
			return page;
		}
	}
}
