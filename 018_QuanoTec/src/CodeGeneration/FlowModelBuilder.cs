/*
 * Produces a script for one class that holds two flow methods, rendered in the ZmScript language.
 * Each method gets its own item catalog and a type registry built from it by CreateFlow. Its nodes
 * are made through FlowModelRegister._CreateShape, keyed by resource strings, and the finished
 * node tree goes to EmitStep. The sub-flow method builds a keyed lookup. That lookup contains a
 * reference element, and the element contains a container step. The main method appends two steps
 * and one single-string node.
 */
using DallaRen;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using Core;
using Core2;

namespace CodeGeneration
{
    /// <summary>
    /// AppendStep, CreateFlow, CreateNamedNode and EmitStep are reached through the ScriptHelper
    /// base class.
    /// </summary>
    internal class FlowModelBuilder : ScriptHelper
    {
        /// <summary>
        /// Reset comes before ClassDef, so each call starts from an empty builder. The sub-flow method
        /// is added before the main method.
        /// </summary>
        internal string BuildFlowXml(SysGlobal global)
        {
            App.Export.ScriptBuilder builder=new App.Export.ScriptBuilder
            {
            };
            builder.Reset();
            Nodes.ClassDef classDef= builder.ClassDef;
            AppendSubFlow(classDef, global);
            AppendMainMethod(classDef, global);
            // The output is whatever BuildScript renders for ZmScript from the class definition
            // filled in by the two calls above.
            return builder.BuildScript(LanguageType.ZmScript);
        }
        void AppendMainMethod(Nodes.ClassDef classDef, SysGlobal global)
        {
            // A fresh catalog and registry per method keep the types registered for one method out
            // of the other.
            Nodes.ItemCatalog catalog= new Nodes.ItemCatalog();
            App.Export.TypeRegistry registry=CreateFlow(catalog);
            Nodes.MethodDef method=classDef.CreateMethod(ResourceKeys.blwz(), ResourceKeys.ahxr(), ResourceKeys.blxa());
            AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.aipx(), ResourceKeys.blxb());
            AppendStep(registry, method, ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.blxc());
            // Base imports are added only after both steps are appended, and before the shape is
            // created through this registry.
            registry.AddBaseImports();
            // For this key, _CreateShape must return a SingleStringNode. With "as", any other type gives
            // null, and SetValue then throws.
            ActionModels.SingleStringNode node= FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as ActionModels.SingleStringNode;
            node.SetValue(ResourceKeys.blxa());
            EmitStep(method, catalog, node, registry, global, LanguageType.ZmScript);
        }
        internal void AppendSubFlow(Nodes.ClassDef classDef, SysGlobal global)
        {
            Nodes.ItemCatalog catalog=new Nodes.ItemCatalog();
            App.Export.TypeRegistry registry= CreateFlow(catalog);
            // The sub-flow method is created with ajbc as a parameter-like argument.
            // AppendMainMethod reuses that key as the label of its second step.
            Nodes.MethodDef method= classDef.CreateMethod(ResourceKeys.bmah(), ResourceKeys.ajbc(), ResourceKeys.bmai());
            method.Kind = ResourceKeys.aqbw();
            registry.AddBaseImports();
            // Every cast in this method uses "as", so a shape key that yields another type gives
            // null. The setter call that follows then throws.
            ActionModels.KeyedLookupNode lookupNode= FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as ActionModels.KeyedLookupNode;
            lookupNode.SetKey(ResourceKeys.ajay());
            lookupNode.SetLabel(ResourceKeys.ajbc());
            // The reference returned by AddType is reused three times: on the lookup node, on the
            // element's value child, and in the container step's body.
            string reference=registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookupNode.SetReference(reference);
            // The key node's value matches the lookup label, so the lookup expression refers to
            // the same name.
            ActionModels.SingleStringNode2 keyNode= FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as ActionModels.SingleStringNode2;
            keyNode.Value = ResourceKeys.ajbc();
            lookupNode.SetExpression(keyNode);
            AndroidWriting.ReferenceElement element= FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            element.Label2(ResourceKeys.blwz());
            element.ReferenceName2(registry.GetBaseLibrary());
            // Indent2 sets a fixed indent of 2 for the reference element.
            element.Indent2(2);
            element.Footer2(ResourceKeys.ahxj());
            FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry);
            // Children are added in a fixed order: first the named node from CreateNamedNode, then
            // the value that carries the reference.
            element.Children().Add(CreateNamedNode(registry, ResourceKeys.anfn()));
            ActionModels.NamedValueNode firstValue= FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            firstValue.SetValue(reference);
            element.Children().Add(firstValue);
            ActionModels.ContainerStep step= FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ActionModels.ContainerStep;
            step.SetName(ResourceKeys.alrh());
            ActionModels.NamedValueNode bodyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            bodyValue.SetValue(reference);
            step.SetBody(bodyValue);
            // The step goes into Child, which is separate from the Children list filled above, so
            // the element holds both.
            element.Child = step;
            lookupNode.Child = element;
            // Only the root lookup node is emitted, and the element and step are reached through
            // its Child links.
            EmitStep(method, catalog, lookupNode, registry, global, LanguageType.ZmScript);
        }
    }
}
