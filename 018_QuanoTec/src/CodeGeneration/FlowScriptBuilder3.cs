/*
 * Builds JavaScript page scripts and sets up a page's settings table and query form.
 * FlowScriptBuilder3 takes five settings objects in its constructor; the caller then sets the rest
 * through internal setters. BuildScript adds a load method to one class definition, then an
 * optional set method, then one column or list method per step, and renders the class as
 * JavaScript. Each Build method creates its own catalog and type registry, makes nodes with
 * FlowModelRegister._CreateShape, links them through SetChild and Child into one chain, and then
 * emits or generates that chain. PageTableExporter creates a table and form on a GenerateModel,
 * adds the form's columns and fields in a fixed order, and builds the form's HTML.
 */
using System.Collections.Generic;
using System.Text;
using App.Export;
using AndroidWriting;
using ActionModels;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Core;
using Core2;
using Nodes;
using PageGeneration;
using Services;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using TypeRegistry = App.Export.TypeRegistry;
using ScriptStep = AndroidWriting.ScriptStep;

namespace CodeGeneration
{
    /// <summary>
    /// Turns the configured page, category, controller and column bindings into script text, either
    /// as one multi-method class script or as standalone header and index scripts.
    /// </summary>
    internal class FlowScriptBuilder3 : ScriptHelper
    {
        /// <summary>
        /// Stores the five constructor collaborators, which have no setters. ScriptName, Category,
        /// FreeController, Steps, PageTitle and WithDefaults must be set before any Build method
        /// that reads them is called.
        /// </summary>
        public FlowScriptBuilder3(SysGlobal global, SysSetting setting, SysSetTable table, SysSetForm form, StringBuilder buffer)
        {
            GlobalSettings = global;
            SystemSetting = setting;
            SetTable = table;
            SetForm = form;
            ScriptBuffer = buffer;
        }

        /// <summary>
        /// Passed to SetBody of the procedure step in both BuildPageScript and BuildIndexScript.
        /// </summary>
        public string ScriptName { get; internal set; }

        public SysGlobal GlobalSettings { get; }

        public SysSetting SystemSetting { get; }

        public SysSetTable SetTable { get; }

        public SysSetForm SetForm { get; }

        public StringBuilder ScriptBuffer { get; }

        public SysFreePage FreePage { get; internal set; }

        /// <summary>
        /// Its Name is the last segment of the procedure signature.
        /// </summary>
        public SysFreeController FreeController { get; internal set; }

        /// <summary>
        /// Its ResolvedName is the middle segment of the procedure signature.
        /// </summary>
        public SysCategory Category { get; internal set; }

        public SysSetTable SetTableCopy { get; internal set; }

        public ZmHash Hash { get; internal set; }

        /// <summary>
        /// Read by BuildScript and BuildPageScript, so it must not be null there. Every binding
        /// adds a procedure argument. Joined and Lookup bindings also add a lookup entry and a
        /// column method, and each other binding adds a list method.
        /// </summary>
        public List<FreePageService.ColumnBinding> Steps { get; internal set; }

        /// <summary>
        /// When true, the class also gets a set method, and the page procedure gets two paging
        /// arguments and a paging lookup entry.
        /// </summary>
        public bool WithDefaults { get; internal set; }

        /// <summary>
        /// Used both as the text the title lookup reads and as the name of the indexed value that
        /// holds the title result.
        /// </summary>
        public string PageTitle { get; internal set; }

        /// <summary>
        /// Creates the methods in a fixed order on a single class definition: load, then set when
        /// WithDefaults is true, then one method per binding in Steps order. It then renders the
        /// whole class. For example, with WithDefaults set and steps [Joined, Plain, Lookup] the
        /// class gets load, set, column, list and column.
        /// </summary>
        internal string BuildScript()
        {
            ScriptBuilder builder = new ScriptBuilder();
            // The builder is reset before its ClassDef is read, so the methods added below go onto
            // the definition as it stands after the reset.
            builder.Reset();
            ClassDef classDef = builder.ClassDef;
            SysGlobal global = GlobalSettings;
            BuildPageScript(classDef, global);

            if (WithDefaults)
            {
                BuildSetScript(classDef, global);
            }

            foreach (FreePageService.ColumnBinding binding in Steps)
            {
                // Joined and Lookup bindings get a column method built from that binding. Every
                // other kind falls through to the list method.
                if (binding.kind == FreePageService.BindingKind.Joined || binding.kind == FreePageService.BindingKind.Lookup)
                {
                    BuildColumnScript(classDef, global, binding);
                }
                else
                {
                    // The list method takes no binding, so all non-Joined, non-Lookup steps
                    // produce the same list method content.
                    BuildListScript(classDef, global);
                }
            }
            // Renders every method added above as one JavaScript script and returns it.
            return builder.BuildScript(DallaRen.LanguageType.JavaScript);
        }

        /// <summary>
        /// Turns the element into a call of the load method on the registry's search library, at
        /// indent 1, with a single text argument holding argumentName. It is shared by the set,
        /// list, column and header scripts.
        /// </summary>
        private void ConfigureReference(TypeRegistry registry, ReferenceElement element, string argumentName)
        {
            element.Label2(ResourceKeys.LoadMethodName());
            element.ReferenceName2(registry.GetSearchLibrary());
            element.Indent2(1);
            TextValueNode2 argument = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
            argument.SetText(argumentName);
            element.Children().Add(argument);
        }

        /// <summary>
        /// Builds the load method. A procedure step has one argument per binding, plus optional
        /// paging arguments. Its primary block loops over a loop variable and fills a table whose
        /// items form a chain of lookups: the title first, then paging when enabled, then each
        /// Joined or Lookup column. The finished procedure is then emitted into the method.
        /// </summary>
        internal void BuildPageScript(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            // Unlike the other methods, the load method is created with the LoadMethodArgs
            // argument list.
            MethodDef method = classDef.CreateMethod(ResourceKeys.LoadMethodName(), ResourceKeys.EmptyText(), ResourceKeys.LoadMethodArgs());
            // Adds the start step to the method before the search imports are registered.
            ScriptHelper.AppendStep(registry, method, ResourceKeys.StartStepName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            registry.AddSearchImports();
            // Configures the procedure with kind, mode, arity and multiplicity all set to 0, the
            // procedure alias, and ScriptName as its body.
            ScriptStep procedure = FlowModelRegister._CreateShape(ResourceKeys.ScriptStepKey(), registry) as ScriptStep;
            procedure.SetKind(0);
            procedure.SetMode(0);
            procedure.SetAlias(ResourceKeys.ProcedureAlias());
            procedure.SetBody(ScriptName);
            string categoryName = Category.ResolvedName;
            string settingName = SystemSetting.GetEffectiveName();
            // The signature joins three names with the path separator. For example, setting name
            // Shop, category Sales and controller Orders give Shop, separator, Sales, separator,
            // Orders.
            procedure.SetSignature(settingName + ResourceKeys.PathSeparator() + categoryName + ResourceKeys.PathSeparator() + FreeController.Name);
            procedure.SetReturnType(ResourceKeys.ProcedureReturnType());
            procedure.SetArity(0);
            // Every binding becomes an argument, whatever its kind, and DisplayName serves as both
            // the argument name and its value. Duplicate display names therefore give duplicate
            // arguments.
            foreach (FreePageService.ColumnBinding binding in Steps)
            {
                procedure.AddArgument(binding.DisplayName, ResourceKeys.ArgumentType(), binding.DisplayName);
            }
            // The paging arguments are added after all binding arguments. With three bindings they
            // are the fourth and fifth. The first uses PagingIndexName as its value, and the
            // second uses PagingSizeName as both its name and its value.
            if (WithDefaults)
            {
                procedure.AddArgument(ResourceKeys.PagingArgName(), ResourceKeys.ArgumentType(), ResourceKeys.PagingIndexName());
                procedure.AddArgument(ResourceKeys.PagingSizeName(), ResourceKeys.ArgumentType(), ResourceKeys.PagingSizeName());
            }
            procedure.SetMultiplicity(0);

            // The block at level 1 carries a loop node whose third value is the loop variable.
            // Later lookups read from this same variable.
            FormBlock block = FlowModelRegister._CreateShape(ResourceKeys.FormBlockKey(), registry) as FormBlock;
            block.Level(1);
            TripleStringNode loopNode = FlowModelRegister._CreateShape(ResourceKeys.TripleStringNodeKey(), registry) as TripleStringNode;
            // AddType returns the name the registry actually assigned, and every later node uses
            // that returned name rather than the key passed in.
            string loopVariable = registry.AddType(ResourceKeys.LoopVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            loopNode.ThirdValue = loopVariable;
            block.Items().Add(loopNode);
            BlockStep body = FlowModelRegister._CreateShape(ResourceKeys.BlockStepKey(), registry) as BlockStep;
            NamedValueVariant loopValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            loopValue.SetValue(loopVariable);
            body.SetBody(loopValue);
            // The table starts with a count of 0 and disabled. Its key is a dictionary type that
            // pairs the row type with the loop variable, with ValueSuffix text as the value type.
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKey(), registry) as TableNode;
            table.Count(0);
            table.IsEnabled(false);
            DictionaryTypeSpec typeSpec = FlowModelRegister._CreateShape(ResourceKeys.DictionaryTypeSpecKey(), registry) as DictionaryTypeSpec;
            typeSpec.Label = ResourceKeys.DictionaryLabel();
            PairStringNode keyPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
            keyPair.FirstValue = ResourceKeys.RowTypeName();
            keyPair.SecondValue = loopVariable;
            typeSpec.KeyType = keyPair;
            TextValueNode2 valueText = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
            valueText.SetText(ResourceKeys.ValueSuffix());
            typeSpec.ValueType = valueText;
            table.KeyNode(typeSpec);

            // The first table item is a lookup that stores, in the result variable, the loop
            // variable's PageTitle entry. Its child value, also named PageTitle, then reads that
            // result variable.
            KeyedLookupNode resultLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string resultVariable = registry.AddType(ResourceKeys.ResultVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            resultLookup.SetReference(resultVariable);
            ChildFlagNode titleFlag = FlowModelRegister._CreateShape(ResourceKeys.ChildFlagNodeKey(), registry) as ChildFlagNode;
            titleFlag.SetValue(loopVariable);
            TextValueNode2 titleText = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
            titleText.SetText(PageTitle);
            titleFlag.SetChild(titleText);
            resultLookup.SetExpression(titleFlag);
            table.ItemNode(resultLookup);
            IndexedValue titleValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
            titleValue.SetName(PageTitle);
            NamedValueVariant resultValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            resultValue.SetValue(resultVariable);
            titleValue.SetChild(resultValue);
            resultLookup.Child = titleValue;
            // last always points at the tail of the chain. Each later lookup is hung on
            // last.Child, and last then moves to that lookup's value, so entries appear in the
            // order they are added here.
            LineEndWriter last = titleValue;

            if (WithDefaults)
            {
                KeyedLookupNode pagingLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
                string pagingVariable = registry.AddType(ResourceKeys.PagingVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
                pagingLookup.SetReference(pagingVariable);
                ChildFlagNode pagingFlag = FlowModelRegister._CreateShape(ResourceKeys.ChildFlagNodeKey(), registry) as ChildFlagNode;
                pagingFlag.SetValue(loopVariable);
                TextValueNode2 pagingText = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
                // The paging text is the PagingVariableName key itself, not the name AddType
                // returned for it. The indexed value then pairs PagingTypeName with the returned
                // variable.
                pagingText.SetText(ResourceKeys.PagingVariableName());
                pagingFlag.SetChild(pagingText);
                pagingLookup.SetExpression(pagingFlag);
                last.Child = pagingLookup;
                IndexedValue pagingValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
                pagingValue.SetName(ResourceKeys.PagingFieldName());
                PairStringNode pagingPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
                pagingPair.FirstValue = ResourceKeys.PagingTypeName();
                pagingPair.SecondValue = pagingVariable;
                pagingValue.SetChild(pagingPair);
                pagingLookup.Child = pagingValue;
                last = pagingValue;
            }

            // Only Joined and Lookup bindings add chain entries. Other kinds add an argument above
            // but no lookup here.
            foreach (FreePageService.ColumnBinding binding in Steps)
            {
                if (binding.kind == FreePageService.BindingKind.Joined || binding.kind == FreePageService.BindingKind.Lookup)
                {
                    string columnPath = binding.ColumnPath;
                    KeyedLookupNode columnLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
                    // The column path itself is registered as the variable name, and the column
                    // lookup stores its result there.
                    string columnVariable = registry.AddType(columnPath, ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
                    columnLookup.SetReference(columnVariable);
                    ChildFlagNode columnFlag = FlowModelRegister._CreateShape(ResourceKeys.ChildFlagNodeKey(), registry) as ChildFlagNode;
                    columnFlag.SetValue(loopVariable);
                    TextValueNode2 columnText = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
                    string columnName = binding.ColumnPath;
                    // The key read from the loop variable depends on the kind. A Joined binding
                    // with ColumnPath a.b and SourceName b reads a.b, while the same values as a
                    // Lookup binding read b.
                    if (binding.kind == FreePageService.BindingKind.Lookup)
                    {
                        columnName = binding.SourceName;
                    }

                    columnText.SetText(columnName);
                    columnFlag.SetChild(columnText);
                    columnLookup.SetExpression(columnFlag);
                    last.Child = columnLookup;
                    IndexedValue columnValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
                    // The value is named after ColumnPath for both kinds, even when the lookup
                    // read SourceName.
                    columnValue.SetName(columnPath);
                    NamedValueVariant columnReference = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
                    columnReference.SetValue(columnVariable);
                    columnValue.SetChild(columnReference);
                    columnLookup.Child = columnValue;
                    last = columnValue;
                }
            }
            // The parts are attached from the inside out: the table goes under the body, the body
            // becomes the block header, and the block becomes the procedure's primary node. The
            // procedure is emitted only after that.
            body.Child = table;
            block.Header(body);
            procedure.Primary(block);
            // Emits the procedure with its own catalog and registry, so names registered here do
            // not mix with those of other methods.
            ScriptHelper.EmitStep(method, catalog, procedure, registry, global, DallaRen.LanguageType.JavaScript);
        }

        /// <summary>
        /// Builds the set method as one chain. A data lookup passes the event argument to the
        /// registry's search support and stores the result. An indexed value named after the paging
        /// index holds that data. A load call with ReferenceName comes last.
        /// </summary>
        internal void BuildSetScript(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.SetMethodName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            // AppendStep returns the name given to the method's event argument, which becomes the
            // link's only child below.
            string eventArg = ScriptHelper.AppendStep(registry, method, ResourceKeys.EventArgName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            registry.AddSearchImports();
            KeyedLookupNode dataLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string dataVariable = registry.AddType(ResourceKeys.DataVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            dataLookup.SetReference(dataVariable);
            // The link calls the search support target at indent 1 with the event argument, and
            // its result is the data lookup's expression.
            LinkElement link = FlowModelRegister._CreateShape(ResourceKeys.LinkElementKey(), registry) as LinkElement;
            link.Label2(ResourceKeys.LinkTypeName());
            link.LinkTarget2(registry.GetSearchSupport());
            link.Indent2(1);
            NamedValueVariant argValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            argValue.SetValue(eventArg);
            link.Children().Add(argValue);
            dataLookup.SetExpression(link);
            IndexedValue pagingValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
            pagingValue.SetName(ResourceKeys.PagingIndexName());
            NamedValueVariant dataValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            dataValue.SetValue(dataVariable);
            pagingValue.SetChild(dataValue);
            ReferenceElement reference = FlowModelRegister._CreateShape(ResourceKeys.ReferenceElementKey(), registry) as ReferenceElement;
            ConfigureReference(registry, reference, ResourceKeys.ReferenceName());
            // Child links give the order: data lookup, then paging value, then reference call. The
            // data lookup is the root that is emitted.
            pagingValue.Child = reference;
            dataLookup.Child = pagingValue;
            ScriptHelper.EmitStep(method, catalog, dataLookup, registry, global, DallaRen.LanguageType.JavaScript);
        }

        /// <summary>
        /// Builds the list method as a two-stage chain. A request lookup gets the search support
        /// result for the event argument. A data lookup pairs ListTypeName with that request. A
        /// value named ReferenceName holds the data, and a load call ends the chain.
        /// </summary>
        internal void BuildListScript(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.ListMethodName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            string eventArg = ScriptHelper.AppendStep(registry, method, ResourceKeys.EventArgName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            registry.AddSearchImports();
            KeyedLookupNode requestLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string requestVariable = registry.AddType(ResourceKeys.RequestVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            requestLookup.SetReference(requestVariable);
            LinkElement link = FlowModelRegister._CreateShape(ResourceKeys.LinkElementKey(), registry) as LinkElement;
            link.Label2(ResourceKeys.LinkTypeName());
            link.LinkTarget2(registry.GetSearchSupport());
            link.Indent2(1);
            NamedValueVariant argValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            argValue.SetValue(eventArg);
            link.Children().Add(argValue);
            requestLookup.SetExpression(link);
            KeyedLookupNode dataLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string dataVariable = registry.AddType(ResourceKeys.DataVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            dataLookup.SetReference(dataVariable);
            PairStringNode listPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
            listPair.FirstValue = ResourceKeys.ListTypeName();
            listPair.SecondValue = requestVariable;
            // The data expression pairs ListTypeName with the request variable, so this stage
            // depends on the request lookup above it.
            dataLookup.SetExpression(listPair);
            requestLookup.Child = dataLookup;
            IndexedValue resultValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
            // ReferenceName names the result value and is also the argument of the load call that
            // follows.
            resultValue.SetName(ResourceKeys.ReferenceName());
            NamedValueVariant dataValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            dataValue.SetValue(dataVariable);
            resultValue.SetChild(dataValue);
            dataLookup.Child = resultValue;
            ReferenceElement reference = FlowModelRegister._CreateShape(ResourceKeys.ReferenceElementKey(), registry) as ReferenceElement;
            ConfigureReference(registry, reference, ResourceKeys.ReferenceName());
            resultValue.Child = reference;
            // Only the root request lookup is emitted. The data lookup, result value and reference
            // call reach the method through its Child links.
            ScriptHelper.EmitStep(method, catalog, requestLookup, registry, global, DallaRen.LanguageType.JavaScript);
        }

        /// <summary>
        /// Builds one column method with the same request and data stages as the list method. The
        /// data stage uses ColumnTypeName, and the value is named after the binding's DisplayName.
        /// That value pairs the binding's FieldName with the data variable, and the load call uses
        /// ColumnReferenceName.
        /// </summary>
        internal void BuildColumnScript(ClassDef classDef, SysGlobal global, FreePageService.ColumnBinding binding)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.ColumnMethodName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            string eventArg = ScriptHelper.AppendStep(registry, method, ResourceKeys.EventArgName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            registry.AddSearchImports();
            KeyedLookupNode requestLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string requestVariable = registry.AddType(ResourceKeys.RequestVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            requestLookup.SetReference(requestVariable);
            LinkElement link = FlowModelRegister._CreateShape(ResourceKeys.LinkElementKey(), registry) as LinkElement;
            link.Label2(ResourceKeys.LinkTypeName());
            link.LinkTarget2(registry.GetSearchSupport());
            link.Indent2(1);
            NamedValueVariant argValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            argValue.SetValue(eventArg);
            link.Children().Add(argValue);
            requestLookup.SetExpression(link);
            KeyedLookupNode dataLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string dataVariable = registry.AddType(ResourceKeys.DataVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            dataLookup.SetReference(dataVariable);
            PairStringNode columnPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
            columnPair.FirstValue = ResourceKeys.ColumnTypeName();
            columnPair.SecondValue = requestVariable;
            dataLookup.SetExpression(columnPair);
            requestLookup.Child = dataLookup;
            IndexedValue columnValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
            // DisplayName names the value, while FieldName selects what is read from the data
            // variable.
            columnValue.SetName(binding.DisplayName);
            PairStringNode fieldPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
            fieldPair.FirstValue = binding.FieldName;
            fieldPair.SecondValue = dataVariable;
            columnValue.SetChild(fieldPair);
            dataLookup.Child = columnValue;
            ReferenceElement reference = FlowModelRegister._CreateShape(ResourceKeys.ReferenceElementKey(), registry) as ReferenceElement;
            ConfigureReference(registry, reference, ResourceKeys.ColumnReferenceName());
            columnValue.Child = reference;
            ScriptHelper.EmitStep(method, catalog, requestLookup, registry, global, DallaRen.LanguageType.JavaScript);
        }

        /// <summary>
        /// Generates a standalone script rather than a class method. The catalog holds only the
        /// search imports and one load call with ReferenceName, rendered with GlobalSettings. It
        /// reads none of the step settings.
        /// </summary>
        internal string BuildHeaderScript()
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            registry.AddSearchImports();
            ReferenceElement reference = FlowModelRegister._CreateShape(ResourceKeys.ReferenceElementKey(), registry) as ReferenceElement;
            ConfigureReference(registry, reference, ResourceKeys.ReferenceName());
            catalog.Entries.Add(reference);
            return ColumnFlowFactory.GenerateScript(catalog, GlobalSettings);
        }

        /// <summary>
        /// Generates a standalone index script. The catalog root is a header lookup that pairs
        /// HeaderTypeName with a header variable. Its child is a procedure configured like the page
        /// procedure but with a single header argument. That procedure's block loops over the loop
        /// variable into a table whose item holds a nested table keyed by the title result.
        /// </summary>
        internal string BuildIndexScript()
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            registry.AddSearchImports();
            // The header variable is registered before the header lookup's result name, and both
            // registered names are used in the pair and reference below.
            string headerVariable = registry.AddType(ResourceKeys.HeaderVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            KeyedLookupNode headerLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string headerResult = registry.AddType(ResourceKeys.HeaderResultName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            headerLookup.SetReference(headerResult);
            PairStringNode headerPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
            headerPair.FirstValue = ResourceKeys.HeaderTypeName();
            headerPair.SecondValue = headerVariable;
            headerLookup.SetExpression(headerPair);
            ScriptStep procedure = FlowModelRegister._CreateShape(ResourceKeys.ScriptStepKey(), registry) as ScriptStep;
            // The procedure is attached as the header lookup's child before it is configured. The
            // procedure and the lookup are the same object, so the settings below still reach the
            // chain.
            headerLookup.Child = procedure;
            procedure.SetKind(0);
            procedure.SetMode(0);
            procedure.SetAlias(ResourceKeys.ProcedureAlias());
            procedure.SetBody(ScriptName);
            string categoryName = Category.ResolvedName;
            string settingName = SystemSetting.GetEffectiveName();
            // The signature is built the same way as in BuildPageScript, from setting name,
            // category and controller joined by the path separator.
            procedure.SetSignature(settingName + ResourceKeys.PathSeparator() + categoryName + ResourceKeys.PathSeparator() + FreeController.Name);
            procedure.SetReturnType(ResourceKeys.ProcedureReturnType());
            procedure.SetArity(0);
            // The procedure takes only this one header argument: no binding or paging arguments
            // are added here.
            procedure.AddArgument(ResourceKeys.HeaderTypeName(), ResourceKeys.HeaderArgumentType(), ResourceKeys.HeaderResultName());
            procedure.SetMultiplicity(0);

            FormBlock block = FlowModelRegister._CreateShape(ResourceKeys.FormBlockKey(), registry) as FormBlock;
            block.Level(1);
            TripleStringNode loopNode = FlowModelRegister._CreateShape(ResourceKeys.TripleStringNodeKey(), registry) as TripleStringNode;
            string loopVariable = registry.AddType(ResourceKeys.LoopVariableName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            loopNode.ThirdValue = loopVariable;
            block.Items().Add(loopNode);
            BlockStep body = FlowModelRegister._CreateShape(ResourceKeys.BlockStepKey(), registry) as BlockStep;
            NamedValueVariant loopValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            loopValue.SetValue(loopVariable);
            body.SetBody(loopValue);
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKey(), registry) as TableNode;
            table.Count(0);
            table.IsEnabled(false);
            DictionaryTypeSpec typeSpec = FlowModelRegister._CreateShape(ResourceKeys.DictionaryTypeSpecKey(), registry) as DictionaryTypeSpec;
            typeSpec.Label = ResourceKeys.DictionaryLabel();
            PairStringNode keyPair = FlowModelRegister._CreateShape(ResourceKeys.PairStringNodeKey(), registry) as PairStringNode;
            keyPair.FirstValue = ResourceKeys.RowTypeName();
            keyPair.SecondValue = loopVariable;
            typeSpec.KeyType = keyPair;
            TextValueNode2 valueText = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
            valueText.SetText(ResourceKeys.ValueSuffix());
            typeSpec.ValueType = valueText;
            table.KeyNode(typeSpec);

            // The title lookup stores the loop variable's PageTitle entry under IndexResultName.
            // An inner table keyed by that result then holds a value named PageTitle that reads it
            // back.
            KeyedLookupNode titleLookup = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupNodeKey(), registry) as KeyedLookupNode;
            string titleVariable = registry.AddType(ResourceKeys.IndexResultName(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText(), ResourceKeys.EmptyText());
            titleLookup.SetReference(titleVariable);
            ChildFlagNode titleFlag = FlowModelRegister._CreateShape(ResourceKeys.ChildFlagNodeKey(), registry) as ChildFlagNode;
            titleFlag.SetValue(loopVariable);
            TextValueNode2 titleText = FlowModelRegister._CreateShape(ResourceKeys.TextValueNodeKey(), registry) as TextValueNode2;
            titleText.SetText(PageTitle);
            titleFlag.SetChild(titleText);
            titleLookup.SetExpression(titleFlag);
            TableNode innerTable = FlowModelRegister._CreateShape(ResourceKeys.TableNodeKey(), registry) as TableNode;
            innerTable.Count(0);
            innerTable.IsEnabled(false);
            NamedValueVariant innerKey = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            innerKey.SetValue(titleVariable);
            innerTable.KeyNode(innerKey);
            IndexedValue titleValue = FlowModelRegister._CreateShape(ResourceKeys.IndexedValueKey(), registry) as IndexedValue;
            titleValue.SetName(PageTitle);
            NamedValueVariant titleReference = FlowModelRegister._CreateShape(ResourceKeys.NamedValueVariantKey(), registry) as NamedValueVariant;
            titleReference.SetValue(titleVariable);
            titleValue.SetChild(titleReference);
            innerTable.ItemNode(titleValue);
            titleLookup.Child = innerTable;
            // The title lookup, with its inner table as child, is the outer table's only item.
            table.ItemNode(titleLookup);
            body.Child = table;
            block.Header(body);
            procedure.Primary(block);
            // Only the header lookup is added to the catalog, and the procedure, block and tables
            // reach the script through it.
            catalog.Entries.Add(headerLookup);
            return ColumnFlowFactory.GenerateScript(catalog, GlobalSettings);
        }
    }

    /// <summary>
    /// Creates a settings table and its query form on a GenerateModel, then fills the form's fields
    /// and builds its HTML.
    /// </summary>
    internal class PageTableExporter : SysSetupBuilder
    {
        /// <summary>
        /// Order matters here. The table is created, stored on the model and handed to
        /// columnFactory before AddFormFields uses columnFactory, and the form HTML is built only
        /// after all fields are added.
        /// </summary>
        internal void ExportTable(GenerateModel model, StringBuilder log)
        {
            // The table is created with the model's title-case alias followed by KeySuffix, and
            // its alias comes from the model's QualifyName.
            SysSetTable table = this.CreateTable(model, model.TitleCaseAlias + ResourceKeys.KeySuffix(), log);
            table.Alias = model.QualifyName(ResourceKeys.TableAlias());
            model.SettingTable = table;
            columnFactory.SetTable(table);
            SysSetForm form = SysSetupBuilder.CreateForm(model, table, log);
            // The form filters on the new table's serial number and allows multiple selection.
            form.SearchFilter = table.SerialNo;
            form.IsMultiSelect = true;
            model.QueryForm = form;
            AddFormFields(model, table, form, log);
            this.BuildFormHtml(form);
        }

        /// <summary>
        /// Adds form fields with a running order counter, so they get positions 0 to 5: empty
        /// field, name field, null field, remark select field, primary key column field and null
        /// sub-form field. The two date-time columns, and the key column on inactive models, are
        /// added without an order value. The layout design and list attribute collect field data,
        /// and the online design is built from them at the end.
        /// </summary>
        private void AddFormFields(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
        {
            datalistAttr listAttr = new datalistAttr();
            FitLayoutDesignModel design = CreateDesignDocument();
            // The primary key column is created first and stored on the model, and it is reused at
            // order 4 by AddFormColumnOnly.
            SysSetColumn keyColumn = CreatePrimaryKeyColumn(table, columnFactory, ResourceKeys.KeySuffix(), ResourceKeys.KeyColumnTitle(), false);
            model.PrimaryColumn = keyColumn;
            int order = 0;
            this.CreateEmptyFormField(model, table, form, order++, log);
            // The name field (order 1) and remark field (order 3) use the same argument layout,
            // with lengths 50 and 1024. They differ in their boolean flags: the name field passes
            // true, true, true and the remark field true, false, false.
            this.AddFormColumnField(model, form, table, columnFactory, ResourceKeys.NameColumn(), ResourceKeys.NameColumnTitle(), 50, true, true, true, order++, design, listAttr, log);
            this.CreateNullFormField(model, table, form, order++, log);
            AddFormSelectField(model, form, table, columnFactory, ResourceKeys.RemarkColumn(), ResourceKeys.RemarkColumnTitle(), 1024, true, false, false, order++, design, listAttr, log);
            this.AddFormColumnOnly(model, form, table, columnFactory, keyColumn, order++, design, listAttr, log);
            CreateNullSubFormField(model, table, form, order++, log);
            // The create-time and update-time columns are added to the table through columnFactory
            // with no order value.
            CreateDateTimeColumn(table, columnFactory, ResourceKeys.CreateTimeColumn(), ResourceKeys.CreateTimeTitle(), true);
            CreateDateTimeColumn(table, columnFactory, ResourceKeys.UpdateTimeColumn(), ResourceKeys.UpdateTimeTitle(), true);
            // The extra key column is added only when the model is not active.
            if (!model.IsActive)
            {
                this.AddFormKeyColumn(model, table, columnFactory, form, log);
            }
            // Called last, so the design and list attribute already hold everything the field
            // calls above added to them.
            this.CreateOnlineDesign(design, form, listAttr, log);
        }

        /// <summary>
        /// Shared InsertSqlBuilder that ExportTable binds to the new table before AddFormFields
        /// passes it to each column call.
        /// </summary>
        internal InsertSqlBuilder columnFactory = new InsertSqlBuilder();
    }
}
