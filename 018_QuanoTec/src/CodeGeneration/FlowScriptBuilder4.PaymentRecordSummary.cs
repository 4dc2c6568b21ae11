using Nodes;
using CodeGen.Pages;
using ActionModels;
using PageGeneration;
using AndroidWriting;
using App.Export;
using QuanoTec.Sys.Model;
using QuanoTec.Flow;
using Core2;
using Core;
using DallaRen;

namespace CodeGeneration;

internal partial class FlowScriptBuilder4 : ScriptHelper
{
/// <summary>
/// Builds one method from a single tree rooted at rootLookup. Each lookup registers a reference
/// string, and in this builder that string is used only by nodes placed beneath that lookup through
/// Child, ItemNode or FooterNode. It is never used in the lookup's own expression.
/// </summary>
internal void BuildPaymentFlow2(ClassDef classDef, SysGlobal global)
{
// Each builder makes its own catalog and registry and passes both to EmitStep at the end. Nothing
// is shared between the three methods.
ItemCatalog catalog = new ItemCatalog();
TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
MethodDef method = classDef.CreateMethod(ResourceKeys.bneo(), ResourceKeys.ajbc(), ResourceKeys.bnep());
method.Kind = ResourceKeys.aqbw();
// All three builders call this at the same point: after the method and any appended step exist,
// and before the first node is created.
registry.AddBaseImports();
// The factory result is cast with as. A kind key that yields another node type gives null here,
// and the failure then surfaces as a NullReferenceException on the next setter, not at this line.
KeyedLookupNode rootLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
rootLookup.SetKey(ResourceKeys.bcuy());
rootLookup.SetLabel(ResourceKeys.aqge());
// The reference is registered with the same key and label just passed to SetKey and SetLabel. If
// one pair changes, the other must change with it.
string rootRef = registry.AddType(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
rootLookup.SetReference(rootRef);
LinkElement rootLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
rootLink.Label2(ResourceKeys.aqgg());
rootLink.LinkTarget2(registry.GetBaseSupport());
// In every LinkElement here, Indent2 equals the number of nodes added to Children(). This one has
// no children, so the value is 0.
rootLink.Indent2(0);
rootLink.Footer2(ResourceKeys.ajca());
rootLookup.SetExpression(rootLink);
KeyedLookupNode valueLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
valueLookup.SetKey(ResourceKeys.ajay());
valueLookup.SetLabel(ResourceKeys.ajbc());
string valueRef = registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
valueLookup.SetReference(valueRef);
SingleStringNode2 valueText = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
valueText.Value = ResourceKeys.ajbc();
valueLookup.SetExpression(valueText);
ReferenceElement valueCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
valueCall.Label2(ResourceKeys.blwz());
valueCall.ReferenceName2(registry.GetBaseLibrary());
// In every call node here, agwv equals the number of arguments added to agwx(). This one has two:
// the named node and valueArg.
valueCall.Indent2(2);
valueCall.Footer2(ResourceKeys.ahxj());
valueCall.Children().Add(ScriptHelper.CreateNamedNode(registry, ResourceKeys.avht()));
NamedValueNode valueArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
// The argument carries the reference string, not the lookup node. valueRef is reused below in the
// table, the footer and the closing call, all of which sit under valueLookup.
valueArg.SetValue(valueRef);
valueCall.Children().Add(valueArg);
TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
table.Count(0);
table.IsEnabled(true);
LinkElement tableKey = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
tableKey.Label2(ResourceKeys.bneq());
tableKey.LinkTarget2(registry.GetBaseLibrary());
tableKey.Indent2(1);
tableKey.Footer2(ResourceKeys.ahxj());
NamedValueNode tableKeyArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
// A fresh NamedValueNode is made for each use of rootRef. Only the string is shared; argument
// nodes are never reused.
tableKeyArg.SetValue(rootRef);
tableKey.Children().Add(tableKeyArg);
table.KeyNode(tableKey);
KeyedLookupNode itemLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
itemLookup.SetKey(ResourceKeys.akjp());
itemLookup.SetLabel(ResourceKeys.aizl());
string itemRef = registry.AddType(ResourceKeys.akjp(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
itemLookup.SetReference(itemRef);
LinkElement itemLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
itemLink.Label2(ResourceKeys.aqhh());
itemLink.LinkTarget2(rootRef);
itemLink.Indent2(1);
// The footer repeats bcuy, the key under which rootRef was registered.
itemLink.Footer2(ResourceKeys.bcuy());
TextValueNode2 itemText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
itemText.SetText(ResourceKeys.akjp());
itemLink.Children().Add(itemText);
itemLookup.SetExpression(itemLink);
KeyedLookupNode detailLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
detailLookup.SetKey(ResourceKeys.bner());
detailLookup.SetLabel(ResourceKeys.aizl());
string detailRef = registry.AddType(ResourceKeys.bner(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
detailLookup.SetReference(detailRef);
LinkElement detailLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
detailLink.Label2(ResourceKeys.bnch());
detailLink.LinkTarget2(registry.GetBaseLibrary());
detailLink.Indent2(1);
detailLink.Footer2(ResourceKeys.ahxj());
NamedValueNode detailArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
detailArg.SetValue(itemRef);
detailLink.Children().Add(detailArg);
detailLookup.SetExpression(detailLink);
KeyedLookupNode resultLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
resultLookup.SetKey(ResourceKeys.alou());
resultLookup.SetLabel(ResourceKeys.ajbc());
string resultRef = registry.AddType(ResourceKeys.alou(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
resultLookup.SetReference(resultRef);
LinkElement resultLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
resultLink.Label2(ResourceKeys.bnes());
resultLink.LinkTarget2(registry.GetBaseLibrary());
// Three children follow in this order: rootRef, itemRef, detailRef. The order they are added is
// the order of the arguments.
resultLink.Indent2(3);
resultLink.Footer2(ResourceKeys.ahxj());
NamedValueNode rootArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
rootArg.SetValue(rootRef);
resultLink.Children().Add(rootArg);
NamedValueNode itemArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
itemArg.SetValue(itemRef);
resultLink.Children().Add(itemArg);
NamedValueNode detailValueArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
detailValueArg.SetValue(detailRef);
resultLink.Children().Add(detailValueArg);
resultLookup.SetExpression(resultLink);
ReferenceElement resultCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
resultCall.Label2(ResourceKeys.ajbf());
resultCall.ReferenceName2(resultRef);
resultCall.Indent2(2);
resultCall.Footer2(ResourceKeys.bmks());
TextValueNode2 resultCallText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
resultCallText.SetText(ResourceKeys.bnet());
resultCall.Children().Add(resultCallText);
LiteralBlock resultCallLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
resultCallLiteral.SetValue(ResourceKeys.akfx());
resultCall.Children().Add(resultCallLiteral);
TableNode innerTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
innerTable.Count(0);
innerTable.IsEnabled(false);
// This dictionary spec, not a LinkElement, becomes the key node of innerTable. Its key type links
// to resultRef with a single text child, so Indent2 is 1.
DictionaryTypeSpec innerSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
innerSpec.Label = ResourceKeys.aiav();
LinkElement innerKey = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
innerKey.Label2(ResourceKeys.beng());
innerKey.LinkTarget2(resultRef);
innerKey.Indent2(1);
innerKey.Footer2(ResourceKeys.bmks());
TextValueNode2 innerKeyText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
innerKeyText.SetText(ResourceKeys.aklc());
innerKey.Children().Add(innerKeyText);
innerSpec.KeyType = innerKey;
LiteralBlock innerValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
innerValue.SetValue(ResourceKeys.bneu());
innerSpec.ValueType = innerValue;
innerTable.KeyNode(innerSpec);
// innerItemCall and innerChildCall each take two arguments, matching agwv(2).
ReferenceElement innerItemCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
innerItemCall.Label2(ResourceKeys.ajbx());
innerItemCall.ReferenceName2(resultRef);
innerItemCall.Indent2(2);
innerItemCall.Footer2(ResourceKeys.bmks());
TextValueNode2 innerItemText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
innerItemText.SetText(ResourceKeys.aklc());
innerItemCall.Children().Add(innerItemText);
LiteralBlock innerItemLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
innerItemLiteral.SetValue(ResourceKeys.bnev());
innerItemCall.Children().Add(innerItemLiteral);
innerTable.ItemNode(innerItemCall);
ReferenceElement innerChildCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
innerChildCall.Label2(ResourceKeys.ajbf());
innerChildCall.ReferenceName2(valueRef);
innerChildCall.Indent2(2);
innerChildCall.Footer2(ResourceKeys.ajay());
TextValueNode2 innerChildText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
innerChildText.SetText(ResourceKeys.bmks());
innerChildCall.Children().Add(innerChildText);
NamedValueNode innerChildArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
innerChildArg.SetValue(resultRef);
innerChildCall.Children().Add(innerChildArg);
innerTable.Child = innerChildCall;
// From here the nodes are linked innermost first. innerTable goes into resultCall, then
// resultLookup, detailLookup and itemLookup, and itemLookup becomes the item node of the outer
// table.
resultCall.Child = innerTable;
resultLookup.Child = resultCall;
detailLookup.Child = resultLookup;
itemLookup.Child = detailLookup;
table.ItemNode(itemLookup);
// The footer subtree registers its own footerRef. Only the three chained calls nested under
// footerLookup use it.
SingleStringNode footer = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
footer.SetValue(ResourceKeys.bnew());
KeyedLookupNode footerLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
footerLookup.SetKey(ResourceKeys.bmks());
footerLookup.SetLabel(ResourceKeys.ajbc());
string footerRef = registry.AddType(ResourceKeys.bmks(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
footerLookup.SetReference(footerRef);
SingleStringNode2 footerText = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
footerText.Value = ResourceKeys.ajbc();
footerLookup.SetExpression(footerText);
ReferenceElement footerCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
footerCall.Label2(ResourceKeys.ajbf());
footerCall.ReferenceName2(footerRef);
footerCall.Indent2(2);
footerCall.Footer2(ResourceKeys.bmks());
TextValueNode2 footerCallText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
footerCallText.SetText(ResourceKeys.bnet());
footerCall.Children().Add(footerCallText);
LiteralBlock footerCallLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
footerCallLiteral.SetValue(ResourceKeys.aizx());
footerCall.Children().Add(footerCallLiteral);
ReferenceElement footerNextCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
footerNextCall.Label2(ResourceKeys.ajbf());
footerNextCall.ReferenceName2(footerRef);
footerNextCall.Indent2(2);
footerNextCall.Footer2(ResourceKeys.bmks());
TextValueNode2 footerNextText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
footerNextText.SetText(ResourceKeys.aklc());
footerNextCall.Children().Add(footerNextText);
LiteralBlock footerNextLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
footerNextLiteral.SetValue(ResourceKeys.bnev());
footerNextCall.Children().Add(footerNextLiteral);
ReferenceElement footerLastCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
footerLastCall.Label2(ResourceKeys.ajbf());
footerLastCall.ReferenceName2(valueRef);
footerLastCall.Indent2(2);
footerLastCall.Footer2(ResourceKeys.ajay());
TextValueNode2 footerLastText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
footerLastText.SetText(ResourceKeys.bmks());
footerLastCall.Children().Add(footerLastText);
NamedValueNode footerLastArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
footerLastArg.SetValue(footerRef);
footerLastCall.Children().Add(footerLastArg);
// These calls link as footerCall, then footerNextCall, then footerLastCall. The last of them
// passes footerRef on as a named argument.
footerNextCall.Child = footerLastCall;
footerCall.Child = footerNextCall;
footerLookup.Child = footerCall;
footer.Child = footerLookup;
table.FooterNode(footer);
ReferenceElement closingCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
closingCall.Label2(ResourceKeys.bnbw());
closingCall.ReferenceName2(registry.GetBaseSupport());
// Four arguments follow: closingArg, then three identical bnex texts. If one is added or removed,
// agwv must change with it.
closingCall.Indent2(4);
closingCall.Footer2(ResourceKeys.ajca());
NamedValueNode closingArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
closingArg.SetValue(valueRef);
closingCall.Children().Add(closingArg);
TextValueNode2 closingText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
closingText1.SetText(ResourceKeys.bnex());
closingCall.Children().Add(closingText1);
TextValueNode2 closingText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
closingText2.SetText(ResourceKeys.bnex());
closingCall.Children().Add(closingText2);
TextValueNode2 closingText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
closingText3.SetText(ResourceKeys.bnex());
closingCall.Children().Add(closingText3);
// The method ends with a ContainerStep named alrh whose body names valueRef. BuildSummaryFlow
// closes its tree the same way with its own last reference.
ContainerStep closingStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
closingStep.SetName(ResourceKeys.alrh());
NamedValueNode closingStepArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
closingStepArg.SetValue(valueRef);
closingStep.SetBody(closingStepArg);
closingCall.Child = closingStep;
table.Child = closingCall;
// The final links place the table under valueCall, then valueLookup, then rootLookup. Only
// rootLookup is handed to EmitStep.
valueCall.Child = table;
valueLookup.Child = valueCall;
rootLookup.Child = valueLookup;
ScriptHelper.EmitStep(method, catalog, rootLookup, registry, global, LanguageType.ZmScript);
}

private void ReserveHandler(ClassDef classDef, SysGlobal global)
{
_ = Enabled;
}

/// <summary>
/// Builds a method made of twenty ReferenceNode2 fields. All are aliased to the same stepRef and
/// linked one below the other, with no lookups or calls.
/// </summary>
internal void BuildRecordFlow(ClassDef classDef, SysGlobal global)
{
ItemCatalog catalog = new ItemCatalog();
TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
MethodDef method = classDef.CreateMethod(ResourceKeys.bney(), ResourceKeys.ahxr(), ResourceKeys.bnez());
// The step name comes from the configuration returned by InitConfig(). The returned reference
// becomes the Alias of every field below.
string stepRef = ScriptHelper.AppendStep(registry, method, ResourceKeys.bnbf(), InitConfig.FindPrimaryStep().Setting.Name, ResourceKeys.bnfa());
// As in BuildSummaryFlow, this follows AppendStep, so the step is already recorded in the
// registry.
registry.AddBaseImports();
ReferenceNode2 field1 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field1.Name2 = ResourceKeys.axqy();
field1.Alias = stepRef;
// Fields use three kinds of target. A TextValueNode2 is left without SetText, a LiteralBlock is
// set to aizx, and a SingleStringNode2 is set to ajbp.
TextValueNode2 target1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field1.Target = target1;
ReferenceNode2 field2 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field2.Name2 = ResourceKeys.axrr();
field2.Alias = stepRef;
TextValueNode2 target2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field2.Target = target2;
ReferenceNode2 field3 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field3.Name2 = ResourceKeys.avvk();
field3.Alias = stepRef;
TextValueNode2 target3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field3.Target = target3;
ReferenceNode2 field4 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field4.Name2 = ResourceKeys.axqw();
field4.Alias = stepRef;
TextValueNode2 target4 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field4.Target = target4;
ReferenceNode2 field5 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field5.Name2 = ResourceKeys.axrq();
field5.Alias = stepRef;
LiteralBlock target5 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
target5.SetValue(ResourceKeys.aizx());
field5.Target = target5;
ReferenceNode2 field6 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field6.Name2 = ResourceKeys.axrc();
field6.Alias = stepRef;
LiteralBlock target6 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
target6.SetValue(ResourceKeys.aizx());
field6.Target = target6;
ReferenceNode2 field7 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field7.Name2 = ResourceKeys.axra();
field7.Alias = stepRef;
TextValueNode2 target7 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field7.Target = target7;
ReferenceNode2 field8 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field8.Name2 = ResourceKeys.axre();
field8.Alias = stepRef;
TextValueNode2 target8 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field8.Target = target8;
ReferenceNode2 field9 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field9.Name2 = ResourceKeys.axrm();
field9.Alias = stepRef;
SingleStringNode2 target9 = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
target9.Value = ResourceKeys.ajbp();
field9.Target = target9;
ReferenceNode2 field10 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field10.Name2 = ResourceKeys.bnfb();
field10.Alias = stepRef;
LiteralBlock target10 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
target10.SetValue(ResourceKeys.aizx());
field10.Target = target10;
ReferenceNode2 field11 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field11.Name2 = ResourceKeys.axrt();
field11.Alias = stepRef;
LiteralBlock target11 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
target11.SetValue(ResourceKeys.aizx());
field11.Target = target11;
ReferenceNode2 field12 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field12.Name2 = ResourceKeys.avvm();
field12.Alias = stepRef;
TextValueNode2 target12 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field12.Target = target12;
ReferenceNode2 field13 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field13.Name2 = ResourceKeys.amtg();
field13.Alias = stepRef;
TextValueNode2 target13 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field13.Target = target13;
ReferenceNode2 field14 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field14.Name2 = ResourceKeys.axrj();
field14.Alias = stepRef;
LiteralBlock target14 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
target14.SetValue(ResourceKeys.aizx());
field14.Target = target14;
ReferenceNode2 field15 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field15.Name2 = ResourceKeys.axrh();
field15.Alias = stepRef;
TextValueNode2 target15 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field15.Target = target15;
ReferenceNode2 field16 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field16.Name2 = ResourceKeys.axqt();
field16.Alias = stepRef;
TextValueNode2 target16 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field16.Target = target16;
ReferenceNode2 field17 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field17.Name2 = ResourceKeys.axqr();
field17.Alias = stepRef;
TextValueNode2 target17 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
field17.Target = target17;
ReferenceNode2 field18 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field18.Name2 = ResourceKeys.awvx();
field18.Alias = stepRef;
SingleStringNode2 target18 = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
target18.Value = ResourceKeys.ajbp();
field18.Target = target18;
ReferenceNode2 field19 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field19.Name2 = ResourceKeys.awvy();
field19.Alias = stepRef;
SingleStringNode2 target19 = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
target19.Value = ResourceKeys.ajbp();
field19.Target = target19;
ReferenceNode2 field20 = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
field20.Name2 = ResourceKeys.axzy();
field20.Alias = stepRef;
LiteralBlock target20 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
target20.SetValue(ResourceKeys.aizx());
field20.Target = target20;
// The chain is linked from the tail back to field1. Each field has exactly one child, so the
// script order is field1 through field20. A new field must be linked to both of its neighbours.
field19.Child = field20;
field18.Child = field19;
field17.Child = field18;
field16.Child = field17;
field15.Child = field16;
field14.Child = field15;
field13.Child = field14;
field12.Child = field13;
field11.Child = field12;
field10.Child = field11;
field9.Child = field10;
field8.Child = field9;
field7.Child = field8;
field6.Child = field7;
field5.Child = field6;
field4.Child = field5;
field3.Child = field4;
field2.Child = field3;
field1.Child = field2;
// field1 is the root. A field missing from the chain is not part of the tree passed here.
ScriptHelper.EmitStep(method, catalog, field1, registry, global, LanguageType.ZmScript);
}

/// <summary>
/// Builds a method from a lookup chain of root, then key, then result, driven by the step appended
/// below.
/// </summary>
internal void BuildSummaryFlow(ClassDef classDef, SysGlobal global)
{
ItemCatalog catalog = new ItemCatalog();
TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
MethodDef method = classDef.CreateMethod(ResourceKeys.axxn(), ResourceKeys.ajbc(), ResourceKeys.bnfc());
method.Access = ResourceKeys.ahws();
method.ElseText = ResourceKeys.bnfd();
// This stepRef is used once, as the second argument of keyCall.
string stepRef = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajwg(), ResourceKeys.aizl(), ResourceKeys.bnfe());
registry.AddBaseImports();
KeyedLookupNode rootLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
rootLookup.SetKey(ResourceKeys.aqha());
rootLookup.SetLabel(ResourceKeys.aslr());
string rootRef = registry.AddType(ResourceKeys.aqha(), ResourceKeys.aslr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
rootLookup.SetReference(rootRef);
LinkElement rootLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
rootLink.Label2(ResourceKeys.aslq());
rootLink.LinkTarget2(registry.GetBaseSupport());
rootLink.Indent2(0);
rootLink.Footer2(ResourceKeys.ajca());
rootLookup.SetExpression(rootLink);
KeyedLookupNode keyLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
keyLookup.SetKey(ResourceKeys.ayad());
keyLookup.SetLabel(ResourceKeys.bane());
string keyRef = registry.AddType(ResourceKeys.ayad(), ResourceKeys.bane(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
keyLookup.SetReference(keyRef);
SingleStringNode2 keyText = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
keyText.Value = ResourceKeys.bane();
keyLookup.SetExpression(keyText);
ReferenceElement keyCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
keyCall.Label2(ResourceKeys.bnff());
keyCall.ReferenceName2(keyRef);
// Two arguments: the ajwg text and the stepRef argument.
keyCall.Indent2(2);
keyCall.Footer2(ResourceKeys.ayad());
TextValueNode2 keyCallText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
keyCallText.SetText(ResourceKeys.ajwg());
keyCall.Children().Add(keyCallText);
NamedValueNode keyCallArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
keyCallArg.SetValue(stepRef);
keyCall.Children().Add(keyCallArg);
KeyedLookupNode resultLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
resultLookup.SetKey(ResourceKeys.ajay());
resultLookup.SetLabel(ResourceKeys.ajbc());
string resultRef = registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
resultLookup.SetReference(resultRef);
LinkElement resultLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
resultLink.Label2(ResourceKeys.bnfg());
// The link targets rootRef and repeats its key aqha as the footer.
resultLink.LinkTarget2(rootRef);
// Four children follow: two texts, then the keyRef argument, then a text. The order sets where
// keyRef appears among the arguments.
resultLink.Indent2(4);
resultLink.Footer2(ResourceKeys.aqha());
TextValueNode2 resultText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
resultText1.SetText(ResourceKeys.azdw());
resultLink.Children().Add(resultText1);
TextValueNode2 resultText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
resultText2.SetText(ResourceKeys.bnfh());
resultLink.Children().Add(resultText2);
NamedValueNode resultArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
resultArg.SetValue(keyRef);
resultLink.Children().Add(resultArg);
TextValueNode2 resultText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
resultText3.SetText(ResourceKeys.ajsi());
resultLink.Children().Add(resultText3);
resultLookup.SetExpression(resultLink);
// This closes the tree the same way BuildPaymentFlow2 does, with an alrh step whose body names the
// last registered reference.
ContainerStep closingStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
closingStep.SetName(ResourceKeys.alrh());
NamedValueNode closingArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
closingArg.SetValue(resultRef);
closingStep.SetBody(closingArg);
// The links run innermost first. The closing step goes under resultLookup, which goes under
// keyCall, then keyLookup, then rootLookup, the root handed to EmitStep.
resultLookup.Child = closingStep;
keyCall.Child = resultLookup;
keyLookup.Child = keyCall;
rootLookup.Child = keyLookup;
ScriptHelper.EmitStep(method, catalog, rootLookup, registry, global, LanguageType.ZmScript);
}

}
