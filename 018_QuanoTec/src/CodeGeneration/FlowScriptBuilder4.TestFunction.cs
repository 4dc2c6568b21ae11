/*
 * Builds one flow script for a form. It creates a form catalog and a TypeRegistry, appends three
 * components to a new method, then assembles a tree of flow shapes and hands its root to EmitStep
 * with the ZmScript language type. Each flow step is a KeyedLookupNode registered through
 * module.AddType, and the name AddType returns is what later shapes use to point back at that step
 * or component. Every shape comes from FlowModelRegister._CreateShape with the shared module, is
 * filled in, and is attached to a parent through SetExpression, Children().Add, KeyNode/ItemNode
 * or a property setter. The outer chain is linked bottom-up through Child assignments at the very
 * end, so any name a node uses must be obtained before that node is built.
 */
using ActionModels;
using AndroidWriting;
using App.Export;
using Core;
using Core2;
using Nodes;
using PageGeneration;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;

namespace CodeGeneration {

    /// <summary>
    /// 测试代码一
    /// 包含了一个工作流
    /// </summary>
    internal partial class FlowScriptBuilder4:ScriptHelper {

        /// <summary>
        /// 定义测试函数
        /// </summary>
        /// <param name="c">脚本类定义,用来创建表单当中的组件</param>
        /// <param name="e">系统全局变量,同样和脚本中使用相同</param>
        internal void Build(ClassDef c, SysGlobal e) {

            // The same catalog instance goes to CreateFlow here and to EmitStep at the end, so the
            // form data and the emitted flow share one object.
            ItemCatalog zdmForm = new();              //创建可视化表单数据
            // Every _CreateShape and AddType call below receives this registry, and the names it
            // hands back are the only links between shapes that sit in different branches of the
            // tree.
            TypeRegistry module = CreateFlow(zdmForm);           //创建表单模块

            //声明公用组件对象
            MethodDef componentName = c.CreateMethod(                    //创建表单当中的组件
                ResourceKeys.aycy(),      //测试项目-工作流
                ResourceKeys.ahxr(),     //组件ID
                ResourceKeys.bnfx());     //组件名称

            // AppendStep returns a name for the component it adds. _SystemSelect is later given to
            // ReferenceName2 of _dataTable_4 and _dataTable_2, each time with Footer2(ajay), the
            // first key passed here.
            string _SystemSelect = AppendStep(module, componentName, ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.bnfy());

            //结果栏-------------
            string _resCollect = AppendStep(module, componentName, ResourceKeys.bnbu(), ResourceKeys.aipx(), ResourceKeys.bcsg());

            //核酸列表组件
            string _dataTable = AppendStep(module, componentName, ResourceKeys.aqjg(), ResourceKeys.aqge(), ResourceKeys.bnfz());
            // This runs after all three components are appended and before any flow shape is
            // created.
            module.AddBaseImports();   //保存组件

            //'**************************工作流模型******************** 
            KeyedLookupNode _workflowModel = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            // If _CreateShape returned a type other than the one cast to, the as cast would leave
            // null and this first member call would throw NullReferenceException. Each shape key
            // in this method is always paired with one cast type: for example aqgc with
            // KeyedLookupNode, ajtx with TextValueNode2, aqij with NamedValueNode, aqhp with
            // LinkElement and aqif with ReferenceElement.
            _workflowModel.SetKey(ResourceKeys.bnga());
            _workflowModel.SetLabel(ResourceKeys.ajaw());
            // Every flow step here is registered the same way: SetKey and SetLabel, then AddType
            // with that same key and label plus ahpr twice, then SetReference with the returned
            // name. _workflowName is used again deep in the chain by value_97 and value_4.
            string _workflowName = module.AddType(ResourceKeys.bnga(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel.SetReference(_workflowName);
            SingleStringNode2 _onDisplayEvent = FlowModelRegister._CreateShape(ResourceKeys.bcux(), module) as SingleStringNode2;
            // The display value repeats the step's label ajaw. _onDisplayEvent_8 follows the same
            // rule with bane.
            _onDisplayEvent.Value = ResourceKeys.ajaw();
            // SetExpression attaches the step's own expression; the step's Child is assigned only
            // at the end, once the whole chain beneath it exists.
            _workflowModel.SetExpression(_onDisplayEvent);

            //--------------触发工作流模型
            KeyedLookupNode _workflowModel_2 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            // _workflowName_2 is reused by value_6 and _propertyOperationChild_12, and as
            // LinkTarget2 of _onValueEvent_21 and _onValueEvent_46.
            _workflowModel_2.SetKey(ResourceKeys.bmni());
            _workflowModel_2.SetLabel(ResourceKeys.ajbc());
            string _workflowName_2 = module.AddType(ResourceKeys.bmni(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_2.SetReference(_workflowName_2);
            LinkElement _onValueEvent = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent.Label2(ResourceKeys.bcva());
            // A link to module.GetBaseSupport() always carries Footer2(ajca); _onValueEvent_67
            // uses the same pair.
            _onValueEvent.LinkTarget2(module.GetBaseSupport());
            // In every link and reference node in this method, the Indent2 argument equals the
            // number of nodes later added to its Children(). Here it is 1, for
            // _propertyOperationChild_3.
            _onValueEvent.Indent2(1);   
            _onValueEvent.Footer2(ResourceKeys.ajca());
            NamedValueNode _propertyOperationChild_3 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // _dataTable is the name returned by the third AppendStep call, so this child refers
            // to that component.
            _propertyOperationChild_3.SetValue(_dataTable);
            _onValueEvent.Children().Add(_propertyOperationChild_3);
            _workflowModel_2.SetExpression(_onValueEvent);

            //-------------------核酸数据表--------
            ReferenceElement _dataTable_4 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            // ReferenceName2 points at the first appended component, and Footer2 carries its key
            // ajay. Indent2(2) matches the two children, addRecord_5_5 and value_6.
            _dataTable_4.Label2(ResourceKeys.ajbf());
            _dataTable_4.ReferenceName2(_SystemSelect);
            _dataTable_4.Indent2(2);
            _dataTable_4.Footer2(ResourceKeys.ajay());
            TextValueNode2 addRecord_5_5 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_5_5.SetText(ResourceKeys.akjs());
            _dataTable_4.Children().Add(addRecord_5_5);
            NamedValueNode value_6 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // value_6 carries _workflowName_2, the step that takes this reference as its Child at
            // the end. Most reference elements below likewise hold the name of the step that owns
            // them.
            value_6.SetValue(_workflowName_2);
            _dataTable_4.Children().Add(value_6);

            //------------下载-----------------
            KeyedLookupNode _workflowModel_7 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            // _workflowName_7 is the most reused name. It is the ReferenceName2 of _dataTable_35,
            // _dataTable_59, _dataTable_68 and _dataTable_83, each with Footer2(ayad), and it is
            // also the value of value_96.
            _workflowModel_7.SetKey(ResourceKeys.ayad());
            _workflowModel_7.SetLabel(ResourceKeys.bane());
            string _workflowName_7 = module.AddType(ResourceKeys.ayad(), ResourceKeys.bane(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_7.SetReference(_workflowName_7);
            SingleStringNode2 _onDisplayEvent_8 = FlowModelRegister._CreateShape(ResourceKeys.bcux(), module) as SingleStringNode2;
            // As with the root step, the display value repeats this step's label, bane.
            _onDisplayEvent_8.Value = ResourceKeys.bane();
            _workflowModel_7.SetExpression(_onDisplayEvent_8);

            KeyedLookupNode _workflowModel_9 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_9.SetKey(ResourceKeys.aqmh());
            _workflowModel_9.SetLabel(ResourceKeys.aipx());
            // _workflowName_9 is reused by value_38, _if_40, value_62, _if_64 and
            // _propertyOperationChild_95, so it must be registered before any of them is built.
            string _workflowName_9 = module.AddType(ResourceKeys.aqmh(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_9.SetReference(_workflowName_9);
            TextValueNode2 _setExportFilename = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            // Unlike the two display steps, this step's expression is a text node whose text bngb
            // is neither its key nor its label.
            _setExportFilename.SetText(ResourceKeys.bngb());
            _workflowModel_9.SetExpression(_setExportFilename);

            // ifExp becomes _workflowModel_9's Child. It takes one key, _trueExp_13, and one item,
            // the nested table ifExp_14, and later also gets its own Child, _workflowModel_66.
            TableNode ifExp = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), module) as TableNode;
            // Count is 0 on every table that holds one key/item pair. Only ifExp_14, which also
            // receives a second key and item through Keys().Add and Items().Add, is given 1.
            ifExp.Count(0);
            ifExp.IsEnabled(false);

            // _trueExp_13 wraps a ValueElement through its MemberType. Because the ValueElement is
            // filled in first, the spec is complete by the time KeyNode receives it.
            MemberTypeSpec _trueExp_13 = FlowModelRegister._CreateShape(ResourceKeys.aqip(), module) as MemberTypeSpec;
            ValueElement _calculateChildren = FlowModelRegister._CreateShape(ResourceKeys.awru(), module) as ValueElement;//计算型的变量组件
            _calculateChildren.Label2(ResourceKeys.bksa());
            _calculateChildren.Value2(ResourceKeys.ajbc());
            // Indent2(1) matches the single child _propertyOperationChild_12. Value2 and Footer2
            // both use ajbc, the label of _workflowModel_2, whose name that child holds.
            _calculateChildren.Indent2(1);
            _calculateChildren.Footer2(ResourceKeys.ajbc());
            NamedValueNode _propertyOperationChild_12 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_12.SetValue(_workflowName_2);
            _calculateChildren.Children().Add(_propertyOperationChild_12);
            _trueExp_13.MemberType = _calculateChildren;
            // The key is attached now. ifExp's item is attached only after ifExp_14 and both of
            // its branches have been built.
            ifExp.KeyNode(_trueExp_13);

            TableNode ifExp_14 = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), module) as TableNode;
            // Count(1) marks this as the only table that holds two key/item pairs.
            ifExp_14.Count(1);
            ifExp_14.IsEnabled(false);

            // The first key of ifExp_14 tests _resCollect, the name of the second appended
            // component, and gives the text azlr as its value. _elseExp_42 has the same shape with
            // bavy.
            DictionaryTypeSpec _elseExp_18 = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), module) as DictionaryTypeSpec;
            _elseExp_18.Label = ResourceKeys.aiav();
            NamedValueNode _propertyOperationChild_17 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_17.SetValue(_resCollect);
            _elseExp_18.KeyType = _propertyOperationChild_17;
            TextValueNode2 _alert_19 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_19.SetText(ResourceKeys.azlr());
            _elseExp_18.ValueType = _alert_19;
            // The key goes in now. The matching item, _workflowModel_20, is attached through
            // ItemNode only after its whole branch is built.
            ifExp_14.KeyNode(_elseExp_18);

            // The branch that starts here (_workflowModel_20 down to value_38) is mirrored by the
            // one from _workflowModel_45 down to value_62. The two differ only in keys (bngc/ayco,
            // bngd/axrt, bnge/aycp), link targets and names, and the texts bcvc/bngg and
            // bngf/bngh.
            KeyedLookupNode _workflowModel_20 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_20.SetKey(ResourceKeys.bngc());
            _workflowModel_20.SetLabel(ResourceKeys.ajbc());
            string _workflowName_20 = module.AddType(ResourceKeys.bngc(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_20.SetReference(_workflowName_20);

            LinkElement _onValueEvent_21 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_21.Label2(ResourceKeys.ajbh());
            // A link's Footer2 is the key under which its target was registered. _workflowName_2
            // came from AddType(bmni, ...), so the footer here is bmni.
            _onValueEvent_21.LinkTarget2(_workflowName_2);
            _onValueEvent_21.Indent2(1);
            _onValueEvent_21.Footer2(ResourceKeys.bmni());
            TextValueNode2 addRecord_21_22 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_21_22.SetText(ResourceKeys.bcvc());
            _onValueEvent_21.Children().Add(addRecord_21_22);
            _workflowModel_20.SetExpression(_onValueEvent_21);

            // -------------调用PCR设备-----------
            KeyedLookupNode _workflowModel_23 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            // This step links back to _workflowName_20, the step just above it in the same branch,
            // and becomes that step's Child when the branch is closed.
            _workflowModel_23.SetKey(ResourceKeys.bngd());
            _workflowModel_23.SetLabel(ResourceKeys.ahwb());
            string _workflowName_23 = module.AddType(ResourceKeys.bngd(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_23.SetReference(_workflowName_23);

            LinkElement _onValueEvent_24 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_24.Label2(ResourceKeys.beng());
            // The target _workflowName_20 was registered under bngc, so the footer is bngc.
            _onValueEvent_24.LinkTarget2(_workflowName_20);
            _onValueEvent_24.Indent2(1);
            _onValueEvent_24.Footer2(ResourceKeys.bngc());
            TextValueNode2 addRecord_24_25 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_24_25.SetText(ResourceKeys.awhh());
            _onValueEvent_24.Children().Add(addRecord_24_25);
            _workflowModel_23.SetExpression(_onValueEvent_24);

            // This inner table sits between _workflowModel_23 and _workflowModel_32: it becomes
            // _workflowModel_23's Child, and _workflowModel_32 is its item.
            TableNode ifExp_26 = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), module) as TableNode;
            ifExp_26.Count(0);
            ifExp_26.IsEnabled(false);

            DictionaryTypeSpec _elseExp_30 = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), module) as DictionaryTypeSpec;
            _elseExp_30.Label = ResourceKeys.aicm();
            NamedValueNode _propertyOperationChild_29 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // The key refers to _workflowName_23, the step that owns this table. ifExp_50 and
            // ifExp_78 follow the same pattern with their own owners.
            _propertyOperationChild_29.SetValue(_workflowName_23);
            _elseExp_30.KeyType = _propertyOperationChild_29;
            LiteralBlock _break_31 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), module) as LiteralBlock;
            // akfx appears here as a LiteralBlock value, the same as in _break_55. _alert_81 uses
            // the same key as the text of a TextValueNode2.
            _break_31.SetValue(ResourceKeys.akfx());
            _elseExp_30.ValueType = _break_31;
            ifExp_26.KeyNode(_elseExp_30);

            KeyedLookupNode _workflowModel_32 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_32.SetKey(ResourceKeys.bnge());
            _workflowModel_32.SetLabel(ResourceKeys.ajad());
            string _workflowName_32 = module.AddType(ResourceKeys.bnge(), ResourceKeys.ajad(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_32.SetReference(_workflowName_32);

            LinkElement _onValueEvent_33 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_33.Label2(ResourceKeys.beng());
            // This link uses the same target, label and footer as _onValueEvent_24, but adds a
            // different text, ajwg.
            _onValueEvent_33.LinkTarget2(_workflowName_20);
            _onValueEvent_33.Indent2(1);
            _onValueEvent_33.Footer2(ResourceKeys.bngc());
            TextValueNode2 addRecord_33_34 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_33_34.SetText(ResourceKeys.ajwg());
            _onValueEvent_33.Children().Add(addRecord_33_34);
            _workflowModel_32.SetExpression(_onValueEvent_33);

            ReferenceElement _dataTable_35 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            _dataTable_35.Label2(ResourceKeys.bnff());
            // Footer2(ayad) is the key under which _workflowName_7 was registered. Indent2(2)
            // matches the two children added below.
            _dataTable_35.ReferenceName2(_workflowName_7);
            _dataTable_35.Indent2(2);
            _dataTable_35.Footer2(ResourceKeys.ayad());
            TextValueNode2 addRecord_35_36 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            // aycp, used as text here, is also the key that _workflowModel_56 is registered under
            // in the mirrored branch.
            addRecord_35_36.SetText(ResourceKeys.aycp());
            _dataTable_35.Children().Add(addRecord_35_36);
            NamedValueNode value_36 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // value_36 holds the name of _workflowModel_32, which takes this reference as its
            // Child.
            value_36.SetValue(_workflowName_32);
            _dataTable_35.Children().Add(value_36);
            ChildWithValueNode value_38 = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), module) as ChildWithValueNode;
            // value_38 and the condition below both hold _workflowName_9. The condition's second
            // operand is the text bngf, where the mirrored branch uses bngh.
            value_38.SetValue(_workflowName_9);
            QualifiedNameSpec _if_40 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            // Every QualifiedNameSpec in this method gets the FirstName ahzf. Its FirstType and
            // SecondType hold the two operands.
            _if_40.FirstName = ResourceKeys.ahzf();
            NamedValueNode _propertyOperationChild_39 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_39.SetValue(_workflowName_9);
            _if_40.FirstType = _propertyOperationChild_39;
            TextValueNode2 _alert_40_41 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_40_41.SetText(ResourceKeys.bngf());
            _if_40.SecondType = _alert_40_41;
            value_38.SetChild(_if_40);
            // The branch is closed inside-out: value_38 goes under _dataTable_35, which goes under
            // _workflowModel_32. That step is ifExp_26's item, ifExp_26 is _workflowModel_23's
            // Child, and _workflowModel_23 is _workflowModel_20's Child.
            _dataTable_35.Child = value_38;
            _workflowModel_32.Child = _dataTable_35;
            ifExp_26.ItemNode(_workflowModel_32);
            _workflowModel_23.Child = ifExp_26;
            _workflowModel_20.Child = _workflowModel_23;
            // ItemNode pairs this branch with _elseExp_18, which KeyNode set above.
            ifExp_14.ItemNode(_workflowModel_20);

            DictionaryTypeSpec _elseExp_42 = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), module) as DictionaryTypeSpec;
            _elseExp_42.Label = ResourceKeys.aiav();
            NamedValueNode _propertyOperationChild_43 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_43.SetValue(_resCollect);
            _elseExp_42.KeyType = _propertyOperationChild_43;
            TextValueNode2 _alert_44 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_44.SetText(ResourceKeys.bavy());
            _elseExp_42.ValueType = _alert_44;
            // Adding the second key through Keys() leaves the first key, set by KeyNode, in place.
            // Items().Add then appends its matching item, _workflowModel_45.
            ifExp_14.Keys().Add(_elseExp_42);

            KeyedLookupNode _workflowModel_45 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_45.SetKey(ResourceKeys.ayco());
            _workflowModel_45.SetLabel(ResourceKeys.ajbc());
            // _workflowName_45 is the target of _onValueEvent_48 and _onValueEvent_57, both with
            // Footer2(ayco), the key used here.
            string _workflowName_45 = module.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_45.SetReference(_workflowName_45);
            LinkElement _onValueEvent_46 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_46.Label2(ResourceKeys.ajbh());
            // Both branches start by linking to _workflowName_2 with footer bmni, the same as
            // _onValueEvent_21.
            _onValueEvent_46.LinkTarget2(_workflowName_2);
            _onValueEvent_46.Indent2(1);
            _onValueEvent_46.Footer2(ResourceKeys.bmni());
            TextValueNode2 addRecord_46_47 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_46_47.SetText(ResourceKeys.bngg());
            _onValueEvent_46.Children().Add(addRecord_46_47);
            _workflowModel_45.SetExpression(_onValueEvent_46);

            KeyedLookupNode _workflowModel_47 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_47.SetKey(ResourceKeys.axrt());
            _workflowModel_47.SetLabel(ResourceKeys.ahwb());
            // This step mirrors _workflowModel_23, with the key axrt in place of bngd.
            string _workflowName_47 = module.AddType(ResourceKeys.axrt(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_47.SetReference(_workflowName_47);
            LinkElement _onValueEvent_48 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_48.Label2(ResourceKeys.beng());
            _onValueEvent_48.LinkTarget2(_workflowName_45);
            _onValueEvent_48.Indent2(1);
            _onValueEvent_48.Footer2(ResourceKeys.ayco());
            TextValueNode2 addRecord_48_49 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_48_49.SetText(ResourceKeys.awhh());
            _onValueEvent_48.Children().Add(addRecord_48_49);
            _workflowModel_47.SetExpression(_onValueEvent_48);

            TableNode ifExp_50 = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), module) as TableNode;
            ifExp_50.Count(0);
            ifExp_50.IsEnabled(false);

            DictionaryTypeSpec _elseExp_54 = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), module) as DictionaryTypeSpec;
            _elseExp_54.Label = ResourceKeys.aicm();
            NamedValueNode _propertyOperationChild_53 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // The key refers to _workflowName_47, the step that takes ifExp_50 as its Child below.
            _propertyOperationChild_53.SetValue(_workflowName_47);
            _elseExp_54.KeyType = _propertyOperationChild_53;
            LiteralBlock _break_55 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), module) as LiteralBlock;
            _break_55.SetValue(ResourceKeys.akfx());
            _elseExp_54.ValueType = _break_55;
            ifExp_50.KeyNode(_elseExp_54);

            KeyedLookupNode _workflowModel_56 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_56.SetKey(ResourceKeys.aycp());
            _workflowModel_56.SetLabel(ResourceKeys.ajad());
            // Registered under aycp, this step's name is what value_60 holds in _dataTable_59
            // below.
            string _workflowName_56 = module.AddType(ResourceKeys.aycp(), ResourceKeys.ajad(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_56.SetReference(_workflowName_56);
            LinkElement _onValueEvent_57 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_57.Label2(ResourceKeys.beng());
            _onValueEvent_57.LinkTarget2(_workflowName_45);
            _onValueEvent_57.Indent2(1);
            _onValueEvent_57.Footer2(ResourceKeys.ayco());
            TextValueNode2 addRecord_57_58 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_57_58.SetText(ResourceKeys.ajwg());
            _onValueEvent_57.Children().Add(addRecord_57_58);
            _workflowModel_56.SetExpression(_onValueEvent_57);

            ReferenceElement _dataTable_59 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            _dataTable_59.Label2(ResourceKeys.bnff());
            // This reference repeats _dataTable_35: the same target _workflowName_7, footer ayad,
            // indent 2 and text aycp.
            _dataTable_59.ReferenceName2(_workflowName_7);
            _dataTable_59.Indent2(2);
            _dataTable_59.Footer2(ResourceKeys.ayad());
            TextValueNode2 addRecord_59_60 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_59_60.SetText(ResourceKeys.aycp());
            _dataTable_59.Children().Add(addRecord_59_60);
            NamedValueNode value_60 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            value_60.SetValue(_workflowName_56);
            _dataTable_59.Children().Add(value_60);
            ChildWithValueNode value_62 = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), module) as ChildWithValueNode;
            value_62.SetValue(_workflowName_9);
            QualifiedNameSpec _if_64 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            _if_64.FirstName = ResourceKeys.ahzf();
            NamedValueNode _propertyOperationChild_63 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_63.SetValue(_workflowName_9);
            _if_64.FirstType = _propertyOperationChild_63;
            TextValueNode2 _alert_64_65 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            // bngh is the one text that sets this condition apart from _if_40 in the mirrored
            // branch.
            _alert_64_65.SetText(ResourceKeys.bngh());
            _if_64.SecondType = _alert_64_65;
            value_62.SetChild(_if_64);
            _dataTable_59.Child = value_62;
            _workflowModel_56.Child = _dataTable_59;
            // The second branch is closed the same way as the first: value_62 goes under
            // _dataTable_59, then _workflowModel_56, then ifExp_50, then _workflowModel_47, then
            // _workflowModel_45.
            ifExp_50.ItemNode(_workflowModel_56);
            _workflowModel_47.Child = ifExp_50;
            _workflowModel_45.Child = _workflowModel_47;
            // With both items attached, ifExp_14 is complete and can become ifExp's item.
            ifExp_14.Items().Add(_workflowModel_45);
            ifExp.ItemNode(ifExp_14);

            //---------发送信息------------------------
            KeyedLookupNode _workflowModel_66 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_66.SetKey(ResourceKeys.aqha());
            _workflowModel_66.SetLabel(ResourceKeys.aslr());
            // _workflowName_66 is later the LinkTarget2 of _onValueEvent_93, with Footer2(aqha),
            // the key used here.
            string _workflowName_66 = module.AddType(ResourceKeys.aqha(), ResourceKeys.aslr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_66.SetReference(_workflowName_66);

            LinkElement _onValueEvent_67 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_67.Label2(ResourceKeys.aslq());
            _onValueEvent_67.LinkTarget2(module.GetBaseSupport());
            // Indent2(0) matches a link that gets no children. _onRadioEvent_91 is the only other
            // such link.
            _onValueEvent_67.Indent2(0);
            _onValueEvent_67.Footer2(ResourceKeys.ajca());
            _workflowModel_66.SetExpression(_onValueEvent_67);

            ReferenceElement _dataTable_68 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            _dataTable_68.Label2(ResourceKeys.bnft());
            _dataTable_68.ReferenceName2(_workflowName_7);
            // Indent2(3) matches the three children: addRecord_69, value_70 and _break_71.
            _dataTable_68.Indent2(3);
            _dataTable_68.Footer2(ResourceKeys.ayad());
            TextValueNode2 addRecord_69 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_69.SetText(ResourceKeys.apvp());
            _dataTable_68.Children().Add(addRecord_69);
            NamedValueNode value_70 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // Unlike most reference elements here, this one holds a component name, _resCollect,
            // not the name of its owning step, _workflowName_66.
            value_70.SetValue(_resCollect);
            _dataTable_68.Children().Add(value_70);
            LiteralBlock _break_71 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), module) as LiteralBlock;
            // bngi is the literal used both here and in _break_86, the last child of
            // _dataTable_83.
            _break_71.SetValue(ResourceKeys.bngi());
            _dataTable_68.Children().Add(_break_71);

            //----------调取四种病毒核酸结果--------
            KeyedLookupNode _workflowModel_72 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_72.SetKey(ResourceKeys.bngj());
            _workflowModel_72.SetLabel(ResourceKeys.aipx());
            // _workflowName_72 is reused by value_88, value_91, _propertyOperationChild_91 and
            // value_100.
            string _workflowName_72 = module.AddType(ResourceKeys.bngj(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_72.SetReference(_workflowName_72);
            TextValueNode2 _alert_73 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_73.SetText(ResourceKeys.bngk());
            _workflowModel_72.SetExpression(_alert_73);

            //----设置核酸检测组件数据------
            KeyedLookupNode _workflowModel_74 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_74.SetKey(ResourceKeys.bngl());
            _workflowModel_74.SetLabel(ResourceKeys.aipx());
            string _workflowName_74 = module.AddType(ResourceKeys.bngl(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_74.SetReference(_workflowName_74);
            LinkElement _onRadioEvent_76 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onRadioEvent_76.Label2(ResourceKeys.aqhh());
            // The link targets the data table component and carries Footer2(aqjg), the first key
            // given to AppendStep for it. _onRadioEvent_82 and _onRadioEvent_91 do the same.
            _onRadioEvent_76.LinkTarget2(_dataTable);
            _onRadioEvent_76.Indent2(1);
            _onRadioEvent_76.Footer2(ResourceKeys.aqjg());
            TextValueNode2 _alert_77 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            // The text repeats this step's own key bngl. _alert_82 does the same with bngm.
            _alert_77.SetText(ResourceKeys.bngl());
            _onRadioEvent_76.Children().Add(_alert_77);
            _workflowModel_74.SetExpression(_onRadioEvent_76);

            // Like ifExp, this table gets a key, an item (_workflowModel_81) and later a Child
            // (_workflowModel_90). ifExp_26 and ifExp_50 get only a key and an item.
            TableNode ifExp_78 = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), module) as TableNode;
            ifExp_78.Count(0);
            ifExp_78.IsEnabled(false);

            DictionaryTypeSpec _elseExp_80 = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), module) as DictionaryTypeSpec;
            _elseExp_80.Label = ResourceKeys.aiav();
            NamedValueNode _propertyOperationChild_81 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // The key refers to _workflowName_74, the step that takes this table as its Child at
            // the end.
            _propertyOperationChild_81.SetValue(_workflowName_74);
            _elseExp_80.KeyType = _propertyOperationChild_81;
            TextValueNode2 _alert_81 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            // Here akfx is the text of a TextValueNode2, while the other tables give akfx to a
            // LiteralBlock.
            _alert_81.SetText(ResourceKeys.akfx());
            _elseExp_80.ValueType = _alert_81;
            ifExp_78.KeyNode(_elseExp_80);

            KeyedLookupNode _workflowModel_81 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_81.SetKey(ResourceKeys.bngm());
            _workflowModel_81.SetLabel(ResourceKeys.aipx());
            string _workflowName_81 = module.AddType(ResourceKeys.bngm(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_81.SetReference(_workflowName_81);
            LinkElement _onRadioEvent_82 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onRadioEvent_82.Label2(ResourceKeys.aqhh());
            _onRadioEvent_82.LinkTarget2(_dataTable);
            _onRadioEvent_82.Indent2(1);
            _onRadioEvent_82.Footer2(ResourceKeys.aqjg());
            TextValueNode2 _alert_82 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_82.SetText(ResourceKeys.bngm());
            _onRadioEvent_82.Children().Add(_alert_82);
            _workflowModel_81.SetExpression(_onRadioEvent_82);

            ReferenceElement _dataTable_83 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            _dataTable_83.Label2(ResourceKeys.bnft());
            // This mirrors _dataTable_68 (target _workflowName_7, footer ayad, indent 3), but it
            // holds _workflowName_81 and the text atkq.
            _dataTable_83.ReferenceName2(_workflowName_7);
            _dataTable_83.Indent2(3);
            _dataTable_83.Footer2(ResourceKeys.ayad());
            TextValueNode2 addRecord_84 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_84.SetText(ResourceKeys.atkq());
            _dataTable_83.Children().Add(addRecord_84);
            NamedValueNode value_85 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            value_85.SetValue(_workflowName_81);
            _dataTable_83.Children().Add(value_85);
            LiteralBlock _break_86 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), module) as LiteralBlock;
            _break_86.SetValue(ResourceKeys.bngi());
            _dataTable_83.Children().Add(_break_86);
            ChildWithValueNode value_88 = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), module) as ChildWithValueNode;
            // value_88 holds _workflowName_72 and takes a single text child, bngn.
            value_88.SetValue(_workflowName_72);
            TextValueNode2 _alert_89 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_89.SetText(ResourceKeys.bngn());
            value_88.SetChild(_alert_89);
            _dataTable_83.Child = value_88;
            _workflowModel_81.Child = _dataTable_83;
            // This branch is complete before it is paired with the key _elseExp_80 through
            // ItemNode.
            ifExp_78.ItemNode(_workflowModel_81);

            //-----------------下面跟启动流程配合----设置选中行数据------
            KeyedLookupNode _workflowModel_90 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_90.SetKey(ResourceKeys.bngo());
            _workflowModel_90.SetLabel(ResourceKeys.aqhd());
            string _workflowName_90 = module.AddType(ResourceKeys.bngo(), ResourceKeys.aqhd(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // _workflowName_90 is the link target of _onValueEvent_91, which sits in this step's
            // own subtree, so the name must exist before that subtree is built.
            _workflowModel_90.SetReference(_workflowName_90);

            LinkElement _onRadioEvent_91 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onRadioEvent_91.Label2(ResourceKeys.bngp());
            _onRadioEvent_91.LinkTarget2(_dataTable);
            _onRadioEvent_91.Indent2(0);
            _onRadioEvent_91.Footer2(ResourceKeys.aqjg());
            _workflowModel_90.SetExpression(_onRadioEvent_91);

            // The condition tree below is three QualifiedNameSpecs deep. All three are created
            // first, then filled innermost first (_if_91_2, _if_91_1, then _if_91), so each outer
            // spec takes an inner one that is already complete.
            ChildWithValueNode value_91 = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), module) as ChildWithValueNode;
            value_91.SetValue(_workflowName_72);
            QualifiedNameSpec _if_91 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            _if_91.FirstName = ResourceKeys.ahzf();
            QualifiedNameSpec _if_91_1 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            _if_91_1.FirstName = ResourceKeys.ahzf();
            QualifiedNameSpec _if_91_2 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            _if_91_2.FirstName = ResourceKeys.ahzf();
            NamedValueNode _propertyOperationChild_91 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_91.SetValue(_workflowName_72);
            // The innermost condition compares _workflowName_72 with the text bngq.
            _if_91_2.FirstType = _propertyOperationChild_91;
            TextValueNode2 _alert_91 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_91.SetText(ResourceKeys.bngq());
            _if_91_2.SecondType = _alert_91;
            _if_91_1.FirstType = _if_91_2;
            LinkElement _onValueEvent_91 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_91.Label2(ResourceKeys.aqhq());
            _onValueEvent_91.LinkTarget2(_workflowName_90);
            _onValueEvent_91.Indent2(1);
            // The target _workflowName_90 was registered under bngo, so the footer is bngo.
            _onValueEvent_91.Footer2(ResourceKeys.bngo());
            TextValueNode2 addRecord_91 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_91.SetText(ResourceKeys.aixa());
            _onValueEvent_91.Children().Add(addRecord_91);
            // The middle condition pairs the inner test with a link back to this step's own owner,
            // _workflowName_90.
            _if_91_1.SecondType = _onValueEvent_91;
            _if_91.FirstType = _if_91_1;
            TextValueNode2 _alert_91_1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_91_1.SetText(ResourceKeys.aphd());
            // The outer condition's second operand is the text aphd. The finished tree becomes
            // value_91's only child.
            _if_91.SecondType = _alert_91_1;
            value_91.SetChild(_if_91);

            //%显示报告窗口%
            KeyedLookupNode _workflowModel_92 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), module) as KeyedLookupNode;
            _workflowModel_92.SetKey(ResourceKeys.bngr());
            // This step's label, ajaw, is the same as the root step's.
            _workflowModel_92.SetLabel(ResourceKeys.ajaw());
            string _workflowName_92 = module.AddType(ResourceKeys.bngr(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            _workflowModel_92.SetReference(_workflowName_92);
            LinkElement _onValueEvent_93 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), module) as LinkElement;
            _onValueEvent_93.Label2(ResourceKeys.bngs());
            _onValueEvent_93.LinkTarget2(_workflowName_66);
            // Indent2(4) matches the four children: _propertyOperationChild_95, _if_97, value_96
            // and _alert_97_102. The footer aqha is the key of the target _workflowName_66.
            _onValueEvent_93.Indent2(4);
            _onValueEvent_93.Footer2(ResourceKeys.aqha());
            NamedValueNode _propertyOperationChild_95 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            _propertyOperationChild_95.SetValue(_workflowName_9);
            _onValueEvent_93.Children().Add(_propertyOperationChild_95);
            QualifiedNameSpec _if_97 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            _if_97.FirstName = ResourceKeys.ahzf();
            QualifiedNameSpec _if_97_98 = FlowModelRegister._CreateShape(ResourceKeys.bcyw(), module) as QualifiedNameSpec;
            _if_97_98.FirstName = ResourceKeys.ahzf();
            TextValueNode2 _alert_99 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_99.SetText(ResourceKeys.bngt());
            // The operand order here is the reverse of _if_91_2: the text bngt comes first and the
            // name _workflowName_72 second.
            _if_97_98.FirstType = _alert_99;
            NamedValueNode value_100 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            value_100.SetValue(_workflowName_72);
            _if_97_98.SecondType = value_100;
            _if_97.FirstType = _if_97_98;
            TextValueNode2 _alert_1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_1.SetText(ResourceKeys.bngu());
            _if_97.SecondType = _alert_1;
            // Children are added in a fixed order: the _workflowName_9 value, this condition, the
            // _workflowName_7 value, then the text bngv.
            _onValueEvent_93.Children().Add(_if_97);
            NamedValueNode value_96 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            value_96.SetValue(_workflowName_7);
            _onValueEvent_93.Children().Add(value_96);
            TextValueNode2 _alert_97_102 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_97_102.SetText(ResourceKeys.bngv());
            _onValueEvent_93.Children().Add(_alert_97_102);
            _workflowModel_92.SetExpression(_onValueEvent_93);

            ReferenceElement _dataTable_94 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            _dataTable_94.Label2(ResourceKeys.ayda());
            // The only reference here that targets module.GetBaseLibrary() instead of a component
            // or step name. Indent2(4) matches its four children.
            _dataTable_94.ReferenceName2(module.GetBaseLibrary());
            _dataTable_94.Indent2(4);
            // TargetKey2 travels with the reference it belongs to. module.GetBaseLibrary() goes with
            // ahxj, _SystemSelect goes with ajay (the first key given to AppendStep for that
            // component), and _workflowName_7 goes with ayad (the key that flow was registered
            // under).
            _dataTable_94.Footer2(ResourceKeys.ahxj());
            LiteralBlock _break_95_104 = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), module) as LiteralBlock;
            _break_95_104.SetValue(ResourceKeys.aizx());
            _dataTable_94.Children().Add(_break_95_104);
            NamedValueNode value_97 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            // value_97 holds the root step's name. value_1 below holds _workflowName_92, the step
            // that owns this reference.
            value_97.SetValue(_workflowName);
            _dataTable_94.Children().Add(value_97);
            TextValueNode2 _alert_98_106 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            _alert_98_106.SetText(ResourceKeys.aljy());
            _dataTable_94.Children().Add(_alert_98_106);
            NamedValueNode value_1 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            value_1.SetValue(_workflowName_92);
            _dataTable_94.Children().Add(value_1);
            ReferenceElement _dataTable_2 = FlowModelRegister._CreateShape(ResourceKeys.aqif(), module) as ReferenceElement;
            _dataTable_2.Label2(ResourceKeys.ajbf());
            // _dataTable_2 repeats _dataTable_4 with the same target, footer and indent, but uses
            // the text awhk and the root name _workflowName in place of _workflowName_2.
            _dataTable_2.ReferenceName2(_SystemSelect);
            _dataTable_2.Indent2(2);
            _dataTable_2.Footer2(ResourceKeys.ajay());
            TextValueNode2 addRecord_3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), module) as TextValueNode2;
            addRecord_3.SetText(ResourceKeys.awhk());
            _dataTable_2.Children().Add(addRecord_3);
            NamedValueNode value_4 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), module) as NamedValueNode;
            value_4.SetValue(_workflowName);
            _dataTable_2.Children().Add(value_4);
            // The outer chain is now closed bottom-up, from here to _workflowModel. _dataTable_2
            // goes under _dataTable_94, then _workflowModel_92, value_91, _workflowModel_90,
            // ifExp_78, _workflowModel_74, _workflowModel_72, _dataTable_68, _workflowModel_66,
            // ifExp, _workflowModel_9, _workflowModel_7, _dataTable_4, _workflowModel_2 and the
            // root.
            _dataTable_94.Child = _dataTable_2;
            _workflowModel_92.Child = _dataTable_94;
            value_91.Child = _workflowModel_92;
            _workflowModel_90.Child = value_91;
            ifExp_78.Child = _workflowModel_90;
            _workflowModel_74.Child = ifExp_78;
            _workflowModel_72.Child = _workflowModel_74;
            _dataTable_68.Child = _workflowModel_72;
            _workflowModel_66.Child = _dataTable_68;
            // ifExp already holds ifExp_14 as its item. This gives it a separate Child that
            // continues the main chain.
            ifExp.Child = _workflowModel_66;
            _workflowModel_9.Child = ifExp;
            _workflowModel_7.Child = _workflowModel_9;
            _dataTable_4.Child = _workflowModel_7;
            _workflowModel_2.Child = _dataTable_4;
            // After this line every shape built above can be reached from _workflowModel through
            // Child, ItemNode, Items, KeyNode, Keys, expressions or Children.
            _workflowModel.Child = _workflowModel_2;

            // The root and the same componentName, zdmForm and module from the start are passed
            // together. e is used only here, and c only for CreateMethod.
            EmitStep(componentName, zdmForm, _workflowModel, module, e, DallaRen.LanguageType.ZmScript);

        }

    }

}
