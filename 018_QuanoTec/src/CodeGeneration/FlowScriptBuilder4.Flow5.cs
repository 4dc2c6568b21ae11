/*
 * Builds two generated script methods on a class definition. Each method assembles a tree of flow
 * nodes and hands it to Core.ScriptHelper.EmitStep with the ZmScript language. Each method owns a
 * fresh ItemCatalog and the TypeRegistry created from it. Every KeyedLookupNode registers its key
 * through def.AddType, and later nodes pass the returned name string to ReferenceName2,
 * LinkTarget2, SetValue or CreateEndNode to point back at that value, so a name is always
 * registered before the nodes that use it are built. Nodes are first created and filled in, then
 * joined through Child, Children, SetExpression and the table slots KeyNode, ItemNode and
 * FooterNode. BuildPrimaryFlow5 yields one linear chain with a step that depends on
 * Context.Prefix, while BuildSecondaryFlow5 nests three TableNode blocks.
 */
using System;

using QuanoTec.Sys.Model;
using QuanoTec.Flow;
using DallaRen;

namespace CodeGeneration
{
    internal partial class FlowScriptBuilder4 : Core.ScriptHelper
    {
        /// <summary>
        /// Builds the method created with bnac and fills its body with one Child chain. The chain
        /// runs vm_inst_create_test, create_burn, create_bak, create_store and
        /// vm_inst_network_test. It then ends with create_public2_network followed by
        /// create_case_public1_network, or with create_case_public1_network alone when
        /// Context.Prefix is null or empty. Three names come from AppendStep rather than AddType
        /// and are used only as values further down. The whole tree reaches EmitStep once at the
        /// end, so nothing is emitted if a cast or call before it throws.
        /// </summary>
        internal void BuildPrimaryFlow5(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            #region HCIS_INST
            // A new catalog per call; the same instance goes into CreateFlow here and into
            // EmitStep at the end, so EmitStep receives the catalog that def was created over. Two
            // calls produce two independent catalogs.
            Nodes.ItemCatalog builder = new Nodes.ItemCatalog();
            // Each method builds its own def, so the key ajay registered here and again in
            // BuildSecondaryFlow5 goes into two separate registries. Within each method every
            // AddType key is distinct.
            App.Export.TypeRegistry def = Core.ScriptHelper.CreateFlow(builder);
            // root is only used as an argument to AppendStep and EmitStep; no node is attached to
            // it directly in this method.
            Nodes.MethodDef root = classDef.CreateMethod(Core2.ResourceKeys.bnac(), Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bnjs());

            // Each AppendStep call returns a name string that is kept as a plain local and later
            // fed to ReferenceName2 or SetValue. public1_network_ip is created with key bcuy,
            // which is why the ReferenceElement naming it uses bcuy as its footer.
            // private_network_ip is read once and store_network_ip twice.
            string public1_network_ip = Core.ScriptHelper.AppendStep(def, root, Core2.ResourceKeys.bcuy(), Core2.ResourceKeys.aqge(), Core2.ResourceKeys.bnbk());
            string private_network_ip = Core.ScriptHelper.AppendStep(def, root, Core2.ResourceKeys.anik(), Core2.ResourceKeys.aizl(), Core2.ResourceKeys.bnjt());
            // Same label aizl as the step above; only the key and third argument differ.
            string store_network_ip = Core.ScriptHelper.AppendStep(def, root, Core2.ResourceKeys.akjz(), Core2.ResourceKeys.aizl(), Core2.ResourceKeys.bnju());

            // In both methods, def.AddBaseImports() comes after any AppendStep calls and before the first
            // node is taken from the factory.
            def.AddBaseImports();
            // _CreateShape returns a node chosen by the key passed in, and the cast must match that key,
            // or the line throws InvalidCastException at run time. Every call in this file keeps
            // the same pairing: aqgc is cast to KeyedLookupNode, aqif to ReferenceElement, aqhp to
            // LinkElement, ajtx to TextValueNode2 and aqij to NamedValueNode.
            ActionModels.KeyedLookupNode vm_inst_create_test = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            // Every KeyedLookupNode in this file follows the same four steps. It calls SetKey,
            // then SetLabel, then AddType with that same key and label plus ahpr twice, and
            // finally SetReference with the name AddType returns. Here the name
            // vm_inst_create_test_api is later read by create_burn, create_bak, create_store,
            // create_public2_network and cond_public1_network_case.
            vm_inst_create_test.SetKey(Core2.ResourceKeys.ajay());
            vm_inst_create_test.SetLabel(Core2.ResourceKeys.ajbc());
            string vm_inst_create_test_api = def.AddType(Core2.ResourceKeys.ajay(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            vm_inst_create_test.SetReference(vm_inst_create_test_api);

            // bcux is the factory key paired with SingleStringNode2. Its Value is ajbc, the same
            // key given as this lookup's label. tar_dst_path in BuildSecondaryFlow5 uses the
            // identical pattern for its expression.
            ActionModels.SingleStringNode2 vm_inst_create_test_prepare_bak_case = (ActionModels.SingleStringNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux(), def);
            vm_inst_create_test_prepare_bak_case.Value = Core2.ResourceKeys.ajbc();
            vm_inst_create_test.SetExpression(vm_inst_create_test_prepare_bak_case);

            // create_burn, create_bak and create_store are three ReferenceElements with label
            // ajbf, reference vm_inst_create_test_api, indent 2 and footer ajay; they differ only
            // in their children.
            AndroidWriting.ReferenceElement create_burn = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            create_burn.Label2(Core2.ResourceKeys.ajbf());
            create_burn.ReferenceName2(vm_inst_create_test_api);
            // Indent2 takes a small integer per node; the values in this file are 0, 1, 2, 3 and
            // 5, and every ReferenceElement naming vm_inst_create_test_api uses 2.
            create_burn.Indent2(2);
            // agwt repeats the key of whatever ReferenceName2 names, here ajay, the key of
            // vm_inst_create_test. The same pairing holds for Footer2 on every LinkElement. The
            // shared targets pair the same way: def.GetBaseSupport() always comes with ajca and def.GetBaseLibrary()
            // always comes with ahxj.
            create_burn.Footer2(Core2.ResourceKeys.ajay());

            // Children are appended in call order, so create_burn holds the text akqt first and
            // akle second.
            PageGeneration.TextValueNode2 create_node_burn_data_interface_true = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            create_node_burn_data_interface_true.SetText(Core2.ResourceKeys.akqt());
            create_burn.Children().Add(create_node_burn_data_interface_true);

            PageGeneration.TextValueNode2 create_node_vm_bak_data_interface_false = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            create_node_vm_bak_data_interface_false.SetText(Core2.ResourceKeys.akle());
            create_burn.Children().Add(create_node_vm_bak_data_interface_false);

            // create_bak pairs the text akqu with a node naming private_network_ip. The matching
            // tar_dst_path_bak in BuildSecondaryFlow5 pairs akqu with the literal text bnad
            // instead.
            AndroidWriting.ReferenceElement create_bak = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            create_bak.Label2(Core2.ResourceKeys.ajbf());
            create_bak.ReferenceName2(vm_inst_create_test_api);
            create_bak.Indent2(2);
            create_bak.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 create_node_vm_bak_data_interface_true = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            create_node_vm_bak_data_interface_true.SetText(Core2.ResourceKeys.akqu());
            create_bak.Children().Add(create_node_vm_bak_data_interface_true);

            // A NamedValueNode carries a registered name through SetValue rather than literal
            // text; here it names the private network step from AppendStep.
            ActionModels.NamedValueNode cond_vm_bak_api_body_case = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            cond_vm_bak_api_body_case.SetValue(private_network_ip);
            create_bak.Children().Add(cond_vm_bak_api_body_case);

            // create_store pairs the text azmr with store_network_ip, the same name that
            // vm_inst_network_test's expression reads below.
            AndroidWriting.ReferenceElement create_store = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            create_store.Label2(Core2.ResourceKeys.ajbf());
            create_store.ReferenceName2(vm_inst_create_test_api);
            create_store.Indent2(2);
            create_store.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 create_node_vm_bak_data_interface_storage = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            create_node_vm_bak_data_interface_storage.SetText(Core2.ResourceKeys.azmr());
            create_store.Children().Add(create_node_vm_bak_data_interface_storage);

            ActionModels.NamedValueNode cond_vm_bak_body_storage_network = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            cond_vm_bak_body_storage_network.SetValue(store_network_ip);
            create_store.Children().Add(cond_vm_bak_body_storage_network);

            // vm_inst_network_test registers bmni with the same label ajbc as vm_inst_create_test.
            // It is always in the chain. Its name, however, is read only by
            // public2_network_guest_case, which is built only when Context.Prefix is set.
            ActionModels.KeyedLookupNode vm_inst_network_test = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            vm_inst_network_test.SetKey(Core2.ResourceKeys.bmni());
            vm_inst_network_test.SetLabel(Core2.ResourceKeys.ajbc());
            string vm_inst_network_test_api = def.AddType(Core2.ResourceKeys.bmni(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            vm_inst_network_test.SetReference(vm_inst_network_test_api);

            // The expression is a LinkElement to def.GetBaseSupport() at indent 1 whose one child
            // names store_network_ip.
            AndroidWriting.LinkElement vm_inst_network_test_pre_init_network_data_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            vm_inst_network_test_pre_init_network_data_case.Label2(Core2.ResourceKeys.bmsj());
            vm_inst_network_test_pre_init_network_data_case.LinkTarget2(def.GetBaseSupport());
            vm_inst_network_test_pre_init_network_data_case.Indent2(1);
            vm_inst_network_test_pre_init_network_data_case.Footer2(Core2.ResourceKeys.ajca());

            ActionModels.NamedValueNode vm_inst_network_test_pre_init_network_data_case_cond = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            vm_inst_network_test_pre_init_network_data_case_cond.SetValue(store_network_ip);
            vm_inst_network_test_pre_init_network_data_case.Children().Add(vm_inst_network_test_pre_init_network_data_case_cond);

            vm_inst_network_test.SetExpression(vm_inst_network_test_pre_init_network_data_case);

            // create_case_public1_network ends every path through this method. It refers to the
            // AppendStep name public1_network_ip, so its footer is bcuy, the key AppendStep was
            // given. Its single child names vm_inst_create_test_api, linking the tail back to the
            // head's value.
            AndroidWriting.ReferenceElement create_case_public1_network = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            create_case_public1_network.Label2(Core2.ResourceKeys.bnaq());
            create_case_public1_network.ReferenceName2(public1_network_ip);
            create_case_public1_network.Indent2(1);
            create_case_public1_network.Footer2(Core2.ResourceKeys.bcuy());

            ActionModels.NamedValueNode cond_public1_network_case = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            cond_public1_network_case.SetValue(vm_inst_create_test_api);
            create_case_public1_network.Children().Add(cond_public1_network_case);

            // String.IsNullOrEmpty treats null and "" alike, so both skip the extra step. For
            // example, with Prefix "x" the tail below vm_inst_network_test is
            // create_public2_network then create_case_public1_network. With Prefix null it is
            // create_case_public1_network alone.
            if (!String.IsNullOrEmpty(this.Context.Prefix))
            {
                // These four nodes are built only inside the branch. create_public2_network copies
                // the shape of create_burn: label ajbf, reference vm_inst_create_test_api, indent
                // 2, footer ajay. Its first child is the Prefix text.
                AndroidWriting.ReferenceElement create_public2_network = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
                create_public2_network.Label2(Core2.ResourceKeys.ajbf());
                create_public2_network.ReferenceName2(vm_inst_create_test_api);
                create_public2_network.Indent2(2);
                create_public2_network.Footer2(Core2.ResourceKeys.ajay());

                PageGeneration.TextValueNode2 create_node_vm_bak_data_interface = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
                create_node_vm_bak_data_interface.SetText(this.Context.Prefix);
                create_public2_network.Children().Add(create_node_vm_bak_data_interface);

                // A LinkElement to vm_inst_network_test_api with footer bmni and indent 1. It also
                // carries the Prefix text, so Prefix appears twice in this step: once directly
                // under create_public2_network and once under this link.
                AndroidWriting.LinkElement public2_network_guest_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
                public2_network_guest_case.Label2(Core2.ResourceKeys.aqib());
                public2_network_guest_case.LinkTarget2(vm_inst_network_test_api);
                public2_network_guest_case.Indent2(1);
                public2_network_guest_case.Footer2(Core2.ResourceKeys.bmni());

                PageGeneration.TextValueNode2 create_node_vm_bak_data_interface1 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
                create_node_vm_bak_data_interface1.SetText(this.Context.Prefix);
                public2_network_guest_case.Children().Add(create_node_vm_bak_data_interface1);

                // The link is added after the Prefix text, making it the second child. The next
                // two lines splice create_public2_network between vm_inst_network_test and
                // create_case_public1_network.
                create_public2_network.Children().Add(public2_network_guest_case);
                create_public2_network.Child = create_case_public1_network;
                vm_inst_network_test.Child = create_public2_network;
            }
            else
            {
                // Without a prefix, vm_inst_network_test links straight to the final node.
                vm_inst_network_test.Child = create_case_public1_network;
            }

            // These links do not depend on the branch; either tail already hangs on
            // vm_inst_network_test, so these four assignments only complete the chain from
            // create_store up to its head.
            create_store.Child = vm_inst_network_test;
            create_bak.Child = create_store;
            create_burn.Child = create_bak;
            vm_inst_create_test.Child = create_burn;

            // EmitStep receives root, the catalog, the registry and the head vm_inst_create_test.
            // Every other node built here is reached from that head through Child, Children or
            // SetExpression.
            Core.ScriptHelper.EmitStep(root, builder, vm_inst_create_test, def, sysGlobal, DallaRen.LanguageType.ZmScript);
            #endregion
        }

        /// <summary>
        /// Builds the method created with bmjo as a nested tree. A chain of six lookups leads to
        /// start_test_case, a TableNode whose item chain contains create_file_test, whose item
        /// chain in turn contains start_vm_case. Each table gets its key spec, item chain and
        /// footer from nodes built earlier. Unlike BuildPrimaryFlow5, every name here comes from
        /// AddType, nothing is appended to root before AddBaseImports, and root's Kind is set.
        /// </summary>
        internal void BuildSecondaryFlow5(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            #region HCIP_IN
            Nodes.ItemCatalog builder = new Nodes.ItemCatalog();
            App.Export.TypeRegistry def = Core.ScriptHelper.CreateFlow(builder);

            Nodes.MethodDef root = classDef.CreateMethod(Core2.ResourceKeys.bmjo(), Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bnjv());
            // Only this method sets Kind on its root, to aqbw.
            root.Kind = Core2.ResourceKeys.aqbw();


            // With no AppendStep call before it, AddBaseImports is the first use of def in this
            // method.
            def.AddBaseImports();
            // exe_src_path heads the outer chain, and exe_src_path_api is the most reused name in
            // this method. Three LinkElements target it, three ReferenceElements name it, and two
            // NamedValueNodes carry it. Each of those links and references uses footer bcuy, the
            // key registered here.
            ActionModels.KeyedLookupNode exe_src_path = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            exe_src_path.SetKey(Core2.ResourceKeys.bcuy());
            exe_src_path.SetLabel(Core2.ResourceKeys.aqge());
            string exe_src_path_api = def.AddType(Core2.ResourceKeys.bcuy(), Core2.ResourceKeys.aqge(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            exe_src_path.SetReference(exe_src_path_api);

            // Like vm_inst_network_test's expression in the other method, this links to
            // def.GetBaseSupport() with footer ajca, but at indent 0 and with no children.
            AndroidWriting.LinkElement exe_src_path_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            exe_src_path_case.Label2(Core2.ResourceKeys.aqgg());
            exe_src_path_case.LinkTarget2(def.GetBaseSupport());
            exe_src_path_case.Indent2(0);
            exe_src_path_case.Footer2(Core2.ResourceKeys.ajca());

            exe_src_path.SetExpression(exe_src_path_case);

            // exe_vm_test registers ajay and takes its value from a LinkElement to
            // exe_src_path_api. Five later LinkElements target exe_vm_test_api, four with label
            // aqib and one with ajbh. Each has footer ajay and one text child.
            ActionModels.KeyedLookupNode exe_vm_test = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            exe_vm_test.SetKey(Core2.ResourceKeys.ajay());
            exe_vm_test.SetLabel(Core2.ResourceKeys.ajbc());
            string exe_vm_test_api = def.AddType(Core2.ResourceKeys.ajay(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            exe_vm_test.SetReference(exe_vm_test_api);

            AndroidWriting.LinkElement exe_vm_test_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            exe_vm_test_case.Label2(Core2.ResourceKeys.bmzk());
            exe_vm_test_case.LinkTarget2(exe_src_path_api);
            exe_vm_test_case.Indent2(0);
            exe_vm_test_case.Footer2(Core2.ResourceKeys.bcuy());

            exe_vm_test.SetExpression(exe_vm_test_case);

            // exe_path reads from exe_src_path_api through a LinkElement at indent 1 carrying the
            // text bndr. src_dir below does the same at indent 0 with no child.
            ActionModels.KeyedLookupNode exe_path = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            exe_path.SetKey(Core2.ResourceKeys.bmgh());
            exe_path.SetLabel(Core2.ResourceKeys.aipx());
            string exe_path_api = def.AddType(Core2.ResourceKeys.bmgh(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            exe_path.SetReference(exe_path_api);

            AndroidWriting.LinkElement exe_path_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            exe_path_case.Label2(Core2.ResourceKeys.bndq());
            exe_path_case.LinkTarget2(exe_src_path_api);
            exe_path_case.Indent2(1);
            exe_path_case.Footer2(Core2.ResourceKeys.bcuy());

            PageGeneration.TextValueNode2 exe_path_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            exe_path_data.SetText(Core2.ResourceKeys.bndr());
            exe_path_case.Children().Add(exe_path_data);

            exe_path.SetExpression(exe_path_case);

            ActionModels.KeyedLookupNode src_dir = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            src_dir.SetKey(Core2.ResourceKeys.aniw());
            src_dir.SetLabel(Core2.ResourceKeys.aipx());
            string src_dir_api = def.AddType(Core2.ResourceKeys.aniw(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            src_dir.SetReference(src_dir_api);

            AndroidWriting.LinkElement src_dir_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            src_dir_case.Label2(Core2.ResourceKeys.bndp());
            src_dir_case.LinkTarget2(exe_src_path_api);
            src_dir_case.Indent2(0);
            src_dir_case.Footer2(Core2.ResourceKeys.bcuy());

            src_dir.SetExpression(src_dir_case);

            // The expression links to exe_vm_test_api with bmkv, this lookup's own key, as its
            // text child. src_path, dest_path and vmstart_check repeat this shape with their own
            // keys aycp, akju and bmks.
            ActionModels.KeyedLookupNode vm_dest_dir_step3 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            vm_dest_dir_step3.SetKey(Core2.ResourceKeys.bmkv());
            vm_dest_dir_step3.SetLabel(Core2.ResourceKeys.aipx());
            string vm_dest_dir_step3_api = def.AddType(Core2.ResourceKeys.bmkv(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            vm_dest_dir_step3.SetReference(vm_dest_dir_step3_api);

            AndroidWriting.LinkElement vm_dest_dir_step3_prePath_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            vm_dest_dir_step3_prePath_case.Label2(Core2.ResourceKeys.aqib());
            vm_dest_dir_step3_prePath_case.LinkTarget2(exe_vm_test_api);
            vm_dest_dir_step3_prePath_case.Indent2(1);
            vm_dest_dir_step3_prePath_case.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 vm_dest_dir_step3_prePath_case_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            vm_dest_dir_step3_prePath_case_data.SetText(Core2.ResourceKeys.bmkv());
            vm_dest_dir_step3_prePath_case.Children().Add(vm_dest_dir_step3_prePath_case_data);

            vm_dest_dir_step3.SetExpression(vm_dest_dir_step3_prePath_case);

            // dst_path is the last lookup of the outer chain; its expression links to
            // def.GetBaseSupport() with footer ajca and no children.
            ActionModels.KeyedLookupNode dst_path = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            dst_path.SetKey(Core2.ResourceKeys.aqha());
            dst_path.SetLabel(Core2.ResourceKeys.aslr());
            string dst_path_api = def.AddType(Core2.ResourceKeys.aqha(), Core2.ResourceKeys.aslr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            dst_path.SetReference(dst_path_api);

            AndroidWriting.LinkElement dst_path_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            dst_path_case.Label2(Core2.ResourceKeys.aslq());
            dst_path_case.LinkTarget2(def.GetBaseSupport());
            dst_path_case.Indent2(0);
            dst_path_case.Footer2(Core2.ResourceKeys.ajca());

            dst_path.SetExpression(dst_path_case);

            // start_test_case is the outer TableNode. All three TableNodes here are created with
            // Count(0) and IsEnabled(true). Each then receives a key spec through KeyNode, the
            // head of an item chain through ItemNode, and a footer node through FooterNode.
            PageGeneration.TableNode start_test_case = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), def);
            start_test_case.Count(0);
            start_test_case.IsEnabled(true);

            // Only the outer table uses a KeyValueSpec (factory key awtx), and both of its sides
            // are ValueElements. The two inner tables use DictionaryTypeSpec (aqgp) with a
            // LinkElement key and a LiteralBlock value.
            PageGeneration.KeyValueSpec cdf_aisle_vmside = (PageGeneration.KeyValueSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtx(), def);
            cdf_aisle_vmside.Label = Core2.ResourceKeys.aidf();

            // cond_ping and cond_port are ValueElements built with factory key awru, label bnjw,
            // value and footer auzn and indent 2; they differ only in children. cond_ping names
            // vm_dest_dir_step3_api and then adds the text aqse.
            AndroidWriting.ValueElement cond_ping = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), def);
            cond_ping.Label2(Core2.ResourceKeys.bnjw());
            cond_ping.Value2(Core2.ResourceKeys.auzn());
            cond_ping.Indent2(2);
            cond_ping.Footer2(Core2.ResourceKeys.auzn());

            ActionModels.NamedValueNode cond_ping_transfer_ip = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            cond_ping_transfer_ip.SetValue(vm_dest_dir_step3_api);
            cond_ping.Children().Add(cond_ping_transfer_ip);

            PageGeneration.TextValueNode2 cond_ping_transfer_port = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            cond_ping_transfer_port.SetText(Core2.ResourceKeys.aqse());
            cond_ping.Children().Add(cond_ping_transfer_port);

            cdf_aisle_vmside.KeyType = cond_ping;

            // cond_port first names exe_path_api. It then nests a LinkElement to exe_vm_test_api
            // whose text is bmgh, the key exe_path registered, so both children refer to exe_path.
            AndroidWriting.ValueElement cond_port = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), def);
            cond_port.Label2(Core2.ResourceKeys.bnjw());
            cond_port.Value2(Core2.ResourceKeys.auzn());
            cond_port.Indent2(2);
            cond_port.Footer2(Core2.ResourceKeys.auzn());

            ActionModels.NamedValueNode cond_port_transfer_ip = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            cond_port_transfer_ip.SetValue(exe_path_api);
            cond_port.Children().Add(cond_port_transfer_ip);

            AndroidWriting.LinkElement cond_port_vm_path = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            cond_port_vm_path.Label2(Core2.ResourceKeys.aqib());
            cond_port_vm_path.LinkTarget2(exe_vm_test_api);
            cond_port_vm_path.Indent2(1);
            cond_port_vm_path.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 cond_port_vm_path_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            cond_port_vm_path_data.SetText(Core2.ResourceKeys.bmgh());
            cond_port_vm_path.Children().Add(cond_port_vm_path_data);
            cond_port.Children().Add(cond_port_vm_path);

            cdf_aisle_vmside.ValueType = cond_port;
            start_test_case.KeyNode(cdf_aisle_vmside);

            // src_path and dest_path feed the two end nodes of start_test_case_copy_item. They
            // also open the outer table's item chain: src_path, dest_path, start_test_case_copy,
            // create_file_test.
            ActionModels.KeyedLookupNode src_path = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            src_path.SetKey(Core2.ResourceKeys.aycp());
            src_path.SetLabel(Core2.ResourceKeys.aipx());
            string src_path_api = def.AddType(Core2.ResourceKeys.aycp(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            src_path.SetReference(src_path_api);

            AndroidWriting.LinkElement src_path_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            src_path_case.Label2(Core2.ResourceKeys.aqib());
            src_path_case.LinkTarget2(exe_vm_test_api);
            src_path_case.Indent2(1);
            src_path_case.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 src_path_case_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            src_path_case_data.SetText(Core2.ResourceKeys.aycp());
            src_path_case.Children().Add(src_path_case_data);

            src_path.SetExpression(src_path_case);

            ActionModels.KeyedLookupNode dest_path = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            dest_path.SetKey(Core2.ResourceKeys.akju());
            dest_path.SetLabel(Core2.ResourceKeys.aipx());
            string dest_path_api = def.AddType(Core2.ResourceKeys.akju(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            dest_path.SetReference(dest_path_api);

            AndroidWriting.LinkElement dest_path_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            dest_path_case.Label2(Core2.ResourceKeys.aqib());
            dest_path_case.LinkTarget2(exe_vm_test_api);
            dest_path_case.Indent2(1);
            dest_path_case.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 dest_path_case_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            dest_path_case_data.SetText(Core2.ResourceKeys.akju());
            dest_path_case.Children().Add(dest_path_case_data);

            dest_path.SetExpression(dest_path_case);

            // A LinkElement to def.GetBaseLibrary() with footer ahxj. CreateEndNode builds a node
            // from def and each name, and the Add order puts the src_path name first and the
            // dest_path name second. It is built before start_test_case_copy registers its own
            // name because it needs only src_path_api and dest_path_api.
            AndroidWriting.LinkElement start_test_case_copy_item = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            start_test_case_copy_item.Label2(Core2.ResourceKeys.axxr());
            start_test_case_copy_item.LinkTarget2(def.GetBaseLibrary());
            start_test_case_copy_item.Indent2(2);
            start_test_case_copy_item.Footer2(Core2.ResourceKeys.ahxj());
            start_test_case_copy_item.Children().Add(Core.ScriptHelper.CreateEndNode(def, src_path_api));
            start_test_case_copy_item.Children().Add(Core.ScriptHelper.CreateEndNode(def, dest_path_api));

            // start_test_case_copy registers bmni and takes the LinkElement above as its
            // expression. Its name is read afterward by create_case_copy_file,
            // not_beng_vm_check_cond, beng_vmCheck_case_cond3 and msg_cmd, so this AddType must
            // stay ahead of them.
            ActionModels.KeyedLookupNode start_test_case_copy = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            start_test_case_copy.SetKey(Core2.ResourceKeys.bmni());
            start_test_case_copy.SetLabel(Core2.ResourceKeys.ajbc());
            string start_test_case_copy_api = def.AddType(Core2.ResourceKeys.bmni(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            start_test_case_copy.SetReference(start_test_case_copy_api);
            start_test_case_copy.SetExpression(start_test_case_copy_item);

            // create_file_test is the middle table; it becomes start_test_case_copy's Child, the
            // last step of the outer table's item chain.
            PageGeneration.TableNode create_file_test = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), def);
            create_file_test.Count(0);
            create_file_test.IsEnabled(true);

            // The key side is a LinkElement to start_test_case_copy_api with indent 0 and footer
            // bmni. The value side is a LiteralBlock set to aizx.
            PageGeneration.DictionaryTypeSpec create_case_4_node_create_file_test = (PageGeneration.DictionaryTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgp(), def);
            create_case_4_node_create_file_test.Label = Core2.ResourceKeys.aibk();

            AndroidWriting.LinkElement create_case_copy_file = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            create_case_copy_file.Label2(Core2.ResourceKeys.bmrw());
            create_case_copy_file.LinkTarget2(start_test_case_copy_api);
            create_case_copy_file.Indent2(0);
            create_case_copy_file.Footer2(Core2.ResourceKeys.bmni());

            create_case_4_node_create_file_test.KeyType = create_case_copy_file;

            // LiteralBlock (factory key aqgn) holds its value through SetValue; aizx is used again
            // as the second child of stop_vm_check_cond1_case.
            PageGeneration.LiteralBlock setvar_4_compare_file = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(), def);
            setvar_4_compare_file.SetValue(Core2.ResourceKeys.aizx());

            create_case_4_node_create_file_test.ValueType = setvar_4_compare_file;

            create_file_test.KeyNode(create_case_4_node_create_file_test);

            // stop_vm_check_none, a SingleStringNode from factory key awtt, opens
            // create_file_test's item chain. The chain runs stop_vm_check_none, stop_vm_check,
            // stop_vm_check_cond1_case, vmstart_check, start_vm_case.
            ActionModels.SingleStringNode stop_vm_check_none = (ActionModels.SingleStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(), def);
            stop_vm_check_none.SetValue(Core2.ResourceKeys.bnab());

            // stop_vm_check registers akjz with label aipx, and its value comes from a
            // ValueElement at indent 0 with no children. Its name is read by
            // beng_vmCheck_case_cond2, msg_file_name and msg_case1_src_path.
            ActionModels.KeyedLookupNode stop_vm_check = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            stop_vm_check.SetKey(Core2.ResourceKeys.akjz());
            stop_vm_check.SetLabel(Core2.ResourceKeys.aipx());
            string stop_vm_check_api = def.AddType(Core2.ResourceKeys.akjz(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            stop_vm_check.SetReference(stop_vm_check_api);

            AndroidWriting.ValueElement stop_vm_check_case = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), def);
            stop_vm_check_case.Label2(Core2.ResourceKeys.bmzy());
            stop_vm_check_case.Value2(Core2.ResourceKeys.auzn());
            stop_vm_check_case.Indent2(0);
            stop_vm_check_case.Footer2(Core2.ResourceKeys.auzn());

            stop_vm_check.SetExpression(stop_vm_check_case);

            // A ReferenceElement to def.GetBaseSupport() at indent 3 with three children in this
            // order: the name src_dir_api, then the LiteralBlocks aizx and bnjy.
            AndroidWriting.ReferenceElement stop_vm_check_cond1_case = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            stop_vm_check_cond1_case.Label2(Core2.ResourceKeys.bnjx());
            stop_vm_check_cond1_case.ReferenceName2(def.GetBaseSupport());
            stop_vm_check_cond1_case.Indent2(3);
            stop_vm_check_cond1_case.Footer2(Core2.ResourceKeys.ajca());

            ActionModels.NamedValueNode stop_vm_check_cond1_case_cond1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            stop_vm_check_cond1_case_cond1.SetValue(src_dir_api);
            stop_vm_check_cond1_case.Children().Add(stop_vm_check_cond1_case_cond1);

            PageGeneration.LiteralBlock stop_vm_check_cond1_case_cond2 = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(), def);
            stop_vm_check_cond1_case_cond2.SetValue(Core2.ResourceKeys.aizx());

            stop_vm_check_cond1_case.Children().Add(stop_vm_check_cond1_case_cond2);

            PageGeneration.LiteralBlock stop_vm_check_cond2_case_cond1 = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(), def);
            stop_vm_check_cond2_case_cond1.SetValue(Core2.ResourceKeys.bnjy());

            stop_vm_check_cond1_case.Children().Add(stop_vm_check_cond2_case_cond1);

            // vmstart_check_api is read twice: by start_vm's link in the inner table key and by
            // the last NamedValueNode in beng_vmCheck_case.
            ActionModels.KeyedLookupNode vmstart_check = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            vmstart_check.SetKey(Core2.ResourceKeys.bmks());
            vmstart_check.SetLabel(Core2.ResourceKeys.ajbc());
            string vmstart_check_api = def.AddType(Core2.ResourceKeys.bmks(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            vmstart_check.SetReference(vmstart_check_api);

            AndroidWriting.LinkElement vmstart_check_ctxck_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            vmstart_check_ctxck_case.Label2(Core2.ResourceKeys.ajbh());
            vmstart_check_ctxck_case.LinkTarget2(exe_vm_test_api);
            vmstart_check_ctxck_case.Indent2(1);
            vmstart_check_ctxck_case.Footer2(Core2.ResourceKeys.ajay());

            PageGeneration.TextValueNode2 vmstart_check_ctxck_case_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            vmstart_check_ctxck_case_data.SetText(Core2.ResourceKeys.bmks());
            vmstart_check_ctxck_case.Children().Add(vmstart_check_ctxck_case_data);

            vmstart_check.SetExpression(vmstart_check_ctxck_case);

            // start_vm_case is the innermost table and hangs on vmstart_check through Child. Its
            // key spec links to vmstart_check_api with text bnet and pairs it with the
            // LiteralBlock akfx.
            PageGeneration.TableNode start_vm_case = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), def);
            start_vm_case.Count(0);
            start_vm_case.IsEnabled(true);

            PageGeneration.DictionaryTypeSpec start_vm_case_4_node_start_vm = (PageGeneration.DictionaryTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgp(), def);
            start_vm_case_4_node_start_vm.Label = Core2.ResourceKeys.aiav();

            AndroidWriting.LinkElement start_vm = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            start_vm.Label2(Core2.ResourceKeys.beng());
            start_vm.LinkTarget2(vmstart_check_api);
            start_vm.Indent2(1);
            start_vm.Footer2(Core2.ResourceKeys.bmks());

            PageGeneration.TextValueNode2 start_vm_data = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            start_vm_data.SetText(Core2.ResourceKeys.bnet());
            start_vm.Children().Add(start_vm_data);

            start_vm_case_4_node_start_vm.KeyType = start_vm;

            PageGeneration.LiteralBlock check_4_vm_ready = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn(), def);
            check_4_vm_ready.SetValue(Core2.ResourceKeys.akfx());
            start_vm_case_4_node_start_vm.ValueType = check_4_vm_ready;

            start_vm_case.KeyNode(start_vm_case_4_node_start_vm);

            // Like stop_vm_check_none, a SingleStringNode opens an item chain, here
            // start_vm_case's. The chain runs not_in_stop_vm_check, not_beng_vm_check,
            // beng_vm_check, tar_dst_path, then the burn, bak, storage and case22 steps.
            ActionModels.SingleStringNode not_in_stop_vm_check = (ActionModels.SingleStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt(), def);
            not_in_stop_vm_check.SetValue(Core2.ResourceKeys.bnjz());

            // not_beng_vm_check refers to def.GetBaseLibrary() with footer ahxj at indent 1, and
            // its one child names start_test_case_copy_api.
            AndroidWriting.ReferenceElement not_beng_vm_check = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            not_beng_vm_check.Label2(Core2.ResourceKeys.axxb());
            not_beng_vm_check.ReferenceName2(def.GetBaseLibrary());
            not_beng_vm_check.Indent2(1);
            not_beng_vm_check.Footer2(Core2.ResourceKeys.ahxj());

            ActionModels.NamedValueNode not_beng_vm_check_cond = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            not_beng_vm_check_cond.SetValue(start_test_case_copy_api);
            not_beng_vm_check.Children().Add(not_beng_vm_check_cond);

            // beng_vm_check registers ajxu with label aizl; its expression gathers names produced
            // at all three levels of the tree.
            ActionModels.KeyedLookupNode beng_vm_check = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            beng_vm_check.SetKey(Core2.ResourceKeys.ajxu());
            beng_vm_check.SetLabel(Core2.ResourceKeys.aizl());
            string beng_vm_check_api = def.AddType(Core2.ResourceKeys.ajxu(), Core2.ResourceKeys.aizl(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            beng_vm_check.SetReference(beng_vm_check_api);

            // Five children are appended in this order: exe_src_path_api, stop_vm_check_api,
            // start_test_case_copy_api, the text node aiey, then vmstart_check_api. Indent 5 here
            // is the largest in the file.
            AndroidWriting.LinkElement beng_vmCheck_case = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), def);
            beng_vmCheck_case.Label2(Core2.ResourceKeys.bnka());
            beng_vmCheck_case.LinkTarget2(def.GetBaseLibrary());
            beng_vmCheck_case.Indent2(5);
            beng_vmCheck_case.Footer2(Core2.ResourceKeys.ahxj());

            ActionModels.NamedValueNode beng_vmCheck_case_cond1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            beng_vmCheck_case_cond1.SetValue(exe_src_path_api);
            beng_vmCheck_case.Children().Add(beng_vmCheck_case_cond1);

            ActionModels.NamedValueNode beng_vmCheck_case_cond2 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            beng_vmCheck_case_cond2.SetValue(stop_vm_check_api);
            beng_vmCheck_case.Children().Add(beng_vmCheck_case_cond2);

            ActionModels.NamedValueNode beng_vmCheck_case_cond3 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            beng_vmCheck_case_cond3.SetValue(start_test_case_copy_api);
            beng_vmCheck_case.Children().Add(beng_vmCheck_case_cond3);

            // call_other is a TextValueNode from factory key aqgt set through ValueText. The other
            // text nodes in this file are TextValueNode2, built with ajtx and set through SetText.
            PageGeneration.TextValueNode call_other = (PageGeneration.TextValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgt(), def);
            call_other.ValueText(Core2.ResourceKeys.aiey());
            beng_vmCheck_case.Children().Add(call_other);

            ActionModels.NamedValueNode beng_vmCheck_case_cond4 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            beng_vmCheck_case_cond4.SetValue(vmstart_check_api);
            beng_vmCheck_case.Children().Add(beng_vmCheck_case_cond4);

            beng_vm_check.SetExpression(beng_vmCheck_case);

            // From tar_dst_path down to tar_dst_path_storage_case22 this repeats the tail of
            // BuildPrimaryFlow5 from vm_inst_create_test to create_case_public1_network. It uses
            // tar_dst_path_api and footer bnkb in place of vm_inst_create_test_api and ajay. The
            // differences are the children of the bak and storage steps, the final reference, and
            // the absence of a network lookup or Prefix branch.
            ActionModels.KeyedLookupNode tar_dst_path = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), def);
            tar_dst_path.SetKey(Core2.ResourceKeys.bnkb());
            tar_dst_path.SetLabel(Core2.ResourceKeys.ajbc());
            string tar_dst_path_api = def.AddType(Core2.ResourceKeys.bnkb(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            tar_dst_path.SetReference(tar_dst_path_api);

            ActionModels.SingleStringNode2 tar_dst_path_pre_vm_bak_case = (ActionModels.SingleStringNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux(), def);
            tar_dst_path_pre_vm_bak_case.Value = Core2.ResourceKeys.ajbc();
            tar_dst_path.SetExpression(tar_dst_path_pre_vm_bak_case);

            AndroidWriting.ReferenceElement tar_dst_path_burn = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            tar_dst_path_burn.Label2(Core2.ResourceKeys.ajbf());
            tar_dst_path_burn.ReferenceName2(tar_dst_path_api);
            tar_dst_path_burn.Indent2(2);
            tar_dst_path_burn.Footer2(Core2.ResourceKeys.bnkb());

            PageGeneration.TextValueNode2 tar_dst_path_burn_node1 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            tar_dst_path_burn_node1.SetText(Core2.ResourceKeys.akqt());
            tar_dst_path_burn.Children().Add(tar_dst_path_burn_node1);

            PageGeneration.TextValueNode2 tar_dst_path_burn_node2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            tar_dst_path_burn_node2.SetText(Core2.ResourceKeys.akle());
            tar_dst_path_burn.Children().Add(tar_dst_path_burn_node2);

            AndroidWriting.ReferenceElement tar_dst_path_bak = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            tar_dst_path_bak.Label2(Core2.ResourceKeys.ajbf());
            tar_dst_path_bak.ReferenceName2(tar_dst_path_api);
            tar_dst_path_bak.Indent2(2);
            tar_dst_path_bak.Footer2(Core2.ResourceKeys.bnkb());

            PageGeneration.TextValueNode2 tar_dst_path_bak_node1 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            tar_dst_path_bak_node1.SetText(Core2.ResourceKeys.akqu());
            tar_dst_path_bak.Children().Add(tar_dst_path_bak_node1);

            // The bak step's second child is the literal text bnad, also used by msg_case1, where
            // the primary method names a network step.
            PageGeneration.TextValueNode2 tar_dst_path_bak_node2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            tar_dst_path_bak_node2.SetText(Core2.ResourceKeys.bnad());
            tar_dst_path_bak.Children().Add(tar_dst_path_bak_node2);

            AndroidWriting.ReferenceElement tar_dst_path_storage = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            tar_dst_path_storage.Label2(Core2.ResourceKeys.ajbf());
            tar_dst_path_storage.ReferenceName2(tar_dst_path_api);
            tar_dst_path_storage.Indent2(2);
            tar_dst_path_storage.Footer2(Core2.ResourceKeys.bnkb());

            PageGeneration.TextValueNode2 tar_dst_path_storage_node1 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            tar_dst_path_storage_node1.SetText(Core2.ResourceKeys.azmr());
            tar_dst_path_storage.Children().Add(tar_dst_path_storage_node1);

            // The storage step names beng_vm_check_api where the primary method names
            // store_network_ip.
            ActionModels.NamedValueNode tar_dst_path_storage_case2_adn = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            tar_dst_path_storage_case2_adn.SetValue(beng_vm_check_api);
            tar_dst_path_storage.Children().Add(tar_dst_path_storage_case2_adn);

            // The final step refers to exe_src_path_api, so its footer is bcuy, and its only child
            // names tar_dst_path_api.
            AndroidWriting.ReferenceElement tar_dst_path_storage_case22 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            tar_dst_path_storage_case22.Label2(Core2.ResourceKeys.bnaq());
            tar_dst_path_storage_case22.ReferenceName2(exe_src_path_api);
            tar_dst_path_storage_case22.Indent2(1);
            tar_dst_path_storage_case22.Footer2(Core2.ResourceKeys.bcuy());

            ActionModels.NamedValueNode tar_dst_path_storage_case22_and = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            tar_dst_path_storage_case22_and.SetValue(tar_dst_path_api);
            tar_dst_path_storage_case22.Children().Add(tar_dst_path_storage_case22_and);

            // Links are set from the innermost step outward, ending with the head placed in
            // start_vm_case's item slot.
            tar_dst_path_storage.Child = tar_dst_path_storage_case22;
            tar_dst_path_bak.Child = tar_dst_path_storage;
            tar_dst_path_burn.Child = tar_dst_path_bak;
            tar_dst_path.Child = tar_dst_path_burn;
            beng_vm_check.Child = tar_dst_path;
            not_beng_vm_check.Child = beng_vm_check;
            not_in_stop_vm_check.Child = not_beng_vm_check;
            start_vm_case.ItemNode(not_in_stop_vm_check);

            // msg_case and its Child msg_case1 form start_vm_case's footer. Both refer to
            // def.GetBaseLibrary() with footer ahxj. msg_case names start_test_case_copy_api, then
            // stop_vm_check_api.
            AndroidWriting.ReferenceElement msg_case = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            msg_case.Label2(Core2.ResourceKeys.bnap());
            msg_case.ReferenceName2(def.GetBaseLibrary());
            msg_case.Indent2(2);
            msg_case.Footer2(Core2.ResourceKeys.ahxj());

            ActionModels.NamedValueNode msg_cmd = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            msg_cmd.SetValue(start_test_case_copy_api);
            msg_case.Children().Add(msg_cmd);

            ActionModels.NamedValueNode msg_file_name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            msg_file_name.SetValue(stop_vm_check_api);
            msg_case.Children().Add(msg_file_name);

            // msg_case1 uses as its label bnac, the first argument given to CreateMethod in
            // BuildPrimaryFlow5. It carries exe_src_path_api, the text bnad and stop_vm_check_api
            // in that order, at indent 3.
            AndroidWriting.ReferenceElement msg_case1 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            msg_case1.Label2(Core2.ResourceKeys.bnac());
            msg_case1.ReferenceName2(def.GetBaseLibrary());
            msg_case1.Indent2(3);
            msg_case1.Footer2(Core2.ResourceKeys.ahxj());

            ActionModels.NamedValueNode msg_case1_file_path = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            msg_case1_file_path.SetValue(exe_src_path_api);
            msg_case1.Children().Add(msg_case1_file_path);

            PageGeneration.TextValueNode2 msg_case1_data_port = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            msg_case1_data_port.SetText(Core2.ResourceKeys.bnad());
            msg_case1.Children().Add(msg_case1_data_port);

            ActionModels.NamedValueNode msg_case1_src_path = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            msg_case1_src_path.SetValue(stop_vm_check_api);
            msg_case1.Children().Add(msg_case1_src_path);

            msg_case.Child = msg_case1;

            start_vm_case.FooterNode(msg_case);

            // Once start_vm_case is complete it hangs under vmstart_check, and the links up to
            // stop_vm_check_none finish create_file_test's item chain.
            vmstart_check.Child = start_vm_case;
            stop_vm_check_cond1_case.Child = vmstart_check;
            stop_vm_check.Child = stop_vm_check_cond1_case;
            stop_vm_check_none.Child = stop_vm_check;
            create_file_test.ItemNode(stop_vm_check_none);

            // out_text_case is create_file_test's footer: a library reference naming src_dir_api,
            // with a Child reference to exe_src_path_api carrying the text avxa.
            AndroidWriting.ReferenceElement out_text_case = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            out_text_case.Label2(Core2.ResourceKeys.bnds());
            out_text_case.ReferenceName2(def.GetBaseLibrary());
            out_text_case.Indent2(1);
            out_text_case.Footer2(Core2.ResourceKeys.ahxj());

            ActionModels.NamedValueNode out_text_case_cond1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            out_text_case_cond1.SetValue(src_dir_api);
            out_text_case.Children().Add(out_text_case_cond1);

            AndroidWriting.ReferenceElement out_text_case_copy1 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            out_text_case_copy1.Label2(Core2.ResourceKeys.bneg());
            out_text_case_copy1.ReferenceName2(exe_src_path_api);
            out_text_case_copy1.Indent2(1);
            out_text_case_copy1.Footer2(Core2.ResourceKeys.bcuy());

            PageGeneration.TextValueNode2 data_interface_4_public1_copy1 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            data_interface_4_public1_copy1.SetText(Core2.ResourceKeys.avxa());
            out_text_case_copy1.Children().Add(data_interface_4_public1_copy1);

            out_text_case.Child = out_text_case_copy1;
            create_file_test.FooterNode(out_text_case);

            // These links place create_file_test after start_test_case_copy and complete the outer
            // table's item chain, headed by src_path.
            start_test_case_copy.Child = create_file_test;
            dest_path.Child = start_test_case_copy;
            src_path.Child = dest_path;
            start_test_case.ItemNode(src_path);

            // Built the same way as out_text_case and differing only in its text, avwy instead of
            // avxa. A separate set of nodes is created for this outer footer rather than reusing
            // out_text_case.
            AndroidWriting.ReferenceElement out_text_case1 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            out_text_case1.Label2(Core2.ResourceKeys.bnds());
            out_text_case1.ReferenceName2(def.GetBaseLibrary());
            out_text_case1.Indent2(1);
            out_text_case1.Footer2(Core2.ResourceKeys.ahxj());

            ActionModels.NamedValueNode out_text_case1_cond1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), def);
            out_text_case1_cond1.SetValue(src_dir_api);
            out_text_case1.Children().Add(out_text_case1_cond1);

            AndroidWriting.ReferenceElement out_text_case11 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), def);
            out_text_case11.Label2(Core2.ResourceKeys.bneg());
            out_text_case11.ReferenceName2(exe_src_path_api);
            out_text_case11.Indent2(1);
            out_text_case11.Footer2(Core2.ResourceKeys.bcuy());

            PageGeneration.TextValueNode2 data_interface_4_public1_copy2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), def);
            data_interface_4_public1_copy2.SetText(Core2.ResourceKeys.avwy());
            out_text_case11.Children().Add(data_interface_4_public1_copy2);

            out_text_case1.Child = out_text_case11;
            start_test_case.FooterNode(out_text_case1);

            // The last six links join the outer lookup chain from exe_src_path down to
            // start_test_case, which holds every other node through its slots.
            dst_path.Child = start_test_case;
            vm_dest_dir_step3.Child = dst_path;
            src_dir.Child = vm_dest_dir_step3;
            exe_path.Child = src_dir;
            exe_vm_test.Child = exe_path;
            exe_src_path.Child = exe_vm_test;

            // Same emit call as in BuildPrimaryFlow5; only root, the head node exe_src_path and
            // the catalog and registry built in this method differ.
            Core.ScriptHelper.EmitStep(root, builder, exe_src_path, def, sysGlobal, DallaRen.LanguageType.ZmScript);
            #endregion
        }
    }
}
