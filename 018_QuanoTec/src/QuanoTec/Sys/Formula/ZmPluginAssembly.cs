/*
 * Plain data types that describe a plugin library: its Assembly, name, namespace, run directory
 * and version, the classes it exposes with their member notes, per-language code-generation
 * settings with dependency lists, an optional self-test method and a list of paths to copy. The
 * types only hold values and do no loading, reflection or validation themselves. Setters are
 * mixed: library metadata, dependency fields, IsGenCode, TestMethod and CreateMethod can only be
 * assigned inside this assembly, while AssemblyInfo, the class note's reflection and string
 * values, member notes and copy paths are publicly settable. The list fields are public and start
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DallaRen.Expressions;
using System.Text.Json;
using DallaRen.Native;
using System.IO;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Formula
{
    /// <summary>
    /// 插件中备注备忘信息对象
    /// </summary>
    public class ZmPluginAssembly
    {
        /// <summary>
        /// Null until assigned; the property reads and writes this field directly, with no loading
        /// or checks.
        /// </summary>
        private Assembly assemblyInfo = null;
        /// <summary>
        /// 插件的assembly对象
        /// </summary>
        public Assembly AssemblyInfo
        {
            get { return assemblyInfo; }
            set { assemblyInfo = value; }
        }
        /// <summary>
        /// 插件库名称
        /// </summary>
        private string name;

        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }

        private string description;

        public string Description
        {
            get { return description; }
            internal set { description = value; }
        }
        /// <summary>
        /// 插件库的命名空间，插件执行必要，生成代码必要，反射必要
        /// </summary>
        private string ns;

        public string Namespace
        {
            get { return ns; }
            internal set { ns = value; }
        }
        private string runDirectory;

        public string RunDirectory
        {
            get { return runDirectory; }
            internal set { runDirectory = value; }
        }
        private string version;

        public string Version
        {
            get { return version; }
            internal set { version = value; }
        }
        /// <summary>
        /// Starts empty; as a public field it can be edited or replaced by any caller.
        /// </summary>
        public List<ZmPluginClassNote> ClassList = new List<ZmPluginClassNote>();
        /// <summary>
        /// 对应.Net工程创建C#工程
        /// </summary>
        public ZmPluginGenCode CsharpGenCode = new ZmPluginGenCode();
        /// <summary>
        /// 对应.Net工程创建Java工程
        /// </summary>
        public ZmPluginGenCode JavaGenCode = new ZmPluginGenCode();
        /// <summary>
        /// 对应.Net工程创建Php工程
        /// </summary>
        public ZmPluginGenCode PhpGenCode = new ZmPluginGenCode();

        /// <summary>
        /// Stays null unless set from within this assembly, so readers need a null check before
        /// using it.
        /// </summary>
        private ZmPluginMemberNote testMethod = null;
        /// <summary>
        /// 插件库自测方法
        /// </summary>
        public ZmPluginMemberNote TestMethod
        {
            get { return testMethod; }
            internal set { testMethod = value; }
        }

        /// <summary>
        /// Each entry carries only a path; nothing here copies files or checks that the paths
        /// exist.
        /// </summary>
        public List<DataCopyItem> DataCopyList = new List<DataCopyItem>();
    }

    /// <summary>
    /// Holds a single path string, null until set, and unlike most metadata here its setter is
    /// public.
    /// </summary>
    public class DataCopyItem
    {
        private string path = null;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }
    }

    /// <summary>
    /// ZmPluginAssembly keeps one instance each for C#, Java and Php; IsGenCode starts false until
    /// the internal setter changes it.
    /// </summary>
    public class ZmPluginGenCode
    {
        private bool bIsGenCode = false;
        public bool IsGenCode
        {
            get { return bIsGenCode; }
            internal set { bIsGenCode = value; }
        }
        /// <summary>
        /// Starts empty; its entries are ZmPluginDependence records whose fields can only be set
        /// within this assembly.
        /// </summary>
        public List<ZmPluginDependence> Dependencies= new List<ZmPluginDependence>();
    }
    public class ZmPluginDependence
    {
        private string name;
        private string version;
        private string description;
        /// <summary>
        /// Defaults to false and, like the other three fields, is assignable only through an
        /// internal setter.
        /// </summary>
        private bool isDependenceFile;

        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }
        public string Version
        {
            get { return version; }
            internal set { version = value; }
        }
        public string Description
        {
            get { return description; }
            internal set { description = value; }
        }
        public bool IsDependenceFile
        {
            get { return isDependenceFile; }
            internal set { isDependenceFile = value; }
        }
    }
    /// <summary>
    /// 类范围的备注
    /// </summary>
    public class ZmPluginClassNote
    {
        /// <summary>
        /// These five fields start null and have public setters, so any caller can build or alter a
        /// class note.
        /// </summary>
        private ClassNote classInfo = null;
        private Type typeInfo = null;
        private string businessType = null;
        private string qualifier = null;
        private string pluginName = null;
        /// <summary>
        /// Unlike the other fields, CreateMethod is settable only within this assembly and stays
        /// null when nothing records it.
        /// </summary>
        private ZmPluginMemberNote createMethod = null;

        /// <summary>
        /// class的备注信息
        /// </summary>
        public ClassNote ClassInfo
        {
            get { return classInfo; }
            set { classInfo = value; }
        }
        /// <summary>
        /// class实体类的type信息
        /// </summary>
        public Type TypeInfo
        {
            get { return typeInfo; }
            set { typeInfo = value; }
        }
        /// <summary>
        /// 业务类型，主要增对WebService
        /// </summary>
        public string BusinessType
        {
            get { return businessType; }
            set { businessType = value; }
        }
        /// <summary>
        /// 插件类，业务点全限定名
        /// </summary>
        public string Qualifier
        {
            get { return qualifier; }
            set { qualifier = value; }
        }
        /// <summary>
        /// 插件类上绑定的插件名
        /// </summary>
        public string PluginName
        {
            get { return pluginName; }
            set { pluginName = value; }
        }
        /// <summary>
        /// 选听类的创建方法，静态方法
        /// </summary>
        public ZmPluginMemberNote CreateMethod
        {
            get { return createMethod; }
            internal set { createMethod = value; }
        }
        /// <summary>
        /// 方法或属性成员信息
        /// </summary>
        public List<ZmPluginMemberNote> MemberList = new List<ZmPluginMemberNote>();

        /// <summary>
        /// Created eagerly, so ExtData needs no null check unless a caller replaces the field.
        /// </summary>
        public ZmHash ExtData = new ZmHash();//扩展数据
    }
    /// <summary>
    /// 方法和属性对象
    /// </summary>
    public class ZmPluginMemberNote
    {
        /// <summary>
        /// MemberNoteInfo and Methodinfo start null and are set independently, so one may be
        /// present without the other.
        /// </summary>
        private MemberNote memberNote = null;
        private MethodInfo methodinfo = null;
        /// <summary>
        /// Kept separately rather than read from Methodinfo.IsStatic, so the two values can differ
        /// if only one is updated.
        /// </summary>
        private bool bStatic = false;
        /// <summary>
        /// 方法或属性的备注信息
        /// </summary>
        public MemberNote MemberNoteInfo
        {
            get { return memberNote; }
            set { memberNote = value; }
        }
        /// <summary>
        /// 方法或属性的方法信息对象
        /// </summary>
        public MethodInfo Methodinfo
        {
            get { return methodinfo; }
            set { methodinfo = value; }
        }
        /// <summary>
        /// 是否静态方法
        /// </summary>
        public bool IsStatic
        {
            get { return bStatic; }
            set { bStatic = value; }
        }
    }
}
