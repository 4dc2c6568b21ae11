/*
 * Builds a JavaScript script with three generated methods, each made from a tree of flow nodes. A
 * ScriptGenerator holds, read-only, the init config, model, table, form and output buffer it was
 * created with. BuildScript makes a ScriptBuilder, adds the main, reply and refresh flows to its
 * class definition in that order, and returns the rendered text. Each flow gets its own catalog
 * and type registry, registers a step and its result names, assembles nodes from FlowModelRegister
 * shapes, and hands the root node to EmitStep.
 */
using System;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using DallaRen;
using Nodes;
using ActionModels;
using PageGeneration;
using AndroidWriting;
using App.Export;
using ScriptStep = AndroidWriting.ScriptStep;

namespace CodeGeneration
{
    /// <summary>
    /// 生成流程脚本
    /// </summary>
    internal class ScriptGenerator : Core.ScriptHelper
    {
        private readonly InitConfig config;
        private readonly GenerateModel context;
        private readonly SysSetTable table;
        private readonly SysSetForm form;
        private readonly StringBuilder output;

        /// <summary>
        /// 构造方法
        /// </summary>
        public ScriptGenerator(InitConfig config, GenerateModel context, SysSetTable table, SysSetForm form, StringBuilder output) : base()
        {
            this.config = config;
            this.context = context;
            this.table = table;
            this.form = form;
            this.output = output;
        }

        public InitConfig Config
        {
            get { return this.config; }
        }

        public GenerateModel Context
        {
            get { return this.context; }
        }

        public SysSetTable Table
        {
            get { return this.table; }
        }

        public SysSetForm Form
        {
            get { return this.form; }
        }

        public StringBuilder Output
        {
            get { return this.output; }
        }

        /// <summary>
        /// 生成流程脚本
        /// </summary>
        internal string BuildScript()
        {
            // A new ScriptBuilder is made on each call, so every BuildScript call starts from its
            // own builder.
            ScriptBuilder builder = new ScriptBuilder();

            // Reset is called before the class definition is read, so the three methods are added
            // to a freshly reset builder.
            builder.Reset();
            ClassDef classDef = builder.ClassDef;

            // The same SysGlobal is passed to all three flows and on to each EmitStep call.
            SysGlobal global = this.Config.GetSysGlobal();
            // 创建流程
            this.AddMainFlow(classDef, global);
            this.AddReplyFlow(classDef, global);
            this.AddRefreshFlow(classDef, global);

            // Rendering happens once, after all three methods exist on the class definition.
            return builder.BuildScript(LanguageType.JavaScript);
        }

        internal void AddMainFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            // Each flow starts from a new ItemCatalog, and the registry built from it is used for
            // every name and shape of this flow only.
            TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);

            MethodDef method = classDef.CreateMethod(Core2.ResourceKeys.bltd(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.blte());

            // The returned step name is referenced later through a NamedValueVariant inside the
            // lookup expression.
            string stepName = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.bkoq(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.bltf());

            // Search imports are added to the registry before any shape is created from it.
            registry.AddSearchImports();
            // Each key passed to _CreateShape must yield the type named in its as cast. Otherwise
            // the cast gives null and the next call throws a NullReferenceException.
            ScriptStep step = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awrk(), registry) as ScriptStep;
            step.SetKind(0);
            step.SetMode(0);
            step.SetAlias(Core2.ResourceKeys.akjy());
            // The body key is the same one used as the method name in CreateMethod above.
            step.SetBody(Core2.ResourceKeys.bltd());

            string categoryName = this.Context.Category.ResolvedName;
            string typeName = this.Context.GetTypeName;
            // The signature joins type name, category name and form name with a separator key. For
            // example, type Order, category Sales and form Edit give Order, separator, Sales,
            // separator, Edit.
            step.SetSignature(typeName + Core2.ResourceKeys.akgy() + categoryName + Core2.ResourceKeys.akgy() + this.Form.Name);
            step.SetReturnType(Core2.ResourceKeys.ahym());
            step.SetArity(0);
            // The single argument's first and third parts use the same key as the AppendStep call
            // above.
            step.AddArgument(Core2.ResourceKeys.bkoq(), Core2.ResourceKeys.alpx(), Core2.ResourceKeys.bkoq());
            step.SetMultiplicity(0);

            FormBlock block = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awrl(), registry) as FormBlock;
            block.Level(1);

            TripleStringNode itemNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhw(), registry) as TripleStringNode;
            // itemName is a type name registered in this flow's registry. The block item, loop
            // body, dictionary key and flag node all refer to it.
            string itemName = registry.AddType(Core2.ResourceKeys.awrm(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            itemNode.ThirdValue = itemName;
            block.Items().Add(itemNode);

            BlockStep loopStep = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awrn(), registry) as BlockStep;
            NamedValueVariant loopValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as NamedValueVariant;
            loopValue.SetValue(itemName);
            loopStep.SetBody(loopValue);

            TableNode itemTable = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), registry) as TableNode;
            // The item table is created with count 0 and disabled, and the result table below is
            // set up the same way.
            itemTable.Count(0);
            itemTable.IsEnabled(false);

            DictionaryTypeSpec itemSpec = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
            itemSpec.Label = Core2.ResourceKeys.aiav();

            PairStringNode itemKey = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre(), registry) as PairStringNode;
            itemKey.FirstValue = Core2.ResourceKeys.akqt();
            itemKey.SecondValue = itemName;
            // The dictionary spec keys items by a pair of a fixed key and itemName, with a text
            // node as its value type.
            itemSpec.KeyType = itemKey;

            TextValueNode2 itemText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            itemText.SetText(Core2.ResourceKeys.akle());
            itemSpec.ValueType = itemText;
            itemTable.KeyNode(itemSpec);

            KeyedLookupNode lookup = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            // resultName is a second registered type name. The lookup references it, and so do the
            // result table's key, value and indexed child.
            string resultName = registry.AddType(Core2.ResourceKeys.bltg(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            lookup.SetReference(resultName);

            ChildFlagNode flagNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awro(), registry) as ChildFlagNode;
            flagNode.SetValue(itemName);
            NamedValueVariant stepValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as NamedValueVariant;
            stepValue.SetValue(stepName);
            flagNode.SetChild(stepValue);
            // The lookup's expression is a flag node carrying itemName, with the step name as its
            // child.
            lookup.SetExpression(flagNode);

            TableNode resultTable = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), registry) as TableNode;
            resultTable.Count(0);
            resultTable.IsEnabled(false);

            KeyValueSpec resultSpec = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtx(), registry) as KeyValueSpec;
            resultSpec.Label = Core2.ResourceKeys.ahzh();
            NamedValueVariant resultValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as NamedValueVariant;
            resultValue.SetValue(resultName);
            resultSpec.KeyType = resultValue;

            PairStringNode resultKey = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre(), registry) as PairStringNode;
            resultKey.FirstValue = Core2.ResourceKeys.aiuu();
            resultKey.SecondValue = resultName;
            resultSpec.ValueType = resultKey;
            resultTable.KeyNode(resultSpec);

            IndexedValue indexed = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awra(), registry) as IndexedValue;
            indexed.SetName(Core2.ResourceKeys.blth());
            NamedValueVariant indexedValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as NamedValueVariant;
            indexedValue.SetValue(resultName);
            indexed.SetChild(indexedValue);
            resultTable.ItemNode(indexed);

            // The tree is assembled inside out. The result table becomes the lookup's child, the
            // lookup becomes the item table's item, the item table becomes the loop's child, the
            // loop becomes the block's header, and the block becomes the step's primary node. The
            // step is therefore the root passed to EmitStep.
            lookup.Child = resultTable;
            itemTable.ItemNode(lookup);
            loopStep.Child = itemTable;
            block.Header(loopStep);
            step.Primary(block);

            // 生成脚本
            Core.ScriptHelper.EmitStep(method, catalog, step, registry, global, LanguageType.JavaScript);
        }

        internal void AddReplyFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);

            // The reply and refresh flows differ only in the method name key here and in the name
            // of the first indexed value.
            MethodDef method = classDef.CreateMethod(Core2.ResourceKeys.blti(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            string stepName = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.awqz(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            registry.AddSearchImports();
            // Here the lookup itself is the root: no step or block wraps it, and it is what
            // EmitStep receives.
            KeyedLookupNode lookup = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string resultName = registry.AddType(Core2.ResourceKeys.akni(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            lookup.SetReference(resultName);

            LinkElement link = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            link.Label2(Core2.ResourceKeys.bltj());
            // The link targets the registry's search support and carries the step name as a child.
            link.LinkTarget2(registry.GetSearchSupport());
            link.Indent2(1);
            NamedValueVariant stepValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as NamedValueVariant;
            stepValue.SetValue(stepName);
            link.Children().Add(stepValue);
            lookup.SetExpression(link);

            IndexedValue firstValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awra(), registry) as IndexedValue;
            firstValue.SetName(Core2.ResourceKeys.bltk());
            PairStringNode firstKey = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre(), registry) as PairStringNode;
            firstKey.FirstValue = Core2.ResourceKeys.aknj();
            firstKey.SecondValue = resultName;
            firstValue.SetChild(firstKey);

            IndexedValue secondValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awra(), registry) as IndexedValue;
            secondValue.SetName(Core2.ResourceKeys.bltl());
            PairStringNode secondKey = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre(), registry) as PairStringNode;
            secondKey.FirstValue = Core2.ResourceKeys.akni();
            secondKey.SecondValue = resultName;
            secondValue.SetChild(secondKey);

            // The two indexed values are chained: the second is the first's child, and the first
            // is the lookup's child. Each wraps a pair that ends in resultName.
            firstValue.Child = secondValue;
            lookup.Child = firstValue;

            // 生成脚本
            Core.ScriptHelper.EmitStep(method, catalog, lookup, registry, global, LanguageType.JavaScript);
        }

        /// <summary>
        /// Builds the same tree as AddReplyFlow. Only the method name key and the first indexed
        /// value's name differ.
        /// </summary>
        internal void AddRefreshFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);

            MethodDef method = classDef.CreateMethod(Core2.ResourceKeys.bltm(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            string stepName = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.awqz(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            registry.AddSearchImports();
            KeyedLookupNode lookup = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            string resultName = registry.AddType(Core2.ResourceKeys.akni(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            lookup.SetReference(resultName);

            LinkElement link = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            link.Label2(Core2.ResourceKeys.bltj());
            link.LinkTarget2(registry.GetSearchSupport());
            link.Indent2(1);
            NamedValueVariant stepValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgq(), registry) as NamedValueVariant;
            stepValue.SetValue(stepName);
            link.Children().Add(stepValue);
            lookup.SetExpression(link);

            IndexedValue firstValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awra(), registry) as IndexedValue;
            firstValue.SetName(Core2.ResourceKeys.bltn());
            PairStringNode firstKey = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre(), registry) as PairStringNode;
            firstKey.FirstValue = Core2.ResourceKeys.aknj();
            firstKey.SecondValue = resultName;
            firstValue.SetChild(firstKey);

            IndexedValue secondValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awra(), registry) as IndexedValue;
            secondValue.SetName(Core2.ResourceKeys.bltl());
            PairStringNode secondKey = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre(), registry) as PairStringNode;
            secondKey.FirstValue = Core2.ResourceKeys.akni();
            secondKey.SecondValue = resultName;
            secondValue.SetChild(secondKey);

            firstValue.Child = secondValue;
            lookup.Child = firstValue;

            // 生成脚本
            Core.ScriptHelper.EmitStep(method, catalog, lookup, registry, global, LanguageType.JavaScript);
        }
    }
}
