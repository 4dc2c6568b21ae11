/*
 * Holds one system setting item as a flat data model built on PackageRemarkModelBase, and moves
 * its values to and from an IGetData or ISetData store. ReadData and WriteData each call the base
 * method first, then read or write every member under its own ResourceKeys key; the three enum
 * members go through TryReadEnum and WriteEnum. Several string properties normalize input with
 * TextHelper.TrimOrNull when set, while the Get/Set method pairs store values exactly as given. A
 * few values are derived on demand: an effective name that honors IgnoreName, whether app_id is
 * allowed for the current Level, and a lazily parsed, cached hash list of third-party login
 * settings built from the stored JSON.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// SysSetting 表示系统项目设置数据模型。
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetting")]
    public class SysSetting : PackageRemarkModelBase
    {
        // 模块层级状态：AppEmpty 为未选应用（0）
        public enum SysSettingActiveStatus
        {
            /// <summary>
            /// As the enum's first and only member, AppEmpty is also
            /// default(SysSettingActiveStatus), the value an unassigned variable of this type
            /// holds.
            /// </summary>
            AppEmpty
        }

        /// <summary>
        /// Written only through the Alias setter, which passes the value through
        /// TextHelper.TrimOrNull; GetAlias and the Alias getter both return this field directly.
        /// </summary>
        private string alias;
        /// <summary>
        /// 无名称模块
        /// </summary>
        private bool ignoreName;
        private string memo;
        /// <summary>
        /// 标题
        /// </summary>
        private string title;
        private string tag;
        /// <summary>
        /// Backs the internal Sequence property; ReadData fills it with GetIntValue and WriteData
        /// writes it as the first value after the base values.
        /// </summary>
        private int sequence;
        /// <summary>
        /// 主表单号
        /// </summary>
        private string masterNo;
        /// <summary>
        /// 所属主表设置项目
        /// </summary>
        private SysMaster master;
        /// <summary>
        /// 所属项目级别
        /// </summary>
        private ProjectLevelType level;
        /// <summary>
        /// projectKey, groupCode, channel, scope and category are assigned only through their
        /// property setters, each of which passes the value through TextHelper.TrimOrNull, so
        /// values loaded by ReadData arrive here already normalized.
        /// </summary>
        private string projectKey;
        private string groupCode;
        private string channel;
        private string scope;
        private string category;
        /// <summary>
        /// 生成方式
        /// </summary>
        private GenerateTypeEnum generateType;
        /// <summary>
        /// Every field from maxRetries through source is reached only through a Get/Set method pair
        /// that stores the value exactly as passed, with no trimming, so whatever ReadData or a
        /// caller supplies is what WriteData later writes.
        /// </summary>
        private int maxRetries;
        private string prefix;
        private string suffix;
        private string template;
        /// <summary>
        /// One of three conditions ThirdOauthConfigsHashList checks before it parses
        /// oauthConfigJson; while it is false, that property builds an empty list instead.
        /// </summary>
        private bool verified;
        /// <summary>
        /// Raw JSON text for third-party login settings; it is parsed only by
        /// ThirdOauthConfigsHashList, and only on the first access while the cache field is still
        /// null.
        /// </summary>
        private string oauthConfigJson;
        private string extra;
        private int priority;
        private string route;
        private string endpoint;
        private string handler;
        private string callback;
        private int timeout;
        private int limit;
        private string header;
        private string footer;
        private int weight;
        private string region;
        private string zone;
        private int rank;
        private string label;
        private int quota;
        private string anchor;
        private string bucket;
        private int batch;
        private int chunk;
        private string token;
        private int retry;
        private int depth;
        private int spread;
        private int margin;
        private string pattern;
        private string mask;
        private string stamp;
        private int slot;
        private int bay;
        private int lane;
        private string shape;
        private string tone;
        private int step;
        private string hue;
        private string tint;
        private string plan;
        private string notice;
        /// <summary>
        /// enabled, locked, visible and active are filled by ReadData with GetBoolValue and written
        /// back by WriteData under the same keys.
        /// </summary>
        private bool enabled;
        private string tip;
        private string hint;
        private bool locked;
        private string owner;
        private string sender;
        private bool visible;
        private string reason;
        private bool active;
        private string notes;
        private string origin;
        private string source;
        /// <summary>
        /// 流程源码。
        /// </summary>
        public string FlowScript
        {
            get
            {
                return flowScript;
            }
            set
            {
                // Unlike Title and the other trimmed properties, the script text is stored as
                // given, so leading or trailing whitespace in the flow source is kept.
                flowScript = value;
            }
        }
        private string flowScript;
        /// <summary>
        /// 私有Key。
        /// </summary>
        public string AppKey
        {
            get
            {
                return appKey;
            }
            set
            {
                // Stored untrimmed, like FlowScript; ReadData and WriteData move it under one key.
                appKey = value;
            }
        }
        private string appKey;
        public int IntType
        {
            get
            {
                return intType;
            }
            set
            {
                // A plain integer round-tripped by ReadData with GetIntValue and by WriteData
                // under the same key; any value, including negatives, is accepted.
                intType = value;
            }
        }
        private int intType;
        /// <summary>
        /// 主键类型。
        /// </summary>
        public PrimaryKeyType KeyType;
        /// <summary>
        /// 是否包含用户组件
        /// </summary>
        public bool HasUser
        {
            get
            {
                return hasUser;
            }
            // The setter is internal, so code outside this assembly can read HasUser but not
            // change it; inside the class, ReadData assigns it from a boolean value.
            internal set
            {
                hasUser = value;
            }
        }
        private bool hasUser;
        public string MessageFuserColSno
        {
            get
            {
                return messageFuserColSno;
            }
            // Internal setter like HasUser; ReadData assigns it from a string value without
            // trimming.
            internal set
            {
                messageFuserColSno = value;
            }
        }
        private string messageFuserColSno;
        public string MessageRuserColSno
        {
            get
            {
                return messageRuserColSno;
            }
            // Paired with MessageFuserColSno: both are loaded and saved under their own keys and
            // are stored exactly as read.
            internal set
            {
                messageRuserColSno = value;
            }
        }
        private string messageRuserColSno;
        /// <summary>
        /// 第三方登录参数配置对象
        /// </summary>
        private ZmHashList thirdOauthConfigs;
        [XmlAttribute]
        internal int Sequence
        {
            get
            {
                return sequence;
            }
            set
            {
                sequence = value;
            }
        }
        /// <summary>
        /// 表示主表单号。
        /// </summary>
        [XmlAttribute]
        public string MasterNO
        {
            get
            {
                return masterNo;
            }
            // Stores only the number; it does not look up or change Master, so the two can differ
            // until a caller also assigns Master.
            set
            {
                masterNo = value;
            }
        }
        /// <summary>
        /// 表示所属主表设置项目。
        /// </summary>
        [XmlIgnore]
        internal SysMaster Master
        {
            get
            {
                return master;
            }
            // Master is marked XmlIgnore and is neither read nor written by ReadData or WriteData,
            // so loading a setting leaves this reference unchanged and a caller must assign it
            // separately.
            set
            {
                master = value;
            }
        }
        /// <summary>
        /// 表示所属项目级别。
        /// </summary>
        [XmlAttribute]
        internal ProjectLevelType Level
        {
            get
            {
                return level;
            }
            // ReadData assigns Level only when TryReadEnum succeeds; HasAppId then decides its
            // result from this value.
            set
            {
                level = value;
            }
        }
        [XmlAttribute]
        internal string ProjectKey
        {
            get
            {
                return projectKey;
            }
            set
            {
                // TrimOrNull normalizes the key before storing it, so the getter always returns
                // the stored, already normalized value rather than the raw input.
                projectKey = TextHelper.TrimOrNull(value);
            }
        }
        [XmlAttribute]
        internal string GroupCode
        {
            get
            {
                return groupCode;
            }
            set
            {
                groupCode = TextHelper.TrimOrNull(value);
            }
        }
        /// <summary>
        /// 表示名称。
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetDisplayName()
        {
            // GetDisplayName and SetDisplayName wrap the base Name member; GetEffectiveName calls
            // this getter unless IgnoreName is set.
            return Name;
        }
        /// <summary>
        /// 表示名称。
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetDisplayName(string value)
        {
            // The setter normalizes the text with TextHelper.TrimOrNull before it reaches Name,
            // while the getter returns Name unchanged.
            Name = TextHelper.TrimOrNull(value);
        }
        [XmlAttribute]
        internal string Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = TextHelper.TrimOrNull(value);
            }
        }
        [XmlAttribute]
        internal string Scope
        {
            get
            {
                return scope;
            }
            set
            {
                scope = TextHelper.TrimOrNull(value);
            }
        }
        [XmlAttribute]
        internal string Category
        {
            get
            {
                return category;
            }
            set
            {
                category = TextHelper.TrimOrNull(value);
            }
        }
        [XmlAttribute]
        internal string Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = TextHelper.TrimOrNull(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetAlias()
        {
            // Returns the field directly, giving the same result as the Alias getter.
            return alias;
        }
        [XmlAttribute]
        internal string Alias
        {
            get
            {
                return alias;
            }
            set
            {
                alias = TextHelper.TrimOrNull(value);
            }
        }
        /// <summary>
        /// 表示无名称模块。
        /// </summary>
        [XmlAttribute]
        public bool IgnoreName
        {
            get
            {
                return ignoreName;
            }
            set
            {
                // When true, GetEffectiveName returns an empty string; the stored Name itself is
                // left as it is.
                ignoreName = value;
            }
        }
        [XmlAttribute]
        internal string Memo
        {
            get
            {
                return memo;
            }
            set
            {
                memo = TextHelper.TrimOrNull(value);
            }
        }
        /// <summary>
        /// 表示标题。
        /// </summary>
        [XmlAttribute]
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Normalized with TextHelper.TrimOrNull like the other attribute strings; ReadData
                // sets it right after plan.
                title = TextHelper.TrimOrNull(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetMaxRetries()
        {
            // Read back by WriteData under the same key ReadData uses when it calls SetMaxRetries.
            return maxRetries;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetMaxRetries(int value)
        {
            maxRetries = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetPrefix()
        {
            return prefix;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetPrefix(string value)
        {
            prefix = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetSuffix()
        {
            return suffix;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetSuffix(string value)
        {
            suffix = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetTemplate()
        {
            return template;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetTemplate(string value)
        {
            template = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetVerified()
        {
            return verified;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetVerified(bool value)
        {
            verified = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetOauthConfigJson()
        {
            return oauthConfigJson;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetOauthConfigJson(string value)
        {
            // Changing the JSON after ThirdOauthConfigsHashList has been read does not rebuild the
            // list, because that property parses only while its cache field is null.
            oauthConfigJson = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetExtra()
        {
            return extra;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetExtra(string value)
        {
            extra = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetPriority()
        {
            return priority;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetPriority(int value)
        {
            priority = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetRoute()
        {
            return route;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetRoute(string value)
        {
            route = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetEndpoint()
        {
            return endpoint;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetEndpoint(string value)
        {
            endpoint = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetHandler()
        {
            return handler;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetHandler(string value)
        {
            handler = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetCallback()
        {
            return callback;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetCallback(string value)
        {
            callback = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetTimeout()
        {
            return timeout;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetTimeout(int value)
        {
            timeout = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetLimit()
        {
            return limit;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLimit(int value)
        {
            limit = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetHeader()
        {
            return header;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetHeader(string value)
        {
            header = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetFooter()
        {
            return footer;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetFooter(string value)
        {
            footer = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetWeight()
        {
            return weight;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetWeight(int value)
        {
            weight = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetRegion()
        {
            return region;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetRegion(string value)
        {
            region = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetZone()
        {
            return zone;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetZone(string value)
        {
            zone = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetRank()
        {
            return rank;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetRank(int value)
        {
            rank = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetLabel()
        {
            return label;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLabel(string value)
        {
            label = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetQuota()
        {
            return quota;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetQuota(int value)
        {
            quota = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetAnchor()
        {
            return anchor;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetAnchor(string value)
        {
            anchor = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetBucket()
        {
            return bucket;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetBucket(string value)
        {
            bucket = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetBatch()
        {
            return batch;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetBatch(int value)
        {
            batch = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetChunk()
        {
            return chunk;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetChunk(int value)
        {
            chunk = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetToken()
        {
            return token;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetToken(string value)
        {
            token = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetRetry()
        {
            return retry;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetRetry(int value)
        {
            retry = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetDepth()
        {
            return depth;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetDepth(int value)
        {
            depth = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetSpread()
        {
            return spread;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetSpread(int value)
        {
            spread = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetMargin()
        {
            return margin;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetMargin(int value)
        {
            margin = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetPattern()
        {
            return pattern;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetPattern(string value)
        {
            pattern = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetMask()
        {
            return mask;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetMask(string value)
        {
            mask = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetStamp()
        {
            return stamp;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetStamp(string value)
        {
            stamp = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetSlot()
        {
            return slot;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetSlot(int value)
        {
            slot = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetBay()
        {
            return bay;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetBay(int value)
        {
            bay = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetLane()
        {
            return lane;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLane(int value)
        {
            lane = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetShape()
        {
            return shape;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetShape(string value)
        {
            shape = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetTone()
        {
            return tone;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetTone(string value)
        {
            tone = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetStep()
        {
            return step;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetStep(int value)
        {
            step = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetHue()
        {
            return hue;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetHue(string value)
        {
            hue = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetTint()
        {
            return tint;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetTint(string value)
        {
            tint = value;
        }
        /// <summary>
        /// 通过 IGetData 加载数据。
        /// </summary>
        /// <param name="data">数据提供者。</param>
        internal override void ReadData(IGetData data)
        {
            // base.ReadData runs before any key of this class is read, so base values are in place
            // first.
            base.ReadData(data);
            // Each plain value is assigned unconditionally, so the field takes whatever
            // GetIntValue, GetStringValue or GetBoolValue returns even when nothing is stored
            // under the key.
            Sequence = data.GetIntValue(ResourceKeys.bjcg());
            MasterNO = data.GetStringValue(ResourceKeys.brnc());
            ProjectLevelType levelValue;
            // Enum members are assigned only when TryReadEnum reports success; otherwise Level
            // keeps its current value, which for a fresh object is the enum's default.
            if (base.TryReadEnum(data, ResourceKeys.bvfp(), out levelValue))
            {
                Level = levelValue;
            }
            // Going through the property setters here means these strings are normalized by
            // TextHelper.TrimOrNull on load, while the Set* calls further down store values as
            // read.
            ProjectKey = data.GetStringValue(ResourceKeys.bsea());
            GroupCode = data.GetStringValue(ResourceKeys.bsds());
            Channel = data.GetStringValue(ResourceKeys.bvfq());
            Scope = data.GetStringValue(ResourceKeys.bvfr());
            Category = data.GetStringValue(ResourceKeys.bnap());
            Tag = data.GetStringValue(ResourceKeys.bvfs());
            Alias = data.GetStringValue(ResourceKeys.bqkz());
            IgnoreName = data.GetBoolValue(ResourceKeys.buyy());
            Memo = data.GetStringValue(ResourceKeys.bahc());
            // plan is loaded here, between Memo and Title, through SetPlan, so it is stored
            // without trimming.
            SetPlan(data.GetStringValue(ResourceKeys.bqop()));
            Title = data.GetStringValue(ResourceKeys.aywc());
            GenerateTypeEnum generateTypeValue;
            // Same pattern as Level: GenerateType changes only when the stored value converts to
            // GenerateTypeEnum.
            if (base.TryReadEnum(data, ResourceKeys.brwj(), out generateTypeValue))
            {
                GenerateType = generateTypeValue;
            }
            SetMaxRetries(data.GetIntValue(ResourceKeys.bjbq()));
            SetPrefix(data.GetStringValue(ResourceKeys.bjbs()));
            SetSuffix(data.GetStringValue(ResourceKeys.bjbt()));
            SetTemplate(data.GetStringValue(ResourceKeys.bjbu()));
            SetEnabled(data.GetBoolValue(ResourceKeys.bvft()));
            SetLocked(data.GetBoolValue(ResourceKeys.bvfu()));
            SetActive(data.GetBoolValue(ResourceKeys.bvfv()));
            SetVisible(data.GetBoolValue(ResourceKeys.bvfw()));
            SetNotice(data.GetStringValue(ResourceKeys.bvfx()));
            SetTip(data.GetStringValue(ResourceKeys.bvfy()));
            // HasUser and the two message column values have internal setters, which ReadData can
            // use because it is a member of this class.
            HasUser = data.GetBoolValue(ResourceKeys.bvfz());
            MessageFuserColSno = data.GetStringValue(ResourceKeys.bvga());
            MessageRuserColSno = data.GetStringValue(ResourceKeys.bvgb());
            SetHint(data.GetStringValue(ResourceKeys.bvgc()));
            SetReason(data.GetStringValue(ResourceKeys.bvgd()));
            SetSender(data.GetStringValue(ResourceKeys.bvge()));
            SetOwner(data.GetStringValue(ResourceKeys.bvgf()));
            SetSource(data.GetStringValue(ResourceKeys.bvgg()));
            SetOrigin(data.GetStringValue(ResourceKeys.bvgh()));
            SetNotes(data.GetStringValue(ResourceKeys.bvgi()));
            // FlowScript and AppKey go through their public properties, which store the strings
            // untrimmed.
            FlowScript = data.GetStringValue(ResourceKeys.bvgj());
            AppKey = data.GetStringValue(ResourceKeys.bnbu());
            IntType = data.GetIntValue(ResourceKeys.bvgk());
            PrimaryKeyType keyTypeValue;
            // KeyType is a public field rather than a property, so it is assigned directly, and
            // only when TryReadEnum succeeds.
            if (base.TryReadEnum(data, ResourceKeys.baep(), out keyTypeValue))
            {
                KeyType = keyTypeValue;
            }
            SetVerified(data.GetBoolValue(ResourceKeys.bvgl()));
            // Loading new JSON here does not clear thirdOauthConfigs, so a list already built by
            // ThirdOauthConfigsHashList keeps its earlier contents.
            SetOauthConfigJson(data.GetStringValue(ResourceKeys.bset()));
            SetExtra(data.GetStringValue(ResourceKeys.bvgm()));
            SetPriority(data.GetIntValue(ResourceKeys.bsew()));
            SetRoute(data.GetStringValue(ResourceKeys.bljk()));
            SetEndpoint(data.GetStringValue(ResourceKeys.bsex()));
            SetHandler(data.GetStringValue(ResourceKeys.bsey()));
            SetCallback(data.GetStringValue(ResourceKeys.bsez()));
            SetTimeout(data.GetIntValue(ResourceKeys.bjbr()));
            SetLimit(data.GetIntValue(ResourceKeys.bsfa()));
            SetHeader(data.GetStringValue(ResourceKeys.bsfb()));
            SetFooter(data.GetStringValue(ResourceKeys.bqmy()));
            SetWeight(data.GetIntValue(ResourceKeys.bqmz()));
            SetRegion(data.GetStringValue(ResourceKeys.bqna()));
            SetZone(data.GetStringValue(ResourceKeys.bqnb()));
            SetRank(data.GetIntValue(ResourceKeys.bqnc()));
            SetLabel(data.GetStringValue(ResourceKeys.bqnd()));
            SetQuota(data.GetIntValue(ResourceKeys.bqmt()));
            SetAnchor(data.GetStringValue(ResourceKeys.bqmu()));
            SetBucket(data.GetStringValue(ResourceKeys.bqmv()));
            SetBatch(data.GetIntValue(ResourceKeys.bqsh()));
            SetChunk(data.GetIntValue(ResourceKeys.bqsi()));
            SetToken(data.GetStringValue(ResourceKeys.bqsj()));
            SetRetry(data.GetIntValue(ResourceKeys.bqfc()));
            SetDepth(data.GetIntValue(ResourceKeys.bqfd()));
            SetSpread(data.GetIntValue(ResourceKeys.bqfe()));
            SetMargin(data.GetIntValue(ResourceKeys.bqff()));
            SetPattern(data.GetStringValue(ResourceKeys.bqsk()));
            SetMask(data.GetStringValue(ResourceKeys.bqsl()));
            SetStamp(data.GetStringValue(ResourceKeys.bqsm()));
            SetSlot(data.GetIntValue(ResourceKeys.bqfg()));
            SetBay(data.GetIntValue(ResourceKeys.bqfh()));
            SetLane(data.GetIntValue(ResourceKeys.bqfi()));
            SetShape(data.GetStringValue(ResourceKeys.bqsn()));
            SetTone(data.GetStringValue(ResourceKeys.bqso()));
            SetStep(data.GetIntValue(ResourceKeys.bqsp()));
            SetHue(data.GetStringValue(ResourceKeys.bqsq()));
            // tint is the last value read, matching the last value WriteData writes.
            SetTint(data.GetStringValue(ResourceKeys.bqsr()));
        }

        /// <summary>
        /// 通过 ISetData 保存数据。
        /// </summary>
        /// <param name="data">数据接收者。</param>
        internal override void WriteData(ISetData data)
        {
            // base.WriteData runs first, mirroring the order in ReadData.
            base.WriteData(data);
            // Every key read in ReadData is written here with the same member's current value,
            // though not in the same order; for example, plan is read before Title but written
            // after bucket.
            data.SetValue(ResourceKeys.bjcg(), Sequence);
            data.SetValue(ResourceKeys.brnc(), MasterNO);
            // Enums go through WriteEnum, the counterpart of the TryReadEnum calls in ReadData;
            // Level, GenerateType and KeyType are the only three.
            base.WriteEnum(data, ResourceKeys.bvfp(), Level);
            data.SetValue(ResourceKeys.bsea(), ProjectKey);
            data.SetValue(ResourceKeys.bsds(), GroupCode);
            data.SetValue(ResourceKeys.bvfq(), Channel);
            data.SetValue(ResourceKeys.bvfr(), Scope);
            data.SetValue(ResourceKeys.bnap(), Category);
            data.SetValue(ResourceKeys.bvfs(), Tag);
            data.SetValue(ResourceKeys.bqkz(), Alias);
            data.SetValue(ResourceKeys.buyy(), IgnoreName);
            data.SetValue(ResourceKeys.bahc(), Memo);
            data.SetValue(ResourceKeys.aywc(), Title);
            base.WriteEnum(data, ResourceKeys.brwj(), GenerateType);
            data.SetValue(ResourceKeys.bjbq(), GetMaxRetries());
            data.SetValue(ResourceKeys.bjbs(), GetPrefix());
            data.SetValue(ResourceKeys.bjbt(), GetSuffix());
            data.SetValue(ResourceKeys.bjbu(), GetTemplate());
            data.SetValue(ResourceKeys.bvfx(), GetNotice());
            data.SetValue(ResourceKeys.bvft(), GetEnabled());
            data.SetValue(ResourceKeys.bvfy(), GetTip());
            data.SetValue(ResourceKeys.bvgc(), GetHint());
            // HasUser and the two message column values are written through their public getters,
            // so they save whatever ReadData or internal code last assigned.
            data.SetValue(ResourceKeys.bvfz(), HasUser);
            data.SetValue(ResourceKeys.bvga(), MessageFuserColSno);
            data.SetValue(ResourceKeys.bvgb(), MessageRuserColSno);
            data.SetValue(ResourceKeys.bvfu(), GetLocked());
            data.SetValue(ResourceKeys.bvgf(), GetOwner());
            data.SetValue(ResourceKeys.bvge(), GetSender());
            data.SetValue(ResourceKeys.bvfw(), GetVisible());
            data.SetValue(ResourceKeys.bvgd(), GetReason());
            data.SetValue(ResourceKeys.bvfv(), GetActive());
            // FlowScript is written as stored, with any surrounding whitespace intact.
            data.SetValue(ResourceKeys.bvgj(), FlowScript);
            data.SetValue(ResourceKeys.bvgi(), GetNotes());
            data.SetValue(ResourceKeys.bvgh(), GetOrigin());
            data.SetValue(ResourceKeys.bvgg(), GetSource());
            data.SetValue(ResourceKeys.bvgk(), IntType);
            data.SetValue(ResourceKeys.bnbu(), AppKey);
            base.WriteEnum(data, ResourceKeys.baep(), KeyType);
            data.SetValue(ResourceKeys.bvgl(), GetVerified());
            // Only the raw JSON is written; the parsed thirdOauthConfigs list is derived from it
            // and has no key of its own.
            data.SetValue(ResourceKeys.bset(), GetOauthConfigJson());
            data.SetValue(ResourceKeys.bvgm(), GetExtra());
            data.SetValue(ResourceKeys.bsew(), GetPriority());
            data.SetValue(ResourceKeys.bljk(), GetRoute());
            data.SetValue(ResourceKeys.bsex(), GetEndpoint());
            data.SetValue(ResourceKeys.bsey(), GetHandler());
            data.SetValue(ResourceKeys.bsez(), GetCallback());
            data.SetValue(ResourceKeys.bjbr(), GetTimeout());
            data.SetValue(ResourceKeys.bsfa(), GetLimit());
            data.SetValue(ResourceKeys.bsfb(), GetHeader());
            data.SetValue(ResourceKeys.bqmy(), GetFooter());
            data.SetValue(ResourceKeys.bqmz(), GetWeight());
            data.SetValue(ResourceKeys.bqna(), GetRegion());
            data.SetValue(ResourceKeys.bqnb(), GetZone());
            data.SetValue(ResourceKeys.bqnc(), GetRank());
            data.SetValue(ResourceKeys.bqnd(), GetLabel());
            data.SetValue(ResourceKeys.bqmt(), GetQuota());
            data.SetValue(ResourceKeys.bqmu(), GetAnchor());
            data.SetValue(ResourceKeys.bqmv(), GetBucket());
            data.SetValue(ResourceKeys.bqop(), GetPlan());
            data.SetValue(ResourceKeys.bqsh(), GetBatch());
            data.SetValue(ResourceKeys.bqsi(), GetChunk());
            data.SetValue(ResourceKeys.bqsj(), GetToken());
            data.SetValue(ResourceKeys.bqfc(), GetRetry());
            data.SetValue(ResourceKeys.bqfd(), GetDepth());
            data.SetValue(ResourceKeys.bqfe(), GetSpread());
            data.SetValue(ResourceKeys.bqff(), GetMargin());
            data.SetValue(ResourceKeys.bqsk(), GetPattern());
            data.SetValue(ResourceKeys.bqsl(), GetMask());
            data.SetValue(ResourceKeys.bqsm(), GetStamp());
            data.SetValue(ResourceKeys.bqfg(), GetSlot());
            data.SetValue(ResourceKeys.bqfh(), GetBay());
            data.SetValue(ResourceKeys.bqfi(), GetLane());
            data.SetValue(ResourceKeys.bqsn(), GetShape());
            data.SetValue(ResourceKeys.bqso(), GetTone());
            data.SetValue(ResourceKeys.bqsp(), GetStep());
            data.SetValue(ResourceKeys.bqsq(), GetHue());
            // Closes the write with tint, the same value that ends ReadData.
            data.SetValue(ResourceKeys.bqsr(), GetTint());
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetPlan()
        {
            // Written by WriteData after bucket and loaded by ReadData before Title, under the
            // same key in both.
            return plan;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetPlan(string value)
        {
            plan = value;
        }
        /// <summary>
        /// 表示生成方式。
        /// </summary>
        [XmlAttribute]
        internal GenerateTypeEnum GenerateType
        {
            get
            {
                return generateType;
            }
            set
            {
                generateType = value;
            }
        }
        /// <summary>
        /// Walks settingList in order and returns the first item whose SerialNo equals sno by the
        /// == operator, or null when none matches. With items whose serial numbers are A1, B2 and
        /// B2, passing B2 returns the second item, never the third. A null list makes the foreach
        /// throw NullReferenceException, and so does a null item reached before a match.
        /// </summary>
        public static SysSetting FindSettingBySNO(List<SysSetting> settingList, string sno)
        {
            foreach (SysSetting set in settingList)
            {
                if (set.SerialNo == sno)
                {
                    return set;
                }
            }
            return null;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetEffectiveName()
        {
            // IgnoreName takes priority: when it is true the result is string.Empty whatever Name
            // holds; otherwise the result is exactly what GetDisplayName returns.
            if (IgnoreName)
            {
                return string.Empty;
            }
            return GetDisplayName();
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetNotice()
        {
            // Loaded by ReadData after SetVisible and written by WriteData right after the
            // template value.
            return notice;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetNotice(string value)
        {
            notice = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetEnabled()
        {
            // Read by WriteData under the same key ReadData uses for SetEnabled.
            return enabled;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetEnabled(bool value)
        {
            enabled = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetTip()
        {
            return tip;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetTip(string value)
        {
            tip = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetHint()
        {
            return hint;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetHint(string value)
        {
            hint = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetLocked()
        {
            return locked;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetLocked(bool value)
        {
            locked = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetOwner()
        {
            return owner;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetOwner(string value)
        {
            owner = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetSender()
        {
            return sender;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetSender(string value)
        {
            sender = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetVisible()
        {
            return visible;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetVisible(bool value)
        {
            visible = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetReason()
        {
            return reason;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetReason(string value)
        {
            // reason, sender, owner and the other plain strings near the end of ReadData are set
            // through these untrimmed setters.
            reason = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetActive()
        {
            return active;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetActive(bool value)
        {
            active = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetNotes()
        {
            return notes;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetNotes(string value)
        {
            notes = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetOrigin()
        {
            return origin;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetOrigin(string value)
        {
            origin = value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetSource()
        {
            return source;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetSource(string value)
        {
            // source is loaded after owner in ReadData and written just after origin in WriteData.
            source = value;
        }
        /// <summary>
        /// 获取是否允许添加app_id情况。
        /// </summary>
        public bool HasAppId
        {
            get
            {
                // Only Common and Leaf return true; every other ProjectLevelType value returns
                // false. For example, a setting whose Level was read as Leaf allows app_id, and
                // one left at any other level does not.
                if (Level == ProjectLevelType.Common || Level == ProjectLevelType.Leaf)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 获取统一三方登录配置数据集合。
        /// </summary>
        public ZmHashList ThirdOauthConfigsHashList
        {
            get
            {
                // The list is built once, on the first read while thirdOauthConfigs is null, and
                // that same instance is returned on every later read, so all callers share one
                // list.
                if (thirdOauthConfigs == null)
                {
                    // Parsing needs all three conditions: the verified flag is set, the JSON text
                    // is non-empty, and it contains the value returned by ResourceKeys.ahoy(). The
                    // checks short-circuit left to right, so an unverified setting never inspects
                    // the JSON; for instance, verified true with non-empty JSON that lacks that
                    // value falls to the else branch.
                    if (GetVerified() && !string.IsNullOrEmpty(GetOauthConfigJson()) && GetOauthConfigJson().Contains(ResourceKeys.ahoy()))
                    {
                        // JsonHelper.ParseHashList turns the stored JSON text into the hash list
                        // that is cached and returned.
                        thirdOauthConfigs = JsonHelper.ParseHashList(GetOauthConfigJson());
                    }
                    else
                    {
                        // A setting that fails any check caches an empty list rather than null, so
                        // this branch never leaves the getter returning null.
                        thirdOauthConfigs = new ZmHashList();
                    }
                }
                return thirdOauthConfigs;
            }
        }
        /// <summary>
        /// 获取第三方登录配置。
        /// </summary>
        /// <returns>ZmHashList</returns>
        public ZmHashList GetOauthDataList()
        {
            // Returns the same cached instance as ThirdOauthConfigsHashList, so the first call to
            // either member triggers the parse.
            return ThirdOauthConfigsHashList;
        }
    }
}
