/*
 * Exports per-language and per-UI-target project scaffolding by copying selected folders and files
 * from source or template trees into subfolders of AppEnvironment.ExportPathOverride, then pruning
 * dependency entries from the copied files. GenerateProjectFiles does nothing unless the project's
 * global settings name matches ResourceKeys.aqxe(). Otherwise it walks every language set, then
 * every UI language set, and branches on the language or target type. Each branch builds lists of
 * path segments and hands them to helpers such as CopyNamedDirectories, CopyListedFiles,
 * CopyProjectTree and CopyLanguageProject, which all write to one shared StringBuilder log.
 * Template replacements are built once up front and reused by each language branch that takes
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core;
using Core2;
using DataAccess2;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        /// <summary>
        /// project is dereferenced before anything else, so a null project throws a
        /// NullReferenceException at once. logText is passed to every copy helper, so all their
        /// output collects in the caller's single buffer.
        /// </summary>
        private void GenerateProjectFiles(string destPath, SystemDataCache project, StringBuilder logText, string libraryPath)
        {
            // The guard compares the settings name with one fixed key. For any other project the
            // method returns at once, and nothing is copied or appended to logText.
            if (project.GetGlobalSettings().Name != ResourceKeys.aqxe())
            {
                return;
            }

            // Built once, before both loops, so the C#, Java and PHP branches all receive the same
            // dictionary instance. VueTemplate() is called four times, once for each value passed:
            // alias, language, icon path and URL.
            Dictionary<string, string> replacements = BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), AppEnvironment.VueTemplate().GetAlias(), AppEnvironment.VueTemplate().GetLanguage(), AppEnvironment.VueTemplate().GetIconPath(), AppEnvironment.VueTemplate().GetUrl());
            // Language sets whose Language is not WinCSharp, WinJava or WinPHP match no branch and
            // produce no output.
            foreach (GenCodeLanguageSet languageSet in project.GetLanguageSets())
            {
                // Both locals are reset to null on each pass. Each branch assigns them before use,
                // and the C# branch reassigns targetPath several times as it moves from one export
                // subfolder to the next.
                string languagePath = null;
                string targetPath = null;
                // Only this branch takes its source from the set's own CodeName rather than an
                // AppEnvironment path. It fills six export subfolders (auoq, auou, auor, auot,
                // aqvu, aupd), each preceded by a DeleteDirectory call on the same key. It then
                // copies one seed file into the plugin directory and prunes dependencies in two
                // copied files.
                if (languageSet.Language == DallaRen.LanguageType.WinCSharp)
                {
                    string exportPath = AppEnvironment.ExportPathOverride;
                    languagePath = languageSet.CodeName;
                    // Used as the source root for the auoq and auou copies. The same
                    // languagePath/aqxc/aqxd combination is written out inline again for the auor
                    // and auot copies.
                    string scriptSourcePath = Path.Combine(languagePath, ResourceKeys.aqxc(), ResourceKeys.aqxd());
                    // DeleteDirectory receives the export root and the same key that the next copy
                    // writes under, so whatever it does to that folder happens before new content
                    // lands there. The same delete-then-copy pairing repeats for each subfolder
                    // below.
                    DeleteDirectory(exportPath, ResourceKeys.auoq());
                    // Eleven directory names are handed over. The destination repeats the
                    // aqxc/aqxd nesting below the auoq subfolder, so the copied layout keeps the
                    // same relative depth as the source.
                    CopyNamedDirectories(scriptSourcePath, Path.Combine(exportPath, ResourceKeys.auoq(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<string>
                    {
                        ResourceKeys.aupf(),
                        ResourceKeys.aupg(),
                        ResourceKeys.auph(),
                        ResourceKeys.aupi(),
                        ResourceKeys.aupj(),
                        ResourceKeys.aupk(),
                        ResourceKeys.aupl(),
                        ResourceKeys.aupm(),
                        ResourceKeys.aupn(),
                        ResourceKeys.aupo(),
                        ResourceKeys.aupp()
                    }, logText);
                    // The auou subfolder gets two named directories here, plus one listed entry in
                    // the next call, both under the same aqxc/aqxd nesting.
                    DeleteDirectory(exportPath, ResourceKeys.auou());
                    CopyNamedDirectories(scriptSourcePath, Path.Combine(exportPath, ResourceKeys.auou(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<string>
                    {
                        ResourceKeys.aupq(),
                        ResourceKeys.aupr()
                    }, logText);
                    // CopyListedFiles takes a list of segment lists. Here there is one inner list
                    // with a single segment, aups, relative to scriptSourcePath.
                    CopyListedFiles(scriptSourcePath, Path.Combine(exportPath, ResourceKeys.auou(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<List<string>>
                    {
                        new List<string>
                        {
                            ResourceKeys.aups()
                        }
                    }, logText);
                    // auor is filled in four steps: named directories, two listed-file calls with
                    // identical source and destination, and then two deeper paths that are given
                    // relative to languagePath itself.
                    DeleteDirectory(exportPath, ResourceKeys.auor());
                    // Ten entries are handed over for auor. The source is the same
                    // languagePath/aqxc/aqxd root as scriptSourcePath, written out again.
                    CopyNamedDirectories(Path.Combine(languagePath, ResourceKeys.aqxc(), ResourceKeys.aqxd()), Path.Combine(exportPath, ResourceKeys.auor(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<string>
                    {
                        ResourceKeys.aupt(),
                        ResourceKeys.aupu(),
                        ResourceKeys.aupv(),
                        ResourceKeys.aupw(),
                        ResourceKeys.aupx(),
                        ResourceKeys.aupy(),
                        ResourceKeys.aupz(),
                        ResourceKeys.aupy(),
                        ResourceKeys.aupz(),
                        ResourceKeys.auqa()
                    }, logText);
                    // The inner list holds two segments, auqb then auqc. The auqb key reappears in
                    // the PluginXmlEditor path that edits the auor tree after all copies are done,
                    // so that edit depends on this copy having run first.
                    CopyListedFiles(Path.Combine(languagePath, ResourceKeys.aqxc(), ResourceKeys.aqxd()), Path.Combine(exportPath, ResourceKeys.auor(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<List<string>>
                    {
                        new List<string>
                        {
                            ResourceKeys.auqb(),
                            ResourceKeys.auqc()
                        }
                    }, logText);
                    // Same source and destination as the previous call, with a single-segment list
                    // naming auqd.
                    CopyListedFiles(Path.Combine(languagePath, ResourceKeys.aqxc(), ResourceKeys.aqxd()), Path.Combine(exportPath, ResourceKeys.auor(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<List<string>>
                    {
                        new List<string>
                        {
                            ResourceKeys.auqd()
                        }
                    }, logText);
                    // Unlike the calls above, the source here is languagePath itself and the
                    // destination is the bare auor folder. For that reason both segment lists
                    // carry the aqxc/aqxd prefix explicitly.
                    targetPath = Path.Combine(exportPath, ResourceKeys.auor());
                    // Two paths under aqxc/aqxd/auqe are listed, ending in auqf and auos. The auot
                    // block below uses the same shape, with auqj in place of auqe and auqk in
                    // place of auqf, and the same auos ending.
                    CopyListedFiles(languagePath, targetPath, new List<List<string>>
                    {
                        new List<string>
                        {
                            ResourceKeys.aqxc(),
                            ResourceKeys.aqxd(),
                            ResourceKeys.auqe(),
                            ResourceKeys.auqf()
                        },
                        new List<string>
                        {
                            ResourceKeys.aqxc(),
                            ResourceKeys.aqxd(),
                            ResourceKeys.auqe(),
                            ResourceKeys.auos()
                        }
                    }, logText);
                    // auot repeats the auor pattern on a smaller scale: two named directories, one
                    // listed entry, and then two four-segment paths given from languagePath.
                    DeleteDirectory(exportPath, ResourceKeys.auot());
                    CopyNamedDirectories(Path.Combine(languagePath, ResourceKeys.aqxc(), ResourceKeys.aqxd()), Path.Combine(exportPath, ResourceKeys.auot(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<string>
                    {
                        ResourceKeys.auqg(),
                        ResourceKeys.auqh()
                    }, logText);
                    CopyListedFiles(Path.Combine(languagePath, ResourceKeys.aqxc(), ResourceKeys.aqxd()), Path.Combine(exportPath, ResourceKeys.auot(), ResourceKeys.aqxc(), ResourceKeys.aqxd()), new List<List<string>>
                    {
                        new List<string>
                        {
                            ResourceKeys.auqi()
                        }
                    }, logText);
                    targetPath = Path.Combine(exportPath, ResourceKeys.auot());
                    CopyListedFiles(languagePath, targetPath, new List<List<string>>
                    {
                        new List<string>
                        {
                            ResourceKeys.aqxc(),
                            ResourceKeys.aqxd(),
                            ResourceKeys.auqj(),
                            ResourceKeys.auqk()
                        },
                        new List<string>
                        {
                            ResourceKeys.aqxc(),
                            ResourceKeys.aqxd(),
                            ResourceKeys.auqj(),
                            ResourceKeys.auos()
                        }
                    }, logText);
                    // aqvu names both this export subfolder and the second key given to
                    // CopyLanguageProject and the plugin-directory seed target. The tree copy,
                    // project copy, seed copy and first XML pruning below all work on this one
                    // folder.
                    DeleteDirectory(exportPath, ResourceKeys.aqvu());
                    targetPath = Path.Combine(exportPath, ResourceKeys.aqvu());
                    // Passed in empty. In this call the fourth and fifth argument slots are null
                    // and the sixth is a path ending in auql. The Java and PHP branches fill that
                    // same sixth slot with their own path ending in auql.
                    List<List<string>> sections = new List<List<string>>();
                    CopyProjectTree(languagePath, targetPath, sections, null, null, new List<string>
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auql()
                    }, logText);
                    // Receives the language set, two keys (auqm, then aqvu), the shared
                    // replacements, source and destination, and a path ending in auow. Java and
                    // PHP pass their own export key twice, along with an auow path under their own
                    // prefix.
                    CopyLanguageProject(languageSet, ResourceKeys.auqm(), ResourceKeys.aqvu(), replacements, languagePath, targetPath, new List<string>
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auow()
                    }, logText);
                    // The source and the plugin-directory target share their last two segments,
                    // ajua then auqn, but differ before that. The source runs
                    // languagePath/aqxc/aqxd/aqxe, while the target runs
                    // pluginDir/auqo/aqvu/aqxc/aqxd/aqxg, so the file moves from an aqxe folder to
                    // an aqxg folder.
                    string sourceFile = Path.Combine(new string[]
                    {
                        languagePath,
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.ajua(),
                        ResourceKeys.auqn()
                    });
                    string targetFile = Path.Combine(new string[]
                    {
                        FrameRegister.GetPluginDirectory(),
                        ResourceKeys.auqo(),
                        ResourceKeys.aqvu(),
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxg(),
                        ResourceKeys.ajua(),
                        ResourceKeys.auqn()
                    });
                    // The copy runs only when the source exists and the target does not. An
                    // existing target is never replaced, so File.Copy without the overwrite flag
                    // is not asked to overwrite. The target's parent folder must already exist, or
                    // File.Copy throws.
                    if (File.Exists(sourceFile) && !File.Exists(targetFile))
                    {
                        File.Copy(sourceFile, targetFile);
                    }
                    // Dependencies are looked up under aspv, a key different from the aqvu folder
                    // name. The Java and PHP branches use the same key for the lookup as for their
                    // export folder.
                    Dictionary<string, ZmPluginDependence> dependencies = FrameRegister.GetDependencies(ResourceKeys.aspv());
                    // This must run after the tree and project copies and before targetPath is
                    // reassigned to aupd, because targetPath still points at the aqvu output here.
                    // The same dependency dictionary is then applied to a second path in the auor
                    // tree.
                    PluginXmlEditor.RemoveFromFiles(languagePath, targetPath, dependencies, new string[]
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auqp()
                    });
                    // The auor root is passed explicitly instead of targetPath, with a path
                    // through aqxc/aqxd/auqb, the folder named in the earlier auor file copy.
                    PluginXmlEditor.RemoveFromFiles(languagePath, Path.Combine(exportPath, ResourceKeys.auor()), dependencies, new string[]
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.auqb(),
                        ResourceKeys.auqq()
                    });
                    // The last C# subfolder is built only from sections. There are seven paths
                    // under aqxc/aqxd/aupe: three directly below it, three under auqu (one of them
                    // a further level down, under auqx), and one under aqwf.
                    DeleteDirectory(exportPath, ResourceKeys.aupd());
                    targetPath = Path.Combine(exportPath, ResourceKeys.aupd());
                    // A new list is created rather than clearing the old one, so the list passed
                    // to the earlier CopyProjectTree call is not touched by the AddSection calls
                    // that follow.
                    sections = new List<List<string>>();
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.auqr() });
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.auqs() });
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.auqt() });
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.auqu(), ResourceKeys.auqv() });
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.auqu(), ResourceKeys.auqw() });
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.auqu(), ResourceKeys.auqx(), ResourceKeys.auqy() });
                    AddSection(sections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aupe(), ResourceKeys.aqwf(), ResourceKeys.auqz() });
                    // Here the fourth slot carries aqxc/aqxd/aupe/aqwf, the same prefix as the
                    // last section above, and the fifth and sixth slots are null. That is the
                    // reverse of the aqvu call, which filled only the sixth.
                    CopyProjectTree(languagePath, targetPath, sections, new List<string>
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aupe(),
                        ResourceKeys.aqwf()
                    }, null, null, logText);
                }
                else if (languageSet.Language == DallaRen.LanguageType.WinJava)
                {
                    // Java sources come from AppEnvironment.JavaPath() rather than the set's
                    // CodeName. Everything lands in a single alvf export folder, and no
                    // DeleteDirectory call comes before the copy.
                    targetPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.alvf());
                    languagePath = AppEnvironment.JavaPath();
                    // There are eight section paths: four directly under aqxe and four deep paths
                    // under aqxe/ajxa/aqbs. Three of the deep paths run through
                    // alvf/aqxc/aqxd/aqxe and one runs through aufh.
                    List<List<string>> javaSections = new List<List<string>>();
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.aura() });
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.aurb() });
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.aurc() });
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.aurd() });
                    // Fetched while the section list is still being built, but used only by the
                    // XmlDependencyWriter call at the end of the branch.
                    Dictionary<string, ZmPluginDependence> javaDependencies = FrameRegister.GetDependencies(ResourceKeys.alvf());
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.aqbs(), ResourceKeys.alvf(), ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.aure() });
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.aqbs(), ResourceKeys.aufh(), ResourceKeys.aurf() });
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.aqbs(), ResourceKeys.alvf(), ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.akqj(), ResourceKeys.aurg() });
                    AddSection(javaSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.aqbs(), ResourceKeys.alvf(), ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.akqj(), ResourceKeys.aurh() });
                    // Both the fourth slot (ending aufh/ahxe) and the sixth slot (the alvf path
                    // ending auql) are filled here, unlike either C# CopyProjectTree call.
                    CopyProjectTree(languagePath, targetPath, javaSections, new List<string>
                    {
                        ResourceKeys.aqxe(),
                        ResourceKeys.ajxa(),
                        ResourceKeys.aqbs(),
                        ResourceKeys.aufh(),
                        ResourceKeys.ahxe()
                    }, null, new List<string>
                    {
                        ResourceKeys.aqxe(),
                        ResourceKeys.ajxa(),
                        ResourceKeys.aqbs(),
                        ResourceKeys.alvf(),
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auql()
                    }, logText);
                    // alvf is passed as both keys, where C# passes two different keys. The auow
                    // path is nested under aqxe/ajxa/aqbs/alvf before the usual aqxc/aqxd/aqxe
                    // prefix.
                    CopyLanguageProject(languageSet, ResourceKeys.alvf(), ResourceKeys.alvf(), replacements, languagePath, targetPath, new List<string>
                    {
                        ResourceKeys.aqxe(),
                        ResourceKeys.ajxa(),
                        ResourceKeys.aqbs(),
                        ResourceKeys.alvf(),
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auow()
                    }, logText);
                    // The source is languagePath/aqxe/ajxa/aqbs/aufh/ajua/auqn. The
                    // plugin-directory target puts auqo/alvf/aqxg where the source has aqxe and
                    // then shares the remaining five segments.
                    string sourceFile = Path.Combine(new string[]
                    {
                        languagePath,
                        ResourceKeys.aqxe(),
                        ResourceKeys.ajxa(),
                        ResourceKeys.aqbs(),
                        ResourceKeys.aufh(),
                        ResourceKeys.ajua(),
                        ResourceKeys.auqn()
                    });
                    string targetFile = Path.Combine(new string[]
                    {
                        FrameRegister.GetPluginDirectory(),
                        ResourceKeys.auqo(),
                        ResourceKeys.alvf(),
                        ResourceKeys.aqxg(),
                        ResourceKeys.ajxa(),
                        ResourceKeys.aqbs(),
                        ResourceKeys.aufh(),
                        ResourceKeys.ajua(),
                        ResourceKeys.auqn()
                    });
                    // Same copy-only-if-missing rule as the C# seed file, so an existing
                    // plugin-directory copy survives repeated exports.
                    if (File.Exists(sourceFile) && !File.Exists(targetFile))
                    {
                        File.Copy(sourceFile, targetFile);
                    }
                    // Java uses XmlDependencyWriter with the two-segment path aqxe/auri. C# uses
                    // PluginXmlEditor and PHP uses JsonDependencyWriter for the same pruning step.
                    XmlDependencyWriter.RemoveFromFiles(languagePath, targetPath, javaDependencies, new string[]
                    {
                        ResourceKeys.aqxe(),
                        ResourceKeys.auri()
                    });
                }
                else if (languageSet.Language == DallaRen.LanguageType.WinPHP)
                {
                    // PHP sources come from AppEnvironment.PhpPath() and go to the alvg export
                    // folder. As with Java, no DeleteDirectory call comes before the copy.
                    languagePath = AppEnvironment.PhpPath();
                    targetPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.alvg());
                    // AddSection is called 47 times for this list: 11, 10, 17 and 5 names from the
                    // four loops, plus four single paths. Every path starts with aqxc/aqxd/aqxe.
                    List<List<string>> phpSections = new List<List<string>>();
                    foreach (string name in new string[]
                    {
                        ResourceKeys.aurj(),
                        ResourceKeys.aura(),
                        ResourceKeys.aurk(),
                        ResourceKeys.aurl(),
                        ResourceKeys.aurm(),
                        ResourceKeys.aurn(),
                        ResourceKeys.auro(),
                        ResourceKeys.aurp(),
                        ResourceKeys.aurq(),
                        ResourceKeys.aurr(),
                        ResourceKeys.aurs()
                    })
                    {
                        AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), name });
                    }
                    // aurk opens this loop and the ahwu loop and also appears in the first loop,
                    // and aury appears here and in the akqj loop. Each pairs the name with a
                    // different parent (none, aklv, akqj, ahwu), so the resulting paths differ.
                    foreach (string name in new string[]
                    {
                        ResourceKeys.aurk(),
                        ResourceKeys.aurt(),
                        ResourceKeys.auru(),
                        ResourceKeys.aurv(),
                        ResourceKeys.aurw(),
                        ResourceKeys.aurx(),
                        ResourceKeys.aury(),
                        ResourceKeys.aurz(),
                        ResourceKeys.ausa(),
                        ResourceKeys.ausb()
                    })
                    {
                        AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.aklv(), name });
                    }
                    // A path two levels below aklv, through ausc, which the single-level aklv loop
                    // above does not reach.
                    AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.aklv(), ResourceKeys.ausc(), ResourceKeys.ausd() });
                    foreach (string name in new string[]
                    {
                        ResourceKeys.ause(),
                        ResourceKeys.ausf(),
                        ResourceKeys.ausg(),
                        ResourceKeys.aush(),
                        ResourceKeys.ausi(),
                        ResourceKeys.ausj(),
                        ResourceKeys.ausk(),
                        ResourceKeys.ausl(),
                        ResourceKeys.ausm(),
                        ResourceKeys.aury(),
                        ResourceKeys.ausn(),
                        ResourceKeys.auso(),
                        ResourceKeys.ausp(),
                        ResourceKeys.ausq(),
                        ResourceKeys.ausr(),
                        ResourceKeys.auss(),
                        ResourceKeys.aust()
                    })
                    {
                        AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.akqj(), name });
                    }
                    AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.ausu(), ResourceKeys.aura() });
                    foreach (string name in new string[]
                    {
                        ResourceKeys.aurk(),
                        ResourceKeys.auqz(),
                        ResourceKeys.aurn(),
                        ResourceKeys.aurq(),
                        ResourceKeys.aurr()
                    })
                    {
                        AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.ahwu(), name });
                    }
                    // ahwu/ahxe/aura sits one level below the paths built by the ahwu loop.
                    AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.ahwu(), ResourceKeys.ahxe(), ResourceKeys.aura() });
                    AddSection(phpSections, new string[] { ResourceKeys.aqxc(), ResourceKeys.aqxd(), ResourceKeys.aqxe(), ResourceKeys.ausv(), ResourceKeys.aurp() });
                    // The fourth slot is the three-segment prefix aqxc/aqxd/aqxe that every PHP
                    // section starts with. The sixth is the auql path, matching the Java call's
                    // layout.
                    CopyProjectTree(languagePath, targetPath, phpSections, new List<string>
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe()
                    }, null, new List<string>
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auql()
                    }, logText);
                    CopyLanguageProject(languageSet, ResourceKeys.alvg(), ResourceKeys.alvg(), replacements, languagePath, targetPath, new List<string>
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.auow()
                    }, logText);
                    // Same shape as the C# seed copy. Both source paths are identical relative to
                    // their languagePath, and in the target only the third segment differs: alvg
                    // instead of aqvu.
                    string sourceFile = Path.Combine(new string[]
                    {
                        languagePath,
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.ajua(),
                        ResourceKeys.auqn()
                    });
                    string targetFile = Path.Combine(new string[]
                    {
                        FrameRegister.GetPluginDirectory(),
                        ResourceKeys.auqo(),
                        ResourceKeys.alvg(),
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxg(),
                        ResourceKeys.ajua(),
                        ResourceKeys.auqn()
                    });
                    if (File.Exists(sourceFile) && !File.Exists(targetFile))
                    {
                        File.Copy(sourceFile, targetFile);
                    }
                    // Looked up under alvg, the same key as the export folder.
                    Dictionary<string, ZmPluginDependence> phpDependencies = FrameRegister.GetDependencies(ResourceKeys.alvg());
                    // Unlike the two XML writers, the JSON writer also receives the shared
                    // replacements dictionary, along with the aqxc/aqxd/aqxe/ausw path.
                    JsonDependencyWriter.RemoveFromJsonFiles(languagePath, targetPath, phpDependencies, replacements, new string[]
                    {
                        ResourceKeys.aqxc(),
                        ResourceKeys.aqxd(),
                        ResourceKeys.aqxe(),
                        ResourceKeys.ausw()
                    });
                }
            }
            // UI sets are handled only after all language sets, so an exception thrown in this
            // loop leaves the language exports already written. The initial outputPath taken from
            // CodeName is replaced in every branch that copies anything.
            foreach (GenCodeUILanguageSet uiSet in project.GetUiLanguageSets())
            {
                string templatePath = null;
                string outputPath = uiSet.CodeName;
                // For Weex, AddSection is called 57 times, and every path starts with aqxe. The
                // list then goes to the overload of CopyNamedDirectories that takes segment lists,
                // not to CopyProjectTree.
                if (uiSet.TargetType == TransType.Weex)
                {
                    templatePath = AppEnvironment.WeexPath();
                    outputPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aupb());
                    List<List<string>> weexSections = new List<List<string>>();
                    foreach (string name in new string[]
                    {
                        ResourceKeys.ausx(),
                        ResourceKeys.aura(),
                        ResourceKeys.ausy(),
                        ResourceKeys.ausz(),
                        ResourceKeys.auta(),
                        ResourceKeys.autb(),
                        ResourceKeys.autc(),
                        ResourceKeys.aurp(),
                        ResourceKeys.autd()
                    })
                    {
                        AddSection(weexSections, new string[] { ResourceKeys.aqxe(), name });
                    }
                    // Five names under aqxe/ajxa/aute. autg appears again in the WeiXin and UniApp
                    // lists, there under aqyh.
                    foreach (string name in new string[]
                    {
                        ResourceKeys.autf(),
                        ResourceKeys.autg(),
                        ResourceKeys.auth(),
                        ResourceKeys.auti(),
                        ResourceKeys.autj()
                    })
                    {
                        AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.aute(), name });
                    }
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.autk() });
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.autl() });
                    // These paths repeat amhy twice in a row under auoz. The WeiXin and UniApp
                    // branches use the same amhy/amhy pair, though without the ajxa level.
                    foreach (string name in new string[]
                    {
                        ResourceKeys.aupa(),
                        ResourceKeys.autm(),
                        ResourceKeys.autn(),
                        ResourceKeys.auto(),
                        ResourceKeys.autp(),
                        ResourceKeys.autq(),
                        ResourceKeys.autr(),
                        ResourceKeys.auts(),
                        ResourceKeys.autt(),
                        ResourceKeys.autu(),
                        ResourceKeys.autv(),
                        ResourceKeys.autw(),
                        ResourceKeys.autx(),
                        ResourceKeys.auty(),
                        ResourceKeys.autz()
                    })
                    {
                        AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.amhy(), ResourceKeys.amhy(), name });
                    }
                    // One deeper path, amhy/amhy/auua/auub, between the two amhy/amhy name loops.
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.amhy(), ResourceKeys.amhy(), ResourceKeys.auua(), ResourceKeys.auub() });
                    foreach (string name in new string[]
                    {
                        ResourceKeys.auuc(),
                        ResourceKeys.auud(),
                        ResourceKeys.auue(),
                        ResourceKeys.auuf(),
                        ResourceKeys.auug(),
                        ResourceKeys.auuh(),
                        ResourceKeys.auui()
                    })
                    {
                        AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.amhy(), ResourceKeys.amhy(), name });
                    }
                    // Four more single paths: two under auoz/auuj, one under ajxa/auul and one
                    // under ajxa/apwy.
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.auuj(), ResourceKeys.auuf() });
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auoz(), ResourceKeys.auuj(), ResourceKeys.auuk() });
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.auul(), ResourceKeys.auum() });
                    AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.apwy(), ResourceKeys.auun() });
                    // The same fourteen names, auup through auvc, appear in the UniApp branch
                    // under aqxe/apwy/auuo. Here they sit one level deeper, under
                    // aqxe/ajxa/apwy/auuo.
                    foreach (string name in new string[]
                    {
                        ResourceKeys.auup(),
                        ResourceKeys.auuq(),
                        ResourceKeys.auur(),
                        ResourceKeys.auus(),
                        ResourceKeys.auut(),
                        ResourceKeys.auuu(),
                        ResourceKeys.auuv(),
                        ResourceKeys.auuw(),
                        ResourceKeys.auux(),
                        ResourceKeys.auuy(),
                        ResourceKeys.auuz(),
                        ResourceKeys.auva(),
                        ResourceKeys.auvb(),
                        ResourceKeys.auvc()
                    })
                    {
                        AddSection(weexSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ajxa(), ResourceKeys.apwy(), ResourceKeys.auuo(), name });
                    }
                    CopyNamedDirectories(templatePath, outputPath, weexSections, logText);
                }
                else
                {
                    // The exception is thrown before any WeiXin, UniApp or Vue work and ends the
                    // whole method, so UI sets later in the sequence are not processed. When
                    // IsFutureFun is false, a ReactNative target matches none of the branches
                    // below and produces no output.
                    if (AppEnvironment.IsFutureFun && uiSet.TargetType == TransType.ReactNative)
                    {
                        throw new Exception(ResourceKeys.auvd());
                    }
                    // For WeiXin, AddSection is called 87 times: four single paths, 67 names under
                    // aqxe/auoz/amhy/amhy, one apwy path, 14 names under apwy/auuo, and one
                    // aqyh/autg path.
                    if (uiSet.TargetType == TransType.WeiXinApp)
                    {
                        templatePath = AppEnvironment.WeiXinPath();
                        outputPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aqvy());
                        List<List<string>> weiXinSections = new List<List<string>>();
                        AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auve() });
                        AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auvf() });
                        AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auvg() });
                        AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auvh() });
                        foreach (string name in new string[]
                        {
                            ResourceKeys.aupc(),
                            ResourceKeys.auvi(),
                            ResourceKeys.auvj(),
                            ResourceKeys.auvk(),
                            ResourceKeys.auvl(),
                            ResourceKeys.auvm(),
                            ResourceKeys.auvn(),
                            ResourceKeys.auvo(),
                            ResourceKeys.auvp(),
                            ResourceKeys.auvq(),
                            ResourceKeys.auvr(),
                            ResourceKeys.auvs(),
                            ResourceKeys.auvt(),
                            ResourceKeys.auvu(),
                            ResourceKeys.auvv(),
                            ResourceKeys.auvw(),
                            ResourceKeys.auvx(),
                            ResourceKeys.auvy(),
                            ResourceKeys.auvz(),
                            ResourceKeys.auwa(),
                            ResourceKeys.auwb(),
                            ResourceKeys.auwc(),
                            ResourceKeys.auwd(),
                            ResourceKeys.auwe(),
                            ResourceKeys.auwf(),
                            ResourceKeys.auwg(),
                            ResourceKeys.auwh(),
                            ResourceKeys.auwi(),
                            ResourceKeys.auwj(),
                            ResourceKeys.auwk(),
                            ResourceKeys.auwl(),
                            ResourceKeys.auwm(),
                            ResourceKeys.auwn(),
                            ResourceKeys.auwo(),
                            ResourceKeys.auwp(),
                            ResourceKeys.auwq(),
                            ResourceKeys.auwr(),
                            ResourceKeys.auws(),
                            ResourceKeys.auwt(),
                            ResourceKeys.auwu(),
                            ResourceKeys.auwv(),
                            ResourceKeys.auww(),
                            ResourceKeys.auwx(),
                            ResourceKeys.auwy(),
                            ResourceKeys.auwz(),
                            ResourceKeys.auxa(),
                            ResourceKeys.auxb(),
                            ResourceKeys.auxc(),
                            ResourceKeys.auxd(),
                            ResourceKeys.auxe(),
                            ResourceKeys.auxf(),
                            ResourceKeys.auxg(),
                            ResourceKeys.auxh(),
                            ResourceKeys.auxi(),
                            ResourceKeys.auxj(),
                            ResourceKeys.auxk(),
                            ResourceKeys.auxl(),
                            ResourceKeys.auxm(),
                            ResourceKeys.auxn(),
                            ResourceKeys.auxo(),
                            ResourceKeys.auxp(),
                            ResourceKeys.auxq(),
                            ResourceKeys.auxr(),
                            ResourceKeys.auxs(),
                            ResourceKeys.auxt(),
                            ResourceKeys.auxu(),
                            ResourceKeys.auxv()
                        })
                        {
                            AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auoz(), ResourceKeys.amhy(), ResourceKeys.amhy(), name });
                        }
                        AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.apwy(), ResourceKeys.auxw() });
                        foreach (string name in new string[]
                        {
                            ResourceKeys.auxx(),
                            ResourceKeys.auxy(),
                            ResourceKeys.auxz(),
                            ResourceKeys.auya(),
                            ResourceKeys.auyb(),
                            ResourceKeys.auyc(),
                            ResourceKeys.auyd(),
                            ResourceKeys.auye(),
                            ResourceKeys.auyf(),
                            ResourceKeys.auyg(),
                            ResourceKeys.auyh(),
                            ResourceKeys.auyi(),
                            ResourceKeys.auyj(),
                            ResourceKeys.auyk()
                        })
                        {
                            AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.apwy(), ResourceKeys.auuo(), name });
                        }
                        // aqyh/autg also appears in the UniApp list, and aqyh is one of the two
                        // wwwroot folders copied for the Vue targets below.
                        AddSection(weiXinSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.aqyh(), ResourceKeys.autg() });
                        CopyNamedDirectories(templatePath, outputPath, weiXinSections, logText);
                    }
                    else if (uiSet.TargetType == TransType.UniApp)
                    {
                        // For UniApp, AddSection is called 45 times: five single paths, 21 names
                        // under auoz/amhy/amhy, one apwy path, the fourteen apwy/auuo names shared
                        // with Weex, aqyh/autg, and three paths under ahxe.
                        templatePath = AppEnvironment.UniAppPath();
                        outputPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aklt());
                        List<List<string>> uniAppSections = new List<List<string>>();
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auyl() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auym() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auyn() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auyo() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auyp() });
                        // Many of these names also appear in the Weex amhy/amhy lists, in a
                        // different order. auyq, auyr and auys through auyx do not appear in the
                        // Weex list.
                        foreach (string name in new string[]
                        {
                            ResourceKeys.aupa(),
                            ResourceKeys.autm(),
                            ResourceKeys.autn(),
                            ResourceKeys.auyq(),
                            ResourceKeys.auyr(),
                            ResourceKeys.autt(),
                            ResourceKeys.autw(),
                            ResourceKeys.autv(),
                            ResourceKeys.autx(),
                            ResourceKeys.auty(),
                            ResourceKeys.auto(),
                            ResourceKeys.autp(),
                            ResourceKeys.auys(),
                            ResourceKeys.auyt(),
                            ResourceKeys.auyu(),
                            ResourceKeys.autq(),
                            ResourceKeys.autr(),
                            ResourceKeys.auyv(),
                            ResourceKeys.auyw(),
                            ResourceKeys.auyx(),
                            ResourceKeys.auuc()
                        })
                        {
                            AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.auoz(), ResourceKeys.amhy(), ResourceKeys.amhy(), name });
                        }
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.apwy(), ResourceKeys.auun() });
                        foreach (string name in new string[]
                        {
                            ResourceKeys.auup(),
                            ResourceKeys.auuq(),
                            ResourceKeys.auur(),
                            ResourceKeys.auus(),
                            ResourceKeys.auut(),
                            ResourceKeys.auuu(),
                            ResourceKeys.auuv(),
                            ResourceKeys.auuw(),
                            ResourceKeys.auux(),
                            ResourceKeys.auuy(),
                            ResourceKeys.auuz(),
                            ResourceKeys.auva(),
                            ResourceKeys.auvb(),
                            ResourceKeys.auvc()
                        })
                        {
                            AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.apwy(), ResourceKeys.auuo(), name });
                        }
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.aqyh(), ResourceKeys.autg() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ahxe(), ResourceKeys.auyy() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ahxe(), ResourceKeys.auxr() });
                        AddSection(uniAppSections, new string[] { ResourceKeys.aqxe(), ResourceKeys.ahxe(), ResourceKeys.auyz() });
                        CopyNamedDirectories(templatePath, outputPath, uniAppSections, logText);
                    }
                    else if (uiSet.TargetType == TransType.WinVue)
                    {
                        // WinVue copies the wwwroot aqyh and apwy folders into the export's
                        // aqxe/aqwf script folder, then copies the framework files with the flag
                        // false, then the UI common files. The last step receives the whole UI set
                        // and project rather than the paths computed here.
                        templatePath = AppEnvironment.WinVuePath();
                        outputPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aqwc());
                        string webPath = AppEnvironment.WwwrootPath;
                        string scriptPath = Path.Combine(outputPath, outputPath, ResourceKeys.aqxe(), ResourceKeys.aqwf());
                        // Both Utility.CopyDirectory calls pass true, two nulls and an empty
                        // string array, and they differ only in which wwwroot subfolder is copied.
                        Utility.CopyDirectory(Path.Combine(webPath, ResourceKeys.aqyh()), Path.Combine(scriptPath, ResourceKeys.aqyh()), logText, true, null, null, Array.Empty<string>());
                        Utility.CopyDirectory(Path.Combine(webPath, ResourceKeys.apwy()), Path.Combine(scriptPath, ResourceKeys.apwy()), logText, true, null, null, Array.Empty<string>());
                        CopyFrameworkFiles(templatePath, outputPath, false, logText);
                        CopyUiCommonFiles(uiSet, project, logText);
                    }
                    else if (uiSet.TargetType == TransType.MobiVue)
                    {
                        // Follows the WinVue steps with three differences: the aqwd export folder,
                        // true instead of false for CopyFrameworkFiles, and CopyUiTemplateFiles in
                        // place of CopyUiCommonFiles.
                        templatePath = AppEnvironment.MobiVuePath();
                        outputPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aqwd());
                        string webPath2 = AppEnvironment.WwwrootPath;
                        string scriptPath2 = Path.Combine(outputPath, outputPath, ResourceKeys.aqxe(), ResourceKeys.aqwf());
                        Utility.CopyDirectory(Path.Combine(webPath2, ResourceKeys.aqyh()), Path.Combine(scriptPath2, ResourceKeys.aqyh()), logText, true, null, null, Array.Empty<string>());
                        Utility.CopyDirectory(Path.Combine(webPath2, ResourceKeys.apwy()), Path.Combine(scriptPath2, ResourceKeys.apwy()), logText, true, null, null, Array.Empty<string>());
                        CopyFrameworkFiles(templatePath, outputPath, true, logText);
                        CopyUiTemplateFiles(uiSet, project, logText);
                    }
                }
            }
        }
    }
}
