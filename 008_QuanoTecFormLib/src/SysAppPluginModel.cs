/*
 * Holds the bindable state of one application plugin: most values live in CpfObject's store
 * through GetValue and SetValue, while the plugin assembly itself is kept in the plain
 * sysAppPlugin property. LoadDetail reads that assembly and fills the run directory, the readme
 * text, a class-member-parameter tree and, for C#, PHP and Java, whether code is generated plus a
 * dependency summary, so sysAppPlugin must be set before it is called. Two visibility properties
 * are derived from other fields and are marked to be recomputed when those fields change.
 */
using CPF.Controls;
using System.Collections.Generic;
using System.IO;
using CPF;
using System.Linq;
using System;
using DallaRen.Native;
using QuanoTec.Sys.Formula;

namespace QuanoTec.FormLib
{
    /// <summary>
    /// 数据源：创建的应用插件
    /// </summary>
    internal class SysAppPluginModel : CpfObject
    {
        /// <summary>
        /// 是否存在测试方法
        /// </summary>
        internal bool HasTestMethod {
            get
            {
                // Like every stored property here, the value sits in the CpfObject property store
                // rather than in a backing field.
                return GetValue<bool>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// 应用插件编号
        /// </summary>
        internal int AppPluginId
        {
            get
            {
                return GetValue<int>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        internal string Name
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        internal string CreateTime {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// 打包类型值
        /// </summary>
        internal int PackageType
        {
            get
            {
                return GetValue<int>();
            }
            set
            {
                SetValue(value);
            }
        }


        /// <summary>
        /// Visible only when PackageType and IconType are both 9; any other value of either
        /// collapses the execute button.
        /// </summary>
        [Computed(nameof(PackageType), nameof(IconType))]
        internal Visibility AppPluginExecBtnVisibility
        {
            get
            {
                if (PackageType != 9 || IconType != 9)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows the button only for plugins flagged as having a test method.
        /// </summary>
        [Computed(nameof(HasTestMethod))]
        internal Visibility AppPluginDownBtnVisibility
        {
            get
            {
                return HasTestMethod ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// IconType feeds AppPluginExecBtnVisibility together with PackageType.
        /// </summary>
        internal int IconType
        {
            get
            {
                return GetValue<int>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string IconTypeText
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string AppPluginParams
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string Alias
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string PackageTypeText
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string AppPluginMsg
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string Version
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// 当前应用插件信息
        /// </summary>
        [NotCpfProperty]
        internal ZmPluginAssembly sysAppPlugin { get; set; }


        /// <summary>
        /// Closes whichever window is passed in; the model itself keeps no window reference.
        /// </summary>
        internal void closeWin(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// 插件运行目录
        /// </summary>
        internal string RunDirectory
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        
        /// <summary>
        /// 插件说明md文件内容
        /// </summary>
        internal string PluginNotes
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// c#是否生成代码文件
        /// </summary>
        internal bool CsharpIsGenCode
        {
            get
            {
                return GetValue<bool>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// c#代码依赖包
        /// </summary>
        internal string CsharpDependencies
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// Copies values out of sysAppPlugin, which must be non-null, as must its ClassList and its
        /// CsharpGenCode, PhpGenCode and JavaGenCode entries.
        /// </summary>
        internal void LoadDetail()
        {
            ZmPluginAssembly assembly = sysAppPlugin;
            RunDirectory = assembly.RunDirectory;

            //Readme
            string notes = "";
            // The readme sits beside the plugin as its name plus .md: RunDirectory plugins/calc
            // and Name Calc give plugins/calc/Calc.md. When no such file exists, PluginNotes is
            // set to an empty string, clearing any earlier text.
            string readmeFileName = Path.Combine(assembly.RunDirectory, assembly.Name + ".md");
            if (File.Exists(readmeFileName))
            {
                notes = File.ReadAllText(readmeFileName, System.Text.Encoding.UTF8);
            }
            PluginNotes = notes;

            //人工调用说明
            LoadTypeMethodList(assembly.ClassList);

            //其他代码说明
            CsharpIsGenCode=assembly.CsharpGenCode.IsGenCode;
            // Each language follows the same pattern: a flag telling whether code is generated and
            // a flattened dependency string from BuildDependencies.
            CsharpDependencies = BuildDependencies(assembly.CsharpGenCode.Dependencies);

            PhpIsGenCode=assembly.PhpGenCode.IsGenCode;
            PhpDependencies = BuildDependencies(assembly.PhpGenCode.Dependencies);

            JavaIsGenCode=assembly.JavaGenCode.IsGenCode;
            JavaDependencies = BuildDependencies(assembly.JavaGenCode.Dependencies);
        }


        internal bool PhpIsGenCode
        {
            get
            {
                return GetValue<bool>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string PhpDependencies
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }
        internal bool JavaIsGenCode
        {
            get
            {
                return GetValue<bool>();
            }
            set
            {
                SetValue(value);
            }
        }

        internal string JavaDependencies
        {
            get
            {
                return GetValue<string>();
            }
            set
            {
                SetValue(value);
            }
        }


        /// <summary>
        /// Flattens dependencies into one comma-separated line of name-and-version pairs; null or
        /// an empty list gives an empty string. Example: A 1.0 and B 2.1 give "A 1.0,B 2.1", with
        /// no space after the comma.
        /// </summary>
        private string BuildDependencies(List<ZmPluginDependence> dependencies)
        {
            if (dependencies == null || dependencies.Count == 0)
            {
                return "";
            }

            List<string> names = new List<string>();
            foreach (var item in dependencies)
            {
                names.Add(item.Name + " " + item.Version);
            }

            return string.Join(',', names);
        }

        /// <summary>
        /// 加载人工调用的api列表
        /// </summary>
        /// <param name="classList"></param>
        private  void LoadTypeMethodList(List<ZmPluginClassNote> classList)
        {
            // Builds a three-level tree of classes over their members over each member's
            // parameters, with every node expanded; the finished list is assigned to
            // allTypeMethodList once at the end instead of adding nodes to the bound list one by
            // one.
            List<TreeViewItem> allTypeMethodList = new List<TreeViewItem>();

            foreach (var plClass in classList)
            {
                TreeViewItem typeItem = new TreeViewItem()
                {
                    Header = GetClassHeader(plClass),
                    IsExpanded = true
                };

                foreach (var method in plClass.MemberList)
                {
                    TreeViewItem childItem = new TreeViewItem();

                    childItem.Header = GetMethodHeader(method);
                    childItem.IsExpanded = true;

                    // Members without parameters stay leaf nodes.
                    if (method.MemberNoteInfo.Parameters.Count > 0)
                    {
                        foreach (var parameter in method.MemberNoteInfo.Parameters)
                        {
                            TreeViewItem parameterItem = new TreeViewItem() 
                            { 
                                Header= GetParameterHeader(parameter),
                                IsExpanded = true,
                            };
                            childItem.Items.Add(parameterItem);
                        }
                    }

                    typeItem.Items.Add(childItem);
                }

                allTypeMethodList.Add(typeItem);
            }

            this.allTypeMethodList = allTypeMethodList;
        }

        private object GetParameterHeader(ParameterNote parameter)
        {
            // Header text is type, name and note separated by spaces, e.g. "int count items to
            // add".
            return parameter.Type + " " + parameter.Name + " " + parameter.Note;
        }

        private object GetMethodHeader(ZmPluginMemberNote method)
        {
            // Non-static members start with a single space, because the empty prefix is still
            // followed by the separator: "static Add sum result" versus " Add sum result".
            return (method.IsStatic ? "static" : "") + " " + method.MemberNoteInfo.Name + " " + method.MemberNoteInfo.Note + " " + method.MemberNoteInfo.ReturnNote;
        }

        private string GetClassHeader(ZmPluginClassNote classNote)
        {
            // The class header is the class name and its qualifier joined by a colon, as
            // Name:Qualifier.
            return classNote.ClassInfo.Name + ":" + classNote.Qualifier;
        }

        /// <summary>
        /// Holds the generated API tree, which LoadTypeMethodList replaces as a whole.
        /// </summary>
        internal List<TreeViewItem> allTypeMethodList
        {
            get
            {
                return GetValue<List<TreeViewItem>>();
            }
            set
            {
                SetValue(value);
            }
        }
    }
}
