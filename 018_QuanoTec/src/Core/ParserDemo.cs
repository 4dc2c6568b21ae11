/*
 * Builds a plain-text report by running VueXcxToJsxParser.Trans over fixed Vue and mini-program
 * sample expressions of the VueProp, InnerText and XcxProp kinds, then prints it to the console.
 * Each sample gets a fresh list for extracted data variables. After each sample the report gets a
 * line with the converted result and a line listing the extracted variable names. Some samples are
 * preceded by a literal echo of their input; others by a line taken from ResourceKeys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Design;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{
    internal class ParserDemo
    {
        internal static void BuildReport()
        {
            // A new parser has a null scope dictionary and IsParserStyle false, so every
            // identifier it rewrites counts as a data variable and no skip-list text is dropped.
            VueXcxToJsxParser parser = new VueXcxToJsxParser();
            StringBuilder jsxbuilder = new StringBuilder();
            jsxbuilder.AppendLine("VueProp=> {{ (uploadAttachmentModel.userId ? 'LS' : 'TJ') + '-' + uploadAttachmentModel.attachmentTypeName}}");
            // Trans appends names to the list it is given and only skips duplicates, so each
            // sample uses a new list to keep its variable line separate.
            List<string> dataVarList = new List<string>();
            // VueProp neither strips the outer braces nor splits blocks, so the whole string,
            // braces included, goes straight to the expression converter.
            String convertExprRe = parser.Trans(TrunsJsxType.VueProp, "{{ (uploadAttachmentModel.userId ? 'LS' : 'TJ') + '-' + uploadAttachmentModel.attachmentTypeName}}", dataVarList);
            jsxbuilder.AppendLine("--->");
            jsxbuilder.AppendLine("transResult=>" + convertExprRe);
            // The extracted names are comma-joined; an empty list leaves only the label and the
            // resource suffix.
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            dataVarList = new List<string>();
            // InnerText splits on {{ }}; this input is one expression block, so its converted text
            // comes back wrapped in a single pair of braces.
            string transInnerTextResult = parser.Trans(TrunsJsxType.InnerText, "{{new String+(success ? '邻位关联人员信息保存成功' : '邻位关联人员信息保存失败') + '[科室ID:' + chooseDeptId + ']'}}", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awxr());
            jsxbuilder.AppendLine("transResult=>" + transInnerTextResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            jsxbuilder.AppendLine("VueProp=> {{new String+((flowSource == 4 ? '编辑流程表' : '编辑流程表')) +'('+ item.id+')' }}");
            dataVarList = new List<string>();
            string transVueResult = parser.Trans(TrunsJsxType.VueProp, "{{new String+((flowSource == 4 ? '编辑流程表' : '编辑流程表')) +'('+ item.id+')' }}", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awxu());
            jsxbuilder.AppendLine("transResult=>" + transVueResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            dataVarList = new List<string>();
            // As VueProp, the whole tag string is handled as one expression with no block
            // splitting.
            transVueResult = parser.Trans(TrunsJsxType.VueProp, "<image v-else class=\"icon\" mode=\"widthFix\" src=\"{{(item['attachmentPath'] && item['attachmentPath'].split('.')[item['attachmentPath'].split('.').length - 1] == 'pdf') ? '' : item.attachmentPath }}\"></image>", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awxw());
            jsxbuilder.AppendLine("transResult=>" + transVueResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            dataVarList = new List<string>();
            // The backslash before {{ becomes a plain-text segment placed ahead of the braced
            // expression block.
            String transXcxResult = parser.Trans(TrunsJsxType.InnerText, "\\{{inspectionCheckModel.acceptDate || inspectionCheckModel.takeCreateTime || item.sendTime ? '' : flag.length > 0 ? 'btn_line active' : 'btn_line disabled'}}", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awxy());
            jsxbuilder.AppendLine("transResult=>" + transXcxResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            jsxbuilder.AppendLine("XcxProp=> {{item ? item.name : '暂无科室名称('+ item.deptCode +')' }}");
            dataVarList = new List<string>();
            // XcxProp strips the outer {{ }}; with no inner {{ left, the rest is converted as one
            // expression with no braces or quoting, and item, used twice, is recorded once.
            transXcxResult = parser.Trans(TrunsJsxType.XcxProp, "{{item ? item.name : '暂无科室名称('+ item.deptCode +')' }}", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awyb());
            jsxbuilder.AppendLine("transResult=>" + transXcxResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            dataVarList = new List<string>();
            transXcxResult = parser.Trans(TrunsJsxType.XcxProp, "{{ xlrFlag == 'A' ? 'boyNextPopupYes' : '' }}", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awyd());
            jsxbuilder.AppendLine("transResult=>" + transXcxResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            dataVarList = new List<string>();
            // Splitting on '|' gives three pieces here, not two, so || is not read as a filter and
            // the whole expression is converted as is, adding detailData to the list.
            transXcxResult = parser.Trans(TrunsJsxType.XcxProp, "{{detailData.fwlxmc || '无'}}", dataVarList);
            jsxbuilder.AppendLine(ResourceKeys.awyf());
            jsxbuilder.AppendLine("transResult=>" + transXcxResult);
            jsxbuilder.AppendLine("；提取数据变量：" + String.Join(',', dataVarList) + ResourceKeys.apxo());
            jsxbuilder.AppendLine();

            // This line is only echoed; no conversion runs for it.
            jsxbuilder.AppendLine("XcxProp=> {{id}}-{{attachmentTypeName}} - {{ getIn(uploadAttachmentModel, 'userId') ? ('LS' + '-' + getIn(uploadAttachmentModel, 'userName')) : 'TJ' }}");

            var seg = jsxbuilder.ToString().Length;
            // The finished report is printed once at the end.
            Console.WriteLine(jsxbuilder.ToString());
        }
    }
}
