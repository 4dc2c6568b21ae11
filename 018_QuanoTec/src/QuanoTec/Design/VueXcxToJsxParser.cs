/*
 * Converts Vue or mini-program template expressions into JSX-usable expressions, collecting the
 * names of the data variables it rewrites. Trans trims the input and removes the outer {{ }} for
 * XcxProp. It then routes either to the block converter, which splits text and {{ }} blocks and
 * reassembles them, or straight to the expression converter. The expression converter shields some
 * substrings behind numbered placeholders and rewrites the remaining identifiers not found in
 * ScopeVariableInfoDic or a fixed allow list. It then restores the shielded text.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Design
{
    public class VueXcxToJsxParser
    {

        /// <summary>
        /// Names in this dictionary are left untouched and not recorded; while it is null, every
        /// name counts as out of scope.
        /// </summary>
        public Dictionary<string, ScopeVariableInfo> ScopeVariableInfoDic { get; internal set; }

        public bool IsClassStyle { get; internal set; }

        /// <summary>
        /// Switches on the skip list checked in IsCantConvert.
        /// </summary>
        public bool IsParserStyle { get; internal set; }

        /// <summary>
        /// 将vue或小程序的参数转换为jsx可使用的参数
        /// </summary>
        public string Trans(TrunsJsxType transType, string expression, List<string> dataVarList)
        {
            // Null, empty or whitespace input yields an empty string and leaves dataVarList
            // unchanged.
            if (string.IsNullOrWhiteSpace(expression))
            {
                return string.Empty;
            }
            string innerValue = expression.Trim();
            //如果是小程序格式，则只提取内部值
            if (transType == TrunsJsxType.XcxProp)
            {
                // Strips only when both delimiters enclose the trimmed text; for example '{{ a }}'
                // becomes 'a'.
                if (innerValue.StartsWith("{{") && innerValue.EndsWith("}}"))
                {
                    innerValue = innerValue.Substring(2, innerValue.Length - 4).Trim();
                }
            }

            //如果内部有 {{，则说明是内部嵌套表达式
            if (transType == TrunsJsxType.InnerText || (transType == TrunsJsxType.XcxProp && innerValue.Contains("{{")))
            {
                return DoConvertTemplate(innerValue, dataVarList, transType == TrunsJsxType.XcxProp);
            }
            else
            {
                return DoConvertTemplate(innerValue, dataVarList);
            }
        }

        /// <summary>
        /// Expression blocks are converted by the two-argument overload and wrapped in single
        /// braces for JSX, or left bare for XcxProp. Text blocks are passed through ConvertTCText
        /// and double-quoted for XcxProp. For example, InnerText 'Hi {{name}}' gives 'Hi ' followed
        /// by the braced conversion of name.
        /// </summary>
        private string DoConvertTemplate(string expr, List<string> dataVarList, bool isXcxProp)
        {
            List<ParseSegment> blocks = SplitBlock(expr);
            List<string> resultSegs = new List<string>();
            foreach (var block in blocks)
            {
                if (block.IsExpression())
                {
                    string element = block.Text().Trim();
                    string transResult = DoConvertTemplate(element, dataVarList);
                    if (isXcxProp)
                    {
                        resultSegs.Add(transResult);
                    }
                    else
                    {
                        resultSegs.Add("{" + transResult + "}");
                    }
                }
                else
                {
                    // Text matching the skip list is dropped from the output entirely.
                    if (!IsCantConvert(block.Text()))
                    {
                        string transResult = ConvertTCText(block.Text());
                        if (isXcxProp)
                        {
                            resultSegs.Add("\"" + transResult + "\"");
                        }
                        else
                        {
                            resultSegs.Add(transResult);
                        }
                    }
                }
            }
            // XcxProp pieces are space-separated; JSX pieces are concatenated directly.
            if (isXcxProp)
            {
                return string.Join(" ", resultSegs);
            }
            else
            {
                return string.Join(string.Empty, resultSegs);
            }
        }

        private bool IsCantConvert(string transValue)
        {
            if (IsParserStyle)
            {
                // Whitespace, then single quotes, then double quotes are trimmed before comparing
                // against the four names.
                string checkValue = transValue.Trim().Trim('\'').Trim('"');
                if (checkValue == "uint8ArrayToBase64" || checkValue == "*this" || checkValue == "jsxType" || checkValue == "getIn") return true;
            }
            return false;
        }

        /// <summary>
        /// 将vue或小程序的参数转换为jsx可使用的参数
        /// </summary>
        private string DoConvertTemplate(string expr, List<string> dataVarList)
        {
            // A single | is read as a filter: 'a | f' becomes f( plus the converted a plus ). Any
            // other piece count, as with ||, converts the whole expression normally.
            if (expr.Contains("|"))
            {
                string[] strings = expr.Split('|');
                if (strings.Length == 2)
                {
                    string leftValue = strings[0].Trim();
                    string rightValue = strings[1].Trim();
                    string transLeftValue = DoConvertExpression(leftValue, dataVarList);
                    return $"{rightValue}({transLeftValue})";
                }
            }
            return DoConvertExpression(expr, dataVarList);
        }

        private string DoConvertExpression(string expr, List<string> dataVarList)
        {
            List<string> placeholders = new List<string>();
            string placeholderPrefix = ResourceKeys.awxe();
            string openTag = ResourceKeys.awxf();
            string closeTag = ResourceKeys.awxg();
            string pattern = string.Empty;
            bool isHasCodeConvert = false;

            string transExpr = expr;

            // 'String+' plus the one character after it (lazy match) is swapped for a numbered
            // placeholder, so the identifier pass leaves it alone.
            if (transExpr.Contains('+'))
            {
                pattern = @"String\+(.+?)";
                transExpr = Regex.Replace(transExpr, pattern, match =>
                {
                    if (match.Groups.Count > 3 && IsCantConvert(match.Groups[3].Value))
                    {
                        isHasCodeConvert = true;
                        return openTag + ResourceKeys.aiym() + match.Value.Replace('+', ',') + ResourceKeys.aiym() + closeTag;
                    }
                    else
                    {
                        // The key is prefix, current count, suffix, so key i maps to
                        // placeholders[i] when restored below.
                        string key = placeholderPrefix + placeholders.Count + ResourceKeys.akgy();
                        placeholders.Add(match.Value);
                        return key;
                    }
                });
            }

            // Matches of this resource pattern are shielded the same way, numbered after any
            // String+ placeholders.
            pattern = ResourceKeys.awxi();
            transExpr = Regex.Replace(transExpr, pattern, match =>
            {
                string key = placeholderPrefix + placeholders.Count + ResourceKeys.akgy();
                placeholders.Add(match.Value);
                return key;
            });

            // Tokens that are never rewritten or recorded.
            HashSet<string> hsAllowStart = new HashSet<string>() { "undefined", "null", "true", "false", "JSON", "|", "&", "Element", "Constants", "getIn" };

            // Matches an identifier of at least two characters with optional dots and a simple
            // argument list; single-letter names do not match and pass through unchanged.
            string resultExpr = Regex.Replace(transExpr, @"[\w]+[_\$\.]*([a-zA-Z]+[_\$\.]*)+(\([\s|\,\.\w')]*\))?", match =>
            {
                string matchValue = match.Value;
                if (hsAllowStart.Contains(matchValue))
                {
                    return matchValue;
                }
                if (matchValue.StartsWith(placeholderPrefix))
                {
                    return matchValue;
                }

                if (matchValue.StartsWith("#"))
                {
                    return matchValue;
                }

                // Tokens starting with a digit, such as 10px, are kept as written.
                if (char.IsDigit(matchValue[0]))
                {
                    return matchValue;
                }

                // Only the part before the first dot is checked and recorded. For example, an
                // out-of-scope item.id becomes the resource prefix, item, the resource suffix,
                // then .id, and item is added to the list.
                if (matchValue.Contains('.'))
                {
                    int idx = matchValue.IndexOf('.');
                    string firstWord = matchValue.Substring(0, idx);
                    string afterWord = matchValue.Substring(idx);
                    if (IsInScope(firstWord))
                    {
                        return $"{firstWord}{afterWord}";
                    }
                    else
                    {
                        AddDataVar(firstWord, dataVarList);
                        return $"{ResourceKeys.bjtk()}{firstWord}{ResourceKeys.apzl()}{afterWord}";
                    }
                }

                if (IsInScope(matchValue))
                {
                    return matchValue;
                }
                else
                {
                    AddDataVar(matchValue, dataVarList);
                    return $"{ResourceKeys.bjtk()}{matchValue}{ResourceKeys.apzl()}";
                }
            });
            // Restores each shielded substring by index after identifier rewriting, so no
            // placeholder key reaches the output.
            for (int i = 0; i < placeholders.Count; i++)
            {
                resultExpr = resultExpr.Replace(placeholderPrefix + i + ResourceKeys.akgy(), placeholders[i]);
            }
            if (isHasCodeConvert)
            {
                resultExpr = resultExpr.Replace(openTag, ResourceKeys.awxk());
                resultExpr = resultExpr.Replace(closeTag, ")");
            }

            return resultExpr;
        }

        private bool IsInScope(string scopeKey)
        {
            if (ScopeVariableInfoDic != null && ScopeVariableInfoDic.ContainsKey(scopeKey))
            {
                return true;
            }
            return false;
        }

        private void AddDataVar(string dataVar, List<string> dataVarList)
        {
            // The linear check keeps first-seen order and drops duplicates.
            if (!dataVarList.Contains(dataVar))
            {
                dataVarList.Add(dataVar);
            }
        }

        private string ConvertTCText(string transValue)
        {
            // The replacements run in sequence, each on the previous result, so reordering them
            // can change the output.
            return transValue.Replace(ResourceKeys.ajsg(), ResourceKeys.akaw()).Replace("\"", ResourceKeys.akai()).Replace(ResourceKeys.ahyd(), ResourceKeys.akag()).Replace(ResourceKeys.ahyc(), ResourceKeys.akaf());
        }

        /// <summary>
        /// 分离
        /// </summary>
        private List<ParseSegment> SplitBlock(string expr)
        {
            // Walks {{ ... }} pairs left to right. Text before a pair becomes a text segment and
            // the inner text, delimiters removed, an expression segment. For example, 'a{{b}}c'
            // gives text 'a', expression 'b', text 'c'. Nesting is not tracked: the first }} after
            // a {{ closes it.
            List<ParseSegment> elements = new List<ParseSegment>();
            int lastEndIndex = 0;
            int startIndex = expr.IndexOf("{{");
            while (startIndex != -1)
            {
                if (startIndex > lastEndIndex)
                {
                    ParseSegment textSegment = new ParseSegment();
                    textSegment.IsExpression(false);
                    textSegment.Text(expr.Substring(lastEndIndex, startIndex - lastEndIndex));
                    elements.Add(textSegment);
                }
                int endIndex = expr.IndexOf("}}", startIndex + 2);
                // An unclosed {{ ends splitting, and the text from the end of the last closed
                // block onward is added as a text segment.
                if (endIndex == -1)
                {
                    ParseSegment tailSegment = new ParseSegment();
                    tailSegment.IsExpression(false);
                    tailSegment.Text(expr.Substring(lastEndIndex));
                    elements.Add(tailSegment);
                    return elements;
                }
                string exprText = expr.Substring(startIndex + 2, endIndex - (startIndex + 2));
                ParseSegment exprSegment = new ParseSegment();
                exprSegment.IsExpression(true);
                exprSegment.Text(exprText);
                elements.Add(exprSegment);
                lastEndIndex = endIndex + 2;
                startIndex = expr.IndexOf("{{", lastEndIndex);
            }
            if (lastEndIndex < expr.Length)
            {
                ParseSegment lastSegment = new ParseSegment();
                lastSegment.IsExpression(false);
                lastSegment.Text(expr.Substring(lastEndIndex));
                elements.Add(lastSegment);
            }
            return elements;
        }

        /// <summary>
        /// Holds one split piece; the overloaded methods act as getter and setter.
        /// </summary>
        private class ParseSegment
        {
            private bool _IsExpr;
            private string _Text;

            public bool IsExpression()
            {
                return _IsExpr;
            }
            public void IsExpression(bool value)
            {
                _IsExpr = value;
            }

            public string Text()
            {
                return _Text;
            }
            public void Text(string value)
            {
                _Text = value;
            }
        }
    }
}
