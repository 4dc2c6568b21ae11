/*
 * Two builders each add one method to a class definition, fill it with a tree of flow shapes and
 * emit it. Each call makes its own catalog and a registry bound to that catalog, so the two
 * builders share no state. Every shape comes from FlowModelRegister._CreateShape, which takes a
 * resource key and the registry, and is cast with `as`. Shapes are linked through their Child
 * properties and Children lists. The finished root, catalog, registry and global settings then go
 * to ScriptHelper.EmitStep. The registry has to exist before any shape is made, because each
 * creation call receives it.
 */
using System;
using System.Linq;
using QuanoTec.Sys;
using QuanoTec.Flow;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuanoTec.Sys.Model;

namespace CodeGeneration
{
    ///<sumary>
    ///报表明细功能组装处理
    ///</sumary>
    internal partial class FlowScriptBuilder4 : Core.ScriptHelper
    {
        /// <summary>
        /// 功能
        /// </summary>
        internal void BuildPrimaryFlow3(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal global)
        {
// A fresh catalog per call; the registry is created from it, and both are passed to EmitStep at
// the end, so types registered here belong to this method only.
Nodes.ItemCatalog catalog=new Nodes.ItemCatalog();
App.Export.TypeRegistry registry=Core.ScriptHelper.CreateFlow(catalog);
Nodes.MethodDef method=classDef.CreateMethod(Core2.ResourceKeys.blyv(),Core2.ResourceKeys.ahxr(),Core2.ResourceKeys.bncy());
method.Kind = Core2.ResourceKeys.aqbw();
registry.AddBaseImports();
//成功提示
ActionModels.KeyedLookupNode successNode=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(),registry) as ActionModels.KeyedLookupNode;
successNode.SetKey(Core2.ResourceKeys.bcuy());
successNode.SetLabel(Core2.ResourceKeys.aqge());
// AddType registers the same key and label that the node was given, and the returned name becomes
// the node's reference; successRef is reused later as the target of both errorLink and
// failReference.
string successRef=registry.AddType(Core2.ResourceKeys.bcuy(),Core2.ResourceKeys.aqge(),Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.ahpr());
successNode.SetReference(successRef);
// The success link points at the registry's base support with indent 0, one level shallower than
// the other elements in this method.
AndroidWriting.LinkElement successLink=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(),registry) as AndroidWriting.LinkElement;
successLink.Label2(Core2.ResourceKeys.aqgg());
successLink.LinkTarget2(registry.GetBaseSupport());
successLink.Indent2(0);
successLink.Footer2(Core2.ResourceKeys.ajca());
successNode.SetExpression(successLink);
//错误提示
ActionModels.KeyedLookupNode errorNode=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(),registry) as ActionModels.KeyedLookupNode;
errorNode.SetKey(Core2.ResourceKeys.akjz());
errorNode.SetLabel(Core2.ResourceKeys.aipx());
// Registered like the success type but with its own key and label; errorRef becomes the value
// inside both the table's key branch and its ok branch.
string errorRef=registry.AddType(Core2.ResourceKeys.akjz(),Core2.ResourceKeys.aipx(),Core2.ResourceKeys.ahpr(),Core2.ResourceKeys.ahpr());
errorNode.SetReference(errorRef);
AndroidWriting.LinkElement errorLink=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(),registry) as AndroidWriting.LinkElement;
errorLink.Label2(Core2.ResourceKeys.aqhh());
// The error link targets successRef rather than base support, so the error block refers to the
// name registered for the success block.
errorLink.LinkTarget2(successRef);
errorLink.Indent2(1);
errorLink.Footer2(Core2.ResourceKeys.bcuy());
PageGeneration.TextValueNode2 errorText=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(),registry) as PageGeneration.TextValueNode2;
errorText.SetText(Core2.ResourceKeys.akiu());
errorLink.Children().Add(errorText);
errorNode.SetExpression(errorLink);
//执行操作
PageGeneration.TableNode table=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(),registry) as PageGeneration.TableNode;
table.Count(0);
table.IsEnabled(false);
// The key node is a member type that wraps a value element, and that element's single child
// carries errorRef.
PageGeneration.MemberTypeSpec memberType=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqip(),registry) as PageGeneration.MemberTypeSpec;
AndroidWriting.ValueElement valueElement=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(),registry) as AndroidWriting.ValueElement;
valueElement.Label2(Core2.ResourceKeys.bksa());
valueElement.Value2(Core2.ResourceKeys.auzn());
valueElement.Indent2(1);
valueElement.Footer2(Core2.ResourceKeys.auzn());
ActionModels.NamedValueNode valueItem=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
valueItem.SetValue(errorRef);
valueElement.Children().Add(valueItem);
memberType.MemberType = valueElement;
table.KeyNode(memberType);
// The ok branch points at base support and also carries errorRef as its only value; it is set as
// the table's ItemNode.
AndroidWriting.ReferenceElement okReference=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(),registry) as AndroidWriting.ReferenceElement;
okReference.Label2(Core2.ResourceKeys.bncz());
okReference.ReferenceName2(registry.GetBaseSupport());
okReference.Indent2(1);
okReference.Footer2(Core2.ResourceKeys.ajca());
ActionModels.NamedValueNode okValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
okValue.SetValue(errorRef);
okReference.Children().Add(okValue);
table.ItemNode(okReference);
// The fail branch targets successRef and carries a text child; it is attached through Child, not
// ItemNode.
AndroidWriting.ReferenceElement failReference=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(),registry) as AndroidWriting.ReferenceElement;
failReference.Label2(Core2.ResourceKeys.bnda());
failReference.ReferenceName2(successRef);
failReference.Indent2(1);
failReference.Footer2(Core2.ResourceKeys.bcuy());
PageGeneration.TextValueNode2 failText=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(),registry) as PageGeneration.TextValueNode2;
failText.SetText(Core2.ResourceKeys.bndb());
failReference.Children().Add(failText);
table.Child = failReference;
// Resulting chain: successNode, then errorNode, then table; successNode is the root handed to
// EmitStep.
errorNode.Child = table;
successNode.Child = errorNode;
Core.ScriptHelper.EmitStep(method,catalog,successNode,registry,global,DallaRen.LanguageType.DallaRen);
}
        /// <summary>
        /// 功能
        /// </summary>
        internal void BuildSecondaryFlow3(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal global)
        {
Nodes.ItemCatalog catalog=new Nodes.ItemCatalog();
App.Export.TypeRegistry registry=Core.ScriptHelper.CreateFlow(catalog);
Nodes.MethodDef method=classDef.CreateMethod(Core2.ResourceKeys.bnap(),Core2.ResourceKeys.ahxr(),Core2.ResourceKeys.bndc());
// This method sets Access, whereas the primary builder sets Kind.
method.Access = Core2.ResourceKeys.ahws();
// Both steps are appended before registry.AddBaseImports(), and their returned names are reused below as
// values in the state references.
string firstStep=Core.ScriptHelper.AppendStep(registry,method,Core2.ResourceKeys.bmni(),Core2.ResourceKeys.ajbc(),Core2.ResourceKeys.bndd());
string secondStep=Core.ScriptHelper.AppendStep(registry,method,Core2.ResourceKeys.akjz(),Core2.ResourceKeys.aipx(),Core2.ResourceKeys.bnbc());
registry.AddBaseImports();
//状态流转
AndroidWriting.ReferenceElement rootReference=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(),registry) as AndroidWriting.ReferenceElement;
rootReference.Label2(Core2.ResourceKeys.axxb());
rootReference.ReferenceName2(registry.GetBaseLibrary());
rootReference.Indent2(1);
rootReference.Footer2(Core2.ResourceKeys.ahxj());
ActionModels.NamedValueNode rootValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
rootValue.SetValue(firstStep);
rootReference.Children().Add(rootValue);
// The string node sits between the root reference and stateReference in the Child chain.
ActionModels.SingleStringNode stringNode=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(),registry) as ActionModels.SingleStringNode;
stringNode.SetValue(Core2.ResourceKeys.bnde());
// stateReference lists secondStep before firstStep, the reverse of lastReference, so the order of
// these Children calls decides the emitted argument order.
AndroidWriting.ReferenceElement stateReference=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(),registry) as AndroidWriting.ReferenceElement;
stateReference.Label2(Core2.ResourceKeys.bndf());
stateReference.ReferenceName2(registry.GetBaseLibrary());
stateReference.Indent2(3);
stateReference.Footer2(Core2.ResourceKeys.ahxj());
ActionModels.NamedValueNode stateSecondValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
stateSecondValue.SetValue(secondStep);
stateReference.Children().Add(stateSecondValue);
ActionModels.NamedValueNode stateFirstValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
stateFirstValue.SetValue(firstStep);
stateReference.Children().Add(stateFirstValue);
// A nested qualified name: the outer and inner specs share the same first name, the inner spec
// becomes the outer's FirstType, and both SecondTypes use the same literal key while the inner
// FirstType uses a different one.
PageGeneration.QualifiedNameSpec outerName=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcyw(),registry) as PageGeneration.QualifiedNameSpec;
outerName.FirstName = Core2.ResourceKeys.bndg();
PageGeneration.QualifiedNameSpec innerName=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcyw(),registry) as PageGeneration.QualifiedNameSpec;
innerName.FirstName = Core2.ResourceKeys.bndg();
PageGeneration.LiteralBlock innerFirst=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(),registry) as PageGeneration.LiteralBlock;
innerFirst.SetValue(Core2.ResourceKeys.akfy());
innerName.FirstType = innerFirst;
PageGeneration.LiteralBlock innerSecond=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(),registry) as PageGeneration.LiteralBlock;
innerSecond.SetValue(Core2.ResourceKeys.bndh());
innerName.SecondType = innerSecond;
outerName.FirstType = innerName;
PageGeneration.LiteralBlock outerSecond=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(),registry) as PageGeneration.LiteralBlock;
outerSecond.SetValue(Core2.ResourceKeys.bndh());
outerName.SecondType = outerSecond;
// The qualified name is added after the two step values, so it is stateReference's third child.
stateReference.Children().Add(outerName);
stringNode.Child = stateReference;
rootReference.Child = stringNode;
// nextReference hangs under stateReference and, besides firstStep, registers two more references
// through the registry.
AndroidWriting.ReferenceElement nextReference=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(),registry) as AndroidWriting.ReferenceElement;
nextReference.Label2(Core2.ResourceKeys.axyf());
nextReference.ReferenceName2(registry.GetBaseLibrary());
nextReference.Indent2(3);
nextReference.Footer2(Core2.ResourceKeys.ahxj());
ActionModels.NamedValueNode nextValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
nextValue.SetValue(firstStep);
nextReference.Children().Add(nextValue);
nextReference.AddReference(registry,Core2.ResourceKeys.avht());
nextReference.AddReference(registry,Core2.ResourceKeys.aviu());
stateReference.Child = nextReference;
// The last reference, at indent 2, takes firstStep then secondStep.
AndroidWriting.ReferenceElement lastReference=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(),registry) as AndroidWriting.ReferenceElement;
lastReference.Label2(Core2.ResourceKeys.axux());
lastReference.ReferenceName2(registry.GetBaseLibrary());
lastReference.Indent2(2);
lastReference.Footer2(Core2.ResourceKeys.ahxj());
ActionModels.NamedValueNode lastFirstValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
lastFirstValue.SetValue(firstStep);
lastReference.Children().Add(lastFirstValue);
ActionModels.NamedValueNode lastSecondValue=QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(),registry) as ActionModels.NamedValueNode;
lastSecondValue.SetValue(secondStep);
lastReference.Children().Add(lastSecondValue);
nextReference.Child = lastReference;
// Final chain: rootReference, stringNode, stateReference, nextReference, lastReference; only the
// root is passed to EmitStep.
Core.ScriptHelper.EmitStep(method,catalog,rootReference,registry,global,DallaRen.LanguageType.DallaRen);
}
    }
}
