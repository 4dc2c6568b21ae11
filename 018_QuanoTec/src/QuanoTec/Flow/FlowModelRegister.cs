/*
 * Keeps one shared table that maps each model type key to a descriptor holding its category and a
 * factory delegate. The table is used both to build nodes by key and to produce toolbox and script
 * data for a client. Register fills the table once, under a lock, by running the grouped
 * _Set...Model methods. The creation and lookup methods read the table without filling it, so
 * Register must run first. The three listing methods walk every registered key, drop entries
 * through the static block lists and category checks, build a fresh node for each surviving key,
 * and let that node write its own properties, fields or layout. Results come back as generated
 * JavaScript text or as JSON built from ZmHash and ZmHashList values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Flow;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using Core2;
using Nodes;
using PageGeneration;
using ActionModels;
using App.Literals;
using AndroidWriting;
using App.Scripting;
using App.Caching;
using Annotations;
using App.Export;

namespace QuanoTec.Flow
{
    /// <summary>
    /// Singleton registry: the private constructor leaves Instance as the only object, so every
    /// static method works on the same models table.
    /// </summary>
    public class FlowModelRegister
    {
        /// <summary>
        /// Guards the one-time filling of models; it is read outside the lock in _InitFrame and
        /// checked again inside it.
        /// </summary>
        private bool _isInited = false;
        /// <summary>
        /// Each key is a model type key; its FormNode stores that key in Label, the category in
        /// Name and the factory in Parent. Keys must be unique, because Dictionary.Add throws on a
        /// repeated key.
        /// </summary>
        internal Dictionary<string, FormNode> models = new Dictionary<string, FormNode>();
        /// <summary>
        /// Private lock object, used only by _InitFrame to serialize the first registration.
        /// </summary>
        private object _lock = new object();

        /// <summary>
        /// Created during static initialization with an empty table; Register or _SetDesignCreate
        /// fill it through _InitFrame.
        /// </summary>
        internal static FlowModelRegister Instance = new FlowModelRegister();

        /// <summary>
        /// Keys let through by all three listing methods even though IsJSBanList rejects their
        /// category; a key whose category passes IsJSBanList does not need to be here. Example:
        /// IdentifierKey is registered under CategoryMember, which is rejected, but it is named
        /// here, so it still reaches the output.
        /// </summary>
        public static List<string> ClientServerBlockList = new List<string>()
        {
            ResourceKeys.SingleStringNodeKey(), ResourceKeys.OptionalChildNodeKey(), ResourceKeys.ChildExpressionNodeKey(), ResourceKeys.ReferenceNode2Key(),
            ResourceKeys.KeyValueStringNodeKey(), ResourceKeys.SingleKeyNodeKey(), ResourceKeys.PairStringNodeKey(), ResourceKeys.ComparisonExpressionKey(),
            ResourceKeys.MemberAccessKey(), ResourceKeys.ChildFlagNodeKey(), ResourceKeys.PlainTextKey(), ResourceKeys.QuotedTextKey(),
            ResourceKeys.IdentifierKey(), ResourceKeys.KeyedLookupNodeKey(), ResourceKeys.StringTripleNodeKey(), ResourceKeys.SingleStringNode2Key(),
            ResourceKeys.ReferenceNodeKey(), ResourceKeys.IncrementExpressionKey(), ResourceKeys.IndexedValueKey(), ResourceKeys.IndexAccessKey()
        };

        /// <summary>
        /// Read only by getSysScriptItemListJson: for the IsSTJSBanList categories other than
        /// CategoryNamedValue, only these keys are emitted. Example: ElementTypeSpecKey in
        /// CategoryType is kept, while TableNodeKey in the same category is skipped.
        /// </summary>
        public static List<string> SysServerBlockList = new List<string>()
        {
            ResourceKeys.EmptyExpressionKey(), ResourceKeys.ScriptTerminatorNodeKey(), ResourceKeys.ScriptBlockNodeKey(),
            ResourceKeys.QuotedValueNodeKey(), ResourceKeys.ElementTypeSpecKey(), ResourceKeys.InnerTypeSpecKey()
        };

        /// <summary>
        /// Category overrides that only _getAllCreateCsharpHash applies, and only when scriptType
        /// equals JsScriptType; they move these two member keys into the expression group, whose
        /// zone the JavaScript toolbox keeps.
        /// </summary>
        public static Dictionary<string, string> ChangeCatagoryInJs = new Dictionary<string, string>()
        {
            { ResourceKeys.IndexedValueKey(), ResourceKeys.CategoryExpression() },
            { ResourceKeys.IdentifierKey(), ResourceKeys.CategoryExpression() }
        };

        /// <summary>
        /// Read only by _getAllCreateCsharpHash; the other two listings do not consult it.
        /// </summary>
        public static List<string> NotShowInToolBoxList = new List<string>() { ResourceKeys.PrefixedExpressionNodeKey() };

        /// <summary>
        /// Keys hidden when scriptType equals JsScriptType, checked through isNotShowInScriptType.
        /// </summary>
        public static List<string> ExcludeInScriptTypeJsList = new List<string>() { ResourceKeys.StringTripleNodeKey() };

        /// <summary>
        /// Keys hidden for every scriptType other than JsScriptType, including a null or unknown
        /// one.
        /// </summary>
        public static List<string> ExcludeInScriptTypeScriptList = new List<string>() { ResourceKeys.ChildLabelNodeKey(), ResourceKeys.SpacerElementKey() };

        /// <summary>
        /// Private, so the static Instance is the only registry object.
        /// </summary>
        private FlowModelRegister()
        {
        }

        #region "初始化框架自身的图元描述"
        /// <summary>
        /// Fills the shared table if it is still empty. It must run before _CreateShape, Create or
        /// _GetShapeDescriptionByType, because those read models without initializing it and find
        /// no entries until then.
        /// </summary>
        public static void Register()
        {
            Instance._InitFrame();
        }

        /// <summary>
        /// Adds one extra model with no category after making sure the built-in models exist.
        /// Because the built-ins are registered first, a key that repeats one of them makes this
        /// call throw rather than breaking the later initialization.
        /// </summary>
        internal void _SetDesignCreate(string pType, ObjectCreator pFunCreator)
        {
            _InitFrame();
            _innerSetDesignCreate(pType, pFunCreator);
        }

        internal void _InitFrame()
        {
            // Fast path: once the table is filled, later calls skip the lock.
            if (!_isInited)
            {
                lock (_lock)
                {
                    // Checked again under the lock, so a thread that waited while another filled
                    // the table does not register every key a second time, which would throw on
                    // the first duplicate Add.
                    if (!_isInited)
                    {
                        _innerInitFrame();
                    }
                }
            }
        }
        /// <summary>
        /// Stores the factory with the key as Label but sets no category, unlike the three-argument
        /// overload used by the built-in groups.
        /// </summary>
        void _innerSetDesignCreate(string pType, ObjectCreator pFunCreator)
        {
            FormNode aModelDataItem = new FormNode();
            aModelDataItem.Label = pType;
            aModelDataItem.Parent = pFunCreator;
            models.Add(pType, aModelDataItem);
        }

        /// <summary>
        /// Records one built-in model. pType becomes both the dictionary key and Label. pParentType
        /// becomes Name, the category that the listing filters and toolbox grouping read. The
        /// factory is kept in Parent and is later invoked with a null argument.
        /// </summary>
        void _SetDesignCreate(string pType, string pParentType, ObjectCreator pFunCreator)
        {
            FormNode aModelDataItem = new FormNode();
            aModelDataItem.Label = pType;
            aModelDataItem.Name = pParentType;
            aModelDataItem.Parent = pFunCreator;
            models.Add(pType, aModelDataItem);
        }

        /// <summary>
        /// Registers step, expression, statement, element, layout, query, table, block, call, label
        /// and clause entries. Every category passed here is one IsJSBanList reports, so in the
        /// listings these entries appear only when their key is in ClientServerBlockList.
        /// </summary>
        void _SetStepModel()
        {
            _SetDesignCreate(ResourceKeys.BlockStepKey(), ResourceKeys.CategoryStep(), p => { return new BlockStep(); });
            _SetDesignCreate(ResourceKeys.ExpressionBlockKey(), ResourceKeys.CategoryStep(), p => { return new ExpressionBlock(); });
            _SetDesignCreate(ResourceKeys.ContainerStepKey(), ResourceKeys.CategoryStep(), p => { return new ContainerStep(); });
            _SetDesignCreate(ResourceKeys.ContainerNodeKey(), ResourceKeys.CategoryStep(), p => { return new ContainerNode(); });
            _SetDesignCreate(ResourceKeys.TextBlockKey(), ResourceKeys.CategoryStep(), p => { return new TextBlock(); });
            _SetDesignCreate(ResourceKeys.PlainTextKey(), ResourceKeys.CategoryStep(), p => { return new PlainText(); });
            _SetDesignCreate(ResourceKeys.TypedAssignmentStepKey(), ResourceKeys.CategoryStep(), p => { return new TypedAssignmentStep(); });
            _SetDesignCreate(ResourceKeys.AndroidScriptStepKey(), ResourceKeys.CategoryStep(), p => { return new AndroidWriting.ScriptStep(); });
            _SetDesignCreate(ResourceKeys.ScriptStepKey(), ResourceKeys.CategoryStep(), p => { return new ActionModels.ScriptStep(); });
            _SetDesignCreate(ResourceKeys.FieldNodeKey(), ResourceKeys.CategoryQuery(), p => { return new FieldNode(); });
            _SetDesignCreate(ResourceKeys.BodyBlockKey(), ResourceKeys.CategoryExpression(), p => { return new BodyBlock(); });
            _SetDesignCreate(ResourceKeys.LiteralTripleChildNodeKey(), ResourceKeys.CategoryExpression(), p => { return new ActionModels.TripleChildNode(); });
            _SetDesignCreate(ResourceKeys.ValueStatementNodeKey(), ResourceKeys.CategoryExpression(), p => { return new ValueStatementNode(); });
            _SetDesignCreate(ResourceKeys.BranchExpressionNodeKey(), ResourceKeys.CategoryExpression(), p => { return new BranchExpressionNode(); });
            _SetDesignCreate(ResourceKeys.BranchValueNodeKey(), ResourceKeys.CategoryExpression(), p => { return new BranchValueNode(); });
            _SetDesignCreate(ResourceKeys.ArgumentListNodeKey(), ResourceKeys.CategoryExpression(), p => { return new ArgumentListNode(); });
            _SetDesignCreate(ResourceKeys.PrefixedExpressionNodeKey(), ResourceKeys.CategoryExpression(), p => { return new PrefixedExpressionNode(); });
            _SetDesignCreate(ResourceKeys.LiteralBlockNodeKey(), ResourceKeys.CategoryExpression(), p => { return new ActionModels.BlockNode(); });
            _SetDesignCreate(ResourceKeys.ReturnStatementKey(), ResourceKeys.CategoryStatement(), p => { return new ReturnStatement2(); });
            _SetDesignCreate(ResourceKeys.CallStatementKey(), ResourceKeys.CategoryStatement(), p => { return new CallStatement(); });
            _SetDesignCreate(ResourceKeys.NestedStatementKey(), ResourceKeys.CategoryStatement(), p => { return new NestedStatement(); });
            _SetDesignCreate(ResourceKeys.ValueStatementKey(), ResourceKeys.CategoryStatement(), p => { return new ValueStatement(); });
            _SetDesignCreate(ResourceKeys.ReferenceElementKey(), ResourceKeys.ReferenceElementKey(), p => { return new ReferenceElement(); });
            _SetDesignCreate(ResourceKeys.TextElementKey(), ResourceKeys.ReferenceElementKey(), p => { return new TextElement(); });
            _SetDesignCreate(ResourceKeys.SpacerElementKey(), ResourceKeys.ReferenceElementKey(), p => { return new SpacerElement(); });
            _SetDesignCreate(ResourceKeys.LinkElementKey(), ResourceKeys.ReferenceElementKey(), p => { return new LinkElement(); });
            _SetDesignCreate(ResourceKeys.ValueElementKey(), ResourceKeys.ReferenceElementKey(), p => { return new ValueElement(); });
            _SetDesignCreate(ResourceKeys.BreakElementKey(), ResourceKeys.ReferenceElementKey(), p => { return new BreakElement(); });
            _SetDesignCreate(ResourceKeys.FormBlockKey(), ResourceKeys.CategoryLayout(), p => { return new ActionModels.FormBlock(); });
            _SetDesignCreate(ResourceKeys.ListBlockKey(), ResourceKeys.CategoryLayout(), p => { return new App.Literals.ListBlock(); });
            _SetDesignCreate(ResourceKeys.BranchBlockKey(), ResourceKeys.CategoryLayout(), p => { return new BranchBlock(); });
            _SetDesignCreate(ResourceKeys.SectionNodeKey(), ResourceKeys.CategoryLayout(), p => { return new SectionNode(); });
            _SetDesignCreate(ResourceKeys.SelectQueryWriterKey(), ResourceKeys.CategoryQuery(), p => { return new SelectQueryWriter(); });
            _SetDesignCreate(ResourceKeys.KeywordWriterKey(), ResourceKeys.CategoryQuery(), p => { return new KeywordWriter(); });
            _SetDesignCreate(ResourceKeys.ButtonKey(), ResourceKeys.CategoryQuery(), p => { return new Button2(); });
            _SetDesignCreate(ResourceKeys.TableWriterKey(), ResourceKeys.CategoryQuery(), p => { return new TableWriter(); });
            _SetDesignCreate(ResourceKeys.SelectNodeKey(), ResourceKeys.CategoryQuery(), p => { return new SelectNode(); });
            _SetDesignCreate(ResourceKeys.SortClauseKey(), ResourceKeys.CategoryQuery(), p => { return new SortClause(); });
            _SetDesignCreate(ResourceKeys.ListClauseKey(), ResourceKeys.CategoryQuery(), p => { return new ListClause(); });
            _SetDesignCreate(ResourceKeys.ForeignKeyReferenceKey(), ResourceKeys.CategoryTable(), p => { return new ForeignKeyReference(); });
            _SetDesignCreate(ResourceKeys.PrimaryKeyColumnKey(), ResourceKeys.CategoryTable(), p => { return new PrimaryKeyColumnDefinition(); });
            _SetDesignCreate(ResourceKeys.PrimaryKeyReferenceKey(), ResourceKeys.CategoryTable(), p => { return new PrimaryKeyReference(); });
            _SetDesignCreate(ResourceKeys.ForeignKeyColumnKey(), ResourceKeys.CategoryTable(), p => { return new ForeignKeyColumnDefinition(); });
            _SetDesignCreate(ResourceKeys.NullableColumnKey(), ResourceKeys.CategoryTable(), p => { return new NullableColumnDefinition(); });
            _SetDesignCreate(ResourceKeys.ReferenceDefinitionKey(), ResourceKeys.CategoryTable(), p => { return new ReferenceDefinition(); });
            _SetDesignCreate(ResourceKeys.ListBlockStandardKey(), ResourceKeys.CategoryBlock(), p => { return new ListBlockStandard(); });
            _SetDesignCreate(ResourceKeys.ListBlockAlternateKey(), ResourceKeys.CategoryBlock(), p => { return new ListBlockAlternate(); });
            _SetDesignCreate(ResourceKeys.ScriptingFormBlockKey(), ResourceKeys.CategoryBlock(), p => { return new App.Scripting.FormBlock(); });
            _SetDesignCreate(ResourceKeys.DetailBlockKey(), ResourceKeys.CategoryBlock(), p => { return new DetailBlock(); });
            _SetDesignCreate(ResourceKeys.AndroidScriptBlockKey(), ResourceKeys.CategoryCall(), p => { return new AndroidWriting.ScriptBlock(); });
            _SetDesignCreate(ResourceKeys.VariableDeclarationKey(), ResourceKeys.CategoryStatement(), p => { return new VariableDeclaration(); });
            _SetDesignCreate(ResourceKeys.PrintStatementKey(), ResourceKeys.CategoryCall(), p => { return new PrintStatement(); });
            _SetDesignCreate(ResourceKeys.EchoStatementKey(), ResourceKeys.CategoryCall(), p => { return new EchoStatement(); });
            _SetDesignCreate(ResourceKeys.FunctionCallWriterKey(), ResourceKeys.CategoryCall(), p => { return new FunctionCallWriter(); });
            _SetDesignCreate(ResourceKeys.QuotedValueBlockKey(), ResourceKeys.CategoryBlock(), p => { return new QuotedValueBlock(); });
            _SetDesignCreate(ResourceKeys.WrappedValueKey(), ResourceKeys.CategoryBlock(), p => { return new WrappedValue(); });
            _SetDesignCreate(ResourceKeys.StatementTerminatorKey(), ResourceKeys.CategoryBlock(), p => { return new StatementTerminator(); });
            _SetDesignCreate(ResourceKeys.VarDeclarationKey(), ResourceKeys.CategoryBlock(), p => { return new VarDeclarationNode(); });
            _SetDesignCreate(ResourceKeys.LetDeclarationKey(), ResourceKeys.CategoryBlock(), p => { return new LetDeclarationNode(); });
            _SetDesignCreate(ResourceKeys.AssignmentStatementKey(), ResourceKeys.CategoryBlock(), p => { return new AssignmentStatement(); });
            _SetDesignCreate(ResourceKeys.SimpleStatementKey(), ResourceKeys.CategoryBlock(), p => { return new SimpleStatement(); });
            _SetDesignCreate(ResourceKeys.OutputWriterKey(), ResourceKeys.CategoryCall(), p => { return new OutputWriter(); });
            _SetDesignCreate(ResourceKeys.TypeCastKey(), ResourceKeys.CategoryCall(), p => { return new TypeCastNode(); });
            _SetDesignCreate(ResourceKeys.TypeAssertKey(), ResourceKeys.CategoryCall(), p => { return new TypeAssertNode(); });
            _SetDesignCreate(ResourceKeys.FunctionCallNodeKey(), ResourceKeys.CategoryCall(), p => { return new FunctionCallNode(); });
            _SetDesignCreate(ResourceKeys.ObjectCreateKey(), ResourceKeys.CategoryCall(), p => { return new ObjectCreateNode(); });
            _SetDesignCreate(ResourceKeys.ElementWriterKey(), ResourceKeys.CategoryCall(), p => { return new ElementWriter(); });
            _SetDesignCreate(ResourceKeys.TypeCheckKey(), ResourceKeys.CategoryCall(), p => { return new TypeCheckNode(); });
            _SetDesignCreate(ResourceKeys.PrefixLabelKey(), ResourceKeys.CategoryLabel(), p => { return new PrefixLabelSection(); });
            _SetDesignCreate(ResourceKeys.ValueLabelKey(), ResourceKeys.CategoryLabel(), p => { return new ValueLabelSection(); });
            _SetDesignCreate(ResourceKeys.EmptyLabelKey(), ResourceKeys.CategoryLabel(), p => { return new EmptyLabelSection(); });
            _SetDesignCreate(ResourceKeys.SuffixLabelKey(), ResourceKeys.CategoryLabel(), p => { return new SuffixLabelSection(); });
            _SetDesignCreate(ResourceKeys.ScriptRecordKey(), ResourceKeys.CategoryLabel(), p => { return new ScriptRecordModel(); });
            _SetDesignCreate(ResourceKeys.SectionDefinitionKey(), ResourceKeys.CategoryLabel(), p => { return new SectionDefinition(); });
            _SetDesignCreate(ResourceKeys.ValuePairKey(), ResourceKeys.CategoryClause(), p => { return new ActionModels.ValuePair(); });
            _SetDesignCreate(ResourceKeys.ConditionGroupKey(), ResourceKeys.CategoryClause(), p => { return new ConditionGroup(); });
            _SetDesignCreate(ResourceKeys.CompositeClauseKey(), ResourceKeys.CategoryClause(), p => { return new ActionModels.CompositeNode(); });
            _SetDesignCreate(ResourceKeys.FromClauseKey(), ResourceKeys.CategoryClause(), p => { return new FromClause(); });
            _isInited = true;
        }

        /// <summary>
        /// Runs the registration groups in a fixed order. They all add to the same table, so a key
        /// registered by two groups would make the later Add throw and abort initialization.
        /// </summary>
        void _innerInitFrame()
        {
            _SetStepModel();
            _SetMemberModel();
            _SetWrapperModel();
            _SetFieldModel();
            _SetTypeModel();
            _SetOperatorModel();
            _SetScriptModel();
            // Marks the table as filled so that later _InitFrame calls skip registration.
            _isInited = true;
        }

        /// <summary>
        /// Registers member-like entries under several categories. aType starts as
        /// CategoryNamedValue and is reassigned to CategoryScript for the last three lines, while
        /// the other lines pass their category directly.
        /// </summary>
        void _SetMemberModel()
        {
            string aType = ResourceKeys.CategoryNamedValue();
            // These three named-value keys are the ones getSysScriptItemListJson skips by name;
            // the other CategoryNamedValue entries pass that check.
            _SetDesignCreate(ResourceKeys.NamedValueNodeKey(), aType, p => { return new NamedValueNode(); });
            _SetDesignCreate(ResourceKeys.NamedValueVariantKey(), aType, p => { return new NamedValueVariant(); });
            _SetDesignCreate(ResourceKeys.ChildWithValueNodeKey(), aType, p => { return new ChildWithValueNode(); });
            _SetDesignCreate(ResourceKeys.ReferenceNode2Key(), ResourceKeys.CategoryMember(), p => { return new ReferenceNode2(); });
            _SetDesignCreate(ResourceKeys.KeyValueStringNodeKey(), ResourceKeys.CategoryMember(), p => { return new KeyValueStringNode(); });
            _SetDesignCreate(ResourceKeys.PairStringNodeKey(), ResourceKeys.CategoryMember(), p => { return new PairStringNode(); });
            _SetDesignCreate(ResourceKeys.ComparisonExpressionKey(), ResourceKeys.CategoryMember(), p => { return new ComparisonExpression(); });
            _SetDesignCreate(ResourceKeys.MemberAccessKey(), ResourceKeys.CategoryMember(), p => { return new MemberAccess(); });
            _SetDesignCreate(ResourceKeys.ChildFlagNodeKey(), ResourceKeys.CategoryMember(), p => { return new ChildFlagNode(); });
            _SetDesignCreate(ResourceKeys.KeyedLookupNodeKey(), aType, p => { return new KeyedLookupNode(); });
            _SetDesignCreate(ResourceKeys.TripleStringNodeKey(), aType, p => { return new TripleStringNode(); });
            _SetDesignCreate(ResourceKeys.StringTripleNodeKey(), ResourceKeys.CategoryBlock(), p => { return new StringTripleNode(); });
            _SetDesignCreate(ResourceKeys.ReferenceNodeKey(), aType, p => { return new ReferenceNode(); });
            _SetDesignCreate(ResourceKeys.SingleStringNode2Key(), aType, p => { return new SingleStringNode2(); });
            _SetDesignCreate(ResourceKeys.SingleKeyNodeKey(), ResourceKeys.CategoryMember(), p => { return new SingleKeyNode(); });
            _SetDesignCreate(ResourceKeys.EmptyExpressionKey(), ResourceKeys.CategoryScript(), p => { return new EmptyExpression(); });
            _SetDesignCreate(ResourceKeys.QuotedTextKey(), ResourceKeys.CategoryMember(), p => { return new QuotedText(); });
            _SetDesignCreate(ResourceKeys.IdentifierKey(), ResourceKeys.CategoryMember(), p => { return new Identifier2(); });
            _SetDesignCreate(ResourceKeys.IndexedValueKey(), ResourceKeys.CategoryMember(), p => { return new IndexedValue(); });
            _SetDesignCreate(ResourceKeys.IndexAccessKey(), ResourceKeys.CategoryMember(), p => { return new IndexAccess(); });
            _SetDesignCreate(ResourceKeys.IncrementExpressionKey(), ResourceKeys.CategoryExpression(), p => { return new IncrementExpression(); });
            _SetDesignCreate(ResourceKeys.SingleStringNodeKey(), ResourceKeys.CategoryChild(), p => { return new SingleStringNode(); });
            _SetDesignCreate(ResourceKeys.OptionalChildNodeKey(), ResourceKeys.CategoryChild(), p => { return new OptionalChildNode(); });
            _SetDesignCreate(ResourceKeys.ChildExpressionNodeKey(), ResourceKeys.CategoryChild(), p => { return new ChildExpressionNode(); });

            // From here on, entries fall under CategoryScript, which IsSTJSBanList reports; in the
            // script listing they appear only because SysServerBlockList names them.
            aType = ResourceKeys.CategoryScript();
            _SetDesignCreate(ResourceKeys.ScriptTerminatorNodeKey(), aType, p => { return new ScriptTerminatorNode(); });
            _SetDesignCreate(ResourceKeys.ScriptBlockNodeKey(), aType, p => { return new ScriptBlockNode(); });
            _SetDesignCreate(ResourceKeys.QuotedValueNodeKey(), aType, p => { return new QuotedValueNode(); });
        }

        /// <summary>
        /// Wrapper entries: IsSTJSBanList reports their category and SysServerBlockList names none
        /// of their keys, so getSysScriptItemListJson leaves them out, while the toolbox and hash
        /// listings still visit them.
        /// </summary>
        void _SetWrapperModel()
        {
            string aType = ResourceKeys.CategoryWrapper();
            _SetDesignCreate(ResourceKeys.ScriptNodeKey(), aType, p => { return new ScriptNode(); });
            _SetDesignCreate(ResourceKeys.CompositeNodeKey(), aType, p => { return new AndroidWriting.CompositeNode(); });
            _SetDesignCreate(ResourceKeys.PairNodeKey(), aType, p => { return new PairNode(); });
            _SetDesignCreate(ResourceKeys.WrapperNodeKey(), aType, p => { return new WrapperNode(); });
            _SetDesignCreate(ResourceKeys.ValueNodeKey(), aType, p => { return new ValueNode(); });
        }

        /// <summary>
        /// Field entries fall under a category that IsSTJSBanList reports and are not named in
        /// SysServerBlockList, so only the toolbox and hash listings include them.
        /// </summary>
        void _SetFieldModel()
        {
            string aType = ResourceKeys.CategoryField();
            _SetDesignCreate(ResourceKeys.ArrayNodeKey(), aType, p => { return new ArrayNode(); });
            _SetDesignCreate(ResourceKeys.CompareNodeKey(), aType, p => { return new CompareNode(); });
            _SetDesignCreate(ResourceKeys.RangeFilterNodeKey(), aType, p => { return new RangeFilterNode(); });
            _SetDesignCreate(ResourceKeys.AssignmentNodeKey(), aType, p => { return new AssignmentNode(); });
            _SetDesignCreate(ResourceKeys.WrapperNode2Key(), aType, p => { return new WrapperNode2(); });
            _SetDesignCreate(ResourceKeys.NegationNodeKey(), aType, p => { return new NegationNode(); });
            _SetDesignCreate(ResourceKeys.ComparisonNodeKey(), aType, p => { return new ComparisonNode(); });
            _SetDesignCreate(ResourceKeys.IdentityNodeKey(), aType, p => { return new IdentityNode(); });
            _SetDesignCreate(ResourceKeys.ParameterPairNodeKey(), aType, p => { return new ParameterPairNode(); });
            _SetDesignCreate(ResourceKeys.SimpleFieldNodeKey(), aType, p => { return new SimpleFieldNode(); });
            _SetDesignCreate(ResourceKeys.FieldLinkNodeKey(), aType, p => { return new FieldLinkNode(); });
        }

        /// <summary>
        /// Type specification entries; of these, only ElementTypeSpecKey and InnerTypeSpecKey are
        /// in SysServerBlockList and so reach the script listing.
        /// </summary>
        void _SetTypeModel()
        {
            string aType = ResourceKeys.CategoryType();
            _SetDesignCreate(ResourceKeys.TableNodeKey(), aType, p => { return new TableNode(); });
            _SetDesignCreate(ResourceKeys.TypeDeclarationNodeKey(), aType, p => { return new TypeDeclarationNode(); });
            _SetDesignCreate(ResourceKeys.TextValueNodeKey(), aType, p => { return new TextValueNode(); });
            _SetDesignCreate(ResourceKeys.DictionaryTypeSpecKey(), aType, p => { return new DictionaryTypeSpec(); });
            _SetDesignCreate(ResourceKeys.MemberTypeSpecKey(), aType, p => { return new MemberTypeSpec(); });
            _SetDesignCreate(ResourceKeys.ElementTypeSpecKey(), aType, p => { return new ElementTypeSpec(); });
            _SetDesignCreate(ResourceKeys.InnerTypeSpecKey(), aType, p => { return new InnerTypeSpec(); });
            _SetDesignCreate(ResourceKeys.KeyValueSpecKey(), aType, p => { return new KeyValueSpec(); });
            _SetDesignCreate(ResourceKeys.TripleTypeSpecKey(), aType, p => { return new TripleTypeSpec(); });
        }

        /// <summary>
        /// Operator entries, none of them named in SysServerBlockList, so they are absent from
        /// getSysScriptItemListJson output.
        /// </summary>
        void _SetOperatorModel()
        {
            string aType = ResourceKeys.CategoryOperator();
            _SetDesignCreate(ResourceKeys.QualifiedNameSpecKey(), aType, p => { return new QualifiedNameSpec(); });
            _SetDesignCreate(ResourceKeys.JoinBlockKey(), aType, p => { return new JoinBlock(); });
            _SetDesignCreate(ResourceKeys.ComparisonBlockKey(), aType, p => { return new ComparisonBlock(); });
            _SetDesignCreate(ResourceKeys.SliceBlockKey(), aType, p => { return new SliceBlock(); });
            _SetDesignCreate(ResourceKeys.PairBlockKey(), aType, p => { return new PairBlock(); });
            _SetDesignCreate(ResourceKeys.LiteralBlockKey(), aType, p => { return new LiteralBlock(); });
            _SetDesignCreate(ResourceKeys.ConvertBlockKey(), aType, p => { return new ConvertBlock(); });
            _SetDesignCreate(ResourceKeys.UnaryOperatorBlockKey(), aType, p => { return new UnaryOperatorBlock(); });
            _SetDesignCreate(ResourceKeys.NullBlockKey(), aType, p => { return new NullBlock(); });
            _SetDesignCreate(ResourceKeys.LinkedPairNodeKey(), aType, p => { return new LinkedPairNode(); });
            _SetDesignCreate(ResourceKeys.TargetChoiceNodeKey(), aType, p => { return new TargetChoiceNode(); });
            _SetDesignCreate(ResourceKeys.MultiChoiceNodeKey(), aType, p => { return new MultiChoiceNode(); });
            _SetDesignCreate(ResourceKeys.PatternChoiceNodeKey(), aType, p => { return new PatternChoiceNode(); });
        }

        /// <summary>
        /// Script entries, all under CategoryScript; the script listing drops them unless
        /// SysServerBlockList names the key.
        /// </summary>
        void _SetScriptModel()
        {
            string aType = ResourceKeys.CategoryScript();
            // The category string itself is used as the model key here, so creating by the
            // CategoryScript key yields a TextValueNode2.
            _SetDesignCreate(ResourceKeys.CategoryScript(), aType, p => { return new TextValueNode2(); });
            _SetDesignCreate(ResourceKeys.ParameterDeclarationNodeKey(), aType, p => { return new ParameterDeclarationNode(); });
            _SetDesignCreate(ResourceKeys.ConditionalValueNodeKey(), aType, p => { return new ConditionalValueNode(); });
            _SetDesignCreate(ResourceKeys.IndexedMappingNodeKey(), aType, p => { return new IndexedMappingNode(); });
            _SetDesignCreate(ResourceKeys.ExpressionPairNodeKey(), aType, p => { return new ExpressionPairNode(); });
            _SetDesignCreate(ResourceKeys.ConditionalSelectNodeKey(), aType, p => { return new ConditionalSelectNode(); });
            _SetDesignCreate(ResourceKeys.AssignmentNode2Key(), aType, p => { return new AssignmentNode2(); });
            _SetDesignCreate(ResourceKeys.PrefixNodeKey(), aType, p => { return new PrefixNode(); });
            _SetDesignCreate(ResourceKeys.ListNodeKey(), aType, p => { return new ListNode(); });
            _SetDesignCreate(ResourceKeys.GroupNodeKey(), aType, p => { return new GroupNode(); });
            _SetDesignCreate(ResourceKeys.ReturnNodeKey(), aType, p => { return new ReturnNode(); });
            _SetDesignCreate(ResourceKeys.ChildLabelNodeKey(), aType, p => { return new ChildLabelNode(); });
            // The same ActionModels.TripleChildNode type is also registered in _SetStepModel under
            // LiteralTripleChildNodeKey; the two keys build the same class but carry different
            // categories.
            _SetDesignCreate(ResourceKeys.TripleChildNodeKey(), aType, p => { return new ActionModels.TripleChildNode(); });
            _SetDesignCreate(ResourceKeys.SingleChildNodeKey(), aType, p => { return new SingleChildNode(); });
            _SetDesignCreate(ResourceKeys.ChildModeNodeKey(), aType, p => { return new ChildModeNode(); });
        }
        #endregion

        /// <summary>
        /// Builds a node by key through the shared table; it returns null for an unregistered key
        /// or before Register has run.
        /// </summary>
        internal static CodeNode _CreateShape(string pType)
        {
            return Instance._innerCreateShape(pType);
        }

        /// <summary>
        /// Same as the overload above, then lets the node apply defaults from pRegistry. The result
        /// is used without a null check, so pType must name a registered model.
        /// </summary>
        internal static CodeNode _CreateShape(string pType, TypeRegistry pRegistry)
        {
            CodeNode aRet = Instance._innerCreateShape(pType);
            aRet.ApplyDefaults(pRegistry);
            return aRet;
        }

        /// <summary>
        /// Expression-bodied alias of the single-argument _CreateShape.
        /// </summary>
        internal static CodeNode Create(string pType) => _CreateShape(pType);

        /// <summary>
        /// Looks up the descriptor, calls its factory with a null argument, which the registered
        /// lambdas ignore, and writes the key into Title on the new node.
        /// </summary>
        internal CodeNode _innerCreateShape(string pType)
        {
            FormNode aDescription = _innerGetShapeDescriptionByType(pType);
            if (aDescription != null)
            {
                CodeNode aRet = aDescription.Parent(null);
                aRet.Title = pType;
                return aRet;
            }
            return null;
        }

        internal static FormNode _GetShapeDescriptionByType(string pType)
        {
            return Instance._innerGetShapeDescriptionByType(pType);
        }

        /// <summary>
        /// Returns the descriptor for pType, or null when it is absent; pType must not be null,
        /// since Dictionary.ContainsKey throws ArgumentNullException.
        /// </summary>
        internal FormNode _innerGetShapeDescriptionByType(string pType)
        {
            if (this.models.ContainsKey(pType))
            {
                return this.models[pType];
            }
            return null;
        }

        #region "新建系统自身跟新建节点"

        /// <summary>
        /// Produces JavaScript source with one InstallZmToolFile call per surviving model, each on
        /// its own line. There are three filters. First, a category that IsJSBanList reports needs
        /// the key in ClientServerBlockList. Second, a category that IsSTJSBanList reports needs
        /// either CategoryNamedValue with a key other than the three skipped ones, or the key in
        /// SysServerBlockList. Third, the script-type exclusion list must not name the key.
        /// </summary>
        internal static string getSysScriptItemListJson(string scriptType)
        {
            // The writer is fixed to JavaScript whatever scriptType is; scriptType only selects
            // the block mode and the exclusion list.
            LanguageWriter sb = new LanguageWriter(LanguageType.JavaScript);
            Dictionary<string, FormNode> curlist = Instance.models;
            foreach (string skey in curlist.Keys)
            {
                FormNode curData = curlist[skey];
                // Example: StringTripleNodeKey is in CategoryBlock but is named in
                // ClientServerBlockList, so it passes here; with JsScriptType it is still dropped
                // below by ExcludeInScriptTypeJsList.
                if (IsJSBanList(curData.Name) && !ClientServerBlockList.Contains(skey))
                    continue;
                if (IsSTJSBanList(curData.Name))
                {
                    // For named values the rule is inverted: every key passes except these three.
                    if (curData.Name == ResourceKeys.CategoryNamedValue())
                    {
                        if (skey == ResourceKeys.NamedValueNodeKey())
                            continue;
                        if (skey == ResourceKeys.NamedValueVariantKey())
                            continue;
                        if (skey == ResourceKeys.ChildWithValueNodeKey())
                            continue;
                    }
                    else
                    {
                        // For the remaining IsSTJSBanList categories the key must be named in the
                        // list.
                        if (!SysServerBlockList.Contains(skey))
                            continue;
                    }
                }
                if (!isNotShowInScriptType(scriptType, skey))
                {
                    // A fresh node is built for each key on every call; nothing is kept between
                    // calls.
                    CodeNode aNew = curData.Parent(null);
                    aNew.Title = skey;
                    // The block receives scriptType before BuildProperties fills it, and is later
                    // written with a JavaScript context built around the same node.
                    CodeBlock aCodeAttr = new CodeBlock();
                    aCodeAttr.Mode(scriptType);
                    aNew.BuildProperties(aCodeAttr);
                    // The context ties the node, its filled block and the JavaScript language
                    // together for WriteTo.
                    GenerationContext aContext = new GenerationContext();
                    aContext.Element(aNew);
                    aContext.Body(aCodeAttr);
                    aContext.Language(LanguageType.JavaScript);
                    sb.WriteLine();
                    // The key is written as given between literal double quotes. The block's
                    // output follows inside the same call, and the closing parenthesis and
                    // semicolon end it, so key abc yields InstallZmToolFile("abc" followed by the
                    // block text and then );.
                    sb.WriteString("InstallZmToolFile(\"" + skey + "\"");
                    aCodeAttr.WriteTo(sb, aContext);
                    sb.WriteString(");");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// True for the type, wrapper, operator, script, field and named-value categories; only
        /// getSysScriptItemListJson applies the extra SysServerBlockList or named-value rule to
        /// these.
        /// </summary>
        private static bool IsSTJSBanList(string parentType)
        {
            if (parentType == ResourceKeys.CategoryType() || parentType == ResourceKeys.CategoryWrapper() || parentType == ResourceKeys.CategoryOperator()
                || parentType == ResourceKeys.CategoryScript() || parentType == ResourceKeys.CategoryField() || parentType == ResourceKeys.CategoryNamedValue())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True for the thirteen categories whose entries are hidden from all three listings unless
        /// ClientServerBlockList names the key; every category passed in _SetStepModel is among
        /// them.
        /// </summary>
        private static bool IsJSBanList(string parentType)
        {
            if (parentType == ResourceKeys.CategoryStep() || parentType == ResourceKeys.ReferenceElementKey() || parentType == ResourceKeys.CategoryLayout() || parentType == ResourceKeys.CategoryQuery()
                || parentType == ResourceKeys.CategoryTable() || parentType == ResourceKeys.CategoryLabel() || parentType == ResourceKeys.CategoryExpression() || parentType == ResourceKeys.CategoryStatement()
                || parentType == ResourceKeys.CategoryCall() || parentType == ResourceKeys.CategoryBlock() || parentType == ResourceKeys.CategoryClause() || parentType == ResourceKeys.CategoryMember()
                || parentType == ResourceKeys.CategoryChild())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any scriptType other than JsScriptType, null included, selects the non-JavaScript
        /// exclusion list. Example: SpacerElementKey is hidden for a non-JavaScript type but
        /// allowed for JsScriptType.
        /// </summary>
        static bool isNotShowInScriptType(string scriptType, string skey)
        {
            if (scriptType == ResourceKeys.JsScriptType())
            {
                if (ExcludeInScriptTypeJsList.Contains(skey))
                    return true;
            }
            else
            {
                if (ExcludeInScriptTypeScriptList.Contains(skey))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Serializes the toolbox tree from _getAllCreateCsharpHash to JSON.
        /// </summary>
        internal static string getSysScriptItemListCreatorCsharp(string scriptType)
        {
            return JsonHelper.HashToJson(_getAllCreateCsharpHash(scriptType));
        }

        /// <summary>
        /// Builds a three-level tree: a root hash marked CsClassRoot holds a list of zone hashes,
        /// and each zone carries a title, hint, code and a list of item hashes. The first pass
        /// groups allowed model items by category. The second pass walks ToolboxEntry.BuildEntries
        /// and attaches the group whose category equals the zone title. Unlike
        /// getSysScriptItemListJson, no IsSTJSBanList filter applies here, so type, wrapper, field,
        /// operator and script entries are grouped too.
        /// </summary>
        internal static ZmHash _getAllCreateCsharpHash(string scriptType)
        {
            // Maps a category to its items; it is filled in model enumeration order, so the items
            // within a zone follow that order.
            Dictionary<string, ZmHashList> sortcache = new Dictionary<string, ZmHashList>();

            Dictionary<string, FormNode> curlist = Instance.models;
            foreach (string skey in curlist.Keys)
            {
                FormNode curData = curlist[skey];
                // Only this method applies the toolbox exclusion list.
                if (NotShowInToolBoxList.Contains(skey))
                    continue;
                if (IsJSBanList(curData.Name) && !ClientServerBlockList.Contains(skey))
                    continue;
                if (isNotShowInScriptType(scriptType, skey))
                    continue;
                CodeNode aNew = curData.Parent(null);
                aNew.Title = skey;
                // The resolver decides the item shape. If BuildAttributes marks it resolved, the
                // node writes its own fields into the hash; otherwise the item carries only the
                // key under ToolTypeField.
                ModelResolver aToolDesp = new ModelResolver();
                aNew.BuildAttributes(aToolDesp);

                ZmHash aDataItem = new ZmHash();
                if (aToolDesp.resolved)
                {
                    aNew.WriteFields(aDataItem);
                }
                else
                {
                    aDataItem.Add(ResourceKeys.ToolTypeField(), skey);
                }
                // Every item gets CsClassNormal, added after the node's own fields.
                aDataItem.Add(ResourceKeys.CsClassField(), ResourceKeys.CsClassNormal());
                var curCategory = curData.Name;
                // Example: with JsScriptType, IdentifierKey, registered under CategoryMember, is
                // grouped under CategoryExpression instead.
                if ((scriptType == ResourceKeys.JsScriptType() && ChangeCatagoryInJs.ContainsKey(skey)))
                {
                    curCategory = ChangeCatagoryInJs[skey];
                }
                // The first item of a category creates its list; later items append to it.
                if (sortcache.ContainsKey(curCategory))
                {
                    sortcache[curCategory].Add(aDataItem);
                }
                else
                {
                    ZmHashList alist = new ZmHashList();
                    alist.Add(aDataItem);
                    sortcache.Add(curCategory, alist);
                }
            }

            ZmHash aRetData = new ZmHash();
            ZmHashList aAllZonelist = new ZmHashList();

            // Zones come from ToolboxEntry, so a category without a matching zone title never
            // appears in the tree, and zones are emitted in the order BuildEntries yields them.
            foreach (ToolboxEntry aZone in ToolboxEntry.BuildEntries())
            {

                // For JavaScript the statement, label, query, table and clause zones are dropped;
                // other script types drop only the expression zone. Example:
                // IncrementExpressionKey is grouped under CategoryExpression, so for a
                // non-JavaScript type its group is built but never attached.
                if (scriptType == ResourceKeys.JsScriptType())
                {
                    if (aZone.GetTitle() == ResourceKeys.CategoryStatement() ||
                        aZone.GetTitle() == ResourceKeys.CategoryLabel() ||
                        aZone.GetTitle() == ResourceKeys.CategoryQuery() ||
                        aZone.GetTitle() == ResourceKeys.CategoryTable() ||
                        aZone.GetTitle() == ResourceKeys.CategoryClause()
                        )
                    {
                        continue;
                    }
                }
                else
                {
                    if (aZone.GetTitle() == ResourceKeys.CategoryExpression())
                    {
                        continue;
                    }
                }

                ZmHash aDataItem = new ZmHash();
                aDataItem.Add(ResourceKeys.TitleField(), aZone.GetTitle());
                aDataItem.Add(ResourceKeys.HintField(), aZone.GetHint());
                aDataItem.Add(ResourceKeys.CodeField(), aZone.GetCode());
                // A zone with no matching items still appears, with an empty list.
                if (sortcache.ContainsKey(aZone.GetTitle()))
                {
                    aDataItem.Add(ResourceKeys.ListField(), sortcache[aZone.GetTitle()]);
                }
                else
                {
                    aDataItem.Add(ResourceKeys.ListField(), new ZmHashList());
                }
                aDataItem.Add(ResourceKeys.CsClassField(), ResourceKeys.CsClassZone());
                aAllZonelist.Add(aDataItem);
            }


            aRetData.Add(ResourceKeys.CsClassField(), ResourceKeys.CsClassRoot());
            aRetData.Add(ResourceKeys.ListField(), aAllZonelist);

            return aRetData;
        }

        /// <summary>
        /// Returns a JSON string, typed as object, that maps each surviving key to its display name
        /// and the hashes its node's layout produced. Filtering uses only IsJSBanList with
        /// ClientServerBlockList and the script-type exclusion; keys whose generator collects no
        /// hashes are left out entirely.
        /// </summary>
        internal static object getSysScriptItemHashJson(string scriptType)
        {
            ZmHash aRetData = new ZmHash();
            Dictionary<string, FormNode> curlist = Instance.models;
            foreach (string skey in curlist.Keys)
            {
                FormNode curData = curlist[skey];
                if (IsJSBanList(curData.Name) && !ClientServerBlockList.Contains(skey))
                    continue;
                if (isNotShowInScriptType(scriptType, skey))
                    continue;
                CodeNode aNew = curData.Parent(null);
                aNew.Title = skey;
                // Target is set before BuildLayout, so the generator already holds scriptType when
                // the node lays itself out into it.
                ScriptGenerator aGenerator = new ScriptGenerator();
                aGenerator.Target(scriptType);
                aNew.BuildLayout(aGenerator);
                if (aGenerator.Hashes.Count > 0)
                {
                    ZmHash aDataItem = new ZmHash();
                    // The name comes from Fallback(scriptType), trimmed. A null, empty or
                    // whitespace-only result falls back to the key; for example, a Fallback of "
                    // " trims to empty, so the name becomes skey.
                    string aTitle = aNew.Fallback(scriptType);
                    if (aTitle != null)
                    {
                        aTitle = aTitle.Trim();
                    }
                    if (string.IsNullOrEmpty(aTitle))
                    {
                        aTitle = skey;
                    }
                    aDataItem.Add(ResourceKeys.NameField(), aTitle);
                    aDataItem.Add(ResourceKeys.HashesField(), aGenerator.Hashes);
                    // Entries are keyed by the model key, with the name and the generator's hash
                    // list as the value.
                    aRetData.Add(skey, aDataItem);
                }
            }
            return JsonHelper.HashToJson(aRetData);
        }
        #endregion


    }
}
