/*
 * Generates the script text for a list page by writing lines to a UiTransWriter, mostly fixed
 * ResourceKeys strings with page-specific names, bindings and JSON spliced in. WriteTailSections
 * drives the output: it runs the base sections first, then a fixed run of blocks, then blocks
 * chosen by flags on PageDefinition() (sorting, tree, calendar or Gantt view, category view,
 * main/sub view). WriteExtraVariables adds variable lines under a similar set of flags and calls
 * the base version last. Most block writers share one frame: aukw, a name line, auky, a second
 * line, aula, the body, aujn and aixa. The directive-block writers store column names in
 * treeNodeNames, which the tree-view and calendar writers read back later, so the stored list
 * reflects whichever directive block ran most recently.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Design;
using Core;
using Core2;
using Utilities;
using Containers;
using DataAccess2;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System.Text;
using System.Collections.Generic;

namespace PageGeneration
{
    /// <summary>
    /// A page generator that extends PageCodeGenerator and overrides its tail, extra-variable,
    /// translation and end hooks for list pages. Many members call GetListModel() and read from its
    /// result, so a subclass that reaches those members must override GetListModel() to return a
    /// model.
    /// </summary>
    class ListPageWriter : PageCodeGenerator
    {
        /// <summary>
        /// Holds the column paths that the most recent directive-block writer collected from
        /// relation bindings. It is null until one of those writers runs. WriteTreeViewFunctions
        /// and WriteCalendarFunctions read it to emit one group of lines per name.
        /// </summary>
        private System.Collections.Generic.List<string> treeNodeNames = null;

        /// <summary>
        /// The hook that supplies the list model. Its Name feeds every NameHelpers.ComposeBinding
        /// call in this class, and its scripts feed the page-changed and title writers. Here it
        /// returns null, so those callers depend on an override.
        /// </summary>
        internal virtual QuanoTec.Sys.Model.ListModelBase GetListModel()
        {
            return null;
        }

        /// <summary>
        /// Writes the page's trailing script. The output is strictly sequential, so changing the
        /// order of these calls changes the order of the generated blocks.
        /// </summary>
        internal override void WriteTailSections(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            // The base sections go out before anything this class adds.
            base.WriteTailSections(c);

            // WriteScriptBlock comes first and nests WriteInitialization inside its frame, so the
            // calendar and category start-up lines land at the top of this class's output.
            WriteScriptBlock(c);
            WriteFilterBar(c);
            WriteSortBar(c);
            WriteFooterBar(c);
            WriteHeader(c);
            WriteToolbar(c);
            WriteToolbarEvents(c);
            WriteGridHeader(c);
            WriteTitleBar(c);
            WriteButtonBar(c);
            //Write Basic Variables
            WriteBasicVariables(c);
            // Print sets come from the page definition and are passed with the fixed ambl key.
            WritePrintSets(c,PageDefinition().PrintSets(),ResourceKeys.ambl());
            WriteOperationScripts(c);
            // The simple section is only written when sorting is configured. WriteComponentItems
            // and WriteExtraVariables check the same flag, so their sort lines appear in the same
            // cases.
            if (PageDefinition().IsSortConfigured()) {
               WriteSimpleSection(c);
            }
            WriteLoadDataFunction(c);
            WriteComponentBlock(c);
            WriteComponentItems(c);
            WritePageChangedHandler(c);

            // At most one of the tree, calendar and Gantt function sets is written. If several
            // flags are set, the tree view wins over calendar, and calendar wins over Gantt.
            if (IsReportTreeView()) {
                // WriteTreeViewFunctions emits node lines only if treeNodeNames already holds
                // names. That happens only when a directive-block writer has run earlier on this
                // instance.
                WriteTreeViewFunctions(c);//获取报表的JSON配置
            }
            else if (IsCalendarView()) {
                WriteCalendarFunctions(c);
            }
            else if (IsGanttView())
            {
                WriteGanttFunctions(c);
            }
             
            // This check is separate from the view chain above, so a category page also gets its
            // child-form functions when it is a tree, calendar or Gantt view.
            if (PageDefinition().IsCategoryView())
            {
                WriteChildFormFunctions(c);
            }

            // Main/sub pages get the report grid functions and the WeiXin extras. WriteExtraCode
            // is added only when the page is also a window report.
            if (PageDefinition().IsMainSubView())
            {
                WriteReportGridFunctions(c);
                if (PageDefinition().IsWindowReport()) {
                   // Because this call sits inside the window-report test, GetFormTitle() returns
                   // bswj() for the title that WriteExtraCode writes from here.
                   WriteExtraCode(c);
                }
                WriteWeiXinExtras(c);
            }
        }
        /// <summary>
        /// Merges the TranslationMap() defaults into the sub data source of the root node. The
        /// lookup chain is used without null checks.
        /// </summary>
        internal override void ApplyTranslations()
        {
            // Both RootNode() and its SubDataSource() must be non-null at this point.
            RootNode().SubDataSource().MergeDefaults(TranslationMap());
        }

        /// <summary>
        /// Writes a single framed function. Its body ends with a line that splices the form title
        /// between bswc and bswd.
        /// </summary>
        protected virtual void WriteExtraCode(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bsvx());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bsvy());   
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsvz());
            c.WriteStringLine(ResourceKeys.bswa());
            c.WriteStringLine(ResourceKeys.bswb());
            // The title comes from GetFormTitle(), which picks bswj() or ahpr() depending on
            // whether the page is a window report.
            c.WriteStringLine(ResourceKeys.bswc()+ GetFormTitle() +ResourceKeys.bswd());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }


        /// <summary>
        /// Follows the same frame as WriteExtraCode but with a different set of keys. The form
        /// title is spliced between bswh and bswi.
        /// </summary>
        protected virtual void WriteWeiXinExtras(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bswe());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bswf());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bswg());
            c.WriteStringLine(ResourceKeys.bswb());
            c.WriteStringLine(ResourceKeys.bswh() + GetFormTitle() + ResourceKeys.bswi());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Returns bswj() for window-report pages and ahpr() for all others. WriteExtraCode,
        /// WriteWeiXinExtras and WriteLoadDataFunction use it to fill a line in their body.
        /// </summary>
        public string GetFormTitle()
        {
            if (PageDefinition().IsWindowReport())
            {
                return ResourceKeys.bswj();
            }
            else
            {
                return ResourceKeys.ahpr();
            }
        }

        /// <summary>
        /// Writes a framed function with a fixed body. WriteTailSections calls it only when sorting
        /// is configured.
        /// </summary>
        protected virtual void WriteSimpleSection(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bswk());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bswl());       
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bswa());
            c.WriteStringLine(ResourceKeys.bswm());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }


        /// <summary>
        /// Writes the page-changed handler from three list-model scripts: begin, row and end. The
        /// row script is wrapped between aulc and bswp.
        /// </summary>
        protected virtual void WritePageChangedHandler(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.aukx());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bswn());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bswo());

            // WriteMethodScript receives the begin and end scripts even when they are empty. Only
            // the row script is checked first.
            WriteMethodScript(c, GetListModel().ListPageChangedBegin);
            // If ListPageChangedRow is null or empty, both the wrapper lines and the row script
            // are left out completely.
            if (!string.IsNullOrEmpty(GetListModel().ListPageChangedRow)) {
                c.WriteStringLine(ResourceKeys.aulc());
                WriteMethodScript(c, GetListModel().ListPageChangedRow);
                c.WriteStringLine(ResourceKeys.bswp());
            }  
            WriteMethodScript(c, GetListModel().ListPageChangedEnd);
            // Writes ahpr(), the same key that GetFormTitle() returns for non-window-report pages.
            c.WriteStringLine(ResourceKeys.ahpr());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }




        /// <summary>
        /// Writes the load-data function. Main/sub pages also get a line listing the mapped fields
        /// of the attached source.
        /// </summary>
        protected virtual void WriteLoadDataFunction(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bswq());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bswr());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsws());
            c.WriteStringLine(ResourceKeys.bswb());
            // Splices the form title between bswt and bswu, as WriteExtraCode does.
            c.WriteStringLine(ResourceKeys.bswt() + GetFormTitle() + ResourceKeys.bswu());

            if (PageDefinition().IsMainSubView())
            {
                // Each mapping hash becomes one entry. The entry joins aiym, the ajdy value, bswv,
                // and the field display name with its first letter lowered. With two mappings the
                // line holds "entry1,entry2".
                var fieldList = new System.Collections.Generic.List<string>();
                foreach (var ary in PageDefinition().AttachSourceMapping()) {
                   var colType = ary.GetStringValue(ResourceKeys.ajdy());
                   var colValue = ary.GetStringValue(ResourceKeys.aizf());
                   // The aizf value is used as the field key. Its display name is looked up and
                   // then camel-cased, so "OrderNo" would become "orderNo".
                   var colValue1 = CaseConverter.LowerFirstLetter(PageDefinition().FieldDisplayName(colValue));
                   fieldList.Add(ResourceKeys.aiym() + colType + ResourceKeys.bswv()+ colValue1);
                }
                // The entries are joined with a plain comma, not a ResourceKeys separator. An
                // empty mapping still writes the line, with nothing between bsww and auia.
                c.WriteStringLine(ResourceKeys.bsww() + string.Join(',', fieldList)+ ResourceKeys.auia());
            }

            c.WriteStringLine(ResourceKeys.bswx());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

  
   

        /// <summary>
        /// Writes a framed function with a fixed four-line body.
        /// </summary>
        protected virtual void WriteComponentBlock(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bswy());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bswz());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsxa());
            c.WriteStringLine(ResourceKeys.bsxb());
            c.WriteStringLine(ResourceKeys.bsxc());
            c.WriteStringLine(ResourceKeys.bsxd());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes the component-items function. A line naming the prefixed target is added when
        /// sorting is configured.
        /// </summary>
        protected virtual void WriteComponentItems(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bsxe());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bsxf());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsxg());

            if (PageDefinition().IsSortConfigured())
            {
                // PrefixedTargetName() is spliced between bjjg and bsxh. WriteExtraVariables
                // declares the same name between aiym and btbx under the same flag.
                c.WriteStringLine(ResourceKeys.bjjg() + PageDefinition().PrefixedTargetName() +ResourceKeys.bsxh());
            }  

             
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }


        /// <summary>
        /// Writes the directive block for a tree-style list. It emits one line per relation button
        /// stored for this target, and an optional sort line. It then records the current-table
        /// column paths as tree node names.
        /// </summary>
        protected virtual void WriteDirectiveBlock(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.bsxi());
            var showCol = new System.Collections.Generic.List<string>();
            // The relations are read from language-set temp data under the target name plus the
            // bsxj suffix. A missing or empty list skips the relation lines, but the closing lines
            // are still written.
            var relationList = LanguageSet().GetTempData<List<QuanoTec.Design.BaseModel>>(PageDefinition().TargetName() + ResourceKeys.bsxj());
            if (relationList != null && relationList.Count > 0)
            {
                c.WriteStringLine(ResourceKeys.bsxk());
                // The foreach casts each element to CommandButtonModel. An element of any other
                // BaseModel type throws InvalidCastException.
                foreach (CommandButtonModel sheetRel in relationList)
                { 
                    var hash = new System.Collections.Generic.List<string>();
                    // The filter starts as ahxn(). A bjpo binding replaces it, and if several bjpo
                    // bindings exist, the last one in enumeration order wins.
                    var filter = ResourceKeys.ahxn();
                    // Each binding key is compared with four keys. A key that matches none of them
                    // adds nothing to the entry.
                    foreach (var colMap in sheetRel.bindings.Keys) {
                       var tagAdv = sheetRel.bindings[colMap];
                       if (colMap == ResourceKeys.avxl()) {//当前表
                          hash.Add(ResourceKeys.bsxl()+ tagAdv.GetPath() + ResourceKeys.aiww());
                          // Only current-table (avxl) paths are collected for the tree node names.
                          // The other binding kinds only add text to the entry line.
                          showCol.Add(tagAdv.GetPath());
                       }else if (colMap==ResourceKeys.bsxm()) {//外部输入条件
                          // This strips surrounding spaces and braces. For example, " {Code} "
                          // trims to "{Code}", loses "}" to give "{Code", loses "{" to give
                          // "Code", and the final Trim leaves "Code". The braces are removed
                          // closing brace first.
                          var value1=tagAdv.GetPath().Trim().Trim().Trim('}').Trim('{').Trim();
                          hash.Add(ResourceKeys.bsxn()+ value1);
                       }else if (colMap==ResourceKeys.bsxo()) {//自己
                          hash.Add(ResourceKeys.bsxp()+ tagAdv.GetPath()+ ResourceKeys.aiww());
                       }else if (colMap==ResourceKeys.bjpo()) {////选择了主表某列为列表数据的过滤条件
                          var value2 = tagAdv.GetPath().Trim().Trim().Trim('}').Trim('{').Trim();
                          filter = $"{ResourceKeys.aiwz()}{value2}{ResourceKeys.aixb()}";
                       }

                    }
                    // The InnerText entry and then the filter entry always come last, after the
                    // binding entries in their enumeration order.
                    hash.Add(ResourceKeys.bsxq()+sheetRel.InnerText+ ResourceKeys.aiww());
                    hash.Add(ResourceKeys.bsxr()+ filter);
                    // Each relation produces one line: bsxs, then the entries joined by apis(),
                    // then auia.
                    c.WriteStringLine(ResourceKeys.bsxs()+ string.Join(ResourceKeys.apis(),hash)+ ResourceKeys.auia());
                }
            }
            c.WriteStringLine(ResourceKeys.bpuh());
            c.WriteStringLine(ResourceKeys.bsxt());

            // Sortable pages also get a line carrying AttachSourceKey() between bsxu and aiyq.
            if (PageDefinition().IsSortable()) {
               var defaultDate=PageDefinition().AttachSourceKey();
               c.WriteStringLine(ResourceKeys.bsxu()+defaultDate+ResourceKeys.aiyq());
            }
            c.WriteStringLine(ResourceKeys.bsxv());
            // This replaces the stored list even when no current-table binding was found, leaving
            // an empty list. The tree writers then emit no node lines.
            SetTreeNodeNames(showCol);
        }




        /// <summary>
        /// Writes the directive block for a calendar view. It emits up to three preview columns,
        /// the reference column, and the relation lines, then stores the relation paths as tree
        /// node names.
        /// </summary>
        protected virtual void WriteCalendarDirectiveBlock(QuanoTec.Sys.GenCode.UiTransWriter c) {
            // The type and name of the reference column both come from the same split: the title
            // text for report pages, and RefColumn() for form pages.
            var fieldType = GetRefColumnType();
            var refColName = CaseConverter.LowerFirstLetter(GetRefColumnName());
            c.WriteStringLine(ResourceKeys.bsxi());
            var showCol = new List<string>();
            // Report pages take enabled report fields, with the first letter of each name lowered
            // and prefixed by aqcp. Form pages take displayed fields that are not images, files or
            // text areas, prefixed by their display name and bsxw.
            if (PageDefinition().TargetType() == MenuTargetType.Report) {
               foreach (var col in PageDefinition().ReportMain().ReportFields) {
                  if (col.IsEnabled) {
                     var colName = CaseConverter.LowerFirstLetter(col.Name);
                     showCol.Add(ResourceKeys.aqcp()+ colName);
                     // The loop stops at three entries. With five eligible fields, only the first
                     // three in enumeration order are kept.
                     if (showCol.Count>=3) {
                        break;
                     }
                  }
               }
            }else{
               // Each field is read through a second FormFieldMap() lookup by key, rather than
               // from the enumerated pair.
               foreach (var sno in PageDefinition().FormFieldMap().Keys) {
                    var col = PageDefinition().FormFieldMap()[sno];
                    if (col.Display && col.TagType!=QuanoTec.Sys.Model.TagType.ctrimage && col.TagType!=QuanoTec.Sys.Model.TagType.ctrfile &&col.TagType!=QuanoTec.Sys.Model.TagType.textarea) {
                       var label=RootNode().GetDisplayName(col.SerialNo);
                       showCol.Add(ResourceKeys.bsxw()+ label);
                       if (showCol.Count>=3) {
                          break;
                       }
                    }
               }
            }

            // When no column qualifies, bsxz() is written instead of a joined list. The joined
            // form separates entries with bsxy().
            if (showCol.Count>0) {
               c.WriteStringLine(ResourceKeys.bsxx()+ string.Join(ResourceKeys.bsxy(), showCol)+ ResourceKeys.aiyq());
            }else{
               c.WriteStringLine(ResourceKeys.bsxz());
            }

            if (fieldType== DbCommonDataType.DATE || fieldType==DbCommonDataType.DATETIME) {
               c.WriteStringLine(ResourceKeys.bsya()+ refColName+ ResourceKeys.aiyq());
            }else{
               c.WriteStringLine(ResourceKeys.bsya()+ refColName+ ResourceKeys.aiyq());
            }

            // This block repeats the relation handling of WriteDirectiveBlock, but collects its
            // paths into showCol2. The preview columns in showCol are never stored as tree node
            // names.
            var showCol2 = new System.Collections.Generic.List<string>();
            var relationList = LanguageSet().GetTempData<List<QuanoTec.Design.BaseModel>>(PageDefinition().TargetName() + ResourceKeys.bsxj());
            if (relationList != null && relationList.Count > 0) {
                c.WriteStringLine(ResourceKeys.bsxk());
                foreach (CommandButtonModel sheetRel in relationList)
                {
                    var hash = new System.Collections.Generic.List<string>();
                    var filter = ResourceKeys.ahxn();
                    foreach (var colMap in sheetRel.bindings.Keys) {
                       var tagAdv = sheetRel.bindings[colMap];
                       if (colMap == ResourceKeys.avxl()) {//当前表
                          hash.Add(ResourceKeys.bsxl()+ tagAdv.GetPath() + ResourceKeys.aiww());
                          showCol2.Add(tagAdv.GetPath());
                       }else if (colMap==ResourceKeys.bsxm()) {//外部输入条件
                          var value1=tagAdv.GetPath().Trim().Trim().Trim('}').Trim('{').Trim();
                          hash.Add(ResourceKeys.bsxn()+ value1);
                       }else if (colMap==ResourceKeys.bsxo()) {//自己
                          hash.Add(ResourceKeys.bsxp()+ tagAdv.GetPath()+ ResourceKeys.aiww());
                       }else if (colMap==ResourceKeys.bjpo()) {////选择了主表某列为列表数据的过滤条件
                          var value2 = tagAdv.GetPath().Trim().Trim().Trim('}').Trim('{').Trim();
                          filter = $"{ResourceKeys.aiwz()}{value2}{ResourceKeys.aixb()}";
                       }
                    }
                    hash.Add(ResourceKeys.bsxq()+sheetRel.InnerText+ ResourceKeys.aiww());
                    hash.Add(ResourceKeys.bsxr()+ filter);
                    c.WriteStringLine(ResourceKeys.bsxs()+ string.Join(ResourceKeys.apis(),hash)+ ResourceKeys.auia());
                }
            }
            c.WriteStringLine(ResourceKeys.bpuh());
            c.WriteStringLine(ResourceKeys.bsyb());
            // Only the relation paths from showCol2 become the tree node names that
            // WriteCalendarFunctions later reads.
            SetTreeNodeNames(showCol2);
        }


        /// <summary>
        /// Writes one filter line naming the node for the page's ref pick list. It writes nothing
        /// when that node is the root.
        /// </summary>
        protected virtual void WriteFilterBlock(QuanoTec.Sys.GenCode.UiTransWriter c) {
            // The node is looked up in the project context and used without a null check, so
            // RefPickList() must resolve to a node.
            var plModel = ProjectContext().GetContextInfo().FindNode(PageDefinition().RefPickList());
            var colAlias2 = plModel.Name;
            if (!plModel.IsRoot) {
                // The line is the opposite case to WriteRecordIdHidden, which writes only when the
                // same kind of lookup finds a root node.
                c.WriteStringLine(ResourceKeys.bsyc()+colAlias2+ResourceKeys.bsyd());
            }            
        }



        /// <summary>
        /// Writes the column-level filter block. It emits the key column and the reference display
        /// values, up to three preview columns, and the relation lines, then stores the relation
        /// paths as tree node names.
        /// </summary>
        protected virtual void WriteColumnFilterBlock(QuanoTec.Sys.GenCode.UiTransWriter c) {
            //只有窗口级的筛选区域为空才会进入当前方法，当前方法只处理针对列的条件查询
            c.WriteStringLine(ResourceKeys.bsye());
            // This flag must start false, because GetKeyColumnName only ever sets it to true.
            bool useJson = false;
            var colName = CaseConverter.LowerFirstLetter(GetKeyColumnName(ref useJson));
            // For report pages the reference value is the subtitle text. For form pages it is the
            // form's RefColValue.
            var refCol = PageDefinition().TargetType()== MenuTargetType.Report? PageDefinition().ReportMain().GetSubTitleText(): PageDefinition().Form().RefColValue;
            var oRefColName = CaseConverter.LowerFirstLetter(GetRefColumnName());//显示字段
            // For a text-like key column (TEXT, VARCHAR or CHAR), the reference value is wrapped
            // in aiyr() on both sides, so a value v becomes aiyr + v + aiyr.
            if (useJson) {
               refCol=ResourceKeys.aiyr() + refCol + ResourceKeys.aiyr();
            }
            //...参照关联表的显示值,参照关联表的值...
            c.WriteStringLine(ResourceKeys.bsyf()  + oRefColName + ResourceKeys.apgm()+ refCol + ResourceKeys.anjm());
            // The key column name is also prefixed with aiyr() here, whatever the key column's
            // type.
            c.WriteStringLine(ResourceKeys.aiyr() + colName  + ResourceKeys.bsyg());
            c.WriteStringLine(ResourceKeys.bsyh());

            // The preview columns follow the same rules as in WriteCalendarDirectiveBlock: report
            // fields or eligible form fields, at most three. Only the wrapping keys differ, bsyi
            // and bsyj.
            var showCol = new List<string>();
            if (PageDefinition().TargetType() == MenuTargetType.Report) {
               foreach (var col in PageDefinition().ReportMain().ReportFields) {
                  if (col.IsEnabled) {
                     var colName333 = CaseConverter.LowerFirstLetter(col.Name);
                     showCol.Add(ResourceKeys.aqcp()+ colName333);
                     if (showCol.Count>=3) {
                        break;
                     }
                  }
               }
            }else{
               foreach (var sno in PageDefinition().FormFieldMap().Keys) {
                    var col = PageDefinition().FormFieldMap()[sno];
                    if (col.Display && col.TagType!=QuanoTec.Sys.Model.TagType.ctrimage && col.TagType!=QuanoTec.Sys.Model.TagType.ctrfile &&col.TagType!=QuanoTec.Sys.Model.TagType.textarea) {
                       var label=RootNode().GetDisplayName(col.SerialNo);
                       showCol.Add(ResourceKeys.bsxw()+ label);
                       if (showCol.Count>=3) {
                          break;
                       }
                    }
               }
            }

            if (showCol.Count>0) {
               c.WriteStringLine(ResourceKeys.bsyi()+ string.Join(ResourceKeys.bsxy(), showCol)+ ResourceKeys.aiyq());
            }else{
               c.WriteStringLine(ResourceKeys.bsyj());
            }



            // The relation lines match those of the other directive writers. Here too, only
            // showCol2 is stored as the tree node names.
            var showCol2 = new System.Collections.Generic.List<string>();
            var relationList = LanguageSet().GetTempData<List<QuanoTec.Design.BaseModel>>(PageDefinition().TargetName() + ResourceKeys.bsxj());
            if (relationList != null && relationList.Count > 0) {
                c.WriteStringLine(ResourceKeys.bsxk());
                foreach (CommandButtonModel sheetRel in relationList)
                {
                    var hash = new System.Collections.Generic.List<string>();
                    var filter = ResourceKeys.ahxn();
                    foreach (var colMap in sheetRel.bindings.Keys) {
                       var tagAdv = sheetRel.bindings[colMap];
                       if (colMap == ResourceKeys.avxl()) {//当前表
                          hash.Add(ResourceKeys.bsxl()+ tagAdv.GetPath() + ResourceKeys.aiww());
                          showCol2.Add(tagAdv.GetPath());
                       }else if (colMap==ResourceKeys.bsxm()) {//外部输入条件
                          var value1=tagAdv.GetPath().Trim().Trim().Trim('}').Trim('{').Trim();
                          hash.Add(ResourceKeys.bsxn()+ value1);
                       }else if (colMap==ResourceKeys.bsxo()) {//自己
                          hash.Add(ResourceKeys.bsxp()+ tagAdv.GetPath()+ ResourceKeys.aiww());
                       }else if (colMap==ResourceKeys.bjpo()) {////选择了主表某列为列表数据的过滤条件
                          var value2 = tagAdv.GetPath().Trim().Trim().Trim('}').Trim('{').Trim();
                          filter = $"{ResourceKeys.aiwz()}{value2}{ResourceKeys.aixb()}";
                       }
                    }
                    hash.Add(ResourceKeys.bsxq()+sheetRel.InnerText+ ResourceKeys.aiww());
                    hash.Add(ResourceKeys.bsxr()+filter);
                    c.WriteStringLine(ResourceKeys.bsxs()+ string.Join(ResourceKeys.apis(),hash)+ ResourceKeys.auia());
                }
            }
            c.WriteStringLine(ResourceKeys.bsyk());
            c.WriteStringLine(ResourceKeys.bsyl());
            SetTreeNodeNames(showCol2);
        }

        /// <summary>
        /// Sets c to true when the key column is TEXT, VARCHAR or CHAR and leaves it unchanged
        /// otherwise, so callers must initialise it. The report field found by KeyColSno is used
        /// without a null check, so that number must match an entry in ReportFields.
        /// </summary>
        private string GetKeyColumnName(ref bool c) {

            if (PageDefinition().TargetType() == MenuTargetType.Report) {
                // FindByNo looks up the field by KeyColSno. Its DataType decides whether the
                // caller's flag is raised.
                var rf=QuanoTec.Sys.Model.SysReportField.FindByNo(PageDefinition().ReportMain().ReportFields, PageDefinition().ReportMain().KeyColSno);
                if (rf.DataType== DbCommonDataType.TEXT || rf.DataType== DbCommonDataType.VARCHAR ||rf.DataType== DbCommonDataType.CHAR) {
                   c=true;
                }
                return rf.Name;
            }else{
                // Form pages ask GetSelectedColumn() for the data type and the name separately, so
                // that method must return the same column on each call.
                if (GetSelectedColumn().DataType== DbCommonDataType.TEXT || GetSelectedColumn().DataType== DbCommonDataType.VARCHAR ||GetSelectedColumn().DataType== DbCommonDataType.CHAR) {
                   c=true;
                }
                return GetSelectedColumn().Name;
            }
        }

        /// <summary>
        /// Report pages resolve the column through rqv() in ReportFields, form pages through vbv().
        /// GetRefColumnType uses the same split, so both always describe the same column.
        /// </summary>
        private string GetRefColumnName() {
            if (PageDefinition().TargetType() == MenuTargetType.Report) {
                return QuanoTec.Sys.Model.SysReportField.FindByNo(PageDefinition().ReportMain().ReportFields, PageDefinition().ReportMain().GetTitleText()).Name;
            }else{
                return PageDefinition().RefColumn().Name;
            }
        }
        /// <summary>
        /// Returns the data type of the same column that GetRefColumnName names. On report pages
        /// the field found by the title text is used without a null check.
        /// </summary>
        private QuanoTec.Sys.Model.DbCommonDataType GetRefColumnType() {
            if (PageDefinition().TargetType() == MenuTargetType.Report) {
                return QuanoTec.Sys.Model.SysReportField.FindByNo(PageDefinition().ReportMain().ReportFields, PageDefinition().ReportMain().GetTitleText()).DataType;
            }else{
                return PageDefinition().RefColumn().DataType;
            }
        }


        /// <summary>
        /// Returns the stored list itself, not a copy. It returns null until a directive-block
        /// writer has run on this instance.
        /// </summary>
        public System.Collections.Generic.List<string> GetTreeNodeNames()
        {
            return treeNodeNames;
        }
        /// <summary>
        /// Stores the caller's list reference. A later call replaces it rather than adding to it.
        /// </summary>
        private void SetTreeNodeNames(System.Collections.Generic.List<string> c)
        {
            treeNodeNames = c;
        }
       


        /// <summary>
        /// Writes the tree-view function. Its body holds three lines for each stored tree node
        /// name, followed by fixed closing lines.
        /// </summary>
        private void WriteTreeViewFunctions(QuanoTec.Sys.GenCode.UiTransWriter c) {

            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bsym());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bsyn());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsyo());
            c.WriteStringLine(ResourceKeys.bsyp());
            c.WriteStringLine(ResourceKeys.bsyq());

            // With node names ["a","b"] this writes six lines. Each name appears between bsyr and
            // axdd, then between aukb and bsys, and each pair is followed by bsyt. With null or
            // empty names, no lines are written here.
            if (GetTreeNodeNames() != null && GetTreeNodeNames().Count>0)
            {
                foreach (var item in GetTreeNodeNames())
                {
                    c.WriteStringLine(ResourceKeys.bsyr() + item + ResourceKeys.axdd());
                    c.WriteStringLine(ResourceKeys.aukb() + item + ResourceKeys.bsys());
                    c.WriteStringLine(ResourceKeys.bsyt());
                }
            }
            c.WriteStringLine(ResourceKeys.bsyu());
            c.WriteStringLine(ResourceKeys.bsyv());
            c.WriteStringLine(ResourceKeys.bsyt() );
            // Here aujn is written twice before aixa, the same closing used by WriteHeader and
            // WriteCalendarFunctions.
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Form targets use the form's isReportTreeView flag and report targets use the report's
        /// flag. Every other target type returns false.
        /// </summary>
        public bool IsReportTreeView() {
            return (PageDefinition().TargetType()==MenuTargetType.Form && PageDefinition().Form().isReportTreeView) || (PageDefinition().TargetType()==MenuTargetType.Report && PageDefinition().ReportMain().isReportTreeView);
        }


        /// <summary>
        /// Writes two framed functions for the main/sub grid. The first carries the page type name,
        /// the composed file name, and one mapping line per attached data source field. The second
        /// has a fixed body.
        /// </summary>
        private void WriteReportGridFunctions(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bsyw());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bsyx());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsqw()+ GetPageTypeName()+ ResourceKeys.apjd());
            c.WriteStringLine(ResourceKeys.bsyy());
            c.WriteStringLine(ResourceKeys.bsyz());
            c.WriteStringLine(ResourceKeys.bsza());
            c.WriteStringLine(ResourceKeys.bszb()+ ComposeFileName() + ResourceKeys.bszc());
            c.WriteStringLine(ResourceKeys.bszd());
            c.WriteStringLine(ResourceKeys.bsze());
            c.WriteStringLine(ResourceKeys.bszf());
            c.WriteStringLine(ResourceKeys.bszg());
            c.WriteStringLine(ResourceKeys.bszh());
            c.WriteStringLine(ResourceKeys.bszi());
            c.WriteStringLine(ResourceKeys.bszj());
            foreach (var col in PageDefinition().AttachDataSourceFields())
            {
                // The label and the code both start from bszk plus the camel-case name. The code
                // version also adds SheetCodeGenerator.LeadingText.
                var label=ResourceKeys.bszk()+ col.CamelCaseName;

                var code=ResourceKeys.bszk()+ col.CamelCaseName+SheetCodeGenerator.LeadingText;

                // The date test runs first, so a pick-list column of type DATE or DATETIME is
                // wrapped with axcf, not axcl.
                if (col.DataType== DbCommonDataType.DATE|| col.DataType== DbCommonDataType.DATETIME) {
                    label = ResourceKeys.axcf() + label + ResourceKeys.aixb();
                }else if (col.Type== FieldMappingType.PickList ||col.Type== FieldMappingType.PickListAndPopUpLink ) {
                    label = ResourceKeys.axcl() + code + ResourceKeys.aixb();

                }else{
                    label = ResourceKeys.axcl() + label + ResourceKeys.aixb();
                }




                // Each line is keyed by the column's raw Name, while the value uses the camel-case
                // name inside the chosen wrapper.
                c.WriteStringLine($"{ResourceKeys.bszl()}{col.Name}{ResourceKeys.ahyg()}{label}{ResourceKeys.aiyq()}");
            }
            c.WriteStringLine(ResourceKeys.bszm());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.bszn());
            c.WriteStringLine(ResourceKeys.bpuh());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());

            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bszo());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bszp());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bszq());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());



        }
        /// <summary>
        /// Writes one line naming the ref pick-list node, but only on category-view pages where
        /// that node is the root.
        /// </summary>
        protected void WriteRecordIdHidden(QuanoTec.Sys.GenCode.UiTransWriter c, System.Collections.Generic.List<string> c3)
        {
            if (PageDefinition().IsCategoryView())
            {
                // The lookup goes through the page definition's DataContext(). Its result is used
                // without a null check, so RefPickList() must resolve to a node.
                var childList = PageDefinition().DataContext().GetContextInfo().FindNode(PageDefinition().RefPickList());
                if (childList.IsRoot) {
                   var colAlias = childList.Name;
                   c.WriteStringLine(ResourceKeys.bszr() + colAlias + ResourceKeys.aixa());
                }
                   
            } 



        }

        /// <summary>
        /// Writes three framed functions for category views. The first two share the bszu and bszv
        /// opening lines, and the third carries the binding of the list model to the ref field.
        /// </summary>
        private void WriteChildFormFunctions(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bszs());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bszt());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bszu());
            c.WriteStringLine(ResourceKeys.bszv());
            c.WriteStringLine(ResourceKeys.bszw());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());

            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bszx());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bszy());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bszu());
            c.WriteStringLine(ResourceKeys.bszv());
            c.WriteStringLine(ResourceKeys.bszz());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());


            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btaa());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btab());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btac());
            c.WriteStringLine(ResourceKeys.btad());

            // The binding is ComposeBinding(list model name, RefFieldName()). WriteExtraVariables
            // and WriteInitialization build the same binding for category views.
            var childFormData = PageDefinition().RefFieldName();
            var showName = NameHelpers.ComposeBinding(GetListModel().Name, childFormData);
            c.WriteStringLine(ResourceKeys.btae());
            c.WriteStringLine(showName+ ResourceKeys.btaf());

            c.WriteStringLine(ResourceKeys.auia());
            c.WriteStringLine(ResourceKeys.btag());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes the calendar functions. The first repeats the tree-view frame, node lines
        /// included, under the btah and btai keys. It is followed by year, month and week
        /// functions.
        /// </summary>
        private void WriteCalendarFunctions(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btah());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btai());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsyo());
            c.WriteStringLine(ResourceKeys.bsyp());
            c.WriteStringLine(ResourceKeys.bsyq());

            // These node names come from whatever directive block last ran. With none stored, only
            // the fixed lines are written.
            if (GetTreeNodeNames() != null && GetTreeNodeNames().Count > 0)
            {
                foreach (var item in GetTreeNodeNames())
                {
                    c.WriteStringLine(ResourceKeys.bsyr() + item + ResourceKeys.axdd());
                    c.WriteStringLine(ResourceKeys.aukb() + item + ResourceKeys.bsys());
                    c.WriteStringLine(ResourceKeys.bsyt());
                }
            }
            c.WriteStringLine(ResourceKeys.bsyu());
            c.WriteStringLine(ResourceKeys.bsyv());
            c.WriteStringLine(ResourceKeys.bsyt() );
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
   
            // The reference column name feeds a binding that the year function writes twice, once
            // with btal and once with btam.
            var refColK = GetRefColumnName();
            var showName1 = NameHelpers.ComposeBinding(GetListModel().Name, refColK);
            
            //按年
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btaj());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btak());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsyo());
            c.WriteStringLine(ResourceKeys.bsyp());
            c.WriteStringLine(ResourceKeys.btae());
            c.WriteStringLine(showName1+ ResourceKeys.btal());
            c.WriteStringLine(showName1+ ResourceKeys.btam());
            c.WriteStringLine(ResourceKeys.auia());
            c.WriteStringLine(ResourceKeys.btan());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
            //按月
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btao());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btap());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bsyo());
            c.WriteStringLine(ResourceKeys.bsyp());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());

            //周视图
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btaq());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btar());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btas());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// Writes two framed functions for Gantt views. The second has the same bszq body as the
        /// second function in WriteReportGridFunctions.
        /// </summary>
        private void WriteGanttFunctions(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btat());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btau());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bszu());
            c.WriteStringLine(ResourceKeys.bszv());
            c.WriteStringLine(ResourceKeys.btav());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());

            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btaw());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btax());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bszq());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }




        /// <summary>
        /// Form targets use the form's IsCalendarView flag and report targets use the report's.
        /// Every other target type returns false.
        /// </summary>
        public bool IsCalendarView()
        {
           return (PageDefinition().TargetType()==MenuTargetType.Form && PageDefinition().Form().IsCalendarView) || (PageDefinition().TargetType()==MenuTargetType.Report && PageDefinition().ReportMain().IsCalendarView);
        }
        /// <summary>
        /// Uses the same target split for the IsGanttView flags. Every other target type returns
        /// false.
        /// </summary>
        public bool IsGanttView()
        {
            return (PageDefinition().TargetType()==MenuTargetType.Form && PageDefinition().Form().IsGanttView) || (PageDefinition().TargetType()==MenuTargetType.Report && PageDefinition().ReportMain().IsGanttView);
        }

        /// <summary>
        /// Writes the calendar header. It adds the reference-column binding lines only for calendar
        /// views, and the pick-list filter line only for category views.
        /// </summary>
        protected virtual void WriteCalendarHeader(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.btay());
            c.WriteStringLine(ResourceKeys.btaz());
            // The binding appears twice, once with btbb and once with btbc. The two lines sit
            // between btae and auia.
            if (IsCalendarView())
            {
                var refColK = GetRefColumnName();
                var showName = NameHelpers.ComposeBinding(GetListModel().Name, refColK);
                c.WriteStringLine(ResourceKeys.btba());
                c.WriteStringLine(ResourceKeys.btae());
                c.WriteStringLine(showName + ResourceKeys.btbb());
                c.WriteStringLine(showName + ResourceKeys.btbc());
                c.WriteStringLine(ResourceKeys.auia());
            }

            if (PageDefinition().IsCategoryView())
            {
                // On category views, WriteFilterBlock may write nothing, namely when the pick-list
                // node is the root.
                WriteFilterBlock(c);
            }
            c.WriteStringLine(ResourceKeys.btbd()); 



        }




        /// <summary>
        /// Writes the page's variable declarations. The lines depend on the view kind, main/sub
        /// mode, operations, sorting and script mode. Data attribute lines follow, and the base
        /// declarations come last.
        /// </summary>
        internal override void WriteExtraVariables(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            // Category views always get these five lines, even when the tree-view branch below is
            // taken.
            if (PageDefinition().IsCategoryView())
            {
                c.WriteStringLine(ResourceKeys.btbe());
                c.WriteStringLine(ResourceKeys.btbf());
                c.WriteStringLine(ResourceKeys.btbg());
                c.WriteStringLine(ResourceKeys.btbh());
                c.WriteStringLine(ResourceKeys.btbi());

                
            }

            // Unlike the order in WriteTailSections, this chain puts category view ahead of
            // calendar and Gantt. A category page that is also a calendar view gets the child
            // binding, not the calendar lines.
            if (IsReportTreeView())
            {
                //获取配置
                c.WriteStringLine(ResourceKeys.btbj());
                c.WriteStringLine(ResourceKeys.btbk());
            }
            else if (PageDefinition().IsCategoryView())
            {
                var o1B_Child = PageDefinition().RefFieldName();
                var child = NameHelpers.ComposeBinding(GetListModel().Name, o1B_Child);
                c.WriteStringLine(child + ResourceKeys.btbl());
            } else if (IsCalendarView())
            {
                c.WriteStringLine(ResourceKeys.btbm());
                c.WriteStringLine(ResourceKeys.btbn());
                var refColK = GetRefColumnName();
                var showName1 = NameHelpers.ComposeBinding(GetListModel().Name, refColK);
                c.WriteStringLine(showName1 + ResourceKeys.btbo());
                c.WriteStringLine(showName1 + ResourceKeys.btbp());
            }
            else if (IsGanttView()) {
                 // For Gantt views, the enabled or displayed fields from BuildFieldHashList are
                 // serialised to JSON and placed between btbq and btbr.
                 var datasetStr=JsonHelper.HashListToJson(BuildFieldHashList());
                 c.WriteStringLine(ResourceKeys.btbq()+datasetStr+ResourceKeys.btbr());
                 c.WriteStringLine(ResourceKeys.btbs());

            }

            if (PageDefinition().IsMainSubView())
            { 
                c.WriteStringLine(ResourceKeys.btbt());
                // Main/sub pages embed the JSON of the enabled attached data source fields between
                // btbu and btbv.
                var hashList = BuildReportFieldHashList();
                var ggridStr = JsonHelper.HashListToJson(hashList);
                c.WriteStringLine(ResourceKeys.btbu()+ ggridStr+ResourceKeys.btbv());
            }
            // Export and import operations each declare a line with the same shape: aiym,
            // ShowName, btbw. Other operations add nothing here.
            foreach (var op1 in PageDefinition().Operates()) {
               if (op1.IsExport) {
                  c.WriteStringLine(ResourceKeys.aiym()+ op1.ShowName+ ResourceKeys.btbw());
               }
               else if (op1.IsImport) {
                   c.WriteStringLine(ResourceKeys.aiym()+ op1.ShowName+ ResourceKeys.btbw());
               }
            }
            if (PageDefinition().IsSortConfigured()) {
               c.WriteStringLine(ResourceKeys.aiym()+ PageDefinition().PrefixedTargetName()+ResourceKeys.btbx());
            }
            // A script mode above zero adds bsui(). Zero and negative values add nothing.
            if (GetListModel().GetScriptMode()>0) {
               c.WriteStringLine(ResourceKeys.bsui());
            }

            WriteDataAttributesScript(c);
            // The base declarations are written after this class's lines, whereas
            // WriteTailSections writes the base sections first.
            base.WriteExtraVariables(c);
        }




        /// <summary>
        /// Builds the hash list for main/sub grids from the enabled attached data source fields. A
        /// null field list gives an empty ZmHashList.
        /// </summary>
        private ZmHashList BuildReportFieldHashList()
        {
            var tagList = new ZmHashList();
            var repColist=PageDefinition().AttachDataSourceFields();
            if (repColist!=null) {
               foreach (var col in repColist) {
                  if (col.IsEnabled)
                  {
                     var hash = SysReportField.FieldToBusinessHash(col);
                     // Each hash gets its ajdy entry copied from its own ajsv value.
                     hash.Set(ResourceKeys.ajdy(), hash.GetStringValue(ResourceKeys.ajsv()));
                     tagList.Add(hash);
                  }
               }
            }
            return tagList;
        }


        /// <summary>
        /// Builds the field hash list used for Gantt views. Report pages use their enabled report
        /// fields. Form pages use displayed fields that are not images, files or text areas.
        /// </summary>
        protected ZmHashList BuildFieldHashList()
        {
            var hashList = new ZmHashList();
            if (PageDefinition().TargetType()==MenuTargetType.Report) {
               foreach (var col in PageDefinition().ReportMain().ReportFields) {
                  if (col.IsEnabled)
                  {
                     var hash = SysReportField.FieldToBusinessHash(col);
                     hash.Set(ResourceKeys.ajdy(), hash.GetStringValue(ResourceKeys.ajsv()));
                     hashList.Add(hash);
                  }
               }
            }else{
               foreach (var sno in PageDefinition().FormFieldMap().Keys) {
                    var col = PageDefinition().FormFieldMap()[sno];
                    if (col.Display && col.TagType!=QuanoTec.Sys.Model.TagType.ctrimage && col.TagType!=QuanoTec.Sys.Model.TagType.ctrfile &&col.TagType!=QuanoTec.Sys.Model.TagType.textarea) {
                       var hash = SysSetFormField.BuildHash(col);
                       // For form fields, ajsv is overwritten with the root node's display name
                       // before it is copied into ajdy. Swapping these two lines would copy the
                       // value from BuildHash instead.
                       hash.Set(ResourceKeys.ajsv(), RootNode().GetDisplayName(col.SerialNo));
                       hash.Set(ResourceKeys.ajdy(), hash.GetStringValue(ResourceKeys.ajsv()));
                       hashList.Add(hash);
                    }
               }
            }
            return hashList;
        }

        /// <summary>
        /// Writes three framed functions for one export operation, each named from o.Name. The
        /// first carries the page type, the action name and the composed file name. The third shows
        /// the operation's ShowName.
        /// </summary>
        private void WriteExportOperation(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.SysOperate o)
        {
            //导出
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine($"{ResourceKeys.btby()}{o.Name}{ResourceKeys.btbz()}");
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine($"{ResourceKeys.aiym()}{o.Name}{ResourceKeys.btca()}");
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btcb());
            c.WriteStringLine(ResourceKeys.btcc());
            c.WriteStringLine(ResourceKeys.btcd() );
            c.WriteStringLine(ResourceKeys.btce());
            c.WriteStringLine(ResourceKeys.btcf());
            c.WriteStringLine(ResourceKeys.bsqw() + GetPageTypeName() + ResourceKeys.apjd() );
            // The operation's ActionName is placed between btcg and apjd, next to the page type
            // line built the same way.
            c.WriteStringLine(ResourceKeys.btcg()+o.ActionName + ResourceKeys.apjd());
            c.WriteStringLine(ResourceKeys.bszb()+ComposeFileName()+ ResourceKeys.btch());

            c.WriteStringLine(ResourceKeys.btci());
            c.WriteStringLine(ResourceKeys.btcj());


            c.WriteStringLine(ResourceKeys.bpuh());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine($"{ResourceKeys.btck()}{o.Name}{ResourceKeys.btcl()}");
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine($"{ResourceKeys.btcm()}{o.Name}{ResourceKeys.btcn()}");
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btco());
            c.WriteStringLine($"{ResourceKeys.aukb()}{o.Name}{ResourceKeys.btcp()}");
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());

            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine($"{ResourceKeys.btcq()}{o.Name}{ResourceKeys.beur()}");
            c.WriteStringLine(ResourceKeys.auky());

            c.WriteStringLine($"{ResourceKeys.btcm()}{o.Name}{ResourceKeys.btcr()}");
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine($"{ResourceKeys.bjjg()}{o.ShowName}{ResourceKeys.btcs()}");
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes one framed function for an import operation. It has the same shape as the third
        /// function written by WriteExportOperation.
        /// </summary>
        private void WriteImportOperation(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.SysOperate o) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine($"{ResourceKeys.btct()}{o.Name}{ResourceKeys.beur()}");
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine($"{ResourceKeys.btcm() }{o.Name}{ResourceKeys.btcr()}");
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine($"{ResourceKeys.bjjg()}{o.ShowName}{ResourceKeys.btcs()}");
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// Writes one framed function per operation that produces script text. Operations that
        /// produce none are skipped entirely.
        /// </summary>
        private void WriteOperationScripts(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            foreach (var o in PageDefinition().Operates()) {
               var str=new StringBuilder();
               // Export and import operations write their own functions first, then add a ShowName
               // line to this operation's function.
               if (o.IsExport) {
                   WriteExportOperation(c, o);
                   str.AppendLine($"{ResourceKeys.bjjg()}{o.ShowName}{ResourceKeys.btcu()}");
               } else if (o.IsImport) //导入
               {
                   WriteImportOperation(c, o);
                   str.AppendLine($"{ResourceKeys.bjjg()}{o.ShowName}{ResourceKeys.btcu()}");
               }else if (o.PageType==default(QuanoTec.Sys.Model.OpPageType) || o.PageType==QuanoTec.Sys.Model.OpPageType.List || o.PageType==QuanoTec.Sys.Model.OpPageType.Report) {
                  // Only top-level operations (Depth 0) with both CardNo and Icon2 set are
                  // converted. For example, a List operation at Depth 1 adds nothing.
                  if (o.Depth==0 && !string.IsNullOrEmpty(o.CardNo) && !string.IsNullOrEmpty(o.Icon2)) {
                     // The CardNo script is converted for the language set's current language. An
                     // empty result adds nothing.
                     var txtJsCodeOfOp=SheetCodeGenerator.ConvertMethodScript(o.CardNo, LanguageSet().Language);

                     if (!string.IsNullOrEmpty(txtJsCodeOfOp)) {
                        str.AppendLine(txtJsCodeOfOp);
                     }
                  }
               }

               // The frame is named from DisplayName and uses Icon2 in its second line. The
               // collected text is then written unchanged with WriteText.
               if (str.Length>0) {
                   c.WriteStringLine(ResourceKeys.aukw());
                   c.WriteStringLine($"{ResourceKeys.bjjq()}{o.DisplayName}");
                   c.WriteStringLine(ResourceKeys.auky());
                   c.WriteStringLine($"{ResourceKeys.aiym()}{o.Icon2}{ResourceKeys.bjjr()}");
                   c.WriteStringLine(ResourceKeys.aula());
                   c.WriteText(str.ToString());
                   c.WriteStringLine(ResourceKeys.aujn());
                   c.WriteStringLine(ResourceKeys.aixa());
               }


            }
        }

        /// <summary>
        /// Writes a framed function with a single fixed body line.
        /// </summary>
        private void WriteBasicVariables(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btcv());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btcw());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btcx());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes a framed function with a fixed body. It closes with aujn twice before aixa.
        /// </summary>
        protected virtual void WriteHeader(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btcy());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btcz());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btda());
            c.WriteStringLine(ResourceKeys.btdb());
            c.WriteStringLine(ResourceKeys.btdc());
            c.WriteStringLine(ResourceKeys.btdd());
            c.WriteStringLine(ResourceKeys.btde());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }


        /// <summary>
        /// Writes the title-bar function. WriteTitleExtras runs before the list model's validate
        /// script, so subclass lines come first in the body.
        /// </summary>
        protected virtual void WriteTitleBar(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdf());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdg());
            c.WriteStringLine(ResourceKeys.aula());
            WriteTitleExtras(c);
            WriteMethodScript(c, GetListModel().GetValidateScript());
            c.WriteStringLine(ResourceKeys.btdh());
            c.WriteStringLine(ResourceKeys.btde());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }


        /// <summary>
        /// An empty hook that subclasses can use to add lines to the title-bar body.
        /// </summary>
        protected virtual void WriteTitleExtras(QuanoTec.Sys.GenCode.UiTransWriter c) { 
      
        }





        /// <summary>
        /// Writes a framed function with a fixed body. It shares the btdi name key with
        /// WriteToolbarEvents.
        /// </summary>
        protected virtual void WriteToolbar(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdi());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdj());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btdk());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Uses the same btdi name line as WriteToolbar but with different signature and body keys.
        /// </summary>
        private void WriteToolbarEvents(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdi());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdl());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btdm());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes a framed function with a fixed body.
        /// </summary>
        protected virtual void WriteGridHeader(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdn());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdo());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btdp());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes a framed function with a fixed body.
        /// </summary>
        protected virtual void WriteFooterBar(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdq());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdr());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btds());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes a framed function with a fixed body.
        /// </summary>
        protected virtual void WriteSortBar(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdt());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdu());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btdv());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// Writes a framed function with a fixed body.
        /// </summary>
        protected virtual void WriteFilterBar(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btdw());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btdx());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btdy());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }



        /// <summary>
        /// Collects a column's alias, type, length, precision and scale, then passes them to
        /// WriteFieldDefinition with auto set to false.
        /// </summary>
        protected virtual void WriteFieldElement(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.SysSetFormField o1, QuanoTec.Sys.Model.SysSetColumn o2, string record, bool isMany, bool isFloat)
        {
            //这个地方可要特别注意
            var len = 0;
            var pos = 0;
            var scale = 0;
            QuanoTec.Sys.Model.DbCommonDataType dbCommonDataType = QuanoTec.Sys.Model.DbCommonDataType.NA;
            // Without a column, the alias is aliq(), the type is NA, and length, precision and
            // scale are all 0.
            var colAlias2 = ResourceKeys.aliq();
            if (o2 != null)
            {
                colAlias2 = o2.Alias;
                dbCommonDataType = o2.DataType;
                len = o2.Length;
                pos = o2.Precision;
                scale = o2.Scale;
            }
            // The btdz suffix is added only when isMany and isFloat are both true. For example,
            // alias "amt" becomes "amt" + btdz.
            if (isMany && isFloat)
            {
                colAlias2 += ResourceKeys.btdz();
            }
            WriteFieldDefinition(c, record, colAlias2, false, dbCommonDataType, len, pos, scale);
        }


        /// <summary>
        /// Writes a framed field function named from the alias. Its body holds the attribute lines
        /// under the bted key and a closing line that repeats the record name, the second time
        /// followed by LeadingText.
        /// </summary>
        protected virtual void WriteFieldDefinition(QuanoTec.Sys.GenCode.UiTransWriter c, string record, string colAlias, bool auto, QuanoTec.Sys.Model.DbCommonDataType dbCommonDataType, int len, int pos, int scale) {
            //声明部分
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.ajsi() + colAlias + ResourceKeys.btea());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(record + ResourceKeys.bteb());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btec());
            WriteFieldAttributes(c, ResourceKeys.bted(), colAlias, auto, dbCommonDataType, len, pos, scale);
            c.WriteStringLine(ResourceKeys.bjjg() + record + ResourceKeys.btee() + record + SheetCodeGenerator.LeadingText + ResourceKeys.btef());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }




        /// <summary>
        /// Gathers the column values in the same way as WriteFieldElement, but passes them to
        /// WriteInputFieldDefinition.
        /// </summary>
        protected virtual void WriteInputFieldElement(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.SysSetFormField o1, QuanoTec.Sys.Model.SysSetColumn o2, string record, bool isMany, bool isFloat)
        {
            //这个地方可要特别注意
            var len = 0;
            var pos = 0;
            var scale = 0;
            QuanoTec.Sys.Model.DbCommonDataType dbCommonDataType = QuanoTec.Sys.Model.DbCommonDataType.NA;
            var colAlias2 = ResourceKeys.aliq();
            if (o2 != null)
            {
                colAlias2 = o2.Alias;
                dbCommonDataType = o2.DataType;
                len = o2.Length;
                pos = o2.Precision;
                scale = o2.Scale;
            }
            if (isMany && isFloat)
            {
                colAlias2 += ResourceKeys.btdz();
            }
            WriteInputFieldDefinition(c, record, colAlias2, false, dbCommonDataType, len, pos, scale);
        }

        /// <summary>
        /// Works like WriteFieldDefinition but uses the input keys (bjjq, bteg, bteh, btei, btej).
        /// Its closing line names the record only once.
        /// </summary>
        protected virtual void WriteInputFieldDefinition(QuanoTec.Sys.GenCode.UiTransWriter c, string record, string colAlias, bool auto, QuanoTec.Sys.Model.DbCommonDataType dbCommonDataType, int len, int pos, int scale) {
            //声明部分
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bjjq() + colAlias + ResourceKeys.bteg());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(record + ResourceKeys.bteb());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.bteh());
            WriteFieldAttributes(c, ResourceKeys.btei(), colAlias, auto, dbCommonDataType, len, pos, scale);
            c.WriteStringLine(ResourceKeys.bjjg() + record + ResourceKeys.btej());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }





        /// <summary>
        /// Writes one attribute line and then two fixed lines. The type name is lowered, and
        /// length, precision and scale follow in that order, each ended by aixa. For example,
        /// VARCHAR, 50, 0, 0 and false give "varchar", "50", "0", "0", "false".
        /// </summary>
        protected virtual void WriteFieldAttributes(QuanoTec.Sys.GenCode.UiTransWriter c, string sdu, string colAlias, bool auto, QuanoTec.Sys.Model.DbCommonDataType dbCommonDataType, int len, int pos, int scale) {
            c.WriteStringLine(ResourceKeys.btek() + sdu + ResourceKeys.apgl() + colAlias + ResourceKeys.ahty() + dbCommonDataType.ToString().ToLower()+ ResourceKeys.apgm() + len.ToString() + ResourceKeys.aixa() + pos.ToString() + ResourceKeys.aixa() + scale.ToString() + ResourceKeys.aixa() + auto.ToString().ToLower() + ResourceKeys.btel());
            c.WriteStringLine(ResourceKeys.btem());
            c.WriteStringLine(ResourceKeys.ahoy());
        }




        /// <summary>
        /// Wraps sdu between asqf and apqo, then writes the same attribute lines as
        /// WriteFieldAttributes.
        /// </summary>
        protected virtual void WriteWrappedField(QuanoTec.Sys.GenCode.UiTransWriter c, string sdu, string colAlias, bool auto, QuanoTec.Sys.Model.DbCommonDataType dbCommonDataType, int len, int pos, int scale) {
            var sdu2 = ResourceKeys.asqf() + sdu + ResourceKeys.apqo();
            WriteFieldAttributes(c, sdu2, colAlias, auto, dbCommonDataType, len, pos, scale);
        }







        /// <summary>
        /// Writes a framed function with a fixed body.
        /// </summary>
        protected virtual void WriteButtonBar(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bten());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bteo());
            c.WriteStringLine(ResourceKeys.aula());
            c.WriteStringLine(ResourceKeys.btep());
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());

        }



        /// <summary>
        /// Adds nothing of its own, so the base end hook's output is unchanged.
        /// </summary>
        internal override void WriteEndHook(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            base.WriteEndHook(c);
        }



        /// <summary>
        /// Writes the start-up lines. Calendar views bind the reference column, and category views
        /// bind the ref field with its open flag. A page with both flags set gets both groups.
        /// </summary>
        protected virtual void WriteInitialization(QuanoTec.Sys.GenCode.UiTransWriter c) {
            if (IsCalendarView())
            {
                var colValue = GetRefColumnName();
                var showName = NameHelpers.ComposeBinding(GetListModel().Name, colValue);

                // The calendar binding appears twice on the first line. The second line pairs the
                // raw column name with the binding, again used twice.
                c.WriteStringLine(ResourceKeys.bteq() + showName + ResourceKeys.bter() + showName + ResourceKeys.btes());
                c.WriteStringLine(ResourceKeys.btet() + colValue + ResourceKeys.bteu() + showName + ResourceKeys.btev() + showName + ResourceKeys.btew());
                 
                c.WriteStringLine(ResourceKeys.ahoy());
            }
   
            if (PageDefinition().IsCategoryView()) {
                // The open flag is written as lowercase "true" or "false" between btez and aums.
                var isOpen = PageDefinition().IsRefFieldFlagged();
                var childFormData = PageDefinition().RefFieldName();
                var child = NameHelpers.ComposeBinding(GetListModel().Name, childFormData);

                c.WriteStringLine(ResourceKeys.bteq() + child + ResourceKeys.btex());
                c.WriteStringLine(ResourceKeys.btey() + childFormData + ResourceKeys.bteu() + child + ResourceKeys.btez() + isOpen.ToString().ToLower() + ResourceKeys.aums());
                c.WriteStringLine(ResourceKeys.ahoy());
            }

        }




        /// <summary>
        /// Writes the first block of the tail. It opens with an extra aiyn line before aula, and
        /// WriteInitialization's output sits inside the frame.
        /// </summary>
        protected virtual void WriteScriptBlock(QuanoTec.Sys.GenCode.UiTransWriter c) {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.btfa());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.btfb());
            c.WriteStringLine(ResourceKeys.aiyn());
            c.WriteStringLine(ResourceKeys.aula());
            WriteInitialization(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }


        /// <summary>
        /// Writes a note line carrying the root node's global search display names between btfd and
        /// btfe.
        /// </summary>
        internal virtual void WriteGeneratedNote(QuanoTec.Sys.GenCode.UiTransWriter c) {
            var tit = RootNode().GlobalSearchDisplayNames();

            c.WriteStringLine(ResourceKeys.btfc());
            c.WriteStringLine(ResourceKeys.btfd() + tit + ResourceKeys.btfe());
            c.WriteStringLine(ResourceKeys.ahoy());

        }

        /// <summary>
        /// Reads the tooltip from the model passed in, not from GetListModel().
        /// </summary>
        internal virtual void WriteDescription(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.ListModelBase o1)
        {
            WriteMethodScript(c, o1.GetTooltip()  );
        }



        /// <summary>
        /// Writes the formula of the model passed in as a method script.
        /// </summary>
        internal virtual void WriteNote(QuanoTec.Sys.GenCode.UiTransWriter c, QuanoTec.Sys.Model.ListModelBase o1)
        {
            WriteMethodScript(c, o1.GetFormula());
        }



        /// <summary>
        /// Writes one line per FieldTagMap() entry. The binding is ComposeBinding(list model name,
        /// key + ajsf + value), followed by btff and the key. For example, key "a" with value "b"
        /// binds "a" + ajsf + "b".
        /// </summary>
        protected void WriteDataAttributes(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            var hash = PageDefinition().FieldTagMap();
            foreach (var key in hash.Keys)
            {
                var topName = GetListModel().Name;
                var value = hash[key];
                var key2 = NameHelpers.ComposeBinding(topName, key+ResourceKeys.ajsf()+value);
                c.WriteStringLine(key2 + ResourceKeys.btff() + key + ResourceKeys.aixa());
            }
        }
        /// <summary>
        /// Builds the same bindings as WriteDataAttributes but ends each line with btfg() instead
        /// of repeating the key. WriteExtraVariables calls it just before the base declarations.
        /// </summary>
        protected void WriteDataAttributesScript(QuanoTec.Sys.GenCode.UiTransWriter c) {
            var hash = PageDefinition().FieldTagMap();
            foreach (var key in hash.Keys) {
                var topName = GetListModel().Name;
                var value = hash[key];
                var key2 = NameHelpers.ComposeBinding(topName, key+ResourceKeys.ajsf()+value);
                c.WriteStringLine(key2 + ResourceKeys.btfg());
          
            }
        }

    }

}
