/*
 * Renders the designer page for one column as a complete HTML document, moving server values from
 * ViewData into the markup and into inline JavaScript. The page is written top to bottom in a
 * fixed order. It first declares global JavaScript objects and page data. It then pulls in shared
 * partial views and the designer scripts. A closing script starts the designer and loads sample or
 * live data into the client-side model store. JSON and script fragments go out raw through
 * Html.Raw, so each of those ViewData entries must hold text that is valid exactly where it lands,
 * while plain values go through the encoding Write. In the browser, funPageType picks one of four
 * data paths: FormEdit, FormList, Report, or any other value.
 */
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
	public class Design_col : RazorViewBase<dynamic>
	{
		/// <summary>
		/// Writes the whole response in one pass. Each Write, WriteLiteral and PartialView call
		/// appends to the output in the order it runs, so moving a call moves its text in the page,
		/// and a script that reads a global must stay below the block that declares it.
		/// </summary>
		public override async Task ExecuteAsync()
		{
			WriteLiteral("\r\n");
			// With Layout set to null no layout page wraps this output, which is why the markup
			// below supplies its own doctype, head and body.
			Layout = null;

			var CultureTag = ViewData["CultureTag"];
			// IsServer, CheckVersion and LogVersion are stored into ViewData here and are not read
			// again by this method.
			ViewData["IsServer"] = (true);
			ViewData["CheckVersion"] = (9);
			ViewData["LogVersion"] = (1);
			// Read with as string, so a missing or non-string entry gives null. The value is later
			// written inside a quoted JavaScript string as _global.previewFreeDomain.
			var prevDomain = ViewData["PrevDomain"] as string;
			var mainDomain = ViewData["MainDomain"];
			var designerDomain = ViewData["DesignerDomain"];
			// pageTitle feeds both the title element and the itemprop name meta tag.
			var pageTitle = ViewData["pageTitle"] as string;
			var configCurGlobal = ViewData["configCurGlobal"];
			// Expected to hold JSON text. It is emitted raw as the value returned by
			// getCurGlobalConfig, so it must be a valid JavaScript expression or the inline script
			// fails to parse.
			var configCurGlobalJson = ViewData["configCurGlobalJson"] as string;
			var globalStyles = ViewData["globalStyles"];
			// Emitted raw as the value returned by getAiInfo, with the same requirement as
			// configCurGlobalJson.
			var aiInfo = ViewData["aiInfo"] as string;
			// bool.ToString gives True or False, and lowering it yields the JavaScript literals
			// true or false. For example, IsDebug = true is written as the bare text true, so
			// getIsDebug returns a real boolean and not a string.
			var isDebug = QuanoTec.Sys.Global.AppEnvironment.IsDebug.ToString().ToLower();
			// Converted the same way. getIsSaveInitConfig is read by afterInitByData to decide
			// whether the registered control list is posted back to the server.
			var isSaveInitConfig = QuanoTec.Sys.Global.AppEnvironment.IsSaveInitConfig.ToString().ToLower(); 
            WriteLiteral(@"<!DOCTYPE html>
<html lang=""zh"" class=""device_pc fkw_html_manage"">
<head>
    <title>");
            // Write encodes the title for HTML, so a character such as < in the title shows as
            // text instead of starting a tag.
            Write(pageTitle);
            WriteLiteral("</title>\r\n    <meta id=\'_TOKEN\' value=\'TOKEN_PLACEHOLDER\' />\r\n    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n    <meta http-equiv=\"Cache-Control\" content=\"no-transform\">\r\n    <meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=0\">\r\n    <meta name=\"format-detection\" content=\"telephone=no,email=no,address=no\">\r\n    <meta name=\"renderer\" content=\"webkit\">\r\n    <meta property=\"og:url\" content=\"http:/jIndex.aspx\">\r\n    <meta name=\"description\" itemprop=\"description\"");
            // The attribute is opened with a count of zero value parts, so the description meta
            // ends up with an empty content attribute; the keywords meta below follows the same
            // pattern.
            BeginWriteAttribute("content", " content=\"", 1525, "\"", 1535, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n    <meta itemprop=\"name\"");
            // One value part: pageTitle is written into the content attribute through
            // WriteAttributeValue, encoded as attribute text.
            BeginWriteAttribute("content", " content=\"", 1566, "\"", 1586, 1);
            WriteAttributeValue("", 1576, pageTitle, 1576, 10, false);
            EndWriteAttribute();
            WriteLiteral(" />\r\n    <meta name=\"keywords\"");
            BeginWriteAttribute("content", " content=\"", 1617, "\"", 1627, 0);
            EndWriteAttribute();
            WriteLiteral(" />\r\n    <meta content=\"always\" name=\"referrer\">\r\n    ");
            // Inlines the shared stylesheet markup ahead of the designer stylesheet links, so for
            // equal specificity the later designer rules win.
            PartialView(new UIControls_CommonCss());
            // Opens the first inline script, which creates the empty global objects Util, Root,
            // webctr, _global, Comm, _temporary and _props. Because they exist before any designer
            // script tag, later code in the page can add members to them without checking for them
            // first. Util.top points at the current window.
            WriteLiteral("\r\n    <link type=\"text/css\" href=\"/Style/designer/edit.min.css?v=202604081137\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/Style/designer/rootEdit.min.css?v=202604081137\" rel=\"stylesheet\" />\r\n</head>\r\n<body>\r\n    <script>\r\n        Util = {};\r\n        Util.top = window;\r\n        Root = {};\r\n        webctr = {};\r\n\t\t_global = {};\r\n        Comm = {};\r\n        _temporary = {};    //临时数据\r\n        _props = {};\r\n\t\tfunction getCurGlobalConfig() {\r\n\t\t\tvar cfg = ");
            // Raw output: the JSON text becomes the object literal that getCurGlobalConfig returns
            // on each call.
            Write(Html.Raw(configCurGlobalJson));
            WriteLiteral(";\r\n\t\t\treturn cfg;\r\n\t\t}\r\n\t\tfunction getIsDebug() {\r\n\t\t\treturn ");
            // Writes true or false as a bare literal in the function body.
            Write(isDebug);
            WriteLiteral(";\r\n\t\t}\r\n\t\tfunction getIsSaveInitConfig() {\r\n\t\t\treturn ");
            Write(isSaveInitConfig);
            WriteLiteral(";\r\n\t\t}\r\n\t\t\r\n\t\tfunction getAiInfo() {\r\n\t\t\tvar cfg = ");
            // Raw output, so getAiInfo returns whatever object or value the JSON text describes.
            Write(Html.Raw(aiInfo));
            // Closes the script with three action-flow mode checks that each return false as
            // rendered here, then opens the #fkwRoot markup. Attributes such as :class, v-if and
            // component :is are Vue bindings resolved in the browser. fkwRoot gets a class built
            // from device, and gets fkw_editor__active while $store.state.controlEditorActiveId is
            // set. The header and footer grids render only when hasMaster is true.
            WriteLiteral(@";
			return cfg;
		}
		//动作流的提示输入模式
		function isActionFlowPromptInput() {
			return false;
		}
		//动作流的自动播放模式
		function isActionFlowAutoPlay() {
			return false;
		}
		//动作流的输入录制模式
		function isActionFlowInputRecord() {
			return false;
		}

    </script>

    <div id=""fkwRoot"" class=""fkw_root"" :class=""{['fkw_root_' + device]:true, fkw_editor__active: !!$store.state.controlEditorActiveId}"">

        <div id=""fkwToolbar"" class=""fkw_toolbar"">
            <fkw-toolbar></fkw-toolbar>
        </div>
        <div class=""fkw_edit_container"">
            <div id=""fkwPreviewWrap"" class=""fkw_preview_wrap"">
				<div id=""toolBoxTab""  class=""tool_box_tab""  v-if=""leftBox&&toolBoxTab"" >
					<component :is=""toolBoxTab""></component>
				</div>
                <div class=""fkw_preview_area"">
                    <div id=""fkwPreviewContent"" class=""fkw_preview_content"">
                        <div id=""fkw_web"" class=""fkw_web"" :class=""fkwWebClass"">
                            <div id=""fkwWebContai");
            // Continues the same markup without a break in the output. The web container takes the
            // class fkw_col_ plus colId and takes its inline style from siteStyle. grid-center
            // renders unconditionally and receives the same info object as the header and footer.
            WriteLiteral(@"ner"" class=""fkw_web_container"" :class=""['fkw_col_' + colId]"" :style=""siteStyle"">
                                <grid-header ref=""header"" :info=""info"" v-if=""hasMaster""></grid-header>
								<grid-center ref=""center"" :info=""info""></grid-center>
                                <grid-footer ref=""footer"" :info=""info"" v-if=""hasMaster""></grid-footer>
                            </div>
                        </div> <!-- #fkw_web 结束标签 -->
                    </div>
                </div>
                <component :is=""mobiDesignerBtn""></component>
				<div id=""modifyControlRight""  class=""modify_control_right""  v-if=""rightBox&&modifyControlRight"" >
					<component :is=""modifyControlRight""></component>
				</div>
            </div>
        </div>

        <!-- hover工具栏 -->
        <div class=""fkw_editors_container fkw_hover_tool_container"" v-if=""hoverToolbar.length"">
            <div id=""fkwToolEditors"" class=""fkw_tool_Editors"">
                <fkw-edit-tool :tool=""hoverTool"" v-for=""(hoverTool, ");
            // Finishes the hover toolbar loop, which is keyed by toolId so each tool keeps its
            // element when the list changes. Then come the panel, control, dialog and inner window
            // slots, each shown through v-if and filled by a dynamic component. The second script
            // then begins the _globalInfo object.
            WriteLiteral(@"index) in hoverToolbar"" :key=""hoverTool.toolId""></fkw-edit-tool>
            </div>
        </div>
        <div class=""fkw_tool_container fkw_tool_panel_container "">
			<div id=""toolBoxPanel"" class=""func_panel_outer"" v-if=""showToolBoxPanelDlg"">
                <component :is=""toolBoxPanel""></component>
            </div>
            <div id=""modifyControl"" class=""modify_control_outer"" v-if=""showmodifyControlDlg"">
                <component :is=""modifyControl""></component>
            </div>
			<div id=""dialogWin"" class=""dialogWin_outer"" v-if=""dialogWin"">
                <component :is=""dialogWin""></component>
            </div>
			<div id=""innerWin"" class=""innerWin_outer"" v-if=""innerWin"">
				<component :is=""innerWin""></component>
			</div>
        </div>
    </div>
    <!-- #fkwRoot 结束标签 -->

    <script>
		var _globalInfo = {
			stylesChanged: false,
			globalStyles: ");
            // globalStyles is written raw as a property value, so the entry must be a JavaScript
            // value. stylesChanged starts as false.
            Write(Html.Raw(ViewData["globalStyles"]));
            WriteLiteral(@"
		};
	    var _responsiveInfo = ");
            // Raw JSON for _responsiveInfo, which afterInitByData later posts as designConfig.
            Write(Html.Raw(ViewData["responsiveInfoString"]));
            WriteLiteral(@";
	    var funPageType = """);
            // Encoded with Write and placed inside double quotes, so funPageType is a string in
            // the browser. loadDataSource compares it with FormEdit, FormList and Report.
            Write(ViewData["funPageType"]);
            WriteLiteral(@""";
	    var funPageInfo = ");
            // Raw object for funPageInfo. The client code walks its maindata, JoinTable and nested
            // subFormList, so those members have to be present for the form and report paths.
            Write(Html.Raw(ViewData["funPageInfo"]));
            WriteLiteral(@";

		var masterInfo=");
            // Raw object for masterInfo, written the same way as funPageInfo.
            Write(Html.Raw(ViewData["masterInfo"]));
            // isViewCodeTypeServer is true only when funPageInfo.maindata.ViewCodeType equals
            // VueServer. extendsPageVueDataToVueObject merges pageVueData into a Vue options
            // object. Its data goes to the store through setModelDataAndSchema. Each entry in
            // pageVueData.methods is copied over any method with the same name. setData and
            // getData are added as wrappers around that same commit and the getModelData getter.
            // onLoad is copied when present. pageVueData starts empty, so unless the page script
            // below fills it, only setData and getData are added.
            WriteLiteral(@";
		function isViewCodeTypeServer() { 
			return funPageInfo && funPageInfo.maindata && funPageInfo.maindata.ViewCodeType == ""VueServer"";
		}
var pageVueData = {};
function extendsPageVueDataToVueObject(vueObject) {
    if (pageVueData.data) {
				console.log(pageVueData.data);
		 Root._store.commit(""setModelDataAndSchema"", pageVueData.data)
    }


    if (pageVueData.methods) {
        for (var key in pageVueData.methods) {
            vueObject.methods[key] = pageVueData.methods[key];
        }
    }


    vueObject.methods.setData = function(sdata) {
         var that = this;
         Root._store.commit(""setModelDataAndSchema"", sdata)

    };



    vueObject.methods.getData = function(item) {
        var that = this;
      return  Root._store.getters.getModelData(item);
    };



    if (pageVueData.onLoad) 
	{ 
        vueObject.methods.onLoad = pageVueData.onLoad;
	}

");
            // Closes the merge function and opens extendsPageVueScriptFun, whose body is the page
            // script taken from ViewData.
            WriteLiteral(@"}
		function extendsPageVueScriptFun(vueObject) {
            ");
            // Written raw, so the text runs as statements inside the function with vueObject in
            // scope. It can fill pageVueData before the merge call that follows reads it.
            Write(Html.Raw(ViewData["pageVueScript"]));
            // After the merge call come helpers that build model keys. For a form Order and column
            // Price, dataFieldNameGen gives f_Order_Price, textFieldNameGen gives text_Price, and
            // firstLower gives price; firstLower returns empty or null input unchanged.
            // getTypeDefaultValue maps codes 7 and 8 to a fixed date string, 4 and 5 to 0, 9 to
            // false, and any other code to an empty string. The find helpers search a form and
            // then its subFormList depth first, returning the first match or null;
            // findFormFieldByColumnSno skips fields marked IsDelete. findKeyColumnOrField keeps
            // the last column it matches.
            WriteLiteral(@"

                extendsPageVueDataToVueObject(vueObject);
		}
		function firstLower(busName){
            if (!busName) 
			{ 
                return busName;
			}
			var char0 = busName[0];
			return  char0.toLowerCase() + busName.substring(1);
		}
		function textFieldNameGen(busName){
	        return ""text_""+busName;
	    }
	    function dataFieldNameGen(formName,busName){
	        return ""f_""+formName+""_""+busName;
	    }
	    function showClassNameGen(busName){
	        return ""showclass_""+busName;
	    }
	    function editIndexNameGen(busName){
	        return ""editindex_""+busName;
	    }

	    function setDataTypeValue(data,key,val){
	        data[key]=val;
	    }
		function setDataNoteValue(note, key, val) {
			note[key] = val;
		}
	    function setDataTypeValueTwo(curdata,data,key,val){
	        setDataTypeValue(curdata,key,val);
	        setDataTypeValue(data,key,val);
	    }
	    function getTypeDefaultValue(DataType){
	        switch(DataType){
	            case 7://DATE
	            case 8://DATETIME
	                return ""2020-04-25"";
	            case 4://INT
	            case 5://NUMERIC
	                return 0;
	            case 9://BOOL
	                return false;
	        }
	        return """";
	        /*
            NA,
        VARCHAR,
        TEXT,
        CHAR,
        INT,
        NUMERIC,
        LOB,
        DATE,
        DATETIME,
        BOOL
        */
	    }

	    function findColumnInfo(joinTable,colsno){
	            var joinObj =joinTable;
	            var tableName=joinObj.Name;
	            for (var j = 0; j < joinObj.ColumnList.length; j++) {
	                var column = joinObj.ColumnList[j];
	                if (column.SNO== colsno) {
	                    return {column:column,
	                        tableName:tableName
	                    };
	                }
	            }
	        return null;
	    }
		 function findFormFieldByColumnSno(info,colSno){
	            var joinObj = info.maindata;
	            for (var j = 0; j < joinObj.Fields.length; j++) {
	                var column = joinObj.Fields[j];
                    if (column.IsDelete) { 
                        continue;
					}
	                if (column.ColumnSNO== colSno) {
	                    return column;
	                }
	            }
	        
	        if(info.subFormList&&info.subFormList.length>0){
	            for(var formindex in info.subFormList){
	                var formItem=info.subFormList[formindex];
	                var rdata= findFormFieldByColumnSno(formItem,colSno);
	                if(rdata){
	                    return rdata;
	                }
	            }
	        }
	        return null;
	    }

			 function addAllMainDataToList(info,list){
					var joinObj = info.maindata;
					list.push(joinObj);
					if(info.subFormList&&info.subFormList.length>0){
						for(var formindex in info.subFormList){
							var formItem=info.subFormList[formindex];
							addAllMainDataToList(formItem, list);
						}
					}
			 }
		function addAllInfoToList(info, list) {
			list.push(info);
			if (info.subFormList && info.subFormList.length > 0) {
				for (var formindex in info.subFormList) {
					var formItem = info.subFormList[formindex];
					addAllInfoToList(formItem, list);
				}
			}
		}
			 function findFunInfoByColumnSno(info,colSno){
	            var joinObj = info.JoinTable;
	            for (var j = 0; j < joinObj.ColumnList.length; j++) {
	                var column = joinObj.ColumnList[j];
	                if (column.SNO== colSno) {
	                    return info;
	                }
				}
	   
	        if(info.subFormList&&info.subFormList.length>0){
	            for(var formindex in info.subFormList){
	                var formItem=info.subFormList[formindex];
	                var rdata= findFunInfoByColumnSno(formItem,colSno);
	                if(rdata){
	                    return rdata;
	                }
	            }
	        }
	        return null;
	    }
	    function findInfoByFieldNameGen(info,name){
	            var joinObj = info.JoinTable;
				  var maindata = info.maindata;
				var formName = maindata.Name;
	            var tableName=joinObj.Name;
	            for (var j = 0; j < joinObj.ColumnList.length; j++) {
	                var column = joinObj.ColumnList[j];
	                if (dataFieldNameGen(formName,column.Name)== name) {
	                    return column;
	                }
	            }
	        if(info.subFormList&&info.subFormList.length>0){
	            for(var formindex in info.subFormList){
	                var formItem=info.subFormList[formindex];
	                var subFormName=formItem.maindata.Name;
	                var rdata= findInfoByFieldNameGen(formItem,name);
	                if(rdata){
	                    return rdata;
	                }
	            }
	        }
	        return null;
	    }

		function findKeyColumnOrField(info, funPageType) {
		   var maindata = info.maindata;
			var findItem=null;
			var hasFind=false;
			if(funPageType == ""Report"")
			{
				if(maindata.KeyColValue)
				{
					maindata.Fields.forEach(function (col) {
						if (col.SNO == maindata.KeyColValue) {
							hasFind = true;
							findItem = col;
						}
					});
				}
			}
			else{
				var tableItem = info.JoinTable;
				tableItem.ColumnList.forEach(function (col) { 
					if (col.KeyType>0){
						hasFind=true;
						findItem=col;
					}
				});
			}
			return findItem;

		}


		function addFormInfoColData(col, data, curdata, formName, formAlias, curNote, removeCollectionTableSnos, level) {
			var dvalue = getTypeDefaultValue(col.DataType);
			var key = dataFieldNameGen(formName, col.Name);
			var textKey = textFieldNameGen(col.Name);
			var firstLowerKey = firstLower(col.Name);
			if (col.PropType == ""Collection"") {
				if (removeCollectionTableSnos && removeCollectionTableSnos.length > 0 && removeCollectionTableSnos.indexOf(col.RefNo)>=0) {
					//如果包含子表的引用 那么去掉该集合字段 因为界面上已经有一个 f_主表名称_子表名称的集合字段
					return;
				}
				dvalue = [];
			}
			var alias =formAlias+""_""+col.Alias;
			setDataTypeValue(data, key, dvalue);
			setDataNoteValue(curNote, key, alias);


			setDataTypeValue(curdata, firstLowerKey, dvalue);
			setDataNoteValue(curNote, firstLowerKey, alias);

			if (level > 0) {
				setDataTypeValue(curdata, textKey, dvalue);
				setDataNoteValue(curNote, textKey, alias);
			}
			if (col.PropType == ""NameValues"" || col.PropType == ""RefNameValues"" || col.PropType == ""ValueText"") {

				setDataTypeValue(data, key + ""Text"", """");
				setDataNoteValue(curNote, key + ""Text"", alias+""显示名"");

				setDataTypeValue(curdata, firstLowerKey + ""Text"", """");
				if (level > 0) {
					setDataTypeValue(curdata, textKey + ""Text"", """");
				}
				if (col.PropType == ""NameValues"" && col.RefNo) { 
					var plitem=Root.findPicklistBySno(col.RefNo);

					if (plitem && plitem.PickListType == ""Static"") {
						setDataNoteValue(curNote, ""select__key__values__"" + plitem.Name, plitem.Alias + ""字典数据"");
					}
				}
				
			}
		}

		function addFormInfoData(info, data, curdata, curNote, level) {
			var maindata = info.maindata;
			var formName = maindata.Name;
			var tableItem = info.JoinTable;
			var tableName = tableItem.Name;
			zmutil.addClassFieldNoteData(maindata.PageDatas, curNote);
			var joinTableSnos = [];
			if (info.subFormList && info.subFormList.length > 0) {
				for (var formindex in info.subFormList) {
					var formItem = info.subFormList[formindex];
					var subFormName = formItem.maindata.Name;
					var key = dataFieldNameGen(formName, subFormName);

					joinTableSnos.push(formItem.JoinTable.SNO);

					var modeldata = {};
					addFormInfoData(formItem, data, modeldata, curNote, level + 1);
					var list = [];
					list.push(modeldata);
					var subFormAlias = formItem.maindata.Alias;
					var showclasskey = showClassNameGen(subFormName);
					var editindex = editIndexNameGen(subFormName);
					setDataTypeValueTwo(curdata, data, key, list);
					setDataTypeValueTwo(curdata, data, showclasskey, false);
					setDataTypeValueTwo(curdata, data, editindex, -1);
					setDataNoteValue(curNote, key, subFormAlias + ""列表数据"");
					setDataNoteValue(curNote, showclasskey, subFormAlias + ""是否显示"");
					setDataNoteValue(curNote, editindex, subFormAlias + ""编辑行索引"");
					setDataNoteValue(curNote, ""savedata"" + subFormName + ""Show"", subFormAlias + ""保存按钮显示"");
					setDataNoteValue(curNote, ""canceldata"" + subFormName + ""Show"", subFormAlias + ""取消按钮显示"");
					setDataNoteValue(curNote, ""tab"" + subFormName + ""Show"", subFormAlias + ""子标签页显示"");

				}
			}

			tableItem.ColumnList.forEach(function (col) {
				addFormInfoColData(col, data, curdata, formName, maindata.Alias, curNote, joinTableSnos, level);
			});
		}

		function addFormListData(info, data, curdata, curNote, level) {
	        var maindata=info.maindata;
	        var formName=maindata.Name;
			zmutil.addClassFieldNoteData(maindata.ListPageDatas, curNote);
	        data.datalist=[];
	        var sdata={};
	            var tableItem=info.JoinTable;
	            var tableName=tableItem.Name;
			tableItem.ColumnList.forEach(function (col) {
				var dvalue = getTypeDefaultValue(col.DataType);
				var key = col.Name;
				var searchkey =dataFieldNameGen(tableName,col.Name);
				var alias = col.Alias;
				setDataTypeValue(sdata, key, dvalue);
				setDataNoteValue(curNote, key, alias);
				if (col.KeyType > 0) {
					setDataTypeValue(sdata, ""sno"", dvalue);
					setDataNoteValue(curNote, ""sno"", ""编号主键"");
				}
				setDataNoteValue(curNote, searchkey, alias);
				if (col.PropType == ""NameValues"" || col.PropType == ""RefNameValues"" || col.PropType == ""ValueText"") {
					setDataNoteValue(curNote, searchkey + ""Text"", alias + ""显示名"");
					if (col.PropType == ""NameValues"" && col.RefNo) {
						var plitem = Root.findPicklistBySno(col.RefNo);
						if (plitem && plitem.PickListType == ""Static"") {
							setDataNoteValue(curNote, ""select__key__values__"" + plitem.Name, plitem.Alias + ""字典数据"");
						}
					}

				}
			});

			data.datalist.push(sdata);
	    }


	    var _rows = {};
	    var editor = {}; //富文本编辑器
	    var _pool = {};
	    var _delete = { rows: [], control: [] };
	    // _global：网站信息
	    var _state = {};
	    _global.manageMode = true;
	    _global.colId = """);
            // Encoded and written inside a quoted string, so _global.colId is a string.
            Write(ViewData["_colId"]);
            // device is fixed to pc, matching the device_pc class on the html element.
            WriteLiteral(@""";
	    _global.device = 'pc';
	    _global.previewFreeDomain = """);
            // prevDomain is encoded and written inside a quoted string.
            Write(prevDomain);
            // file_size_limit is parsed from fixed text, giving the number 1. The top-level var
            // _props refers to the same global created in the first script, and the next line
            // replaces its contents with a fresh object that holds propertys, datalist and
            // seoOptions.
            WriteLiteral(@""";

	    _global.file_size_limit = parseInt(""1"");
	    var _props = {};
	    _props.propertys = {
	    };
	    _props.datalist = ");
            // Raw data list; the closing script logs its DataSource member.
            Write(Html.Raw(ViewData["datalistString"]));
            WriteLiteral(@";
	    _props.seoOptions = ");
            // Raw SEO options object.
            Write(Html.Raw(ViewData["seoOptionsString"]));
            // Resets _temporary and declares _sections, _controls, _delete and the resource root
            // before any designer script loads. _delete is declared twice in this script block,
            // and the later value, with a controls array, is the one in effect once the block has
            // run.
            WriteLiteral(@";
	    _props.browserTitle = ""示例设计器"";
	    // 独立设置
	    _temporary = {

	    };    //临时数据
	    //  _sections：存放网站功能部件，例如导航栏
	    var _sections ={};

	    var _controls = {};

	    //把数据赋值提前，避免js加载过程中的调用，拿到undefined
	    var _delete = { rows: [], controls: [] };
	    _global.manageMode = true;
	    _global.resRoot=""/static"";
		 var _resRoot = '/static';
	    var _manageMode = true;
    </script>

    ");
            // The shared script partial and the script, flow and class editor partials are
            // rendered after the globals above are declared.
            PartialView(new UIControls_CommonJs());
            WriteLiteral("\r\n\t");
            PartialView(new Shared_ScriptEditor());
            WriteLiteral("\r\n\t ");
            PartialView(new Shared_FlowEditor());
            WriteLiteral("\r\n\t");
            PartialView(new Shared_ClassEditor());
            // The designer stylesheets for components, the function panel and the control editor
            // follow the editor partials.
            WriteLiteral("\r\n\t<link type=\'text/css\' rel=\'stylesheet\' href=\'/Style/designer/vcomponents.min.css?v=202604081137\' />\r\n\t <link type=\"text/css\" href=\"/Style/designer/funcpanel.min.css?v=202604081137\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/Style/designer/modifycontrol.min.css?v=202604081137\" rel=\"stylesheet\" />\r\n");
            // UseMergeLink chooses between one combined designer script and the separate files
            // below. Either branch has to define what the closing script calls at once, such as
            // Root.initPage and webctr.initManagePage, because Root and webctr are otherwise the
            // empty objects made in the first script.
            if (QuanoTec.Sys.Global.AppEnvironment.UseMergeLink) {
            WriteLiteral(@"		<script src=""/Scripts/design.min.js?v=202604081137""></script>
");
			} else {
            // Plain script tags without async or defer run one after another in document order, so
            // a file in this list can use what the files above it defined.
            WriteLiteral(@"    <script type=""text/javascript"" src=""/Scripts/designer.js?v=202604081137""></script>
    <script type='text/javascript' src='/Scripts/vcomponents.js?v=202604081137'></script>
    <script src=""/Scripts/toolbar.js?v=202604081137""></script>
    <script src=""/Scripts/rootmanage.js?v=202604081137""></script>
    <script type=""text/javascript"" src=""/Scripts/manage.js?v=202604081137""></script>
    <script src=""/Scripts/controledit.js?v=202604081137""></script>
	<script src=""/Scripts/designer/textDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/imageControl.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/buttonControl.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/siteTitle.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/siteNav.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/shareCtr.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/mutipics.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/hvflex.js?v=202604081137""></script>
	<script ");
                // The control scripts under /Scripts/ctrs continue, followed by the designers for
                // input, label, layout and tab controls.
                WriteLiteral(@"src=""/Scripts/ctrs/menuNav.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/rich.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/conditionFilter.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/flv.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/liveMap.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/bannerTitle.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/cusControl.js?v=202604081137""></script>
	<script src=""/Scripts/ctrs/funPkgControl.js?v=202604081137""></script>
    <script src=""/Scripts/designer/inputDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/labelDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/fitlayoutDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/fitcellDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/tabcontrolDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/designer/tabitemDesigner.js?v=202604081137""></script>
	<scrip");
                // The tips and if-else designers come next, in the same load order.
                WriteLiteral(@"t src=""/Scripts/designer/tipsDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/designer/ifelsecontrolDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/ifelseitemDesigner.js?v=202604081137""></script>
");
                // The form list, form edit, report, window, animation, list, inline and composite
                // template designers.
                WriteLiteral(@"    <script src=""/Scripts/designer/formListDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/formEditDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/reportDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/zmwindowDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/designer/ctrlottieDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/listDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/inlineControlDesigner.js?v=202604081137""></script>
		<script src=""/Scripts/designer/compositeTemplateDesigner.js?v=202604081137""></script>
");
                // Paging, icon, link, input button and progress designers.
                WriteLiteral(@"    <script src=""/Scripts/designer/spageDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/iconDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/alinkDesigner.js?v=202604081137""></script>
    <script src=""/Scripts/designer/inputbuttonDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/designer/progressDesigner.js?v=202604081137""></script>
");
                // List-related designers from /Scripts/lst, such as command buttons, search bar,
                // list cells and tree.
                WriteLiteral(@"	<script src=""/Scripts/lst/cmdbuttonDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/cmdbuttonlistDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/searchbarDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/hvDivScrollerDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/zmlistcellDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/zmlistDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/zmlistheaderDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/zmtreeDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/funOperatesDesigner.js?v=202604081137""></script>
");
                // After the list, table and chart designers come funcpanel.js, modifycontrol.js
                // and undo.js. The onload handler later calls init on window._funcPanel,
                // window._modifyControl and window._undo.
                WriteLiteral(@"	<script src=""/Scripts/lst/autoListDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/calendarDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/subgridDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/gridviewDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/leftrightDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/lst/topdownDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/table/tdDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/table/trDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/table/tableDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/chart/chartDesigner.js?v=202604081137""></script>
	<script src=""/Scripts/funcpanel.js?v=202604081137""></script>
	<script src=""/Scripts/modifycontrol.js?v=202604081137""></script>
	<script src=""/Scripts/undo.js?v=202604081137""></script>		
");
            }
            // Root.initPage and webctr.initManagePage run as soon as this script is parsed.
            // loadDataSource is defined here and called from the ready handler. It stores
            // Root.getPageOption in Root.vm._loadOption and passes it to Root.vm.onLoad when that
            // exists. FormEdit uses addFormInfoData: each subform is filled first into its own
            // object and wrapped in a one-row list, under f_Order_Line for form Order and subform
            // Line, with showclass_ false and editindex_ -1. Its table SNO is kept so that
            // Collection columns pointing at it are skipped. FormList builds one sample row in
            // datalist and copies the key column into sno.
            WriteLiteral(@"
	<link rel=""stylesheet"" href=""/driverjs/driver.src.css?v=202604081137"">
	<script src=""/driverjs/driver.src.js?v=202604081137""></script>
	<script>	

	    Root.initPage();
	    webctr.initManagePage();

var staticData =[
    {
        ""count"": 823,
        ""score"": 99,
        ""age"": 32,
        ""id"": ""data1"",
        ""name"": ""数据1ajaxData""
      },
    {
        ""count"": 235,
        ""score"": 88,
        ""age"": 18,
        ""id"": ""data2"",
        ""name"": ""数据2ajaxData""
      },
    {
        ""count"": 69,
        ""score"": 37,
        ""age"": 15,
        ""id"": ""data3"",
        ""name"": ""数据3ajaxData""
      },
    {
        ""count"": 768,
        ""score"": 102,
        ""age"": 27,
        ""id"": ""data4"",
        ""name"": ""数据4ajaxData""
      },
    {
        ""count"": 927,
        ""score"": 86,
        ""age"": 23,
        ""id"": ""data5"",
        ""name"": ""数据5ajaxData""
      }
];
/**
 * 名称
字段名称
控件类型
文本有 长度  数据类型 根据数据类型的校验
控件id
默认脚本 自定义脚本
默认脚本情况下 校验 内联 函数 全局
赋值前脚本 赋值厚脚本
 * 
 * 
 */




console.log(_props.datalist.DataSource );
	    window.loadDataSource=function(){
	        app.setDesigner(true);
	        app.setTocken();
			 //请求onload
            var options = Root.getPageOption();
                Root.vm._loadOption = options;
				if (Root.vm.onLoad) {
					 Root.vm.onLoad(options);
				}
			var curNote = {};
			Root.setDefaultNoteData(curNote, funPageType);
            if (funPageType == ""FormEdit"") {
                var ds = {};
                var curdata = {};
                var schemaData = {};
				addFormInfoData(funPageInfo, ds, curdata, curNote, 0);
                console.log(ds);
                Root.buildSchemaDataMuti(schemaData, ds);
                console.log(schemaData);
                Root.addModelSchemaData(schemaData, {
                    SourceType: ""static"",
                    DataSource: ""one""
                });
                Root.addModelOnlyData(ds);
				Root.addModelNoteData(curNote);
            }
            else if (funPageType == ""FormList"") {
                var ds = {};
                var curdata = {};
				  var schemaData = {};
                addFormListData(funPageInfo, ds, curdata,curNote, 0);
				   console.log(ds);
                Root.buildSchemaDataMuti(schemaData, ds);
                console.log(schemaData);
                Root.addModelSchemaData(schemaData, {
                    SourceType: ""static"",
                    DataSource: ""one""
                });
                Root.addModelOnlyData(ds);
				Root.addModelNoteData(curNote);
            }
			else if (funPageType == ""Report"") {
				var urlp = [");
            // Written raw inside array brackets, so the entry must be zero or more quoted strings
            // separated by commas. For example, if it holds "id=5", urlp becomes ["id=5",
            // "querydata=0"] and the URL ends in &id=5&querydata=0.
            Write(Html.Raw(ViewData["QueryParams"]));
            // Report notes come from maindata.Fields, with Text and dictionary notes for PickList
            // fields. Each range field in FixParams yields _begin and _end entries; other fields
            // yield one. Date fields default to now, or one year back for a range start. Other
            // fields use TestBeginValue or TestEndValue, falling back to "0" when that is an empty
            // string. PageParamSearch values go into the URL and the rest into fixParamsName. If
            // fixParamsName has any entry, or ListHtmlType is 7, isInfo=1 is added and an object
            // is posted; otherwise the empty conditions array is posted.
            WriteLiteral(@"];
				urlp.push(""querydata=0"");
				var url = ""/Api.ashx?outschema=1&&access_token="" + app.globalData.access_token;
				if (urlp.length > 0) {
					url = url + ""&"" + urlp.join(""&"");
				}
				var conditions=[];
				var postData =conditions;

				var maindata=funPageInfo.maindata;
				zmutil.addClassFieldNoteData(maindata.ListPageDatas, curNote);
				var tableName = maindata.Name;
				maindata.Fields.forEach(function (col) {
					var searchkey = dataFieldNameGen(tableName, col.Name);
					var alias = col.Alias;
					setDataNoteValue(curNote, searchkey, alias);
					if (col.MappingType == ""PickList"") {
						setDataNoteValue(curNote, searchkey + ""Text"", alias + ""显示名"");
						if (col.PropType == ""NameValues"" && col.PickListSNO) {
							var plitem = Root.findPicklistBySno(col.PickListSNO);
							if (plitem && plitem.PickListType == ""Static"") {
								setDataNoteValue(curNote, ""select__key__values__"" + plitem.Name, plitem.Alias + ""字典数据"");
							}
						}

					}
				});

				var hasFixParams = false;
				var fixParamsName = {};
				var paramsName = {};
				if (maindata.FixParams && maindata.FixParams.length > 0) {

					var setFixParamValue = function (field, beginBname, fixParamsName, paramsName, isEnd, isRange) {
						var frontName = field.Name;
						if (isEnd) {
							frontName = frontName + ""End"";
						}
						//获取默认值
						var dataVal = ""0"";
						if (field.MappingType == ""DateTimeRange"" || field.MappingType == ""DateTimeVal""
							|| field.MappingType == ""DateRange"" || field.MappingType == ""DateVal"") {
							var date=app.dateNow();
							if (isRange && !isEnd) {
								date = app.dateAddYear(app.dateNow(), -1);
							}
							if (field.MappingType == ""DateTimeRange"" || field.MappingType == ""DateTimeVal"") {
								//日期时间
								dataVal = app.dateFormatDateTime(date);
							}
							else { 
								//日期
								dataVal = app.dateFormatDate(date);
							}
						}
						else {
							var val = field.TestBeginValue;
							if (isEnd) {
									val = field.TestEndValue;
							}
							if (val!="""") {
								dataVal = val;
							}
						}
						var alias = field.Alias;
						if (isRange) {
							if (isEnd) {
								alias = alias + ""结束"";
							}
							else {
								alias = alias + ""开始"";
							}
						}
						 setDataNoteValue(curNote, beginBname, alias);
						if (field.InPutType == ""PageParamSearch"") {
							paramsName[frontName] = dataVal;
						}
						else {
							//QuickSearch
							fixParamsName[frontName] = dataVal;
						}
					};
					maindata.FixParams.forEach(function (field) {
						  var fieldname = field.Name;
						var formName = tableName;
						var datafieldno = dataFieldNameGen(formName, fieldname);
						var bname = datafieldno;
						if (field.MappingType == ""IntRange"" || field.MappingType == ""DateRange""
							|| field.MappingType == ""DateTimeRange"" || field.MappingType == ""DoubleRange"") {
								var beginBname = bname + ""_begin"";
							setFixParamValue(field, beginBname,  fixParamsName, paramsName, false,true);
							var endBname = bname + ""_end"";
							setFixParamValue(field, endBname, fixParamsName, paramsName, true,true);
						}
						else {
							var beginBname = bname;
							setFixParamValue(field, beginBname, fixParamsName, paramsName, false,false);
						}
					});
					for (var prop in fixParamsName) { 
						hasFixParams = true;
						break;
					}
				}
				for (var prop in paramsName) {
					url = url + ""&"" + prop + ""="" + paramsName[prop] + """";
				}
				if (hasFixParams||(maindata.ListHtmlType == 7 /*|| maindata.SNO == ""e1324d6c9f8c4f66998c6bbce8a29366""*/)) {
					url = url + ""&isInfo=1"";
					postData = {
						conditions: conditions,
						fields: [],// that.buildPivotQueryField()
						fixParams: fixParamsName
					};
				}
				app.AjaxUrlPost(url, postData, function (data) {
					var ds = data;// JSON.parse(data);
					console.log(ds);
						var schemaData = {};
						var newds = {};
						newds.datalist = ds.data.results;
						Root.buildSchemaDataMuti(schemaData, newds);
						console.log(schemaData);
						Root.addModelSchemaData(schemaData, {
							SourceType: ""static"",
							DataSource: ""one""
						});
						ds.data.datalist = ds.data.results;
					Root.addModelOnlyData(ds.data);
					Root.addModelSchemaData(ds.schema.props, {
						SourceType: ""main"",
						DataSource: ""datamodel""
					});

					Root._store.commit(""setModelType"", ds.schema.type);
					Root.addModelNoteData(curNote);
				});
			}
            else {
				var maindata = funPageInfo.maindata;
				zmutil.addClassFieldNoteData(maindata.PageDatas, curNote);
				//client表单不会去请求data数据
				if (maindata.ViewCodeType != ""VueClient"") {
					var urlp = [");
            // The same QueryParams list is written here, this time followed by querydata=1.
            Write(Html.Raw(ViewData["QueryParams"]));
            // Other page types fetch data with a GET unless ViewCodeType is VueClient, which loads
            // no data. Root.processDataSource and the hoisted afterInitByData run right after the
            // branch, before any request callback, so server data and notes arrive later.
            // window.onload calls any earlier handler first, then initializes the panels. The
            // driver highlight waits 3000 ms and runs only when isActionFlowPromptInput returns
            // true. webctr.onbeforeunload is read when its line runs. afterInitByData posts each
            // registered control's tag, name, rankId, icon and ra, together with _responsiveInfo,
            // when getIsSaveInitConfig is true.
            WriteLiteral(@"];
					urlp.push(""querydata=1"");

					var url = ""/Api.ashx?outschema=1&&access_token="" + app.globalData.access_token;
					if (urlp.length > 0) {
						url = url + ""&"" + urlp.join(""&"");
					}
					app.AjaxUrlGet(url, {}, function (data) {
						var ds = data;// JSON.parse(data);
						console.log(ds);
						Root.addModelOnlyData(ds.data);
						Root.addModelSchemaData(ds.schema.props, {
							SourceType: ""main"",
							DataSource: ""datamodel""
						});

						Root._store.commit(""setModelType"", ds.schema.type);
						Root.addModelNoteData(curNote);
					});
				}
            }
            Root.processDataSource(options);

			afterInitByData();
	    };

	    $(function () {

	        Root.initPageReady();
	        webctr.initManagePageReady();

	        window.loadDataSource();
	    });
	    var winOnload = window.onload;
	    window.onload = function () {
	        if (typeof winOnload == ""function"") {
	            winOnload();
	        }
	        webctr.initManagePageLoad();

			window._funcPanel.init();
			window._modifyControl.init();
			window._undo.init();


			if (isActionFlowPromptInput()) {
				//
				//#col6590
				setTimeout(function () {


					driver({ animate: false }).highlight({
						element: "".add_control_item_textDesigner"",
						popover: {
							title: ""字典类型"",
							description:
								""字典类型选择为动态字典"",
							align: ""start"",
							side: ""top"",
						},
					});


					// var dragelement = document.getElementById(""6595"");
					// driver({ animate: false }).highlight({
					// 	element: dragelement,
					// 	popover: {
					// 		title: ""拖拽到此处"",
					// 		description:
					// 			""字典类型选择为动态字典"",
					// 		align: ""start"",
					// 		side: ""top"",
					// 	},
					// });


				}, 3000);
			}
	    };

	    var winBeforeunload = window.onbeforeunload;
	    window.onbeforeunload = webctr.onbeforeunload

			function afterInitByData() {
						if(getIsSaveInitConfig()){
							 var hashData={};
							 var nodeList=[];
							 Comm.RegisterModelList.forEach(function (item) {
								   console.log(item);
								 var hashNode={
										 tag:item.tag,
										 name: item.name,
										 rankId: item.rankId,
										icon: item.icon,
										ra:item.ra
								 };
								 nodeList.push(hashNode);
							 });
							console.log(_responsiveInfo );
							 hashData[""nodeList""]=nodeList;
							hashData[""designConfig""]=_responsiveInfo;
							 console.log(hashData);
							zmutil.postJson(""CodeTask"", ""saveInitScript"", { name: funPageInfo.maindata.Name,ctype:""design"" },hashData,
								 function (allData) {
									 console.log(allData);
							});
						 }
				}
    </script>
    <div class=""fkw_clear""></div>

    <style type=""text/css"">

	   .designer-selected-element {
           border-width:1px;
			border-color: #eefefe;
		   border-style:solid;
			background-color: #eefefe;
        }

        .tabitem-designer {
            margin: 30px 0;
        }

        .zmwindow_container {
            width: 100%;
            background-color: rgba(0, 0, 0, 0.6);
            opacity: 1;
        }

        .zmwindow-designer {
            margin-top: 50px;
            margin-left: 10px;
            margin-right: 10px;
            margin-bottom:50px;
            display: flex;
            flex-direction: column;
        }

        .spage {
            display: flex;
            flex-direction: row;
            justify-content: center;
        }

        .spage_page_item {
            margin: 5px;
            padding: 5px;
        }

        .spage_page_item_a {
            padding: 5px;
        }

        .spage_page_item_a_disable {
            color: #999;
        }

		#tab-float_tab{
			text-align: right;
		}
		#tab-float_tab a{
			color: #303133;
		}

			.tool_box_tab{
			position: fixed;
			left: 0;
			top:60px;
			width:300px;
			min-height: 600px;
			border:1px solid #eff1f2;
			background-color:white;
			border-radius:5px;
		}

		

		.fkw_dlg_ctrTree div.el-dialog__body{
			padding-top: 1px;
		}
		.fkw_dlg .fkw_panel_ctr_tree_content{
			height: 330px;
		}
		.tool_box_tab .el-tabs__header{
			margin-bottom: 1px;
		}

		.tool_box_tab .fkw_panel_ctr_tree_content{
			height: calc(100vh - 180px);
		}

		.tool_box_tab .inner_content_wrap{
			height: calc(100vh - 120px);
		}

		.tool_box_tab .datalist_wrap{

			height: calc(100vh - 120px);
		}


		.left_zero{
			left:0;
		}

		.device_pc .left_box .left_zero{

			left:305px;

		}

		.right_zero{
			left:0;
		}

		.device_pc .right_box .right_zero{
			
			right:305px;

		}

		

 .zm-table
{
border-top-width:1px;
border-top-style:solid;
border-top-color:#eef1f9;
border-top:1px solid #eef1f9;
border-left-width:1px;
border-left-style:solid;
border-left-color:#eef1f9;
border-left:1px solid #eef1f9;
display:flex;
flex-direction:column;
}
.zm-tr
{
display:flex;
align-items:center;
flex-direction:row;
}
.zm-td
{
display:flex;
align-items:center;
border-bottom-width:1px;
border-bottom-style:solid;
border-bottom-color:#eef1f9;
border-bottom:1px solid #eef1f9;
border-right-width:1px;
border-right-style:solid;
border-right-color:#eef1f9;
border-right:1px solid #eef1f9;
}
 .zm-text-td
{
color:#666666;
padding-top:6px;
padding-right:8px;
padding-bottom:6px;
padding-left:8px;
padding:6px 8px;
height:45px;
}
 .zm-th
{
background-color:#eef1f9;
padding-top:6px;
padding-right:8px;
padding-bottom:6px;
padding-left:8px;
padding:6px 8px;
height:45px;
font-size:16px;
display:flex;
align-items:center;
font-weight:bold;
}

		.ai-box-chat-box {
			height: calc(100vh - 320px);
			overflow-y: auto;
			padding: 5px;
			border-bottom: 1px solid #dcdfe6;
		}

		.ai-box-zm-form {
			margin-top: 5px;
		}
		.ai-box-input-area {
			display: flex;
			align-items: center;
		}

		.ai-box-input-area-set {
			justify-content:center;
		}

		.ai-box-input-area-msg {
			justify-content: center;
		}

		.ai-box-input-area-span {
			color:goldenrod;
		}
		.ai-box-message {
			margin: 10px 0;
			display: flex;
		}
		.ai-box-user-message, .ai-box-bot-message {
			display: flex;
			flex-direction:row;
			width:96%;
			margin-left:2%;
		}
		.ai-box-user-message{
			
			justify-content:end;
		}
		.ai-box-avatar {
			border-radius: 50%;
			margin-right: 5px;
			margin-left:5px;
			width: 36px;
			height:36px;
		}

		.ai-box-message-content {
			background-color: #f0f0f0;
			border-radius: 5px;
			padding: 8px;
			font-size:11px;
		}

		.ai-box-user-message-content {
			background-color: #d1e7dd;
		}

		.ai-box-bot-message-content {
			background-color: #cfe2ff;
		}
		.ai-select-control{
			color:#333333;
		
		}

    </style>
</body>
</html>




");
		}
	}

}
