/*
 * Builds two generated methods on a ClassDef by assembling trees of flow shapes and handing each
 * tree to Core.ScriptHelper.EmitStep for ZmScript output. Each method creates its own ItemCatalog
 * and TypeRegistry, creates the target method on c, calls AddBaseImports, and then makes every
 * shape through FlowModelRegister._CreateShape against that registry. In BuildMainFlow, keyed
 * lookup nodes register types with AddType, and later links and value nodes use the returned
 * reference strings, so a node can only point at references declared above it. The finished nodes
 * are then chained through Child assignments from the innermost table up to the root, and only the
 * root is emitted.
 */
using System.Text;
using App.Export;
using ActionModels;
using AndroidWriting;
using Nodes;
using PageGeneration;

namespace CodeGeneration;

internal partial class FlowScriptBuilder4 : Core.ScriptHelper
{
    GenerateModel context;
    QuanoTec.Sys.Model.SysSetTable setTable;
    QuanoTec.Tools.SoftInit.InitConfig initConfig;
    StringBuilder output;
    public bool Enabled;

    /// <summary>
    /// Produces one method on c whose body is a chain of thirteen keyed lookup nodes ending in a
    /// table node. The catalog, registry and root node1 are all passed to EmitStep together with e.
    /// Nodes two to thirteen reach EmitStep only through the Child chain wired at the end of this
    /// method.
    /// </summary>
    internal void BuildMainFlow(ClassDef c, QuanoTec.Sys.Model.SysGlobal e)
    {
        // The catalog and registry are local to this call and are never shared with
        // BuildSecondaryFlow. A second call builds a fresh pair, so references from one call
        // cannot be used in another.
        ItemCatalog catalog = new ItemCatalog();
        TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
        // The method is created before any shape exists. Only the finished node tree is attached
        // to it, and that happens in the final EmitStep call.
        MethodDef method = c.CreateMethod(Core2.ResourceKeys.bmzi(), Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bmzj());

        // Both flows call agrd after the registry is created and before the first _CreateShape. Keep new
        // nodes below it.
        registry.AddBaseImports();
        // Every node comes from _CreateShape by type key and is cast with as. If a key yields another
        // type, the variable is null and the next setter throws NullReferenceException.
        KeyedLookupNode node1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node1.SetKey(Core2.ResourceKeys.aqjg());
        node1.SetLabel(Core2.ResourceKeys.aqge());
        // AddType takes the same key and label that were just set on the node, plus ahpr twice,
        // and returns the reference string that later shapes use to point at this node. If the key
        // or label changes, change it in both places. Any link that targets ref1 must be built
        // after this line.
        string ref1 = registry.AddType(Core2.ResourceKeys.aqjg(), Core2.ResourceKeys.aqge(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node1.SetReference(ref1);

        // This link targets registry.GetBaseSupport() rather than a reference from AddType. With
        // Indent2(0) it has no children.
        LinkElement link1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link1.Label2(Core2.ResourceKeys.aqgg());
        link1.LinkTarget2(registry.GetBaseSupport());
        link1.Indent2(0);
        link1.Footer2(Core2.ResourceKeys.ajca());
        // SetExpression gives the node its value shape. The next node in the flow is attached
        // separately through Child at the end of the method.
        node1.SetExpression(link1);

        KeyedLookupNode node2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node2.SetKey(Core2.ResourceKeys.ajay());
        node2.SetLabel(Core2.ResourceKeys.ajbc());
        string ref2 = registry.AddType(Core2.ResourceKeys.ajay(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node2.SetReference(ref2);

        LinkElement link2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link2.Label2(Core2.ResourceKeys.bmzk());
        // Throughout this method a link's Footer2 key matches the key of the node it targets. Here
        // link2 targets ref1 and carries node1's key aqjg, so retargeting a link means changing
        // its footer too.
        link2.LinkTarget2(ref1);
        link2.Indent2(0);
        link2.Footer2(Core2.ResourceKeys.aqjg());
        node2.SetExpression(link2);

        // Nodes three to eight repeat one pattern. Each uses label aipx and a link labelled aqib
        // that targets ref2 with footer ajay, which is node2's key. Each link has Indent2(1) and
        // one text child that holds the node's own key.
        KeyedLookupNode node3 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node3.SetKey(Core2.ResourceKeys.bmzl());
        node3.SetLabel(Core2.ResourceKeys.aipx());
        string ref3 = registry.AddType(Core2.ResourceKeys.bmzl(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node3.SetReference(ref3);

        LinkElement link3 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link3.Label2(Core2.ResourceKeys.aqib());
        link3.LinkTarget2(ref2);
        link3.Indent2(1);
        link3.Footer2(Core2.ResourceKeys.ajay());
        // The text child is a separate shape from _CreateShape. Its text is the same resource key
        // that node3 uses as its key, so any edit to the key must update both.
        TextValueNode2 text3 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text3.SetText(Core2.ResourceKeys.bmzl());
        link3.Children().Add(text3);
        node3.SetExpression(link3);

        KeyedLookupNode node4 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node4.SetKey(Core2.ResourceKeys.bmzm());
        node4.SetLabel(Core2.ResourceKeys.aipx());
        string ref4 = registry.AddType(Core2.ResourceKeys.bmzm(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node4.SetReference(ref4);

        LinkElement link4 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link4.Label2(Core2.ResourceKeys.aqib());
        link4.LinkTarget2(ref2);
        link4.Indent2(1);
        link4.Footer2(Core2.ResourceKeys.ajay());
        TextValueNode2 text4 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text4.SetText(Core2.ResourceKeys.bmzm());
        link4.Children().Add(text4);
        node4.SetExpression(link4);

        KeyedLookupNode node5 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node5.SetKey(Core2.ResourceKeys.bmzn());
        node5.SetLabel(Core2.ResourceKeys.aipx());
        string ref5 = registry.AddType(Core2.ResourceKeys.bmzn(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node5.SetReference(ref5);

        LinkElement link5 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link5.Label2(Core2.ResourceKeys.aqib());
        link5.LinkTarget2(ref2);
        link5.Indent2(1);
        link5.Footer2(Core2.ResourceKeys.ajay());
        TextValueNode2 text5 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text5.SetText(Core2.ResourceKeys.bmzn());
        link5.Children().Add(text5);
        node5.SetExpression(link5);

        KeyedLookupNode node6 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node6.SetKey(Core2.ResourceKeys.bmzo());
        node6.SetLabel(Core2.ResourceKeys.aipx());
        string ref6 = registry.AddType(Core2.ResourceKeys.bmzo(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node6.SetReference(ref6);

        LinkElement link6 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link6.Label2(Core2.ResourceKeys.aqib());
        link6.LinkTarget2(ref2);
        link6.Indent2(1);
        link6.Footer2(Core2.ResourceKeys.ajay());
        TextValueNode2 text6 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text6.SetText(Core2.ResourceKeys.bmzo());
        link6.Children().Add(text6);
        node6.SetExpression(link6);

        KeyedLookupNode node7 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node7.SetKey(Core2.ResourceKeys.bmzp());
        node7.SetLabel(Core2.ResourceKeys.aipx());
        string ref7 = registry.AddType(Core2.ResourceKeys.bmzp(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node7.SetReference(ref7);

        LinkElement link7 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link7.Label2(Core2.ResourceKeys.aqib());
        link7.LinkTarget2(ref2);
        link7.Indent2(1);
        link7.Footer2(Core2.ResourceKeys.ajay());
        TextValueNode2 text7 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text7.SetText(Core2.ResourceKeys.bmzp());
        link7.Children().Add(text7);
        node7.SetExpression(link7);

        KeyedLookupNode node8 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node8.SetKey(Core2.ResourceKeys.bmzq());
        node8.SetLabel(Core2.ResourceKeys.aipx());
        string ref8 = registry.AddType(Core2.ResourceKeys.bmzq(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node8.SetReference(ref8);

        LinkElement link8 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link8.Label2(Core2.ResourceKeys.aqib());
        link8.LinkTarget2(ref2);
        link8.Indent2(1);
        link8.Footer2(Core2.ResourceKeys.ajay());
        TextValueNode2 text8 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text8.SetText(Core2.ResourceKeys.bmzq());
        link8.Children().Add(text8);
        node8.SetExpression(link8);

        KeyedLookupNode node9 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node9.SetKey(Core2.ResourceKeys.akqj());
        node9.SetLabel(Core2.ResourceKeys.ajbc());
        string ref9 = registry.AddType(Core2.ResourceKeys.akqj(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node9.SetReference(ref9);
        // Node9 differs from nodes one to eight: its expression is a plain SingleStringNode2 whose
        // Value is the same key as its label (ajbc), not a link. BuildSecondaryFlow passes the
        // same key and label (akqj, ajbc) to AppendStep.
        SingleStringNode2 value9 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux(), registry) as SingleStringNode2;
        value9.Value = Core2.ResourceKeys.ajbc();
        node9.SetExpression(value9);

        // The reference element's label is bmzr, the same key BuildSecondaryFlow uses as its
        // method name. The element points at the registry's base library, and its one child
        // carries ref9. It is attached later as node9.Child, which places it between node9 and
        // node10 in the chain.
        ReferenceElement element9 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
        element9.Label2(Core2.ResourceKeys.bmzr());
        element9.ReferenceName2(registry.GetBaseLibrary());
        element9.Indent2(1);
        element9.Footer2(Core2.ResourceKeys.ahxj());
        NamedValueNode item9 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        item9.SetValue(ref9);
        element9.Children().Add(item9);

        KeyedLookupNode node10 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node10.SetKey(Core2.ResourceKeys.bmzs());
        node10.SetLabel(Core2.ResourceKeys.bmzt());
        string ref10 = registry.AddType(Core2.ResourceKeys.bmzs(), Core2.ResourceKeys.bmzt(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node10.SetReference(ref10);
        SingleStringNode2 value10 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux(), registry) as SingleStringNode2;
        value10.Value = Core2.ResourceKeys.bmzt();
        node10.SetExpression(value10);

        // Element10 refers to ref10 through ReferenceName2, with node10's key as its footer, yet
        // its child value is ref9. Both node9 and node10 must therefore stay declared above it.
        ReferenceElement element10 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
        element10.Label2(Core2.ResourceKeys.bmzu());
        element10.ReferenceName2(ref10);
        element10.Indent2(1);
        element10.Footer2(Core2.ResourceKeys.bmzs());
        NamedValueNode item10 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        item10.SetValue(ref9);
        element10.Children().Add(item10);

        KeyedLookupNode node11 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node11.SetKey(Core2.ResourceKeys.bmzv());
        node11.SetLabel(Core2.ResourceKeys.ajbc());
        string ref11 = registry.AddType(Core2.ResourceKeys.bmzv(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node11.SetReference(ref11);

        // Link11 targets ref10 and has Indent2(3) for its three value children. They are added in
        // the order ref3, ref5, ref4, which differs from the order the nodes were declared.
        LinkElement link11 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link11.Label2(Core2.ResourceKeys.bmzw());
        link11.LinkTarget2(ref10);
        link11.Indent2(3);
        link11.Footer2(Core2.ResourceKeys.bmzs());
        NamedValueNode item11a = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        item11a.SetValue(ref3);
        link11.Children().Add(item11a);
        NamedValueNode item11b = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        item11b.SetValue(ref5);
        link11.Children().Add(item11b);
        NamedValueNode item11c = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        item11c.SetValue(ref4);
        link11.Children().Add(item11c);
        node11.SetExpression(link11);

        KeyedLookupNode node12 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node12.SetKey(Core2.ResourceKeys.bmzx());
        node12.SetLabel(Core2.ResourceKeys.aipx());
        string ref12 = registry.AddType(Core2.ResourceKeys.bmzx(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node12.SetReference(ref12);

        // Link12 uses the same single-text-child pattern as nodes three to eight. It targets ref11
        // with node11's key bmzv as footer, so node12 depends on node11 and not on node2.
        LinkElement link12 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        link12.Label2(Core2.ResourceKeys.aqib());
        link12.LinkTarget2(ref11);
        link12.Indent2(1);
        link12.Footer2(Core2.ResourceKeys.bmzv());
        TextValueNode2 text12 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text12.SetText(Core2.ResourceKeys.bmzx());
        link12.Children().Add(text12);
        node12.SetExpression(link12);

        KeyedLookupNode node13 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
        node13.SetKey(Core2.ResourceKeys.akjz());
        node13.SetLabel(Core2.ResourceKeys.aipx());
        string ref13 = registry.AddType(Core2.ResourceKeys.akjz(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
        node13.SetReference(ref13);

        // Node13's expression is a ValueElement with no children. It passes the same key (auzn) to
        // both Value2 and Footer2.
        ValueElement valueElement13 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), registry) as ValueElement;
        valueElement13.Label2(Core2.ResourceKeys.bmzy());
        valueElement13.Value2(Core2.ResourceKeys.auzn());
        valueElement13.Indent2(0);
        valueElement13.Footer2(Core2.ResourceKeys.auzn());
        node13.SetExpression(valueElement13);

        // The table is configured with Count(0) and IsEnabled(true), and then receives a key node,
        // an item node and a footer node in turn. It hangs below node13 as the deepest point of
        // the chain.
        TableNode table = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), registry) as TableNode;
        table.Count(0);
        table.IsEnabled(true);

        // The table's key link points at the base library with footer ahxj, the same pairing
        // element9 uses. Nine children made by _CreateShape follow, and a tenth from
        // CreateNamedNode closes the list.
        LinkElement tableLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
        tableLink.Label2(Core2.ResourceKeys.bmzz());
        tableLink.LinkTarget2(registry.GetBaseLibrary());
        tableLink.Indent2(9);
        tableLink.Footer2(Core2.ResourceKeys.ahxj());
        // The value children go in this order: ref12, ref13, ref12, an unset text node, ref8,
        // ref7, the text bnaa, ref6 and ref13. Because ref12 and ref13 each appear twice, nodes
        // twelve and thirteen must exist before the table is built.
        NamedValueNode tableItem1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem1.SetValue(ref12);
        tableLink.Children().Add(tableItem1);
        NamedValueNode tableItem2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem2.SetValue(ref13);
        tableLink.Children().Add(tableItem2);
        NamedValueNode tableItem3 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem3.SetValue(ref12);
        tableLink.Children().Add(tableItem3);
        TextValueNode2 tableItem4 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        tableLink.Children().Add(tableItem4);
        NamedValueNode tableItem5 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem5.SetValue(ref8);
        tableLink.Children().Add(tableItem5);
        NamedValueNode tableItem6 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem6.SetValue(ref7);
        tableLink.Children().Add(tableItem6);
        TextValueNode2 tableItem7 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        tableItem7.SetText(Core2.ResourceKeys.bnaa());
        tableLink.Children().Add(tableItem7);
        NamedValueNode tableItem8 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem8.SetValue(ref6);
        tableLink.Children().Add(tableItem8);
        NamedValueNode tableItem9 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        tableItem9.SetValue(ref13);
        tableLink.Children().Add(tableItem9);
        // CreateNamedNode receives ahpr, the same resource key passed as the last two arguments of
        // every AddType call in this method.
        tableLink.Children().Add(Core.ScriptHelper.CreateNamedNode(registry, Core2.ResourceKeys.ahpr()));

        table.KeyNode(tableLink);

        // The item node is a SingleStringNode holding bnab. Its content is the reference element
        // assigned to its Child below, and table.ItemNode then takes the wrapper, not the element.
        SingleStringNode itemNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(), registry) as SingleStringNode;
        itemNode.SetValue(Core2.ResourceKeys.bnab());

        // Three children: ref1, the text bnad and ref13. Indent2(3) matches that count.
        ReferenceElement itemElement = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
        itemElement.Label2(Core2.ResourceKeys.bnac());
        itemElement.ReferenceName2(registry.GetBaseLibrary());
        itemElement.Indent2(3);
        itemElement.Footer2(Core2.ResourceKeys.ahxj());
        NamedValueNode itemValue1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        itemValue1.SetValue(ref1);
        itemElement.Children().Add(itemValue1);
        TextValueNode2 itemText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        itemText.SetText(Core2.ResourceKeys.bnad());
        itemElement.Children().Add(itemText);
        NamedValueNode itemValue2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        itemValue2.SetValue(ref13);
        itemElement.Children().Add(itemValue2);

        itemNode.Child = itemElement;
        table.ItemNode(itemNode);

        // The footer is built exactly like the item node. It differs only in its own value (bmfr)
        // and in the middle text child (bnae instead of bnad). It still refers to ref1 and ref13.
        SingleStringNode footerNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(), registry) as SingleStringNode;
        footerNode.SetValue(Core2.ResourceKeys.bmfr());

        ReferenceElement footerElement = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
        footerElement.Label2(Core2.ResourceKeys.bnac());
        footerElement.ReferenceName2(registry.GetBaseLibrary());
        footerElement.Indent2(3);
        footerElement.Footer2(Core2.ResourceKeys.ahxj());
        NamedValueNode footerValue1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        footerValue1.SetValue(ref1);
        footerElement.Children().Add(footerValue1);
        TextValueNode2 footerText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        footerText.SetText(Core2.ResourceKeys.bnae());
        footerElement.Children().Add(footerText);
        NamedValueNode footerValue2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
        footerValue2.SetValue(ref13);
        footerElement.Children().Add(footerValue2);

        footerNode.Child = footerElement;
        table.FooterNode(footerNode);

        // These assignments wire the chain from the inside out. Each node or reference element
        // already exists, so the order here only matters for readability.
        node13.Child = table;

        node12.Child = node13;

        node11.Child = node12;

        element10.Child = node11;

        node10.Child = element10;

        // The chain runs node9 → element9 → node10 → element10 → node11. It interleaves the two
        // reference elements with the keyed nodes instead of attaching them as expressions.
        element9.Child = node10;

        node9.Child = element9;

        node8.Child = node9;

        node7.Child = node8;

        node6.Child = node7;

        node5.Child = node6;

        node4.Child = node5;

        node3.Child = node4;

        node2.Child = node3;

        node1.Child = node2;
        // Only node1 is handed to EmitStep. The language argument fixes the output as ZmScript,
        // and e is passed through unchanged.
        Core.ScriptHelper.EmitStep(method, catalog, node1, registry, e, DallaRen.LanguageType.ZmScript);
    }

    /// <summary>
    /// Produces a second method, named by the same key bmzr that labels element9 in BuildMainFlow.
    /// Its body is two reference elements, each holding a text child and a ValueElement. It uses
    /// its own catalog and registry, and AppendStep supplies the single reference instead of keyed
    /// lookup nodes.
    /// </summary>
    internal void BuildSecondaryFlow(ClassDef c, QuanoTec.Sys.Model.SysGlobal e)
    {
        ItemCatalog catalog = new ItemCatalog();
        TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
        MethodDef method = c.CreateMethod(Core2.ResourceKeys.bmzr(), Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bnaf());
        // AppendStep runs before AddBaseImports here, whereas BuildMainFlow calls AddBaseImports
        // before its first AddType. It receives the registry and method together with node9's key
        // and label from the main flow, plus ahpr. The string it returns is the reference used by
        // both elements below.
        string step = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.akqj(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr());

        registry.AddBaseImports();
        // The element's footer akqj is the key given to AppendStep, following the
        // footer-equals-target-key rule of BuildMainFlow. Indent2(2) matches its two children: the
        // text bnag and value1.
        ReferenceElement element1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
        element1.Label2(Core2.ResourceKeys.ajbf());
        element1.ReferenceName2(step);
        element1.Indent2(2);
        element1.Footer2(Core2.ResourceKeys.akqj());
        TextValueNode2 text1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text1.SetText(Core2.ResourceKeys.bnag());
        element1.Children().Add(text1);

        // Value1 has label aqib, uses bkpo as both value and footer, and has one text child. It
        // becomes element1's second child, not its Child.
        ValueElement value1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), registry) as ValueElement;
        value1.Label2(Core2.ResourceKeys.aqib());
        value1.Value2(Core2.ResourceKeys.bkpo());
        value1.Indent2(1);
        value1.Footer2(Core2.ResourceKeys.bkpo());
        TextValueNode2 text2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text2.SetText(Core2.ResourceKeys.bnah());
        value1.Children().Add(text2);
        element1.Children().Add(value1);

        // Element2 copies element1's label, reference, indent and footer. It differs only in its
        // text children (bnai, and bnaj inside value2).
        ReferenceElement element2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
        element2.Label2(Core2.ResourceKeys.ajbf());
        element2.ReferenceName2(step);
        element2.Indent2(2);
        element2.Footer2(Core2.ResourceKeys.akqj());
        TextValueNode2 text3 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text3.SetText(Core2.ResourceKeys.bnai());
        element2.Children().Add(text3);

        ValueElement value2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), registry) as ValueElement;
        value2.Label2(Core2.ResourceKeys.aqib());
        value2.Value2(Core2.ResourceKeys.bkpo());
        value2.Indent2(1);
        value2.Footer2(Core2.ResourceKeys.bkpo());
        TextValueNode2 text4 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
        text4.SetText(Core2.ResourceKeys.bnaj());
        value2.Children().Add(text4);

        element2.Children().Add(value2);
        // Element2 follows element1 through Child, while each element's ValueElement stays inside
        // its own Children list.
        element1.Child = element2;

        // Element1 is the root of this method's body. It is emitted as ZmScript with this call's
        // own catalog and registry.
        Core.ScriptHelper.EmitStep(method, catalog, element1, registry, e, DallaRen.LanguageType.ZmScript);
    }
}
