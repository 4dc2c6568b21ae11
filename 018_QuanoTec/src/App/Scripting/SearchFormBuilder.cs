/*
 * Adds quick-search inputs to a list page's search panel. For each form field flagged QuickSearch,
 * it builds one or two field models based on the field's tag type and registers them with the
 * panel as a range pair, a row or a single row. Each model is made through CreateFieldModel with a
 * factory lambda that creates and styles the concrete tag. The writer's file base name is fixed
 * text, and its root scroller mode comes from the page's form definition.
 */
using Containers;
using Core;
using Core2;
using DataAccess2;
using Models;
using QuanoTec.Design;
using QuanoTec.Sys.Model;

namespace App.Scripting
{
    internal class SearchFormBuilder : ListPageBase
    {
        internal override void InitializeWriter()
        {
            // The name is set before base initialization here; FreePageBuilder sets its name only
            // after base.InitializeWriter.
            SetFileBaseName(SheetCodeGenerator.ClosingText);
            base.InitializeWriter();
        }

        /// <summary>
        /// The scroller mode is read from the form of the page definition, not from a free page as
        /// in FreePageBuilder.
        /// </summary>
        protected override RootScrollerType RootScroller() => PageDefinition().Form().RootScrollerMode;

        protected override void OnConfigureExtraArea(SearchPanel panel, PageViewModel page)
        {
            // Fields whose QuickSearch flag is false add nothing to the panel, and neither do
            // quick-search fields with a tag type not handled below.
            foreach (string key in page.FormFieldMap().Keys)
            {
                SysSetFormField field = page.FormFieldMap()[key];
                if (field.QuickSearch)
                {
                    // filter is the composed table and display binding: it is passed first to
                    // every CreateFieldModel call, prefixes the style classes of range inputs, and
                    // is embedded in the picklist's two-way binding.
                    string tableName = page.TableOrTargetName();
                    string displayName = page.GetDisplayName(field.SerialNo);
                    string filter = NameHelpers.ComposeBinding(tableName, displayName);
                    string condition = ResourceKeys.ahpr();
                    if (!string.IsNullOrEmpty(field.PropValue2Column))
                    {
                        // Without PropValue2Column the condition stays the ahpr() text; otherwise only the
                        // leading part of PropValue2Column is used.
                        condition = BoolConditionsInfo.GetLeadingPart(field.PropValue2Column, true);
                    }

                    // Numbers get two models sharing one filter; the sixth argument is true for
                    // both, the seventh is false for the lower input and true for the upper one,
                    // and the style class suffixes bvjy() and bvjz() tell them apart.
                    if (field.TagType == TagType.inputnumber)
                    {
                        // field and filter are declared inside the loop body, so each lambda
                        // captures this field's values even if it runs after the loop has moved
                        // on.
                        BaseModel from = CreateFieldModel(filter, tableName, displayName, field, ResourceKeys.avxn(), true, false, () =>
                        {
                            NumberInputTag tag = new NumberInputTag();
                            tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzme()));
                            tag.SetStyleClass(string.Concat(filter, ResourceKeys.bvjy()));
                            return tag;
                        });
                        BaseModel to = CreateFieldModel(filter, tableName, displayName, field, ResourceKeys.avxn(), true, true, () =>
                        {
                            NumberInputTag tag = new NumberInputTag();
                            tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzme()));
                            tag.SetStyleClass(string.Concat(filter, ResourceKeys.bvjz()));
                            return tag;
                        });
                        panel.AddPair(field.Name, from, to, condition, false);
                    }
                    else if (field.TagType == TagType.ctrdate || field.TagType == TagType.ctrdatetime)
                    {
                        BaseModel from = CreateFieldModel(filter, tableName, displayName, field, ResourceKeys.avxo(), true, false, () =>
                        {
                            // A DateTag is made first, but for DATETIME columns it is replaced by
                            // a DateTimeTag with its own value text, so only the replacing tag's
                            // text and style class are returned.
                            ComponentModel2 tag = new DateTag();
                            tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzly()));
                            if (field.DataType == DbCommonDataType.DATETIME)
                            {
                                tag = new DateTimeTag();
                                tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzlz()));
                            }
                            tag.SetStyleClass(string.Concat(filter, ResourceKeys.bvjy()));
                            return tag;
                        });
                        BaseModel to = CreateFieldModel(filter, tableName, displayName, field, ResourceKeys.avxo(), true, true, () =>
                        {
                            ComponentModel2 tag = new DateTag();
                            tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzly()));
                            if (field.DataType == DbCommonDataType.DATETIME)
                            {
                                tag = new DateTimeTag();
                                tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzlz()));
                            }
                            tag.SetStyleClass(string.Concat(filter, ResourceKeys.bvjz()));
                            return tag;
                        });
                        panel.AddPair(field.Name, from, to, condition, false);
                    }
                    else if (field.TagType == TagType.inputtext)
                    {
                        // Text fields are a single input: both flags are false, no style class is
                        // set, and the model is added with AddRow rather than as a pair.
                        BaseModel text = CreateFieldModel(filter, tableName, displayName, field, ResourceKeys.avxn(), false, false, () =>
                        {
                            TextInputTag tag = new TextInputTag();
                            tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzmf()));
                            return tag;
                        });
                        panel.AddRow(field.Name, text, condition, false);
                    }
                    else if (field.TagType == TagType.picklist)
                    {
                        BaseModel pickList = CreateFieldModel(filter, tableName, displayName, field, ResourceKeys.avxo(), false, false, () =>
                        {
                            PickListTag tag = new PickListTag();
                            tag.SetValueText(string.Concat(tag.GetValueText(), ResourceKeys.bzlx()));
                            string pickListSno = field.PickListSNO;
                            // Both the bound state and the binding id are looked up in the project
                            // context by the field's PickListSNO.
                            tag.SetIsBound(ProjectContext().GetContextInfo().IsNodeHidden(pickListSno));
                            tag.SetBindingId(ProjectContext().GetContextInfo().GetTitle(pickListSno));
                            // The two-way binding on bowl() is skipped for the override types
                            // RemoveAndAddProp and ReserveAndAddProp and added for every other
                            // search override type.
                            if (field.PropSearchOverrideType != PropOverrideType.RemoveAndAddProp && field.PropSearchOverrideType != PropOverrideType.ReserveAndAddProp)
                            {
                                tag.AddTwoWayBindingRaw(ResourceKeys.bowl(), string.Concat(ResourceKeys.aqcf(), filter, SheetCodeGenerator.LeadingText, ResourceKeys.aqcg()));
                            }
                            return tag;
                        });
                        // Picklists are added with AddSingleRow, while text fields use AddRow.
                        panel.AddSingleRow(field.Name, pickList, condition, false);
                    }
                }
            }
        }
    }
}
