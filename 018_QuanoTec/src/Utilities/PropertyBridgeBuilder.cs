/*
 * Generates code for a class. From the annotations on a class declaration and on its property
 * declarations, it builds up to four method bodies that copy each property to or from the object
 * passed in as the method parameter, then adds those methods to the class. Callers set the owner
 * constructor first. They then call InitializeBridgeState to pick custom or default mode and
 * allocate the blocks, call ApplyPropertyAnnotations once per property to append statements, and
 * finally call RegisterAccessorMethods to wrap each block in an override method. The two flags and
 * the four block fields are the state shared across these steps.
 */
namespace Utilities
{
    using Core2;
    using ActionRoutes;
    using Binding;
    using DataAccess;
    using System;
    using System.Collections.Generic;
    using DallaRen.Expressions;
    using DallaRen.Native;

    internal partial class PropertyBridgeBuilder
    {
        /// <summary>
        /// The class being generated. GetOwnerDefinition and DeclareAccessorMethod dereference it
        /// without a check, so SetOwnerConstructor must run before InitializeBridgeState or
        /// RegisterAccessorMethods.
        /// </summary>
        private ClassConstructor ownerConstructor;
        /// <summary>
        /// Set by InitializeBridgeState when the owner declaration has an ajby annotation whose
        /// aizf text is non-empty. It allocates all four blocks and makes ApplyPropertyAnnotations
        /// look at each property's own annotations.
        /// </summary>
        internal bool HasCustomAccessor;
        /// <summary>
        /// Set only while HasCustomAccessor is false and the owner declaration has an ajbz
        /// annotation. Only the setter and observed blocks are allocated, and every property is
        /// handled the same way without looking at its annotations.
        /// </summary>
        internal bool HasDefaultAccessor;
        /// <summary>
        /// Holds the aizf text of the ajby annotation. It is stored even when empty, but only a
        /// non-empty value turns on HasCustomAccessor.
        /// </summary>
        private string bridgeName;
        /// <summary>
        /// Blocks collect generated statements in the order properties are passed to
        /// ApplyPropertyAnnotations. The init and getter blocks receive statements built with alias
        /// set to true and exist only in custom mode; otherwise they stay null.
        /// </summary>
        private BlockStatement initBlock;
        private BlockStatement getterBlock;
        /// <summary>
        /// The setter block gets read statements under the method name ajar and the observed block
        /// gets write statements under ajas. Both use alias false and are allocated in either mode.
        /// </summary>
        private BlockStatement setterBlock;
        private BlockStatement observedBlock;

        internal ClassConstructor GetOwnerConstructor()
        {
            return this.ownerConstructor;
        }

        internal void SetOwnerConstructor(ClassConstructor constructor)
        {
            this.ownerConstructor = constructor;
        }

        internal MemberDeclaration GetOwnerDefinition()
        {
            // Throws if no owner constructor has been set, because the constructor is dereferenced
            // directly.
            return this.GetOwnerConstructor().Declaration;
        }

        internal string GetBridgeName()
        {
            return this.bridgeName;
        }

        private void SetBridgeName(string name)
        {
            this.bridgeName = name;
        }

        internal BlockStatement GetInitBlock()
        {
            return this.initBlock;
        }

        private void SetInitBlock(BlockStatement block)
        {
            this.initBlock = block;
        }

        internal BlockStatement GetGetterBlock()
        {
            return this.getterBlock;
        }

        private void SetGetterBlock(BlockStatement block)
        {
            this.getterBlock = block;
        }

        internal BlockStatement GetSetterBlock()
        {
            return this.setterBlock;
        }

        private void SetSetterBlock(BlockStatement block)
        {
            this.setterBlock = block;
        }

        internal BlockStatement GetObservedBlock()
        {
            return this.observedBlock;
        }

        private void SetObservedBlock(BlockStatement block)
        {
            this.observedBlock = block;
        }

        /// <summary>
        /// Turns one property declaration into ColumnDefinition objects and appends their
        /// statements to the blocks. In custom mode, each annotation on the property whose label
        /// equals one of four keys produces its own column. A property with two matching
        /// annotations therefore gets two sets of statements, one with none gets nothing, and other
        /// annotations are ignored. In default mode every property gets one plain column. With
        /// neither flag set nothing is appended.
        /// </summary>
        internal void ApplyPropertyAnnotations(PropertyDeclarationExpression expression)
        {
            if (this.HasCustomAccessor)
            {
                // A null or empty annotation list leaves the property out entirely in custom mode.
                List<Annotation> annotations = expression.Modifiers.Annotations;
                if ((annotations != null) && (annotations.Count > 0))
                {
                    foreach (Annotation annotation in annotations)
                    {
                        // The label is compared against each key in turn, so an annotation matches
                        // at most one of the four branches.
                        if (annotation.GetLabel() == ResourceKeys.ajan())
                        {
                            ColumnDefinition valueDefinition = new ColumnDefinition {
                                IsKey = false
                            };
                            // The label is also the prefix of every local variable name the
                            // generated statements declare for this column, which keeps the locals
                            // of different columns apart.
                            valueDefinition.Label = CaseConverter.LowerFirstLetter(expression.Name);
                            // The caption comes from the annotation's aizf entry. Description
                            // holds the property's type name, which later picks the reader suffix
                            // and the type of the locals declared for required columns.
                            valueDefinition.Caption = ScriptHelpers.GetAnnotationText(annotation, ResourceKeys.aizf(), true);
                            valueDefinition.Description = expression.PropertyType.TypeName;
                            valueDefinition.Annotation = annotation;
                            valueDefinition.Declaration = expression;
                            ColumnDefinition valueColumn = valueDefinition;
                            // ApplyAnnotation runs only when the annotation carries more than one
                            // expression; with a single expression the column keeps just the
                            // values set above.
                            if (annotation.GetExpressions().Count > 1)
                            {
                                valueColumn.ApplyAnnotation();
                            }
                            // Value columns are not JSON, so read and write take the required or
                            // the plain path depending on the column's IsRequired.
                            this.AddAccessorStatements(valueColumn, expression, false);
                        }
                        else if (annotation.GetLabel() == ResourceKeys.ajao())
                        {
                            // Identity column. Its caption is derived from the property name
                            // rather than from the annotation. Because IsIdentity is set, the
                            // alias passes for the init and getter blocks skip it unless it is
                            // required.
                            ColumnDefinition identityDefinition = new ColumnDefinition {
                                IsIdentity = true,
                                IsKey = false
                            };
                            identityDefinition.Label = CaseConverter.LowerFirstLetter(expression.Name);
                            identityDefinition.Caption = CaseConverter.NormalizeWithUnderscore(expression.Name);
                            identityDefinition.Description = expression.PropertyType.TypeName;
                            identityDefinition.Annotation = annotation;
                            identityDefinition.Declaration = expression;
                            ColumnDefinition identityColumn = identityDefinition;
                            this.AddAccessorStatements(identityColumn, expression, false);
                        }
                        else if (annotation.GetLabel() == ResourceKeys.ajap())
                        {
                            ColumnDefinition keyDefinition = new ColumnDefinition {
                                IsKey = true
                            };
                            keyDefinition.Label = CaseConverter.LowerFirstLetter(expression.Name);
                            keyDefinition.Caption = ScriptHelpers.GetAnnotationText(annotation, ResourceKeys.aizf(), true);
                            // A key column also records the annotation's ahqd text as TableIdType;
                            // otherwise it is built like the value column.
                            keyDefinition.TableIdType = ScriptHelpers.GetAnnotationText(annotation, ResourceKeys.ahqd(), true);
                            keyDefinition.Description = expression.PropertyType.TypeName;
                            keyDefinition.Annotation = annotation;
                            keyDefinition.Declaration = expression;
                            ColumnDefinition keyColumn = keyDefinition;
                            this.AddAccessorStatements(keyColumn, expression, false);
                        }
                        else if (annotation.GetLabel() == ResourceKeys.ajaq())
                        {
                            // List column. The property's generic arguments become MemTypes and
                            // isJson is passed as true, so the read and write paths loop over a
                            // collection.
                            ColumnDefinition listDefinition = new ColumnDefinition {
                                IsKey = false
                            };
                            listDefinition.Label = CaseConverter.LowerFirstLetter(expression.Name);
                            listDefinition.Caption = ScriptHelpers.GetAnnotationText(annotation, ResourceKeys.aizf(), true);
                            listDefinition.Description = expression.PropertyType.TypeName;
                            // Both JSON paths index MemTypes[0], so the property type must have at
                            // least one generic argument.
                            listDefinition.MemTypes = expression.PropertyType.GenericArguments;
                            listDefinition.Annotation = annotation;
                            listDefinition.Declaration = expression;
                            ColumnDefinition listColumn = listDefinition;
                            this.AddAccessorStatements(listColumn, expression, true);
                        }
                    }
                }
            }
            else if (this.HasDefaultAccessor)
            {
                // Default mode. There is no caption and no annotation, so the column carries only
                // the label, the type name and the declaration.
                ColumnDefinition args = new ColumnDefinition {
                    IsKey = false
                };
                args.Label = CaseConverter.LowerFirstLetter(expression.Name);
                args.Caption = null;
                args.Description = expression.PropertyType.TypeName;
                args.Annotation = null;
                args.Declaration = expression;
                ColumnDefinition defaultColumn = args;
                this.AddAccessorStatements(defaultColumn, expression, false);
            }
        }

        /// <summary>
        /// Dispatches one column to the blocks. The non-alias read and write go to the setter and
        /// observed blocks in either mode. The alias read and write go to the init and getter
        /// blocks only in custom mode.
        /// </summary>
        private void AddAccessorStatements(ColumnDefinition arg, PropertyDeclarationExpression propertyDeclarationExpression, bool isJson)
        {
            // These conditions match the ones InitializeBridgeState uses to allocate the blocks,
            // so a block is written only if it was created there.
            if (this.HasCustomAccessor || this.HasDefaultAccessor)
            {
                this.AppendReadStatements(arg, propertyDeclarationExpression, isJson, this.GetSetterBlock(), ResourceKeys.ajar(), false);
                this.AppendWriteStatements(arg, propertyDeclarationExpression, isJson, this.GetObservedBlock(), ResourceKeys.ajas(), false);
            }
            if (this.HasCustomAccessor)
            {
                this.AppendReadStatements(arg, propertyDeclarationExpression, isJson, this.GetInitBlock(), ResourceKeys.ajat(), true);
                this.AppendWriteStatements(arg, propertyDeclarationExpression, isJson, this.GetGetterBlock(), ResourceKeys.ajau(), true);
            }
        }

        /// <summary>
        /// Appends statements that read the column from the accessor parameter ajay and assign the
        /// result to the property on ahxj. There are three shapes: a JSON list, a required nested
        /// object, or a plain value read through a typed reader chosen by MapReaderSuffix. The
        /// alias flag goes to ResolveName and ResolveValue, and it drops identity columns that are
        /// not required.
        /// </summary>
        private void AppendReadStatements(ColumnDefinition arg, PropertyDeclarationExpression propertyDeclarationExpression, bool isJson, BlockStatement blockStatement, string blockMethodName, bool alias)
        {
            if (isJson)
            {
                // Generated shape: declare label+ajav of type ajaw from ajay.ajax(name), then a
                // new collection label+ajaz via the generic ajbb.ajba call. Then, for each entry
                // in the JSON value, create an item, pass the entry to the item's method named
                // blockMethodName and add the item to the collection. Finally assign the
                // collection to the property.
                string jsonName = arg.Label + ResourceKeys.ajav();
                VariableDeclarationStatement jsonDeclaration = new VariableDeclarationStatement();
                jsonDeclaration.Type = new MemType(ResourceKeys.ajaw());
                jsonDeclaration.VariableName = jsonName;
                // The string argument is the name from ResolveName with this pass's alias flag.
                MethodCall readCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String) });
                MemberExpression readCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajax()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                readCall.Callee = readCallee;
                MemberExpression readExpression = new MemberExpression(readCall, readCallee);
                jsonDeclaration.Initializer = readExpression;
                blockStatement.GetStatements().AddLast(jsonDeclaration);
                string collectionName = arg.Label + ResourceKeys.ajaz();
                VariableDeclarationStatement collectionDeclaration = new VariableDeclarationStatement();
                collectionDeclaration.Type = new MemType(arg.Description);
                collectionDeclaration.Type.GenericArguments = arg.MemTypes;
                collectionDeclaration.VariableName = collectionName;
                MemberExpression propertyTarget = new MemberExpression(new PropertyExpression(propertyDeclarationExpression.Name), new Identifier(ResourceKeys.ahxj()));
                // The call has no arguments. Only the generic arguments copied from MemTypes tell
                // it which element type to build a collection for.
                MethodCall createCall = new MethodCall(new List<Expression>()) {
                    Generics = arg.MemTypes
                };
                MemberExpression createCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajba()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajbb()));
                createCall.Callee = createCallee;
                MemberExpression createExpression = new MemberExpression(createCall, createCallee);
                collectionDeclaration.Initializer = createExpression;
                blockStatement.GetStatements().AddLast(collectionDeclaration);
                // The loop variable is typed ajbc, the same type as the accessor parameter, so
                // each element entry can be handed to an accessor method.
                ForEachInStatement loop = new ForEachInStatement();
                loop.SetVariableType(new MemType(ResourceKeys.ajbc()));
                string entryName = arg.Label + ResourceKeys.ajbd();
                VariableDeclarationStatement entryDeclaration = new VariableDeclarationStatement();
                entryDeclaration.VariableName = entryName;
                entryDeclaration.IsConstant = false;
                entryDeclaration.Type = loop.GetVariableType();
                loop.InitialisationStatement = entryDeclaration;
                // The loop walks the JSON variable declared above, so that declaration must be
                // appended before the loop.
                loop.SetCollection(new Identifier(jsonName));
                BlockStatement loopBody = new BlockStatement();
                string itemName = arg.Label + ResourceKeys.ajbe();
                // Only the first generic argument is used as the element type.
                string itemTypeName = arg.MemTypes[0].TypeName;
                VariableDeclarationStatement itemDeclaration = new VariableDeclarationStatement();
                itemDeclaration.Type = new MemType(itemTypeName);
                itemDeclaration.VariableName = itemName;
                NewExpression itemCreation = new NewExpression(new ClassIdentifier(itemTypeName));
                itemDeclaration.Initializer = itemCreation;
                loopBody.GetStatements().AddLast(itemDeclaration);
                MethodCall fillCall = new MethodCall(new List<Expression> { new ClassIdentifier(entryName) });
                // On each new item, the method bearing this block's name is called with the entry,
                // so nested elements are read by their own method of that name.
                MemberExpression fillCallee = new MemberExpression(new PropertyExpression(blockMethodName) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(itemName));
                ExpressionStatement fillStatement = new ExpressionStatement(new MemberExpression(fillCall, fillCallee));
                loopBody.GetStatements().AddLast(fillStatement);
                // Each filled item is added to the local collection, not to the property, which is
                // assigned only once after the loop.
                MethodCall addCall = new MethodCall(new List<Expression> { new ClassIdentifier(itemName) });
                MemberExpression addCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbf()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(collectionName));
                addCall.Callee = addCallee;
                ExpressionStatement addStatement = new ExpressionStatement(new MemberExpression(addCall, addCallee));
                loopBody.GetStatements().AddLast(addStatement);
                loop.Statement = loopBody;
                blockStatement.GetStatements().AddLast(loop);
                AssignmentExpression assignment = new AssignmentExpression();
                assignment.SetTarget(propertyTarget);
                assignment.SetValue(new Identifier(collectionName));
                assignment.SetOperator(AssignmentOperator.Assign);
                ExpressionStatement assignmentStatement = new ExpressionStatement(assignment);
                blockStatement.GetStatements().AddLast(assignmentStatement);
            }
            else
            {
                // Required path. It creates a fresh instance of the property type. If
                // ajay.ajbg(name) is true, it fetches the nested entry with ajay.ajbh(name) and
                // lets the item fill itself from it. Otherwise it reads a single value, named by
                // ResolveValue, into the item's text-value property. Either way the item is then
                // assigned to the property.
                if (arg.IsRequired)
                {
                    // entryName is declared inside the then-branch only, so it is not visible in
                    // the else-branch or after the if.
                    string entryName = arg.Label + ResourceKeys.ajbd();
                    string itemName = arg.Label + ResourceKeys.ajbe();
                    VariableDeclarationStatement itemDeclaration = new VariableDeclarationStatement();
                    itemDeclaration.Type = new MemType(arg.Description);
                    itemDeclaration.VariableName = itemName;
                    NewExpression itemCreation = new NewExpression(new ClassIdentifier(arg.Description));
                    itemDeclaration.Initializer = itemCreation;
                    blockStatement.GetStatements().AddLast(itemDeclaration);
                    // The condition and the entry lookup both use ResolveName(alias), while the
                    // fallback read in the else-branch uses ResolveValue(alias).
                    IfStatement ifStatement = new IfStatement();
                    MethodCall containsCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String) });
                    MemberExpression containsCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbg()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                    containsCall.Callee = containsCallee;
                    MemberExpression condition = new MemberExpression(containsCall, containsCallee);
                    ifStatement.SetCondition(condition);
                    BlockStatement thenBlock = new BlockStatement();
                    VariableDeclarationStatement entryDeclaration = new VariableDeclarationStatement();
                    entryDeclaration.Type = new MemType(ResourceKeys.ajbc());
                    entryDeclaration.VariableName = entryName;
                    MethodCall entryCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String) });
                    MemberExpression entryCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbh()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                    entryCall.Callee = entryCallee;
                    MemberExpression entryExpression = new MemberExpression(entryCall, entryCallee);
                    entryDeclaration.Initializer = entryExpression;
                    thenBlock.GetStatements().AddLast(entryDeclaration);
                    MethodCall fillCall = new MethodCall(new List<Expression> { new ClassIdentifier(entryName) });
                    MemberExpression fillCallee = new MemberExpression(new PropertyExpression(blockMethodName) { PropertyType = PropertyTypeEnum.MethodCall }, new Identifier(itemName));
                    fillCall.Callee = fillCallee;
                    ExpressionStatement fillStatement = new ExpressionStatement(new MemberExpression(fillCall, fillCallee));
                    thenBlock.GetStatements().AddLast(fillStatement);
                    ifStatement.SetThenBranch(thenBlock);
                    BlockStatement elseBlock = new BlockStatement();
                    MethodCall valueCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveValue(alias), TypeCode.String) });
                    // The reader method name is ajbi + suffix + ajbj. Here the suffix comes from
                    // arg.Comment, not from Description as in the plain path.
                    MemberExpression valueCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbi() + this.MapReaderSuffix(arg.Comment) + ResourceKeys.ajbj()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                    valueCall.Callee = valueCallee;
                    MemberExpression valueExpression = new MemberExpression(valueCall, valueCallee);
                    AssignmentExpression valueAssignment = new AssignmentExpression();
                    valueAssignment.SetTarget(new MemberExpression(new PropertyExpression(arg.GetTextValue()) { PropertyType = PropertyTypeEnum.PropertySet }, new Identifier(itemName)));
                    valueAssignment.SetValue(valueExpression);
                    valueAssignment.SetOperator(AssignmentOperator.Assign);
                    elseBlock.GetStatements().AddLast(new ExpressionStatement(valueAssignment));
                    ifStatement.SetElseBranch(elseBlock);
                    blockStatement.GetStatements().AddLast(ifStatement);
                    // Placed after the if, so the property is set in both branches.
                    AssignmentExpression propertyAssignment = new AssignmentExpression();
                    propertyAssignment.SetTarget(new MemberExpression(new PropertyExpression(propertyDeclarationExpression.Name), new Identifier(ResourceKeys.ahxj())));
                    propertyAssignment.SetValue(new ClassIdentifier(itemName));
                    propertyAssignment.SetOperator(AssignmentOperator.Assign);
                    blockStatement.GetStatements().AddLast(new ExpressionStatement(propertyAssignment));
                }
                else if (!(arg.IsIdentity & alias))
                {
                    // Plain path: a single assignment of the property from ajay.<reader>(name). It
                    // is skipped only when the column is an identity column and alias is true.
                    // Identity values are therefore read into the setter block but not into the
                    // init block.
                    AssignmentExpression assignment = new AssignmentExpression();
                    assignment.SetTarget(new MemberExpression(new PropertyExpression(propertyDeclarationExpression.Name), new Identifier(ResourceKeys.ahxj())));
                    MethodCall readCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String) });
                    MemberExpression readCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbi() + this.MapReaderSuffix(arg.Description) + ResourceKeys.ajbj()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                    readCall.Callee = readCallee;
                    MemberExpression readExpression = new MemberExpression(readCall, readCallee);
                    assignment.SetValue(readExpression);
                    assignment.SetOperator(AssignmentOperator.Assign);
                    ExpressionStatement assignmentStatement = new ExpressionStatement(assignment);
                    blockStatement.GetStatements().AddLast(assignmentStatement);
                }
            }
        }

        /// <summary>
        /// Picks the middle part of a typed reader method name from a type name. The name is
        /// lowercased and compared against keys in order, and the first match returns; several type
        /// names can map to the same suffix. If nothing matches, a name starting with ajbv is
        /// returned unchanged in its original case. Any other name, and null, gets the aipx
        /// default.
        /// </summary>
        private string MapReaderSuffix(string typeName)
        {
            if (!string.IsNullOrEmpty(typeName))
            {
                // Comparisons use the lowercased name, so a key containing capitals would never
                // match. The returned suffix comes from the keys, not from the input.
                string lower = typeName.ToLower();
                if (lower == ResourceKeys.ahwb())
                {
                    return ResourceKeys.ajad();
                }
                if ((lower == ResourceKeys.aizm()) || (lower == ResourceKeys.aiib()))
                {
                    return ResourceKeys.ajbp();
                }
                if (lower == ResourceKeys.ahvs())
                {
                    return ResourceKeys.ajbs();
                }
                if ((lower == ResourceKeys.ahwg()) || (lower == ResourceKeys.aizk()))
                {
                    return ResourceKeys.ajbt();
                }
                if ((lower == ResourceKeys.aizj()) || (lower == ResourceKeys.ahuu()))
                {
                    return ResourceKeys.ajbu();
                }
                if ((lower == ResourceKeys.ahvj()) || (lower == ResourceKeys.ajbl()))
                {
                    return ResourceKeys.ajbq();
                }
                if (lower == ResourceKeys.ajbm())
                {
                    return ResourceKeys.ajbr();
                }
                if ((lower == ResourceKeys.ajbk()) || (lower == ResourceKeys.ajbn()) || (lower == ResourceKeys.ajbo()))
                {
                    return ResourceKeys.ajbn();
                }
            }
            // Reached for null, empty and unmatched names. The null check keeps StartsWith from
            // being called on null.
            if ((typeName != null) && typeName.StartsWith(ResourceKeys.ajbv()))
            {
                return typeName;
            }
            return ResourceKeys.aipx();
        }

        /// <summary>
        /// Mirror of AppendReadStatements: appends statements that write the property's value into
        /// the parameter ajay through ajay.ajbx(name, value). The JSON path fills a new ajaw
        /// container, the required path writes a nested entry, and the plain path writes the value
        /// directly. Identity columns that are not required are skipped when alias is true.
        /// </summary>
        private void AppendWriteStatements(ColumnDefinition arg, PropertyDeclarationExpression propertyDeclarationExpression, bool isJson, BlockStatement blockStatement, string blockMethodName, bool alias)
        {
            if (isJson)
            {
                string jsonName = arg.Label + ResourceKeys.ajav();
                VariableDeclarationStatement jsonDeclaration = new VariableDeclarationStatement();
                jsonDeclaration.Type = new MemType(ResourceKeys.ajaw());
                jsonDeclaration.VariableName = jsonName;
                // The container starts empty. If the check below is false, the write at the end
                // still sends this empty container.
                jsonDeclaration.Initializer = new NewExpression(new ClassIdentifier(ResourceKeys.ajaw()));
                blockStatement.GetStatements().AddLast(jsonDeclaration);
                string collectionName = arg.Label + ResourceKeys.ajaz();
                VariableDeclarationStatement collectionDeclaration = new VariableDeclarationStatement();
                collectionDeclaration.Type = new MemType(arg.Description);
                collectionDeclaration.Type.GenericArguments = arg.MemTypes;
                collectionDeclaration.VariableName = collectionName;
                // The property value is copied into a local of the declared collection type, and
                // the check and the loop use that local.
                collectionDeclaration.Initializer = new MemberExpression(new PropertyExpression(propertyDeclarationExpression.Name), new Identifier(ResourceKeys.ahxj()));
                blockStatement.GetStatements().AddLast(collectionDeclaration);
                // The loop runs only when ajbb.ajbw(collection) returns true.
                IfStatement ifStatement = new IfStatement();
                MethodCall checkCall = new MethodCall(new List<Expression> { new Identifier(collectionName) });
                MemberExpression checkCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbw()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajbb()));
                checkCall.Callee = checkCallee;
                MemberExpression condition = new MemberExpression(checkCall, checkCallee);
                ifStatement.SetCondition(condition);
                BlockStatement thenBlock = new BlockStatement();
                string itemTypeName = arg.MemTypes[0].TypeName;
                // The loop variable has the element type. Each element gets a new ajbc entry,
                // filled through the element's blockMethodName and then added to the container.
                ForEachInStatement loop = new ForEachInStatement();
                loop.SetVariableType(new MemType(itemTypeName));
                string itemName = arg.Label + ResourceKeys.ajbe();
                string entryName = arg.Label + ResourceKeys.ajbd();
                VariableDeclarationStatement itemDeclaration = new VariableDeclarationStatement();
                itemDeclaration.VariableName = itemName;
                itemDeclaration.IsConstant = false;
                itemDeclaration.Type = loop.GetVariableType();
                loop.InitialisationStatement = itemDeclaration;
                loop.SetCollection(new Identifier(collectionName));
                BlockStatement loopBody = new BlockStatement();
                // A fresh entry is created for every element, so elements never share one entry.
                VariableDeclarationStatement entryDeclaration = new VariableDeclarationStatement();
                entryDeclaration.Type = new MemType(ResourceKeys.ajbc());
                entryDeclaration.VariableName = entryName;
                NewExpression entryCreation = new NewExpression(new ClassIdentifier(ResourceKeys.ajbc()));
                entryDeclaration.Initializer = entryCreation;
                loopBody.GetStatements().AddLast(entryDeclaration);
                MethodCall fillCall = new MethodCall(new List<Expression> { new ClassIdentifier(entryName) });
                MemberExpression fillCallee = new MemberExpression(new PropertyExpression(blockMethodName) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(itemName));
                ExpressionStatement fillStatement = new ExpressionStatement(new MemberExpression(fillCall, fillCallee));
                loopBody.GetStatements().AddLast(fillStatement);
                // ajbf is called on the JSON container here, whereas the read path calls it on the
                // typed collection.
                MethodCall addCall = new MethodCall(new List<Expression> { new ClassIdentifier(entryName) });
                MemberExpression addCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbf()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(jsonName));
                addCall.Callee = addCallee;
                ExpressionStatement addStatement = new ExpressionStatement(new MemberExpression(addCall, addCallee));
                loopBody.GetStatements().AddLast(addStatement);
                loop.Statement = loopBody;
                thenBlock.GetStatements().AddLast(loop);
                ifStatement.SetThenBranch(thenBlock);
                blockStatement.GetStatements().AddLast(ifStatement);
                // Emitted after the if, so it runs whether or not the loop did.
                MethodCall writeCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String), new ClassIdentifier(jsonName) });
                MemberExpression writeCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbx()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                writeCall.Callee = writeCallee;
                ExpressionStatement writeStatement = new ExpressionStatement(new MemberExpression(writeCall, writeCallee));
                blockStatement.GetStatements().AddLast(writeStatement);
            }
            else
            {
                // Required path. Only when ajbb.ajbw(item) holds is a new entry created, filled by
                // the item's blockMethodName and written under the column name; nothing is written
                // when the check fails.
                if (arg.IsRequired)
                {
                    string itemName = arg.Label + ResourceKeys.ajbe();
                    MemberExpression propertyValue = new MemberExpression(new PropertyExpression(propertyDeclarationExpression.Name), new Identifier(ResourceKeys.ahxj()));
                    VariableDeclarationStatement itemDeclaration = new VariableDeclarationStatement();
                    itemDeclaration.Type = new MemType(arg.Description);
                    itemDeclaration.VariableName = itemName;
                    itemDeclaration.Initializer = propertyValue;
                    blockStatement.GetStatements().AddLast(itemDeclaration);
                    IfStatement ifStatement = new IfStatement();
                    MethodCall checkCall = new MethodCall(new List<Expression> { new ClassIdentifier(itemName) });
                    MemberExpression checkCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbw()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajbb()));
                    checkCall.Callee = checkCallee;
                    MemberExpression condition = new MemberExpression(checkCall, checkCallee);
                    ifStatement.SetCondition(condition);
                    BlockStatement thenBlock = new BlockStatement();
                    string entryName = arg.Label + ResourceKeys.ajbd();
                    VariableDeclarationStatement entryDeclaration = new VariableDeclarationStatement();
                    entryDeclaration.Type = new MemType(ResourceKeys.ajbc());
                    entryDeclaration.VariableName = entryName;
                    NewExpression entryCreation = new NewExpression(new ClassIdentifier(ResourceKeys.ajbc()));
                    entryDeclaration.Initializer = entryCreation;
                    thenBlock.GetStatements().AddLast(entryDeclaration);
                    MethodCall fillCall = new MethodCall(new List<Expression> { new ClassIdentifier(entryName) });
                    MemberExpression fillCallee = new MemberExpression(new PropertyExpression(blockMethodName) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(itemName));
                    fillCall.Callee = fillCallee;
                    ExpressionStatement fillStatement = new ExpressionStatement(new MemberExpression(fillCall, fillCallee));
                    thenBlock.GetStatements().AddLast(fillStatement);
                    // The entry is written under the name from ResolveName(alias), the same name
                    // the read path looks up.
                    List<Expression> list = new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String), new ClassIdentifier(entryName) };
                    MethodCall writeCall = new MethodCall(list);
                    MemberExpression writeCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbx()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                    writeCall.Callee = writeCallee;
                    ExpressionStatement writeStatement = new ExpressionStatement(new MemberExpression(writeCall, writeCallee));
                    thenBlock.GetStatements().AddLast(writeStatement);
                    // In the alias pass only, a second write stores the item's text-value property
                    // under arg.DefaultValue as the key.
                    if (alias)
                    {
                        List<Expression> valueArguments = new List<Expression>();
                        ValueExpression item = new ValueExpression(arg.DefaultValue, TypeCode.String);
                        valueArguments.Add(item);
                        MemberExpression textValue = new MemberExpression(new PropertyExpression(arg.GetTextValue()) { PropertyType = PropertyTypeEnum.PropertyGet }, new ClassIdentifier(itemName));
                        valueArguments.Add(textValue);
                        MethodCall valueCall = new MethodCall(valueArguments);
                        MemberExpression valueCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbx()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                        valueCall.Callee = valueCallee;
                        ExpressionStatement valueStatement = new ExpressionStatement(new MemberExpression(valueCall, valueCallee));
                        thenBlock.GetStatements().AddLast(valueStatement);
                    }
                    ifStatement.SetThenBranch(thenBlock);
                    blockStatement.GetStatements().AddLast(ifStatement);
                }
                else if (!(arg.IsIdentity & alias))
                {
                    // Plain path: writes the property value under the resolved name, with the same
                    // identity-and-alias exclusion as the read path.
                    MemberExpression propertyValue = new MemberExpression(new PropertyExpression(propertyDeclarationExpression.Name), new Identifier(ResourceKeys.ahxj()));
                    MethodCall writeCall = new MethodCall(new List<Expression> { new ValueExpression(arg.ResolveName(alias), TypeCode.String), propertyValue });
                    MemberExpression writeCallee = new MemberExpression(new PropertyExpression(ResourceKeys.ajbx()) { PropertyType = PropertyTypeEnum.MethodCall }, new ClassIdentifier(ResourceKeys.ajay()));
                    writeCall.Callee = writeCallee;
                    ExpressionStatement writeStatement = new ExpressionStatement(new MemberExpression(writeCall, writeCallee));
                    blockStatement.GetStatements().AddLast(writeStatement);
                }
            }
        }

        /// <summary>
        /// Must run after SetOwnerConstructor and before ApplyPropertyAnnotations. It decides the
        /// mode from the owner's annotations and allocates that mode's blocks. Custom mode wins
        /// when both annotations are present, because the ajbz check is skipped once
        /// HasCustomAccessor is set.
        /// </summary>
        internal void InitializeBridgeState()
        {
            // Without an owner declaration the annotation checks are skipped, and the flags keep
            // whatever values they already had.
            if (this.GetOwnerDefinition() != null)
            {
                Annotation annotation = ScriptHelpers.FindAnnotation(this.GetOwnerDefinition().GetModifiers().Annotations, ResourceKeys.ajby());
                // The annotation must exist and have at least one expression; otherwise its text
                // is never read and custom mode stays off.
                if (((annotation != null) && (annotation.GetExpressions() != null)) && (annotation.GetExpressions().Count > 0))
                {
                    string name = ScriptHelpers.GetAnnotationText(annotation, ResourceKeys.aizf(), true);
                    if (name != null)
                    {
                        this.SetBridgeName(name);
                        // An empty text is still stored as the bridge name but does not enable
                        // custom mode, which leaves the ajbz fallback open.
                        if (!string.IsNullOrEmpty(this.GetBridgeName()))
                        {
                            this.HasCustomAccessor = true;
                        }
                    }
                }
                if (!this.HasCustomAccessor && (ScriptHelpers.FindAnnotation(this.GetOwnerDefinition().GetModifiers().Annotations, ResourceKeys.ajbz()) != null))
                {
                    this.HasDefaultAccessor = true;
                }
            }
            // The block allocation follows the same conditions that AddAccessorStatements and
            // RegisterAccessorMethods test, so every block they use is non-null.
            if (this.HasCustomAccessor || this.HasDefaultAccessor)
            {
                this.SetSetterBlock(new BlockStatement());
                this.SetObservedBlock(new BlockStatement());
            }
            if (this.HasCustomAccessor)
            {
                this.SetInitBlock(new BlockStatement());
                this.SetGetterBlock(new BlockStatement());
            }
        }

        /// <summary>
        /// Call once, after all properties have been applied. Each call prepends another ajca call
        /// to the blocks and adds the methods to the class again. Methods are declared in the order
        /// observed, setter, getter, init.
        /// </summary>
        internal void RegisterAccessorMethods()
        {
            if (this.HasCustomAccessor || this.HasDefaultAccessor)
            {
                this.DeclareAccessorMethod(ResourceKeys.ajas(), this.GetObservedBlock());
                this.DeclareAccessorMethod(ResourceKeys.ajar(), this.GetSetterBlock());
            }
            if (this.HasCustomAccessor)
            {
                this.DeclareAccessorMethod(ResourceKeys.ajau(), this.GetGetterBlock());
                this.DeclareAccessorMethod(ResourceKeys.ajat(), this.GetInitBlock());
            }
        }

        /// <summary>
        /// Wraps a block in a public override method named blockMethodName. The method takes one
        /// ajbc parameter named ajay and returns ahxr. It is registered with the owner constructor
        /// and appended to the class body. The parameter name matches the ajay identifier used by
        /// every generated read and write, which is how those statements reach the argument.
        /// </summary>
        private void DeclareAccessorMethod(string blockMethodName, BlockStatement blockStatement)
        {
            FunctionDeclarationStatement statement = new FunctionDeclarationStatement {
                IsConstructor = false,
                MethodDeclarationType = MethodDeclarationType.Method,
                Name = blockMethodName
            };
            // The parameter is built before the method body is finished, because the prepended
            // call below passes it on by name.
            FormalParameter item = new FormalParameter();
            item.SetName(ResourceKeys.ajay());
            item.SetParameterType(new MemType(ResourceKeys.ajbc()));
            statement.Parameters = new List<FormalParameter>();
            statement.Parameters.Add(item);
            // The call ajca.blockMethodName(ajay) is inserted with AddFirst, so it runs before the
            // property statements that were appended earlier.
            MethodCall baseCall = new MethodCall(new List<Expression> { new ClassIdentifier(item.GetName()) });
            MemberExpression baseCallee = new MemberExpression(new PropertyExpression(blockMethodName), new ClassIdentifier(ResourceKeys.ajca()));
            baseCall.Callee = baseCallee;
            ExpressionStatement baseStatement = new ExpressionStatement(new MemberExpression(baseCall, baseCallee));
            blockStatement.GetStatements().AddFirst(baseStatement);
            statement.Statement = blockStatement;
            statement.SetModifiers(new Modifiers { ModifierFlags = ModifyFlags.Public | ModifyFlags.Override });
            statement.SetReturnType(new MemType(ResourceKeys.ahxr()));
            // Null type parameters mean the generated method is not generic.
            statement.SetTypeParameters(null);
            // Declaring the function on the constructor and adding it to the class body are
            // separate steps. Both are needed here, with the function wrapped in a MemberStatement
            // inside a ScopedStatement.
            this.GetOwnerConstructor().DeclareFunction(statement);
            FunctionStatement functionStatement = new FunctionStatement();
            functionStatement.SetFunction(statement);
            List<ScopedStatement> members = this.GetOwnerDefinition().ClassBody.Items;
            ScopedStatement scopedStatement = new ScopedStatement();
            MemberStatement memberStatement = new MemberStatement();
            memberStatement.Method = functionStatement;
            scopedStatement.SetContext(memberStatement);
            members.Add(scopedStatement);
        }
    }
}
