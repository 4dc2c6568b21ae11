/*
 * Checks script text with an ANTLR-generated parser and, for site configuration scripts, turns the
 * parsed object literal into ZmHash data. Every path ends in ParserJs(string, bool), which returns
 * the parsed Program or throws when the parser records errors. The validating overloads catch
 * those exceptions, append a message to the caller's StringBuilder and return false instead of
 * throwing. The ZmHash overload walks the parsed statements and hands each object-literal
 * initializer to the FillJson overloads, which add one ZmHashList per top-level property name to
 * the shared hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DallaRen.Expressions;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Global;
using ZmScriptException = DallaRen.DallaRenException;
using ZmJsParser = global::ZmScriptParser;

namespace Storage
{
    class ScriptValidator
    {
        /// <summary>
        /// Text equal to original returns true without being parsed; == compares strings by value,
        /// so two separate but identical strings count as unchanged.
        /// </summary>
        public static bool ParserJs(string str, string original, int blockType, string subName, StringBuilder sb)
        {
            if (str == original) return true;
            return ParserJs(str, blockType, subName, sb);
        }
        /// <summary>
        /// Only the part before the first class separator, or failing that the first method
        /// separator, is checked. If the class separator is present, the method separator is not
        /// looked for. blockType 1 puts the text between "(" and ")" lines so that an object
        /// literal parses as an expression.
        /// </summary>
        public static bool ParserJs(string str, int blockType, string subName, StringBuilder sb)
        {
            if (string.IsNullOrEmpty(str)) return true;
            if (str.Contains(AppEnvironment.SplitClassScript))
            {
                str = str.Split(AppEnvironment.SplitClassScript)[0];
                if (string.IsNullOrEmpty(str)) return true;
            }
            else if (str.Contains(AppEnvironment.SplitMethodScript))
            {
                str = str.Split(AppEnvironment.SplitMethodScript)[0];
                if (string.IsNullOrEmpty(str)) return true;
            }
            int lineAdd = 0;
            StringBuilder snt = new StringBuilder();
            if(blockType==1) 
            {
                snt.AppendLine("(");
                lineAdd++;
            }
            snt.AppendLine(str);
            if (blockType == 1)
            {
                snt.AppendLine(")");
            }
            string c = subName + " :";
            try
            {
                ParserJs(snt.ToString(), true);
                return true;
            }
            catch (ZmScriptException sey)
            {
                // Messages are appended with no separator, so a StringBuilder shared across calls
                // collects them end to end.
                sb.Append(c + sey.Message + " ,行:" + (sey.Line - lineAdd) + ",列：" + sey.Col);
                return false;
            }
            catch (Exception sez)
            {
                sb.Append(c + sez.Message);
                return false;
            }
        }
        /// <summary>
        /// Parses the fixed sample at Data\sample\succ.js, a path resolved against the current
        /// directory; a parse error propagates as an exception.
        /// </summary>
        public static void ParserJs()
        {
            File.ReadAllText(@"Data\sample\succ.js", Encoding.UTF8);
            ParserJs(File.ReadAllText(@"Data\sample\succ.js", Encoding.UTF8), true).ToString();
            
        }
        /// <summary>
        /// When the class separator is present, the text must split into exactly two parts, or
        /// false is returned with nothing written to sb. The part after the separator is cut out of
        /// its braces and wrapped in parentheses so the parser reads it as a single expression.
        /// </summary>
        internal static bool ParserJs(string str,ZmHash hash, StringBuilder sb)
        {
            if (str.Contains(Core2.ResourceKeys.ClassScriptSeparator()))
            {
                string[] spStr = str.Split(Core2.ResourceKeys.ClassScriptSeparator());
                if (spStr.Length != 2) return false;
                string wk = spStr[1];
                int ix = wk.IndexOf("{");
                int lx = wk.LastIndexOf("}");
                // A missing "}" gives lx = -1, which is never greater than ix, so it is reported
                // here.
                if (lx <= ix)
                {
                    sb.Append("解析文件发生异常：缺少\"}\"");
                    return false;
                }
                string snt = wk.Substring(ix + 2, lx - ix-1);
                // For a prefix starting with 定义类型变量, everything from the last comma on is dropped;
                // for example, "x:1,y:2," becomes "x:1,y:2".
                if (spStr[0].StartsWith("定义类型变量")){
                    lx = snt.LastIndexOf(",");
                    if (lx > 0) snt = snt.Substring(0, lx);
                }

                str = "(" + snt + ")";
            }
            try
            {
                // An empty str yields a null Program here; the exception from using it is caught
                // below and reported through sb.
                Program program = ParserJs(str, true);
                
                // Only top-level variable declarations whose initializer is an object literal
                // contribute; other statements are skipped without a message.
                foreach (var pr in program.GetStatements()) 
                {
                    var pr2 = pr as VariableDeclarationStatement;
                    if (pr2 != null)
                    {
                       var pr3 = pr2.Initializer as JsonExpression;
                        if (pr3!=null) 
                        {
                            FillJson(pr3.Entries, hash);
                        }
                    }
                }
                return true;
            }
            catch (System.Exception sx)
            {
                sb.Append("解析文件发生异常："+sx.Message);
                return false;
            }
            
            
        }
        /// <summary>
        /// Loads the sample server site configuration into a fresh ZmHash and converts it with
        /// JsonHelper.HashToJson; the path is relative to the current directory.
        /// </summary>
        public static void ParserSampleConfig()
        {
            ZmHash hash1 = new ZmHash();
            StringBuilder sb = new StringBuilder();
            if (!ParserJs(File.ReadAllText(@"Data\sample\quanotec_siteconfig_server.js", Encoding.UTF8), hash1,sb))
            {
                sb.ToString();
            }

            JsonHelper.HashToJson(hash1);
        }
        /// <summary>
        /// Entries whose value is not a property declaration arrive as null and are ignored by the
        /// next overload.
        /// </summary>
        static void FillJson(Dictionary <string,Expression> dic, ZmHash hash)
        {
            foreach (var pk in dic.Keys) 
            {
                FillJson(pk,dic[pk] as PropertyDeclarationExpression, hash);
            }
        }
        /// <summary>
        /// 配置表集 is read from the object literal returned by a function, and each return statement
        /// in its block that returns an object literal is processed. Any other name must hold an
        /// object literal directly, or nothing is added for it.
        /// </summary>
        static void FillJson(string pyName, PropertyDeclarationExpression pie, ZmHash hash)
        {
            if (pie == null) return;
            if (pyName == "配置表集")
            {
                var p2 = pie.JsExpression as FunctionExpression;
                if (p2 == null) return;
                var p3 = p2.Statement as BlockStatement;
                if (p3 == null) return;
                foreach (var pr in p3.GetStatements())
                {
                    var pr2 = pr as ReturnStatement;
                    if (pr2 != null)
                    {
                        var pr3 = pr2.Value as JsonExpression;
                        if (pr3 != null)
                        {
                            FillJson(pyName, pr3.Entries, hash);
                        }
                    }
                }
            }
            else
            {
                var p2 = pie.JsExpression as JsonExpression;
                if (p2 == null) return;
                FillJson(pyName, p2.Entries, hash);
            }
        }
            /// <summary>
            /// Builds one ZmHash per entry and stores the list under pyName. Under 应用扩展参数, only
            /// function-valued entries are kept, each with blank metadata and a 参数集 list of its
            /// parameter names. Under 配置表集, each entry gets 属性类型 from the shape of its value, left
            /// empty when the value is none of the three shapes. Other names get only 属性名.
            /// </summary>
            static void FillJson(string pyName , Dictionary<string, Expression> dic, ZmHash hash)
        {
            ZmHashList hl = new ZmHashList();
            foreach (var pr in dic.Keys)
            {
                ZmHash hhh1 = new ZmHash();
                if (pyName == "应用扩展参数") 
                {
                    var pr2 = dic[pr] as PropertyDeclarationExpression;
                    if (pr2 == null) continue;
                    var pr3 = pr2.JsExpression as FunctionExpression;
                    if (pr3 == null) continue;
                    hhh1.Set("默认值", "");
                    hhh1.Set("说明", "");
                    hhh1.Set("扩展类型", "");
                    hhh1.Set("输入类型", "");
                    hhh1.Set("输出类型", "");
                    hhh1.Set("扩展类别", "函数");
                    ZmHashList hl2 = new ZmHashList();
                    foreach (var ppf in pr3.Parameters)
                    {
                        ZmHash ppfHash = new ZmHash();
                        ppfHash.Add("属性名", ppf.GetName());
                        ppfHash.Add("默认值", "");
                        ppfHash.Add("输入类型", "");
                        ppfHash.Add("输出类型", "");
                        hl2.Add(ppfHash);
                    }
                    hhh1.Set("参数集", hl2);
                }
                else
                if (pyName == "配置表集"){
                    string t = "";
                    var pv = dic[pr] as PropertyDeclarationExpression;
                    if (pv != null)
                    {
                        var pve = pv.JsExpression;
                        if (pve != null)
                        {
                            if (pve is JsonExpression)
                            {
                                t = "ZmHash";
                            }
                            else
                            if (pve is ArrayDeclaration)
                            {
                                t = "ZmList";
                            }
                            else
                            if (pve is ValueExpression)
                            {
                                t = TypeCode2DbType(((ValueExpression)pve).Code3());
                            }
                        }
                    }
                    hhh1.Set("属性类型", t);

                }
                hhh1.Add("属性名", JsonName(pr));
                hl.Add(hhh1);
            }
            hash.Add(pyName,hl);
        }

        /// <summary>
        /// Boolean maps to "Bool", String and DateTime map to "String", and Empty and DBNull map to
        /// "null". Every other code, including Object and Char, falls to "number".
        /// </summary>
        static string TypeCode2DbType(TypeCode pg)
        {
            switch (pg)
            {
                case TypeCode.Boolean:
                    return "Bool";
                case TypeCode.String:
                case TypeCode.DateTime:
                    return "String";
                case TypeCode.Empty:
                case TypeCode.DBNull:
                    return "null";
                default:
                    return "number";
            }  
        }
        /// <summary>
        /// Trim() removes outer whitespace, then spaces and both quote kinds are stripped from each
        /// end. For example, ' "key" ' becomes key, while "a b" keeps its inner space.
        /// </summary>
        static string JsonName(string pv)
        {
            return pv.Trim().Trim(new char[] { ' ', '"', '\'' });
        }
        

        /// <summary>
        /// 解析Js，返回程序对象,str 为空时，返回null
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Program ParserJs(string str, bool debugMode = true)
        {
            Program expression = null;
            if (!string.IsNullOrEmpty(str))
            {

                // A new lexer and parser are built for each call, so no parser state carries
                // between parses.
                ZmJsParser parser = new ZmJsParser(new Antlr.Runtime.CommonTokenStream(new ZmJsLexer(new Antlr.Runtime.ANTLRStringStream(str))));
                parser.DebugMode = debugMode;
                expression = parser.ParseProgram();
                // Errors the parser collects instead of throwing are joined one per line into a
                // single Exception.
                if (parser.Errors != null && parser.Errors.Count > 0)
                    throw new Exception(string.Join(Environment.NewLine, parser.Errors.ToArray()));
            }
            return expression;
        }
    }
}
