/*
 * Builds one generated method for a class definition. It first adds the method's input steps. It
 * then builds a tree of flow nodes that point at one another through names returned by a shared
 * type registry, and hands the tree's root to the emitter. The catalog and registry are created
 * once and passed through every step call, every shape factory call and the final emit, so they
 * are the shared state of the whole build. Control runs straight down: steps, base imports, node
 * creation with each node's settings, child linking from the deepest node upward, then emission.
 */
using Core2;

namespace CodeGeneration
{
    internal partial class FlowScriptBuilder4 : Core.ScriptHelper
    {
        /// <summary>
        /// Builds one method on classDef and emits it as DallaRen script. The method gets its input
        /// steps first, then a single node tree rooted at lookup1. sysGlobal is used only by the
        /// final EmitStep call. Nothing is written out until that call, so every node must be
        /// created and linked before it runs.
        /// </summary>
        internal void BuildScriptFlow2(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            #region 入口

            // The same catalog instance goes to CreateFlow here and to EmitStep at the end.
            // Swapping it between the two calls would separate what the registry was created with
            // from what the emitter receives.
            Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
            // Every AppendStep, AddType, _CreateShape and EmitStep call below gets this registry,
            // and it also supplies the GetBaseSupport and GetBaseLibrary targets. All node
            // creation therefore depends on this one instance.
            App.Export.TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);

            // The method is created from three ResourceKeys values. The second, aqon, appears
            // again later as lookup2's label and as both the value and the footer of
            // valueElement1.
            Nodes.MethodDef method = classDef.CreateMethod(ResourceKeys.bmig(), ResourceKeys.aqon(), ResourceKeys.bnia());

            // Each AppendStep adds a step to method and returns a name. param1 to param6 keep
            // those names so that NamedValueNode values, PairStringNode second values and
            // ReferenceNode2 aliases below can point back at the steps. The steps are appended in
            // exactly this order.
            string param1 = Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.aycp(), ResourceKeys.aipx(), ResourceKeys.bnib());
            string param2 = Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.akju(), ResourceKeys.aipx(), ResourceKeys.bnic());
            // The name this call returns is not stored, so no node below refers to it by name. The
            // step is still added to method like the others.
            Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.bnid(), ResourceKeys.aizj(), ResourceKeys.bnie());
            // Apart from the discarded step above, this is the only step whose middle argument is
            // not aipx. param3 is used most widely below: it is the Alias of all four
            // ReferenceNode2 nodes, the SecondValue of all three PairStringNode nodes, and
            // named9's value under textElement1.
            string param3 = Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.bnbf(), ResourceKeys.bnif(), ResourceKeys.bnfa());
            // param4 is read twice, by named14 inside table4's key and by named15 under
            // refElement10. param5 is read only by named16 under refElement11.
            string param4 = Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.bnaz(), ResourceKeys.aipx(), ResourceKeys.bnig());
            string param5 = Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.bmzo(), ResourceKeys.aipx(), ResourceKeys.bnih());
            // param6 is read only once, by named20, which is the second child of refElement14 near
            // the bottom of the main chain.
            string param6 = Core.ScriptHelper.AppendStep(registry, method, ResourceKeys.akjz(), ResourceKeys.aipx(), ResourceKeys.bnii());

            #endregion

            #region 主流程

            // AddBaseImports is called once. It comes after all steps are appended and before the
            // first shape is created or any type is registered.
            registry.AddBaseImports();

            // Each result of _CreateShape goes through an "as" cast with no null check. The ResourceKeys
            // id passed in must therefore produce exactly the cast type, or the next member call
            // throws NullReferenceException. Every lookup repeats its key and label in
            // SetKey/SetLabel and in agrc, and both copies must stay identical. Every node that
            // refers to a lookup's registered name sits below that lookup in the finished tree.
            var lookup1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup1.SetKey(ResourceKeys.bnij());
            lookup1.SetLabel(ResourceKeys.ajbp());
            // AddType returns the registered name. SetReference stores that name on the lookup,
            // and later nodes use the same name to point back at this lookup (link2 does so for
            // lookup1). Every AddType call in this method passes ahpr as both its third and fourth
            // arguments.
            var lookupName1 = registry.AddType(ResourceKeys.bnij(), ResourceKeys.ajbp(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup1.SetReference(lookupName1);

            var single1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as ActionModels.SingleStringNode2;
            // single1's Value repeats lookup1's label, ajbp. Lookups 5, 6, 7 and 12 follow the
            // same pattern, with bane as both the label and the SingleStringNode2 value.
            single1.Value = ResourceKeys.ajbp();
            lookup1.SetExpression(single1);

            var lookup2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup2.SetKey(ResourceKeys.awuc());
            lookup2.SetLabel(ResourceKeys.aqon());
            var lookupName2 = registry.AddType(ResourceKeys.awuc(), ResourceKeys.aqon(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup2.SetReference(lookupName2);

            // valueElement1 passes the same key, aqon, to Value2 and Footer2. Every ValueElement
            // and TextElement in this method has a footer equal to its Value2 or Text2 argument.
            var valueElement1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as AndroidWriting.ValueElement;
            valueElement1.Label2(ResourceKeys.blwc());
            valueElement1.Value2(ResourceKeys.aqon());
            // In every element of this method, the Indent2 argument equals the number of nodes
            // added to its Children(). For example, 0 here and for link1, 1 for link2, 2 for
            // refElement3, and 3 for refElement1. Keep the two in step when a child is added or
            // removed.
            valueElement1.Indent2(0);
            valueElement1.Footer2(ResourceKeys.aqon());
            // SetExpression attaches an element as the lookup's expression. This is separate from
            // the lookup's Child, which is assigned only in the linking statements further down.
            lookup2.SetExpression(valueElement1);

            var lookup3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup3.SetKey(ResourceKeys.aqha());
            lookup3.SetLabel(ResourceKeys.aslr());
            var lookupName3 = registry.AddType(ResourceKeys.aqha(), ResourceKeys.aslr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup3.SetReference(lookupName3);

            // link1 and link5 both take registry.GetBaseSupport() as target with ajca as footer. link1 has
            // no children, which matches its Indent2 of 0.
            var link1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as AndroidWriting.LinkElement;
            link1.Label2(ResourceKeys.aslq());
            link1.LinkTarget2(registry.GetBaseSupport());
            link1.Indent2(0);
            link1.Footer2(ResourceKeys.ajca());
            lookup3.SetExpression(link1);

            var lookup4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup4.SetKey(ResourceKeys.auhq());
            lookup4.SetLabel(ResourceKeys.aipx());
            var lookupName4 = registry.AddType(ResourceKeys.auhq(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup4.SetReference(lookupName4);

            // link2 targets lookupName1 and uses bnij, the key lookup1 was registered under, as
            // its footer. link3, link4 and each ReferenceElement that names a lookup do the same,
            // with the footer copying the referenced lookup's key. A changed key must be changed
            // in these footers too.
            var link2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as AndroidWriting.LinkElement;
            link2.Label2(ResourceKeys.beee());
            link2.LinkTarget2(lookupName1);
            link2.Indent2(1);
            link2.Footer2(ResourceKeys.bnij());
            var text1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text1.SetText(ResourceKeys.ajzq());
            // link2 has a single child, a text node, which matches its Indent2 of 1. Elements with
            // several children below add them in the order text, then named value, then literal,
            // where each is present.
            link2.Children().Add(text1);
            lookup4.SetExpression(link2);

            var lookup5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup5.SetKey(ResourceKeys.bnik());
            lookup5.SetLabel(ResourceKeys.bane());
            var lookupName5 = registry.AddType(ResourceKeys.bnik(), ResourceKeys.bane(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup5.SetReference(lookupName5);

            var single2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as ActionModels.SingleStringNode2;
            single2.Value = ResourceKeys.bane();
            lookup5.SetExpression(single2);

            // refElement1 to refElement4 all reference lookupName5 with footer bnik. The first two
            // use label bnft and Indent2 3, and differ only in their text key and in taking param1
            // or param2. The last two use label bnff and Indent2 2, with no named value child.
            var refElement1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement1.Label2(ResourceKeys.bnft());
            refElement1.ReferenceName2(lookupName5);
            refElement1.Indent2(3);
            refElement1.Footer2(ResourceKeys.bnik());
            var text2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text2.SetText(ResourceKeys.assf());
            refElement1.Children().Add(text2);
            var named1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named1.SetValue(param1);
            refElement1.Children().Add(named1);
            var literal1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal1.SetValue(ResourceKeys.bngi());
            // bngi is the closing literal of refElement1, 2, 5, 6 and 7. aizx closes refElement3
            // and 4, blvo closes refElement10 and 11, and akfx closes refElement8.
            refElement1.Children().Add(literal1);

            var refElement2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement2.Label2(ResourceKeys.bnft());
            refElement2.ReferenceName2(lookupName5);
            refElement2.Indent2(3);
            refElement2.Footer2(ResourceKeys.bnik());
            var text3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text3.SetText(ResourceKeys.assg());
            refElement2.Children().Add(text3);
            var named2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named2.SetValue(param2);
            refElement2.Children().Add(named2);
            var literal2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal2.SetValue(ResourceKeys.bngi());
            refElement2.Children().Add(literal2);

            // refElement3 and refElement4 differ only in their text key, bnil or bnim. Each has
            // two children, text then literal aizx, which matches Indent2(2).
            var refElement3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement3.Label2(ResourceKeys.bnff());
            refElement3.ReferenceName2(lookupName5);
            refElement3.Indent2(2);
            refElement3.Footer2(ResourceKeys.bnik());
            var text4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text4.SetText(ResourceKeys.bnil());
            refElement3.Children().Add(text4);
            var literal3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal3.SetValue(ResourceKeys.aizx());
            refElement3.Children().Add(literal3);

            var refElement4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement4.Label2(ResourceKeys.bnff());
            refElement4.ReferenceName2(lookupName5);
            refElement4.Indent2(2);
            refElement4.Footer2(ResourceKeys.bnik());
            var text5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text5.SetText(ResourceKeys.bnim());
            refElement4.Children().Add(text5);
            var literal4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal4.SetValue(ResourceKeys.aizx());
            refElement4.Children().Add(literal4);

            // Each of the four tables is given Count(0) and IsEnabled(false). table1's key is
            // memberType1 with no MemberType assigned, while table4's memberType2 wraps
            // valueElement4.
            var table1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as PageGeneration.TableNode;
            table1.Count(0);
            table1.IsEnabled(false);
            var memberType1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqip(), registry) as PageGeneration.MemberTypeSpec;
            table1.KeyNode(memberType1);

            // lookup6 and lookup7 do not continue the main chain. They head the chain that
            // table1.ItemNode receives further down, and both use label bane with a
            // SingleStringNode2 expression of the same value.
            var lookup6 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup6.SetKey(ResourceKeys.bnin());
            lookup6.SetLabel(ResourceKeys.bane());
            var lookupName6 = registry.AddType(ResourceKeys.bnin(), ResourceKeys.bane(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup6.SetReference(lookupName6);

            var single3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as ActionModels.SingleStringNode2;
            single3.Value = ResourceKeys.bane();
            lookup6.SetExpression(single3);

            var lookup7 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup7.SetKey(ResourceKeys.bnio());
            lookup7.SetLabel(ResourceKeys.bane());
            var lookupName7 = registry.AddType(ResourceKeys.bnio(), ResourceKeys.bane(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup7.SetReference(lookupName7);

            var single4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as ActionModels.SingleStringNode2;
            single4.Value = ResourceKeys.bane();
            lookup7.SetExpression(single4);

            // refElement5, 6 and 7 all reference lookupName6 with footer bnin and Indent2 3. Their
            // text keys are ajsv, bnip and anix. refElement5 and 6 each take named param1 and
            // literal bngi as their other two children.
            var refElement5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement5.Label2(ResourceKeys.bnft());
            refElement5.ReferenceName2(lookupName6);
            refElement5.Indent2(3);
            refElement5.Footer2(ResourceKeys.bnin());
            var text6 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text6.SetText(ResourceKeys.ajsv());
            refElement5.Children().Add(text6);
            var named3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named3.SetValue(param1);
            refElement5.Children().Add(named3);
            var literal5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal5.SetValue(ResourceKeys.bngi());
            refElement5.Children().Add(literal5);

            var refElement6 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement6.Label2(ResourceKeys.bnft());
            refElement6.ReferenceName2(lookupName6);
            refElement6.Indent2(3);
            refElement6.Footer2(ResourceKeys.bnin());
            var text7 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text7.SetText(ResourceKeys.bnip());
            refElement6.Children().Add(text7);
            var named4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named4.SetValue(param1);
            refElement6.Children().Add(named4);
            var literal6 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal6.SetValue(ResourceKeys.bngi());
            refElement6.Children().Add(literal6);

            var refElement7 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement7.Label2(ResourceKeys.bnft());
            refElement7.ReferenceName2(lookupName6);
            refElement7.Indent2(3);
            refElement7.Footer2(ResourceKeys.bnin());
            var text8 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text8.SetText(ResourceKeys.anix());
            refElement7.Children().Add(text8);

            // text9 is added with no SetText call, unlike every other text node here except
            // text15. It still counts as one of refElement7's three children, between text8 and
            // literal7.
            var text9 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            refElement7.Children().Add(text9);

            var literal7 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal7.SetValue(ResourceKeys.bngi());
            refElement7.Children().Add(literal7);

            // lookup8 registers under bniq with label ahwb. Its expression, link3, points at
            // lookupName3 rather than at a lookup inside table1's item chain.
            var lookup8 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup8.SetKey(ResourceKeys.bniq());
            lookup8.SetLabel(ResourceKeys.ahwb());
            var lookupName8 = registry.AddType(ResourceKeys.bniq(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup8.SetReference(lookupName8);

            var link3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as AndroidWriting.LinkElement;
            link3.Label2(ResourceKeys.axxe());
            link3.LinkTarget2(lookupName3);
            link3.Indent2(2);
            link3.Footer2(ResourceKeys.aqha());
            var text10 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            // The text is Context.LowerAlias followed by bnir, so it varies with the context's
            // alias. named5 then points at lookupName6, which sits above lookup8 in the same item
            // chain.
            text10.SetText(Context.LowerAlias + ResourceKeys.bnir());
            link3.Children().Add(text10);
            var named5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named5.SetValue(lookupName6);
            link3.Children().Add(named5);
            lookup8.SetExpression(link3);

            // reference1 and reference2 both take param3 as Alias. reference1 targets lookupName8,
            // the name of its own enclosing lookup. reference2 targets literal akfx and becomes
            // reference1's Child at the bottom of table1's item chain.
            var reference1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ActionModels.ReferenceNode2;
            reference1.Name2 = ResourceKeys.axzy();
            reference1.Alias = param3;
            var named6 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named6.SetValue(lookupName8);
            reference1.Target = named6;

            var reference2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ActionModels.ReferenceNode2;
            reference2.Name2 = ResourceKeys.axrt();
            reference2.Alias = param3;
            var literal8 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal8.SetValue(ResourceKeys.akfx());
            reference2.Target = literal8;

            reference1.Child = reference2;

            lookup8.Child = reference1;

            // These assignments complete table1's item chain from the bottom up: lookup6 → lookup7
            // → refElement5 → refElement6 → refElement7 → lookup8 → reference1 → reference2.
            // ItemNode receives only the head, lookup6, and the rest hangs from it through Child.
            refElement7.Child = lookup8;
            refElement6.Child = refElement7;
            refElement5.Child = refElement6;
            lookup7.Child = refElement5;
            lookup6.Child = lookup7;
            table1.ItemNode(lookup6);

            // table2 pairs a key and an item that share a name. pair1's FirstValue and
            // reference3's Name2 are both akez, both use param3, and reference3 targets param1.
            // table3 repeats this shape with avvz. Within each table the two keys match, so a
            // change to one should also be made to the other.
            var table2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as PageGeneration.TableNode;
            table2.Count(0);
            table2.IsEnabled(false);
            var valueElement2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as AndroidWriting.ValueElement;
            // valueElement2, 3 and 4 share label bksa, value and footer auzn, and Indent2(1). Each
            // holds exactly one child: pair1, pair2 and named14 respectively.
            valueElement2.Label2(ResourceKeys.bksa());
            valueElement2.Value2(ResourceKeys.auzn());
            valueElement2.Indent2(1);
            valueElement2.Footer2(ResourceKeys.auzn());
            var pair1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as ActionModels.PairStringNode;
            pair1.FirstValue = ResourceKeys.akez();
            pair1.SecondValue = param3;
            valueElement2.Children().Add(pair1);
            table2.KeyNode(valueElement2);

            var reference3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ActionModels.ReferenceNode2;
            reference3.Name2 = ResourceKeys.akez();
            reference3.Alias = param3;
            var named7 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named7.SetValue(param1);
            reference3.Target = named7;
            table2.ItemNode(reference3);

            var table3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as PageGeneration.TableNode;
            table3.Count(0);
            table3.IsEnabled(false);
            var valueElement3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as AndroidWriting.ValueElement;
            valueElement3.Label2(ResourceKeys.bksa());
            valueElement3.Value2(ResourceKeys.auzn());
            valueElement3.Indent2(1);
            valueElement3.Footer2(ResourceKeys.auzn());
            var pair2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as ActionModels.PairStringNode;
            pair2.FirstValue = ResourceKeys.avvz();
            pair2.SecondValue = param3;
            valueElement3.Children().Add(pair2);
            table3.KeyNode(valueElement3);

            var reference4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ActionModels.ReferenceNode2;
            reference4.Name2 = ResourceKeys.avvz();
            reference4.Alias = param3;
            var named8 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named8.SetValue(param1);
            reference4.Target = named8;
            table3.ItemNode(reference4);

            // textElement1 uses bnis as both its text and footer. Its two children refer to param3
            // and lookupName2, and lookup2 is an ancestor of textElement1 in the main chain.
            var textElement1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcwh(), registry) as AndroidWriting.TextElement;
            textElement1.Label2(ResourceKeys.bkym());
            textElement1.Text2(ResourceKeys.bnis());
            textElement1.Indent2(2);
            textElement1.Footer2(ResourceKeys.bnis());
            var named9 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named9.SetValue(param3);
            textElement1.Children().Add(named9);
            var named10 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named10.SetValue(lookupName2);
            textElement1.Children().Add(named10);

            var lookup9 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            // This key is not a plain ResourceKeys value: it is prefixed with Context.LowerAlias,
            // so the registered name changes with the context. The concatenation is written out
            // separately here and in AddType, and both must produce the same string.
            lookup9.SetKey(Context.LowerAlias + ResourceKeys.bnit());
            lookup9.SetLabel(ResourceKeys.ahwb());
            var lookupName9 = registry.AddType(Context.LowerAlias + ResourceKeys.bnit(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup9.SetReference(lookupName9);
            // Unlike the other lookups, lookup9 takes a PairStringNode as its expression. Its
            // first value is axkd and its second is param3.
            var pair3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as ActionModels.PairStringNode;
            pair3.FirstValue = ResourceKeys.axkd();
            pair3.SecondValue = param3;
            lookup9.SetExpression(pair3);

            // refElement8 and refElement9 reference lookupName5 again, with footer bnik, even
            // though lookup5 lies well above them. refElement8 closes with literal akfx.
            // refElement9 instead ends with a named value for lookupName9, the lookup directly
            // above it.
            var refElement8 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement8.Label2(ResourceKeys.bnff());
            refElement8.ReferenceName2(lookupName5);
            refElement8.Indent2(2);
            refElement8.Footer2(ResourceKeys.bnik());
            var text11 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text11.SetText(ResourceKeys.bniu());
            refElement8.Children().Add(text11);
            var literal9 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal9.SetValue(ResourceKeys.akfx());
            refElement8.Children().Add(literal9);

            var refElement9 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement9.Label2(ResourceKeys.bnff());
            refElement9.ReferenceName2(lookupName5);
            refElement9.Indent2(2);
            refElement9.Footer2(ResourceKeys.bnik());
            var text12 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text12.SetText(ResourceKeys.bniv());
            refElement9.Children().Add(text12);
            var named11 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named11.SetValue(lookupName9);
            refElement9.Children().Add(named11);

            var lookup10 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup10.SetKey(ResourceKeys.ayag());
            lookup10.SetLabel(ResourceKeys.ahwb());
            var lookupName10 = registry.AddType(ResourceKeys.ayag(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup10.SetReference(lookupName10);

            // link4 repeats link3's label, target and footer (axxe, lookupName3, aqha). It differs
            // only in its text key azdw and in pointing its named child at lookupName5 instead of
            // lookupName6.
            var link4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as AndroidWriting.LinkElement;
            link4.Label2(ResourceKeys.axxe());
            link4.LinkTarget2(lookupName3);
            link4.Indent2(2);
            link4.Footer2(ResourceKeys.aqha());
            var text13 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text13.SetText(ResourceKeys.azdw());
            link4.Children().Add(text13);
            var named12 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named12.SetValue(lookupName5);
            link4.Children().Add(named12);
            lookup10.SetExpression(link4);

            var lookup11 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup11.SetKey(ResourceKeys.bmni());
            lookup11.SetLabel(ResourceKeys.ajbc());
            var lookupName11 = registry.AddType(ResourceKeys.bmni(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup11.SetReference(lookupName11);

            // link5 shares its GetBaseSupport target and ajca footer with link1. It has one child,
            // the qualified1 tree built next, which is why its Indent2 is 1.
            var link5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as AndroidWriting.LinkElement;
            link5.Label2(ResourceKeys.bnhl());
            link5.LinkTarget2(registry.GetBaseSupport());
            link5.Indent2(1);
            link5.Footer2(ResourceKeys.ajca());

            // The two QualifiedNameSpec nodes nest: qualified1's FirstType is qualified2 and its
            // SecondType is text15. qualified2 holds text14 (bniw) and a named value for
            // lookupName10. Both set FirstName to ahzf.
            var qualified1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcyw(), registry) as PageGeneration.QualifiedNameSpec;
            qualified1.FirstName = ResourceKeys.ahzf();

            var qualified2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcyw(), registry) as PageGeneration.QualifiedNameSpec;
            qualified2.FirstName = ResourceKeys.ahzf();

            var text14 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text14.SetText(ResourceKeys.bniw());
            qualified2.FirstType = text14;

            var named13 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named13.SetValue(lookupName10);
            qualified2.SecondType = named13;

            qualified1.FirstType = qualified2;

            var text15 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            qualified1.SecondType = text15;

            link5.Children().Add(qualified1);
            lookup11.SetExpression(link5);
            // table4's key wraps valueElement4, which holds a named value for param4, inside
            // memberType2. This is the only MemberTypeSpec here that gets a MemberType.
            var table4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as PageGeneration.TableNode;
            table4.Count(0);
            table4.IsEnabled(false);
            var memberType2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqip(), registry) as PageGeneration.MemberTypeSpec;
            var valueElement4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as AndroidWriting.ValueElement;
            valueElement4.Label2(ResourceKeys.bksa());
            valueElement4.Value2(ResourceKeys.auzn());
            valueElement4.Indent2(1);
            valueElement4.Footer2(ResourceKeys.auzn());
            var named14 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named14.SetValue(param4);
            valueElement4.Children().Add(named14);
            memberType2.MemberType = valueElement4;
            table4.KeyNode(memberType2);

            // lookup12 heads table4's item chain. Its two bnft references pass param4 and param5
            // and close with literal blvo. The two bnff ones point to lookupName10 and
            // lookupName12, each as a named child.
            var lookup12 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookup12.SetKey(ResourceKeys.bnix());
            lookup12.SetLabel(ResourceKeys.bane());
            var lookupName12 = registry.AddType(ResourceKeys.bnix(), ResourceKeys.bane(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup12.SetReference(lookupName12);

            var single5 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as ActionModels.SingleStringNode2;
            single5.Value = ResourceKeys.bane();
            lookup12.SetExpression(single5);

            var refElement10 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement10.Label2(ResourceKeys.bnft());
            refElement10.ReferenceName2(lookupName12);
            refElement10.Indent2(3);
            refElement10.Footer2(ResourceKeys.bnix());
            var text16 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text16.SetText(ResourceKeys.bnfv());
            refElement10.Children().Add(text16);
            var named15 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named15.SetValue(param4);
            refElement10.Children().Add(named15);
            var literal10 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal10.SetValue(ResourceKeys.blvo());
            refElement10.Children().Add(literal10);

            var refElement11 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement11.Label2(ResourceKeys.bnft());
            refElement11.ReferenceName2(lookupName12);
            refElement11.Indent2(3);
            refElement11.Footer2(ResourceKeys.bnix());
            var text17 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text17.SetText(ResourceKeys.bnfu());
            refElement11.Children().Add(text17);
            var named16 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named16.SetValue(param5);
            refElement11.Children().Add(named16);
            var literal11 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            literal11.SetValue(ResourceKeys.blvo());
            refElement11.Children().Add(literal11);

            var refElement12 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement12.Label2(ResourceKeys.bnff());
            refElement12.ReferenceName2(lookupName12);
            refElement12.Indent2(2);
            refElement12.Footer2(ResourceKeys.bnix());
            var text18 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text18.SetText(ResourceKeys.bniy());
            refElement12.Children().Add(text18);
            var named17 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named17.SetValue(lookupName10);
            refElement12.Children().Add(named17);

            // refElement13 references lookupName3 with footer aqha, following the same
            // key-as-footer pattern, but uses its own label aydo. Its named child points at
            // lookupName12, the lookup that starts this item chain.
            var refElement13 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement13.Label2(ResourceKeys.aydo());
            refElement13.ReferenceName2(lookupName3);
            refElement13.Indent2(2);
            refElement13.Footer2(ResourceKeys.aqha());
            var text19 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            text19.SetText(ResourceKeys.azdy());
            refElement13.Children().Add(text19);
            var named18 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named18.SetValue(lookupName12);
            refElement13.Children().Add(named18);

            // These lines link table4's item chain from the bottom up: lookup12 → refElement10 →
            // refElement11 → refElement12 → refElement13. ItemNode then receives only lookup12.
            refElement12.Child = refElement13;
            refElement11.Child = refElement12;
            refElement10.Child = refElement11;
            lookup12.Child = refElement10;
            table4.ItemNode(lookup12);

            var refElement14 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            refElement14.Label2(ResourceKeys.bnap());
            // This reference uses registry.GetBaseLibrary() rather than a lookup name, so its agwt is not
            // the key of any lookup here.
            refElement14.ReferenceName2(registry.GetBaseLibrary());
            refElement14.Indent2(2);
            refElement14.Footer2(ResourceKeys.ahxj());
            var named19 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named19.SetValue(lookupName11);
            refElement14.Children().Add(named19);
            var named20 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named20.SetValue(param6);
            refElement14.Children().Add(named20);
            // container1 is named alrh, and its body is a named value for lookupName2. It becomes
            // refElement14's Child and is the deepest node of the main chain.
            var container1 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ActionModels.ContainerStep;
            container1.SetName(ResourceKeys.alrh());
            var named21 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            named21.SetValue(lookupName2);
            container1.SetBody(named21);
            // From here to lookup1 the main chain is linked from its deepest node upward: lookup1
            // → lookup2 → lookup3 → lookup4 → lookup5 → refElement1 → refElement2 → refElement3 →
            // refElement4 → table1 → table2 → table3 → textElement1 → lookup9 → refElement8 →
            // refElement9 → lookup10 → lookup11 → table4 → refElement14 → container1.
            refElement14.Child = container1;
            // For tables, Child carries the main chain onward, while KeyNode and ItemNode hold the
            // side trees set earlier. table1 to table3 are linked the same way below.
            table4.Child = refElement14;
            lookup11.Child = table4;
            lookup10.Child = lookup11;
            refElement9.Child = lookup10;
            refElement8.Child = refElement9;
            lookup9.Child = refElement8;
            textElement1.Child = lookup9;
            table3.Child = textElement1;
            table2.Child = table3;
            table1.Child = table2;
            refElement4.Child = table1;
            refElement3.Child = refElement4;
            refElement2.Child = refElement3;
            refElement1.Child = refElement2;
            lookup5.Child = refElement1;
            lookup4.Child = lookup5;
            lookup3.Child = lookup4;
            lookup2.Child = lookup3;
            lookup1.Child = lookup2;
            // Only lookup1 is passed, so every other node reaches the emitter through Child,
            // SetExpression, Children, KeyNode, ItemNode, Target or the QualifiedNameSpec type
            // slots. A node created above but never linked would not be reachable from this root.
            Core.ScriptHelper.EmitStep(method, catalog, lookup1, registry, sysGlobal, DallaRen.LanguageType.DallaRen);

            #endregion
        }

    }
}
