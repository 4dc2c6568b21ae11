using System.Collections.Generic;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using CodeGen.Pages;
using QuanoTec.Sys.GenCode;
using NodeBase = CodeGen.Pages.NodeBase;

namespace Nodes
{
  /// <summary>
  /// Statement step that closes a value block (BodyBlock child). It carries no data of its own.
  /// </summary>
  internal class ValueStatementNode : LineEndWriter
  {
  }

  /// <summary>
  /// Root step of a branch flow: a child node giving the tested value, and either a label or a
  /// kind with the value taken when the branch holds.
  /// </summary>
  internal class BranchExpressionNode : LineEndWriter
  {
    private NodeBase childNode;
    private string label;
    private string kind;
    private string thenValue;

    public NodeBase GetChildNode() { return this.childNode; }

    public void SetChildNode(NodeBase node) { this.childNode = node; }

    public string GetLabel() { return this.label; }

    public void SetLabel(string value) { this.label = value; }

    public string GetKind() { return this.kind; }

    public void SetKind(string value) { this.kind = value; }

    public string GetThenValue() { return this.thenValue; }

    public void SetThenValue(string value) { this.thenValue = value; }

    internal override void OnLoadExtension(IGetData c)
    {
      base.OnLoadExtension(c);
      this.SetLabel(this.ReadString(c, ResourceKeys.BranchExpressionLabelKey()));
      this.SetKind(this.ReadString(c, ResourceKeys.BranchExpressionKindKey()));
      this.SetThenValue(this.ReadString(c, ResourceKeys.BranchExpressionThenKey()));
    }

    internal override void OnSaveExtension(ISetData c)
    {
      base.OnSaveExtension(c);
      this.WriteString(c, ResourceKeys.BranchExpressionLabelKey(), this.GetLabel());
      this.WriteString(c, ResourceKeys.BranchExpressionKindKey(), this.GetKind());
      this.WriteString(c, ResourceKeys.BranchExpressionThenKey(), this.GetThenValue());
    }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      this.SetChildNode(this.ReadNode(c, ResourceKeys.BranchExpressionChildKey()));
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      this.WriteNode(c, ResourceKeys.BranchExpressionChildKey(), this.GetChildNode());
    }
  }

  /// <summary>
  /// Argument list of a call step. Count is saved in the main section and read before the items.
  /// </summary>
  internal class ArgumentListNode : LineEndWriter
  {
    private int count;
    private List<NodeBase> items = new List<NodeBase>();

    public List<NodeBase> GetItems() { return this.items; }

    public void SetCount(int value) { this.count = value; }

    public override void OnLoad(IGetData c)
    {
      base.OnLoad(c);
      this.count = c.GetIntValue(ResourceKeys.ArgumentListCountKey());
    }

    internal override void OnSave(ISetData c)
    {
      base.OnSave(c);
      c.SetValueNotNull(ResourceKeys.ArgumentListCountKey(), this.count);
    }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      this.items = this.ReadNodes(c, ResourceKeys.ArgumentListItemKey(), this.count, 0);
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      this.WriteChildren(c, ResourceKeys.ArgumentListItemKey(), this.items, this.count, 0);
    }

    internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
      List<string> parts = new List<string>();
      foreach (NodeBase item in this.items)
      {
        parts.Add(this.RenderAlternate(item, c, e, i));
      }
      c.WriteString(string.Join<string>(',', parts));
      base.GenerateBody(c, e, i);
    }
  }

  /// <summary>
  /// One argument of an ArgumentListNode: a prefix (the form and column binding) and its value.
  /// </summary>
  internal class PrefixedExpressionNode : NodeBase
  {
    private string prefix;
    private NodeBase valueNode;

    public string GetPrefix() { return this.prefix; }

    public void SetPrefix(string value) { this.prefix = value; }

    public NodeBase GetValueNode() { return this.valueNode; }

    public void SetValueNode(NodeBase node) { this.valueNode = node; }

    internal override void OnLoadExtension(IGetData c)
    {
      base.OnLoadExtension(c);
      this.SetPrefix(this.ReadString(c, ResourceKeys.PrefixedExpressionPrefixKey()));
    }

    internal override void OnSaveExtension(ISetData c)
    {
      base.OnSaveExtension(c);
      this.WriteString(c, ResourceKeys.PrefixedExpressionPrefixKey(), this.GetPrefix());
    }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      this.SetValueNode(this.ReadNode(c, ResourceKeys.PrefixedExpressionValueKey()));
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      this.WriteNode(c, ResourceKeys.PrefixedExpressionValueKey(), this.GetValueNode());
    }
  }

  /// <summary>
  /// Parts joined into one value, e.g. a variable, a text and a value. AddItems appends and sets
  /// Count to the number of parts; callers filling GetItems() set the count themselves.
  /// </summary>
  internal class ListNode : NodeBase
  {
    private int count;
    private List<NodeBase> items = new List<NodeBase>();

    public List<NodeBase> GetItems() { return this.items; }

    public void SetCount(int value) { this.count = value; }

    public void AddItems(IEnumerable<NodeBase> parts)
    {
      this.items.AddRange(parts);
      this.count = this.items.Count;
    }

    public override void OnLoad(IGetData c)
    {
      base.OnLoad(c);
      this.count = c.GetIntValue(ResourceKeys.ListNodeCountKey());
    }

    internal override void OnSave(ISetData c)
    {
      base.OnSave(c);
      c.SetValueNotNull(ResourceKeys.ListNodeCountKey(), this.count);
    }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      this.items = this.ReadNodes(c, ResourceKeys.ListNodeItemKey(), this.count, 0);
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      this.WriteChildren(c, ResourceKeys.ListNodeItemKey(), this.items, this.count, 0);
    }

    internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
    {
      base.GenerateBody(c, e, i);
      List<string> parts = new List<string>();
      foreach (NodeBase item in this.items)
      {
        parts.Add(this.RenderAlternate(item, c, e, i));
      }
      c.WriteString(string.Join<string>('+', parts));
    }
  }

  /// <summary>
  /// Prefix operator applied to one operand, used as the key test of a table node.
  /// </summary>
  internal class PrefixNode : NodeBase
  {
    private NodeBase operand;

    public NodeBase GetOperand() { return this.operand; }

    public void SetOperand(NodeBase node) { this.operand = node; }

    internal override void OnLoadTail(IGetData c)
    {
      base.OnLoadTail(c);
      this.SetOperand(this.ReadNode(c, ResourceKeys.PrefixNodeOperandKey()));
    }

    internal override void OnSaveTail(ISetData c)
    {
      base.OnSaveTail(c);
      this.WriteNode(c, ResourceKeys.PrefixNodeOperandKey(), this.GetOperand());
    }
  }

  /// <summary>Script-category blocks registered in FlowModelRegister; no members are used.</summary>
  internal class BranchValueNode : NodeBase
  {
  }

  internal class TypeDeclarationNode : NodeBase
  {
  }

  internal class ExpressionPairNode : NodeBase
  {
  }

  internal class ConditionalSelectNode : NodeBase
  {
  }

  internal class AssignmentNode2 : NodeBase
  {
  }

  internal class GroupNode : NodeBase
  {
  }

  internal class ReturnNode : NodeBase
  {
  }
}
