#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Hosting;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.WebStart.Helpers;

    [RazorCompiledItemMetadata("Identifier", "/Views/Shared/CommonOperate.cshtml")]
    [CreateNewOnMetadataUpdate]
    internal sealed class Views_Shared_CommonOperate : RazorPage<object>
    {
        public override async Task ExecuteAsync()
        {
            Layout = null;

            var cult = ViewData["CultureTag"] as string;

WriteLiteral(@"
<el-collapse-item title=""属性设置"" v-if=""notConfigEdit"" name=""attr"">
    <el-form-item class=""form-group"" label=""自定义属性"" prop=""PropType"">
        ");
Write(Html.ElNumSelect("id_PropType", PickListUtil.Sys_YesNo, "formData.PropType", null, null, ""));
WriteLiteral(@"
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""hasPropKeyVal"" label=""设置属性1"">
        <template slot=""label"">
            <span>
                设置属性1
                <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                    <i class=""el-icon-question""></i>
                    <div slot=""content"">
                        <p>手动为html标签添加属性，可以添加普通属性或者动态绑定属性</p>
                        <p>也可以添加data-*的附加属性 如：data-custom=""123"",data-attach=""{&nbsp;{&nbsp;isPc&nbsp;}&nbsp;}"",有大括号的为动态绑定属性</p>
                        <p>data-*所有平台都支持的属性如下：</p>
                        <p>建议设置的属性名：data-attach，data-custom，data-billparams，data-cusid</p>
                        <p>系统有可能设置的属性名：data-editid，data-index，data-formid，data-sno，data-definesno，data-formsno</p>
                        <p>下同</p>
         ");
WriteLiteral(@"           </div>
                </el-tooltip>
            </span>
        </template>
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
            <span class=""ref-set-val-vb"">{{refKeyValTextValueBegin}}</span>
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
</el-collapse-item>
<el-collapse-item title=""高级设置"" v-if=""notConfigEdit"" name=""advset"">
    <el-form-item class=""form-group"" v-if=""formData.OperateOverideType!='Remove'"" label=""显示条件"" prop=""Vscript"">
        <bool-condition-editor ref=""refVscript"" v-model=""formData.Vscript"" id=""id_Vscript"" field=""fieldVscript"" v-on:setvariable=""listConditionsSetVariable""></bool-condition-editor>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""formData.OperateOverideType!='Remove'"" label=""禁用条件"" prop=""OpDisabled"">
        <bool-condition-editor ref=""refOpDisabled"" v-model=""formData.OpDisabled"" id=""id_OpDisabled"" field=""fieldOpDisabled"" v-on:setvariable=""listConditionsSetVariable""></bool-condition-editor>
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""formData.GroupType==0"" label=""所属组"" prop=""GroupNo"">
        <el-select id=""id_GroupNo"" v-model=""formData.GroupNo"" placeholder=""请选择"">
            <el-option v-for=""item in plAllOperateGroupOptions""
                       :key=""item.value""
                       :label=""item.label""
                       :value=""item.value"">
            </el-optio");
WriteLiteral(@"n>
        </el-select>
    </el-form-item>

    <el-form-item class=""form-group"" label=""名称绑定"" prop=""AliasBinding"">
        <el-input v-model=""formData.AliasBinding"" id=""id_AliasBinding"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
    </el-form-item>
</el-collapse-item>
<el-collapse-item title=""风格图标"" name=""styleicon"">

    <el-form-item class=""form-group"" label=""图标类型"" prop=""IconType"">
        ");
Write(Html.ElSelect("id_IconType", PickListUtil.SysOperate_IconType, "formData.IconType", null, null, false, ""));
WriteLiteral("\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\" v-if=\"isIconTypeIcon\"");
BeginWriteAttribute("label", " label=\"", 4868, "\"", 4960, 1);
WriteAttributeValue("", 4876, Lang.GetString(cult, "_Icon_File"), 4876, 84, false);
EndWriteAttribute();
WriteLiteral(@" prop=""OpImage"">
        <div class=""divIconFile"">
            <span :class=""classIconFile"" :style=""styleIconFile""></span>
            <el-button class=""btnIconFile"" type=""text"" v-on:click=""fontDlgSelectShow"">图标选择</el-button>
            <el-color-picker class=""colorIconFile"" v-model=""colorIconFile"" size=""mini""></el-color-picker>
        </div>
    </el-form-item>


    <el-form-item class=""form-group"" label=""风格样式"" prop=""OpEffect"">
        ");
Write(Html.ElSelect("id_OpEffect", PickListUtil.SysOperate_Effect, "formData.OpEffect", null, null, false, ""));
WriteLiteral(@"
    </el-form-item>

    <el-form-item class=""form-group"" label=""文本颜色"" prop=""OpColor"">
        <el-input v-model=""formData.OpColor"" id=""id_OpColor"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.OpColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>

    <el-form-item class=""form-group"" label=""背景颜色"" prop=""BackgroundColor"">
        <el-input v-model=""formData.BackgroundColor"" id=""id_BackgroundColor"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.BackgroundColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>

    <el-form-item class=""form-group"" label=""边框颜色"" prop=""BorderColor"">
        <el-input v-model=""formData.BorderColor"" id=""id_BorderColor"" type=""text"" class=""zm-form-input-control ");
WriteLiteral(@"zm-form-input-control-width"">
            <template slot=""append""><el-color-picker class=""cus_form_item_val"" v-model=""formData.BorderColor"" size=""mini""></el-color-picker></template>
        </el-input>
    </el-form-item>

    <el-form-item class=""form-group"" label=""宽度类型"" prop=""WidthType"">
        ");
Write(Html.ElSelect("id_WidthType", PickListUtil.SysOperate_WidthType, "formData.WidthType", null, null, false, ""));
WriteLiteral(@"
    </el-form-item>

    <el-form-item class=""form-group"" v-if=""formData.WidthType=='PcMobiWidth'||formData.WidthType=='AllWidth'"" label=""宽度"" prop=""WidthPc"">
        <el-input v-model=""formData.WidthPc"" id=""id_WidthPc"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>

    <el-form-item class=""form-group"" v-if=""formData.WidthType=='PcMobiWidth'"" label=""移动宽度"" prop=""WidthMobi"">
        <el-input v-model=""formData.WidthMobi"" id=""id_WidthMobi"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group""  label=""渲染类型"" prop=""BtnRenderType"">
        ");
Write(Html.ElNumSelect("id_BtnRenderType", PickListUtil.SysOperate_BtnRenderType, "formData.BtnRenderType", null, null, ""));
WriteLiteral(@"
    </el-form-item>
</el-collapse-item>

<el-collapse-item title=""样式类"" name=""styleclass"">
    <el-form-item class=""form-group"" label=""容器样式类"" prop=""OpClass"">
        <el-input placeholder=""请输入样式风格类"" v-model=""formData.OpClass"" class=""zm-form-input-control  zm-form-input-control-width"">
            <el-button slot=""append"" icon=""el-icon-search"" v-on:click=""clsStyleDlgSelectShow""></el-button>
        </el-input>
    </el-form-item>
    <el-form-item class=""form-group""  label=""样式类"" prop=""AllCls"">
        <el-input v-model=""formData.AllCls"" id=""id_AllCls"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" label=""边框样式类"" prop=""BorderCls"">
        <el-input v-model=""formData.BorderCls"" id=""id_BorderCls"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" label=""文本样式类"" prop=""TextCls"">
        <el-input v-model=""formData.TextCls"" id=""id_TextCls"" type=""text"" class=""zm-form-input-control zm-f");
WriteLiteral(@"orm-input-control-width"" />
    </el-form-item>
    <el-form-item class=""form-group"" v-if=""isIconTypeIcon"" label=""图标样式类"" prop=""IconCls"">
        <el-input v-model=""formData.IconCls"" id=""id_IconCls"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
    </el-form-item>
</el-collapse-item>");
        }

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [RazorInject]
        public IUrlHelper Url { get; private set; }

        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        [RazorInject]
        public IJsonHelper Json { get; private set; }

        [RazorInject]
        public IHtmlHelper<object> Html { get; private set; }
    }
}
#pragma warning restore 1591
