/*
 * Shared helpers for building generated script methods from flow nodes. CreateFlow makes a type
 * registry bound to a catalog's field sets, and AppendStep declares a method parameter and
 * registers its type in that registry. EmitStep adds a root node to the catalog, renders the
 * catalog and stores the joined result as the method body. EmitScript and BuildScript chain these
 * steps into a single-method script, and the Create*Node helpers each make one shape through the
 * flow model register.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    //交互的公共类
    class ScriptHelper
    {
        /// <summary>
        /// Passes the same three values to the method and to the registry, with ahpr in the
        /// registry's third slot, and returns the registry's result.
        /// </summary>
        public static string AppendStep(App.Export.TypeRegistry registry, Nodes.MethodDef method, string first, string second, string third)
        {
            method.AddParameter(first, second, third);
            return registry.AddType(first, second, Core2.ResourceKeys.ahpr(), third);
        }
        /// <summary>
        /// Works like AppendStep, but also records the first value and then the registry's result,
        /// so recorded grows by two per call.
        /// </summary>
        public static string AppendRecordedStep(List<string> recorded, App.Export.TypeRegistry registry, Nodes.MethodDef method, string first, string second, string third)
        {
            method.AddParameter(first, second, third);
            var result = registry.AddType(first, second, Core2.ResourceKeys.ahpr(), third);
            recorded.Add(first);
            recorded.Add(result);
            return result;
        }

        /// <summary>
        /// Renders the whole catalog once and assigns the body, so nodes added to the catalog
        /// afterwards do not appear in it. RenderModel fills headText and tailText by ref; the body
        /// is then joined with them and the catalog's JSON.
        /// </summary>
        public static void EmitStep(Nodes.MethodDef method, Nodes.ItemCatalog catalog, Nodes.CodeNode node, App.Export.TypeRegistry registry, QuanoTec.Sys.Model.SysGlobal sysGlobal, DallaRen.LanguageType language = DallaRen.LanguageType.ZmScript)
        {
            catalog.Entries.Add(node);
            var headText = Core2.ResourceKeys.ahpr();
            var tailText = Core2.ResourceKeys.ahpr();
            string body = App.Export.ScriptCodeGen.RenderModel(catalog, sysGlobal, language, ref headText, ref tailText);
            method.Body = DataAccess2.SheetCodeGenerator.JoinMethodScript(body, headText, catalog.ToJson(), tailText, Core2.ResourceKeys.ahpr());
        }
        /// <summary>
        /// Binds the new registry to the catalog's field sets; later calls should pass this same
        /// catalog to EmitStep.
        /// </summary>
        public static App.Export.TypeRegistry CreateFlow(Nodes.ItemCatalog catalog)
        {
            var registry = new App.Export.TypeRegistry();
            registry.SetItems(catalog.FieldSets);
            return registry;
        }
        /// <summary>
        /// 将节点依次串联，返回首个节点
        /// </summary>
        internal CodeGen.Pages.LineEndWriter LinkChain(List<CodeGen.Pages.LineEndWriter> nodes)
        {
            if (nodes == null || nodes.Count < 1)
            {
                return null;
            }

            var first = nodes[0];
            var unit = first;
            for (int i = 1; i < nodes.Count; i++)
            {
                var next = nodes[i];
                unit.AttachChild(next);
                unit = next;
            }
            return first;
        }
        internal static PageGeneration.TextValueNode2 CreateStartNode(App.Export.TypeRegistry registry)
        {
            var reLoad = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            reLoad.SetText(Core2.ResourceKeys.aiyr());
            return reLoad;
        }
        internal static ActionModels.NamedValueNode CreateEndNode(App.Export.TypeRegistry registry, string strName)
        {
            var lineCast = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as ActionModels.NamedValueNode;
            lineCast.SetValue(strName);
            return lineCast;
        }
        internal static CodeGen.Pages.NodeBase CreateNamedNode(App.Export.TypeRegistry registry, string strName)
        {
            var reLoad = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            reLoad.SetText(strName);
            return reLoad;
        }
        internal static PageGeneration.LiteralBlock CreateValueNode(App.Export.TypeRegistry registry, string strName)
        {
            var reLoad = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(), registry) as PageGeneration.LiteralBlock;
            reLoad.SetValue(strName);
            return reLoad;
        }
        internal static ActionModels.ScriptBlockNode CreateMarkerNode(App.Export.TypeRegistry registry)
        {
            var lineCast = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.axlj(), registry) as ActionModels.ScriptBlockNode;
            return lineCast;
        }
        internal static string BuildScript(QuanoTec.Sys.Model.SysGlobal sysGlobal, DallaRen.LanguageType language, string first, string second, string third, params string[] methodParams)
        {
            App.Export.ScriptBuilder builder = new App.Export.ScriptBuilder();
            builder.Reset();
            EmitScript(builder.ClassDef, language, sysGlobal, first, second, third, methodParams);
            return builder.BuildScript(language);
        }
        internal static void EmitScript(Nodes.ClassDef classDef, DallaRen.LanguageType language, QuanoTec.Sys.Model.SysGlobal sysGlobal, string first, string second, string third, params string[] methodParams)
        {
            Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
            App.Export.TypeRegistry registry = CreateFlow(catalog);
            Nodes.MethodDef method = classDef.CreateMethod(first, second, third);
            // methodParams is read in triples, one AppendStep per triple. Example: six values add
            // two parameters, from indexes 0–2 and 3–5. With fewer than three values no parameter
            // is added.
            if (method != null && methodParams.Length >= 3)
            {
                for (int index = 0; index < methodParams.Length; index += 3)
                {
                    AppendStep(registry, method, methodParams[index], methodParams[index + 1], methodParams[index + 2]);
                }
            }
            // JavaScript output gets the search imports; every other language gets the base
            // imports.
            if (language == DallaRen.LanguageType.JavaScript)
            {
                registry.AddSearchImports();
            }
            else
            {
                registry.AddBaseImports();
            }
            var root = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(), registry) as ActionModels.SingleStringNode;
            root.SetValue(Core2.ResourceKeys.axlk()); //初始化组装
            // If CreateMethod returned null, the root is still created but nothing is rendered.
            if (method != null)
            {
                EmitStep(method, catalog, root, registry, sysGlobal, language);
            }
        }

        internal static AndroidWriting.ReferenceElement CreateGroupNode(App.Export.TypeRegistry registry, string referenceName, string labelText, string valueText)
        {
            //设置条件
            var useWhere = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as AndroidWriting.ReferenceElement;
            useWhere.Label2(Core2.ResourceKeys.ajbf());
            useWhere.ReferenceName2(referenceName);
            useWhere.Key2(Core2.ResourceKeys.ajcs());
            useWhere.Indent2(2);
            var group1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqji(), registry) as ActionModels.ChildExpressionNode;
            group1.SetLabel(Core2.ResourceKeys.aqjj());
            var use1 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as PageGeneration.TextValueNode2;
            use1.SetText(labelText);
            group1.SetExpression(use1);
            useWhere.Children().Add(group1);

            var group2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqji(), registry) as ActionModels.ChildExpressionNode;
            group2.SetLabel(Core2.ResourceKeys.aqjk());
            var use2 = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as AndroidWriting.NamedValueVariant;
            use2.SetValue(valueText);
            group2.SetExpression(use2);
            useWhere.Children().Add(group2);
            return useWhere;
        }
    }
}
