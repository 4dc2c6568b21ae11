/*
 * Manages form definition records: adding, updating, copying and deleting them, cascading deletes
 * to the records that belong to a form, and re-running formula checks whenever a change touches a
 * form. ApplyChanges sends each form to AddRecord, UpdateRecord or RemoveRecord by its change
 * type, and CopyForm and DeleteSubFormTree are built from the same record calls. A separate
 * private pipeline splits form HTML into blocks. CollectPositions finds regex matches,
 * SortByOffset orders them, BuildBlocks pairs openings with closings through FindClosePosition,
 * and FillTextBlocks fills the gaps with text blocks. Other helpers render a form's fields as HTML
 * and resolve the pick lists used by its list-type fields.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using DataAccess2;
using Storage;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;

namespace Services
{
    /// <summary>
    /// Uses Add, Update, FetchRecord, RemoveRecord and DALInstance from BasicCoreBase. The
    /// overrides below wrap those calls with suffix trimming, cascading deletes and formula
    /// re-checks.
    /// </summary>
    internal class SetFormService : BasicCoreBase<SysSetForm, SetFormService, SysSetFormDAL>
    {
        /// <summary>
        /// These regex pattern texts are read from resource keys, one per position type, and passed
        /// to CollectPositions. That method sets IgnorePatternWhitespace, so any literal whitespace
        /// in a pattern must be escaped to match.
        /// </summary>
        readonly string fieldPattern = ResourceKeys.aqpi();
        readonly string selectClosePattern = ResourceKeys.aqpj();
        readonly string selectOpenPattern = ResourceKeys.aqpk();
        readonly string textareaClosePattern = ResourceKeys.aqpl();
        readonly string textareaOpenPattern = ResourceKeys.aqpm();
        readonly string vDataClosePattern = ResourceKeys.aqpn();
        readonly string vDataOpenPattern = ResourceKeys.aqpo();
        readonly string cusControlClosePattern = ResourceKeys.aqpp();
        readonly string cusControlOpenPattern = ResourceKeys.aqpq();

        /// <summary>
        /// Handles each form in list order and stops at the first failing add, update or delete,
        /// returning false with msg filled. Forms already handled before that failure are not
        /// revisited here. A null or empty list, or forms whose change type is none of the three,
        /// count as success.
        /// </summary>
        internal bool ApplyChanges(string language, List<QuanoTec.Sys.Model.SysSetForm> forms, ref StringBuilder msg)
        {
            if (forms != null && forms.Count > 0)
            {
                foreach (var form in forms)
                {
                    if (form.GetDataChangeType() == QuanoTec.Sys.Model.DataChangeType.create)
                    {
                        // A new form with no serial number gets SNO.NEW before it is added.
                        if (string.IsNullOrEmpty(form.SerialNo)) form.SerialNo = QuanoTec.Util.Com.SNO.NEW;
                        if (AddRecord(language, form, ref msg) == false) return false;
                    }
                    else if (form.GetDataChangeType() == QuanoTec.Sys.Model.DataChangeType.modify)
                    {
                        if (UpdateRecord(language, form, ref msg) == false) return false;
                    }
                    else if (form.GetDataChangeType() == QuanoTec.Sys.Model.DataChangeType.delete)
                    {
                        if (RemoveRecord(language, form, ref msg) == false) return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Trims the CSS rule suffix before saving, so the stored value matches what UpdateRecord
        /// compares against later. After a successful add, the formula list check for this form's
        /// serial number decides the result.
        /// </summary>
        internal override bool AddRecord(string language, QuanoTec.Sys.Model.SysSetForm form, ref StringBuilder msg)
        {
            form.RowCssRule = Storage.TextHelper.TrimSuffix(form.RowCssRule);
            if (Add(language, form, true, ref msg))
            {
                // The result is ignored; OnFormAdded currently always returns true.
                OnFormAdded(language, form, ref msg);

                //重构公式中被引用的表单信息
                return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), form.SerialNo, msg);
            }
            return false;
        }

        /// <summary>
        /// Adds the form without trimming RowCssRule and without any formula check. CopyFormCore
        /// uses it and runs its own check after copying the fields.
        /// </summary>
        internal bool AddForm(string language, QuanoTec.Sys.Model.SysSetForm form, ref StringBuilder msg)
        {
            if (Add(language, form, true, ref msg))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Splits html into an ordered list of blocks covering the markup: Field, Textarea, Select,
        /// VData and CusControl blocks taken from pattern matches, plus Text blocks for the
        /// non-blank text between them. Each block's End slot holds its opening position and its
        /// Start slot holds its closing position, a convention every helper below follows.
        /// </summary>
        void SplitHtmlBlocks(string html, out List<HtmlBlock> blocks)
        {
            //先找到HtmlBlockType.Field,HtmlBlockType.Textarea,HtmlBlockType.Select的起始位置
            var positions = new List<HtmlPosition>();
            CollectPositions(html, positions, HtmlPosType.Field, fieldPattern);
            CollectPositions(html, positions, HtmlPosType.TextareaOpen, textareaOpenPattern);
            CollectPositions(html, positions, HtmlPosType.TextareaClose, textareaClosePattern);
            CollectPositions(html, positions, HtmlPosType.SelectOpen, selectOpenPattern);
            CollectPositions(html, positions, HtmlPosType.SelectClose, selectClosePattern);
            //变量数据
            CollectPositions(html, positions, HtmlPosType.VDataOpen, vDataOpenPattern);
            CollectPositions(html, positions, HtmlPosType.VDataClose, vDataClosePattern);
            CollectPositions(html, positions, HtmlPosType.CusControlOpen, cusControlOpenPattern);
            CollectPositions(html, positions, HtmlPosType.CusControlClose, cusControlClosePattern);
            // Positions were appended grouped by pattern type, so they must be ordered by offset
            // before BuildBlocks can pair each opening with the closing that follows it.
            SortByOffset(positions);//按起始位置从小到大排序

            var children = new List<HtmlBlock>();
            BuildBlocks(positions, children);//按顺序划分为 Textarea,Select,Other

            // The root spans the whole string: its opening sits at offset 0 and its closing at
            // html.Length. FillTextBlocks measures the leading and trailing gaps from these two
            // bounds.
            var root = new HtmlBlock();
            var rootHead = new HtmlPosition();
            rootHead.SetOffset(0);
            root.SetEnd(rootHead);
            var rootTail = new HtmlPosition();
            rootTail.SetOffset(html.Length);
            root.SetStart(rootTail);
            root.SetChildren(children);

            // Has the same bounds as root but starts without children. FillTextBlocks fills it
            // with text blocks and clones of root's children, in order.
            var result = new HtmlBlock();
            var resultHead = new HtmlPosition();
            resultHead.SetOffset(0);
            result.SetEnd(resultHead);
            var resultTail = new HtmlPosition();
            resultTail.SetOffset(html.Length);
            result.SetStart(resultTail);

            // For example, with 30 characters of html and one field matched at offset 10 with
            // length 5, result gets a Text block for 0..10, the field block, and a Text block for
            // 15..30. A gap is skipped if it holds only whitespace.
            FillTextBlocks(html, root, result);//将root里缺少的Other部分添加进去

            // Happens when no pattern matched: root then has no children and FillTextBlocks adds
            // nothing, so the whole html becomes a single Text block.
            if (result.GetChildren().Count == 0)//一般不会发生
            {
                var textPosition = new HtmlPosition();
                textPosition.SetOffset(0);
                textPosition.SetValue(html);
                textPosition.SetLength(html.Length);
                textPosition.SetPosType(HtmlPosType.Text);

                var textBlock = new HtmlBlock();
                textBlock.SetEnd(textPosition);
                textBlock.SetKind(HtmlBlockType.Text);

                result.GetChildren().Add(textBlock);
            }

            blocks = result.GetChildren();
        }

        /// <summary>
        /// Public entry point for copying a form; it forwards to CopyFormCore.
        /// </summary>
        internal bool CopyForm(string language, QuanoTec.Sys.Model.SysSetForm source, out QuanoTec.Sys.Model.SysSetForm copy, ref StringBuilder msg)
        {
            return CopyFormCore(language, source, out copy, ref msg);

        }

        /// <summary>
        /// Copies a template form under a new name. source.SerialNo identifies the template, and
        /// source.Name, QueryScript and Alias are the values for the new form. The name must not
        /// already exist. The copy gets a new GUID serial number and re-keyed copies of the
        /// template's fields, then references are renamed and formulas re-checked. On validation
        /// failure copy is null; after a name clash it holds the existing form.
        /// </summary>
        bool CopyFormCore(string language, QuanoTec.Sys.Model.SysSetForm source, out QuanoTec.Sys.Model.SysSetForm copy, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(language, source, ResourceKeys.aqkl(), ref msg) == false
            || InputValidator.RequireNonEmpty(language, source.SerialNo, ResourceKeys.amkp(), ref msg) == false
            || InputValidator.RequireValue(language, source.Name, ResourceKeys.aqpf(), ref msg) == false)
            {
                copy = null;
                return false;
            }

            //判断名字是否重复
            if (DALInstance.SelectByName(source, out copy, ref msg) && copy != null)
            {
                // Reached when a form named source.Name already exists. The localized message is
                // formatted with that name and the copy is refused.
                var format = QuanoTec.Sys.Resources.Lang.GetString(language, ResourceKeys.aqpg());
                msg.Append(string.Format(format, source.Name));
                return false;
            }

            //获取模板数据
            if (FetchRecord(language, source, out copy, ref msg))
            {
                // This is the template's name, kept so ReNameTool can rewrite references from it
                // to the new name.
                var oldName = copy.Name;
                // A fresh serial number makes the fetched template object insert as a new record
                // instead of colliding with the template.
                copy.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                copy.Name = source.Name;
                copy.QueryScript = source.QueryScript;
                copy.Alias = source.Alias;

                if (AddForm(language, copy, ref msg))
                {
                    List<QuanoTec.Sys.Model.SysSetFormField> fields;
                    // Fields are looked up by the template's serial number, not the copy's.
                    var query = new QuanoTec.Sys.Model.SysSetFormField() { FormSNO = source.SerialNo };

                    if (FormFieldService.Instance.LoadFieldsOrdered(language, query, out fields, ref msg))
                    {
                        foreach (var field in fields)
                        {
                            // Each field gets its own new serial number and is moved under the
                            // copy, so the template's fields stay untouched.
                            field.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                            field.FormSNO = copy.SerialNo;

                            // A failed field insert only adds to msg; the loop continues and the
                            // copy is still reported by the formula check below.
                            FormFieldService.Instance.AddRecord(language, field, ref msg);
                        }
                    }

                    // Runs even if loading the template's fields failed.
                    QuanoTec.AppTools.ReNameTool.UpdateSetFormFields(copy, oldName, copy.Name, msg);


                    // This formula check result becomes the result of the whole copy.
                    return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), copy.SerialNo, msg);
                }
            }

            return false;
        }

        /// <summary>
        /// Deletes the form, then every dependent record keyed by its serial number: fields, tabs,
        /// print pages, conditions, operations, subform links where it is the subform, and
        /// relations. Formulas that depend on the form are then revalidated. The dependent deletes
        /// are not checked, so the result reflects only the base removal and the formula
        /// revalidation.
        /// </summary>
        internal override bool RemoveRecord(string language, QuanoTec.Sys.Model.SysSetForm form, ref StringBuilder msg)
        {
            // Dependent formulas are looked up before anything is removed.
            var affected = FormularForm.QueryFormulaByKey(form.SerialNo);

            if (base.RemoveRecord(language, form, ref msg))//删除表单格式化体
            {
                //删除SysSetFormFields
                var field = new SysSetFormField()
                {
                    FormSNO = form.SerialNo
                };
                // The results of this delete and of the deletes below are ignored; failures only
                // add text to msg.
                FormFieldService.Instance.Remove(language, field, ref msg);

                //删除SysSetFormTabs
                var tab = new SysSetFormTab() { FormSno = form.SerialNo };
                SetFormTabService.Instance.RemoveTabsOfForm(language, tab, ref msg);

                //删除SysSetFormPrintPages
                var printPage = new SysSetFormPrintPage() { FormSno = form.SerialNo };
                SysSetFormPrintPageService.Instance.Delete(language, printPage, ref msg);

                //删除SysSetConditions
                ConditionService.Instance.Delete(language, new SysSetCondition() { Code = form.SerialNo }, ref msg);

                //删除SysOperate
                var operate = new SysOperate();
                operate.SetCode(form.SerialNo);
                OperateService.Instance.RemoveOperate(language, operate, ref msg);

                //删除SysSetSubForms
                SetSubFormService.Instance.RemoveSubForm(language, new SysSetSubForm() { SubFormCode = form.SerialNo }, ref msg);

                //删除SysSetFormRelations
                SysSetFormRelationService.Instance.Delete(language, new SysSetFormRelation() { FormSno = form.SerialNo }, ref msg);

                //依赖此表单的公式卸载重新加载
                bool result = true;
                // Revalidation runs only when some formula referenced this form; otherwise the
                // result stays true.
                if (affected.Count > 0)
                {
                    result = FormularForm.ValidateFormulaList(affected, msg);
                }

                // Called with the removed form's serial number after the cascade; its result does
                // not affect the return value.
                MenuService.Instance.AddRecord(language, form.SerialNo, ref msg);

                return result;
            }

            return false;
        }

        /// <summary>
        /// Searches forward from index for the closing position that matches openType and leaves
        /// index on the position it returns, so the caller's loop skips everything inside the
        /// block. A nested opening of the same type, or a TableOpen, raises depth; a closing or
        /// TableClose at depth 0 ends the search and otherwise lowers depth. Types without a
        /// closing pair return null.
        /// </summary>
        HtmlPosition FindClosePosition(List<HtmlPosition> positions, QuanoTec.Sys.Model.HtmlPosType openType, ref int index)
        {
            QuanoTec.Sys.Model.HtmlPosType closeType;
            switch (openType)
            {
                case QuanoTec.Sys.Model.HtmlPosType.SelectOpen:
                    closeType = QuanoTec.Sys.Model.HtmlPosType.SelectClose;
                    break;
                case QuanoTec.Sys.Model.HtmlPosType.TextareaOpen:
                    closeType = QuanoTec.Sys.Model.HtmlPosType.TextareaClose;
                    break;
                case QuanoTec.Sys.Model.HtmlPosType.VDataOpen:
                    closeType = QuanoTec.Sys.Model.HtmlPosType.VDataClose;
                    break;
                case QuanoTec.Sys.Model.HtmlPosType.CusControlOpen:
                    closeType = QuanoTec.Sys.Model.HtmlPosType.CusControlClose;
                    break;
                default:
                    return null;
            }

            HtmlPosition current = null;
            var depth = 0;
            // Scanning starts at the position after the opening one.
            for (index++; index < positions.Count; index++)
            {
                current = positions[index];

                if (current.GetPosType() == openType || current.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.TableOpen)
                {
                    depth++;
                }

                if (current.GetPosType() == closeType || current.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.TableClose)
                {
                    if (depth == 0)
                    {
                        return current;
                    }
                    depth--;
                }
            }

            // If no closing is found at depth 0, the last position scanned is returned. The result
            // is null only when nothing follows the opening.
            return current;
        }

        /// <summary>
        /// Walks the sorted positions once and turns each opening type into a paired block via
        /// FindClosePosition, which moves index past the pair. Field matches become self-contained
        /// blocks. Stray closing positions and anything else match no branch and produce no block.
        /// </summary>
        void BuildBlocks(List<HtmlPosition> positions, List<HtmlBlock> blocks)
        {
            for (var index = 0; index < positions.Count; index++)
            {
                var open = positions[index];
                HtmlPosition close;
                if (open.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.TextareaOpen)
                {
                    close = FindClosePosition(positions, QuanoTec.Sys.Model.HtmlPosType.TextareaOpen, ref index);
                    // A null closing only happens when the opening is the last position; then no
                    // block is added.
                    if (close != null)
                    {
                        var textareaBlock = new HtmlBlock();
                        textareaBlock.SetEnd(open);
                        textareaBlock.SetStart(close);
                        textareaBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.Textarea);

                        blocks.Add(textareaBlock);
                    }
                }
                else if (open.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.SelectOpen)
                {
                    close = FindClosePosition(positions, QuanoTec.Sys.Model.HtmlPosType.SelectOpen, ref index);
                    if (close != null)
                    {
                        var selectBlock = new HtmlBlock();
                        selectBlock.SetEnd(open);
                        selectBlock.SetStart(close);
                        selectBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.Select);

                        blocks.Add(selectBlock);
                    }
                }
                else if (open.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.VDataOpen)
                {
                    close = FindClosePosition(positions, QuanoTec.Sys.Model.HtmlPosType.VDataOpen, ref index);
                    if (close != null)
                    {
                        var vDataBlock = new HtmlBlock();
                        vDataBlock.SetEnd(open);
                        vDataBlock.SetStart(close);
                        vDataBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.VData);

                        blocks.Add(vDataBlock);
                    }
                }
                else if (open.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.CusControlOpen)
                {
                    close = FindClosePosition(positions, QuanoTec.Sys.Model.HtmlPosType.CusControlOpen, ref index);
                    if (close != null)
                    {
                        var cusControlBlock = new HtmlBlock();
                        cusControlBlock.SetEnd(open);
                        cusControlBlock.SetStart(close);
                        cusControlBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.CusControl);

                        blocks.Add(cusControlBlock);
                    }
                }
                else if (open.GetPosType() == QuanoTec.Sys.Model.HtmlPosType.Field)
                {
                    // A field has no separate closing tag, so a synthetic closing position is made
                    // right after the matched text.
                    var fieldBlock = new HtmlBlock();
                    fieldBlock.SetEnd(open);
                    var fieldEnd = new HtmlPosition();
                    // For example, a field matched at offset 40 with length 12 gets its closing at
                    // 52.
                    fieldEnd.SetOffset(open.GetOffset() + open.GetLength());
                    fieldEnd.SetPosType(QuanoTec.Sys.Model.HtmlPosType.Field);
                    fieldBlock.SetStart(fieldEnd);
                    fieldBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.Field);

                    blocks.Add(fieldBlock);
                }
            }
        }

        /// <summary>
        /// Adds one position per non-overlapping match of pattern, from left to right, each
        /// recording offset, matched text, length and posType. The regex is built on each call,
        /// with case-insensitive, multiline and whitespace-ignoring options.
        /// </summary>
        void CollectPositions(string html, List<HtmlPosition> positions, QuanoTec.Sys.Model.HtmlPosType posType, string pattern)
        {
            var regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            for (var match = regex.Match(html); match.Success; match = match.NextMatch())
            {
                var position = new HtmlPosition();
                position.SetOffset(match.Index);
                position.SetValue(match.Value);
                position.SetLength(match.Length);
                position.SetPosType(posType);

                positions.Add(position);
            }
        }

        /// <summary>
        /// Public entry point; it forwards to FindPickListFieldsCore.
        /// </summary>
        internal bool FindPickListFields(string language, QuanoTec.Sys.Model.SysSetForm form, QuanoTec.Sys.Model.SysPickList pickList, out QuanoTec.Sys.Model.SysSetFormField pickListField, out QuanoTec.Sys.Model.SysSetFormField textField, ref StringBuilder msg)
        {
            return FindPickListFieldsCore(language, form, pickList, out pickListField, out textField, ref msg);

        }

        /// <summary>
        /// Scans the form's fields for two of them: the first inputtext field, and the first
        /// picklist, radiolist or checkboxlist field whose data attribute in its Html names
        /// pickList.SerialNo. It returns true even if either is not found, leaving that output
        /// null. It returns false only on validation or loading failure.
        /// </summary>
        bool FindPickListFieldsCore(string language, QuanoTec.Sys.Model.SysSetForm form, QuanoTec.Sys.Model.SysPickList pickList, out QuanoTec.Sys.Model.SysSetFormField pickListField, out QuanoTec.Sys.Model.SysSetFormField textField, ref StringBuilder msg)
        {
            pickListField = null;
            textField = null;
            if (InputValidator.RequireNotNull(language, form, ResourceKeys.aqkl(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, form.SerialNo, ResourceKeys.amkp(), ref msg) == false)
            {
                return false;
            }

            List<QuanoTec.Sys.Model.SysSetFormField> fields;
            var query = new QuanoTec.Sys.Model.SysSetFormField() { FormSNO = form.SerialNo };

            if (FormFieldService.Instance.LoadByForm(language, query, out fields, ref msg) == false)
            {
                return false;
            }

            foreach (var field in fields)
            {
                // Only the first text input is kept; later ones are ignored.
                if (textField == null && field.TagType == QuanoTec.Sys.Model.TagType.inputtext)
                {
                    textField = field;
                }

                if (field.TagType == QuanoTec.Sys.Model.TagType.picklist
                    || field.TagType == QuanoTec.Sys.Model.TagType.radiolist
                    || field.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
                {
                    // The field's Html is parsed into attributes, and the value under this
                    // resource key is compared with the pick list's serial number.
                    var dataFieldName = HtmlAttributes.Parse(field.Html)[ResourceKeys.ampe()];

                    if (pickListField == null && pickList.SerialNo.Equals(dataFieldName) == true)
                    {
                        pickListField = field;
                    }

                    // The early exit is checked only on list-type fields, so a loop that has
                    // already found both stops at the next list-type field.
                    if (textField != null && pickListField != null)
                    {
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Public entry point; it forwards to GetPickListsCore.
        /// </summary>
        internal bool GetPickLists(string language, QuanoTec.Sys.Model.SysSetForm form, out List<QuanoTec.Sys.Model.SysPickList> pickLists, ref StringBuilder msg)
        {
            return GetPickListsCore(language, form, out pickLists, ref msg);
        }

        /// <summary>
        /// Collects the pick lists referenced by the form's picklist, radiolist and checkboxlist
        /// fields. Fields without a PickListSNO, or whose pick list cannot be fetched, are skipped.
        /// It returns false only if validation fails (pickLists is null) or the fields cannot be
        /// loaded (pickLists is empty).
        /// </summary>
        internal bool GetPickListsCore(string language, QuanoTec.Sys.Model.SysSetForm form, out List<QuanoTec.Sys.Model.SysPickList> pickLists, ref StringBuilder msg)
        {
            pickLists = null;
            if (InputValidator.RequireNotNull(language, form, ResourceKeys.aqkl(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, form.SerialNo, ResourceKeys.amkp(), ref msg) == false)
            {
                return false;
            }

            pickLists = new List<QuanoTec.Sys.Model.SysPickList>();
            List<QuanoTec.Sys.Model.SysSetFormField> fields;
            var query = new QuanoTec.Sys.Model.SysSetFormField() { FormSNO = form.SerialNo };

            if (FormFieldService.Instance.LoadByForm(language, query, out fields, ref msg))
            {
                foreach (var field in fields)
                {
                    if (field.TagType == QuanoTec.Sys.Model.TagType.picklist
                               || field.TagType == QuanoTec.Sys.Model.TagType.radiolist
                               || field.TagType == QuanoTec.Sys.Model.TagType.checkboxlist)
                    {
                        if (!string.IsNullOrEmpty(field.PickListSNO))
                        {
                            QuanoTec.Sys.Model.SysPickList pickList;
                            var pickListQuery = new QuanoTec.Sys.Model.SysPickList() { SerialNo = field.PickListSNO };

                            if (PickListService.Instance.FetchRecord(language, pickListQuery, out pickList, ref msg))
                            {
                                // Default lists go to the front, so the last default seen ends up
                                // first. For fields A (default), B and C (default) in load order,
                                // the result is C, A, B.
                                if (field.IsDefultPickList)
                                {
                                    pickLists.Insert(0, pickList);
                                }
                                else
                                {
                                    pickLists.Add(pickList);
                                }
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Public entry point; it forwards to RenderFieldsCore.
        /// </summary>
        internal bool RenderFields(string language, string formSno, string emptyHtml, ref StringBuilder output, ref StringBuilder msg)
        {
            return RenderFieldsCore(language, formSno, emptyHtml, ref output, ref msg);

        }

        /// <summary>
        /// Concatenates the Html of the form's fields in the order LoadFieldsOrdered returns them
        /// and appends the result to output. If the form has no fields, emptyHtml is appended
        /// instead. Only a failed load returns false.
        /// </summary>
        bool RenderFieldsCore(string language, string formSno, string emptyHtml, ref StringBuilder output, ref StringBuilder msg)
        {
            List<QuanoTec.Sys.Model.SysSetFormField> fields;
            var query = new QuanoTec.Sys.Model.SysSetFormField() { FormSNO = formSno };

            if (FormFieldService.Instance.LoadFieldsOrdered(language, query, out fields, ref msg) == false)
            {
                return false;
            }

            // The empty case still counts as success, with emptyHtml as the rendered result.
            if (fields.Count == 0)
            {
                output.Append(emptyHtml);
                return true;
            }

            var html = new StringBuilder();
            foreach (var field in fields)
            {
                // Non-column fields are appended unchanged.
                if (field.IsColumn == false)
                {
                    html.Append(field.Html);
                }
                else if (!string.IsNullOrEmpty(field.Html))
                {
                    //插入列元素Id
                    var index = field.Html.IndexOf(ResourceKeys.aiym());
                    // The id fragment is inserted only when the marker appears after the first
                    // character. A marker at index 0, or no marker at all (-1), leaves the Html as
                    // it is. For a marker at index 6, the prefix key text, SerialNo and suffix key
                    // text are inserted at position 6.
                    if (index > 0)
                    {
                        // This changes the loaded field object itself, not just the rendered
                        // output.
                        field.Html = field.Html.Insert(index, ResourceKeys.aqph() + field.SerialNo + ResourceKeys.aiww());
                    }
                    html.Append(field.Html);//直接使用右侧属性内容
                }
            }

            var s = html.ToString();

            output.Append(s);

            return true;
        }

        /// <summary>
        /// Hook called after a form is added, and after an update that changes RowCssRule. It does
        /// no work and always succeeds.
        /// </summary>
        internal bool OnFormAdded(string language, QuanoTec.Sys.Model.SysSetForm form, ref StringBuilder msg)
        {
            return true;
        }

        /// <summary>
        /// Orders positions by ascending offset in place with a compare-and-swap double loop
        /// (O(n²)). After each outer pass, slot outer holds the smallest remaining offset. Equal
        /// offsets are never swapped.
        /// </summary>
        void SortByOffset(List<HtmlPosition> positions)
        {
            for (var outer = 0; outer < positions.Count; outer++)
            {
                for (var inner = outer + 1; inner < positions.Count; inner++)
                {
                    if (positions[outer].GetOffset() > positions[inner].GetOffset())
                    {
                        var swap = positions[inner];
                        positions[inner] = positions[outer];
                        positions[outer] = swap;
                    }
                }
            }
        }

        //确保所有文本都包含在内，其余部分以HtmlBlockType.Text的形式补充
        void FillTextBlocks(string html, HtmlBlock source, HtmlBlock target)
        {
            // With children, every non-blank gap before, between and after them becomes a Text
            // block in target, interleaved with clones of the children in order. Without children,
            // only a Textarea, Select, CusControl or VData source adds a Text block for the
            // content between its opening and closing.
            if (source.GetChildren().Count > 0)
            {
                for (var p = 0; p < source.GetChildren().Count; p++)
                {
                    var child = source.GetChildren()[p];
                    HtmlPosition previous = null;

                    if (p == 0)
                    {
                        // The first gap is measured from the parent's opening position.
                        previous = source.GetEnd();
                    }
                    else
                    {
                        previous = source.GetChildren()[p - 1].GetStart();
                    }

                    // The gap starts right after the previous closing position and ends at this
                    // child's opening offset.
                    var from = previous.GetOffset() + previous.GetLength();
                    var to = child.GetEnd().GetOffset();

                    if (to > from)
                    {
                        // Trimming only decides whether the gap is worth keeping and sets the
                        // stored value. Offset and length still describe the untrimmed gap.
                        var text = html.Substring(from, to - from).Trim();
                        if (text.Length > 0)
                        {
                            var textHead = new HtmlPosition();
                            textHead.SetOffset(from);
                            textHead.SetLength(to - from);
                            textHead.SetValue(text);
                            textHead.SetPosType(QuanoTec.Sys.Model.HtmlPosType.Text);

                            var textBlock = new HtmlBlock();
                            textBlock.SetEnd(textHead);

                            var textTail = new HtmlPosition();
                            textTail.SetOffset(to);
                            textTail.SetPosType(QuanoTec.Sys.Model.HtmlPosType.Text);
                            textBlock.SetStart(textTail);
                            textBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.Text);

                            target.GetChildren().Add(textBlock);
                        }
                    }

                    // Children are cloned, not shared, into target.
                    var copy = child.Clone();
                    target.GetChildren().Add(copy);
                }

                //添加childNodes最后一个节点右侧的内容【无论节点在何类型】
                var last = source.GetChildren()[source.GetChildren().Count - 1];
                // The trailing gap runs from the end of the last child to the parent's closing
                // offset, which for the root is html.Length.
                var tailFrom = last.GetStart().GetOffset() + last.GetStart().GetLength();
                var tailTo = source.GetStart().GetOffset();

                if (tailTo > tailFrom)
                {
                    var tailText = html.Substring(tailFrom, tailTo - tailFrom).Trim();
                    if (tailText.Length > 0)
                    {
                        var tailHead = new HtmlPosition();
                        tailHead.SetOffset(tailFrom);
                        tailHead.SetLength(tailTo - tailFrom);
                        tailHead.SetValue(tailText);
                        tailHead.SetPosType(QuanoTec.Sys.Model.HtmlPosType.Text);

                        var tailBlock = new HtmlBlock();
                        tailBlock.SetEnd(tailHead);

                        var tailEnd = new HtmlPosition();
                        tailEnd.SetOffset(tailTo);
                        tailEnd.SetPosType(QuanoTec.Sys.Model.HtmlPosType.Text);
                        tailBlock.SetStart(tailEnd);
                        tailBlock.SetKind(QuanoTec.Sys.Model.HtmlBlockType.Text);

                        target.GetChildren().Add(tailBlock);
                    }
                }
            }

            //只有两个元素【不会混合类型】，类型Textarea，Select，CusControl，VData有可能出现只有开始元素没有结束元素
            else if (source.GetKind() == QuanoTec.Sys.Model.HtmlBlockType.Textarea ||
                     source.GetKind() == QuanoTec.Sys.Model.HtmlBlockType.Select ||
                     source.GetKind() == QuanoTec.Sys.Model.HtmlBlockType.CusControl ||
                     source.GetKind() == QuanoTec.Sys.Model.HtmlBlockType.VData)
            {
                // A block of one of these kinds may have an opening without a closing, and then no
                // inner text is taken.
                if (source.GetStart() != null)
                {
                    // The inner text runs from the end of the opening tag to the closing offset
                    // and is kept untrimmed, even if it is only whitespace.
                    var innerFrom = source.GetEnd().GetOffset() + source.GetEnd().GetLength();

                    if (source.GetStart().GetOffset() > innerFrom)
                    {
                        var innerLength = source.GetStart().GetOffset() - innerFrom;
                        var innerText = new HtmlPosition();
                        innerText.SetOffset(innerFrom);
                        innerText.SetLength(innerLength);
                        innerText.SetValue(html.Substring(innerFrom, innerLength));
                        innerText.SetPosType(QuanoTec.Sys.Model.HtmlPosType.Text);

                        var innerBlock = new HtmlBlock();
                        innerBlock.SetEnd(innerText);
                        innerBlock.SetKind(HtmlBlockType.Text);

                        target.GetChildren().Add(innerBlock);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the form only if it already exists. Renaming the form or changing its ListLevel
        /// makes dependent formulas get re-checked; changing RowCssRule calls OnFormAdded.
        /// </summary>
        internal override bool UpdateRecord(string language, QuanoTec.Sys.Model.SysSetForm form, ref StringBuilder msg)
        {
            QuanoTec.Sys.Model.SysSetForm stored;
            if (FetchRecord(language, form, out stored, ref msg))
            {
                form.RowCssRule = Storage.TextHelper.TrimSuffix(form.RowCssRule);
                QuanoTec.Sys.Model.SysSetForm updated;
                ZmHashList affected = null;
                // A ListLevel change is treated like a rename and triggers the same formula
                // re-checks.
                var nameChanged = stored.Name != form.Name || !(stored.ListLevel == form.ListLevel);
                if (nameChanged)
                {
                    // Dependent formula items are looked up before the update writes the new name.
                    affected = FormularForm.QueryFormulaItems(form.SerialNo);
                }

                if (Update(language, form, out updated, true, ref msg))
                {
                    // The extra field update runs with fullUpdate false, and its result is
                    // ignored.
                    DALInstance.UpdateFields(form, false, ref msg);
                    // The stored rule is compared with the trimmed new rule; AddRecord stores
                    // trimmed values.
                    if (stored.RowCssRule != form.RowCssRule)
                    {
                        OnFormAdded(language, form, ref msg);
                    }

                    if (nameChanged)
                    {
                        // Re-checks the formulas collected before the update, passing two empty
                        // lists, then runs the list check for this form, whose result is returned.
                        FormularForm.CheckFormulaCall(ResourceKeys.ahvg(), new ZmHashList(), new ZmHashList(), affected, msg);
                        return FormularForm.RunFormulaListCheck(ResourceKeys.aiij(), form.SerialNo, msg);
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the forms of one application straight from the data layer, without validation.
        /// </summary>
        internal bool LoadFormList(string language, string appNo, out List<QuanoTec.Sys.Model.SysSetForm> forms, ref StringBuilder msg)
        {
            return DALInstance.SelectListByAppNO(language, appNo, out forms, ref msg);

        }

        /// <summary>
        /// Validates the form and its serial number, then writes its fields through the data layer.
        /// fullUpdate is passed through to decide how much is written.
        /// </summary>
        internal bool SaveForm(string language, QuanoTec.Sys.Model.SysSetForm form, bool fullUpdate, ref StringBuilder msg)
        {
            if (InputValidator.RequireNotNull(language, form, ResourceKeys.apxy(), ref msg) == false
                || InputValidator.RequireNonEmpty(language, form.SerialNo, ResourceKeys.aiky(), ref msg) == false
                || DALInstance.UpdateFields(form, fullUpdate, ref msg) == false)
            {
                return false;
            }

            return true;
        }

        //处理子表单团
        internal bool DeleteSubFormTree(string language, QuanoTec.Sys.Model.SysSetSubForm subForm, ref StringBuilder msg)
        {
            // Deletes the form named by subForm.SubFormSNO, its backing table (the one whose
            // serial number is the form's SearchFilter), and recursively every subform beneath it.
            // Always returns true; failures only add to msg.
            var children = new List<QuanoTec.Sys.Model.SysSetSubForm>();
            QuanoTec.Sys.Model.SysSetForm form = null;

            //查找子表单
            if (SetFormService.Instance.FetchRecord(language, new QuanoTec.Sys.Model.SysSetForm() { SerialNo = subForm.SubFormSNO }, out form, ref msg))
            {
                //查找子表单关联的子表单
                List<QuanoTec.Sys.Model.SysSetSubForm> related;
                // Child links are collected before the form is removed, because RemoveRecord
                // deletes the SysSetSubForm rows whose SubFormCode is this form's serial number.
                if (SetSubFormService.Instance.QuerySubForms(language, new QuanoTec.Sys.Model.SysSetSubForm() { SubFormCode = form.SerialNo }, out related, ref msg))
                {
                    children.AddRange(related);
                }

                // The table is removed only if the form was removed.
                if (SetFormService.Instance.RemoveRecord(language, form, ref msg))//删除表单
                {
                    //尝试删除表
                    QuanoTec.Sys.Model.SysSetTable table = null;
                    // The form's SearchFilter value is used as the serial number of its table.
                    if (SetTableService.Instance.FetchRecord(language, new QuanoTec.Sys.Model.SysSetTable() { SerialNo = form.SearchFilter }, out table, ref msg))
                    {
                        SetTableService.Instance.RemoveRecord(language, table, ref msg);
                    }
                }
            }

            // Runs even if the form could not be fetched; children is then empty and nothing
            // recurses.
            if (children != null && children.Count > 0)
            {
                foreach (var child in children)
                {
                    //递归
                    DeleteSubFormTree(language, child, ref msg);
                }
            }

            // Recursion goes as deep as the chain of subforms, and each level always reports
            // success.
            return true;
        }

    }
}
