/*
 * Emits a text node, converting its content to suit the output language. For React output,
 * WriteNode sends the text through VueXcxToJsxParser when it holds either of two delimiter tokens.
 * For WeiXin HTML it rewrites filter expressions via ConvertFilters and ConvertFilterExpression.
 * Every other target gets the text unchanged.
 */
namespace Models;

using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using DallaRen;

internal class RawText : BaseModel
{ 
    private string rawText;

    [SpecialName]
    internal string GetText()
    {
        return this.rawText;
    }

    [SpecialName]
    internal void SetText(string value)
    {
        this.rawText = value;
    }

    internal RawText()
    {
        SetTagStyle(ModelTagStyle.RawText);
    }

    internal RawText(string value) 
        :this()
    {
        SetText(value);
    }

    internal override void WriteNode(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (GetTransContext().IsReactHtml)
        {
            // Either delimiter alone is enough to send the text to the parser, which uses the
            // context's scope variables and line data.
            if(GetText().Contains(ResourceKeys.aqcf())|| GetText().Contains(ResourceKeys.aqcg()))
            {
                string txt= new VueXcxToJsxParser() { ScopeVariableInfoDic = GetTransContext().ScopeVariables }.Trans(TrunsJsxType.InnerText, GetText(), GetTransContext().Lines);
                writer.WriteString(txt);
            }else
            {
                writer.WriteString(GetText());
            }
        }else if (GetTransContext().IsWeiXinHtml)
        {
            writer.WriteString(ConvertFilters(GetText()));
        }
        else
        {
            writer.WriteString(GetText());
        }
    }

    /// <summary>
    /// Returns source unchanged unless it contains all three tokens. Otherwise it scans for {{ ...
    /// }} spans: text outside a span is copied as is, each span's inner text goes through
    /// ConvertFilterExpression, and the braces are kept. For "x {{a|f}} y" the output is "x {{" +
    /// converted "a|f" + "}} y".
    /// </summary>
    private string ConvertFilters(string source)
    {
        if (string.IsNullOrEmpty(source) ||
            !source.Contains(ResourceKeys.aqcf()) ||
            !source.Contains(ResourceKeys.aqcg()) ||
            !source.Contains(ResourceKeys.ajsj()))
            return source;
        var sb = new StringBuilder();
        bool inVariable = false;
        string currentVariable = ResourceKeys.ahpr();
        for (int i = 0; i < source.Length; i++)
        {
            char ch = source[i];
            // 检测转义文本 {{ehyu|yuuxbg}}
            if (inVariable)
            {
                if (ch == '}' && i + 1 < source.Length && source[i + 1] == '}')
                {
                    sb.Append(ConvertFilterExpression(currentVariable)); // 添加转义变量
                    currentVariable = ResourceKeys.ahpr();
                    inVariable = false;
                    sb.Append(ch);
                    sb.Append(ch);
                    i++;
                }
                else
                {
                    currentVariable += ch;
                }
            }
            else
            {
                // 检测起始
                if (ch == '{' && i + 1 < source.Length && source[i + 1] == '{')
                {
                    // 检测右侧连续括号
                    inVariable = true;
                    sb.Append(ch);
                    i++;
                }
                sb.Append(ch);
            }
        }
        // 处理未闭合变量
        if (!string.IsNullOrEmpty(currentVariable))
        {
            sb.Append(currentVariable);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Splits on '|' and nests the filters so the rightmost one wraps outermost. For "a|f|g", with
    /// prefix p and open and close being the aiwz and aixb strings, the loop builds head =
    /// p+g+open+p+f+open and tail = close+close, giving p+g+open+p+f+open+a+close+close. Text with
    /// no '|' is returned unchanged.
    /// </summary>
    private string ConvertFilterExpression(string expression)
    {
        string prefix = ResourceKeys.ahpr();
        // 小程序比较特殊
        if (GetTransContext().Language == LanguageType.WeiXinHtml)
        {
            prefix = ResourceKeys.awxd();
        }
        char separator = '|';
        if (expression.Contains(separator))
        {
            string[] parts = expression.Split(separator);
            string head = ResourceKeys.ahpr();
            string tail = ResourceKeys.ahpr();
            for (int i = parts.Length - 1; i > 0; i--)
            {
                head = head + prefix + parts[i] + ResourceKeys.aiwz();
                tail += ResourceKeys.aixb();
            }
            return head + parts[0] + tail;
        }
        else return expression;
    }
}
