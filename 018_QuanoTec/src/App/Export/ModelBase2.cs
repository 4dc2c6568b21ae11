/*
 * Maps model objects to and from keyed data records and generates code for flow nodes. ModelBase2
 * has virtual ReadFields/WriteFields hooks and generic helpers that nest child models, lists,
 * hashes and blocks; ValuePair and Block override those hooks with their own keys. WriteOptions
 * carries the state shared across one code-generation pass: the writer, the current namespace, a
 * stack of block-visibility flags, the names already handed out, a running counter and a table of
 * references. FormElement loads and saves its fields through several hooks, then writes a target,
 * optional lookup text, a call with comma-separated arguments, and whatever the catalog adds for
 * it.
 */
namespace App.Export
{
    using System;
    using System.Collections.Generic;
    using QuanoTec.Sys.GenCode;
        using com.jalvanix.ixritec.appcom.common.framework;
        using com.jalvanix.ixritec.appcom.common.util;

/// <summary>
/// Base for serializable models. Subclasses override ReadFields and WriteFields and call the
/// helpers below to nest other models under a key.
/// </summary>
internal class ModelBase2
{
    internal virtual void ReadFields(IGetData c)
    {
    }

    internal virtual void WriteFields(ISetData c)
    {
    }

    /// <summary>
    /// Returns an empty ZmHash, never null, when the key has no nested record. Otherwise it copies
    /// the record by converting it to JSON and parsing that back into a ZmHash.
    /// </summary>
    internal virtual ZmHash ReadHash(IGetData c, string e)
    {
        var i = new ZmHash();
        var l = c.GetIGetDataValue(e);
        if (l != null)
        {
            i = JsonHelper.JsonToHash(l.ToJsonString());
        }
        return i;
    }

    internal virtual void WriteHash(ISetData c, string e, ZmHash i)
    {
        // A null hash is stored as an empty one, so the key is always present after this call.
        if (i == null)
        {
            i = new ZmHash();
        }
        c.SetISetDataValue(e, i);
    }

    /// <summary>
    /// Returns null both when the key is absent and when its record has no entries. A saved empty
    /// object therefore reads back as "no child", and ReadFields is never run on it.
    /// </summary>
    internal virtual T0? ReadOptionalChild<T0>(IGetData c, string e) where T0 : ModelBase2, new()
    {
        var i = c.GetIGetDataValue(e);
        if (i == null)
        {
            return default(T0);
        }
        if (i.GetCount() < 1)
        {
            return default(T0);
        }
        var n = new T0();
        n.ReadFields(i);
        return n;
    }

    /// <summary>
    /// A block may be stored as a nested record or as a bare string. The record form goes through
    /// ReadOptionalChild, so an empty record gives null. The string form is wrapped in a new Block
    /// whose content is the string and whose kind is a fixed resource key.
    /// </summary>
    internal virtual global::Nodes.Block ReadBlock(IGetData c, string e)
    {
        if (c.IsIGetDataValue(e))
        {
            return this.ReadOptionalChild<global::Nodes.Block>(c, e);
        }
        var i = c.GetStringValue(e);
        var l = new global::Nodes.Block();
        l.SetKind(global::Core2.ResourceKeys.ajvb());
        l.SetContent(i);
        return l;
    }

    /// <summary>
    /// Same absent-or-empty rule as ReadOptionalChild, but for code nodes, which load through
    /// LoadRange instead of ReadFields.
    /// </summary>
    internal virtual T0? ReadCodeNode<T0>(IGetData c, string e) where T0 : global::Nodes.CodeNode, new()
    {
        var i = c.GetIGetDataValue(e);
        if (i == null)
        {
            return default(T0);
        }
        if (i.GetCount() < 1)
        {
            return default(T0);
        }
        var n = new T0();
        n.LoadRange(i);
        return n;
    }

    /// <summary>
    /// Unlike ReadOptionalChild, this always creates the child and passes the looked-up record to
    /// ReadFields with no null check. A child type used here must cope with a null record;
    /// ValuePair.ReadFields returns early in that case.
    /// </summary>
    internal virtual T0 ReadChild<T0>(IGetData c, string e) where T0 : ModelBase2, new()
    {
        var i = c.GetIGetDataValue(e);
        var l = new T0();
        l.ReadFields(i);
        return l;
    }

    internal virtual List<T0> ReadChildList<T0>(IGetData c, string e) where T0 : ModelBase2, new()
    {
        var p = c.GetIGetDataListValue(e);
        var i = new List<T0>();
        // The result keeps the order of the stored list, one new instance per record.
        foreach (var n in p)
        {
            var o = new T0();
            o.ReadFields(n);
            i.Add(o);
        }
        return i;
    }

    internal virtual void WriteChild<T0>(ISetData c, string e, T0? i) where T0 : ModelBase2, new()
    {
        // A null child writes nothing, so the key stays absent. Reading it back with
        // ReadOptionalChild then gives null.
        if (i != null)
        {
            var l = c.CreateISetData();
            i.WriteFields(l);
            c.SetISetDataValue(e, l);
        }
    }

    /// <summary>
    /// Writes the key unconditionally. The child must be non-null because WriteFields is called on
    /// it directly.
    /// </summary>
    internal virtual void WriteRequiredChild<T0>(ISetData c, string e, T0? i) where T0 : ModelBase2, new()
    {
        var l = c.CreateISetData();
        i.WriteFields(l);
        c.SetISetDataValue(e, l);
    }

    /// <summary>
    /// Each item gets its own fresh record from CreateISetData. An empty list still writes the key,
    /// with an empty list.
    /// </summary>
    internal virtual void WriteChildList<T0>(ISetData c, string e, List<T0> i) where T0 : ModelBase2, new()
    {
        var l = new List<ISetData>();
        foreach (var p in i)
        {
            var o = c.CreateISetData();
            p.WriteFields(o);
            l.Add(o);
        }
        c.SetISetListDataValue(e, l);
    }
}
}

namespace Nodes
{
    using System;
    using System.Collections.Generic;
    using QuanoTec.Sys.GenCode;
        using com.jalvanix.ixritec.appcom.common.framework;
    using App.Export;
    using NodeBase = CodeGen.Pages.NodeBase;

/// <summary>
/// Pair of doubles stored under two resource keys. WriteFields and ReadFields use the same two
/// keys, so a saved pair reads back unchanged.
/// </summary>
internal class ValuePair : App.Export.ModelBase2
{
    private double primary;

    private double secondary;

    [System.Runtime.CompilerServices.SpecialName]
    public double GetPrimary()
    {
        return this.primary;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPrimary(double c)
    {
        this.primary = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public double GetSecondary()
    {
        return this.secondary;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSecondary(double c)
    {
        this.secondary = c;
    }

    internal override void ReadFields(IGetData c)
    {
        // A null record leaves both values at their current state, zero for a new instance. This
        // makes the type usable with ReadChild.
        if (c == null)
        {
            return;
        }
        base.ReadFields(c);
        this.SetPrimary(c.GetDoubleValue(Core2.ResourceKeys.aqbm()));
        this.SetSecondary(c.GetDoubleValue(Core2.ResourceKeys.ajep()));
    }

    internal override void WriteFields(ISetData c)
    {
        // Writes secondary before primary, the reverse of the read order. Each value has its own
        // key, so the order does not affect what is read back.
        c.SetValue(Core2.ResourceKeys.ajep(), this.GetSecondary());
        c.SetValue(Core2.ResourceKeys.aqbm(), this.GetPrimary());
        base.WriteFields(c);
    }
}
}

namespace App.Export
{
using System;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;
    using com.jalvanix.ixritec.appcom.common.framework;

/// <summary>
/// State for a single code-generation pass. The counter, used names and references only grow, so
/// one instance should not be reused across outputs that need separate numbering or naming.
/// </summary>
internal class WriteOptions
{
    /// <summary>
    /// Nested on/off flags for block output. ShowBlocks reads only the top flag.
    /// </summary>
    private System.Collections.Generic.Stack<bool> scopeFlags = new System.Collections.Generic.Stack<bool>();

    private QuanoTec.Sys.GenCode.LanguageWriter writer;

    private QuanoTec.Sys.GenCode.ZmNameSpace nameSpace;

    /// <summary>
    /// Maps each unique name handed out to the base name it was made from. Only the keys are
    /// checked when making new names.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> usedNames = new System.Collections.Generic.Dictionary<string, string>();

    public com.jalvanix.ixritec.appcom.common.framework.ZmHash Extra = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();

    private QuanoTec.Sys.Model.SysGlobal sysGlobal;

    private int counter;

    public com.jalvanix.ixritec.appcom.common.framework.ZmHash References = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();

    public WriteOptions(QuanoTec.Sys.GenCode.LanguageWriter c)
    {
        this.SetWriter(c);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public QuanoTec.Sys.GenCode.LanguageWriter GetWriter()
    {
        return this.writer;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetWriter(QuanoTec.Sys.GenCode.LanguageWriter c)
    {
        this.writer = c;
    }

    /// <summary>
    /// Each PushFlag must be matched by a PopFlag. Popping an empty Stack throws
    /// InvalidOperationException.
    /// </summary>
    public void PushFlag(bool c)
    {
        this.scopeFlags.Push(c);
    }

    public bool PopFlag()
    {
        return this.scopeFlags.Pop();
    }

    /// <summary>
    /// Blocks are written unless the innermost pushed flag turns them off.
    /// </summary>
    public bool ShowBlocks()
    {
        return this.scopeFlags.Count == 0 || this.scopeFlags.Peek();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public QuanoTec.Sys.GenCode.ZmNameSpace GetNameSpace()
    {
        return this.nameSpace;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal void SetNameSpace(QuanoTec.Sys.GenCode.ZmNameSpace c)
    {
        this.nameSpace = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public QuanoTec.Sys.Model.SysGlobal GetSysGlobal()
    {
        return this.sysGlobal;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal void SetSysGlobal(QuanoTec.Sys.Model.SysGlobal c)
    {
        this.sysGlobal = c;
    }

    /// <summary>
    /// Requires exactly two names, otherwise it throws. The result has four segments: the default
    /// app code name and the default category code name from SysGlobal, then the two given names.
    /// SetNameSpace and SetSysGlobal must both have been called first.
    /// </summary>
    internal QuanoTec.Sys.GenCode.ZmNameSpace CreateNameSpace(params string[] names)
    {
        if (names == null || names.Length != 2)
        {
            throw (new System.Exception(Core2.ResourceKeys.aufd()));
        }
        return this.GetNameSpace().NewSelfNameSpace(new System.String[]
            {
                this.GetSysGlobal().DefaultAppCodeName,
                this.GetSysGlobal().DefaultCategoryCodeName,
                names[0],
                names[1]
            });
    }

    /// <summary>
    /// The primary, secondary and tertiary variants differ only in the fixed resource key used as
    /// the third segment, before the given name.
    /// </summary>
    internal QuanoTec.Sys.GenCode.ZmNameSpace CreatePrimaryNameSpace(string c)
    {
        return this.CreateNameSpace(new string[]{Core2.ResourceKeys.asil(), c});
    }

    internal QuanoTec.Sys.GenCode.ZmNameSpace CreateSecondaryNameSpace(string c)
    {
        return this.CreateNameSpace(new string[]
            {
                Core2.ResourceKeys.akrg(),
                c
            });
    }

    internal QuanoTec.Sys.GenCode.ZmNameSpace CreateTertiaryNameSpace(string c)
    {
        return this.CreateNameSpace(new string[]
            {
                Core2.ResourceKeys.auff(),
                c
            });
    }

    /// <summary>
    /// Builds a namespace from a dotted path plus one more segment. Example: with current segments
    /// [a, b, c], the path "a.b.c.x.y" and e "z", the first three parts are dropped, giving [x, y,
    /// z]. For "p.q", which does not start with the current namespace, the result is [p, q, z].
    /// Only outer whitespace is trimmed, so an empty path gives ["", z].
    /// </summary>
    internal QuanoTec.Sys.GenCode.ZmNameSpace CreateChildNameSpace(string c, string e)
    {
        var i = new System.Collections.Generic.List<string>();
        var l = c.Trim().Split('.');
        if (this.StartsWithCurrentNameSpace(l))
        {
            for (var n = 3; n < l.Length; n++)
            {
                i.Add(l[n]);
            }
        }
        else
        {
            i.AddRange(l);
        }
        i.Add(e);
        return this.GetNameSpace().NewSelfNameSpace(i.ToArray());
    }

    /// <summary>
    /// Matches only when the current namespace has exactly three segments and the path has at least
    /// three parts. The comparison is ordinal and case-sensitive.
    /// </summary>
    private bool StartsWithCurrentNameSpace(string[] c)
    {
        if (c.Length < 3)
        {
            return false;
        }
        if (this.GetNameSpace().segments.Count != 3)
        {
            return false;
        }
        return c[0] == this.GetNameSpace().segments[0] && c[1] == this.GetNameSpace().segments[1] &&
                c[2] == this.GetNameSpace().segments[2];
    }

    /// <summary>
    /// Appends 2, 3, … until the name is unused, then records it. Example: asking for "name" three
    /// times gives "name", "name2", "name3". Asking for "name2" after that gives "name22", because
    /// the suffix is appended to the text as given.
    /// </summary>
    internal string GetUniqueName(string c)
    {
        var e = c;
        var i = 2;
        while (this.usedNames.ContainsKey(e))
        {
            e = c + i.ToString();
            i++;
        }
        this.usedNames.Add(e, c);
        return e;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetCounter()
    {
        return this.counter;
    }

    /// <summary>
    /// Pre-increments the counter, so the first call on a new instance returns 1. NextCounterText
    /// advances the same counter, so mixing the two never repeats a number.
    /// </summary>
    public int NextCounter()
    {
        this.counter++;
        return this.counter;
    }

    public string NextCounterText()
    {
        this.counter++;
        return this.counter.ToString();
    }

    /// <summary>
    /// Makes one entry per registered reference: its first field, the key, and its third field,
    /// with the same separator between each. The entries are then joined with a second separator.
    /// The result follows the key order of the References hash.
    /// </summary>
    public string GetReferencesText()
    {
        var c = new System.Collections.Generic.List<string>();
        foreach (string i in this.References.Keys)
        {
            var o = this.References.GetHashValue(i);
            var l = o.GetStringValue(Core2.ResourceKeys.bdey());
            var n = o.GetStringValue(Core2.ResourceKeys.bdez());
            c.Add(l + Core2.ResourceKeys.aixa() + i + Core2.ResourceKeys.aixa() + n);
        }
        return System.String.Join(Core2.ResourceKeys.ajsj(), c);
    }

    private void AddReference(string c, string e, string i)
    {
        // The first registration for a key wins. Later calls with the same key are ignored even if
        // their kind or third value differs.
        if (this.References.ContainsKey(e))
        {
            return;
        }
        else
        {
            // The key is stored both as the outer hash key and inside the entry, under its own
            // resource key.
            var l = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            l.Add(Core2.ResourceKeys.bdey(), c);
            l.Add(Core2.ResourceKeys.ajsv(), e);
            l.Add(Core2.ResourceKeys.bdez(), i);
            this.References.Add(e, l);
        }
    }

    /// <summary>
    /// The two public variants differ only in the fixed kind value stored as the entry's first
    /// field.
    /// </summary>
    public void AddFirstKindReference(string c, string e)
    {
        this.AddReference(Core2.ResourceKeys.bdfa(), c, e);
    }

    public void AddSecondKindReference(string c, string e)
    {
        this.AddReference(Core2.ResourceKeys.bdfb(), c, e);
    }
}
}

namespace Nodes
{
using System;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;
    using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;

/// <summary>
/// Model of a text block with six string fields, each read and written under its own resource key.
/// WriteCode is a virtual hook that writes nothing in this class.
/// </summary>
internal class Block : App.Export.ModelBase2
{
    private string content;

    private string caption;

    private string kind;

    private string remark;

    private string tag;

    private string note;

    [System.Runtime.CompilerServices.SpecialName]
    public string GetContent()
    {
        return this.content;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetContent(string c)
    {
        this.content = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetCaption()
    {
        return this.caption;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCaption(string c)
    {
        this.caption = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetKind()
    {
        return this.kind;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetKind(string c)
    {
        this.kind = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetRemark()
    {
        return this.remark;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetRemark(string c)
    {
        this.remark = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetTag()
    {
        return this.tag;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetTag(string c)
    {
        this.tag = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetNote()
    {
        return this.note;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetNote(string c)
    {
        this.note = c;
    }

    internal override void ReadFields(IGetData c)
    {
        // Does not check for a null record, unlike ValuePair, so it should not be reached through
        // ReadChild with a missing key.
        base.ReadFields(c);
        this.SetContent(c.GetStringValue(Core2.ResourceKeys.boda()));
        this.SetCaption(c.GetStringValue(Core2.ResourceKeys.bodb()));
        this.SetKind(c.GetStringValue(Core2.ResourceKeys.bodc()));
        this.SetRemark(c.GetStringValue(Core2.ResourceKeys.axfq()));
        this.SetTag(c.GetStringValue(Core2.ResourceKeys.bodd()));
        this.SetNote(c.GetStringValue(Core2.ResourceKeys.bode()));
    }

    internal override void WriteFields(ISetData c)
    {
        // A null or empty field is written as a fixed resource-key value rather than left out.
        // Reading the record back therefore gives that value, not the original null or empty
        // string.
        c.SetValue(Core2.ResourceKeys.boda(), (System.String.IsNullOrEmpty(this.GetContent())) ? Core2.ResourceKeys.ahpr() : this.GetContent());
        c.SetValue(Core2.ResourceKeys.bodb(), (System.String.IsNullOrEmpty(this.GetCaption())) ? Core2.ResourceKeys.ahpr() : this.GetCaption());
        c.SetValue(Core2.ResourceKeys.bodc(), (System.String.IsNullOrEmpty(this.GetKind())) ? Core2.ResourceKeys.ahpr() : this.GetKind());
        c.SetValue(Core2.ResourceKeys.axfq(), (System.String.IsNullOrEmpty(this.GetRemark())) ? Core2.ResourceKeys.ahpr() : this.GetRemark());
        c.SetValue(Core2.ResourceKeys.bodd(), (System.String.IsNullOrEmpty(this.GetTag())) ? Core2.ResourceKeys.ahpr() : this.GetTag());
        c.SetValue(Core2.ResourceKeys.bode(), (System.String.IsNullOrEmpty(this.GetNote())) ? Core2.ResourceKeys.ahpr() : this.GetNote());
        base.WriteFields(c);
    }

    internal virtual void WriteCode(QuanoTec.Sys.GenCode.LanguageWriter c, ItemCatalog e, App.Export.WriteOptions i)
    {
    }
}
}

namespace App.Export
{
    using System;

/// <summary>
/// String identifiers for flow node types. The first group is public and the later group, from
/// SendMsg on, is internal to the assembly.
/// </summary>
internal class FlowNodeTypes
{
    public const string Edge = "edge";

    public const string Begin = "begin";

    public const string End = "end";

    public const string Block = "block";

    public const string RawCode = "rawcode";

    public const string Function = "fun";

    public const string StaticFunction = "sfun";

    public const string InstanceFunction = "ifun";

    public const string FunctionReturn = "funreturn";

    public const string StaticFunctionReturn = "sfunreturn";

    public const string InstanceFunctionReturn = "ifunreturn";

    public const string Assign = "assign";

    public const string BackBegin = "backbegin";

    public const string BackEnd = "backend";

    public const string UseParamList = "useparamlist";

    public const string TryCatch = "trycatch";

    public const string If = "if";

    public const string IfEnd = "ifend";

    public const string Each = "each";

    public const string Break = "break";

    public const string Continue = "continue";

    public const string EachEnd = "eachend";

    public const string DbUpdate = "dbupdate";

    public const string DbDelete = "dbdelete";

    public const string DbSelect = "dbselect";

    public const string DbInsert = "dbinsert";

    public const string DbSql = "dbsql";

    public const string EntityUpdate = "entityupdate";

    public const string EntityDelete = "entitydelete";

    public const string EntitySelect = "entityselect";

    public const string EntityInsert = "entityinsert";

    public const string EntityData = "entitydata";

    public const string EntityList = "entitylist";

    public const string HashData = "hashdata";

    public const string HashList = "hashlist";

    public const string HashBatchGetData = "hashbatchgetdata";

    public const string HashBatchSetData = "hashbatchsetdata";

    public const string DbParam = "dbparam";

    public const string DbParamList = "dbparamlist";

    public const string HttpAction = "httpaction";

    public const string ReturnFunction = "returnfun";

    public const string LogConsole = "logconsole";

    public const string PageLink = "pagelink";

    public const string StaticData = "staticdata";

    public const string DbProvider = "dbprovider";

    public const string UiAlert = "uialert";

    public const string UiConfirm = "uiconfirm";

    public const string UiPageRefresh = "uipagerefresh";

    public const string UiGetId = "uigetid";

    public const string UiGetData = "uigetdata";

    public const string UiSetData = "uisetdata";

    public const string UiSelectSetData = "uiselectsetdata";

    public const string UiKeyValData = "uikeyvaldata";

    public const string FunctionAuth = "funauth";

    public const string ReturnMsg = "returnmsg";

    public const string RequestQuery = "requestquery";

    public const string RequestData = "requestdata";

    public const string ValidUtilValidReturnMsg = "validutilvalidreturnmsg";

    public const string NotLoginValid = "notloginvalid";

    public const string HashNotEmptyValid = "hashnotemptyvalid";

    public const string HashListNotEmptyValid = "hashlistnotemptyvalid";

    public const string ValidUtil = "validutil";

    public const string HashNotEmpty = "hashnotempty";

    public const string HashListNotEmpty = "hashlistnotempty";

    public const string HashListCount = "hashlistcount";

    public const string HashAddItem = "hashadditem";

    public const string HashSetItem = "hashsetitem";

    public const string HashListAddItem = "hashlistadditem";

    public const string HashListGetIndex = "hashlistgetindex";

    public const string Source = "source";

    public const string Join = "join";

    public const string Filter = "filter";

    public const string Output = "output";

    internal const string SendMsg = "sendmsg";

    internal const string SendEmail = "sendemail";

    internal const string SendSms = "sendsms";

    internal const string SendMulti = "sendmuti";

    internal const string Connector = "connector";

    internal const string WorkflowFlow = "wfflow";

    internal const string CreateReturnMsg = "createreturnmsg";

    internal const string GetReturnMsgItem = "getreturnmsgitem";

    internal const string SetReturnMsgStatus = "setreturnmsgstatus";

    internal const string SetReturnMsgItem = "setreturnmsgitem";

    internal const string IsReturnMsgStatus = "isreturnmsgstatus";

    internal const string CallDbProviderMethod = "calldbprovidermethod";

    internal const string GetExceptionItem = "getexceptionitem";
}
}

namespace ActionModels
{
    using System;
    using System.Collections.Generic;
    using CodeGen.Pages;
    using QuanoTec.Sys.GenCode;
        using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Nodes;
using PageGeneration;

/// <summary>
/// Flow node that generates code as a call. It writes its target, optional lookup text, the method
/// name held by Label2, and a bracketed list of argument nodes. Its fields are loaded and saved
/// through several base hooks, each handling its own keys.
/// </summary>
internal class FormElement : LineEndWriter
{
    private string caption;

    private string methodName;

    private string remark;

    private string resultField;

    /// <summary>
    /// Node written before the call. It may be null, in which case nothing is written for it.
    /// </summary>
    private NodeBase target;

    /// <summary>
    /// Default until OnLoad, ReadChildren or ApplyDefaults sets it. It decides how many argument
    /// nodes the tail load and save handle.
    /// </summary>
    private int argumentCount = 3;

    /// <summary>
    /// Argument nodes written in order by WriteArguments. ApplyDefaults and ReadChildren replace
    /// the list; AddReference and AddAction append to it.
    /// </summary>
    private System.Collections.Generic.List<NodeBase> arguments;

    [System.Runtime.CompilerServices.SpecialName]
    public string Key2()
    {
        return this.caption;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Key2(string c)
    {
        this.caption = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Label2()
    {
        return this.methodName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Label2(string c)
    {
        this.methodName = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Tooltip2()
    {
        return this.remark;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Tooltip2(string c)
    {
        this.remark = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Footer2()
    {
        return this.resultField;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Footer2(string c)
    {
        this.resultField = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase GetTarget()
    {
        return this.target;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetTarget(NodeBase c)
    {
        this.target = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int Indent2()
    {
        return this.argumentCount;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Indent2(int c)
    {
        this.argumentCount = c;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<NodeBase> Children()
    {
        return this.arguments;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Children(System.Collections.Generic.List<NodeBase> c)
    {
        this.arguments = c;
    }

    internal override void OnLoadTail(IGetData c)
    {
        base.OnLoadTail(c);
        // The target and the argument nodes are read under two separate keys. The number of
        // arguments read is whatever Indent2 holds at this moment.
        this.SetTarget(this.ReadNode(c,
            Core2.ResourceKeys.buku()));
        this.Children(this.ReadNodes(c, Core2.ResourceKeys.ahzf(), this.Indent2(), 1));
    }

    internal override void OnSaveTail(ISetData c)
    {
        base.OnSaveTail(c);
        this.WriteNode(c, Core2.ResourceKeys.buku(), this.GetTarget());
        // Save mirrors OnLoadTail with the same keys and the same count and start arguments, so
        // the two must stay in step.
        this.WriteChildren(c, Core2.ResourceKeys.ahzf(), this.Children(), this.Indent2(), 1);
    }

    internal virtual void WriteTarget(QuanoTec.Sys.GenCode.LanguageWriter c, NodeBase e, ItemCatalog i, WriteOptions l)
    {
        // The type separator is written only when a target exists, so a missing target leaves no
        // stray separator.
        if (e != null)
        {
            e.GenerateBody(c, i, l);
            c.WriteTypeSeparator();
        }
    }

    internal virtual void WriteLookupText(QuanoTec.Sys.GenCode.LanguageWriter c, ItemCatalog e, WriteOptions i, string l)
    {
        // Writes the description of the catalog field named by l, followed by a separator. Nothing
        // is written when l is empty or the catalog has no such field.
        if (!System.String.IsNullOrEmpty(l))
        {
            var n = e.FindField(l);
            if (n != null)
            {
                c.WriteString(n.GetDescription());
                c.WriteAlternateSeparator();
            }
        }
    }

    /// <summary>
    /// Reads the same four strings that OnLoad and OnLoadExtension read, but all from one record,
    /// with Footer2 read directly instead of through ReadString.
    /// </summary>
    internal override void LoadRange(IGetData c)
    {
        base.LoadRange(c);
        this.Footer2(c.GetStringValue(Core2.ResourceKeys.buky()));
        this.Key2(c.GetStringValue(Core2.ResourceKeys.ahwr()));
        this.Label2(c.GetStringValue(Core2.ResourceKeys.bjvy()));
        this.Tooltip2(c.GetStringValue(Core2.ResourceKeys.bumg()));
    }

    internal override void LoadWithContext(IGetData c, TypeRegistry e)
    {
        base.LoadWithContext(c, e);
    }

    /// <summary>
    /// Rebuilds the target and a fresh argument list from the stored entries, then sets the count
    /// to the number of arguments read.
    /// </summary>
    internal virtual void ReadChildren(IGetData c, TypeRegistry e, System.Collections.Generic.Dictionary<string, NodeBase> i)
    {
        this.SetTarget(ContainerReader.CreateFrom(c, e));
        var q = c.GetIGetDataListValue(Core2.ResourceKeys.ayad());
        this.Children(new System.Collections.Generic.List<NodeBase>());
        foreach (var n in q)
        {
            var o = new ItemEntry();
            o.ReadFields(n);
            NodeBase p = null;
            // Entries of this kind refer to a node that already exists in i, looked up by entry
            // name. If the name is not found there, a new form block with default values is used
            // in its place. Every other entry builds its own node from its record.
            if (o.Value.Kind == Core2.ResourceKeys.awhq())
            {
                if (i.ContainsKey(o.EntryName()))
                {
                    p = i[o.EntryName()];
                }
                if (p == null)
                {
                    var s = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awrl()) as FormBlock;
                    s.ApplyDefaults(e);
                    p = s;
                }
            }
            else
            {
                p = o.CreateNode(n, e);
            }
            this.Children().Add(p);
        }
        // Keeps the count equal to the list size, so a later OnSaveTail writes every argument read
        // here.
        this.Indent2(this.Children().Count);
    }

    public override void OnLoad(IGetData c)
    {
        base.OnLoad(c);
        this.Key2(c.GetStringValue(Core2.ResourceKeys.ahwr()));
        this.Tooltip2(c.GetStringValue(Core2.ResourceKeys.bumg()));
        // The count is stored as an int under its own key and, once loaded, limits how many
        // arguments the tail load handles.
        this.Indent2(c.GetIntValue(Core2.ResourceKeys.blwr()));
        this.Footer2(this.ReadString(c, Core2.ResourceKeys.buky()));
    }

    internal override void OnLoadExtension(IGetData c)
    {
        base.OnLoadExtension(c);
        this.Label2(this.ReadString(c, Core2.ResourceKeys.bjvy()));
    }

    /// <summary>
    /// Saves the method name in the extension record, matching OnLoadExtension.
    /// </summary>
    internal override void OnSaveExtension(ISetData c)
    {
        base.OnSaveExtension(c);
        this.WriteString(c, Core2.ResourceKeys.bjvy(), this.Label2());
    }

    internal override void OnSave(ISetData c)
    {
        base.OnSave(c);
        c.SetValue(Core2.ResourceKeys.ahwr(), this.Key2());
        c.SetValue(Core2.ResourceKeys.bumg(), this.Tooltip2());
        // The count goes through SetValueNotNull, while the caption and tooltip above use plain
        // SetValue.
        c.SetValueNotNull(Core2.ResourceKeys.blwr(), this.Indent2());
        this.WriteString(c, Core2.ResourceKeys.buky(), this.Footer2());
    }

    public override void GenerateFooter(QuanoTec.Sys.GenCode.LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
        // Each argument's footer is written before this node's own footer. A null or empty list
        // skips straight to the base footer.
        var l = this.Children();
        if (l != null && l.Count > 0)
        {
            foreach (var o in l)
            {
                o.GenerateFooter(c, e, i);
            }
        }
        base.GenerateFooter(c, e, i);
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
        // Output order: a new line, the target, the lookup text for Footer2, the call, what the
        // catalog writes for this node, then the base body.
        c.WriteLine();
        this.WriteTarget(c, this.GetTarget(), e,
            i);
        this.WriteLookupText(c, e, i, this.Footer2());
        this.WriteCall(c, e, i);
        e.WriteNode(this, c, e, i);
        base.GenerateBody(c, e, i);
    }

    /// <summary>
    /// Writes the argument nodes between the start and end markers, with a comma before every node
    /// except the first. For A, B, C the output is start, A, comma, B, comma, C, end. An empty or
    /// null list still writes the two markers.
    /// </summary>
    internal void WriteArguments(QuanoTec.Sys.GenCode.LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
        var l = this.Children();
        c.WriteExtendsStart();
        if (l != null && l.Count > 0)
        {
            var n = true;
            foreach (var p in l)
            {
                if (n)
                {
                    n = false;
                }
                else
                {
                    c.WriteComma();
                }
                p.GenerateBody(c, e, i);
            }
        }
        c.WriteExtendsEnd();
    }

    /// <summary>
    /// Uses a fixed resource key as the operand kind.
    /// </summary>
    internal void AddEntry(System.Collections.Generic.List<ItemEntry> c, string e, string i, string l)
    {
        this.AddEntry(c, e, i, l, Core2.ResourceKeys.alpw());
    }

    /// <summary>
    /// Appends an entry named e, of type i, with fixed label and hint keys. Its operand holds text
    /// l and kind n, and its target, scope and function name are all set to the same fixed key.
    /// </summary>
    internal void AddEntry(System.Collections.Generic.List<ItemEntry> c, string e, string i, string l, string n)
    {
        var o = c;
        ItemEntry p = new ItemEntry();
        p.EntryName(e);
        p.EntryType(i);
        p.EntryLabel2(Core2.ResourceKeys.aipx());
        p.EntryHint2(Core2.ResourceKeys.aijc());
        var q = p;
        Operand s = new Operand();
        s.Kind = n;
        s.Text = l;
        s.Target = Core2.ResourceKeys.ahpr();
        s.ScopeName = Core2.ResourceKeys.ahpr();
        s.FunctionName = Core2.ResourceKeys.ahpr();
        q.Value = s;
        o.Add(p);
    }

    /// <summary>
    /// The call text is the value held by Label2, followed by the argument list and a semicolon.
    /// </summary>
    internal virtual void WriteCall(QuanoTec.Sys.GenCode.LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
        c.WriteString(this.Label2());
        this.WriteArguments(c, e, i);
        c.WriteSemicolon();
    }

    /// <summary>
    /// Resets the string fields and starts an empty argument list with a count of zero before the
    /// base defaults run. Label2 gets its own default key, separate from the one shared by the
    /// other three strings.
    /// </summary>
    internal override void ApplyDefaults(TypeRegistry c)
    {
        this.Footer2(Core2.ResourceKeys.ahpr());
        this.Key2(Core2.ResourceKeys.ahpr());
        this.Label2(Core2.ResourceKeys.akjy());
        this.Tooltip2(Core2.ResourceKeys.ahpr());
        this.Children(new System.Collections.Generic.List<NodeBase>());
        this.Indent2(0);
        base.ApplyDefaults(c);
    }

    internal virtual void AddReference(TypeRegistry c, string e)
    {
        // Appends a named-value node but leaves Indent2 unchanged. Until the count is updated, a
        // tail save handles only as many arguments as the old count allows.
        var i = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), c) as NamedValueNode;
        i.SetValue(e);
        this.Children().Add(i);
    }

    /// <summary>
    /// Appends a text node. As with AddReference, the argument count is left unchanged.
    /// </summary>
    internal virtual void AddAction(TypeRegistry c, string e)
    {
        var i = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), c) as TextValueNode2;
        i.SetText(e);
        this.Children().Add(i);
    }
}
}
