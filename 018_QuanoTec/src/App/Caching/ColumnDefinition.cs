/*
 * Model nodes for columns and references load and save their string and integer fields through
 * key-based data readers and writers, and emit code through a language writer. ColumnDefinition is
 * the base: its two load hooks read the same keys, its save hook writes them back, ApplyDefaults
 * resets every scalar field, and GenerateBody either defers to the item-list base or hands the
 * node to the catalog. Subclasses add a ListBlock helper stored in the same data object, prepend
 * an item in CollectItems, or only return a distinct Kind. TypeRegistry keeps a list of type
 * entries matched by type name for name mapping, and JsonHashWriter stores two JSON texts built
 * from one hash list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using QuanoTec.Util.Com;


namespace App.Caching
{
  ///  <summary>
  ///  类 ColumnDefinition。
  ///  </summary>
  internal class ColumnDefinition: AndroidWriting.ItemListBlock
  {

    /// <summary>
    /// Twelve scalar fields follow, each with a getter and setter; the strings start null and the
    /// integers 0 until OnLoadExtension, OnLoadTail or ApplyDefaults assigns them.
    /// </summary>
    string title4 = null;

    /// <summary>
    /// 所在包
    /// </summary>
    public string GetTitle4()
    {
     return title4;
    }

    /// <summary>
    /// 所在包
    /// </summary>
    public void SetTitle4(string c)
    {
      title4=c;
    }
    string alias = null;

    /// <summary>
    /// 默认值
    /// </summary>
    public string GetAlias()
    {
     return alias;
    }

    /// <summary>
    /// 默认值
    /// </summary>
    public void SetAlias(string c)
    {
      alias=c;
    }
    string dataType = null;

    /// <summary>
    /// 逻辑页面
    /// </summary>
    public string GetDataType()
    {
     return dataType;
    }

    /// <summary>
    /// 逻辑页面
    /// </summary>
    public void SetDataType(string c)
    {
      dataType=c;
    }
    string defaultValue = null;

    /// <summary>
    /// 其他方法
    /// </summary>
    public string GetDefaultValue()
    {
     return defaultValue;
    }

    /// <summary>
    /// 其他方法
    /// </summary>
    public void SetDefaultValue(string c)
    {
      defaultValue=c;
    }
    string comment = null;

    /// <summary>
    /// 字段名称
    /// </summary>
    public string GetComment()
    {
     return comment;
    }

    /// <summary>
    /// 字段名称
    /// </summary>
    public void SetComment(string c)
    {
      comment=c;
    }
    string format = null;

    /// <summary>
    /// 字符串资源
    /// </summary>
    public string GetFormat()
    {
     return format;
    }

    /// <summary>
    /// 字符串资源
    /// </summary>
    public void SetFormat(string c)
    {
      format=c;
    }
    string owner = null;

    /// <summary>
    /// 持久化
    /// </summary>
    public string GetOwner()
    {
     return owner;
    }

    /// <summary>
    /// 持久化
    /// </summary>
    public void SetOwner(string c)
    {
      owner=c;
    }
    string label = null;

    /// <summary>
    /// 标签
    /// </summary>
    public string GetLabel()
    {
     return label;
    }

    /// <summary>
    /// 标签
    /// </summary>
    public void SetLabel(string c)
    {
      label=c;
    }
    string tooltip = null;

    /// <summary>
    /// 取值
    /// </summary>
    public string GetTooltip()
    {
     return tooltip;
    }

    /// <summary>
    /// 取值
    /// </summary>
    public void SetTooltip(string c)
    {
      tooltip=c;
    }
    int length = 0;

    /// <summary>
    /// 栏宽
    /// </summary>
    public int GetLength()
    {
     return length;
    }

    /// <summary>
    /// 栏宽
    /// </summary>
    public void SetLength(int c)
    {
      length=c;
    }
    int precision = 0;

    /// <summary>
    /// 值宽
    /// </summary>
    public int GetPrecision()
    {
     return precision;
    }

    /// <summary>
    /// 值宽
    /// </summary>
    public void SetPrecision(int c)
    {
      precision=c;
    }
    int scale = 0;

    /// <summary>
    /// 显示类型
    /// </summary>
    public int GetScale()
    {
     return scale;
    }

    /// <summary>
    /// 显示类型
    /// </summary>
    public void SetScale(int c)
    {
      scale=c;
    }

    /// <summary>数值拷贝。</summary>
    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      base.OnLoadExtension(c);
      // Base fields are read first, then each scalar from its key; the keys match those
      // OnSaveExtension writes, so values saved there are read back into the same fields.
      SetTitle4(c.GetStringValue(Core2.ResourceKeys.bznr()));

      SetAlias(c.GetStringValue(Core2.ResourceKeys.bznu()));

      SetDataType(c.GetStringValue(Core2.ResourceKeys.aydk()));

      SetDefaultValue(c.GetStringValue(Core2.ResourceKeys.bvyn()));

      SetComment(c.GetStringValue(Core2.ResourceKeys.bznt()));

      SetFormat(c.GetStringValue(Core2.ResourceKeys.bzqr()));

      SetOwner(c.GetStringValue(Core2.ResourceKeys.apls()));

      SetLabel(c.GetStringValue(Core2.ResourceKeys.bulx()));

      SetTooltip(c.GetStringValue(Core2.ResourceKeys.bvyo()));

      SetLength(c.GetIntValue(Core2.ResourceKeys.buml()));

      SetPrecision(c.GetIntValue(Core2.ResourceKeys.bvyq()));

      SetScale(c.GetIntValue(Core2.ResourceKeys.bogo()));

      // Parameters is replaced, not appended to, so entries added earlier through AddParameter are
      // dropped by a load.
      Parameters = ReadChildList<Nodes.ParameterSpec>(c, Core2.ResourceKeys.bkor());
    }

    /// <summary>从JSON初始化。</summary>
    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      base.OnLoadTail(c);
      // Same reads as OnLoadExtension; the two hooks differ only in which base hook they chain to
      // first.
      SetTitle4(c.GetStringValue(Core2.ResourceKeys.bznr()));

      SetAlias(c.GetStringValue(Core2.ResourceKeys.bznu()));

      SetDataType(c.GetStringValue(Core2.ResourceKeys.aydk()));

      SetDefaultValue(c.GetStringValue(Core2.ResourceKeys.bvyn()));

      SetComment(c.GetStringValue(Core2.ResourceKeys.bznt()));

      SetFormat(c.GetStringValue(Core2.ResourceKeys.bzqr()));

      SetOwner(c.GetStringValue(Core2.ResourceKeys.apls()));

      SetLabel(c.GetStringValue(Core2.ResourceKeys.bulx()));

      SetTooltip(c.GetStringValue(Core2.ResourceKeys.bvyo()));

      SetLength(c.GetIntValue(Core2.ResourceKeys.buml()));

      SetPrecision(c.GetIntValue(Core2.ResourceKeys.bvyq()));

      SetScale(c.GetIntValue(Core2.ResourceKeys.bogo()));

      Parameters = ReadChildList<Nodes.ParameterSpec>(c, Core2.ResourceKeys.bkor());
    }

    /// <summary>输出（拷贝值）。</summary>
    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
      // Base output comes first; each field is then written under the same key the load hooks read
      // it from, though in a different order.
      base.OnSaveExtension(c);

      c.SetValue(Core2.ResourceKeys.buml(), GetLength());

      c.SetValue(Core2.ResourceKeys.bvyq(), GetPrecision());

      c.SetValue(Core2.ResourceKeys.bogo(), GetScale());

      c.SetValue(Core2.ResourceKeys.aydk(), GetDataType());

      c.SetValue(Core2.ResourceKeys.bvyn(), GetDefaultValue());

      c.SetValue(Core2.ResourceKeys.bznt(), GetComment());

      c.SetValue(Core2.ResourceKeys.bzqr(), GetFormat());

      c.SetValue(Core2.ResourceKeys.apls(), GetOwner());

      c.SetValue(Core2.ResourceKeys.bulx(), GetLabel());

      c.SetValue(Core2.ResourceKeys.bvyo(), GetTooltip());

      c.SetValue(Core2.ResourceKeys.bznr(), GetTitle4());

      c.SetValue(Core2.ResourceKeys.bznu(), GetAlias());

      // Writes the parameter list under the key that ReadChildList uses on load.
      WriteChildList<Nodes.ParameterSpec>(c, Core2.ResourceKeys.bkor(), Parameters);
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions writeOptions)
    {
      writer.WriteLine();

      // A null or empty Alias skips namespace registration entirely.
      if(!string.IsNullOrEmpty(GetAlias()))
      {

        // The key name has one substring replaced to form the namespace paired with the wrapped
        // alias; the unmodified key name is then registered with the bare alias.
        string nameSpace = GetKeyName().Replace(Core2.ResourceKeys.apys(), Core2.ResourceKeys.aufc());
        string aliasName = Core2.ResourceKeys.anvf() + GetAlias() + Core2.ResourceKeys.akkc();
        writer.RegisterNameSpace(writeOptions.CreateChildNameSpace(nameSpace, aliasName));
        writer.RegisterNameSpace(writeOptions.CreateChildNameSpace(GetKeyName(), GetAlias()));

        // The title is recorded in writeOptions against the wrapped alias, not the bare one.
        writeOptions.AddFirstKindReference(GetTitle(), aliasName);
      }

      // A non-empty value name takes the item-list base path; otherwise the catalog writes the
      // node itself.
      if(!string.IsNullOrEmpty(GetValueName()))
      {
        base.GenerateBody(writer, catalog, writeOptions);
      }
      else
      {
        catalog.WriteNode(this, writer, catalog, writeOptions);
      }
    }

    /// <summary>输出方法基础实现指示。</summary>
    internal override void WriteTitleText(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions writeOptions, string body)
    {
      // For a null or empty body nothing is written, not even the block terminators.
      if(!string.IsNullOrEmpty(body))
      {
        writer.WriteBlockTerminators();
        writer.WriteString(body);
        writer.WriteAlternateSeparator();
      }
    }

    /// <summary>输出方法保留自定义块。</summary>
    internal override void WriteExtra(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions writeOptions)
    {
      // Items are gathered through the virtual CollectItems so subclasses can place entries ahead
      // of this node's own Items.
      List<Nodes.ItemEntry> items = new List<Nodes.ItemEntry>();
      CollectItems(writer, catalog, writeOptions, items);

      // Output order is value name, then the item list, then a closing semicolon.
      writer.WriteString(GetValueName());

      // A fresh node map for every call, so nothing carries over between WriteExtra calls.
      Dictionary<string, Nodes.CodeNode> nodes = new Dictionary<string, Nodes.CodeNode>();

      WriteItemList(items, writer, catalog, writeOptions, nodes);

      writer.WriteSemicolon();
    }

    /// <summary>输出方法之默认采用的注释的核心部分。</summary>
    internal virtual void CollectItems(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions writeOptions, List<Nodes.ItemEntry> items)
    {
      // AddRange appends, so entries an override added before calling this stay ahead of Items.
      items.AddRange(Items);
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry registry)
    {
      // Base defaults run first and are then overridden: Title and all twelve scalars are set
      // here, while Parameters keeps its contents.
      base.ApplyDefaults(registry);

      SetTitle(Core2.ResourceKeys.bzqs());

      SetFormat(Core2.ResourceKeys.ahpr());

      SetOwner(Core2.ResourceKeys.ahpr());

      SetLabel(Core2.ResourceKeys.ahxr());

      SetTooltip(Core2.ResourceKeys.aihr());

      SetLength(0);

      SetPrecision(0);

      SetScale(0);

      SetComment(Core2.ResourceKeys.ahpr());

      SetDefaultValue(Core2.ResourceKeys.ahpr());

      SetDataType(Core2.ResourceKeys.ahpr());

      SetAlias(Core2.ResourceKeys.ahpr());

      SetTitle4(Core2.ResourceKeys.ahpr());
    }

    /// <summary>
    /// Stores c as Format and, when it is non-empty, sets Owner to its first character; for example
    /// "Amount" gives Format "Amount" and Owner "A". A null or empty c leaves Owner unchanged.
    /// </summary>
    internal virtual void SetName(string c)
    {
      SetFormat(c);

      if(!string.IsNullOrEmpty(GetFormat()))
      {
        SetOwner(c.Substring(0, 1));
      }
    }

    /// <summary>增加初始化字段的辅助方法。</summary>
    internal Nodes.ParameterSpec AddParameter(string typeName, string prefix, string description, string name, string columnType, int columnLength =0, int columnPrecision =0, int columnScale =0)
    {
      // Kind is never set here, so it stays null; column length, precision and scale are 0 when
      // the caller omits them.
      Nodes.ParameterSpec created=new Nodes.ParameterSpec();
      created.SetTypeName(typeName);
      created.SetPrefix(prefix);
      created.SetDescription(description);
      created.SetName(name);

      // parameter and created refer to the same object.
      Nodes.ParameterSpec parameter=created;
      parameter.options.SetTypeName(columnType);
      parameter.options.SetLength(columnLength);
      parameter.options.SetPrecision(columnPrecision);
      parameter.options.SetScale(columnScale);

      // The entry is appended at the end of Parameters and also returned so the caller can set
      // further fields.
      Parameters.Add(parameter);

      return parameter;
    }

    public ColumnDefinition()
    {
      // Starting with an empty list lets AddParameter work before any load.
      Parameters=new List<Nodes.ParameterSpec>();
    }

    /// <summary>
    /// Public and replaced wholesale by both load hooks.
    /// </summary>
    public List<Nodes.ParameterSpec> Parameters;
  }
}

namespace Nodes
{

  ///  <summary>
  ///  类 ParameterSpec。
  ///  </summary>
  internal class ParameterSpec: App.Export.ModelBase2
  {

    /// <summary>
    /// Five string fields plus the options object below make up a parameter entry.
    /// </summary>
    string name = null;

    /// <summary>
    /// 参数名称
    /// </summary>
    public string GetName()
    {
     return name;
    }

    /// <summary>
    /// 参数名称
    /// </summary>
    public void SetName(string c)
    {
      name=c;
    }
    string kind = null;

    /// <summary>
    /// 参数类型
    /// </summary>
    public string GetKind()
    {
     return kind;
    }

    /// <summary>
    /// 参数类型
    /// </summary>
    public void SetKind(string c)
    {
      kind=c;
    }
    string typeName = null;

    /// <summary>
    /// 传出参数
    /// </summary>
    public string GetTypeName()
    {
     return typeName;
    }

    /// <summary>
    /// 传出参数
    /// </summary>
    public void SetTypeName(string c)
    {
      typeName=c;
    }
    string prefix = null;

    /// <summary>
    /// 方法参数
    /// </summary>
    public string GetPrefix()
    {
     return prefix;
    }

    /// <summary>
    /// 方法参数
    /// </summary>
    public void SetPrefix(string c)
    {
      prefix=c;
    }
    string description = null;

    /// <summary>
    /// 方法编码
    /// </summary>
    public string GetDescription()
    {
     return description;
    }

    /// <summary>
    /// 方法编码
    /// </summary>
    public void SetDescription(string c)
    {
      description=c;
    }

    /// <summary>拷贝值。</summary>
    internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      // Base fields first, then the five own keys, then a new ColumnType read from the same data
      // object c, so column options share that key space with the parameter fields.
      base.ReadFields(c);
      SetName(c.GetStringValue(Core2.ResourceKeys.ajdy()));

      SetKind(c.GetStringValue(Core2.ResourceKeys.akeq()));

      SetTypeName(c.GetStringValue(Core2.ResourceKeys.bobs()));

      SetPrefix(c.GetStringValue(Core2.ResourceKeys.bobt()));

      SetDescription(c.GetStringValue(Core2.ResourceKeys.aizf()));
      // Any options object set earlier, for example by AddParameter, is discarded here.
      options = new ColumnType();
      options.ReadFields(c);
    }

    /// <summary>
    /// Writes the same keys ReadFields reads, but the base call comes last here while ReadFields
    /// calls it first.
    /// </summary>
    internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
      c.SetValue(Core2.ResourceKeys.bobt(), GetPrefix());

      c.SetValue(Core2.ResourceKeys.aizf(), GetDescription());

      c.SetValue(Core2.ResourceKeys.ajdy(), GetName());

      c.SetValue(Core2.ResourceKeys.akeq(), GetKind());

      c.SetValue(Core2.ResourceKeys.bobs(), GetTypeName());
      // Options go into the same data object as the parameter fields, matching ReadFields.
      options.WriteFields(c);

      base.WriteFields(c);
    }

    /// <summary>输出注释块之参数并则。</summary>
    internal void WriteParameter(QuanoTec.Sys.GenCode.LanguageWriter writer, string target, ItemCatalog catalog, App.Export.WriteOptions writeOptions)
    {
      // Starts a new line, then emits a qualified call named by a constant with three arguments:
      // the name, a constant, and the description; target is passed through to the writer.
      writer.WriteLine();
      writer.WriteQualifiedCall(Core2.ResourceKeys.ajbf(), new DataAccess2.ParamInfo[]{
      new DataAccess2.ParamInfo(GetName(), true), new DataAccess2.ParamInfo(Core2.ResourceKeys.akie(), true), new DataAccess2.ParamInfo(GetDescription())}, target, true);
    }
    /// <summary>
    /// Builds one line as optional kind prefix and separator, then name, a separator constant and
    /// the quoted description, and appends it to lines.
    /// </summary>
    internal void AppendParameterLine(Dictionary<string, string> kindPrefixes, List<string> lines)
    {
      string kindPrefix = Core2.ResourceKeys.ahpr();
      // Kind must be non-null, since Dictionary.ContainsKey throws ArgumentNullException for a
      // null key; a kind not in the map keeps the ahpr constant as prefix.
      if(kindPrefixes.ContainsKey(GetKind()))
      {
        kindPrefix = kindPrefixes[GetKind()] + Core2.ResourceKeys.aige();
      }

      string line = kindPrefix + GetName();
      line += Core2.ResourceKeys.ahyg();
      string quote = Core2.ResourceKeys.ahpr();
      // Quote characters are used only when options reports a string-like column; otherwise quote
      // holds the ahpr constant.
      if(options.IsStringLike())
      {
        quote = Core2.ResourceKeys.aiyr();
      }
      // When Prefix equals the ajup constant, the description is wrapped as quote + bobu +
      // description + bobv + quote; otherwise as quote + description + quote.
      if(GetPrefix() == Core2.ResourceKeys.ajup())
      {
        line += (quote + Core2.ResourceKeys.bobu() + GetDescription() + Core2.ResourceKeys.bobv() + quote);
      }
      else
      {
        line += (quote + GetDescription() + quote);
      }
      lines.Add(line);

    }

    /// <summary>
    /// Initialised so WriteFields and AppendParameterLine have an object even before ReadFields
    /// runs.
    /// </summary>
    public ColumnType options= new ColumnType();
  }
}

namespace Annotations
{
  ///  <summary>
  ///  类 NullableColumnDefinition。
  ///  </summary>
  internal class NullableColumnDefinition: App.Caching.ColumnDefinition
  {

    /// <summary>拷贝值。</summary>
    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      // The helper reads from the same data object after all base fields.
      base.OnLoadExtension(c);
      helper.ReadFields(c);
    }
    /// <summary>初始化。</summary>
    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      base.OnLoadTail(c);
      helper.ReadFields(c);
    }
    /// <summary>输出。</summary>
    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
      // The helper is written after the base fields, in the same order as the load hooks read
      // them.
      base.OnSaveExtension(c);
      helper.WriteFields(c);
    }

    /// <summary>输出方法。</summary>
    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions writeOptions)
    {
      // Never calls base.GenerateBody; output always ends with catalog.WriteNode.
      writer.WriteLine();

      // Registration runs only when Comment equals the awsf constant and Alias is non-empty;
      // unlike the base, it writes a typed statement instead of recording a kind reference.
      if((GetComment() == Core2.NativeStrings.awsf()) && (!string.IsNullOrEmpty(GetAlias())))
      {
        string nameSpace = GetKeyName().Replace(Core2.NativeStrings.apys(), Core2.NativeStrings.aufc());
        string aliasName = Core2.NativeStrings.anvf() + GetAlias() + Core2.NativeStrings.akkc();
        writer.RegisterNameSpace(writeOptions.CreateChildNameSpace(nameSpace, aliasName));
        writer.RegisterNameSpace(writeOptions.CreateChildNameSpace(GetKeyName(), GetAlias()));
        writer.WriteTypedStatement(GetTitle(), GetAlias(), null, null);
      }
      // The helper renders with the title on every call, whether or not the branch above ran.
      helper.RenderSeparated(GetTitle(), writer, catalog, writeOptions);

      catalog.WriteNode(this, writer, catalog, writeOptions);
    }

    /// <summary>取得类命名。</summary>
    internal override string Kind
    {
    get
    {
      // Returns a constant that tells this subclass apart from the other column kinds.
      return Core2.NativeStrings.bcwv();
    }
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
      // The base resets all fields first, so Comment and DataType must be set after it or the base
      // would overwrite them.
      base.ApplyDefaults(c);
      SetComment(Core2.NativeStrings.almk());
      SetDataType(Core2.NativeStrings.awuc());
    }

    public NullableColumnDefinition()
    {
    }

    /// <summary>
    /// Extra list state loaded and saved alongside the column fields.
    /// </summary>
    public Nodes.ListBlock helper= new Nodes.ListBlock();
  }
}

namespace Annotations
{

  ///  <summary>
  ///  类 ForeignKeyColumnDefinition。
  ///  </summary>
  internal class ForeignKeyColumnDefinition: App.Caching.ColumnDefinition
  {

    /// <summary>输出方法之默认采用的注释的核心部分。</summary>
    internal override void CollectItems(QuanoTec.Sys.GenCode.LanguageWriter c, Nodes.ItemCatalog e, App.Export.WriteOptions i, List<Nodes.ItemEntry> l)
    {
      // Only when ValueName equals the bylq constant, an item built from two constants and Format
      // is added before the base appends Items, so it is the first entry WriteExtra writes.
      if(GetValueName() == Core2.NativeStrings.bylq())
      {
        AddItem(l, Core2.NativeStrings.bkzg(), Core2.NativeStrings.avje(), GetFormat());
      }

      base.CollectItems(c, e, i, l);
    }

    /// <summary>取得类命名。</summary>
    internal override string Kind
    {
    get
    {
      // Distinct Kind constant for this subclass.
      return Core2.NativeStrings.bcwu();
    }
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
      // Adds nothing to the base defaults.
      base.ApplyDefaults(c);
    }
  }
}

namespace Annotations
{

  ///  <summary>
  ///  类 PrimaryKeyColumnDefinition。
  ///  </summary>
  internal class PrimaryKeyColumnDefinition: App.Caching.ColumnDefinition
  {

    /// <summary>取得类命名。</summary>
    internal override string Kind
    {
    get
    {
      // Distinct Kind constant for this subclass.
      return Core2.NativeStrings.bcws();
    }
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
      // Adds nothing to the base defaults.
      base.ApplyDefaults(c);
    }
  }
}

namespace App.Caching
{
  ///  <summary>
  ///  类 ReferenceDefinition。
  ///  </summary>
  internal class ReferenceDefinition: AndroidWriting.ItemListBlock
  {

    /// <summary>
    /// Five string fields, loaded and saved under keys partly shared with ColumnDefinition.
    /// </summary>
    string category = null;

    /// <summary>
    /// 中文描述
    /// </summary>
    public string GetCategory()
    {
     return category;
    }

    /// <summary>
    /// 中文描述
    /// </summary>
    public void SetCategory(string c)
    {
      category=c;
    }
    string source = null;

    /// <summary>
    /// 类型名称
    /// </summary>
    public string GetSource()
    {
     return source;
    }

    /// <summary>
    /// 类型名称
    /// </summary>
    public void SetSource(string c)
    {
      source=c;
    }
    string target = null;

    /// <summary>
    /// 所在包
    /// </summary>
    public string GetTarget()
    {
     return target;
    }

    /// <summary>
    /// 所在包
    /// </summary>
    public void SetTarget(string c)
    {
      target=c;
    }
    string flag = null;

    /// <summary>
    /// 类别
    /// </summary>
    public string GetFlag()
    {
     return flag;
    }

    /// <summary>
    /// 类别
    /// </summary>
    public void SetFlag(string c)
    {
      flag=c;
    }
    string remark = null;

    /// <summary>
    /// 字符串资源
    /// </summary>
    public string GetRemark()
    {
     return remark;
    }

    /// <summary>
    /// 字符串资源
    /// </summary>
    public void SetRemark(string c)
    {
      remark=c;
    }

    /// <summary>数值拷贝。</summary>
    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      base.OnLoadExtension(c);

      // Reads keys also used by ColumnDefinition but into different fields: aydk into Category,
      // bznr into Target, bznt into Source and bznu into Remark; bzqt is read only here.
      SetCategory(c.GetStringValue(Core2.ResourceKeys.aydk()));

      SetTarget(c.GetStringValue(Core2.ResourceKeys.bznr()));

      SetFlag(c.GetStringValue(Core2.ResourceKeys.bzqt()));

      SetSource(c.GetStringValue(Core2.ResourceKeys.bznt()));

      SetRemark(c.GetStringValue(Core2.ResourceKeys.bznu()));
      // Helper state is read after the five fields from the same data object.
      helper.ReadFields(c);
    }

    /// <summary>从JSON初始化。</summary>
    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
      // Same reads as OnLoadExtension, after a different base hook.
      base.OnLoadTail(c);

      SetCategory(c.GetStringValue(Core2.ResourceKeys.aydk()));

      SetTarget(c.GetStringValue(Core2.ResourceKeys.bznr()));

      SetFlag(c.GetStringValue(Core2.ResourceKeys.bzqt()));

      SetSource(c.GetStringValue(Core2.ResourceKeys.bznt()));

      SetRemark(c.GetStringValue(Core2.ResourceKeys.bznu()));
      helper.ReadFields(c);
    }

    /// <summary>输出（拷贝值）。</summary>
    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
      // Each field goes back under the key it was read from.
      base.OnSaveExtension(c);

      c.SetValue(Core2.ResourceKeys.aydk(), GetCategory());

      c.SetValue(Core2.ResourceKeys.bznr(), GetTarget());

      c.SetValue(Core2.ResourceKeys.bzqt(), GetFlag());

      c.SetValue(Core2.ResourceKeys.bznt(), GetSource());

      c.SetValue(Core2.ResourceKeys.bznu(), GetRemark());
      // Helper written last, matching the read order.
      helper.WriteFields(c);
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions writeOptions)
    {
      writer.WriteLine();

      // Namespace work and helper rendering happen only when Source equals the awsf constant; the
      // value-name branch below runs in every case.
      if(GetSource() == Core2.ResourceKeys.awsf())
      {

        // Remark plays the alias role: when it is empty, registration and the typed statement are
        // skipped but the helper still renders.
        if(!string.IsNullOrEmpty(GetRemark()))
        {
          writer.RegisterNameSpace(writeOptions.CreateChildNameSpace(GetKeyName(), GetRemark()));
          writer.WriteTypedStatement(GetTitle(), GetRemark(), null, null);
        }
        helper.RenderItems(GetTitle(), writer, catalog, writeOptions);
      }
      // Same dispatch as ColumnDefinition: base path for a non-empty value name, catalog
      // otherwise.
      if(!string.IsNullOrEmpty(GetValueName()))
      {
        base.GenerateBody(writer, catalog, writeOptions);
      }
      else
      {
        catalog.WriteNode(this, writer, catalog, writeOptions);
      }
    }

    /// <summary>取得类命名。</summary>
    internal override string Kind
    {
    get
    {
      // Distinct Kind constant for references.
      return Core2.ResourceKeys.bcww();
    }
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
      // Source and Category are assigned before the base call, the reverse of the column
      // subclasses, which override after it.
      SetSource(Core2.ResourceKeys.almk());
      SetCategory(Core2.ResourceKeys.awuc());
      base.ApplyDefaults(c);
    }

    public ReferenceDefinition()
    {
    }

    /// <summary>
    /// Extra list state loaded and saved with the reference fields.
    /// </summary>
    public Nodes.ListBlock helper= new Nodes.ListBlock();
  }
}

namespace Annotations
{

  ///  <summary>
  ///  类 ForeignKeyReference。
  ///  </summary>
  internal class ForeignKeyReference: App.Caching.ColumnDefinition
  {

    /// <summary>输出方法之默认采用的注释的核心部分。</summary>
    internal override void CollectItems(QuanoTec.Sys.GenCode.LanguageWriter c, Nodes.ItemCatalog e, App.Export.WriteOptions i, List<Nodes.ItemEntry> l)
    {
      // Same as ForeignKeyColumnDefinition, but the extra leading item is added only when
      // ValueName equals the bkxt constant.
      if(GetValueName() == Core2.NativeStrings.bkxt())
      {
        AddItem(l, Core2.NativeStrings.bkzg(), Core2.NativeStrings.avje(), GetFormat());
      }

      base.CollectItems(c, e, i, l);
    }

    /// <summary>取得类命名。</summary>
    internal override string Kind
    {
    get
    {
      // Distinct Kind constant for this subclass.
      return Core2.NativeStrings.awur();
    }
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
      // Adds nothing to the base defaults.
      base.ApplyDefaults(c);
    }
  }
}

namespace Annotations
{

  ///  <summary>
  ///  类 PrimaryKeyReference。
  ///  </summary>
  internal class PrimaryKeyReference: App.Caching.ColumnDefinition
  {

    /// <summary>取得类命名。</summary>
    internal override string Kind
    {
    get
    {
      // Distinct Kind constant for this subclass.
      return Core2.NativeStrings.bcwt();
    }
    }

    /// <summary>指示。</summary>
    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
      // Adds nothing to the base defaults.
      base.ApplyDefaults(c);
    }
  }
}

namespace App.Export
{
  ///  <summary>
  ///  类 TypeRegistry。
  ///  </summary>
  internal class TypeRegistry
  {

    /// <summary>
    /// Three counters, each starting at 1; GenId puts all three back to 1.
    /// </summary>
    public int indexOne = 1;

    public int indexTwo = 1;

    public int indexThree = 1;

    /// <summary>
    /// Null until SetItems is called; every lookup and add dereferences it, so SetItems must come
    /// first.
    /// </summary>
    private List<Nodes.TextFieldSet> items;

    /// <summary>普通控件包名。</summary>
    public const string FrameworkNamespace = "appcom.common.framework";

    /// <summary>数据表包名。</summary>
    public const string DbNamespace = "appcom.common.db";

    /// <summary>公用包。</summary>
    public const string UtilNamespace = "appcom.common.util";
    /// <summary>
    ///可被输入并方的项集合。
    /// </summary>
    public List<Nodes.TextFieldSet> GetItems()
    {
      return items;
    }

    /// <summary>
    ///可被输入并方的项集合。
    /// </summary>
    public void SetItems(List<Nodes.TextFieldSet> c)
    {
      items = c;
    }

    /// <summary>
    /// Starts a new numbering: the three counters go back to 1.
    /// </summary>
    internal void GenId()
    {
      indexOne = 1;
      indexTwo = 1;
      indexThree = 1;
    }

    /// <summary>The variable name of the entry added last.</summary>
    internal string GetLastVariable()
    {
      // Needs a non-empty list: with Count 0 the index is -1 and the List indexer throws
      // ArgumentOutOfRangeException. It returns the entry appended last, not one that AddItem
      // updated in place later.
      return GetItems()[GetItems().Count - 1].GetName();
    }

    /// <summary>增加整包简化名称映射表。</summary>
    internal string AddType(string typeName, string package, string source)
    {
      // The three AddType variants differ only in the kind constant passed to AddItem.
      return AddItem(typeName, package, Core2.FlowKeys.ajcs(), source).GetName();
    }

    /// <summary>增加 类型名、所在包、类型 取 对应的 变量 名。</summary>
    internal string AddSecondType(string typeName, string package, string source)
    {
      return AddItem(typeName, package, Core2.FlowKeys.ajct(), source).GetName();
    }

    /// <summary>增加 类型名、所在包、类型 取 对应的 变量 名。</summary>
    internal string AddThirdType(string typeName, string package, string source)
    {
      return AddItem(typeName, package, Core2.FlowKeys.ajcv(), source).GetName();
    }
    /// <summary>增加 类型名、所在包、类型 取 对应的 变量 名。</summary>
    internal string AddType(string typeName, string package, string kind, string source)
    {
      // Lets the caller choose the kind directly.
      return AddItem(typeName, package, kind, source).GetName();
    }

    /// <summary>增加项。</summary>
    internal Nodes.TextFieldSet AddItem(string typeName, string package, string kind, string source)
    {
      // Entries are unique by type name, stored as Description: a repeat call updates Title,
      // Category and Source of the first match in place and keeps its Name.
      Nodes.TextFieldSet item=FindItem(typeName);
      if(item!= null)
      {
        item.SetTitle(package);
        item.SetCategory(kind);
        item.SetSource(source);
        return item;
      }

      item=new Nodes.TextFieldSet();
      // The name comes from SNO.NEW; typeName goes into Description, which every lookup compares
      // against.
      item.SetName(QuanoTec.Util.Com.SNO.NEW);
      item.SetDescription(typeName);
      item.SetTitle(package);
      item.SetCategory(kind);
      item.SetSource(source);

      // New entries go to the end, which is where GetLastVariable looks.
      GetItems().Add(item);

      return item;
    }
    /// <summary>依类型名取得项。</summary>
    internal Nodes.TextFieldSet FindItem(string typeName)
    {
      // Linear scan with ordinal string equality; the first match wins, and a null typeName
      // matches an entry whose Description is null.
      foreach(Nodes.TextFieldSet item in GetItems())
      {
        if(item.GetDescription()== typeName)
        {
          return item;
        }
      }

      return null;
    }
    /// <summary>是否能用类型名取得项。</summary>
    internal bool HasItem(string typeName)
    {
      // Same scan as FindItem, returning whether it would find an entry.
      foreach(Nodes.TextFieldSet item in GetItems())
      {
        if(item.GetDescription()== typeName)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>整包简化名称映射。</summary>
    internal string MapName(string typeName)
    {
      // A name that is not registered comes back unchanged, so callers get either the mapped name
      // or their own input.
      foreach(Nodes.TextFieldSet item in GetItems())
      {
        if(item.GetDescription()== typeName)
        {
          return item.GetName();
        }
      }

      return typeName;
    }

    /// <summary>取得空值的变量。例如取得 空变量名。</summary>
    internal string GetOrAddVariable(string typeName)
    {
      // Like MapName, but an unknown type name is registered with constant Title, Category and
      // Source, so a second call for the same name returns the same variable.
      foreach(Nodes.TextFieldSet item in GetItems())
      {
        if(item.GetDescription()== typeName)
        {
          return item.GetName();
        }
      }

      Nodes.TextFieldSet created=new Nodes.TextFieldSet();
      created.SetName(QuanoTec.Util.Com.SNO.NEW);
      created.SetDescription(typeName);
      created.SetTitle(Core2.FlowKeys.ahpr());
      created.SetCategory(Core2.FlowKeys.ahpr());
      created.SetSource(Core2.FlowKeys.ahpr());

      GetItems().Add(created);

      return created.GetName();
    }

    /// <summary>输出基本库的整包简化引式。</summary>
    internal void AddBaseImports()
    {
      // Each entry's Name is set to its own type name, so MapName returns these three inputs
      // unchanged.
      AddItem(Core2.FlowKeys.ahxj(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr()).SetName(Core2.FlowKeys.ahxj());
      AddItem(Core2.FlowKeys.ajca(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr()).SetName(Core2.FlowKeys.ajca());
      AddItem(Core2.FlowKeys.ahxg(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr()).SetName(Core2.FlowKeys.ahxg());
    }

    /// <summary>输出搜索库本社整包简化引式。</summary>
    internal void AddSearchImports()
    {
      // The first entry is the same one AddBaseImports adds; since AddItem reuses the match,
      // calling both leaves a single entry for it.
      AddItem(Core2.FlowKeys.ahxj(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr()).SetName(Core2.FlowKeys.ahxj());
      AddItem(Core2.FlowKeys.bdbs(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr()).SetName(Core2.FlowKeys.bdbs());
      AddItem(Core2.FlowKeys.aklv(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr(), Core2.FlowKeys.ahpr()).SetName(Core2.FlowKeys.aklv());
    }

    /// <summary>
    /// These getters return the same constants the two import methods register.
    /// </summary>
    internal string GetSearchLibrary()
    {return Core2.FlowKeys.bdbs();}

    internal string GetSearchSupport()
    {return Core2.FlowKeys.aklv();}

    internal string GetBaseLibrary()
    {return Core2.FlowKeys.ahxj();}

    internal string GetBaseSupport()
    {return Core2.FlowKeys.ajca();}

    internal string GetBaseUtility()
    {return Core2.FlowKeys.ahxg();}
  }
}

namespace Nodes
{
  ///  <summary>
  ///  类 JsonHashWriter。
  ///  </summary>
  internal class JsonHashWriter: App.Export.WriteOptions
  {

    /// <summary>
    /// Both strings stay null until LoadFromHashList runs.
    /// </summary>
    string json = null;

    /// <summary>
    /// PARAM_TYPE 数值属性，一个参数项的Json对象
    /// </summary>
    public string GetJson()
    {
     return json;
    }

    /// <summary>
    /// PARAM_TYPE 数值属性，一个参数项的Json对象
    /// </summary>
    public void SetJson(string c)
    {json=c;}
    string hashListJson = null;

    /// <summary>
    /// PARAM_TYPE 数值属性，一个参数类的Json对象
    /// </summary>
    public string GetHashListJson()
    {
     return hashListJson;
    }

    /// <summary>
    /// PARAM_TYPE 数值属性，一个参数类的Json对象
    /// </summary>
    public void SetHashListJson(string c)
    {hashListJson=c;}

    /// <summary>
    /// The language writer is handed straight to the WriteOptions base.
    /// </summary>
    public JsonHashWriter(QuanoTec.Sys.GenCode.LanguageWriter c) : base(c)
    {
    }

    /// <summary>在初始化参数类型时会调用的统一处理。</summary>
    internal void LoadFromHashList(com.jalvanix.ixritec.appcom.common.framework.ZmHashList c)
    {
      // Both texts come from the same hash list: Json from the ZmHash that HashSerializer builds,
      // HashListJson from a direct conversion of the list; each call overwrites both.
      com.jalvanix.ixritec.appcom.common.framework.ZmHash hash=DataAccess2.HashSerializer.Serialize(c);
      SetJson(com.jalvanix.ixritec.appcom.common.util.JsonHelper.ObjectToJson(hash));
      SetHashListJson(com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(c));
    }
  }
}
