/*
 * Defines a serializable code-generation node and two nodes built on it: a list node that emits
 * its items joined by commas, and a comparison node that emits an expression chosen by a pair of
 * names. Loading goes through ReadFields, which reads the scalar fields, then three optional
 * sub-objects handed to the OnLoad, OnLoadExtension and OnLoadTail hooks in that order, then a
 * Child. WriteFields mirrors this layout. Nested nodes are stored in a wrapper whose inner object
 * carries a string that FlowModelRegister._CreateShape uses to create the instance before it reads
 * its own fields. Generation writes a node's footer, its body and then its Child chain, while
 * nested nodes are rendered into separate writers and returned as text.
 */
using System;
using System.Collections.Generic;
using Core2;
using Nodes;
using CodeGen.Pages;
using ActionModels;
using App.Export;
using QuanoTec.Sys.GenCode;
using QuanoTec.Util.Com;
using QuanoTec.Flow;
using com.jalvanix.ixritec.appcom.common.framework;
using NodeBase = CodeGen.Pages.NodeBase;
namespace Nodes
{
  /// <summary>
  /// Base for nodes that carry a name, title, optional integer range and one Child; the two
  /// subclasses shown extend it only through the hook pairs and the generation methods.
  /// </summary>
  internal class CodeNode : ModelBase2
  {
    private string name;

    private string title;
    private int? minValue;
    private int? maxValue;
    private LineEndWriter child;

    public string Name { get { return this.name; } set { this.name = value; } }

    public string Title { get { return this.title; } set { this.title = value; } }

    public int? MinValue { get { return this.minValue; } set { this.minValue = value; } }

    public int? MaxValue { get { return this.maxValue; } set { this.maxValue = value; } }

    internal virtual void SetRange(int c, int e) { this.MinValue = c; this.MaxValue = e; }

    /// <summary>
    /// Casting to int? drops the fraction, so SetRange(1.9, 5.5) stores 1 and 5.
    /// </summary>
    internal virtual void SetRange(double c, double e) { this.MinValue = (int?)c; this.MaxValue = (int?)e; }

    /// <summary>
    /// Name is always reset to SNO.NEW, but Title is replaced only when DefaultTitle is non-empty,
    /// so a subclass with an empty DefaultTitle keeps its current title.
    /// </summary>
    internal virtual void ApplyDefaults(TypeRegistry c) { this.Name = SNO.NEW; if (!(string.IsNullOrEmpty(this.DefaultTitle))) { this.Title = this.DefaultTitle; } }

    /// <summary>
    /// Both bounds come from a nested object under bcnx, and a bound is applied only when it is
    /// greater than zero. For example, 4.8 and 0 set MinValue to 4 and keep the current MaxValue. A
    /// missing object changes nothing.
    /// </summary>
    internal virtual void LoadRange(IGetData c) { IGetData e = c.GetIGetDataValue(ResourceKeys.bcnx()); if (e != null) { double i = e.GetDoubleValue(ResourceKeys.ajep()); double l = e.GetDoubleValue(ResourceKeys.aqbm()); if (i > 0d) { this.MinValue = (int?)i; } if (l > 0d) { this.MaxValue = (int?)l; } } }

    internal virtual void LoadWithContext(IGetData c, TypeRegistry e) { this.LoadRange(c); }

    internal virtual string DefaultTitle { get { return ResourceKeys.ahpr(); } }

    internal virtual string DefaultLabel { get { return ResourceKeys.ahpr(); } }

    internal override void ReadFields(IGetData c)
    {
      base.ReadFields(c);
      this.Name = c.GetStringValue(ResourceKeys.ajwg());
      this.Title = c.GetStringValue(ResourceKeys.ahqd());
      this.MinValue = c.GetNullableIntValue(ResourceKeys.ajep());
      this.MaxValue = c.GetNullableIntValue(ResourceKeys.aqbm());
      // Each hook runs only when its sub-object is present. WriteFields omits empty sections, so a
      // node saved with nothing in a section keeps its field defaults after reloading.
      IGetData e = c.GetIGetDataValue(ResourceKeys.bcmx());
      if (e != null)
      {
        this.OnLoad(e);
      }

      IGetData i = c.GetIGetDataValue(ResourceKeys.bcmu());
      if (i != null)
      {
        this.OnLoadExtension(i);
      }

      // OnLoad must run before OnLoadTail. ArrayNode restores Count in OnLoad, and its tail then
      // reads that many items.
      IGetData l = c.GetIGetDataValue(ResourceKeys.bcmv());
      if (l != null)
      {
        this.OnLoadTail(l);
      }

      // Child uses the wrapper layout that WriteModel produces; a missing entry leaves Child null.
      this.Child = this.ReadChild(c, ResourceKeys.bcmw());
    }

    internal override void WriteFields(ISetData c)
    {
      base.WriteFields(c);
      c.SetValueNotNull(ResourceKeys.ahqd(), this.Title);
      c.SetValueNotNull(ResourceKeys.ajwg(), this.Name);
      c.SetValueNotNull(ResourceKeys.ajep(), this.MinValue);
      c.SetValueNotNull(ResourceKeys.aqbm(), this.MaxValue);
      // Each section is built in a scratch object and attached only when its hook wrote at least
      // one value, which keeps empty sections out of the output.
      ISetData e = c.CreateISetData();
      this.OnSaveExtension(e);
      if (e.GetCount() > 0)
      {
        c.SetValueNotNull(ResourceKeys.bcmu(), e);
      }

      ISetData i = c.CreateISetData();
      this.OnSaveTail(i);
      if (i.GetCount() > 0)
      {
        c.SetValueNotNull(ResourceKeys.bcmv(), i);
      }

      ISetData l = c.CreateISetData();
      // OnSave runs last here even though OnLoad runs first when reading; saving has no order
      // dependency because every value is already in memory.
      this.OnSave(l);
      if (l.GetCount() > 0)
      {
        c.SetValueNotNull(ResourceKeys.bcmx(), l);
      }

      // WriteModel writes nothing for a null Child, so no entry appears under bcmw.
      this.WriteChild(c, ResourceKeys.bcmw(), this.Child);
    }

    public LineEndWriter Child { get { return this.child; } set { this.child = value; } }

    public virtual void OnLoad(IGetData c) { }

    internal virtual void OnSave(ISetData c) { }

    internal virtual void OnLoadExtension(IGetData c) { }

    internal virtual void OnSaveExtension(ISetData c) { }

    internal virtual void OnLoadTail(IGetData c) { }

    internal virtual void OnSaveTail(ISetData c) { }

    internal virtual void BuildProperties(CodeBlock c) { }

    internal virtual void BuildAttributes(ModelResolver c) { }

    internal virtual void AttachChild(LineEndWriter c) { this.Child = c; }

    internal string ReadString(IGetData c, string e) { return c.GetStringValue(e); }

    internal void WriteString(ISetData c, string e, string i) { c.SetValue(e, i); }

    /// <summary>
    /// The as cast gives null when the stored entry created a node that is not a NodeBase.
    /// </summary>
    internal NodeBase ReadNode(IGetData c, string e) { return this.ReadModel(c, e) as NodeBase; }

    /// <summary>
    /// This expects the layout WriteModel writes: an entry under e holding an avsf object. That
    /// object's string under ahqd, the same key WriteFields uses for Title, is passed to
    /// FlowModelRegister._CreateShape, and the created node then reads its own fields from it. An
    /// absent or empty entry returns null.
    /// </summary>
    internal CodeNode ReadModel(IGetData c, string e) { IGetData i = c.GetIGetDataValue(e); if (i != null && i.GetCount() > 0) { IGetData l = i.GetIGetDataValue(ResourceKeys.avsf()); CodeNode n = FlowModelRegister._CreateShape(l.GetStringValue(ResourceKeys.ahqd())); n.ReadFields(l); return n; } return null; }

    /// <summary>
    /// Each key is the prefix plus the index plus the offset, so prefix "k" with i = 3 and l = 2
    /// reads "k2", "k3" and "k4". A missing entry adds null at that position, so the list length
    /// equals i. An i of zero or less gives an empty list.
    /// </summary>
    internal List<NodeBase> ReadNodes(IGetData c, string e, int i, int l = 0) { if (i <= 0) { return new List<NodeBase>(); } List<NodeBase> n = new List<NodeBase>(); for (int o = 0; o < i; o++) { NodeBase p = this.ReadNode(c, e + (o + l).ToString()); n.Add(p); } return n; }

    /// <summary>
    /// Only the first l entries are written, so l must not exceed i.Count because the list is
    /// indexed directly. A null or empty list writes nothing. Null entries are skipped by
    /// WriteModel, which leaves a gap that ReadNodes reads back as null.
    /// </summary>
    internal void WriteChildren(ISetData c, string e, List<NodeBase> i, int l, int n = 0) { if (i == null || i.Count <= 0) { return; } for (int o = 0; o < l; o++) { NodeBase p = i[o]; this.WriteNode(c, e + (o + n).ToString(), p); } }

    /// <summary>
    /// Unlike ReadStringList, each name sits in its own sub-object under ajwg, matching what
    /// WriteWrappedString produces.
    /// </summary>
    internal List<string> ReadNameList(IGetData c, string e, int i, int l = 0) { if (i <= 0) { return new List<string>(); } List<string> n = new List<string>(); for (int o = 0; o < i; o++) { string p = this.ReadWrappedString(c, e + (o + l).ToString()); n.Add(p); } return n; }

    internal void WriteChildren(ISetData c, string e, List<string> i, int l, int n = 0) { if (i == null || i.Count <= 0) { return; } for (int o = 0; o < l; o++) { string p = i[o]; this.WriteWrappedString(c, e + (o + n).ToString(), p); } }

    private string ReadWrappedString(IGetData c, string e) { return c.GetIGetDataValue(e).GetStringValue(ResourceKeys.ajwg()); }

    private void WriteWrappedString(ISetData c, string e, string i) { ISetData l = c.CreateISetData(); l.SetValue(ResourceKeys.ajwg(), i); c.SetISetDataValue(e, l); }

    /// <summary>
    /// Uses the same indexed keys as ReadNodes, but the values are stored directly; WriteString
    /// uses SetValue rather than SetValueNotNull.
    /// </summary>
    internal List<string> ReadStringList(IGetData c, string e, int i, int l = 0) { if (i <= 0) { return new List<string>(); } List<string> n = new List<string>(); for (int o = 0; o < i; o++) { string p = this.ReadString(c, e + (o + l).ToString()); n.Add(p); } return n; }

    internal void WriteStringList(ISetData c, string e, List<string> i, int l, int n = 0) { if (i == null || i.Count <= 0) { return; } for (int o = 0; o < l; o++) { string p = i[o]; this.WriteString(c, e + (o + n).ToString(), p); } }

    internal List<LineEndWriter> ReadChildren(IGetData c, string e, int i, int l = 0) { if (i <= 0) { return new List<LineEndWriter>(); } List<LineEndWriter> n = new List<LineEndWriter>(); for (int o = 0; o < i; o++) { LineEndWriter p = this.ReadChild(c, e + (o + l).ToString()); n.Add(p); } return n; }

    internal void WriteChildren(ISetData c, string e, List<LineEndWriter> i, int l, int n = 0) { if (i == null || i.Count <= 0) { return; } for (int o = 0; o < l; o++) { LineEndWriter p = i[o]; this.WriteChild(c, e + (o + n).ToString(), p); } }

    internal LineEndWriter ReadChild(IGetData c, string e) { return this.ReadModel(c, e) as LineEndWriter; }

    internal void WriteNode(ISetData c, string e, NodeBase i) { this.WriteModel(c, e, i); }

    /// <summary>
    /// A null node writes nothing. Otherwise the node's fields go into an inner object placed under
    /// avsf inside a wrapper stored at e, which is the layout ReadModel reads back.
    /// </summary>
    internal void WriteModel(ISetData c, string e, CodeNode i) { if (i == null) { return; } ISetData l = c.CreateISetData(); ISetData n = c.CreateISetData(); i.WriteFields(n); l.SetValueNotNull(ResourceKeys.avsf(), n); c.SetValueNotNull(e, l); }

    internal void WriteChild(ISetData c, string e, LineEndWriter i) { this.WriteModel(c, e, i); }

    internal virtual void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i) { }

    /// <summary>
    /// The footer goes to the writer from i.GetWriter(), not to c. Then the body and the whole Child
    /// chain are written in order into c.
    /// </summary>
    public virtual void GenerateCode(LanguageWriter c, ItemCatalog e, WriteOptions i) { this.GenerateFooter(i.GetWriter(), e, i); this.GenerateBody(c, e, i); if (this.Child != null) { this.Child.GenerateCode(c, e, i); } }

    public virtual void GenerateFooter(LanguageWriter c, ItemCatalog e, WriteOptions i) { }

    /// <summary>
    /// Returns the description of the catalog field named c, or the ahpr text when FindField finds
    /// no field.
    /// </summary>
    public virtual string LookupText(string c, ItemCatalog e, WriteOptions i) { TextFieldSet l = e.FindField(c); if (l != null) { return l.GetDescription(); } return ResourceKeys.ahpr(); }

    /// <summary>
    /// The child is rendered into a fresh writer of the same language so its text can be returned
    /// and embedded by the caller. That writer's namespaces are merged into e so they still reach
    /// the outer output. A null child yields the ahpr text.
    /// </summary>
    public virtual string RenderChild(LineEndWriter c, LanguageWriter e, ItemCatalog i, WriteOptions l) { if (c != null) { LanguageWriter n = new LanguageWriter(e.Language); c.GenerateCode(n, i, l); e.MergeNameSpaces(n); return n.ToString(); } return ResourceKeys.ahpr(); }

    /// <summary>
    /// Null or empty input becomes ahpr; any other value is returned unchanged.
    /// </summary>
    public virtual string EnsureText(string c) { if (string.IsNullOrEmpty(c)) { return ResourceKeys.ahpr(); } return c; }

    /// <summary>
    /// RenderNode, RenderAlternate and RenderFallback differ only in the text returned when the
    /// node is null.
    /// </summary>
    public virtual string RenderNode(NodeBase c, LanguageWriter e, ItemCatalog i, WriteOptions l) { return this.RenderNodeWith(c, ResourceKeys.ahvp(), e, i, l); }

    public virtual string RenderAlternate(NodeBase c, LanguageWriter e, ItemCatalog i, WriteOptions l) { return this.RenderNodeWith(c, ResourceKeys.aizw(), e, i, l); }

    public virtual string RenderFallback(NodeBase c, LanguageWriter e, ItemCatalog i, WriteOptions l) { return this.RenderNodeWith(c, ResourceKeys.aizx(), e, i, l); }

    /// <summary>
    /// Same scheme as RenderChild, except that the text for a null node is passed in as e.
    /// </summary>
    public virtual string RenderNodeWith(NodeBase c, string e, LanguageWriter i, ItemCatalog l, WriteOptions n) { if (c != null) { LanguageWriter o = new LanguageWriter(i.Language); c.GenerateCode(o, l, n); i.MergeNameSpaces(o); return o.ToString(); } return e; }

    internal virtual string Kind { get { return ResourceKeys.ahpr(); } }

    internal virtual void BuildLayout(ScriptGenerator c) { }

    internal virtual void Bind(ItemCatalog c, JsonHashWriter e) { }

    internal virtual string Fallback(string c) { return this.DefaultLabel; }

    internal virtual bool IsPrimaryKey(string c) { return c == ResourceKeys.aqyh(); }

    internal virtual bool IsSecondaryKey(string c) { return c == ResourceKeys.ajvb(); }
  }
}
namespace PageGeneration
{
  /// <summary>
  /// Holds Count child nodes stored under indexed keys built from ahzf. For languages that are not
  /// typed, it renders them as one comma-separated sequence.
  /// </summary>
  internal class ArrayNode : NodeBase
  {
    /// <summary>
    /// This default of 3 stays in effect when a loaded node has no OnLoad section, and OnLoadTail
    /// then reads three indexed entries.
    /// </summary>
    private int count = 3;

    private List<NodeBase> items = new List<NodeBase>();

    public int Count { get { return this.count; } set { this.count = value; } }

    public List<NodeBase> Items { get { return this.items; } set { this.items = value; } }

    internal override void OnLoadExtension(IGetData c) { base.OnLoadExtension(c); }

    internal override void OnSaveExtension(ISetData c) { base.OnSaveExtension(c); }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      // Exactly Count entries are read. Entries stored under higher indexes are ignored, and
      // missing ones become null items.
      this.Items = this.ReadNodes(c, ResourceKeys.ahzf(), this.Count, 0);
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      // Count must not exceed Items.Count, because WriteChildren indexes the list up to Count. An
      // empty Items list writes nothing whatever Count is.
      this.WriteChildren(c, ResourceKeys.ahzf(), this.Items, this.Count, 0);
    }

    public override void OnLoad(IGetData c)
    {
      base.OnLoad(c);
      // Count lives in the OnLoad section, which ReadFields handles before the tail, so it is set
      // by the time OnLoadTail uses it.
      this.Count = c.GetIntValue(ResourceKeys.blwr());
    }

    internal override void OnSave(ISetData c)
    {
      base.OnSave(c);
      c.SetValueNotNull(ResourceKeys.blwr(), this.Count);
    }

    /// <summary>
    /// Describes the node to the CodeBlock: no setter or getter, an initializer of ajab, and three
    /// method declarations, of which only the first takes a scalar argument.
    /// </summary>
    internal override void BuildProperties(CodeBlock c)
    {
      base.BuildProperties(c);
      c.Name(ResourceKeys.btnr());
      c.Category(ResourceKeys.btns());
      c.Text(ResourceKeys.btnt());
      c.Fallback(ResourceKeys.btnu());
      c.HasSetter(false);
      c.HasGetter(false);
      c.HasInit(true);
      c.Init(ResourceKeys.ajab());
      c.AddDeclaration(new MethodDeclaration(ResourceKeys.btnv(), true, ResourceKeys.ahpr(), new FieldEntry[] { (new ScalarField(ResourceKeys.btnw(), ResourceKeys.ahpr())) }));
      c.AddDeclaration(new MethodDeclaration(ResourceKeys.btnx(), true, ResourceKeys.ahpr(), Array.Empty<FieldEntry>()));
      c.AddDeclaration(new MethodDeclaration(ResourceKeys.btny(), true, ResourceKeys.ahpr(), Array.Empty<FieldEntry>()));
    }

    internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
      base.GenerateBody(c, e, i);
      // Every element of Items is rendered, whatever Count says. Rendering happens before the
      // language check, so nested namespaces are merged into c even when nothing is written.
      List<string> l = new List<string>();
      // A null entry renders as the aizw placeholder rather than being skipped.
      foreach (NodeBase o in this.Items)
      {
        string p = this.RenderAlternate(o, c, e, i);
        l.Add(p);
      }

      // Typed languages get no output from this node.
      if (!(c.IsTypedLanguage))
      {
        // Two items that render as a and b produce ajzs + "a,b" + apxo.
        c.WriteString(ResourceKeys.ajzs() + string.Join<string>(',', l) + ResourceKeys.apxo());
      }
    }

    internal override void BuildAttributes(ModelResolver c)
    {
      base.BuildAttributes(c);
      // Count is reset to 0, so a node set up this way saves and reloads no items until Count is
      // raised; the resolver is then marked as resolved.
      this.Count = 0;
      c.resolved = true;
    }

    internal override string Kind { get { return ResourceKeys.btnz(); } }

    internal override void BuildLayout(ScriptGenerator c)
    {
      base.BuildLayout(c);
      // Uses the same ahzf prefix as the keys under which the items are stored.
      c.AddIndexed(ResourceKeys.ahzf(), ResourceKeys.btoa(), 0, 0);
    }
  }
}
namespace PageGeneration
{
  /// <summary>
  /// Combines a left and a right node into one expression whose shape is chosen by LeftName and
  /// RightName.
  /// </summary>
  internal class CompareNode : NodeBase
  {
    private NodeBase left;

    private string leftName;

    private NodeBase right;

    private string rightName;

    public NodeBase Left { get { return this.left; } set { this.left = value; } }

    public string LeftName { get { return this.leftName; } set { this.leftName = value; } }

    public NodeBase Right { get { return this.right; } set { this.right = value; } }

    public string RightName { get { return this.rightName; } set { this.rightName = value; } }

    internal override void OnLoadExtension(IGetData c)
    {
      base.OnLoadExtension(c);
      // The names are kept in the extension section, while the nodes themselves go in the tail
      // section.
      this.LeftName = this.ReadString(c, ResourceKeys.btnf());
      this.RightName = this.ReadString(c, ResourceKeys.aihm());
    }

    internal override void OnSaveExtension(ISetData c)
    {
      base.OnSaveExtension(c);
      this.WriteString(c, ResourceKeys.btnf(), this.LeftName);
      this.WriteString(c, ResourceKeys.aihm(), this.RightName);
    }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      // Either side becomes null when its entry is missing.
      this.Left = this.ReadNode(c, ResourceKeys.avjq());
      this.Right = this.ReadNode(c, ResourceKeys.btob());
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      this.WriteNode(c, ResourceKeys.avjq(), this.Left);
      this.WriteNode(c, ResourceKeys.btob(), this.Right);
    }

    internal override void BuildProperties(CodeBlock c)
    {
      base.BuildProperties(c);
      c.Name(ResourceKeys.btoc());
      c.Category(ResourceKeys.btod());
      c.Text(ResourceKeys.btnt());
      c.Fallback(ResourceKeys.btnu());
      c.IsAbstract(true);
      c.HasSetter(false);
      c.HasGetter(false);
      c.HasInit(true);
      c.Init(ResourceKeys.ahpr());
      c.AddDeclaration(new MethodDeclaration(ResourceKeys.avjq(), true, ResourceKeys.ajab(), new FieldEntry[] { (new ScalarField(ResourceKeys.btoe(), ResourceKeys.ahpr())) }));
      // The dictionary keys offered here under btnf, and under aihm in the next declaration, are
      // the same keys that GenerateBody compares LeftName and RightName against.
      c.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[] { (new DictionaryField(ResourceKeys.akqi(), ResourceKeys.btnf(), new Dictionary<string, string>() { { ResourceKeys.akqi(), ResourceKeys.btof() }, { ResourceKeys.btog(), ResourceKeys.btoh() }, { ResourceKeys.btoi(), ResourceKeys.bhyd() } })), (new ScalarField(ResourceKeys.ahpr(), ResourceKeys.btoj())) }));
      c.AddDeclaration(new MethodDeclaration(ResourceKeys.btob(), true, ResourceKeys.aksw(), new FieldEntry[] { (new DictionaryField(ResourceKeys.btok(), ResourceKeys.aihm(), new Dictionary<string, string>() { { ResourceKeys.btok(), ResourceKeys.aizb() }, { ResourceKeys.btol(), ResourceKeys.btom() }, { ResourceKeys.bton(), ResourceKeys.btoo() }, { ResourceKeys.btop(), ResourceKeys.btoq() }, { ResourceKeys.btor(), ResourceKeys.btos() } })) }));
    }

    internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
      base.GenerateBody(c, e, i);
      // Both sides are rendered before any test, with a null side giving the aizw text, and empty
      // names are replaced by ahpr before they are compared.
      string l = this.RenderAlternate(this.Left, c, e, i);
      string n = this.EnsureText(this.LeftName);
      string o = this.RenderAlternate(this.Right, c, e, i);
      string p = this.EnsureText(this.RightName);
      if (!(c.IsTypedLanguage))
      {
        // RightName selects the branch and LeftName the variant inside it. If either matches none
        // of the keys tested for it, nothing is written.
        if (p == ResourceKeys.bton() || p == ResourceKeys.btop() || p == ResourceKeys.btok() || p == ResourceKeys.btol() || p == ResourceKeys.btor())
        {
          // The bton and btop branches append a suffix to the left text only; the right text o is
          // not used.
          if (p == ResourceKeys.bton())
          {
            if (n == ResourceKeys.akqi())
            {
              c.WriteString(l + ResourceKeys.btot());
              return;
            }

            if (n == ResourceKeys.btog())
            {
              c.WriteString(l + ResourceKeys.btou());
              return;
            }

            // The btog and btoi variants write the same text in this branch.
            if (n == ResourceKeys.btoi())
            {
              c.WriteString(l + ResourceKeys.btou());
              return;
            }
          }
          else if (p == ResourceKeys.btop())
          {
            if (n == ResourceKeys.akqi())
            {
              c.WriteString(l + ResourceKeys.btov());
            }

            if (n == ResourceKeys.btog())
            {
              c.WriteString(l + ResourceKeys.btow());
            }

            if (n == ResourceKeys.btoi())
            {
              string s = l + ResourceKeys.btox();
              c.WriteString(s);
            }
          }
          else if (p == ResourceKeys.btok())
          {
            // The btok and btol branches are the only ones that place the right text o between two
            // pieces after the left text.
            if (n == ResourceKeys.akqi())
            {
              string s = l + ResourceKeys.ajzs() + o + ResourceKeys.apxo();
              c.WriteString(s);
            }

            if (n == ResourceKeys.btog())
            {
              string s = l + ResourceKeys.btoy() + o + ResourceKeys.btoz();
              c.WriteString(s);
            }

            if (n == ResourceKeys.btoi())
            {
              string s = l + ResourceKeys.btoy() + o + ResourceKeys.btpa();
              c.WriteString(s);
            }
          }
          else if (p == ResourceKeys.btol())
          {
            if (n == ResourceKeys.akqi())
            {
              string s = l + ResourceKeys.btpb() + o + ResourceKeys.btpc();
              c.WriteString(s);
            }

            // The btog variant here writes the same text as the btog variant under btok.
            if (n == ResourceKeys.btog())
            {
              string s = l + ResourceKeys.btoy() + o + ResourceKeys.btoz();
              c.WriteString(s);
            }

            if (n == ResourceKeys.btoi())
            {
              string s = l + ResourceKeys.btoy() + o + ResourceKeys.btpd();
              c.WriteString(s);
            }
          }
          else if (p == ResourceKeys.btor())
          {
            string prefix = ResourceKeys.btpe();
            // The flag is the C# bool text: "False" when LeftName is akqi and "True" otherwise.
            // The right text is not part of this call.
            string call = prefix + ResourceKeys.aiwz() + l + ResourceKeys.anjm() + (n != ResourceKeys.akqi()).ToString() + ResourceKeys.aixb();
            // The same call text is written for all three variants; any other LeftName writes
            // nothing.
            if (n == ResourceKeys.akqi() || n == ResourceKeys.btog())
            {
              c.WriteString(call);
              return;
            }

            if (n == ResourceKeys.btoi())
            {
              c.WriteString(call);
            }
          }
        }
      }
    }

    internal override void BuildAttributes(ModelResolver c)
    {
      base.BuildAttributes(c);
      // A NamedValueNode is created through the resolver, given the ahpr value and used as Left.
      // Right and both names keep their current values.
      NamedValueNode e = c.ResolveModel<NamedValueNode>(ResourceKeys.aqij(), ResourceKeys.avsf());
      e.SetValue(ResourceKeys.ahpr());
      this.Left = e;
      c.resolved = true;
    }

    internal override string Kind { get { return ResourceKeys.btpf(); } }

    internal override void BuildLayout(ScriptGenerator c)
    {
      base.BuildLayout(c);
      // The header copies use the keys under which Left and Right are stored, and the properties
      // use the keys for LeftName and RightName.
      c.AddHeaderCopy(ResourceKeys.avjq(), ResourceKeys.btpg());
      c.AddProperty(ResourceKeys.btnf(), ResourceKeys.aiym());
      c.AddHeaderCopy(ResourceKeys.btob(), ResourceKeys.ahpr());
      c.AddProperty(ResourceKeys.aihm(), ResourceKeys.ahpr());
    }
  }
}
