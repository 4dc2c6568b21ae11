/*
 * Renders a server-side markup fragment of three Element UI tab panes (advanced 高级, search 搜索 and
 * style 样式) whose inputs edit the settings of one list column through a Vue component's formData
 * object. ExecuteAsync writes the markup strictly in order. It interleaves fixed literal chunks,
 * select controls built by Html helpers from option tables taken from ViewData or PickListUtil,
 * and a few label attributes whose text comes from Lang.GetString for the culture in
 * ViewData["CultureTag"]. The server does no show/hide work: v-if expressions reference flags such
 * as isReportField, notSupportFieldShow and the isMappingType… family, and these, together with
 * the handlers and option lists named in the markup, must exist on the hosting Vue component. The
 * view reads three ViewData entries and keeps no state of its own.
 */
namespace QuanoTec.StartViews
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Threading.Tasks;
	using global::QuanoTec.Toolkit;
	using global::QuanoTec.StartViews;
	using global::System.Linq.Expressions;
	using global::System.ComponentModel;
	using global::MySql;
	using global::MySql.Data;
	using global::MySql.Data.MySqlClient;
	using global::System.Data;
	using global::System.Data.Common;
	using global::System.Transactions;
	using global::System.Web;
	using global::QuanoTec.Sys.Resources;
	using global::QuanoTec.Util;
	using global::System.Text.Json;

	/// <summary>
	/// A view class with no fields and an object model that is never read. All output comes from
	/// ExecuteAsync, and the members it calls (WriteLiteral, Write, Html, ViewData and the
	/// attribute writers) come from the RazorViewBase&lt;object&gt; base.
	/// </summary>
	public class Shared_CommonListField : RazorViewBase<object>
	{
		/// <summary>
		/// Writes the whole fragment in one pass with no server-side branching or loops. The method
		/// contains no await, so it runs to the end synchronously and returns an already completed
		/// task.
		/// </summary>
		public override async global::System.Threading.Tasks.Task ExecuteAsync()
		{
            // No layout is applied, so the output is only the tab panes. Element UI's el-tab-pane
            // and el-form-item need an el-tabs and an el-form around them, and these must come
            // from the page that includes this fragment.
            Layout = null;
            // The culture tag is read once and reused by every Lang.GetString call below. The
            // as-cast gives null instead of throwing when the entry is missing or is not a string,
            // and that null is passed on unchanged.
            var CultureTag = ViewData["CultureTag"] as string;

            // Opens the advanced tab. The Vscript condition editor raises setvariable into
            // listConditionsSetVariable, the same handler the two condition editors of the search
            // tab use, and each editor passes its own ref and field values. Changing MappingType
            // calls fieldMappingTypeChanged. Its options come from the client-side
            // mappingTypeOptions list, and the isMappingType… flags that gate most items below are
            // referenced here but are not computed on the server.
            WriteLiteral(@"
<el-tab-pane name=""id_adv"" label=""高级"">

    
    <el-form-item class=""form-group"" label=""条件显示"" prop=""Vscript"">
        <bool-condition-editor ref=""refVscript"" v-model=""formData.Vscript"" id=""id_Vscript"" field=""fieldVscript"" v-on:setvariable=""listConditionsSetVariable""></bool-condition-editor>
    </el-form-item>

    <el-form-item class=""form-group"" label=""映射类型"" prop=""MappingType"">
        <el-select v-model=""formData.MappingType"" id='id_MappingType' class='zm-form-select-control'
                v-on:change='fieldMappingTypeChanged'>
            <el-option v-for=""item in mappingTypeOptions""
                    :key=""item.value""
                    :label=""item.label""
                    :value=""item.value"">
                {{item.label}}
            </el-option>
        </el-select>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingTypePickList"" label=""映射字典"" prop=""PickListSNO"">
        ");
            // The dictionary picker appears only while isMappingTypePickList holds. Its options
            // are the string[,] table stored as PlAllPickLists, and the direct cast throws
            // InvalidCastException if that entry holds any other type, which stops rendering
            // partway. The trailing argument carries a :disabled binding on !isReportField, and
            // "pickListSNOChanged" names the change handler.
            Write(Html.ElSelectFilterClear("id_PickListSNO", (string[,])ViewData["PlAllPickLists"], "formData.PickListSNO", null, "pickListSNOChanged", false, " :disabled='!isReportField' "));

            // Starts the status-tracking group. Each of its five items requires isReportField,
            // isMappingTypeTrackingBar and notSupportFieldShow together, so the whole group
            // disappears as soon as any one of the three is false.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" id=""fg_StatusTrackingFormSNO"" v-if=""isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow"" label=""主表单"" prop=""StatusTrackingFormSNO"">
        ");
            // The main-form and sub-form selects here and the two in the reference group all read
            // the same PlAllFormLists table. That single ViewData entry therefore feeds four form
            // pickers.
            Write(Html.ElSelect("id_StatusTrackingFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.StatusTrackingFormSNO", null));

            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" id=""fg_StatusTrackingSubFormSNO"" v-if=""isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow"" label=""子表单"" prop=""StatusTrackingSubFormSNO"">
        ");
            // The sub-form select binds its own formData property but shares its option table with
            // the main-form select. Nothing on the server links the two choices.
            Write(Html.ElSelect("id_StatusTrackingSubFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.StatusTrackingSubFormSNO", null));

            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" id=""fg_StatusTrackingFieldSNO"" v-if=""isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow"" label=""状态跟踪值字段"" prop=""StatusTrackingFieldSNO"">
        ");
            // The tracking-value field select is seeded from PickListUtil.Sys_Na instead of a
            // ViewData table. The title-field and text-field selects of the reference group start
            // from the same list.
            Write(Html.ElSelect("id_StatusTrackingFieldSNO", PickListUtil.Sys_Na, "formData.StatusTrackingFieldSNO", null));

            // The activation formula is a plain text input with a fixed label. Only the
            // content-formula item after it gets a localized label.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow"" id=""fg_StatusTrackingAcvFormula"" label=""状态跟踪生效公式"" prop=""StatusTrackingAcvFormula"">

        <el-input v-model=""formData.StatusTrackingAcvFormula"" id=""id_StatusTrackingAcvFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeTrackingBar&&notSupportFieldShow"" id=""fg_StatusTrackingTextFormula""");
            // The preceding literal stops inside the el-form-item start tag, so this label
            // attribute is written into that open tag, and the next literal closes the tag with
            // prop and >. These three calls must stay between the two literals in this order, or
            // the label lands outside the tag.
            BeginWriteAttribute("label", @" label=""", 2726, @"""", 2847, 1);
            // The label text is looked up by resource key for the current culture instead of being
            // written in Chinese like its neighbours, so only this label follows CultureTag.
            WriteAttributeValue("", 2734, Lang.GetString(CultureTag,  "_Report_Status_Tracking_Content_Formula"), 2734, 113, false);
            EndWriteAttribute();

            // Closes the tag opened before the attribute. The reference group starts after the
            // status-tracking content formula. Its items need isReportField and
            // isMappingTypeReference, and its display-value formula also needs
            // notSupportFieldShow.
            WriteLiteral(@" prop=""StatusTrackingTextFormula"">

        <el-input v-model=""formData.StatusTrackingTextFormula"" id=""id_StatusTrackingTextFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeReference"" id=""fg_ReferenceFormSNO"" label=""主表单"" prop=""ReferenceFormSNO"">

        ");
            // The reference main form reuses PlAllFormLists. If that entry is null, casting null
            // to string[,] succeeds and the helper receives null.
            Write(Html.ElSelect("id_ReferenceFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.ReferenceFormSNO", null));

            WriteLiteral(@"

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeReference"" id=""fg_ReferenceSubFormSNO"" label=""子表单"" prop=""ReferenceSubFormSNO"">

        ");
            // The reference sub form draws on the same table again and binds ReferenceSubFormSNO.
            Write(Html.ElSelect("id_ReferenceSubFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.ReferenceSubFormSNO", null));

            WriteLiteral(@"

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeReference"" id=""fg_ReferenceTitleFieldSNO"" label=""引用显示值字段"" prop=""ReferenceTitleFieldSNO"">

        ");
            // The title-field select starts from PickListUtil.Sys_Na, like the tracking-value
            // field select.
            Write(Html.ElSelect("id_ReferenceTitleFieldSNO", PickListUtil.Sys_Na, "formData.ReferenceTitleFieldSNO", null));

            WriteLiteral(@"

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeReference"" id=""fg_ReferenceIsComplementTitleFields""");
            // A localized label for the title-fields complement option. It follows the same
            // open-tag pattern: a literal without >, then the attribute, then a literal that
            // closes the tag.
            BeginWriteAttribute("label", @" label=""", 4084, @"""", 4209, 1);
            WriteAttributeValue("", 4092, Lang.GetString(CultureTag,  "_Reference_Title_Fields_Complement_PickList"), 4092, 117, false);
            EndWriteAttribute();

            WriteLiteral(@" prop=""ReferenceIsComplementTitleFields"">

        ");
            // The complement choice takes its options from PickListUtil.Sys_Bool. It is written
            // through ElNumSelect, which is called with three arguments, not the four that
            // ElSelect gets.
            Write(Html.ElNumSelect("id_ReferenceIsComplementTitleFields", PickListUtil.Sys_Bool, "formData.ReferenceIsComplementTitleFields"));

            WriteLiteral(@"

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&isMappingTypeReference"" id=""fg_ReferenceTextFieldSNO"" label=""引用显示标题字段"" prop=""ReferenceTextFieldSNO"">

        ");
            // The text-field select is the third select seeded from Sys_Na. It binds
            // ReferenceTextFieldSNO.
            Write(Html.ElSelect("id_ReferenceTextFieldSNO", PickListUtil.Sys_Na, "formData.ReferenceTextFieldSNO", null));

            WriteLiteral(@"

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&notSupportFieldShow&&isMappingTypeReference"" id=""fg_ReferenceTextFormula""");
            // Unlike the other reference items, the display-value formula also needs
            // notSupportFieldShow, so it stays hidden for reference columns whenever that flag is
            // false.
            BeginWriteAttribute("label", @" label=""", 4835, @"""", 4949, 1);
            WriteAttributeValue("", 4843, Lang.GetString(CultureTag,  "_Reference_Display_Value_Formula"), 4843, 106, false);
            EndWriteAttribute();

            WriteLiteral(@" prop=""ReferenceTextFormula"">

        <el-input v-model=""formData.ReferenceTextFormula"" id=""id_ReferenceTextFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&notSupportFieldShow&&isMappingTypeCheckBox"" id=""fg_CheckBoxStatusFormula""");
            // Starts the checkbox group. It has five text inputs, each with a localized label and
            // each gated by isReportField, notSupportFieldShow and isMappingTypeCheckBox.
            BeginWriteAttribute("label", @" label=""", 5299, @"""", 5405, 1);
            WriteAttributeValue("", 5307, Lang.GetString(CultureTag,  "_CheckBox_Status_Formula"), 5307, 98, false);
            EndWriteAttribute();

            WriteLiteral(@" prop=""CheckBoxStatusFormula"">

        <el-input v-model=""formData.CheckBoxStatusFormula"" id=""id_CheckBoxStatusFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&notSupportFieldShow&&isMappingTypeCheckBox"" id=""fg_CheckBoxOnCheckedFormula""");
            // The checked-formula label comes from its own resource key. It uses the same
            // attribute-writing sequence as the status formula.
            BeginWriteAttribute("label", @" label=""", 5761, @"""", 5871, 1);
            WriteAttributeValue("", 5769, Lang.GetString(CultureTag, "_CheckBox_On_Checked_Formula"), 5769, 102, false);
            EndWriteAttribute();

            WriteLiteral(@" prop=""CheckBoxOnCheckedFormula"">

        <el-input v-model=""formData.CheckBoxOnCheckedFormula"" id=""id_CheckBoxOnCheckedFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&notSupportFieldShow&&isMappingTypeCheckBox"" id=""fg_CheckBoxOnCancelFormula""");
            // The cancel-formula label is localized the same way and shares the checkbox group's
            // three-flag condition.
            BeginWriteAttribute("label", @" label=""", 6235, @"""", 6344, 1);
            WriteAttributeValue("", 6243, Lang.GetString(CultureTag,  "_CheckBox_On_Cancel_Formula"), 6243, 101, false);
            EndWriteAttribute();

            WriteLiteral(@" prop=""CheckBoxOnCancelFormula"">

        <el-input v-model=""formData.CheckBoxOnCancelFormula"" id=""id_CheckBoxOnCancelFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&notSupportFieldShow&&isMappingTypeCheckBox"" id=""fg_CheckBoxBatchSubmitButtonName""");
            // The batch-submit button name is a plain text value, not a formula, but it is gated
            // exactly like its formula neighbours.
            BeginWriteAttribute("label", @" label=""", 6711, @"""", 6827, 1);
            WriteAttributeValue("", 6719, Lang.GetString(CultureTag,  "_CheckBox_Batch_Submit_Button_Name"), 6719, 108, false);
            EndWriteAttribute();

            WriteLiteral(@" prop=""CheckBoxBatchSubmitButtonName"">

        <el-input v-model=""formData.CheckBoxBatchSubmitButtonName"" id=""id_CheckBoxBatchSubmitButtonName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isReportField&&notSupportFieldShow&&isMappingTypeCheckBox"" id=""fg_CheckBoxOnBatchSubmitFormula""");
            // The last checkbox item. The literal that follows also opens the custom-control
            // section.
            BeginWriteAttribute("label", @" label=""", 7211, @"""", 7326, 1);
            WriteAttributeValue("", 7219, Lang.GetString(CultureTag,  "_CheckBox_On_Batch_Submit_Formula"), 7219, 107, false);
            EndWriteAttribute();

            // The custom-control items depend only on isMappingCusControl, not on isReportField,
            // so they can appear for non-report columns too.
            WriteLiteral(@" prop=""CheckBoxOnBatchSubmitFormula"">
        <el-input v-model=""formData.CheckBoxOnBatchSubmitFormula"" id=""id_CheckBoxOnBatchSubmitFormula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingCusControl"" label=""自定义组件名"" prop=""CusCtrName"">
        <el-input v-model=""formData.CusCtrName"" id=""id_CusCtrName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingCusControl"" label=""文本内容绑定"" prop=""CusCtrTextType"">
        ");
            // The text-binding choice for the custom control comes from Sys_CusCtrTextType. The
            // next item shows only when formData.CusCtrTextType == 2. The loose comparison matches
            // both 2 and "2", so the check holds whether the select stores a number or a numeric
            // string.
            Write(Html.ElNumSelect("id_CusCtrTextType", PickListUtil.Sys_CusCtrTextType, "formData.CusCtrTextType"));

            // The popup-link items follow. The button caption comes from tabLinkText, and clicking
            // the button calls linkDlgSelectShow on the client.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingCusControl&&formData.CusCtrTextType==2"" label=""文本绑定属性"" prop=""CusCtrTextProp"">
        <el-input v-model=""formData.CusCtrTextProp"" id=""id_CusCtrTextProp"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingTypePopUpLink"" label=""链接地址"" prop=""CtrDynType"">
        <el-button class=""btnIconFile"" type=""text"" v-on:click=""linkDlgSelectShow"">{{tabLinkText}}</el-button>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingTypePopUpLink"" label=""弹出链接类型"" prop=""CtrDynType"">
        ");
            // The popup link type comes from SysCtrDynType. The pre-click script editor after it
            // asks parametersList for 'convertScript', the same key the click-action editor uses.
            Write(Html.ElNumSelect("id_CtrDynType", PickListUtil.SysCtrDynType, "formData.CtrDynType"));

            // isMappingTypePopUpLink works as a switch. When it is true these link items show, and
            // when it is false the click-action select further down shows instead, because that
            // select and its follow-up items are gated on the negation.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isMappingTypePopUpLink"" label=""弹出链接前"" prop=""OnPreClickFormula"">
        <flow-js-editor sname=""弹出链接前"" id='id_OnPreClickFormula' v-model=""formData.OnPreClickFormula"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('convertScript')"" v-bind:typekey=""typeKey"" subkey=""OnPreClickFormula""></flow-js-editor>
    </el-form-item>
    <el-form-item class=""form-group"" label=""属性类型"" prop=""PropOverrideType"">
        ");
            // The property type select uses SysPropOverrideType. The search tab reuses the same
            // list for its own property type.
            Write(Html.ElSelect("id_PropOverrideType", PickListUtil.SysPropOverrideType, "formData.PropOverrideType", null));

            // Six name/value rows follow, all shown together while hasPropKeyVal holds. Each row
            // puts refKeyValTextTwo between the inputs and wraps the value input in
            // refKeyValTextValueBegin and refKeyValTextValueEnd. Row n binds PropNamen and
            // PropValuen, so row 3 binds PropName3 and PropValue3.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal"" label=""设置属性1"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.PropName1"" id=""id_PropName1"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.PropValue1"" id=""id_PropValue1"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal"" label=""设置属性2"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.PropName2"" id=""id_PropName2"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class");
            // This literal begins in the middle of a tag. The previous chunk ended with <span
            // class and this one supplies its value. Consecutive literal writes join into one
            // unbroken text, so such splits are harmless as long as nothing is written between
            // them.
            WriteLiteral(@"=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.PropValue2"" id=""id_PropValue2"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal"" label=""设置属性3"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.PropName3"" id=""id_PropName3"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.PropValue3"" id=""id_PropValue3"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal""");
            // Another mid-tag split, here between the v-if attribute of row 4 and its label.
            WriteLiteral(@" label=""设置属性4"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.PropName4"" id=""id_PropName4"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.PropValue4"" id=""id_PropValue4"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal"" label=""设置属性5"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.PropName5"" id=""id_PropName5"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-mo");
            // The split falls inside the v-model attribute name for PropValue5, and the two chunks
            // join back into v-model in the output.
            WriteLiteral(@"del=""formData.PropValue5"" id=""id_PropValue5"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal"" label=""设置属性6"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.PropName6"" id=""id_PropName6"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.PropValue6"" id=""id_PropValue6"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>

    <el-form-item class=""form-group"" v-if=""notSupportFieldShow""");
            // The value-formula label is localized. The item shows while notSupportFieldShow
            // holds, whatever the mapping type.
            BeginWriteAttribute("label", @" label=""", 13416, @"""", 13512, 1);
            WriteAttributeValue("", 13424, Lang.GetString(CultureTag, "_Value_Formula"), 13424, 88, false);
            EndWriteAttribute();

            // The click-action type select is hidden for popup links, which rely on their own
            // pre-click editor instead.
            WriteLiteral(@" prop=""Formula"">
        <el-input v-model=""formData.Formula"" id=""id_Formula"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" v-if=""!isMappingTypePopUpLink"" label=""点击动作类型"" prop=""ClickFunType"">
        ");
            // The click action type comes from FieldClickFunType. The next two items compare the
            // stored string: 'UseExistMethod' shows a method-name input and 'CreateNewMethod'
            // shows a script editor. Any other value, or a popup-link mapping, shows neither.
            Write(Html.ElSelect("id_ClickFunType", PickListUtil.FieldClickFunType, "formData.ClickFunType", null));

            // SetListTextScript uses its own property name as its visible label and, like Formula,
            // requires notSupportFieldShow.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""formData.ClickFunType=='UseExistMethod'&&!isMappingTypePopUpLink"" label=""动作方法名称"" prop=""ClickFunName"">
        <el-input v-model=""formData.ClickFunName"" id=""id_ClickFunName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""(formData.ClickFunType=='CreateNewMethod')&&!isMappingTypePopUpLink"" label=""点击动作"" prop=""OnClickFormula"">
        <flow-js-editor sname=""点击动作"" id='id_OnClickFormula' v-model=""formData.OnClickFormula"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('convertScript')"" v-bind:typekey=""typeKey"" subkey=""OnClickFormula""></flow-js-editor>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""SetListTextScript"" prop=""SetListTextScript"">
        <el-input v-model=""formData.SetListTextScript"" id=""id_SetListTextScript"" type=""text"" class=""zm-form-input-control  zm-form-input-contro");
            // The split falls inside the class name zm-form-input-control-width.
            WriteLiteral(@"l-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" label=""统计类型"" prop=""StatisticsType"">
        ");
            // The statistics type comes from RPT_StatisticsType. The sync-to-parent items below
            // need hasStatisticsType and a column that is not a report field, the reverse of the
            // report-only groups earlier in the tab.
            Write(Html.ElSelect("id_StatisticsType", PickListUtil.RPT_StatisticsType, "formData.StatisticsType", null));

            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasStatisticsType&&!isReportField"" label=""同步到主字段"" prop=""StatisticsParentType"">
        ");
            // The sync choice uses Sys_YesNo. When StatisticsParentType == 1 (loosely, so 1 or
            // "1"), the parent-field select appears, filled from the client-side
            // parentFieldOptions list.
            Write(Html.ElNumSelect("id_StatisticsParentType", PickListUtil.Sys_YesNo, "formData.StatisticsParentType"));

            // After the parent-field select come footer text, alias binding, the required marker
            // and tips, none of which has a v-if, so they always show.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasStatisticsType&&(!isReportField)&&formData.StatisticsParentType==1"" label=""主字段选择"" prop=""StatisticsParentField"">
         <el-select v-model=""formData.StatisticsParentField"" id='id_StatisticsParentField' class='zm-form-select-control'>
            <el-option v-for=""item in parentFieldOptions""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                    {{item.label}}
                </el-option>
            </el-select>
    </el-form-item>
    <el-form-item class=""form-group"" label=""表尾文本"" prop=""FootText"">
        <el-input v-model=""formData.FootText"" id=""id_FootText"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group""  label=""列名称绑定"" prop=""AliasBinding"">
        <el-input v-model=""formData.AliasBinding"" id=""id_AliasBinding"" type=""text"" class=""zm-form-i");
            // The split falls inside the class name of the alias-binding input.
            WriteLiteral(@"nput-control   zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group""  label=""必输项"" prop=""RedDotType"">
        ");
            // The required-marker choice reuses Sys_YesNo, the same list as the sync-to-parent
            // option.
            Write(Html.ElNumSelect("id_RedDotType", PickListUtil.Sys_YesNo, "formData.RedDotType"));

            // Closes the advanced tab and opens the search tab. Its two condition editors bind
            // SearchVscript and SearchDisabled and share listConditionsSetVariable with the
            // Vscript editor of the first tab.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group""  label=""提示内容"" prop=""Tips"">
        <el-input v-model=""formData.Tips"" id=""id_Tips"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
    </el-form-item>

</el-tab-pane>
<el-tab-pane name=""id_search"" label=""搜索"">
    <el-form-item class=""form-group"" label=""搜索条件显示"" prop=""SearchVscript"">
        <bool-condition-editor ref=""refSearchVscript"" v-model=""formData.SearchVscript"" id=""id_SearchVscript"" field=""fieldSearchVscript"" v-on:setvariable=""listConditionsSetVariable""></bool-condition-editor>
    </el-form-item>

    <el-form-item class=""form-group"" label=""搜索条件禁用"" prop=""SearchDisabled"">
        <bool-condition-editor ref=""refSearchDisabled"" v-model=""formData.SearchDisabled"" id=""id_SearchDisabled"" field=""fieldSearchDisabled"" v-on:setvariable=""listConditionsSetVariable""></bool-condition-editor>
    </el-form-item>

    <el-form-item class=""form-group"" label=""搜索标题"" prop=""SearchTitle"">
        <el-input v-model=""formData.S");
            // The split falls inside the formData.SearchTitle binding path.
            WriteLiteral(@"earchTitle"" id=""id_SearchTitle"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" label=""搜索类名"" prop=""SearchCls"">
        <el-input v-model=""formData.SearchCls"" id=""id_SearchCls"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" label=""搜索组件类型"" prop=""SearchMappingType"">
        ");
            // The search component type comes from SearchFieldMappingType. Only the string value
            // 'CusControl' reveals the component-name input.
            Write(Html.ElSelect("id_SearchMappingType", PickListUtil.SearchFieldMappingType, "formData.SearchMappingType", null));

            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""formData.SearchMappingType=='CusControl'"" label=""搜索组件名"" prop=""SearchCtrName"">
        <el-input v-model=""formData.SearchCtrName"" id=""id_SearchCtrName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" label=""属性类型"" prop=""SearchPropoverrideType"">
        ");
            // The search property type reuses SysPropOverrideType. The six rows after it show
            // while hasSearchKeyVal holds and bind SearchPropName1–6 and SearchPropValue1–6.
            Write(Html.ElSelect("id_SearchPropoverrideType", PickListUtil.SysPropOverrideType, "formData.SearchPropoverrideType", null));

            // Rows 1 to 3 carry fixed labels and the same separator spans as the advanced-tab
            // rows.
            WriteLiteral(@"
    </el-form-item>

    <el-form-item class=""form-group"" v-if=""hasSearchKeyVal"" label=""设置属性1"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchPropName1"" id=""id_SearchPropName1"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchPropValue1"" id=""id_SearchPropValue1"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasSearchKeyVal"" label=""设置属性2"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchPropName2"" id=""id_SearchPropName2"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyVa");
            // The split falls inside the refKeyValTextTwo interpolation, which rejoins in the
            // output.
            WriteLiteral(@"lTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchPropValue2"" id=""id_SearchPropValue2"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasSearchKeyVal"" label=""设置属性3"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchPropName3"" id=""id_SearchPropName3"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchPropValue3"" id=""id_SearchPropValue3"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>");
            // Rows 4 to 6 take their labels from labelSearchProp4, labelSearchProp5 and
            // labelSearchProp6 through :label, so the client controls that text, while rows 1 to 3
            // keep fixed labels.
            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasSearchKeyVal"" :label=""labelSearchProp4"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchPropName4"" id=""id_SearchPropName4"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchPropValue4"" id=""id_SearchPropValue4"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasSearchKeyVal"" :label=""labelSearchProp5"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchPropName5"" id=""id_SearchPropName5"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-");
            // The split falls inside the ref-set-val-jt class value of row 5.
            WriteLiteral(@"set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchPropValue5"" id=""id_SearchPropValue5"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasSearchKeyVal"" :label=""labelSearchProp6"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchPropName6"" id=""id_SearchPropName6"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchPropValue6"" id=""id_SearchPropValue6"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTex");
            // Three end-property rows show while isRangeSearch holds. They bind
            // SearchEndPropName1–3 and SearchEndPropValue1–3 with the same separators as the start
            // rows.
            WriteLiteral(@"tValueEnd}}</span>
        </div>
    </el-form-item>

    <el-form-item class=""form-group"" v-if=""isRangeSearch"" label=""结束属性1"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchEndPropName1"" id=""id_SearchEndPropName1"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchEndPropValue1"" id=""id_SearchEndPropValue1"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isRangeSearch"" label=""结束属性2"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchEndPropName2"" id=""id_SearchEndPropName2"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
   ");
            // The split falls in the indentation before the separator span of end row 2.
            WriteLiteral(@"         <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchEndPropValue2"" id=""id_SearchEndPropValue2"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isRangeSearch"" label=""结束属性3"">
        <div class=""ref-set-val"">
            <el-input v-model=""formData.SearchEndPropName3"" id=""id_SearchEndPropName3"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""ref-set-val-jt"">{{refKeyValTextTwo}}</span>
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
            <el-input v-model=""formData.SearchEndPropValue3"" id=""id_SearchEndPropValue3"" type=""text"" class=""zm-form-input-control prop-set-val-input""></el-input>
            <span class=""");
            // The before-change and after-change script editors always show. They ask
            // parametersList for 'searchChangedBeginScript' and 'searchChangedEndScript', not the
            // 'convertScript' list used in the advanced tab. The style tab opens after them.
            WriteLiteral(@"ref-set-val-ve"">{{refKeyValTextValueEnd}}</span>
        </div>
    </el-form-item>


    <el-form-item class=""form-group""  label=""字段变化前"" prop=""SearchChangedBeginScript"">
        <flow-js-editor sname=""字段变化前"" id='id_SearchChangedBeginScript' v-model=""formData.SearchChangedBeginScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('searchChangedBeginScript')"" v-bind:typekey=""typeKey"" subkey=""SearchChangedBeginScript""></flow-js-editor>
    </el-form-item>



    <el-form-item class=""form-group"" label=""字段变化后"" prop=""SearchChangedEndScript"">
        <flow-js-editor sname=""字段变化后"" id='id_SearchChangedEndScript' v-model=""formData.SearchChangedEndScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('searchChangedEndScript')"" v-bind:typekey=""typeKey"" subkey=""SearchChangedEndScript""></flow-js-editor>
    </el-form-item>


</el-tab-pane>
<el-tab-pane name=""id_style"" label=""样式"">

    <el-form-item class=""form-group"" label=""内容字体颜色"" prop=""Fo");
            // Each color item binds one formData property twice, once to the text input and once
            // to the color picker in its append slot, so typing a value and picking a color change
            // the same field.
            WriteLiteral(@"ntColor"">
        <el-input v-model=""formData.FontColor"" id=""id_Color"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.FontColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>
    <el-form-item class=""form-group"" label=""内容背景颜色"" prop=""BackgroundColor"">
        <el-input v-model=""formData.BackgroundColor"" id=""id_BackgroundColor"" ype=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.BackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>
    <el-form-item class=""form-group"" label=""内容单元格背景"" prop=""BodyBackgroundColor"">
        <el-input v-model=""formData.BodyBackgroundColor"" id=""id_Color"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><e");
            // The body cell background is followed by the header colors, which use the same
            // input-plus-picker pairing.
            WriteLiteral(@"l-color-picker class=""cus_form_item_val"" v-model=""formData.BodyBackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>

    <el-form-item class=""form-group"" label=""表头字体颜色"" prop=""HeadFontColor"">
        <el-input v-model=""formData.HeadFontColor"" id=""id_Color"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.HeadFontColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>
    <el-form-item class=""form-group"" label=""表头背景颜色"" prop=""HeadCellBackgroundColor"">
        <el-input v-model=""formData.HeadCellBackgroundColor"" id=""id_HeadCellBackgroundColor"" ype=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.HeadCellBackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form");
            // The header cell background closes the header colors, and the footer colors follow in
            // the same form.
            WriteLiteral(@"-item>
    <el-form-item class=""form-group"" label=""表头单元格背景"" prop=""HeadBackgroundColor"">
        <el-input v-model=""formData.HeadBackgroundColor"" id=""id_Color"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.HeadBackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>

    <el-form-item class=""form-group"" label=""表尾字体颜色"" prop=""FootFontColor"">
        <el-input v-model=""formData.FootFontColor"" id=""id_Color"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.FootFontColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>
    <el-form-item class=""form-group"" label=""表尾背景颜色"" prop=""FootCellBackgroundColor"">
        <el-input v-model=""formData.FootCellBackgroundColor"" id=""id_FootCellBackgroundColor""");
            // The footer cell and footer background items complete the color settings.
            WriteLiteral(@" ype=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.FootCellBackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>
    <el-form-item class=""form-group"" label=""表尾单元格背景"" prop=""FootBackgroundColor"">
        <el-input v-model=""formData.FootBackgroundColor"" id=""id_Color"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.FootBackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>

    <el-form-item class=""form-group"" label=""表体对齐类型"" prop=""AlignType"">
        ");
            // The body, header and footer alignment selects all draw from SysReportFieldAlignType
            // and differ only in the property they bind.
            Write(Html.ElSelect("id_AlignType", PickListUtil.SysReportFieldAlignType, "formData.AlignType", null));

            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" label=""表头对齐类型"" prop=""HeadAlignType"">
        ");
            // The header alignment binds HeadAlignType.
            Write(Html.ElSelect("id_HeadAlignType", PickListUtil.SysReportFieldAlignType, "formData.HeadAlignType", null));

            WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" label=""表尾对齐类型"" prop=""FootAlignType"">
        ");
            // The footer alignment binds FootAlignType.
            Write(Html.ElSelect("id_FootAlignType", PickListUtil.SysReportFieldAlignType, "formData.FootAlignType", null));

            // A static sample table with reference, current and operation columns. It has no Vue
            // bindings, and only its middle cells carry the extra -current classes. The class-name
            // inputs for the body follow it.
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
        <el-input v-model=""formData.BodyCellCls"" id=""id_BodyCellCls"" type=""text"" class=""zm-form-in");
            // The remaining class inputs cover header and footer, each with a row-level and a
            // cell-level property. The last literal closes the style tab and ends the fragment.
            WriteLiteral(@"put-control  zm-form-input-control-width"" />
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
	}
}
#pragma warning restore 1591
