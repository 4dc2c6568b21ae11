/*
 * Renders a shared property editor for one list or report column as Vue markup built from Element
 * UI components: three el-tab-pane blocks, each holding form items bound to properties of a
 * client-side formData object. ExecuteAsync writes everything in one pass, in document order.
 * Literal markup chunks alternate with select controls from Html extension helpers, which are fed
 * option tables from ViewData or static PickListUtil lists, and with labels localized through
 * Lang.GetString using the CultureTag entry from ViewData. The server makes no visibility
 * decisions. Every v-if expression, handler name and computed property is written verbatim, and
 * the hosting Vue instance must define them.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebStart.Helpers;
    /// <summary>
    /// The Identifier metadata ties this class to the shared CommonListField view path, which is
    /// how the Razor view engine finds the class when a controller or another view asks for that
    /// view. CreateNewOnMetadataUpdate tells the runtime to create a new type, rather than patch
    /// this one in place, when the view changes during a metadata update.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/CommonListField.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_CommonListField : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
    // With no layout, only this markup is written. The result is a fragment of el-tab-pane
    // elements meant to sit inside an el-tabs and el-form supplied by whatever view includes it,
    // not a full page.
    Layout = null;
    // The as-cast yields null when the CultureTag entry is missing or is not a string, rather than
    // throwing. That value is passed unchanged to every Lang.GetString call below. Nine labels are
    // localized this way, while the rest are fixed literal text.
    var langCulturetag = ViewData["CultureTag"] as string;

// Opens the first tab pane (name id_adv). The name is what el-tabs uses to identify and switch
// panes. The bool-condition-editor holds the field's visibility condition in formData.Vscript and
// reports variables through the host's listConditionsSetVariable handler. The ref lets the host
// reach that editor through $refs. The mapping-type select takes its options from the host's
// mappingTypeOptions and calls fieldMappingTypeChanged on change. The isMappingType flags tested
// by later v-if attributes depend on this choice.
WriteLiteral("\r\n<el-tab-pane name=\"id_adv\" label=\"高级\">\r\n\r\n    \r\n    <el-form-item class=\"form-group\" label=\"条件显示\" prop=\"Vscript\">\r\n        <bool-condition-editor ref=\"refVscript\" v-model=\"formData.Vscript\" id=\"id_Vscript\" field=\"fieldVscript\" v-on:setvariable=\"listConditionsSetVariable\"></bool-condition-editor>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"映射类型\" prop=\"MappingType\">\r\n        <el-select v-model=\"formData.MappingType\" id=\'id_MappingType\' class=\'zm-form-select-control\'\r\n                v-on:change=\'fieldMappingTypeChanged\'>\r\n            <el-option v-for=\"item in mappingTypeOptions\"\r\n                    :key=\"item.value\"\r\n                    :label=\"item.label\"\r\n                    :value=\"item.value\">\r\n                {{item.label}}\r\n            </el-option>\r\n        </el-select>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingTypePickList\" label=\"映射字典\" prop=\"PickListSNO\">\r\n        ");
   // The explicit cast throws InvalidCastException if ViewData holds PlAllPickLists as anything
   // other than string[,], while a missing entry casts to null. The last argument carries a Vue
   // :disabled binding as text, so the picker is greyed out whenever the host's isReportField is
   // false. The handler name pickListSNOChanged must exist as a method on the host instance.
   Write(Html.ElSelectFilterClear("id_PickListSNO", (string[,])ViewData["PlAllPickLists"], "formData.PickListSNO", null, "pickListSNOChanged", false, " :disabled=\'!isReportField\' "));
// The tracking-bar group (main form, sub form, value field and the two formulas) shows only when
// all three flags isReportField, isMappingTypeTrackingBar and notSupportFieldShow are true. Each
// of its form items repeats the same condition.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" id=\"fg_StatusTrackingFormSNO\" v-if=\"isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow\" label=\"主表单\" prop=\"StatusTrackingFormSNO\">\r\n        ");
   // PlAllFormLists feeds four selects in this view: tracking main form, tracking sub form,
   // reference main form and reference sub form. All four offer the same list of forms, so a
   // change to that ViewData entry affects all of them.
   Write(Html.ElSelect("id_StatusTrackingFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.StatusTrackingFormSNO", null, null, false, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" id=\"fg_StatusTrackingSubFormSNO\" v-if=\"isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow\" label=\"子表单\" prop=\"StatusTrackingSubFormSNO\">\r\n        ");
   Write(Html.ElSelect("id_StatusTrackingSubFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.StatusTrackingSubFormSNO", null, null, false, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" id=\"fg_StatusTrackingFieldSNO\" v-if=\"isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow\" label=\"状态跟踪值字段\" prop=\"StatusTrackingFieldSNO\">\r\n        ");
   // Uses the static Sys_Na list instead of ViewData. This select, like the two reference field
   // selects below, renders without any controller-supplied options.
   Write(Html.ElSelect("id_StatusTrackingFieldSNO", QuanoTec.Util.PickListUtil.Sys_Na, "formData.StatusTrackingFieldSNO", null, null, false, ""));
// The form item's tag is left open at the end of this chunk, without a label, so that the
// following BeginWriteAttribute can append a localized label attribute before the prop attribute
// closes the tag.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow\" id=\"fg_StatusTrackingAcvFormula\" label=\"状态跟踪生效公式\" prop=\"StatusTrackingAcvFormula\">\r\n\r\n        <el-input v-model=\"formData.StatusTrackingAcvFormula\" id=\"id_StatusTrackingAcvFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow\" id=\"fg_StatusTrackingTextFormula\"");
// Arguments are the attribute name, the prefix text with its offset, the suffix with its offset,
// and a count of one value. Worked offsets: the prefix ` label="` is 8 characters, so the value
// starts at 2726 + 8 = 2734. Its length is 2847 − 2734 = 113, so the suffix starts right after it.
// These positions describe the .cshtml source. The emitted text depends only on the strings.
BeginWriteAttribute("label", " label=\"", 2726, "\"", 2847, 1);
// The final false marks the value as non-literal, so the looked-up text is HTML-encoded before
// output. With an empty prefix, a null value suppresses the whole label attribute, so a missing
// resource key yields a form item with no label at all.
WriteAttributeValue("", 2734, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_Report_Status_Tracking_Content_Formula"), 2734, 113, false);
// Closes the attribute by writing the closing quote suffix. It must follow the matching
// BeginWriteAttribute and WriteAttributeValue, or the attribute-writing state of the page would be
// left unbalanced.
EndWriteAttribute();
// The reference group (main form, sub form, title field, complement flag, text field) depends on
// isReportField and isMappingTypeReference. The reference text formula further down also requires
// notSupportFieldShow.
WriteLiteral(" prop=\"StatusTrackingTextFormula\">\r\n\r\n        <el-input v-model=\"formData.StatusTrackingTextFormula\" id=\"id_StatusTrackingTextFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeReference\" id=\"fg_ReferenceFormSNO\" label=\"主表单\" prop=\"ReferenceFormSNO\">\r\n\r\n        ");
   Write(Html.ElSelect("id_ReferenceFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.ReferenceFormSNO", null, null, false, ""));
WriteLiteral("\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeReference\" id=\"fg_ReferenceSubFormSNO\" label=\"子表单\" prop=\"ReferenceSubFormSNO\">\r\n\r\n        ");
   Write(Html.ElSelect("id_ReferenceSubFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.ReferenceSubFormSNO", null, null, false, ""));
WriteLiteral("\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeReference\" id=\"fg_ReferenceTitleFieldSNO\" label=\"引用显示值字段\" prop=\"ReferenceTitleFieldSNO\">\r\n\r\n        ");
   Write(Html.ElSelect("id_ReferenceTitleFieldSNO", QuanoTec.Util.PickListUtil.Sys_Na, "formData.ReferenceTitleFieldSNO", null, null, false, ""));
WriteLiteral("\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeReference\" id=\"fg_ReferenceIsComplementTitleFields\"");
// Same pattern as the earlier label. 4092 = 4084 + 8 skips the ` label="` prefix, and 4209 − 4092
// = 117 is the length of the lookup expression in the source.
BeginWriteAttribute("label", " label=\"", 4084, "\"", 4209, 1);
WriteAttributeValue("", 4092, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_Reference_Title_Fields_Complement_PickList"), 4092, 117, false);
EndWriteAttribute();
WriteLiteral(" prop=\"ReferenceIsComplementTitleFields\">\r\n\r\n        ");
   // ElNumSelect takes one argument fewer than ElSelect, with no boolean before the trailing
   // string. Its options here come from the static Sys_Bool list, and the chosen value is bound to
   // formData.ReferenceIsComplementTitleFields.
   Write(Html.ElNumSelect("id_ReferenceIsComplementTitleFields", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.ReferenceIsComplementTitleFields", null, null, ""));
WriteLiteral("\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&isMappingTypeReference\" id=\"fg_ReferenceTextFieldSNO\" label=\"引用显示标题字段\" prop=\"ReferenceTextFieldSNO\">\r\n\r\n        ");
   Write(Html.ElSelect("id_ReferenceTextFieldSNO", QuanoTec.Util.PickListUtil.Sys_Na, "formData.ReferenceTextFieldSNO", null, null, false, ""));
// Unlike the other reference items, this formula item also needs notSupportFieldShow. A reference
// column can therefore show its title and text field selectors while hiding the formula box.
WriteLiteral("\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&notSupportFieldShow&&isMappingTypeReference\" id=\"fg_ReferenceTextFormula\"");
BeginWriteAttribute("label", " label=\"", 4835, "\"", 4949, 1);
WriteAttributeValue("", 4843, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_Reference_Display_Value_Formula"), 4843, 106, false);
EndWriteAttribute();
// Five checkbox-related items follow, each a plain text input with a localized label: status
// formula, on-checked, on-cancel, batch submit button name and on-batch-submit. All five share the
// condition isReportField && notSupportFieldShow && isMappingTypeCheckBox, so they appear and
// disappear together.
WriteLiteral(" prop=\"ReferenceTextFormula\">\r\n\r\n        <el-input v-model=\"formData.ReferenceTextFormula\" id=\"id_ReferenceTextFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&notSupportFieldShow&&isMappingTypeCheckBox\" id=\"fg_CheckBoxStatusFormula\"");
BeginWriteAttribute("label", " label=\"", 5299, "\"", 5405, 1);
WriteAttributeValue("", 5307, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_CheckBox_Status_Formula"), 5307, 98, false);
EndWriteAttribute();
WriteLiteral(" prop=\"CheckBoxStatusFormula\">\r\n\r\n        <el-input v-model=\"formData.CheckBoxStatusFormula\" id=\"id_CheckBoxStatusFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&notSupportFieldShow&&isMappingTypeCheckBox\" id=\"fg_CheckBoxOnCheckedFormula\"");
BeginWriteAttribute("label", " label=\"", 5761, "\"", 5871, 1);
WriteAttributeValue("", 5769, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_CheckBox_On_Checked_Formula"), 5769, 102, false);
EndWriteAttribute();
WriteLiteral(" prop=\"CheckBoxOnCheckedFormula\">\r\n\r\n        <el-input v-model=\"formData.CheckBoxOnCheckedFormula\" id=\"id_CheckBoxOnCheckedFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&notSupportFieldShow&&isMappingTypeCheckBox\" id=\"fg_CheckBoxOnCancelFormula\"");
BeginWriteAttribute("label", " label=\"", 6235, "\"", 6344, 1);
WriteAttributeValue("", 6243, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_CheckBox_On_Cancel_Formula"), 6243, 101, false);
EndWriteAttribute();
WriteLiteral(" prop=\"CheckBoxOnCancelFormula\">\r\n\r\n        <el-input v-model=\"formData.CheckBoxOnCancelFormula\" id=\"id_CheckBoxOnCancelFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&notSupportFieldShow&&isMappingTypeCheckBox\" id=\"fg_CheckBoxBatchSubmitButtonName\"");
BeginWriteAttribute("label", " label=\"", 6711, "\"", 6827, 1);
WriteAttributeValue("", 6719, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_CheckBox_Batch_Submit_Button_Name"), 6719, 108, false);
EndWriteAttribute();
WriteLiteral(" prop=\"CheckBoxBatchSubmitButtonName\">\r\n\r\n        <el-input v-model=\"formData.CheckBoxBatchSubmitButtonName\" id=\"id_CheckBoxBatchSubmitButtonName\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isReportField&&notSupportFieldShow&&isMappingTypeCheckBox\" id=\"fg_CheckBoxOnBatchSubmitFormula\"");
BeginWriteAttribute("label", " label=\"", 7211, "\"", 7326, 1);
WriteAttributeValue("", 7219, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_CheckBox_On_Batch_Submit_Formula"), 7219, 107, false);
EndWriteAttribute();
// The custom-control items depend only on isMappingCusControl and not on isReportField, so they
// show for both report and non-report fields whenever the host reports a custom-control mapping.
WriteLiteral(" prop=\"CheckBoxOnBatchSubmitFormula\">\r\n        <el-input v-model=\"formData.CheckBoxOnBatchSubmitFormula\" id=\"id_CheckBoxOnBatchSubmitFormula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingCusControl\" label=\"自定义组件名\" prop=\"CusCtrName\">\r\n        <el-input v-model=\"formData.CusCtrName\" id=\"id_CusCtrName\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingCusControl\" label=\"文本内容绑定\" prop=\"CusCtrTextType\">\r\n        ");
   // The text-property input written next is shown only when formData.CusCtrTextType == 2. That
   // means Sys_CusCtrTextType must supply a value that compares equal to 2. JavaScript's loose ==
   // also accepts the string "2".
   Write(Html.ElNumSelect("id_CusCtrTextType", QuanoTec.Util.PickListUtil.Sys_CusCtrTextType, "formData.CusCtrTextType", null, null, ""));
// The popup-link items use isMappingTypePopUpLink. The link button shows the host's tabLinkText
// and opens the host's linkDlgSelectShow dialog. Both the button item and the link-type item below
// carry prop CtrDynType, so el-form validation and reset refer to the same model key for both.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingCusControl&&formData.CusCtrTextType==2\" label=\"文本绑定属性\" prop=\"CusCtrTextProp\">\r\n        <el-input v-model=\"formData.CusCtrTextProp\" id=\"id_CusCtrTextProp\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingTypePopUpLink\" label=\"链接地址\" prop=\"CtrDynType\">\r\n        <el-button class=\"btnIconFile\" type=\"text\" v-on:click=\"linkDlgSelectShow\">{{tabLinkText}}</el-button>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingTypePopUpLink\" label=\"弹出链接类型\" prop=\"CtrDynType\">\r\n        ");
   Write(Html.ElNumSelect("id_CtrDynType", QuanoTec.Util.PickListUtil.SysCtrDynType, "formData.CtrDynType", null, null, ""));
// The flow-js-editor receives its parameter list from the host's parametersList('convertScript'),
// the same key used for the click-action editor later. typekey and subkey identify which script is
// being edited. PropOverrideType below is always visible and decides, through the host's
// hasPropKeyVal, whether the six name/value rows appear.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isMappingTypePopUpLink\" label=\"弹出链接前\" prop=\"OnPreClickFormula\">\r\n        <flow-js-editor sname=\"弹出链接前\" id=\'id_OnPreClickFormula\' v-model=\"formData.OnPreClickFormula\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'convertScript\')\" v-bind:typekey=\"typeKey\" subkey=\"OnPreClickFormula\"></flow-js-editor>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"属性类型\" prop=\"PropOverrideType\">\r\n        ");
   // SysPropOverrideType also feeds the search tab's SearchPropoverrideType select. The two fields
   // offer identical choices but are bound to separate formData keys.
   Write(Html.ElSelect("id_PropOverrideType", QuanoTec.Util.PickListUtil.SysPropOverrideType, "formData.PropOverrideType", null, null, false, ""));
// Six identical rows bind PropName1..6 and PropValue1..6. Each row places the host-supplied texts
// refKeyValTextTwo, refKeyValTextValueBegin and refKeyValTextValueEnd between and around the two
// inputs, so the separators can change without touching this view.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasPropKeyVal\" label=\"设置属性1\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.PropName1\" id=\"id_PropName1\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.PropValue1\" id=\"id_PropValue1\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasPropKeyVal\" label=\"设置属性2\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.PropName2\" id=\"id_PropName2\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class");
// Consecutive WriteLiteral calls append to the same output, so text split across calls, even in
// the middle of an attribute, comes out as one continuous attribute, here class="ref-set-val-vb".
WriteLiteral("=");
WriteLiteral("\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.PropValue2\" id=\"id_PropValue2\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasPropKeyVal\" label=\"设置属性3\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.PropName3\" id=\"id_PropName3\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.PropValue3\" id=\"id_PropValue3\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasPropKeyVal\"");
WriteLiteral(" label");
WriteLiteral("=\"设置属性4\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.PropName4\" id=\"id_PropName4\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.PropValue4\" id=\"id_PropValue4\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasPropKeyVal\" label=\"设置属性5\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.PropName5\" id=\"id_PropName5\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-mo");
// Again a split inside a token. Together these three chunks produce v-model="formData.PropValue5"
// exactly, so editing one piece alone would corrupt the binding.
WriteLiteral("del=\"form");
WriteLiteral("Data.PropValue5\" id=\"id_PropValue5\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasPropKeyVal\" label=\"设置属性6\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.PropName6\" id=\"id_PropName6\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.PropValue6\" id=\"id_PropValue6\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\"");
// The value formula label is localized through the same attribute-writing sequence, with 13424 =
// 13416 + 8 and a length of 13512 − 13424 = 88. The item shows only when notSupportFieldShow is
// true.
BeginWriteAttribute("label", " label=\"", 13416, "\"", 13512, 1);
WriteAttributeValue("", 13424, QuanoTec.Sys.Resources.Lang.GetString(langCulturetag, "_Value_Formula"), 13424, 88, false);
EndWriteAttribute();
// Click-action items are hidden for popup-link mappings. Those use the link button and the
// pre-click formula above instead of a click function.
WriteLiteral(" prop=\"Formula\">\r\n        <el-input v-model=\"formData.Formula\" id=\"id_Formula\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" v-if=\"!isMappingTypePopUpLink\" label=\"点击动作类型\" prop=\"ClickFunType\">\r\n        ");
   // The dependent items below compare formData.ClickFunType with the literal strings
   // 'UseExistMethod' and 'CreateNewMethod'. FieldClickFunType must use exactly those values, or
   // neither the method-name input nor the click-action editor will ever appear.
   Write(Html.ElSelect("id_ClickFunType", QuanoTec.Util.PickListUtil.FieldClickFunType, "formData.ClickFunType", null, null, false, ""));
// With 'UseExistMethod' the user types the name of an existing method into ClickFunName. With
// 'CreateNewMethod' the user writes a script in OnClickFormula instead. SetListTextScript below is
// gated only by notSupportFieldShow.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"formData.ClickFunType==\'UseExistMethod\'&&!isMappingTypePopUpLink\" label=\"动作方法名称\" prop=\"ClickFunName\">\r\n        <el-input v-model=\"formData.ClickFunName\" id=\"id_ClickFunName\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"(formData.ClickFunType==\'CreateNewMethod\')&&!isMappingTypePopUpLink\" label=\"点击动作\" prop=\"OnClickFormula\">\r\n        <flow-js-editor sname=\"点击动作\" id=\'id_OnClickFormula\' v-model=\"formData.OnClickFormula\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'convertScript\')\" v-bind:typekey=\"typeKey\" subkey=\"OnClickFormula\"></flow-js-editor>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"SetListTextScript\" prop=\"SetListTextScript\">\r\n        <el-input v-model=\"formData.SetListTextScript\" id=\"id_SetListTextScript\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-");
WriteLiteral("width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"统计类型\" prop=\"StatisticsType\">\r\n        ");
   // StatisticsType is always visible. Through the host's hasStatisticsType it decides whether the
   // sync-to-parent items below appear.
   Write(Html.ElSelect("id_StatisticsType", QuanoTec.Util.PickListUtil.RPT_StatisticsType, "formData.StatisticsType", null, null, false, ""));
// The sync-to-parent choice is offered only for non-report fields, because the condition includes
// !isReportField.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasStatisticsType&&!isReportField\" label=\"同步到主字段\" prop=\"StatisticsParentType\">\r\n        ");
   // The parent-field picker below appears only when StatisticsParentType == 1. Sys_YesNo must
   // therefore map its affirmative choice to a value equal to 1. Its options come from the host's
   // parentFieldOptions rather than from a server-side list.
   Write(Html.ElNumSelect("id_StatisticsParentType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.StatisticsParentType", null, null, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasStatisticsType&&(!isReportField)&&formData.StatisticsParentType==1\" label=\"主字段选择\" prop=\"StatisticsParentField\">\r\n         <el-select v-model=\"formData.StatisticsParentField\" id=\'id_StatisticsParentField\' class=\'zm-form-select-control\'>\r\n            <el-option v-for=\"item in parentFieldOptions\"\r\n                           :key=\"item.value\"\r\n                           :label=\"item.label\"\r\n                           :value=\"item.value\">\r\n                    {{item.label}}\r\n                </el-option>\r\n            </el-select>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"表尾文本\" prop=\"FootText\">\r\n        <el-input v-model=\"formData.FootText\" id=\"id_FootText\" type=\"text\" class=\"zm-form-input-control   zm-form-input-control-width\" />\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\"  label=\"列名称绑定\" prop=\"AliasBinding\">\r\n        <el-input v-model=\"formData.AliasBinding\" id=\"id_AliasBinding\" type=\"text\" class=\"zm-form-i");
WriteLiteral("nput-control   zm-form-input-control-width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\"  label=\"必输项\" prop=\"RedDotType\">\r\n        ");
   // RedDotType also uses Sys_YesNo. It is bound numerically through ElNumSelect, like
   // StatisticsParentType, so both fields store the same kind of value.
   Write(Html.ElNumSelect("id_RedDotType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.RedDotType", null, null, ""));
// Closes the advanced pane and opens the search pane (name id_search). Two bool-condition-editors
// hold the search visibility and disabled conditions. Each has its own ref and field name but
// reports through the same listConditionsSetVariable handler as the advanced tab's editor.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\"  label=\"提示内容\" prop=\"Tips\">\r\n        <el-input v-model=\"formData.Tips\" id=\"id_Tips\" type=\"text\" class=\"zm-form-input-control   zm-form-input-control-width\" />\r\n    </el-form-item>\r\n\r\n</el-tab-pane>\r\n<el-tab-pane name=\"id_search\" label=\"搜索\">\r\n    <el-form-item class=\"form-group\" label=\"搜索条件显示\" prop=\"SearchVscript\">\r\n        <bool-condition-editor ref=\"refSearchVscript\" v-model=\"formData.SearchVscript\" id=\"id_SearchVscript\" field=\"fieldSearchVscript\" v-on:setvariable=\"listConditionsSetVariable\"></bool-condition-editor>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"搜索条件禁用\" prop=\"SearchDisabled\">\r\n        <bool-condition-editor ref=\"refSearchDisabled\" v-model=\"formData.SearchDisabled\" id=\"id_SearchDisabled\" field=\"fieldSearchDisabled\" v-on:setvariable=\"listConditionsSetVariable\"></bool-condition-editor>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"搜索标题\" prop=\"SearchTitle\">\r\n        <el-input v-model=\"formData.S");
WriteLiteral("earchTitle\" id=\"id_SearchTitle\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"搜索类名\" prop=\"SearchCls\">\r\n        <el-input v-model=\"formData.SearchCls\" id=\"id_SearchCls\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"搜索组件类型\" prop=\"SearchMappingType\">\r\n        ");
   // SearchFieldMappingType must include the literal value 'CusControl', because that is the only
   // value that reveals the search component name input written next.
   Write(Html.ElSelect("id_SearchMappingType", QuanoTec.Util.PickListUtil.SearchFieldMappingType, "formData.SearchMappingType", null, null, false, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"formData.SearchMappingType==\'CusControl\'\" label=\"搜索组件名\" prop=\"SearchCtrName\">\r\n        <el-input v-model=\"formData.SearchCtrName\" id=\"id_SearchCtrName\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"属性类型\" prop=\"SearchPropoverrideType\">\r\n        ");
   Write(Html.ElSelect("id_SearchPropoverrideType", QuanoTec.Util.PickListUtil.SysPropOverrideType, "formData.SearchPropoverrideType", null, null, false, ""));
// Six search property rows, gated by the host's hasSearchKeyVal, mirror the advanced tab's rows
// but bind SearchPropName1..6 and SearchPropValue1..6. They reuse the same separator texts.
WriteLiteral("\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" v-if=\"hasSearchKeyVal\" label=\"设置属性1\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchPropName1\" id=\"id_SearchPropName1\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.SearchPropValue1\" id=\"id_SearchPropValue1\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasSearchKeyVal\" label=\"设置属性2\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchPropName2\" id=\"id_SearchPropName2\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyVa");
WriteLiteral("lTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input");
WriteLiteral(" ");
WriteLiteral("v-model=\"formData.SearchPropValue2\" id=\"id_SearchPropValue2\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasSearchKeyVal\" label=\"设置属性3\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchPropName3\" id=\"id_SearchPropName3\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.SearchPropValue3\" id=\"id_SearchPropValue3\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>");
// From row 4 onward the label is a Vue binding (:label) to labelSearchProp4..6 computed on the
// host, while rows 1–3 use fixed text. Renaming those host properties leaves these rows without a
// label.
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasSearchKeyVal\" :label=\"labelSearchProp4\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchPropName4\" id=\"id_SearchPropName4\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.SearchPropValue4\" id=\"id_SearchPropValue4\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasSearchKeyVal\" :label=\"labelSearchProp5\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchPropName5\" id=\"id_SearchPropName5\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-");
WriteLiteral("set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input");
WriteLiteral(" ");
WriteLiteral("v-model=\"formData.SearchPropValue5\" id=\"id_SearchPropValue5\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"hasSearchKeyVal\" :label=\"labelSearchProp6\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchPropName6\" id=\"id_SearchPropName6\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.SearchPropValue6\" id=\"id_SearchPropValue6\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n\r\n    <el-form-");
WriteLiteral("item c");
// Three extra end-property rows (SearchEndPropName1..3 and SearchEndPropValue1..3) show only when
// the host's isRangeSearch is true. They supply the properties for the end side of a range search.
WriteLiteral("lass=\"form-group\" v-if=\"isRangeSearch\" label=\"结束属性1\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchEndPropName1\" id=\"id_SearchEndPropName1\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.SearchEndPropValue1\" id=\"id_SearchEndPropValue1\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isRangeSearch\" label=\"结束属性2\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchEndPropName2\" id=\"id_SearchEndPropName2\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n   ");
WriteLiteral("         <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input");
WriteLiteral(" ");
WriteLiteral("v-model=\"formData.SearchEndPropValue2\" id=\"id_SearchEndPropValue2\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isRangeSearch\" label=\"结束属性3\">\r\n        <div class=\"ref-set-val\">\r\n            <el-input v-model=\"formData.SearchEndPropName3\" id=\"id_SearchEndPropName3\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"ref-set-val-jt\">{{refKeyValTextTwo}}</span>\r\n            <span class=\"ref-set-val-vb\">{{refKeyValTextValueBegin}}</span>\r\n            <el-input v-model=\"formData.SearchEndPropValue3\" id=\"id_SearchEndPropValue3\" type=\"text\" class=\"zm-form-input-control prop-set-val-input\"></el-input>\r\n            <span class=\"");
WriteLiteral("ref-set");
// The two search change scripts get different parameter sets, from
// parametersList('searchChangedBeginScript') and parametersList('searchChangedEndScript'). The
// style pane (name id_style) opens after them.
WriteLiteral("-val-ve\">{{refKeyValTextValueEnd}}</span>\r\n        </div>\r\n    </el-form-item>\r\n\r\n\r\n    <el-form-item class=\"form-group\"  label=\"字段变化前\" prop=\"SearchChangedBeginScript\">\r\n        <flow-js-editor sname=\"字段变化前\" id=\'id_SearchChangedBeginScript\' v-model=\"formData.SearchChangedBeginScript\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'searchChangedBeginScript\')\" v-bind:typekey=\"typeKey\" subkey=\"SearchChangedBeginScript\"></flow-js-editor>\r\n    </el-form-item>\r\n\r\n\r\n\r\n    <el-form-item class=\"form-group\" label=\"字段变化后\" prop=\"SearchChangedEndScript\">\r\n        <flow-js-editor sname=\"字段变化后\" id=\'id_SearchChangedEndScript\' v-model=\"formData.SearchChangedEndScript\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'searchChangedEndScript\')\" v-bind:typekey=\"typeKey\" subkey=\"SearchChangedEndScript\"></flow-js-editor>\r\n    </el-form-item>\r\n\r\n\r\n</el-tab-pane>\r\n<el-tab-pane name=\"id_style\" label=\"样式\">\r\n\r\n    <el-form-item class=\"form-group\" label=\"内容字体颜色\" prop=\"Fo");
// Each color item pairs a text input and an el-color-picker bound to the same formData key. Typing
// a value and picking a color both update one field.
WriteLiteral("ntColor\">\r\n        <el-input v-model=\"formData.FontColor\" id=\"id_Color\" type=\"text\" class=\"zm-form-input-control ");
WriteLiteral("zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.FontColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"内容背景颜色\" prop=\"BackgroundColor\">\r\n        <el-input v-model=\"formData.BackgroundColor\" id=\"id_BackgroundColor\" ");
WriteLiteral("ype=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.BackgroundColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"内容单元格背景\" prop=\"BodyBackgroundColor\">\r\n        <el-input v-model=\"formData.BodyBackgroundColor\" id=\"id_Color\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><e");
WriteLiteral("l-color-picker class=\"cus_form_item_val\" v-model=\"formData.BodyBackgroundColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"表头字体颜色\" prop=\"HeadFontColor\">\r\n        <el-input v-model=\"formData.HeadFontColor\" id=\"id_Color\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.HeadFontColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"表头背景颜色\" prop=\"HeadCellBackgroundColor\">\r\n        <el-input v-model=\"formData.HeadCellBackgroundColor\" id=\"id_HeadCellBackgroundColor\" ype=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.HeadCellBackgroundColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form");
// Body, head and foot each have three color settings: font color, cell background and cell-area
// background. Each setting binds its own formData key even where the inputs look alike.
WriteLiteral("-item>\r\n    <el-form-item class=\"form-group\" label=\"表头单元格背景\" prop=\"HeadBackgroundColor\">\r\n        <el-input v-model=\"formData.HeadBackgroundColor\" id=\"id_Color\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.HeadBackgroundColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"表尾字体颜色\" prop=\"FootFontColor\">\r\n        <el-input v-model=\"formData.FootFontColor\" id=\"id_Color\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.FootFontColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"表尾背景颜色\" prop=\"FootCellBackgroundColor\">\r\n        <el-input v-model=\"formData.FootCellBackgroundColor\" id=\"id_FootCellBackgroundColor\"");
WriteLiteral(" ype=\"te");
WriteLiteral("xt\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.FootCellBackgroundColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"表尾单元格背景\" prop=\"FootBackgroundColor\">\r\n        <el-input v-model=\"formData.FootBackgroundColor\" id=\"id_Color\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\">\r\n            <template slot=\"append\"><el-color-picker class=\"cus_form_item_val\" v-model=\"formData.FootBackgroundColor\" size=\"mini\"></el-color-picker></template>\r\n        </el-input>\r\n    </el-form-item>\r\n\r\n    <el-form-item class=\"form-group\" label=\"表体对齐类型\" prop=\"AlignType\">\r\n        ");
   // All three alignment selects draw on SysReportFieldAlignType, so body, header and footer offer
   // identical choices stored in separate keys.
   Write(Html.ElSelect("id_AlignType", QuanoTec.Util.PickListUtil.SysReportFieldAlignType, "formData.AlignType", null, null, false, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"表头对齐类型\" prop=\"HeadAlignType\">\r\n        ");
   Write(Html.ElSelect("id_HeadAlignType", QuanoTec.Util.PickListUtil.SysReportFieldAlignType, "formData.HeadAlignType", null, null, false, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" label=\"表尾对齐类型\" prop=\"FootAlignType\">\r\n        ");
   Write(Html.ElSelect("id_FootAlignType", QuanoTec.Util.PickListUtil.SysReportFieldAlignType, "formData.FootAlignType", null, null, false, ""));
// A verbatim string, in which a doubled quote writes a single quote. The static table gives the
// host's style rules a sample header and body row, with the current column marked by the
// style-head-th-current and style-body-td-current classes, next to the class-name inputs that
// follow.
WriteLiteral(@"
    </el-form-item>

    <table class=""style-table"">
        <thead>
            <tr class=""style-head-row"">
                <th class=""style-head-th"">参考列标题</th>
                <th class=""style-head-th style-head-th-current"">当前列标题</th>
                <th class=""style-head-th"">操作列</th>
            </tr>
        </thead>
        <tbody>
            <tr class=""style-body-row"">
                <td class=""style-body-td"">参考列内容</td>
                <td class=""style-body-td style-body-td-current"">当前列内容</td>
                <td class=""style-body-td"">操作按钮</td>
            </tr>
        </tbody>
    </table>

    <el-form-item class=""form-group"" label=""表体样式"" prop=""BodyCls"">
        <el-input v-model=""formData.BodyCls"" id=""id_BodyCls"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" label=""表体内容样式"" prop=""BodyCellCls"">
        <el-input v-model=""formData.BodyCellCls"" id=""id_BodyCellCls"" type=""text"" class=""zm-form-i");
// These six inputs take CSS class names for body, header and footer and for their cells. Their
// values are free text that the view neither checks nor applies. The final chunk closes the style
// pane.
WriteLiteral(@"nput-control  zm-form-input-control-width"" />
    </el-form-item>


    <el-form-item class=""form-group"" label=""表头样式"" prop=""HeadCls"">
        <el-input v-model=""formData.HeadCls"" id=""id_HeadCls"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" label=""表头内容样式"" prop=""HeadCellCls"">
        <el-input v-model=""formData.HeadCellCls"" id=""id_HeadCellCls"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" label=""表尾样式"" prop=""FootCls"">
        <el-input v-model=""formData.FootCls"" id=""id_FootCls"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" label=""表尾内容样式"" prop=""FootCellCls"">
        <el-input v-model=""formData.FootCellCls"" id=""id_FootCellCls"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
</el-tab-pane>

");
            }
            #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are assigned by the view activator before ExecuteAsync
        /// runs. The default! initializers only satisfy nullable analysis and are replaced at
        /// activation.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed IHtmlHelper&lt;dynamic&gt;, matching the page's model type. The ElSelect,
        /// ElSelectFilterClear and ElNumSelect calls above are extension methods on it, brought in
        /// by the Helpers using directive, and they depend on this instance having been set up for
        /// the current view.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
