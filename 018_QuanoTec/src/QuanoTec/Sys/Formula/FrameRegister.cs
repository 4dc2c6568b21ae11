/*
 * Registers the script runtime's host constructors and plugin classes into a script global. It
 * loads plugin assemblies from the plugin directory and builds hash listings of script classes and
 * their members. GlobalInit makes a new instance the process-wide LibRegister.Current and calls
 * LoadPlugin. LoadPlugin reads the descriptor files in the plugin root, loads each assembly by
 * reflection and sorts its classes into four lookup tables by base type; the static Create*
 * methods later invoke the factory methods recorded there. RegisterInstances reads the setting and
 * global stored by SetCurrentContext, so SetCurrentContext must run first. The listing methods
 * walk a JsGlobal into nested hash lists, which AddCompilationUnits then adjusts against compiled
 * script units.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Annotations;
using App.Caching;
using App.Scripting;
using Binding;
using Constructors;
using Core2;
using Utilities;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Util.Com;
using TalreLio;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Formula
{

    /// <summary>
	/// 脚本文件管理
	/// </summary>
	public class FrameRegister : TalreLioRegister
    {
        #region 全局配置设置       
        /// <summary>
        /// Global property names that GetAllClassMethodListByGlobal leaves out of its listing. It
        /// is a public static mutable list, so anything added at runtime affects every later
        /// listing in the process.
        /// </summary>
        public static List<string> excludeClass = new List<string>() {
            ResourceKeys.boqu(),
            ResourceKeys.ajab(),
            ResourceKeys.alnl(),
            ResourceKeys.boqv(),
            ResourceKeys.boqw(),
            ResourceKeys.boqx(),
            ResourceKeys.boqy(),
            ResourceKeys.boqz(),
            ResourceKeys.bora(),
            ResourceKeys.aksw(),
            ResourceKeys.borb(),
            ResourceKeys.borc(),
            ResourceKeys.bbii(),
        };
        #endregion

        #region 全局配置设置
        /// <summary>
        /// Stores the setting and the global in the current item store through the active register,
        /// where RegisterInstances later reads them. The cast throws InvalidCastException if
        /// LibRegister.Current is some other register type, so GlobalInit or an equivalent must
        /// have installed a FrameRegister first.
        /// </summary>
        internal static void SetCurrentContext(SysSetting setting, SysGlobal sysGlobal)
        {
            ((FrameRegister)LibRegister.Current).SetCurrentSetting(setting);
            ((FrameRegister)LibRegister.Current).SetCurrentGlobal(sysGlobal);
        }

        /// <summary>
        /// Fills a script global with every host constructor, each under its public name, and then
        /// adds one constructor per loaded plugin class. Later script code finds these objects by
        /// name, so the key each one is stored under is part of its contract.
        /// </summary>
        internal override void RegisterInstances(IGlobal global)
        {
            // The base registrations come first, so anything registered below under the same name
            // is set after them.
            base.RegisterInstances(global);
            // Only this and the next two instances receive the setting and global. They read them
            // from the current item store, and the "as" casts yield null when the stored item is
            // not of the expected type.
            global.SetInstance(Annotations.HashScriptClass.ClassKey, new Annotations.HashScriptClass(global, GetCurrentSetting(), GetCurrentGlobal()));
            global.SetInstance(SysSettingSnippet.SnippetClassName, new SysSettingSnippet(global, GetCurrentSetting(), GetCurrentGlobal()));
            global.SetInstance(HashClassBinding.ClassName, new HashClassBinding(global, GetCurrentSetting(), GetCurrentGlobal()));
            global.SetInstance(ActiveRequestConstructor.ClassName, new ActiveRequestConstructor(global));
            global.SetInstance(Constructors.RequestConstructor.ClassName, new Constructors.RequestConstructor(global));
            global.SetInstance(AiServiceClass.ServiceClassName, new AiServiceClass(global));
            global.SetInstance(SorterConstructor.TypeName, new SorterConstructor(global));
            global.SetInstance(QueryConditionConstructor.QueryConditionClassName, new QueryConditionConstructor(global));
            global.SetInstance(ConditionListClass.ClassName, new ConditionListClass(global));
            global.SetInstance(PagerConstructor.ClassName, new PagerConstructor(global));
            global.SetInstance(SorterListConstructor.TypeName, new SorterListConstructor(global));
            global.SetInstance(PackageBridgeObject.ClassName, new PackageBridgeObject(global));
            global.SetInstance(QueryTableListClass.ClassName, new QueryTableListClass(global));
            global.SetInstance(QueryTableClass.ClassName, new QueryTableClass(global));
            global.SetInstance(SqlParamClass.TypeName, new SqlParamClass(global));
            global.SetInstance(DbParamConstructor.ClassName, new DbParamConstructor(global));
            global.SetInstance(StringHashConstructor.ClassName, new StringHashConstructor(global));
            global.SetInstance(RequestStoreConstructor.StoreClassName, new RequestStoreConstructor(global));
            global.SetInstance(MessageClass.ClassName, new MessageClass(global));
            global.SetInstance(MainServiceConstructor.ServiceName, new MainServiceConstructor(global));
            global.SetInstance(ModelScriptConstructor.TypeName, new ModelScriptConstructor(global));
            global.SetInstance(ViewModelConstructor.ViewModelClassName, new ViewModelConstructor(global));
            global.SetInstance(CacheStoreConstructor.ClassName, new CacheStoreConstructor(global));
            global.SetInstance(QrCodeConstructor.QrCodeClassName, new QrCodeConstructor(global));
            global.SetInstance(HashConstructor.InstanceKey, new HashConstructor(global));
            global.SetInstance(ConfigConstructor.className, new ConfigConstructor(global));
            global.SetInstance(SmsConstructor.ClassName, new SmsConstructor(global));
            global.SetInstance(MailConstructor.MailClassName, new MailConstructor(global));
            global.SetInstance(LogHelperConstructor.TypeName, new LogHelperConstructor(global));
            global.SetInstance(CacheConstructor2.ClassName, new CacheConstructor2(global));
            global.SetInstance(JavaAnnotationConstructor.ConstructorName, new JavaAnnotationConstructor(global));
            global.SetInstance(ValidatedAnnotationPrototype.ValidatedName, new ValidatedAnnotationPrototype(global));
            global.SetInstance(NonCSharpAnnotationPrototype.NonCSharpName, new NonCSharpAnnotationPrototype(global));
            global.SetInstance(CSharpAnnotationPrototype.CSharpName, new CSharpAnnotationPrototype(global));
            global.SetInstance(InteropAnnotationClass.TypeName, new InteropAnnotationClass(global));
            global.SetInstance(GroupedAnnotationPrototype.GroupedName, new GroupedAnnotationPrototype(global));
            global.SetInstance(CSharpAnnotationFunction.CSharpAnnotationName, new CSharpAnnotationFunction(global));
            global.SetInstance(SerializableAnnotationClass.TypeName, new SerializableAnnotationClass(global));
            global.SetInstance(NoOpAnnotationConstructor.ConstructorName, new NoOpAnnotationConstructor(global));
            global.SetInstance(PlainAnnotationFunction.PlainAnnotationName, new PlainAnnotationFunction(global));
            global.SetInstance(JavaOnlyAnnotationPrototype.JavaOnlyName, new JavaOnlyAnnotationPrototype(global));
            global.SetInstance(JavaUsingFunction.JavaUsingName, new JavaUsingFunction(global));
            global.SetInstance(BaseAnnotationPrototype.RootName, new BaseAnnotationPrototype(global));
            global.SetInstance(EmptyAnnotationPrototype.EmptyName, new EmptyAnnotationPrototype(global));
            global.SetInstance(JavaUsingConstructor.ConstructorName, new JavaUsingConstructor(global));
            global.SetInstance(SilentFunction.SilentName, new SilentFunction(global));
            global.SetInstance(NonCSharpJavaFunction.NonCSharpJavaName, new NonCSharpJavaFunction(global));
            global.SetInstance(BasicFunction.BasicName, new BasicFunction(global));
            global.SetInstance(CSharpAnnotationConstructor.ConstructorName, new CSharpAnnotationConstructor(global));
            global.SetInstance(CSharpOnlyFunction.CSharpOnlyName, new CSharpOnlyFunction(global));
            global.SetInstance(JavaInstanceFunction.JavaInstanceName, new JavaInstanceFunction(global));
            global.SetInstance(ReadOnlyFunction.ReadOnlyName, new ReadOnlyFunction(global));
            global.SetInstance(ParameterAnnotationPrototype.ParameterName, new ParameterAnnotationPrototype(global));
            global.SetInstance(EmptyVisitFunction.EmptyVisitName, new EmptyVisitFunction(global));
            global.SetInstance(JavaPairFunction.JavaPairName, new JavaPairFunction(global));
            global.SetInstance(JavaAnnotationClass.TypeName, new JavaAnnotationClass(global));
            // A single list constructor instance is stored under two names, so both names resolve
            // to the same object and share its state.
            App.Scripting.ListConstructor listConstructor = new App.Scripting.ListConstructor(global);
            global.SetInstance(App.Scripting.ListConstructor.ListClassName, listConstructor);
            global.SetInstance(ResourceKeys.bbih(), listConstructor);
            global.SetInstance(DbModelConstructor.ModelTypeName, new DbModelConstructor(global));
            global.SetInstance(AppGlobalConstructor.ConstructorName, new AppGlobalConstructor(global));
            global.SetInstance(RequestTokenConstructor.ClassName, new RequestTokenConstructor(global));
            // As with the list constructor above, one model list instance is stored under two
            // names.
            Annotations.ModelListConstructor modelListConstructor = new Annotations.ModelListConstructor(global);
            global.SetInstance(Annotations.ModelListConstructor.ModelListClassName, modelListConstructor);
            global.SetInstance(ResourceKeys.ajaz(), modelListConstructor);
            global.SetInstance(ConnectorConstructor.ClassName, new ConnectorConstructor(global));
            global.SetInstance(ConnectorClass.ConnectorClassName, new ConnectorClass(global));
            global.SetInstance(Constructors.ModelListConstructor.ModelListTypeName, new Constructors.ModelListConstructor(global));
            global.SetInstance(AppObjectClass.TypeName, new AppObjectClass(global));
            global.SetInstance(VariableStoreConstructor.TypeName, new VariableStoreConstructor(global));
            global.SetInstance(HolderConstructor.HolderTypeName, new HolderConstructor(global));
            global.SetInstance(Annotations.ListConstructor.className, new Annotations.ListConstructor(global));
            global.SetInstance(UtilityConstructor.ClassName, new UtilityConstructor(global));
            global.SetInstance(ValidationConstructor.ClassName, new ValidationConstructor(global));
            global.SetInstance(SocketConstructor.ClassName, new SocketConstructor(global));
            global.SetInstance(ExcelJsConstructor.ClassName, new ExcelJsConstructor(global));
            global.SetInstance(DateConstructor.ClassName, new DateConstructor(global));
            global.SetInstance(ThreadConstructor.ClassName, new ThreadConstructor(global));
            global.SetInstance(CodeValueConstructor.CodeTypeName, new CodeValueConstructor(global));
            global.SetInstance(RequestWrapperConstructor.RequestTypeName, new RequestWrapperConstructor(global));
            global.SetInstance(OwnerConstructor.ClassName, new OwnerConstructor(global));
            global.SetInstance(Constructors.ListConstructor.ClassName, new Constructors.ListConstructor(global));
            global.SetInstance(ContextConstructor.TypeName, new ContextConstructor(global));
            global.SetInstance(MessageQueueConstructor.QueueTypeName, new MessageQueueConstructor(global));
            global.SetInstance(CacheConstructor.ClassName, new CacheConstructor(global));
            global.SetInstance(FileDbConstructor.ClassName, new FileDbConstructor(global));
            global.SetInstance(FileDbDataBaseConstructor.ClassName, new FileDbDataBaseConstructor(global));
            global.SetInstance(FileDbCollectionConstructor.ClassName, new FileDbCollectionConstructor(global));
            global.SetInstance(WebSocketConstructor.ClassName, new WebSocketConstructor(global));
            global.SetInstance(MessageServiceConstructor.ClassName, new MessageServiceConstructor(global));
            global.SetInstance(CacheConnectorConstructor.ClassName, new CacheConnectorConstructor(global));
            global.SetInstance(Constructors.HashScriptClass.className, new Constructors.HashScriptClass(global));
            global.SetInstance(FlowFunctionClass.ClassName, new FlowFunctionClass(global));
            global.SetInstance(FlowDefineClass.ClassKey, new FlowDefineClass(global));
            global.SetInstance(FlowStepPrototype.PrototypeName, new FlowStepPrototype(global));
            global.SetInstance(FlowDefineStepPrototype.TypeName2, new FlowDefineStepPrototype(global));
            global.SetInstance(ScriptClassConstructor.ClassName, new ScriptClassConstructor(global));
            // The plugin list stays null until LoadPlugin runs, so this guard lets registration
            // proceed with no plugin classes before plugins are loaded.
            if (GetPluginAssemblies() != null && GetPluginAssemblies().Count > 0)
            {
                foreach (ZmPluginAssembly plugin in GetPluginAssemblies())
                {
                    foreach (ZmPluginClassNote classNote in plugin.ClassList)
                    {
                        // Plugin constructors are keyed by the plain class name, not by the
                        // qualifier that the Create* lookup tables use. Each wraps its class note
                        // so the script side can reach the reflected type.
                        global.SetInstance(classNote.ClassInfo.Name, new PluginConstructor(global, classNote));
                    }
                }
            }
        }
        #endregion

        #region 返回全局的函数用于外部脚本序列化
        /// <summary>
        /// 获取本配置的所有类名的信息
        /// </summary>
        /// <returns></returns>
        public static ZmHashList GetAllClassMethodList()
        {
            // Builds the listing from the global of a freshly created parser, so it shows the
            // built-in registrations rather than anything a particular script has added.
            ScriptParser m = new ScriptParser();
            return GetAllClassMethodListByGlobal(m.GetGlobal() as JsGlobal);
        }
        /// <summary>
        /// 获取本配置的所有类名的信息
        /// </summary>
        /// <returns></returns>
        public static ZmHashList GetAllClassMethodListByGlobal(JsGlobal jsGlobal)
        {
            // Produces one hash per constructor found among the global's properties. Names in
            // excludeClass are skipped, and properties that are not JsConstructor instances add
            // nothing, because the helper below ignores them.
            ZmHashList jsonlist = new ZmHashList();
            foreach (var kv in jsGlobal.PropertyStore())
            {
                string className = kv.Key;
                if (excludeClass.Contains(className))
                {
                    continue;
                }
                var item = kv.Value;
                // The raw descriptor and the resolved instance are both passed on; only the
                // instance decides whether an entry is produced.
                var itemType = jsGlobal.GetInstance(className);

                GetAllClassMethodListByInstance(jsonlist, className, itemType, item);
            }
            return jsonlist;
        }
        /// <summary>
        /// Builds a class entry holding its name, a kind marker, any class note details and a
        /// combined member list. Static members are read from the constructor's own property store
        /// and flagged 1; prototype members are flagged 0 and have no resolved instance.
        /// </summary>
        static void GetAllClassMethodListByInstance(ZmHashList jsonlist, string className, JsInstance itemType, Descriptor setoptype)
        {
            JsConstructor jsType = itemType as JsConstructor;
            if (jsType != null)
            {
                ZmHash json = new ZmHash();
                json.Add(ResourceKeys.ajsv(), className);
                // The kind marker is chosen in order and the last match wins: the default, then
                // the value for names starting with 'I', then the ConstructorBase value. A
                // ConstructorBase named with a leading 'I' therefore gets the ConstructorBase
                // marker.
                var setnote = ResourceKeys.ahva();
                if (className.StartsWith('I'))
                {
                    setnote = ResourceKeys.ahwc();
                }
                if (jsType is ConstructorBase)
                {
                    setnote = ResourceKeys.apxk();
                }
                json.Add(ResourceKeys.ahqd(), setnote);
                // Adds the package, note and sample only when the constructor carries a class
                // note.
                GetAllClassMethodListByClassNote(jsType.GetClassNote(), json);

                bool isClassConstructor = false;
                if (itemType is ClassConstructor)
                {
                    isClassConstructor = true;
                }
                IPropertyBag bgs = jsType.PropertyStore();

                ZmHashList bgsListJson = new ZmHashList();
                foreach (var _kv in bgs)
                {
                    var _key = _kv.Key;
                    var _setoptype = _kv.Value;
                    var _itemType = jsType.GetInstance(_key);
                    GetAllClassMethodListByInstance(bgsListJson, _key, _itemType, _setoptype, _setoptype.GetMemberNote(), isClassConstructor, true);
                }
                // Prototype members are added to the same list after the static ones, so a
                // maintainer must read the 0/1 flag to tell the two groups apart.
                foreach (var _kv in jsType.GetPrototype().PropertyStore())
                {
                    var _key = _kv.Key;
                    var _setoptype = _kv.Value;
                    JsInstance _itemType = null;
                    GetAllClassMethodListByInstance(bgsListJson, _key, _itemType, _setoptype, _setoptype.GetMemberNote(), isClassConstructor, false);
                }
                // The combined member list sits under this key, and AddCompilationUnits and
                // GetZmHashByCache later read members back from it.
                json.Add(ResourceKeys.avki(), bgsListJson);
                jsonlist.Add(json);
            }
        }
        /// <summary>
        /// Copies the package, note and sample of a class note into the class hash. A null note
        /// leaves the hash unchanged.
        /// </summary>
        static void GetAllClassMethodListByClassNote(ClassNote jsType, ZmHash json)
        {
            if (jsType == null)
            {
                return;
            }
            json.Add(ResourceKeys.ahwr(), jsType.TypePackage);
            json.Add(ResourceKeys.akso(), jsType.Note);
            json.Add(ResourceKeys.aksp(), jsType.Sample);
        }
        /// <summary>
        /// Builds a single member entry holding its name, the static/prototype flag and a kind.
        /// Three reserved member names are skipped entirely.
        /// </summary>
        static void GetAllClassMethodListByInstance(ZmHashList jsonlist, string key, JsInstance itemType, Descriptor opType, MemberNote memberNote, bool isClassConstructor, bool isIsClassProperty)
        {
            if (ResourceKeys.boon() == key || ResourceKeys.ajca() == key || ResourceKeys.beer() == key)
            {
                return;
            }

            ZmHash json = new ZmHash();
            json.Add(ResourceKeys.ajsv(), key);
            json.Add(ResourceKeys.ahxe(), isIsClassProperty ? 1 : 0);
            // Accessor descriptors are listed as properties and everything else as methods.
            // SetFunctionDeclarationStatement then replaces this kind with the member note's own
            // type whenever a note exists.
            if (opType is AccessorDescriptor)
            {
                json.Add(ResourceKeys.aksq(), MemberNoteType.Propertity.ToString());
            }
            else
            {
                json.Add(ResourceKeys.aksq(), MemberNoteType.Method.ToString());
            }
            SetFunctionDeclarationStatement(json, memberNote);
            jsonlist.Add(json);
        }
        #endregion

        #region 全局环境
        /// <summary>
        /// 全局的系统级属性
        /// </summary>
        internal SysSetting GetCurrentSetting()
        {
            // Returns null when the stored item is not a SysSetting, which includes the case where
            // SetCurrentSetting has not been called for the current context.
            return HttpContextStatic.GetCurrentItem(ResourceKeys.booo()) as SysSetting;
        }
        internal void SetCurrentSetting(SysSetting value)
        {
            // The value lives in the current item store rather than in a field, so each context
            // sees the value it set.
            HttpContextStatic.SetCurrentItem(ResourceKeys.booo(), value);
        }

        /// <summary>
        /// 全局的业务级属性
        /// </summary>
        internal SysGlobal GetCurrentGlobal()
        {
            // Uses a different item key from the setting, and returns null under the same
            // conditions as GetCurrentSetting.
            return HttpContextStatic.GetCurrentItem(ResourceKeys.boop()) as SysGlobal;
        }
        internal void SetCurrentGlobal(SysGlobal value)
        {
            HttpContextStatic.SetCurrentItem(ResourceKeys.boop(), value);
        }
        #endregion

        #region 插件

        /// <summary>
        /// Rebuilds the combined plugin descriptor in the plugin root from each plugin
        /// subdirectory's own descriptor file. Each entry's package path is rewritten relative to
        /// the plugin root. If the root is missing, has no subdirectories or yields no descriptors,
        /// nothing is written and any existing combined file is left unchanged.
        /// </summary>
        public static void RefreshPlugin()
        {
            string pluginPath = Path.Combine(AppEnvironment.AppDomainPath, ResourceKeys.auzh());
            if (!Directory.Exists(pluginPath))
            {
                return;
            }

            string[] directoryArray = Directory.GetDirectories(pluginPath);
            if (directoryArray.Length == 0)
            {
                return;
            }

            ZmHashList pluginMsgList = new ZmHashList();
            foreach (string itemPath in directoryArray)
            {
                string directoryName = Path.GetFileName(itemPath);
                // Starts as the shared blank value and is replaced only when a descriptor file is
                // found.
                string jsonPath = ResourceKeys.ahpr();
                List<string> packagePaths = new List<string>();
                // On success this fills jsonPath and appends the subfolder segments where the file
                // was found, and those segments are needed to rebuild the path below.
                if (TryGetPluginMsgFilePath(itemPath, directoryName, ref jsonPath, packagePaths))
                {
                    ZmHash jsonHash = JsonHelper.JsonToHash(File.ReadAllText(jsonPath, Encoding.UTF8));
                    string packageRelativePath = jsonHash.GetStringValue(ResourceKeys.booq());
                    List<string> realRelativePath = new List<string>();
                    realRelativePath.Add(directoryName);
                    realRelativePath.AddRange(packagePaths);
                    realRelativePath.Add(packageRelativePath);
                    // Joins with '/' in the order directory, subfolders, original path. For
                    // example, directory P with subfolders s1 and s2 and a package value x.dll is
                    // stored as P/s1/s2/x.dll, which LoadPlugin later combines with the plugin
                    // root.
                    jsonHash.SetValue(ResourceKeys.booq(), string.Join('/', realRelativePath));
                    pluginMsgList.Add(jsonHash);
                }
            }
            if (pluginMsgList.Count > 0)
            {
                // The combined file holds the descriptor list and a timestamp formatted with a
                // fixed pattern.
                string jsonString = JsonHelper.HashToJson(new ZmHash {
                    { ResourceKeys.boor(),pluginMsgList},
                    { ResourceKeys.boos(),DateTime.Now.ToString(ResourceKeys.ajzq())}
                    });
                File.WriteAllText(Path.Combine(pluginPath, ResourceKeys.boot()), jsonString, Encoding.UTF8);
            }
        }
        /// <summary>
        /// Looks for the descriptor in candidate subfolders in a fixed order and stops at the first
        /// hit. The two-segment location comes first; the deploy-all subfolder is tried only when
        /// IsDeployAll is true, and then the x64 subfolder only when IsDeployX64 is true. Both
        /// flags can apply, and the earlier match wins.
        /// </summary>
        static bool TryGetPluginMsgFilePath(string rpath, string directoryName, ref string jsonPath, List<string> packagePaths)
        {
            if (TryGetPluginMsgFilePath(rpath, directoryName, ref jsonPath, packagePaths, ResourceKeys.alsm(), ResourceKeys.boou()))
            {
                return true;
            }
            if (AppEnvironment.IsDeployAll())
            {
                if (TryGetPluginMsgFilePath(rpath, directoryName, ref jsonPath, packagePaths, ResourceKeys.aihr()))
                {
                    return true;
                }
            }
            if (AppEnvironment.IsDeployX64())
            {
                if (TryGetPluginMsgFilePath(rpath, directoryName, ref jsonPath, packagePaths, ResourceKeys.aqxr()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The expected file name is the directory name plus a fixed suffix, looked for under the
        /// plugin folder joined with the given segments. On a miss, both jsonPath and packagePaths
        /// are left untouched, so a failed try does not affect the next one.
        /// </summary>
        static bool TryGetPluginMsgFilePath(string rpath, string directoryName, ref string jsonPath, List<string> packagePaths, params string[] rpaths)
        {
            string jsonFileName = directoryName + ResourceKeys.boov();
            List<string> _allPaths = new List<string>() { rpath };
            _allPaths.AddRange(rpaths);
            var typePackagePath = Path.Combine(Path.Combine(_allPaths.ToArray()), jsonFileName);
            if (File.Exists(typePackagePath))
            {
                jsonPath = typePackagePath;
                packagePaths.AddRange(rpaths);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Installs a new register as the process-wide current one before loading plugins, so later
        /// GetRegister calls and the static Create* methods see the loaded tables. Calling it again
        /// replaces the register and its tables entirely.
        /// </summary>
        public static void GlobalInit()
        {
            var setting = new FrameRegister();
            LibRegister.Current = setting;
            setting.LoadPlugin();
        }
        /// <summary>
        /// Returns null when no FrameRegister is current, and also returns null when LoadPlugin has
        /// not yet run on the current one.
        /// </summary>
        public static List<ZmPluginAssembly> GetPluginAssemblyList()
        {
            FrameRegister current = GetRegister();
            if (current == null)
            {
                return null;
            }
            return current.GetPluginAssemblies();
        }
        /// <summary>
        /// Builds one summary hash per loaded plugin, with its name under two keys, its
        /// description, and each class's qualifier, name and business type. The flag and qualifier
        /// fields are filled from classes whose business type is the one
        /// SetPluginAssemblyByJsonHash assigns to BaseCache subclasses. When several classes match,
        /// the last one wins; with none, the flag is 0 and the fields hold the shared blank value.
        /// </summary>
        internal static ZmHashList GetPluginAssemblyInfos()
        {
            var plugins = GetPluginAssemblyList();
            ZmHashList pluginHashList = new ZmHashList();
            if (plugins != null && plugins.Count > 0)
            {
                foreach (ZmPluginAssembly plugin in plugins)
                {
                    ZmHash kvitem = new ZmHash();
                    kvitem.Add(ResourceKeys.aknj(), plugin.Name);
                    kvitem.Add(ResourceKeys.akez(), plugin.Name);
                    kvitem.Add(ResourceKeys.alls(), plugin.Description);
                    ZmHashList jsonData = new ZmHashList();

                    int hasBus = 0;
                    string queueQualifier = ResourceKeys.ahpr();
                    string queueDescription = ResourceKeys.ahpr();

                    foreach (var _itemNoteInfo in plugin.ClassList)
                    {
                        ZmHash keyValue = new ZmHash();
                        keyValue.Add(ResourceKeys.bklx(), _itemNoteInfo.Qualifier);
                        keyValue.Add(ResourceKeys.akez(), _itemNoteInfo.ClassInfo.Name);
                        keyValue.Add(ResourceKeys.bjbi(), _itemNoteInfo.BusinessType);
                        jsonData.Add(keyValue);

                        if (_itemNoteInfo.BusinessType == ResourceKeys.bkmt())
                        {
                            hasBus = 1;
                            queueQualifier = _itemNoteInfo.Qualifier;
                            queueDescription = plugin.Description;
                        }
                    }
                    kvitem.Add(ResourceKeys.boow(), hasBus);
                    kvitem.Add(ResourceKeys.boox(), queueQualifier);
                    kvitem.Add(ResourceKeys.booy(), queueDescription);
                    kvitem.Add(ResourceKeys.booz(), jsonData);

                    pluginHashList.Add(kvitem);
                }
            }
            return pluginHashList;
        }
        /// <summary>
        /// Collects the dependencies declared for one target language across all plugins, keyed by
        /// dependency name. Any value other than the two compared keys falls through to the C# code
        /// block.
        /// </summary>
        internal static Dictionary<string, ZmPluginDependence> GetDependencies(string genLanguage)
        {
            Dictionary<string, ZmPluginDependence> dependences = new Dictionary<string, ZmPluginDependence>();
            var plugins = GetPluginAssemblyList();
            foreach (var ass in plugins)
            {
                if (genLanguage == ResourceKeys.alvf())
                {
                    AppendDependence(dependences, ass.JavaGenCode);
                }
                else if (genLanguage == ResourceKeys.alvg())
                {
                    AppendDependence(dependences, ass.PhpGenCode);
                }
                else
                {
                    AppendDependence(dependences, ass.CsharpGenCode);
                }
            }
            return dependences;
        }
        /// <summary>
        /// The first plugin to declare a dependency name keeps its entry. A later plugin's version
        /// or description for the same name is ignored, so the result depends on plugin load order.
        /// </summary>
        static void AppendDependence(Dictionary<string, ZmPluginDependence> dependences, ZmPluginGenCode codeLanguage)
        {
            if (codeLanguage.Dependencies != null && codeLanguage.Dependencies.Count > 0)
            {
                foreach (var item in codeLanguage.Dependencies)
                {
                    if (!dependences.ContainsKey(item.Name))
                    {
                        dependences.Add(item.Name, item);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first plugin whose name matches exactly (case-sensitive), or null when none
        /// matches or no plugins are loaded.
        /// </summary>
        internal static ZmPluginAssembly FindPluginAssembly(string pluginName)
        {
            var plugins = GetPluginAssemblyList();
            if (plugins != null && plugins.Count > 0)
            {
                foreach (ZmPluginAssembly plugin in plugins)
                {
                    if (plugin.Name == pluginName)
                    {
                        return plugin;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 卸载插件，把文件标记为等待删除，重启后删除
        /// </summary>
        public static bool DeleteAppPlugin(ZmPluginAssembly assembly)
        {
            string pluginPath = GetPluginDirectory();
            if (!Directory.Exists(pluginPath))
            {
                return false;
            }
            File.WriteAllText(Path.Combine(pluginPath, assembly.Name + ResourceKeys.bopa()), ResourceKeys.ahvg());
            return true;
        }
        internal static FrameRegister GetRegister()
        {
            return LibRegister.Current as FrameRegister;
        }
        /// <summary>
        /// The same path that RefreshPlugin and LoadPlugin compute from the application domain
        /// path.
        /// </summary>
        internal static string GetPluginDirectory()
        {
            return Path.Combine(AppEnvironment.AppDomainPath, ResourceKeys.auzh());
        }
        /// <summary>
        /// 导入插件
        /// </summary>
        public static bool ImportAppPlugin(string zipfile, StringBuilder sbrMsg, DelLogWriter dellogWriter)
        {
            dellogWriter(LogType.SystemInformation, ResourceKeys.bopb(), 5);
            FileInfo zipFileInfo = new FileInfo(zipfile);
            if (!zipFileInfo.Exists)
            {
                sbrMsg.Append(ResourceKeys.azny() + zipfile);
                return false;
            }
            string pluginRootPath = GetPluginDirectory();
            // The plugin name is the file name minus its last extension, so a.b.zip gives the
            // folder a.b.
            string pluginName = zipFileInfo.Name.Substring(0, zipFileInfo.Name.Length - zipFileInfo.Extension.Length);
            string pluginPath = Path.Combine(pluginRootPath, pluginName);
            // An existing folder with the same name causes a refusal instead of an overwrite, and
            // the message names that path.
            if (!Directory.Exists(pluginPath))
            {
                Directory.CreateDirectory(pluginPath);
                File2Zips.ExtractZip(zipfile, pluginPath, null);
                string subPath = Path.Combine(pluginPath, pluginName);
                // If the archive held a single top folder with the plugin's name, its contents
                // would sit one level too deep. It is moved out to a temporary sibling, the outer
                // folder is deleted, and the temporary folder is moved into its place, leaving the
                // files directly under the plugin folder.
                if (Directory.Exists(subPath))
                {
                    string tempPath = pluginName + ResourceKeys.bopc();
                    string tmpFilePath = Path.Combine(pluginRootPath, tempPath);
                    Directory.Move(subPath, tmpFilePath);
                    Directory.Delete(pluginPath, true);
                    Directory.Move(tmpFilePath, pluginPath);
                }

            }
            else
            {
                sbrMsg.Append(ResourceKeys.bopd() + pluginPath);
                return false;
            }
            dellogWriter(LogType.SystemInformation, ResourceKeys.bope(), 90);
            RefreshPlugin();
            dellogWriter(LogType.SystemInformation, ResourceKeys.bopf(), 100);
            return true;
        }
        /// <summary>
        /// These four tables map a qualifier to a plugin class note, one table per base type.
        /// SetPluginAssemblyByJsonHash fills them, and GetClassNoteList and the Create* methods
        /// read them. They use Dictionary.Add, so a second class with the same qualifier in the
        /// same table throws ArgumentException during loading.
        /// </summary>
        internal Dictionary<string, ZmPluginClassNote> MessageQueueClasses = new Dictionary<string, ZmPluginClassNote>();
        internal Dictionary<string, ZmPluginClassNote> ProviderClasses = new Dictionary<string, ZmPluginClassNote>();
        internal Dictionary<string, ZmPluginClassNote> CacheClasses = new Dictionary<string, ZmPluginClassNote>();
        internal Dictionary<string, ZmPluginClassNote> FileDbClasses = new Dictionary<string, ZmPluginClassNote>();

        /// <summary>
        /// Null until LoadPlugin assigns a list; RegisterInstances and GetPluginAssemblyList both
        /// account for that.
        /// </summary>
        private List<ZmPluginAssembly> pluginAssemblies;
        internal List<ZmPluginAssembly> GetPluginAssemblies()
        {
            return pluginAssemblies;
        }
        internal void SetPluginAssemblies(List<ZmPluginAssembly> value)
        {
            pluginAssemblies = value;
        }
        /// <summary>
        /// Loads every plugin described in the plugin root's descriptor files. The list is assigned
        /// before any check, so it is empty rather than null when the directory is missing.
        /// Pending-removal markers are handled first so that deleted plugins are never loaded.
        /// </summary>
        public void LoadPlugin()
        {
            List<ZmPluginAssembly> list = new List<ZmPluginAssembly>();
            SetPluginAssemblies(list);
            string pluginPath = GetPluginDirectory();
            if (!Directory.Exists(pluginPath))
            {
                return;
            }
            string[] removeFiles = Directory.GetFiles(pluginPath, ResourceKeys.bopg());
            if (removeFiles != null && removeFiles.Length > 0)
            {
                foreach (var item in removeFiles)
                {
                    FileInfo fileInfo = new FileInfo(item);
                    // Removing the marker suffix from the file name gives the plugin folder name.
                    // The folder is deleted if present, and the marker itself is always deleted.
                    string fileName = fileInfo.Name.Replace(ResourceKeys.bopa(), ResourceKeys.ahpr());
                    string removeFilePath = Path.Combine(pluginPath, fileName);
                    if (Directory.Exists(removeFilePath))
                    {
                        Directory.Delete(removeFilePath, true);
                    }
                    fileInfo.Delete();
                }
                // Runs only when a marker was found, so the combined descriptor stops listing the
                // removed plugin before it is read below.
                RefreshPlugin();
            }
            foreach (var filePath in Directory.GetFiles(pluginPath, ResourceKeys.avoo()))
            {
                ZmHash jsonHash = JsonHelper.JsonToHash(File.ReadAllText(filePath, Encoding.UTF8));
                foreach (var item in jsonHash.GetHashListValue(ResourceKeys.boor()))
                {
                    ZmPluginAssembly zmPlugin = new ZmPluginAssembly();
                    // The plugin is added to the list before its fields are filled. If loading its
                    // assembly throws, the exception leaves LoadPlugin with that half-filled entry
                    // already in the list.
                    list.Add(zmPlugin);
                    zmPlugin.Name = item.GetStringValue(ResourceKeys.akez());
                    zmPlugin.Description = item.GetStringValue(ResourceKeys.aywe());
                    // Namespace must be set before SetPluginAssemblyByJsonHash, because that
                    // method builds each type's full name from it.
                    zmPlugin.Namespace = item.GetStringValue(ResourceKeys.boph());
                    string packageRelative = item.GetStringValue(ResourceKeys.booq());
                    // The stored package path is relative to the plugin root, as RefreshPlugin
                    // wrote it.
                    string packagePath = Path.Combine(pluginPath, packageRelative);

                    SetPluginAssemblyByJsonHash(packagePath, item, zmPlugin);

                    SetGenCodeByPluginAssembly(item, zmPlugin.CsharpGenCode, ResourceKeys.bopi());
                    SetGenCodeByPluginAssembly(item, zmPlugin.JavaGenCode, ResourceKeys.bopj());
                    SetGenCodeByPluginAssembly(item, zmPlugin.PhpGenCode, ResourceKeys.bopk());
                }
            }
        }
        /// <summary>
        /// Marks a language's code generation as enabled only when the entry has that language key,
        /// and appends each listed dependency's name, version and description. A missing key leaves
        /// IsGenCode and the dependency list unchanged.
        /// </summary>
        void SetGenCodeByPluginAssembly(ZmHash jsonHash, ZmPluginGenCode zmPluginGenCode, string key)
        {
            if (jsonHash.ContainsKey(key))
            {
                var gencode = jsonHash.GetHashValue(key);
                zmPluginGenCode.IsGenCode = true;
                ZmHashList dependenceList = gencode.GetHashListValue(ResourceKeys.bopl());
                if (dependenceList.Count > 0)
                {
                    foreach (var dependence in dependenceList)
                    {
                        zmPluginGenCode.Dependencies.Add(new ZmPluginDependence
                        {
                            Name = dependence.GetStringValue(ResourceKeys.akez()),
                            Version = dependence.GetStringValue(ResourceKeys.asmm()),
                            Description = dependence.GetStringValue(ResourceKeys.aywe())
                        });
                    }
                }
            }
        }
        /// <summary>
        /// A positive extra rank means the database is served by a plugin provider chosen by its
        /// tag, with parameters written from the database settings. That path returns null when no
        /// provider class has the tag as its qualifier. Otherwise the environment's own provider
        /// for the database is used.
        /// </summary>
        internal static BaseProvider GetDatabaseProvider(SysSetDatabase database)
        {
            if (database.GetExtraRank() > 0)
            {
                string providerName = database.GetExtraTag();
                ZmHash parameters = new ZmHash();
                database.WriteHashParams(parameters);
                return CreateProvider(providerName, parameters);
            }
            return AppEnvironment.GetCurDbByDb(database);
        }
        /// <summary>
        /// Lists each provider class with its qualifier under two keys, its class name and four
        /// boolean capability flags read from the class's extension data.
        /// </summary>
        internal static ZmHashList GetClassNoteList()
        {
            Dictionary<string, ZmPluginClassNote> providers = GetRegister().ProviderClasses;
            ZmHashList noteList = new ZmHashList();
            if (providers != null && providers.Count > 0)
            {
                foreach (string key in providers.Keys)
                {
                    ZmHash noteHash = new ZmHash();
                    noteHash.Add(ResourceKeys.aknj(), key);
                    ZmPluginClassNote classNote = providers[key];
                    noteHash.Add(ResourceKeys.akez(), classNote.ClassInfo.Name);
                    noteHash.Add(ResourceKeys.alls(), key);
                    noteHash.Add(ResourceKeys.bopm(), classNote.ExtData.GetBoolValue(ResourceKeys.bopn()));
                    noteHash.Add(ResourceKeys.bopo(), classNote.ExtData.GetBoolValue(ResourceKeys.bopp()));
                    noteHash.Add(ResourceKeys.bopq(), classNote.ExtData.GetBoolValue(ResourceKeys.bopr()));
                    noteHash.Add(ResourceKeys.bops(), classNote.ExtData.GetBoolValue(ResourceKeys.bopt()));
                    noteList.Add(noteHash);
                }
            }
            return noteList;
        }
        /// <summary>
        /// Invokes the plugin's recorded create method with the parameter hash as its only
        /// argument. Null means no class has that qualifier, no create method was recorded, or the
        /// returned object is not a BaseFileDb. Invoke with a null target works only for static
        /// methods; an instance method makes reflection throw.
        /// </summary>
        internal static BaseFileDb CreateFileDb(string name, ZmHash parameters)
        {
            Dictionary<string, ZmPluginClassNote> classes = GetRegister().FileDbClasses;
            if (classes.ContainsKey(name))
            {
                ZmPluginClassNote classNote = classes[name];
                if (classNote.CreateMethod != null && classNote.CreateMethod.Methodinfo != null)
                {
                    return classNote.CreateMethod.Methodinfo.Invoke(null, new object[] { parameters }) as BaseFileDb;
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup and invoke pattern as CreateFileDb, against the cache table.
        /// </summary>
        internal static BaseCache CreateCache(string name, ZmHash parameters)
        {
            Dictionary<string, ZmPluginClassNote> classes = GetRegister().CacheClasses;
            if (classes.ContainsKey(name))
            {
                ZmPluginClassNote classNote = classes[name];
                if (classNote.CreateMethod != null && classNote.CreateMethod.Methodinfo != null)
                {
                    return classNote.CreateMethod.Methodinfo.Invoke(null, new object[] { parameters }) as BaseCache;
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup and invoke pattern as CreateFileDb, against the provider table;
        /// GetDatabaseProvider calls it.
        /// </summary>
        internal static BaseProvider CreateProvider(string name, ZmHash parameters)
        {
            Dictionary<string, ZmPluginClassNote> classes = GetRegister().ProviderClasses;
            if (classes.ContainsKey(name))
            {
                ZmPluginClassNote classNote = classes[name];
                if (classNote.CreateMethod != null && classNote.CreateMethod.Methodinfo != null)
                {
                    return classNote.CreateMethod.Methodinfo.Invoke(null, new object[] { parameters }) as BaseProvider;
                }
            }
            return null;
        }
        /// <summary>
        /// The queue's create method receives four arguments in this fixed order: queue name, the
        /// two flags, then the parameter hash. Its signature must match that order.
        /// </summary>
        internal static BaseMessageQueue CreateMessageQueue(string name, string queueName, bool firstOption, bool secondOption, ZmHash parameters)
        {
            Dictionary<string, ZmPluginClassNote> classes = GetRegister().MessageQueueClasses;
            if (classes.ContainsKey(name))
            {
                ZmPluginClassNote classNote = classes[name];
                if (classNote.CreateMethod != null && classNote.CreateMethod.Methodinfo != null)
                {
                    return classNote.CreateMethod.Methodinfo.Invoke(null, new object[] { queueName, firstOption, secondOption, parameters }) as BaseMessageQueue;
                }
            }
            return null;
        }
        /// <summary>
        /// Loads one plugin's assembly and turns each class entry in its descriptor into a class
        /// note. Classes are sorted into the lookup tables by base type, their listed methods are
        /// attached, and the create and test methods are recorded.
        /// </summary>
        void SetPluginAssemblyByJsonHash(string packagePath, ZmHash jsonHash, ZmPluginAssembly plugin)
        {
            Assembly assembly = Assembly.LoadFrom(packagePath);
            Version assemblyVersion = assembly.GetName().Version;
            // The version falls back to the shared blank value when the assembly name carries no
            // version.
            plugin.Version = ResourceKeys.ahpr();
            if (assemblyVersion != null)
            {
                plugin.Version = assemblyVersion.ToString();
            }
            plugin.AssemblyInfo = assembly;
            plugin.RunDirectory = Path.GetDirectoryName(packagePath);
            // Data copy entries are processed before the class list, so any extra assemblies they
            // load are already in the process when the types are looked up below.
            if (jsonHash.ContainsKey(ResourceKeys.bopu()))
            {
                foreach (var dataCopy in jsonHash.GetHashListValue(ResourceKeys.bopu()))
                {
                    InitDataCopyItem(plugin, dataCopy);
                }
            }

            foreach (var item in jsonHash.GetHashListValue(ResourceKeys.bopv()))
            {
                string key = item.GetStringValue(ResourceKeys.akez());
                string qualifier = item.GetStringValue(ResourceKeys.bklx());
                if (string.IsNullOrEmpty(qualifier))
                {
                    // A class without a qualifier is keyed by its class name in the lookup tables.
                    qualifier = key;
                }
                string packageName = item.GetStringValue(ResourceKeys.boph());
                string description = item.GetStringValue(ResourceKeys.aywe());
                // The full type name is namespace, package and class name joined by the same
                // separator; a type that is not found is skipped without any message.
                var typeInfo = assembly.GetType(plugin.Namespace + ResourceKeys.aige() + packageName + ResourceKeys.aige() + key);
                if (typeInfo == null)
                {
                    continue;
                }
                ZmPluginClassNote zmClassNote = new ZmPluginClassNote();
                plugin.ClassList.Add(zmClassNote);
                zmClassNote.TypeInfo = typeInfo;

                ClassNote classNote = new ClassNote();
                zmClassNote.ClassInfo = classNote;


                zmClassNote.Qualifier = qualifier;
                zmClassNote.PluginName = plugin.Name;

                classNote.Name = key;
                classNote.Type = key;
                classNote.TypePackage = packageName;
                classNote.Note = description;
                // 默认实例化的方法
                string createMethodName = ResourceKeys.ahpr();
                // Only the first matching base type counts, checked in the order queue, provider,
                // cache, file database. Queue classes use their own create method name, and the
                // other three share one. A class matching none has a blank business type and no
                // create method.
                if (typeInfo.IsSubclassOf(typeof(BaseMessageQueue)))
                {
                    zmClassNote.BusinessType = ResourceKeys.bknj();
                    createMethodName = ResourceKeys.bknl();
                    MessageQueueClasses.Add(qualifier, zmClassNote);
                }
                else if (typeInfo.IsSubclassOf(typeof(BaseProvider)))
                {
                    zmClassNote.BusinessType = ResourceKeys.aslr();
                    createMethodName = ResourceKeys.bkmo();
                    ProviderClasses.Add(qualifier, zmClassNote);
                }
                else if (typeInfo.IsSubclassOf(typeof(BaseCache)))
                {
                    zmClassNote.BusinessType = ResourceKeys.bkmt();
                    createMethodName = ResourceKeys.bkmo();
                    CacheClasses.Add(qualifier, zmClassNote);
                }
                else if (typeInfo.IsSubclassOf(typeof(BaseFileDb)))
                {
                    zmClassNote.BusinessType = ResourceKeys.bkml();
                    createMethodName = ResourceKeys.bkmo();
                    FileDbClasses.Add(qualifier, zmClassNote);
                }
                else
                {
                    zmClassNote.BusinessType = ResourceKeys.ahpr();
                }

                //扩展类型
                if (item.ContainsKey(ResourceKeys.bopw()))
                {
                    ZmHash ext = item.GetHashValue(ResourceKeys.bopw());
                    foreach (var key1 in ext.Keys)
                    {
                        zmClassNote.ExtData.Add(key1, ext[key1]);
                    }
                }

                foreach (var hash in item.GetHashListValue(ResourceKeys.bopx()))
                {
                    string methodName = hash.GetStringValue(ResourceKeys.akez());
                    // GetMethod looks up public methods by name only, so an overloaded name makes
                    // it throw AmbiguousMatchException.
                    var method = typeInfo.GetMethod(methodName);

                    ZmPluginMemberNote zmMethodNote = new ZmPluginMemberNote();
                    zmMethodNote.Methodinfo = method;
                    bool isIgnore = false;
                    var parameters = new List<ParameterNote>();
                    var parameterInfos = method.GetParameters();
                    var parameterHashList = hash.GetHashListValue(ResourceKeys.bopy());
                    if (parameterInfos != null && parameterInfos.Length > 0)
                    {
                        foreach (var info1 in parameterInfos)
                        {
                            var parameter = new ParameterNote { Name = info1.Name, Type = info1.ParameterType.Name };
                            // Parameter notes and defaults come from the descriptor entry with the
                            // same parameter name.
                            InitParameter(parameterHashList, parameter);
                            parameters.Add(parameter);
                            // A method is dropped if any parameter type, or the return type below,
                            // makes IsParameterTypeIgnore return true.
                            if (IsParameterTypeIgnore(info1.ParameterType.Name))
                            {
                                isIgnore = true;
                            }
                        }
                    }

                    zmMethodNote.IsStatic = method.IsStatic;
                    var memberNoteInfo = new MemberNote
                    {
                        Name = methodName,
                        Type = method.ReturnType.Name,
                        Note = hash.GetStringValue(ResourceKeys.amtg()),
                        ReturnNote = hash.GetStringValue(ResourceKeys.bopz()),
                        Parameters = parameters
                    };
                    if (IsParameterTypeIgnore(method.ReturnType.Name))
                    {
                        isIgnore = true;
                    }
                    zmMethodNote.MemberNoteInfo = memberNoteInfo;
                    // Only kept methods can become the create or test method. The create name is
                    // checked first, so a method matching both is treated as the create method.
                    if (!isIgnore)
                    {
                        zmClassNote.MemberList.Add(zmMethodNote);
                        if (createMethodName == methodName)
                        {
                            zmClassNote.CreateMethod = zmMethodNote;
                        }
                        else if (ResourceKeys.bard() == methodName)
                        {
                            plugin.TestMethod = zmMethodNote;
                        }
                    }
                }
            }
            // This second list stores plain paths for later use and loads nothing, unlike the
            // conditional entries handled above.
            foreach (var dataCopy in jsonHash.GetHashListValue(ResourceKeys.boqa()))
            {
                plugin.DataCopyList.Add(new DataCopyItem { Path = dataCopy.GetStringValue(ResourceKeys.aknt()) });
            }
        }
        /// <summary>
        /// Loads one extra assembly from the plugin's run directory, but only when the entry's
        /// deploy type, OS text and architecture filters all match; an empty filter always matches.
        /// The OS text is searched for inside the lowercased OS description, so it matches only if
        /// written in lowercase. The architecture comparison ignores case on both sides. A missing
        /// file is skipped without any message.
        /// </summary>
        void InitDataCopyItem(ZmPluginAssembly zmPlugin, ZmHash dataCopy)
        {
            string deployType = dataCopy.GetStringValue(ResourceKeys.boqb());
            if (!string.IsNullOrEmpty(deployType) && AppEnvironment.GetDeployType() != deployType)
            {
                return;
            }

            string osMsg = dataCopy.GetStringValue(ResourceKeys.boqc());
            if (!string.IsNullOrEmpty(osMsg) && !RuntimeInformation.OSDescription.ToLower().Contains(osMsg))
            {
                return;
            }

            string archMsg = dataCopy.GetStringValue(ResourceKeys.boqd());
            if (!string.IsNullOrEmpty(archMsg))
            {
                if (RuntimeInformation.ProcessArchitecture.ToString().ToLower() != archMsg.ToLower())
                {
                    return;
                }
            }

            string path = dataCopy.GetStringValue(ResourceKeys.aknt());
            string modelPath = Path.Combine(zmPlugin.RunDirectory, path);
            if (File.Exists(modelPath))
            {
                Assembly.LoadFrom(modelPath);
            }
        }
        /// <summary>
        /// 初始化方法的参数能力
        /// </summary>
        void InitParameter(ZmHashList parameterHashList, ParameterNote parameter)
        {
            if (parameterHashList != null && parameterHashList.Count > 0)
            {
                foreach (var item in parameterHashList)
                {
                    if (item.GetStringValue(ResourceKeys.akez()) == parameter.Name)
                    {
                        parameter.Note = item.GetStringValue(ResourceKeys.amtg());
                        parameter.DefaultValue = item.GetStringValue(ResourceKeys.boqe());
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the lowercased type name is not in the list, and false only for listed
        /// names. A method is therefore kept only when its return type and every parameter type are
        /// in the list.
        /// </summary>
        bool IsParameterTypeIgnore(string parameterType)
        {
            List<string> msg = new List<string>() {
                ResourceKeys.aizl(),
                ResourceKeys.ahwb(),ResourceKeys.awbq(),
                ResourceKeys.aiik(),ResourceKeys.ahwg(),
                ResourceKeys.boqf(),ResourceKeys.ahvj(),
                ResourceKeys.ahuu(),ResourceKeys.aizj(),
                ResourceKeys.akno(),ResourceKeys.ahxr(),

                ResourceKeys.boqg(),ResourceKeys.boqh(),
                ResourceKeys.boqi(),ResourceKeys.boqj(),
                ResourceKeys.boqk(),ResourceKeys.boql(),
                ResourceKeys.boqm(),ResourceKeys.boqn()
            };
            return !msg.Contains(parameterType.ToLower());
        }
        /// <summary>
        /// Copies each plugin's language folders into the release plugin folder. Beforehand it
        /// removes every subfolder of each released plugin except the two deploy subfolders, so
        /// stale language output does not remain. It fails with a message if either the source or
        /// the release folder is missing.
        /// </summary>
        public static bool PluginRelease(StringBuilder sbMsg)
        {
            string pluginPath = GetPluginDirectory();
            // The release location comes from the export path override with one segment replaced,
            // and the plugin folder name appended.
            string releasePath = Path.Combine(AppEnvironment.ExportPathOverride.Replace(ResourceKeys.aqtc(), ResourceKeys.auzh()), ResourceKeys.auzh());
            if (!Directory.Exists(pluginPath))
            {
                sbMsg.Append(ResourceKeys.boqs());
                return false;
            }
            if (!Directory.Exists(releasePath))
            {
                sbMsg.Append(ResourceKeys.boqt());
                return false;
            }
            DirectoryInfo releaseDirectory = new DirectoryInfo(releasePath);
            DirectoryInfo pluginDirectory = new DirectoryInfo(pluginPath);
            List<DirectoryInfo> removeDirectories = new List<DirectoryInfo>();
            foreach (DirectoryInfo releasePlugin in releaseDirectory.GetDirectories())
            {
                foreach (DirectoryInfo subDirectory in releasePlugin.GetDirectories())
                {
                    if (subDirectory.Name != ResourceKeys.aihr() && subDirectory.Name != ResourceKeys.aqxr())
                    {
                        removeDirectories.Add(subDirectory);
                    }
                }
            }
            // Folders are collected first and deleted afterwards, so the directory listings are
            // not changed while they are being read.
            foreach (DirectoryInfo removeDirectory in removeDirectories)
            {
                removeDirectory.Delete(true);
            }
            foreach (DirectoryInfo plugin in pluginDirectory.GetDirectories())
            {
                foreach (DirectoryInfo languageDirectory in plugin.GetDirectories())
                {
                    // Only these three language subfolders are copied, and the first two are the
                    // same keys that GetDependencies compares.
                    if (languageDirectory.Name == ResourceKeys.alvf() || languageDirectory.Name == ResourceKeys.alvg() || languageDirectory.Name == ResourceKeys.aqvu())
                    {
                        Utility.CopyDirectory(languageDirectory.FullName, Path.Combine(releasePath, plugin.Name, languageDirectory.Name), sbMsg, false, null, null);
                    }
                }
            }
            return true;
        }
        #endregion

        #region 代码执行辅助
        /// <summary>
        /// Updates the class listing for each compiled unit. Each listing entry gets the unit's
        /// library path and its functions' signatures, and its member list is reconciled with the
        /// variables the script declares. Only the first unit can set the head fields on the
        /// result, and only when its namespace-qualified class is in the required class map.
        /// </summary>
        internal static void AddCompilationUnits(ZmHashList jsonIds, List<CompilationUnit> unitList, ZmHash disasJson, Dictionary<string, string> requireClassMsg)
        {
            int methodIndex = -1;
            foreach (var item in unitList)
            {
                methodIndex++;
                bool isHead = methodIndex == 0;
                if (item.TypeDeclarations.Count > 0)
                {
                    MemberDeclaration firstClassNote = ScriptHelpers.FindScriptUnit(item);
                    if (firstClassNote != null)
                    {
                        // The key is the namespace and class name joined by the same separator
                        // used to build plugin type names.
                        string key = $"{item.GetNamespace()}{ResourceKeys.aige()}{firstClassNote.GetName()}";
                        if (isHead && requireClassMsg.ContainsKey(key))
                        {
                            disasJson.Set(ResourceKeys.boqo(), firstClassNote.GetName());
                            disasJson.Set(ResourceKeys.boqp(), firstClassNote.GetMemType().ToString());
                            disasJson.Set(ResourceKeys.booz(), jsonIds);
                            disasJson.Set(ResourceKeys.boqq(), true);
                        }
                        // Finds the listing entry by bare class name, so units whose class is
                        // absent from the global's listing are left out of the update.
                        ZmHash unitHash = GetZmHashByIdList(jsonIds, firstClassNote.GetName());
                        if (unitHash != null)
                        {
                            AddUnitInfo(unitHash, firstClassNote, GetClassLibraryPath(item.GetNamespace()));
                            foreach (FunctionDeclarationStatement item1 in ScriptHelpers.GetFunctionList(firstClassNote))
                            {
                                ZmHash methodHash = GetZmHashByCache(unitHash, item1.Name);
                                if (methodHash != null)
                                {
                                    AddFunctionInfo(methodHash, item1);
                                }
                            }
                            var quanotecIdsValues = unitHash.GetHashListValue(ResourceKeys.avki());
                            var methodList = ScriptHelpers.GetVariableNames(firstClassNote);
                            ZmHashList addRanges = new ZmHashList();
                            ZmHashList removeRanges = new ZmHashList();
                            var removeKeys = new List<string>();
                            // Members whose kind matches this key are split two ways. If the
                            // script declares a variable with the same name, the member is removed
                            // and recorded in the remove list. Otherwise the member is recorded in
                            // the add list, and the same name with a lowercased first letter is
                            // removed. For example, Foo with no variable Foo causes an entry named
                            // foo to be dropped, while Foo stays and is added.
                            foreach (var idItem in quanotecIdsValues)
                            {
                                if (idItem.GetStringValue(ResourceKeys.aksq()) == ResourceKeys.boqr())
                                {
                                    string quanotecKey = idItem.GetStringValue(ResourceKeys.ajsv());
                                    if (methodList.Contains(quanotecKey))
                                    {
                                        removeKeys.Add(quanotecKey);
                                        removeRanges.Add(idItem);
                                    }
                                    else
                                    {
                                        removeKeys.Add(CaseConverter.LowerFirstLetter(quanotecKey));
                                        addRanges.Add(idItem);
                                    }
                                }
                                else
                                {
                                    // Members of any other kind are only removed, and only when
                                    // the script declares a variable of the same name.
                                    string quanotecKey = idItem.GetStringValue(ResourceKeys.ajsv());
                                    if (methodList.Contains(quanotecKey))
                                    {
                                        removeKeys.Add(quanotecKey);
                                        removeRanges.Add(idItem);
                                    }
                                }
                            }

                            if (removeKeys.Count > 0)
                            {
                                // The member list is rebuilt without the removed names, and any
                                // entry that shares a removed name is dropped with it.
                                ZmHashList newIdItems = new ZmHashList();
                                foreach (var mzhumaItem in quanotecIdsValues)
                                {
                                    if (!removeKeys.Contains(mzhumaItem.GetStringValue(ResourceKeys.ajsv())))
                                    {
                                        newIdItems.Add(mzhumaItem);
                                    }
                                }
                                unitHash.Set(ResourceKeys.avki(), newIdItems);
                            }

                            // Both lists are always written, even when empty, so readers can rely
                            // on the keys being present.
                            unitHash.Set(ResourceKeys.aknp(), addRanges);
                            unitHash.Set(ResourceKeys.bcmu(), removeRanges);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the library path and resets the note and sample to the shared blank value,
        /// overwriting what GetAllClassMethodListByClassNote put there.
        /// </summary>
        internal static void AddUnitInfo(ZmHash item, MemberDeclaration fn, string libraryPath)
        {
            item.Set(ResourceKeys.ahwr(), libraryPath);
            item.Set(ResourceKeys.akso(), ResourceKeys.ahpr());
            item.Set(ResourceKeys.aksp(), ResourceKeys.ahpr());
        }
        /// <summary>
        /// Overwrites a member entry with the script function's return type and parameter names and
        /// types. Descriptive fields are set blank, and the kind is set to a fixed function marker.
        /// </summary>
        internal static void AddFunctionInfo(ZmHash item, FunctionDeclarationStatement fn)
        {
            item.Set(ResourceKeys.aksl(), fn.GetReturnType().ToString());
            item.Set(ResourceKeys.aksm(), ResourceKeys.ahpr());
            item.Set(ResourceKeys.aksn(), ResourceKeys.ahpr());
            item.Set(ResourceKeys.akso(), ResourceKeys.ahpr());
            item.Set(ResourceKeys.aksp(), ResourceKeys.ahpr());
            item.Set(ResourceKeys.aksq(), ResourceKeys.aksr());
            var parameters = new ZmHashList();
            foreach (var item1 in fn.Parameters)
            {
                var para = new ZmHash();
                para.Add(ResourceKeys.ajsv(), item1.GetName());
                para.Add(ResourceKeys.akss(), item1.GetParameterType().ToString());
                para.Add(ResourceKeys.akst(), ResourceKeys.ahpr());
                para.Add(ResourceKeys.akso(), ResourceKeys.ahpr());
                parameters.Add(para);
            }
            item.Set(ResourceKeys.aksu(), parameters);
        }
        /// <summary>
        /// Adds a member's return type, package, notes, sample and parameters; a null note adds
        /// nothing. Set is used for the kind because that key was already written by the caller, so
        /// the note's own type replaces the accessor-based guess.
        /// </summary>
        static void SetFunctionDeclarationStatement(ZmHash item, MemberNote memberNote)
        {
            if (memberNote == null)
            {
                return;
            }
            item.Add(ResourceKeys.aksl(), memberNote.Type);
            item.Add(ResourceKeys.aksm(), memberNote.TypePackage);
            item.Add(ResourceKeys.aksn(), memberNote.ReturnNote);
            item.Add(ResourceKeys.akso(), memberNote.Note);
            item.Add(ResourceKeys.aksp(), memberNote.Sample);
            item.Set(ResourceKeys.aksq(), memberNote.NoteType.ToString());
            var parameters = new ZmHashList();
            foreach (var item1 in memberNote.Parameters)
            {
                var para = new ZmHash();
                para.Add(ResourceKeys.ajsv(), item1.Name);
                para.Add(ResourceKeys.akss(), item1.Type);
                para.Add(ResourceKeys.akst(), item1.TypePackage);
                para.Add(ResourceKeys.akso(), item1.Note);
                parameters.Add(para);
            }
            item.Add(ResourceKeys.aksu(), parameters);
        }
        /// <summary>
        /// Returns the first member in the entry's member list whose name matches, or null when
        /// none does.
        /// </summary>
        static ZmHash GetZmHashByCache(ZmHash item, string key)
        {
            var methodHashs = item.GetHashListValue(ResourceKeys.avki());
            foreach (var mhash in methodHashs)
            {
                if (mhash.GetStringValue(ResourceKeys.ajsv()) == key)
                {
                    return mhash;
                }
            }
            return null;
        }
        /// <summary>
        /// Splits the namespace on dots and hands the segments to JoinFrom with a starting position
        /// of 3 and the shared separator.
        /// </summary>
        static string GetClassLibraryPath(string rootPath)
        {
            ZmNameSpace tPath = new ZmNameSpace() { segments = new List<string>() };
            tPath.segments.AddRange(rootPath.Split('.'));
            return tPath.JoinFrom(3, ResourceKeys.aige());
        }
        /// <summary>
        /// Returns the first listing entry with that exact name, or null when none has it.
        /// </summary>
        static ZmHash GetZmHashByIdList(ZmHashList item, string fn)
        {
            foreach (var _idItem in item)
            {
                if (_idItem.GetStringValue(ResourceKeys.ajsv()) == fn)
                {
                    return _idItem;
                }
            }
            return null;
        }
        /// <summary>
        /// Sets the head flag to false first, so the item always carries it even when there is
        /// nothing to compile. The listing comes from the compiled script's own global, so it
        /// includes what that script registered; the update runs only when the program has at least
        /// one unit.
        /// </summary>
        internal static void AddModuleMethods(ZmHash item, CompiledScript jsInvoke, Dictionary<string, string> requireClassMsg)
        {
            item.Set(ResourceKeys.boqq(), false);
            if (jsInvoke != null && jsInvoke.GetUnitResult().Program.Count > 0)
            {
                AddCompilationUnits(GetAllClassMethodListByGlobal(jsInvoke.GetGlobal() as JsGlobal), jsInvoke.GetUnitResult().Program, item, requireClassMsg);
            }
        }
        #endregion
    }
}
