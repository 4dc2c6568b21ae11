using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 项目全局设置（全局设置表的一行）。列名与属性名不一致，列与属性的对应见 SysGlobalDal。
    /// 序列化（ReadData/WriteData）以属性名为键。
    /// </summary>
    public class SysGlobal : PackageFunRemarkModelBase
    {
        public bool IsPublished { get; set; }
        public string ViewPath { get; set; }
        public string ModuleVersion { get; set; }
        public string ModuleName { get; set; }
        public string SchemaName { get; set; }
        public string ProductCode { get; set; }
        public string ModuleCode { get; set; }
        public string DefaultAppCodeName { get; set; }
        public string CompanyCode { get; set; }
        public string DefaultCategoryCodeName { get; set; }
        public bool IsEnabled4 { get; set; }
        public string ModelPath { get; set; }
        public string RootNamespace { get; set; }
        public string ControllerPath { get; set; }
        public string OutputDirectory { get; set; }
        public string ProjectKey { get; set; }
        public int SchemaVersion { get; set; }
        public string ClassPrefix { get; set; }
        public string ProjectSecret { get; set; }
        public string ProjectVersion { get; set; }
        public string ListPageConfigsJson { get; set; }
        public string DataSource { get; set; }
        public string DatabaseName { get; set; }
        public string AppStyle { get; set; }
        public string ResourceRoot { get; set; }
        public string ReportRoot { get; set; }
        public int MaxPageCount { get; set; }
        public string TemplateName { get; set; }
        public GenerateTypeEnum GenerateType { get; set; }
        public string Description { get; set; }
        public ArchitectureMode Architecture { get; set; }
        public string RepositoryPath { get; set; }
        public string ServicePath { get; set; }
        public string PrivacyAgreement { get; set; }
        public string RunVersionCode { get; set; }
        public string RunUpgradeScript { get; set; }
        public string RunUpgradeCls { get; set; }
        public string RunUpgradeNamePackage { get; set; }
        public int IconType { get; set; }
        public SysDebugLevel DebugLevel { get; set; }
        public string Manufacturer { get; set; }
        public string WebsiteUrl { get; set; }
        public int NativeScriptType { get; set; }

        /// <summary>
        /// 主键类型（生成表的主键列用）
        /// </summary>
        public PrimaryKeyType PrimaryKeytype { get; set; }

        /// <summary>
        /// 包名，公司代码.产品代码. 例如 "X.Y."
        /// </summary>
        public string NamePackageDot
        {
            get { return CompanyCode + "." + ProductCode + "."; }
        }

        /// <summary>
        /// 包名各段（公司代码、产品代码），每次取得新的列表，调用方可在其后追加名称
        /// </summary>
        public List<string> NamePackageList
        {
            get { return new List<string>() { CompanyCode, ProductCode }; }
        }

        /// <summary>
        /// ListPageConfigsJson 解析成的 ZmHash；为空时是空的 ZmHash
        /// </summary>
        public ZmHash ListPageConfigsHash
        {
            get { return JsonHelper.JsonToHash(ListPageConfigsJson); }
        }

        private string _extraCssJson;
        private readonly List<string> _genPluginNames = new List<string>();

        /// <summary>
        /// 附加样式列表（JSON 数组，每项的样式键是一段 CSS）；未设置时为 null
        /// </summary>
        public string GetExtraCssJson() { return _extraCssJson; }
        public void SetExtraCssJson(string value) { _extraCssJson = value; }

        /// <summary>
        /// 名为 pluginName 的插件是否生成代码（在生成插件名单中）
        /// </summary>
        public bool IsGenPlugin(string pluginName) { return _genPluginNames.Contains(pluginName); }

        // 以下由页面代码（PageCodeWriter）按原名读取，写入应用配置；未设置时为 null 或 0。
        /// <summary>应用配置中默认分类名之后的一项</summary>
        public string capp { get; set; }
        /// <summary>入口脚本代码（其中的类脚本被剥离后与客户端 JS 方法合并）</summary>
        public string capl { get; set; }
        private int _openFirst;
        private int _openSecond;
        private string _openThird;
        private string _weexRoot;
        /// <summary>打开设置的前两个数值，原样写入配置</summary>
        public int GetOpenFirst() { return _openFirst; }
        public int GetOpenSecond() { return _openSecond; }
        /// <summary>打开设置的第三项；为空时调用方写默认值</summary>
        public string GetOpenThird() { return _openThird; }
        /// <summary>Weex 路由的根前缀</summary>
        public string GetWeexRoot() { return _weexRoot; }

        private string _caption;
        public string GetCaption() { return _caption; }
        public void SetCaption(string value) { _caption = value; }
        private string _subtitle;
        public string GetSubtitle() { return _subtitle; }
        public void SetSubtitle(string value) { _subtitle = value; }
        private string _summary;
        public string GetSummary() { return _summary; }
        public void SetSummary(string value) { _summary = value; }
        private string _title;
        public string GetTitle() { return _title; }
        public void SetTitle(string value) { _title = value; }
        private int _width;
        public int GetWidth() { return _width; }
        public void SetWidth(int value) { _width = value; }
        private int _height;
        public int GetHeight() { return _height; }
        public void SetHeight(int value) { _height = value; }
        private string _theme;
        public string GetTheme() { return _theme; }
        public void SetTheme(string value) { _theme = value; }
        private string _language;
        public string GetLanguage() { return _language; }
        public void SetLanguage(string value) { _language = value; }
        private string _locale;
        public string GetLocale() { return _locale; }
        public void SetLocale(string value) { _locale = value; }
        private string _hostName;
        public string GetHostName() { return _hostName; }
        public void SetHostName(string value) { _hostName = value; }
        private string _token;
        public string GetToken() { return _token; }
        public void SetToken(string value) { _token = value; }
        private int _flags;
        public int GetFlags() { return _flags; }
        public void SetFlags(int value) { _flags = value; }
        private string _footer;
        public string GetFooter() { return _footer; }
        public void SetFooter(string value) { _footer = value; }
        private int _mode;
        public int GetMode() { return _mode; }
        public void SetMode(int value) { _mode = value; }
        private string _cachePath;
        public string GetCachePath() { return _cachePath; }
        public void SetCachePath(string value) { _cachePath = value; }
        private string _tempPath;
        public string GetTempPath() { return _tempPath; }
        public void SetTempPath(string value) { _tempPath = value; }
        private string _backupPath;
        public string GetBackupPath() { return _backupPath; }
        public void SetBackupPath(string value) { _backupPath = value; }
        private string _signature;
        public string GetSignature() { return _signature; }
        public void SetSignature(string value) { _signature = value; }
        private int _priority;
        public int GetPriority() { return _priority; }
        public void SetPriority(int value) { _priority = value; }
        private int _level;
        public int GetLevel() { return _level; }
        public void SetLevel(int value) { _level = value; }
        private string _environment;
        public string GetEnvironment() { return _environment; }
        public void SetEnvironment(string value) { _environment = value; }
        private int _timeout;
        public int GetTimeout() { return _timeout; }
        public void SetTimeout(int value) { _timeout = value; }
        private int _retryCount;
        public int GetRetryCount() { return _retryCount; }
        public void SetRetryCount(int value) { _retryCount = value; }
        private string _logPath;
        public string GetLogPath() { return _logPath; }
        public void SetLogPath(string value) { _logPath = value; }
        private int _port;
        public int GetPort() { return _port; }
        public void SetPort(int value) { _port = value; }
        private int _limit;
        public int GetLimit() { return _limit; }
        public void SetLimit(int value) { _limit = value; }
        private int _offset;
        public int GetOffset() { return _offset; }
        public void SetOffset(int value) { _offset = value; }
        private string _region;
        public string GetRegion() { return _region; }
        public void SetRegion(string value) { _region = value; }
        private int _threads;
        public int GetThreads() { return _threads; }
        public void SetThreads(int value) { _threads = value; }
        private int _batch;
        public int GetBatch() { return _batch; }
        public void SetBatch(int value) { _batch = value; }
        private string _endpoint;
        public string GetEndpoint() { return _endpoint; }
        public void SetEndpoint(string value) { _endpoint = value; }
        private string _proxy;
        public string GetProxy() { return _proxy; }
        public void SetProxy(string value) { _proxy = value; }
        private string _cert;
        public string GetCert() { return _cert; }
        public void SetCert(string value) { _cert = value; }
        private int _quota;
        public int GetQuota() { return _quota; }
        public void SetQuota(int value) { _quota = value; }
        private string _queue;
        public string GetQueue() { return _queue; }
        public void SetQueue(string value) { _queue = value; }
        private string _topic;
        public string GetTopic() { return _topic; }
        public void SetTopic(string value) { _topic = value; }
        private string _channel;
        public string GetChannel() { return _channel; }
        public void SetChannel(string value) { _channel = value; }
        private int _interval;
        public int GetInterval() { return _interval; }
        public void SetInterval(int value) { _interval = value; }
        private int _delay;
        public int GetDelay() { return _delay; }
        public void SetDelay(int value) { _delay = value; }
        private int _attempts;
        public int GetAttempts() { return _attempts; }
        public void SetAttempts(int value) { _attempts = value; }
        private string _owner;
        public string GetOwner() { return _owner; }
        public void SetOwner(string value) { _owner = value; }
        private string _contact;
        public string GetContact() { return _contact; }
        public void SetContact(string value) { _contact = value; }
        private string _notes;
        public string GetNotes() { return _notes; }
        public void SetNotes(string value) { _notes = value; }
        private int _revision;
        public int GetRevision() { return _revision; }
        public void SetRevision(int value) { _revision = value; }
        private int _weight;
        public int GetWeight() { return _weight; }
        public void SetWeight(int value) { _weight = value; }
        private int _cost;
        public int GetCost() { return _cost; }
        public void SetCost(int value) { _cost = value; }
        private SysPrintType _printType;
        public SysPrintType GetPrintType() { return _printType; }
        public void SetPrintType(SysPrintType value) { _printType = value; }
        private SysPrintType _secondaryPrintType;
        public SysPrintType GetSecondaryPrintType() { return _secondaryPrintType; }
        public void SetSecondaryPrintType(SysPrintType value) { _secondaryPrintType = value; }
        private string _printPath;
        public string GetPrintPath() { return _printPath; }
        public void SetPrintPath(string value) { _printPath = value; }
        private int _rank;
        public int GetRank() { return _rank; }
        public void SetRank(int value) { _rank = value; }
        private int _index;
        public int GetIndex() { return _index; }
        public void SetIndex(int value) { _index = value; }
        private string _alpha;
        public string GetAlpha() { return _alpha; }
        public void SetAlpha(string value) { _alpha = value; }
        private string _beta;
        public string GetBeta() { return _beta; }
        public void SetBeta(string value) { _beta = value; }
        private string _gamma;
        public string GetGamma() { return _gamma; }
        public void SetGamma(string value) { _gamma = value; }
        private string _delta;
        public string GetDelta() { return _delta; }
        public void SetDelta(string value) { _delta = value; }
        private string _epsilon;
        public string GetEpsilon() { return _epsilon; }
        public void SetEpsilon(string value) { _epsilon = value; }
        private string _zeta;
        public string GetZeta() { return _zeta; }
        public void SetZeta(string value) { _zeta = value; }
        private string _eta;
        public string GetEta() { return _eta; }
        public void SetEta(string value) { _eta = value; }
        private string _theta;
        public string GetTheta() { return _theta; }
        public void SetTheta(string value) { _theta = value; }
        private string _iota;
        public string GetIota() { return _iota; }
        public void SetIota(string value) { _iota = value; }
        private string _kappa;
        public string GetKappa() { return _kappa; }
        public void SetKappa(string value) { _kappa = value; }
        private string _lambda;
        public string GetLambda() { return _lambda; }
        public void SetLambda(string value) { _lambda = value; }
        private string _mu;
        public string GetMu() { return _mu; }
        public void SetMu(string value) { _mu = value; }
        private int _sigma;
        public int GetSigma() { return _sigma; }
        public void SetSigma(int value) { _sigma = value; }
        private int _tau;
        public int GetTau() { return _tau; }
        public void SetTau(int value) { _tau = value; }
        private string _upsilon;
        public string GetUpsilon() { return _upsilon; }
        public void SetUpsilon(string value) { _upsilon = value; }

        /// <summary>
        /// 由全局设置得到项目模板：别名=公司代码，语言=产品代码，图标路径=名称，地址=模块代码
        /// </summary>
        internal ProjectTemplate CreateProjectTemplate()
        {
            ProjectTemplate template = new ProjectTemplate();
            template.SetAlias(CompanyCode);
            template.SetLanguage(ProductCode);
            template.SetIconPath(Name);
            template.SetUrl(ModuleCode);
            return template;
        }

        internal void WriteValues(ISetData hash)
        {
            WriteData(hash);
        }

        internal override void ReadData(IGetData _reader)
        {
            base.ReadData(_reader);
            IsPublished = _reader.GetBoolValue(nameof(IsPublished));
            ViewPath = _reader.GetStringValue(nameof(ViewPath));
            ModuleVersion = _reader.GetStringValue(nameof(ModuleVersion));
            ModuleName = _reader.GetStringValue(nameof(ModuleName));
            SchemaName = _reader.GetStringValue(nameof(SchemaName));
            ProductCode = _reader.GetStringValue(nameof(ProductCode));
            ModuleCode = _reader.GetStringValue(nameof(ModuleCode));
            DefaultAppCodeName = _reader.GetStringValue(nameof(DefaultAppCodeName));
            CompanyCode = _reader.GetStringValue(nameof(CompanyCode));
            DefaultCategoryCodeName = _reader.GetStringValue(nameof(DefaultCategoryCodeName));
            IsEnabled4 = _reader.GetBoolValue(nameof(IsEnabled4));
            ModelPath = _reader.GetStringValue(nameof(ModelPath));
            RootNamespace = _reader.GetStringValue(nameof(RootNamespace));
            ControllerPath = _reader.GetStringValue(nameof(ControllerPath));
            OutputDirectory = _reader.GetStringValue(nameof(OutputDirectory));
            ProjectKey = _reader.GetStringValue(nameof(ProjectKey));
            SchemaVersion = _reader.GetIntValue(nameof(SchemaVersion));
            ClassPrefix = _reader.GetStringValue(nameof(ClassPrefix));
            ProjectSecret = _reader.GetStringValue(nameof(ProjectSecret));
            ProjectVersion = _reader.GetStringValue(nameof(ProjectVersion));
            ListPageConfigsJson = _reader.GetStringValue(nameof(ListPageConfigsJson));
            DataSource = _reader.GetStringValue(nameof(DataSource));
            DatabaseName = _reader.GetStringValue(nameof(DatabaseName));
            AppStyle = _reader.GetStringValue(nameof(AppStyle));
            ResourceRoot = _reader.GetStringValue(nameof(ResourceRoot));
            ReportRoot = _reader.GetStringValue(nameof(ReportRoot));
            MaxPageCount = _reader.GetIntValue(nameof(MaxPageCount));
            TemplateName = _reader.GetStringValue(nameof(TemplateName));
            GenerateType = ReadEnum<GenerateTypeEnum>(_reader, nameof(GenerateType), default(GenerateTypeEnum));
            Description = _reader.GetStringValue(nameof(Description));
            Architecture = ReadEnum<ArchitectureMode>(_reader, nameof(Architecture), default(ArchitectureMode));
            RepositoryPath = _reader.GetStringValue(nameof(RepositoryPath));
            ServicePath = _reader.GetStringValue(nameof(ServicePath));
            PrivacyAgreement = _reader.GetStringValue(nameof(PrivacyAgreement));
            RunVersionCode = _reader.GetStringValue(nameof(RunVersionCode));
            RunUpgradeScript = _reader.GetStringValue(nameof(RunUpgradeScript));
            RunUpgradeCls = _reader.GetStringValue(nameof(RunUpgradeCls));
            RunUpgradeNamePackage = _reader.GetStringValue(nameof(RunUpgradeNamePackage));
            IconType = _reader.GetIntValue(nameof(IconType));
            DebugLevel = ReadEnum<SysDebugLevel>(_reader, nameof(DebugLevel), default(SysDebugLevel));
            Manufacturer = _reader.GetStringValue(nameof(Manufacturer));
            WebsiteUrl = _reader.GetStringValue(nameof(WebsiteUrl));
            NativeScriptType = _reader.GetIntValue(nameof(NativeScriptType));
            PrimaryKeytype = ReadEnum<PrimaryKeyType>(_reader, nameof(PrimaryKeytype), default(PrimaryKeyType));
            _caption = _reader.GetStringValue("Caption");
            _subtitle = _reader.GetStringValue("Subtitle");
            _summary = _reader.GetStringValue("Summary");
            _title = _reader.GetStringValue("Title");
            _width = _reader.GetIntValue("Width");
            _height = _reader.GetIntValue("Height");
            _theme = _reader.GetStringValue("Theme");
            _language = _reader.GetStringValue("Language");
            _locale = _reader.GetStringValue("Locale");
            _hostName = _reader.GetStringValue("HostName");
            _token = _reader.GetStringValue("Token");
            _flags = _reader.GetIntValue("Flags");
            _footer = _reader.GetStringValue("Footer");
            _mode = _reader.GetIntValue("Mode");
            _cachePath = _reader.GetStringValue("CachePath");
            _tempPath = _reader.GetStringValue("TempPath");
            _backupPath = _reader.GetStringValue("BackupPath");
            _signature = _reader.GetStringValue("Signature");
            _priority = _reader.GetIntValue("Priority");
            _level = _reader.GetIntValue("Level");
            _environment = _reader.GetStringValue("Environment");
            _timeout = _reader.GetIntValue("Timeout");
            _retryCount = _reader.GetIntValue("RetryCount");
            _logPath = _reader.GetStringValue("LogPath");
            _port = _reader.GetIntValue("Port");
            _limit = _reader.GetIntValue("Limit");
            _offset = _reader.GetIntValue("Offset");
            _region = _reader.GetStringValue("Region");
            _threads = _reader.GetIntValue("Threads");
            _batch = _reader.GetIntValue("Batch");
            _endpoint = _reader.GetStringValue("Endpoint");
            _proxy = _reader.GetStringValue("Proxy");
            _cert = _reader.GetStringValue("Cert");
            _quota = _reader.GetIntValue("Quota");
            _queue = _reader.GetStringValue("Queue");
            _topic = _reader.GetStringValue("Topic");
            _channel = _reader.GetStringValue("Channel");
            _interval = _reader.GetIntValue("Interval");
            _delay = _reader.GetIntValue("Delay");
            _attempts = _reader.GetIntValue("Attempts");
            _owner = _reader.GetStringValue("Owner");
            _contact = _reader.GetStringValue("Contact");
            _notes = _reader.GetStringValue("Notes");
            _revision = _reader.GetIntValue("Revision");
            _weight = _reader.GetIntValue("Weight");
            _cost = _reader.GetIntValue("Cost");
            _printType = ReadEnum<SysPrintType>(_reader, "PrintType", default(SysPrintType));
            _secondaryPrintType = ReadEnum<SysPrintType>(_reader, "SecondaryPrintType", default(SysPrintType));
            _printPath = _reader.GetStringValue("PrintPath");
            _rank = _reader.GetIntValue("Rank");
            _index = _reader.GetIntValue("Index");
            _alpha = _reader.GetStringValue("Alpha");
            _beta = _reader.GetStringValue("Beta");
            _gamma = _reader.GetStringValue("Gamma");
            _delta = _reader.GetStringValue("Delta");
            _epsilon = _reader.GetStringValue("Epsilon");
            _zeta = _reader.GetStringValue("Zeta");
            _eta = _reader.GetStringValue("Eta");
            _theta = _reader.GetStringValue("Theta");
            _iota = _reader.GetStringValue("Iota");
            _kappa = _reader.GetStringValue("Kappa");
            _lambda = _reader.GetStringValue("Lambda");
            _mu = _reader.GetStringValue("Mu");
            _sigma = _reader.GetIntValue("Sigma");
            _tau = _reader.GetIntValue("Tau");
            _upsilon = _reader.GetStringValue("Upsilon");
        }

        internal override void WriteData(ISetData _writer)
        {
            base.WriteData(_writer);
            _writer.SetValue(nameof(IsPublished), IsPublished);
            _writer.SetValue(nameof(ViewPath), ViewPath);
            _writer.SetValue(nameof(ModuleVersion), ModuleVersion);
            _writer.SetValue(nameof(ModuleName), ModuleName);
            _writer.SetValue(nameof(SchemaName), SchemaName);
            _writer.SetValue(nameof(ProductCode), ProductCode);
            _writer.SetValue(nameof(ModuleCode), ModuleCode);
            _writer.SetValue(nameof(DefaultAppCodeName), DefaultAppCodeName);
            _writer.SetValue(nameof(CompanyCode), CompanyCode);
            _writer.SetValue(nameof(DefaultCategoryCodeName), DefaultCategoryCodeName);
            _writer.SetValue(nameof(IsEnabled4), IsEnabled4);
            _writer.SetValue(nameof(ModelPath), ModelPath);
            _writer.SetValue(nameof(RootNamespace), RootNamespace);
            _writer.SetValue(nameof(ControllerPath), ControllerPath);
            _writer.SetValue(nameof(OutputDirectory), OutputDirectory);
            _writer.SetValue(nameof(ProjectKey), ProjectKey);
            _writer.SetValue(nameof(SchemaVersion), SchemaVersion);
            _writer.SetValue(nameof(ClassPrefix), ClassPrefix);
            _writer.SetValue(nameof(ProjectSecret), ProjectSecret);
            _writer.SetValue(nameof(ProjectVersion), ProjectVersion);
            _writer.SetValue(nameof(ListPageConfigsJson), ListPageConfigsJson);
            _writer.SetValue(nameof(DataSource), DataSource);
            _writer.SetValue(nameof(DatabaseName), DatabaseName);
            _writer.SetValue(nameof(AppStyle), AppStyle);
            _writer.SetValue(nameof(ResourceRoot), ResourceRoot);
            _writer.SetValue(nameof(ReportRoot), ReportRoot);
            _writer.SetValue(nameof(MaxPageCount), MaxPageCount);
            _writer.SetValue(nameof(TemplateName), TemplateName);
            WriteEnum(_writer, nameof(GenerateType), GenerateType);
            _writer.SetValue(nameof(Description), Description);
            WriteEnum(_writer, nameof(Architecture), Architecture);
            _writer.SetValue(nameof(RepositoryPath), RepositoryPath);
            _writer.SetValue(nameof(ServicePath), ServicePath);
            _writer.SetValue(nameof(PrivacyAgreement), PrivacyAgreement);
            _writer.SetValue(nameof(RunVersionCode), RunVersionCode);
            _writer.SetValue(nameof(RunUpgradeScript), RunUpgradeScript);
            _writer.SetValue(nameof(RunUpgradeCls), RunUpgradeCls);
            _writer.SetValue(nameof(RunUpgradeNamePackage), RunUpgradeNamePackage);
            _writer.SetValue(nameof(IconType), IconType);
            WriteEnum(_writer, nameof(DebugLevel), DebugLevel);
            _writer.SetValue(nameof(Manufacturer), Manufacturer);
            _writer.SetValue(nameof(WebsiteUrl), WebsiteUrl);
            _writer.SetValue(nameof(NativeScriptType), NativeScriptType);
            WriteEnum(_writer, nameof(PrimaryKeytype), PrimaryKeytype);
            _writer.SetValue("Caption", _caption);
            _writer.SetValue("Subtitle", _subtitle);
            _writer.SetValue("Summary", _summary);
            _writer.SetValue("Title", _title);
            _writer.SetValue("Width", _width);
            _writer.SetValue("Height", _height);
            _writer.SetValue("Theme", _theme);
            _writer.SetValue("Language", _language);
            _writer.SetValue("Locale", _locale);
            _writer.SetValue("HostName", _hostName);
            _writer.SetValue("Token", _token);
            _writer.SetValue("Flags", _flags);
            _writer.SetValue("Footer", _footer);
            _writer.SetValue("Mode", _mode);
            _writer.SetValue("CachePath", _cachePath);
            _writer.SetValue("TempPath", _tempPath);
            _writer.SetValue("BackupPath", _backupPath);
            _writer.SetValue("Signature", _signature);
            _writer.SetValue("Priority", _priority);
            _writer.SetValue("Level", _level);
            _writer.SetValue("Environment", _environment);
            _writer.SetValue("Timeout", _timeout);
            _writer.SetValue("RetryCount", _retryCount);
            _writer.SetValue("LogPath", _logPath);
            _writer.SetValue("Port", _port);
            _writer.SetValue("Limit", _limit);
            _writer.SetValue("Offset", _offset);
            _writer.SetValue("Region", _region);
            _writer.SetValue("Threads", _threads);
            _writer.SetValue("Batch", _batch);
            _writer.SetValue("Endpoint", _endpoint);
            _writer.SetValue("Proxy", _proxy);
            _writer.SetValue("Cert", _cert);
            _writer.SetValue("Quota", _quota);
            _writer.SetValue("Queue", _queue);
            _writer.SetValue("Topic", _topic);
            _writer.SetValue("Channel", _channel);
            _writer.SetValue("Interval", _interval);
            _writer.SetValue("Delay", _delay);
            _writer.SetValue("Attempts", _attempts);
            _writer.SetValue("Owner", _owner);
            _writer.SetValue("Contact", _contact);
            _writer.SetValue("Notes", _notes);
            _writer.SetValue("Revision", _revision);
            _writer.SetValue("Weight", _weight);
            _writer.SetValue("Cost", _cost);
            WriteEnum(_writer, "PrintType", _printType);
            WriteEnum(_writer, "SecondaryPrintType", _secondaryPrintType);
            _writer.SetValue("PrintPath", _printPath);
            _writer.SetValue("Rank", _rank);
            _writer.SetValue("Index", _index);
            _writer.SetValue("Alpha", _alpha);
            _writer.SetValue("Beta", _beta);
            _writer.SetValue("Gamma", _gamma);
            _writer.SetValue("Delta", _delta);
            _writer.SetValue("Epsilon", _epsilon);
            _writer.SetValue("Zeta", _zeta);
            _writer.SetValue("Eta", _eta);
            _writer.SetValue("Theta", _theta);
            _writer.SetValue("Iota", _iota);
            _writer.SetValue("Kappa", _kappa);
            _writer.SetValue("Lambda", _lambda);
            _writer.SetValue("Mu", _mu);
            _writer.SetValue("Sigma", _sigma);
            _writer.SetValue("Tau", _tau);
            _writer.SetValue("Upsilon", _upsilon);
        }
    }
}
