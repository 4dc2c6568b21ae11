/*
 * Emits a self-contained HTML fragment, with no model data, that defines a Vue flow-chart view and
 * its styles. The script builds plain node objects that form a chain through childNode, and
 * condition nodes fan out into a conditionNodes array. fix-flow-node draws one node and then
 * renders itself again for that node's child. fix-flow-editor holds the root node and draws an end
 * marker below the chain. Edit-type nodes read their settings through the node object's own
 * getParamsConfig and write results through setResultValue, so the page that builds the tree has
 * to attach both methods, which the builder functions here do not add. The CSS draws the connector
 * lines and the hover-only action icons.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    /// <summary>
    /// The view is typed on a dynamic model, but the body never reads it, so every render produces
    /// identical markup.
    /// </summary>
    public class Shared_FixFlowEditor : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Writes the script block and then the style block in one pass with no branching, so the
        /// order of the WriteLiteral calls is the order of the emitted text. A boundary between two
        /// calls may cut a word, as in the branch node's return statement, because the pieces join
        /// unchanged in the output.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
// A null layout means no page shell is wrapped around the output. The fragment therefore only
// works inside a page that already loads Vue and the Element UI components and the $confirm dialog
// it uses.
Layout = null;

// Each builder creates a plain object with nodeName, nodeNote and type, and sets userSelectFlag to
// false. Each fixFlowAddChild variant stores the new node as parentNode.childNode, replacing any
// child already there, and returns the new node so calls can chain down the flow. For example,
// calling fixFlowAddChildSysNode on a start node and then fixFlowAddChildEditNode on the result
// gives start, sys, edit. Branch nodes start with priorityLevel 1, conditionMode 1 and an empty
// conditionList.
WriteLiteral(@"
<script type=""text/javascript"">
	function fixFlowCreateNode(type, nodeName, nodeNote) {
		var node = {
			""nodeName"": nodeName,
			""nodeNote"": nodeNote,
			""type"": type,
			""userSelectFlag"": false,
		};
		return node;
	}
	function fixFlowAddChildNode(parentNode, type, nodeName, nodeNote) {
		var node = fixFlowCreateNode(type, nodeName, nodeNote);
		parentNode.childNode = node;
		return node;
	}
	function fixFlowAddChildSysNode(parentNode, nodeName, nodeNote) {
		return fixFlowAddChildNode(parentNode, ""sys"", nodeName, nodeNote);
	}
	function fixFlowAddChildPointNode(parentNode, nodeName, nodeNote) {
		return fixFlowAddChildNode(parentNode, ""point"", nodeName, nodeNote);
	}
	function fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field) {
		return fixFlowAddChildNode(parentNode, ""edit"", nodeName, nodeNote);
	}
	function fixFlowCreateBranchNode(nodeName, nodeNote) {
		var node = fixFlowCreateNode(""branch"", nodeName, nodeNote);
		node.priorityLevel = 1;
		node.conditionMode = 1;
		node.conditionList = [];
		return nod");
// The condition builder stores the given array itself as conditionNodes. The template draws one
// column per element, and each element may carry its own childNode chain. In fix-flow-node,
// scriptContent calls getParamsConfig only for type edit; for any other type it returns an empty
// string. Icon and title colour follow the type: point gets a settings icon, edit gets an edit
// icon and a teal title, and every other type gets a user icon and a grey title. The watchers copy
// value into nodeConfig and emit update:value when nodeConfig is replaced. Because they are not
// deep, they do not fire when fields inside the node change.
WriteLiteral(@"e;
	}
	function fixFlowCreateStartNode(nodeName, nodeNote) {
		var node = fixFlowCreateNode(""start"", nodeName, nodeNote);
		return node;
	}
	function fixFlowAddChildConditionNode(parentNode, nodeName, nodeNote, conditionNodes) {
		var node = fixFlowAddChildNode(parentNode, ""condition"", nodeName, nodeNote);
		node.conditionNodes = conditionNodes;
		return node;
	}
	function createFixFlowEditor() {
		var fixFlowNode = {
			props: {
				value: { type: Object, default: () => { } },
				level: {
					type:Number,default:0
				}
			},
			data() {
				return {
					nodeConfig: {},
				}
			},
			computed: {
				scriptContent: function () {
					var that = this;
					if (that.istypeedit) { 
						var paramItem = {};
						that.nodeConfig.getParamsConfig(paramItem);
						return paramItem.content;
					}
					return """";
				},
				istypeedit: function () {
					var that = this;
					return that.nodeConfig.type == ""edit"";
				},
				iconClsList: function () {
					var that = this;
					var cls = [];
					cls.push(""icon"");
					if (that.nodeConfig.type == ""point"") {
						cls.push(""el-icon-setting"");
					}
					else if (that.nodeConfig.type == ""edit"") {
						cls.push(""el-icon-edit"");
					}
					else {
						cls.push(""el-icon-user"");
					}
					if (that.level == 0) {
						
					}
					return cls;
				},
				titleStyles: function () {
					var that = this;
					var styles = {};
					// if (that.nodeConfig.type == ""point"") {
					// 	styles.background = ""#ff943e"";
					// }
					// else 
					if (that.nodeConfig.type == ""edit"") {
						styles.background = ""#03b8cc"";// ""#576a95"";
					}
					else {
						styles.background = ""#cccccc""; //""rgb(202, 202, 202)"";// ""#3296fa"";
					}
					return styles;
				},
				fixFlowNodeBoxCls: function () {
					var that = this;
					var cls = [];
					if (that.level == 0) {
						cls.push(""start-node"");
					}
					return cls;
				},
			},
			watch: {
				value(val) {
					this.nodeConfig = val
				},
				nodeConfig(val) {
					this.$emit(""update:value"", val)
				}
			},
			mounted() {
				this.nodeConfig = this.value
			},
			template: '\
			<div>\
				<div v-if=""nodeConfig.type!=\'condition\'"" class=""fix-flow-node"">\
					<div class=""fix-flow-node-box"" :class=""fixFlowNodeBoxCls"" v-on:click=""showEdit"">\
						<div class=""title"" :style=""titleStyles"">\
							<i :class=""iconClsList""></i>\
							<span>{{ nodeConfig.nodeName }}</span>\
											<i class="" close el-icon-edit-outline"" title=""编辑"" v-show=""istypeedit"" ></i>\
												<i class="" copy el-icon-document-copy"" title=""复制""  v-show=""istypeedit""   v-on:click.stop=""doCopyData""></i>\
													<i class="" paste el-icon-tickets"" title=""粘贴""  v-show=""istypeedit""   v-on:click.stop=""doPasteData""></i>\
														<i class="" clear el-icon-delete"" title=""清空""  v-show=""istypeedit""   v-on:click.stop=""doClearData""></i>\
						</div>\
						<div class=""content"">\
									<span class=""placeholder"">{{ toText(nodeConfig) }}</span>\
						</div>\
					</div>\
					<div class=""add-node-btn-box"">\
						<div class=""add-node-btn"">\
						</div>\
					</div>\
				</div>\
					<div v-if=""nodeConfig.type==\'condition\'"" class=""b");
// A condition node replaces the single box with a row of columns. The button shows the condition
// node's own name, and each column shows one entry's name and its priorityLevel. The left sort
// arrow is left out for index 0, and the right one, in the next part, for the last index, so with
// three entries only the middle column gets both. The close icon uses .stop so its delTerm click
// does not also reach the column's showEditIndex handler.
WriteLiteral(@"ranch-wrap"">\
					<div class=""branch-box-wrap"">\
						<div class=""branch-box"">\
									<el-button class=""add-branch"" type=""success"" plain round v-on:click=""addTerm"">{{ nodeConfig.nodeName }}</el-button>\
							<div class=""col-box"" v-for=""(item,index) in nodeConfig.conditionNodes"" :key=""index"">\
								<div class=""condition-node"">\
									<div class=""condition-node-box"">\
											<div class=""auto-judge"" v-on:click=""showEditIndex(index)"">\
											<div class=""sort-left"" v-if=""index!=0"" >\
												<el-icon><el-icon-arrow-left /></el-icon>\
											</div>\
											<div class=""title"">\
												<span class=""node-title"">{{ item.nodeName }}</span>\
												<span class=""priority-title"">优先级{{item.priorityLevel}}</span>\
												<el-icon class=""close"" v-on:click.stop=""delTerm(index)""><el-icon-close /></el-icon>\
											</div>\
											<div cl");
// Beneath each column, a nested fix-flow-node renders that entry's own childNode chain. No level
// is bound there, so the nested node takes the default level 0 and the start-node class, which
// hides its incoming arrow. The cover lines appear only on the first and last columns. Each is
// half a column wide, filled with the canvas colour and placed over the branch box's top or bottom
// border, so the horizontal lines run only between the centres of the two outer columns.
WriteLiteral(@"ass=""content"">\
													<span class=""placeholder"">{{ toText(item) }}</span>\
											</div>\
											<div class=""sort-right"" v-if=""index!=nodeConfig.conditionNodes.length-1"" >\
												<el-icon><el-icon-arrow-right /></el-icon>\
											</div>\
										</div>\
										<div class=""add-node-btn-box"">\
											<div class=""add-node-btn"">\
											</div>\
										</div>\
									</div>\
								</div>\
								<fix-flow-node v-if=""item.childNode"" v-model=""item.childNode""></fix-flow-node>\
								<div class=""top-left-cover-line"" v-if=""index==0""></div>\
								<div class=""bottom-left-cover-line"" v-if=""index==0""></div>\
								<div class=""top-right-cover-line"" v-if=""index==nodeConfig.conditionNodes.length-1""></div>\
								<div class=""bottom-right-cover-line"" v-if=""index==nodeConfig.conditionNodes.length-1""></div>\
							</div>\
						</div>\
						<div class=""add-node-btn-box"">\
							<div class=""add-node");
// After the branch row, the component renders its own childNode with level plus one, which
// continues the chain until a node has no childNode. showEdit opens the dialog only for edit
// nodes. The dialog uses window.parent.flowDesignDlg when it exists and has showDlg, and otherwise
// window.flowDesignDlg. It passes the settings from getParamsConfig and writes the returned string
// back through setResultValue. Copy and paste both build their key as scriptType followed by
// codeflow. Paste applies only a non-empty value, and clear sets an empty result only after
// confirmation. The component set is created and registered as soon as the script runs.
WriteLiteral(@"-btn"">\
							</div>\
						</div>\
					</div>\
				</div>\
					<fix-flow-node v-if=""nodeConfig.childNode"" v-model=""nodeConfig.childNode"" :level=""(level+1)""></fix-flow-node>\
			</div>\
					',
			methods: {
				showEditIndex(index) {
					
				},
				showEdit(e) {
					var that = this;
					console.log(""showEdit"");
					console.log(e);
					if (that.nodeConfig.type == ""point"") {
					
					}
					else if (that.nodeConfig.type == ""edit"") {
						that.showEditDlg(e);
					}
					else {
						
					}
				},
				showEditDlg: function (e) {
					var that = this;
					var dlg = window.flowDesignDlg;
					//  自动弹出父页面的编辑窗口如果存在的话
					if (window.parent && window.parent.flowDesignDlg && window.parent.flowDesignDlg.showDlg) {
						dlg = window.parent.flowDesignDlg;
					}
						var paramItem = {};
					that.nodeConfig.getParamsConfig(paramItem);
					dlg.showDlg(that.nodeConfig.nodeName, paramItem.scriptType, paramItem.content, paramItem.parameters, paramItem.datalist, paramItem.proplist,
						paramItem.typekey,
						paramItem.subkey, paramItem.cuskey, function (str) {
						console.log(str);
						that.nodeConfig.setResultValue(str);
						
					});
				},
				doCopyData: function () {
					var that = this;
					var paramItem = {};
					that.nodeConfig.getParamsConfig(paramItem);
					var copytype = paramItem.scriptType + ""codeflow"";
					zmutil.doCopy(that, copytype, paramItem.content);

				},
				doClearData: function () {
					var that = this;
					var paramItem = {};
					that.nodeConfig.getParamsConfig(paramItem);
					console.log(paramItem);
					this.$confirm('确定要清空/删除当前设置吗?', '提示', {
						confirmButtonText: '确定',
						cancelButtonText: '取消',
						type: 'warning'
					}).then(() => {
						that.nodeConfig.setResultValue("""");
					}).catch(() => {
						console.log(""已取消清空/删除"");
					});
					//var copytype = paramItem.scriptType + ""codeflow"";
					//zmutil.doCopy(that, copytype, paramItem.content);

				},
				doPasteData: function () {
					var that = this;
					var paramItem = {};
					that.nodeConfig.getParamsConfig(paramItem);
					var copytype = paramItem.scriptType + ""codeflow"";
					zmutil.doPaste(that, copytype, function (copyValue) {
						if (copyValue && copyValue.length > 0) {
							console.log(copyValue);
							that.nodeConfig.setResultValue(copyValue);
							return true;
						}
					});
				},
				toText(nodeConfig) {

					var that = this;
					var str = """";
					if (that.scriptContent) {
						str = ""[已设置]"";
					}
					return str+nodeConfig.nodeNote;
					
				},
				addTerm() {

				},
				delTerm(index) {
			
				}
			}
		};
		Vue.component(""fix-flow-node"", fixFlowNode);


		var fixFlowEditor = {
			props: {
				value: { type: Object, default: () => { } }
			},
			components: {
				fixFlowNode,
			},
			data() {
				return {
					nodeConfig: {}
				}
			},
			watch: {
				value(val) {
					this.nodeConfig = val
				}
			},
			mounted() {
				this.nodeConfig = this.value
			},
			template: '\
					<div class=""fix-flow-editor"">\
						<div class=""box-scale"">\
								<fix-flow-node v-if=""nodeConfig"" :value=""nodeConfig""></fix-flow-node>\
							<div class=""end-node"">\
								<div class=""end-node-circle""></div>\
								<div class=""end-node-text"">流程结束</div>\
							</div>\
						</div>\
					</div>\
				'
		};

		Vue.component(""fix-flow-editor"", fixFlowEditor);
	}
	createFixFlowEditor();
</script>

<style type=""text/css"">
	.fix-flow-editor {
	    width: 100%;
		background: #f6f8f9;
		overflow:auto;
	}

	.fix-flow-editor .box-scale {
	  display: inline-block;
	  position: relative;
	  width: 100%;
	  padding: 54.5px 0px;
	  align-items: flex-start;
	  justify-content: center;
	  flex-wrap: wrap;
	  min-width: min-content;
	}

	.fix-flow-editor .fix-flow-node {
	  display: inline-flex;
	  width: 100%;
	  flex-flow: column wrap;
	  justify-content: flex-start;
	  align-items: center;
	  padding: 0px 50px;
	  position: relative;
	  z-index: 1;
	}
	.fix-flow-editor .fix-flow-node-box {
	  display: inline-flex;
	  flex-direction: column;
	  position: relative;
	  width: 220px;
	  min-height: 72px;
	  flex-shrink: 0;
	  background: rgb(255, 255, 255);
	  border-radius: 4px;
	  cursor: pointer;
	  box-shadow: 0 2px 5px 0 rgba(0, 0, 0, 0.1);
	}
	.fix-flow-editor .fix-flow-node-box::before {
	  content: """";
	  position: absolute;
	  top: -12px;
	  left: 50%;
	  transform: translateX(-50%);
	  width: 0px;
	  border-style: solid;
	  border-width: 8px 6px 4px;
	  border-color: rgb(202, 202, 202) transparent transparent;
	  background: #f6f8f9;
	}
	.fix-flow-editor .fix-flow-node-box.start-node:before {
	  content: none;
	}
	.fix-flow-editor .fix-flow-node-box .title {
	  height: 24px;
	  line-height: 24px;
	  color: #fff;
	  padding-left: 16px;
	  padding-right: 30px;
	  border-radius: 4px 4px 0 0;
	  position: relative;
	  display: flex;
	  align-items: center;
	}
	.fix-flow-editor .fix-flow-node-box .title .icon {
	  margin-right: 5px;
	}
	.fix-flow-editor .fix-flow-node-box .title .close {
	  font-size: 15px;
	  position: absolute;
	  top: 50%;
	  transform: translateY(-50%);
	  right: 10px;
	  display: none;
	}
") ;
// The copy, paste and clear icons sit at fixed offsets from the title's right edge: 50px, 70px and
// 30px, with the edit icon at 10px. Like the edit icon, they stay hidden until the pointer is over
// the node box, so adding an icon means choosing a free offset. Each connector is a 2px grey bar
// drawn by a centred ::before that fills the full height behind its box. In condition columns,
// hovering hides the priority label and shows the delete and sort controls. The ::after outline
// layers ignore pointer events, so the hover border never blocks clicks.
WriteLiteral(@"
				.fix-flow-editor .fix-flow-node-box .title .copy {
					font-size: 15px;
					position: absolute;
					top: 50%;
					transform: translateY(-50%);
					right: 50px;
					display: none;
				}

				.fix-flow-editor .fix-flow-node-box .title .paste {
					font-size: 15px;
					position: absolute;
					top: 50%;
					transform: translateY(-50%);
					right: 70px;
					display: none;
				}

				.fix-flow-editor .fix-flow-node-box .title .clear {
					font-size: 15px;
					position: absolute;
					top: 50%;
					transform: translateY(-50%);
					right: 30px;
					display: none;
				}
	.fix-flow-editor .fix-flow-node-box .content {
	  position: relative;
	  padding: 15px;
	}
	.fix-flow-editor .fix-flow-node-box .content .placeholder {
	  color: #999;
	}
	.fix-flow-editor .fix-flow-node-box:hover .close,
			.fix-flow-editor .fix-flow-node-box:hover .copy,
			.fix-flow-editor .fix-flow-node-box:hover .paste,
			.fix-flow-editor .fix-flow-node-box:hover .clear {
	  display: block;
	}
	.fix-flow-editor .add-node-btn-box {
	  width: 240px;
	  display: inline-flex;
	  flex-shrink: 0;
	  position: relative;
	  z-index: 1;
	}
	.fix-flow-editor .add-node-btn-box:before {
	  content: """";
	  position: absolute;
	  top: 0px;
	  left: 0px;
	  right: 0px;
	  bottom: 0px;
	  z-index: -1;
	  margin: auto;
	  width: 2px;
	  height: 100%;
	  background-color: rgb(202, 202, 202);
	}
	.fix-flow-editor .add-node-btn {
	  user-select: none;
	  width: 240px;
	  padding: 20px 0px 32px;
	  display: flex;
	  justify-content: center;
	  flex-shrink: 0;
	  flex-grow: 1;
	}
	.fix-flow-editor .add-branch {
	  justify-content: center;
	  padding: 0px 10px;
	  position: absolute;
	  top: -16px;
	  left: 50%;
	  height:35px;
	  transform: translateX(-50%);
	  transform-origin: center center;
	  z-index: 1;
	  display: inline-flex;
	  align-items: center;
	}
	.fix-flow-editor .branch-wrap {
	  display: inline-flex;
	  width: 100%;
	}
	.fix-flow-editor .branch-box-wrap {
	  display: flex;
	  flex-flow: column wrap;
	  align-items: center;
	  min-height: 270px;
	  width: 100%;
	  flex-shrink: 0;
	}
	.fix-flow-editor .col-box {
	  display: inline-flex;
	  flex-direction: column;
	  align-items: center;
	  position: relative;
	  background: #f6f8f9;
	}
	.fix-flow-editor .branch-box {
	  display: flex;
	  overflow: visible;
	  min-height: 180px;
	  height: auto;
	  border-bottom: 2px solid #ccc;
	  border-top: 2px solid #ccc;
	  position: relative;
	  margin-top: 15px;
	}
	.fix-flow-editor .branch-box .col-box::before {
	  content: """";
	  position: absolute;
	  top: 0px;
	  left: 0px;
	  right: 0px;
	  bottom: 0px;
	  z-index: 0;
	  margin: auto;
	  width: 2px;
	  height: 100%;
	  background-color: rgb(202, 202, 202);
	}
	.fix-flow-editor .condition-node {
	  display: inline-flex;
	  flex-direction: column;
	  min-height: 220px;
	}
	.fix-flow-editor .condition-node-box {
	  padding-top: 30px;
	  padding-right: 50px;
	  padding-left: 50px;
	  justify-content: center;
	  align-items: center;
	  flex-grow: 1;
	  position: relative;
	  display: inline-flex;
	  flex-direction: column;
	}
	.fix-flow-editor .condition-node-box::before {
	  content: """";
	  position: absolute;
	  top: 0px;
	  left: 0px;
	  right: 0px;
	  bottom: 0px;
	  margin: auto;
	  width: 2px;
	  height: 100%;
	  background-color: rgb(202, 202, 202);
	}
	.fix-flow-editor .auto-judge {
	  position: relative;
	  width: 220px;
	  min-height: 72px;
	  background: rgb(255, 255, 255);
	  border-radius: 4px;
	  padding: 15px 15px;
	  cursor: pointer;
	  box-shadow: 0 2px 5px 0 rgba(0, 0, 0, 0.1);
	}
	.fix-flow-editor .auto-judge::before {
	  content: """";
	  position: absolute;
	  top: -12px;
	  left: 50%;
	  transform: translateX(-50%);
	  width: 0px;
	  border-style: solid;
	  border-width: 8px 6px 4px;
	  border-color: rgb(202, 202, 202) transparent transparent;
	  background: rgb(245, 245, 247);
	}
	.fix-flow-editor .auto-judge .title {
	  line-height: 16px;
	}
	.fix-flow-editor .auto-judge .title .node-title {
	  color: #15BC83;
	}
	.fix-flow-editor .auto-judge .title .close {
	  font-size: 15px;
	  position: absolute;
	  top: 15px;
	  right: 15px;
	  color: #999;
	  display: none;
	}
	.fix-flow-editor .auto-judge .title .priority-title {
	  position: absolute;
	  top: 15px;
	  right: 15px;
	  color: #999;
	}
	.fix-flow-editor .auto-judge .content {
	  position: relative;
	  padding-top: 15px;
	}
	.fix-flow-editor .auto-judge .content .placeholder {
	  color: #999;
	}
	.fix-flow-editor .auto-judge:hover .close {
	  display: block;
	}
	.fix-flow-editor .auto-judge:hover .priority-title {
	  display: none;
	}
	.fix-flow-editor .top-left-cover-line, .fix-flow-editor .top-right-cover-line {
	  position: absolute;
	  height: 3px;
	  width: 50%;
	  background-color: #f6f8f9;
	  top: -2px;
	}
	.fix-flow-editor .bottom-left-cover-line, .fix-flow-editor .bottom-right-cover-line {
	  position: absolute;
	  height: 3px;
	  width: 50%;
	  background-color: #f6f8f9;
	  bottom: -2px;
	}
	.fix-flow-editor .top-left-cover-line {
	  left: -1px;
	}
	.fix-flow-editor .top-right-cover-line {
	  right: -1px;
	}
	.fix-flow-editor .bottom-left-cover-line {
	  left: -1px;
	}
	.fix-flow-editor .bottom-right-cover-line {
	  right: -1px;
	}
	.fix-flow-editor .end-node {
	  border-radius: 50%;
	  font-size: 14px;
	  color: rgba(25, 31, 37, 0.4);
	  text-align: left;
	}
	.fix-flow-editor .end-node-circle {
	  width: 10px;
	  height: 10px;
	  margin: auto;
	  border-radius: 50%;
	  background: #dbdcdc;
	}
	.fix-flow-editor .end-node-text {
	  margin-top: 5px;
	  text-align: center;
	}
	.fix-flow-editor .auto-judge:hover .sort-left {
	  display: flex;
	}
	.fix-flow-editor .auto-judge:hover .sort-right {
	  display: flex;
	}
	.fix-flow-editor .auto-judge .sort-left {
	  position: absolute;
	  top: 0;
	  bottom: 0;
	  z-index: 1;
	  left: 0;
	  display: none;
	  justify-content: center;
	  align-items: center;
	  flex-direction: column;
	}
	.fix-flow-editor .auto-judge .sort-right {
	  position: absolute;
	  top: 0;
	  bottom: 0;
	  z-index: 1;
	  right: 0;
	  display: none;
	  justify-content: center;
	  align-items: center;
	  flex-direction: column;
	}
	.fix-flow-editor .auto-judge .sort-left:hover, .fix-flow-editor .auto-judge .sort-right:hover {
	  background: #eee;
	}
	.fix-flow-editor .auto-judge:after {
	  pointer-events: none;
	  content: """";
	  position: absolute;
	  top: 0;
	  bottom: 0;
	  left: 0;
	  right: 0;
	  z-index: 2;
	  border-radius: 4px;
	  transition: all 0.1s;
	}
	.fix-flow-editor .auto-judge:hover:after {
	  border: 1px solid #3296fa;
	  box-shadow: 0 0 6px 0 rgba(50, 150, 250, 0.3);
	}
	.fix-flow-editor .fix-flow-node-box:after {
	  pointer-events: none;
	  content: """";
	  position: absolute;
	  top: 0;
	  bottom: 0;
	  left: 0;
	  right: 0;
	  z-index: 2;
	  border-radius: 4px;
	  transition: all 0.1s;
	}
	.fix-flow-editor .fix-flow-node-box:hover:after {
	  border: 1px solid #3296fa;
	  box-shadow: 0 0 6px 0 rgba(50, 150, 250, 0.3);
	}


</style>

");
    }
    }
}
#pragma warning restore 1591
