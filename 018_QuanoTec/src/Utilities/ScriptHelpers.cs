/*
 * Reads script sources and queries parsed compilation units and their annotations, and also scans
 * a type or interface body as text into MemberTable entries. The query helpers walk
 * CompilationUnit type declarations: FindScriptUnit and FindInterfaceDeclaration pick the first
 * struct or interface part, and most lookups read the ContentBlock statements of that part. The
 * scanner runs ParseSource, then DealDecName with DealValue, DealHasQuote and DealValue2, then
 * ParseMembers, ParseMemberLine and GetDecoder, and it rewrites the pieces array in place between
 * steps. Before each false result it appends a ResourceKeys message to the shared error builder.
 */
using Binding;
using Core2;
using DataAccess;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Utilities
{
    /// <summary>
    /// 脚本工具类
    /// </summary>
    class ScriptHelpers
    {
        internal const string InterfaceFunctionTag = "interfaceFunction";

        /// <summary>
        /// 获取脚本绝对路径
        /// </summary>
        /// <param name="baseFile">主文件绝对路径</param>
        /// <param name="directory">相对路径</param>
        /// <returns>包含的文件绝对路径</returns>
        internal static string ResolveFilePath(string baseFile, string directory)
        {
            // baseFile must be absolute. The relative directory is resolved against it and
            // replaces the base's last segment, so base C:/app/src/main.js with directory
            // ../lib/a.js gives the full path of C:/app/lib/a.js once FileInfo normalizes it.
            Uri baseUri = new Uri(baseFile);
            Uri newUri = new Uri(baseUri, directory);
            return (new FileInfo(newUri.LocalPath)).FullName;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="filePath">文件绝对路径</param>
        /// <returns>文件内容</returns>
        internal static string ReadFileText(string filePath)
        {
            // File.ReadAllText still honours a byte order mark in the file; UTF-8 applies only
            // when there is none.
            return File.ReadAllText(filePath, Encoding.UTF8);
        }

        /// <summary>
        /// 原样返回内容
        /// </summary>
        /// <param name="content">内容</param>
        /// <returns>内容</returns>
        internal static string PassThrough(string content)
        {
            return content;
        }

        /// <summary>
        /// 从语言元数据中 获取 语言特性
        /// </summary>
        internal static Annotation FindAnnotation(List<Annotation> annotations, string name)
        {
            // A null or empty list gives null. Otherwise the first annotation whose label equals
            // name exactly wins, and later duplicates are ignored.
            if(annotations != null && annotations.Count > 0)
            {
                foreach (Annotation item in annotations)
                {
                    if (item.GetLabel() == name)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取首个表达式的值
        /// </summary>
        internal static object GetExpressionValue(Expression expression)
        {
            // Only two shapes give a value: an assignment whose right side is a ValueExpression,
            // and a bare ValueExpression. Any other expression, or an assignment with a right side
            // of another kind, gives null.
            if (expression == null) return null;
            ValueExpression item = null;
            if (expression is AssignmentExpression)
                item = (expression as AssignmentExpression).GetValue() as ValueExpression;
            else if (expression is ValueExpression)
                item = expression as ValueExpression;
            if (item == null) return null;
            return item.Value;
        }

        /// <summary>
        /// 从语言特性中获取键为Value参数的字符串值
        /// </summary>
        /// <param name="annotation">语言原始特性</param>
        /// <param name="key">键名</param>
        /// <returns>扩展后的特性</returns>
        internal static string GetAnnotationValue(Annotation annotation, string key)
        {
            // Because noempty is false, only an explicit key-named assignment is found here; a
            // bare positional value gives null.
            return GetAnnotationText(annotation, key, false);
        }

        internal static string GetAnnotationText(Annotation annotation, string key, bool noempty)
        {
            var value = FindAnnotationValue(annotation, key, noempty);
            // ToString turns a non-string literal into text, and a missing value stays null rather
            // than becoming an empty string.
            return value == null ? null : value.ToString();
        }

        internal static object FindAnnotationValue(Annotation annotation, string key, bool noempty)
        {
            // Named and positional arguments are handled differently. The first assignment whose
            // target name equals key returns its value at once, and assignments to other names are
            // skipped. Bare values only overwrite result, so the last one seen is kept.
            object result = null;
            foreach (Expression item in annotation.GetExpressions())
            {
                //处理赋值表达式
                if (item is AssignmentExpression)
                {
                    string name = ((item as AssignmentExpression).GetTarget() as ClassIdentifier).GetName();
                    if (name != key) continue;
                    var item_value = ((item as AssignmentExpression).GetValue() as ValueExpression).Value;
                    return item_value;
                }

                //处理值表达式
                if (item is ValueExpression)
                {
                    result = (item as ValueExpression).Value;
                }
            }
            // The positional fallback counts only when noempty is true. For expressions "a", "b"
            // and key K this gives "b" with noempty true and null with noempty false; adding K =
            // "c" anywhere gives "c" either way.
            return noempty ? result : null;
        }

        /// <summary>
        /// 获取编译单元中的接口声明
        /// </summary>
        /// <param name="unit">编译单元</param>
        /// <returns>接口声明</returns>
        internal static InterfaceDeclaration FindInterfaceDeclaration(CompilationUnit unit)
        {
            // Types are checked in declaration order, and the first one with an interface part is
            // returned; null means none has one.
            foreach (TypeDeclaration td in unit.TypeDeclarations)
            {
                if (td.InterfacePart != null)
                    return td.InterfacePart;
            }
            return null;
        }

        /// <summary>
        /// GetFunctions, GetFunctionNames, GetDeclaredNames and FindFunction all read the struct
        /// part returned here. The first match wins, and null means there is none.
        /// </summary>
        internal static MemberDeclaration FindScriptUnit(CompilationUnit unit)
        {
            foreach (TypeDeclaration td in unit.TypeDeclarations)
            {
                if (td.StructPart != null)
                    return td.StructPart;
            }
            return null;
        }

        internal static List<FunctionDeclarationStatement> GetFunctions(CompilationUnit unit)
        {
            return GetFunctionList(FindScriptUnit(unit));
        }

        internal static List<string> GetFunctionNames(CompilationUnit unit)
        {
            List<string> result = new List<string>();
            // Names come in statement order and repeats are kept, unlike GetDeclaredNames, which
            // removes duplicates.
            foreach (FunctionDeclarationStatement item in GetFunctionList(FindScriptUnit(unit)))
            {
                result.Add(item.Name);
            }
            return result;
        }

        /// <summary>
        /// 获取在模块中声明的函数、变量和标识
        /// </summary>
        internal static List<string> GetDeclaredNames(CompilationUnit unit)
        {
            // Each statement adds names according to its context: a method adds its function name,
            // a field adds all its variable names, and a property adds its name. Statements
            // without a context add nothing. The Contains checks keep only the first occurrence,
            // so a function and a variable that share a name appear once, at the earlier
            // declaration's position.
            List<string> result = new List<string>();
            foreach (ScopedStatement item in FindScriptUnit(unit).ContentBlock.Statements)
            {
                //函数声明
                if (item.GetContext() != null && item.GetContext().Method != null)
                {
                    if (!result.Contains(item.GetContext().Method.GetFunction().Name))
                        result.Add(item.GetContext().Method.GetFunction().Name);
                }
                else if (item.GetContext() != null)
                {
                    //变量声明
                    if (item.GetContext().Field != null)
                    {
                        foreach (VariableDeclarationStatement var in item.GetContext().Field.Variables)
                        {
                            if (!result.Contains(var.VariableName))
                                result.Add(var.VariableName);
                        }
                        // continue skips the property check below, so a context with a field never
                        // also adds a property name; likewise a context with a method is read only
                        // as a method.
                        continue;
                    }
                    //标识
                    if (item.GetContext().Property != null && !result.Contains(item.GetContext().Property.Name))
                        result.Add(item.GetContext().Property.Name);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取在模块中声明的变量
        /// </summary>
        internal static List<string> GetVariableNames(MemberDeclaration md)
        {
            List<string> result = new List<string>();
            // Only field contexts count here; functions and properties are ignored. Repeated
            // variable names are kept once, in first-seen order.
            foreach (ScopedStatement item in md.ContentBlock.Statements)
            {
                //变量声明
                if (item.GetContext().Field != null)
                {
                    foreach (VariableDeclarationStatement var in item.GetContext().Field.Variables)
                    {
                        if (!result.Contains(var.VariableName))
                            result.Add(var.VariableName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取接口方法的名称
        /// </summary>
        internal static List<string> GetFunctionNameList(CompilationUnit unit)
        {
            List<string> result = new List<string>();
            // This reads the interface part's functions, whereas GetFunctionNames reads the struct
            // part of the same unit.
            foreach (FunctionDeclarationStatement item in GetInterfaceFunctions(FindInterfaceDeclaration(unit)))
            {
                result.Add(item.Name);
            }
            return result;
        }

        /// <summary>
        /// 返回根据名称匹配的函数声明节点
        /// </summary>
        internal static FunctionDeclarationStatement FindFunction(CompilationUnit unit, string functionName)
        {
            // Only the first struct part is searched; interface functions are not considered.
            return FindFunctionByName(FindScriptUnit(unit), functionName);
        }

        /// <summary>
        /// 根据接口方法中声明的接口类型返回函数声明节点
        /// </summary>
        internal static FunctionDeclarationStatement FindFunctionByAnnotation(MemberDeclaration id, string interfaceName)
        {
            // A function matches when its ResourceKeys.InterfaceType annotation carries a value
            // equal to interfaceName once both are trimmed and lowercased. With noempty true, that
            // value may be given as a ResourceKeys.Value assignment or as a bare value; e.g. "
            // Orders " matches "orders". Functions without the annotation, or with an empty value,
            // are skipped, and the first match in statement order is returned.
            foreach (FunctionDeclarationStatement item in GetFunctionList(id))
            {
                Annotation a = FindAnnotation(item.GetModifiers().Annotations, ResourceKeys.InterfaceType);
                if (a != null)
                {
                    string type = GetAnnotationText(a, ResourceKeys.Value, true);
                    if (!string.IsNullOrEmpty(type))
                    {
                        if (type.Trim().ToLower() == interfaceName.Trim().ToLower())
                            return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取接口定义的方法
        /// </summary>
        internal static List<FunctionDeclarationStatement> GetInterfaceFunctions(InterfaceDeclaration id)
        {
            List<FunctionDeclarationStatement> result = new List<FunctionDeclarationStatement>();
            // The functions are copied into a new list, so callers can change the result without
            // touching id.Functions.
            foreach (FunctionDeclarationStatement item in id.Functions)
            {
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// 获取声明中定义的方法
        /// </summary>
        /// <param name="id">声明</param>
        /// <returns>方法列表</returns>
        internal static List<FunctionDeclarationStatement> GetFunctionList(MemberDeclaration id)
        {
            List<FunctionDeclarationStatement> result = new List<FunctionDeclarationStatement>();
            // Only statements whose context has a Method are collected, in statement order; field
            // and property statements are skipped.
            foreach (ScopedStatement item in id.ContentBlock.Statements)
            {
                if (item.GetContext() != null && item.GetContext().Method != null)
                {
                    result.Add(item.GetContext().Method.GetFunction());
                }
            }
            return result;
        }

        /// <summary>
        /// 返回根据名称匹配的函数声明节点
        /// </summary>
        internal static FunctionDeclarationStatement FindFunctionByName(MemberDeclaration id, string functionName)
        {
            foreach (ScopedStatement item in id.ContentBlock.Statements)
            {
                // The name comparison is exact and case-sensitive, and the first matching
                // statement wins, so a repeated name returns its earliest declaration.
                if (item.GetContext() != null && item.GetContext().Method != null && item.GetContext().Method.GetFunction().Name == functionName)
                {
                    return item.GetContext().Method.GetFunction();
                }
            }
            return null;
        }

        internal static CompilationUnit LoadScript(string filePath)
        {
            // The path is placed between ResourceKeys.LanguageInterfaceStart and LanguageEnd to
            // form the text passed to ScriptParser.Parse; LoadLibraryScript differs only in using
            // LanguageModuleStart.
            return ScriptParser.Parse(string.Concat(ResourceKeys.LanguageInterfaceStart, filePath, ResourceKeys.LanguageEnd), null, true);
        }

        internal static CompilationUnit LoadLibraryScript(string filePath)
        {
            return ScriptParser.Parse(string.Concat(ResourceKeys.LanguageModuleStart, filePath, ResourceKeys.LanguageEnd), null, true);
        }

        /// <summary>
        /// 根据类型名创建默认的动态值
        /// </summary>
        /// <param name="global">全局对象</param>
        /// <param name="type">类型名</param>
        /// <returns></returns>
        internal static JsInstance GetGlobalObject(IGlobal global, string type)
        {
            // The name is lowercased once and then compared exactly with the ResourceKeys type
            // keys, so the same name in any letter case selects the same class. Long, date and
            // bool each accept two keys. A name that matches none gives JsUndefined.Instance, not
            // null.
            string _type = type.ToLower();
            if (_type == ResourceKeys.KeyInt)
                return global.IntClass.CreateInstance();
            if (_type == ResourceKeys.KeyLong || _type == ResourceKeys.KeyLongNet)
                return global.LongClass.CreateInstance();
            if (_type == ResourceKeys.KeyString)
                return global.StringClass.Create();
            if (_type == ResourceKeys.KeyDate || _type == ResourceKeys.KeyDatetime)
                return global.DateClass.Create();
            if (_type == ResourceKeys.KeyBool || _type == ResourceKeys.KeyBoolean)
                return global.BooleanClass.CreateDefault();
            return JsUndefined.Instance;
        }

        internal static object UnwrapValue(object item)
        {
            // A script object is replaced by its native value; anything else, including null, is
            // returned unchanged.
            if(item is JsObject)
            {
                return (item as JsObject).NativeValue();
            }
            return item;
        }

        #region 获取接口或类型的返回值类型

        internal static string ResolveNameFromAnnotations(string name, List<Annotation> Annotations)
        {
            // A non-empty name is returned as it is. Otherwise the annotations are scanned in
            // order, and the first Code or Comment text containing ResourceKeys.Separators or
            // Separator() is returned whole, with Code checked before Comment within one
            // annotation. If none qualifies, the original null or empty name comes back.
            string nname = name;
            //为空时 去查找返回类型
            if (string.IsNullOrEmpty(nname))
            {
                if (Annotations != null && Annotations.Count > 0)
                {
                    foreach (Annotation a in Annotations)
                    {
                        if (!string.IsNullOrEmpty(a.Code))
                        {
                            if (a.Code.Contains(ResourceKeys.Separators) || a.Code.Contains(ResourceKeys.Separator()))
                            {
                                nname = a.Code;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(a.Comment))
                        {
                            if (a.Comment.Contains(ResourceKeys.Separators) || a.Comment.Contains(ResourceKeys.Separator()))
                            {
                                nname = a.Comment;
                                break;
                            }
                        }
                    }
                }
            }
            return nname;
        }

        internal static bool TryMatchPrefix(string itemText, out string value)
        {
            // Terminators are tried in array order and the first one that itemText starts with is
            // reported, so if one terminator begins with another, the earlier entry wins.
            foreach (string item in ScriptHelpers.Terminators)
            {
                if (itemText.StartsWith(item))
                {
                    value = item;
                    return true;
                }
            }
            value = null;
            return false;
        }

        internal static string[] SplitByPrefixes(string newContent)
        {
            // Splitting happens at each terminator anywhere in the text. RemoveEmptyEntries drops
            // empty pieces, so neighbouring terminators give no blank member and empty text before
            // the first terminator leaves no piece at all.
            return newContent.Split(ScriptHelpers.Terminators, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion

        /// <summary>
        /// 处理方法或属性
        /// </summary>
        internal static bool ParseMemberLine(string item, MemberEntry member, int codeLine, StringBuilder error)
        {
            // The first '{' and the first ';' decide the kind: a brace means a method or property
            // with a body, a semicolon alone means a field, and neither is an error. A semicolon
            // before the brace is rejected, so one piece cannot hold a field followed by a braced
            // member.
            var wfi = item.IndexOf('{');
            var wfi2 = item.IndexOf(';');
            ScriptMemberType memType = ScriptMemberType.Propertity;
            if (wfi >= 0)//如果存在 字面量的括号 {}说明定义了方法或属性
            {
                if (wfi2 >= 0 && wfi2 < wfi)
                {
                    error.Append(ResourceKeys.encodeErrorMember);
                    return false;
                }

                //取出包含方法名和方法类型的部分
                string fun0 = item.Substring(0, wfi);
                var wfi_h = fun0.IndexOf('(');
                // Only a '(' after position 0 marks a method; a head that starts with '(' is
                // handled as a property.
                if (wfi_h > 0)//当存在(参数时) 意味这是一个方法
                {
                    memType = ScriptMemberType.Method;
                    // The name is taken from the text before '(' so that parameters never reach
                    // GetDecoder; GetDecoder may still switch memType to Class or Interface.
                    string name_left_head = fun0.Substring(0, wfi_h);
                    member.Name = ScriptHelpers.GetDecoder(name_left_head, ref memType);
                    member.MemberType = memType;
                }
                else//否则一定是一个属性
                {
                    member.Name = ScriptHelpers.GetDecoder(fun0, ref memType);
                    member.MemberType = memType;
                }
                // The body is everything after the first '{' up to the last '}', so nested braces
                // stay in Body; for a piece Add(a){x{y}z} the body is x{y}z. Without any '}', the
                // rest of the piece is kept.
                var content = item.Substring(wfi + 1);
                var cc_i = content.LastIndexOf('}');
                if (cc_i > -1)
                    content = content.Substring(0, cc_i);
                member.Body = content;
                return true;
            }

            // A field gets a name and type but no Body, which stays null.
            if (wfi2 >= 0)//如果存在“分号”说明定义了字段
            {
                memType = ScriptMemberType.Field;
                string namestr = item.Substring(0, wfi2);
                member.Name = ScriptHelpers.GetDecoder(namestr, ref memType);
                member.MemberType = memType;
                return true;
            }

            error.Append(ResourceKeys.encodeErrorUnknow);
            return false;
        }

        /// <summary>
        /// 取出成员名称，遇到类或接口关键字时修改成员类型
        /// </summary>
        private static string GetDecoder(string text, ref ScriptMemberType memType)
        {
            // The text is split on three ResourceKeys separators and read word by word. Scanning
            // stops at the first word that contains ':' or equals KeyAssign, so that word and
            // everything after it are ignored. KeyClass or KeyInterface overwrites memType and is
            // not kept, the three modifier keys are dropped, and all other words are collected.
            string[] parts = text.Split(new string[] { ResourceKeys.KeySpace, ResourceKeys.KeyMiaoShu, ResourceKeys.KeyZhuShi }, StringSplitOptions.RemoveEmptyEntries);
            List<string> words = new List<string>();
            foreach (string part in parts)
            {
                string word = part.Trim();
                if (string.IsNullOrEmpty(word))
                    continue;
                if (word.IndexOf(':') >= 0 || word == ResourceKeys.KeyAssign)
                    break;
                if (word == ResourceKeys.KeyClass)
                    memType = ScriptMemberType.Class;
                else if (word == ResourceKeys.KeyInterface)
                    memType = ScriptMemberType.Interface;
                else if (word != ResourceKeys.KeyModifier1 && word != ResourceKeys.KeyModifier2 && word != ResourceKeys.KeyModifier3)
                    words.Add(word);
            }
            // For a class or interface the first kept word is the name. Otherwise a single kept
            // word is the name, and with two or more the second is taken, skipping a leading type
            // word; e.g. kept words int, count and extra give count.
            if (memType == ScriptMemberType.Interface || memType == ScriptMemberType.Class)
                return words[0];
            if (words.Count <= 1)
                return words[0];
            return words[1];
        }

        /// <summary>
        /// 处理接口或类的声明
        /// </summary>
        internal static bool ParseMembers(string content, MemberTable cl, int codeLine, StringBuilder error)
        {
            // The loop starts at 1 because piece 0 is taken as the header before the first
            // terminator. content must therefore have non-empty text there, or the first member
            // lands in piece 0 and is skipped.
            string[] members = SplitByPrefixes(content);
            for (int num = 1; num < members.Length; num++)
            {
                string member = members[num].Trim();
                MemberEntry funcption = new MemberEntry();
                // A piece that ParseMemberLine rejects is left out, its message stays in error,
                // and the loop goes on; only the brace checks below make ParseMembers return
                // false.
                if (ScriptHelpers.ParseMemberLine(member, funcption, codeLine, error))
                {
                    // A nested class or interface is not added to cl. Instead the closing braces
                    // are taken off the last piece so the final member parses without them: two
                    // trailing '}' when header piece 0 contains '{', otherwise one. Under a braced
                    // header, a last piece ending in x}} leaves x; a missing brace appends
                    // encodeErrorFlower.
                    if (funcption.MemberType == ScriptMemberType.Class || funcption.MemberType == ScriptMemberType.Interface)
                    {
                        string last = members[members.Length - 1].Trim();
                        var _fh = members[0].IndexOf('{');
                        if (_fh > -1)
                        {
                            if (last[last.Length - 1] != '}')
                            {
                                error.Append(ResourceKeys.encodeErrorFlower);
                                return false;
                            }
                            else
                            {
                                last = last.Substring(0, last.Length - 1);
                                last = last.Trim();
                            }
                        }
                        if (last[last.Length - 1] != '}')
                        {
                            error.Append(ResourceKeys.encodeErrorFlower);
                            return false;
                        }
                        last = last.Substring(0, last.Length - 1);
                        members[members.Length - 1] = last;
                    }
                    else
                    {
                        cl.AddMember(funcption);
                    }
                }
            }
            return true;
        }

        private static bool DealDecName(string[] arrMem, StringBuilder error)
        {
            // Pieces are handled left to right. A quote ahead of every separator means quoted
            // strings are collapsed first. After that, a Separators marker that comes before
            // Separator(), or stands alone, starts a span that DealValue2 removes; a Separator()
            // that comes first, or alone, cuts the piece at that point. With Separators at 4 and
            // Separator() at 9 the span is removed; with them swapped, the piece is cut at 4.
            for (int i = 0; i < arrMem.Length; i++)
            {
                string strMem = arrMem[i];
                int qm_i = strMem.IndexOf('"');//引号的位置
                int wb_i = strMem.IndexOf(ResourceKeys.Separators);
                int fz_i = strMem.IndexOf(ResourceKeys.Separator());

                if (DealHasQuote(qm_i, wb_i, fz_i))
                {
                    // DealValue replaces strings with KeyQuoteTag and recomputes all three
                    // indices, so the tests below use positions in the rewritten piece and a
                    // separator inside a string no longer counts.
                    if (!DealValue(ref strMem, ref qm_i, ref wb_i, ref fz_i, error))
                        return false;
                    arrMem[i] = strMem;
                }
                if (wb_i >= 0 && fz_i >= 0)
                {
                    if (wb_i < fz_i)
                    {
                        // i is passed by reference: DealValue2 can blank the following pieces and
                        // move i past them, or step i back by one so the for loop revisits the
                        // rewritten piece.
                        if (!DealValue2(ref strMem, ref wb_i, ref i, arrMem, error))
                            return false;
                    }
                    else
                    {
                        // Everything from Separator() to the end of this piece is dropped; the
                        // next piece is unaffected because the pieces were split on KeyMiaoShu.
                        strMem = strMem.Substring(0, fz_i);
                        arrMem[i] = strMem;
                    }
                }
                else if (wb_i >= 0)
                {
                    if (!DealValue2(ref strMem, ref wb_i, ref i, arrMem, error))
                        return false;
                }
                else if (fz_i >= 0)
                {
                    strMem = strMem.Substring(0, fz_i);
                    arrMem[i] = strMem;
                }
            }
            return true;
        }

        private static bool DealValue2(ref string strMem, ref int wb_i, ref int i, string[] arrMem, StringBuilder error)
        {
            // First the span is closed inside the same piece if possible. When SeparatorEnd occurs
            // after the opener, the text before wb_i is joined with the text from end_i + 1
            // onward, or with SpaceEmpty when end_i is the last character. i is then decremented
            // so the same piece is scanned again for more markers.
            int end_i = strMem.IndexOf(ResourceKeys.SeparatorEnd);
            if (end_i > wb_i)
            {
                strMem = strMem.Substring(0, wb_i) + (end_i < strMem.Length - 1 ? strMem.Substring(end_i + 1) : ResourceKeys.SpaceEmpty);
                arrMem[i] = strMem;
                i = i - 1;
                return true;
            }
            // Otherwise the search runs across pieces, starting with the current one: each piece
            // without SeparatorEnd is replaced whole by SpaceEmpty and i advances. In a piece of
            // length 10, SeparatorEnd at 4 keeps the text from index 6 and rescans that piece,
            // while SeparatorEnd at 7 or later blanks it. Running past the last piece appends
            // encodeDealValue2 and returns false.
            while (i < arrMem.Length)
            {
                string line = arrMem[i];
                end_i = line.IndexOf(ResourceKeys.SeparatorEnd);
                if (end_i >= 0)
                {
                    if (end_i < line.Length - 3)
                    {
                        arrMem[i] = line.Substring(end_i + 2);
                        i = i - 1;
                        return true;
                    }
                    else
                    {
                        arrMem[i] = ResourceKeys.SpaceEmpty;
                        return true;
                    }
                }
                else
                {
                    arrMem[i] = ResourceKeys.SpaceEmpty;
                    i = i + 1;
                }
            }
            error.Append(ResourceKeys.encodeDealValue2);
            return false;
        }

        private static bool DealHasQuote(int qm_i, int wb_i, int fz_i)
        {
            // The result is true only when a quote exists and no separator that is present comes
            // before it; an absent separator (-1) is ignored. Quote 3, Separators -1 and
            // Separator() 7 give true; quote 9 with Separator() 7 gives false, so a quote that
            // appears only after a separator is left alone.
            if (qm_i >= 0)
            {
                if (wb_i < 0 && fz_i < 0)
                    return true;
                if (wb_i >= 0 && fz_i >= 0)
                {
                    if (qm_i < wb_i && qm_i < fz_i)
                        return true;
                }
                else if (wb_i >= 0)
                {
                    if (qm_i < wb_i)
                        return true;
                }
                else if (fz_i >= 0 && qm_i < fz_i)
                    return true;
            }
            return false;
        }
        #region 字符串解析到类
        private static bool DealValue(ref string strMem, ref int qm_i, ref int wb_i, ref int fz_i, StringBuilder error)
        {
            // The closing quote is the next '"' after qm_i; without one, encodeDealStringEndEror
            // is appended and the result is false. Otherwise the whole quoted run, quotes
            // included, becomes KeyQuoteTag, the indices are recomputed on the new text, and the
            // method recurses while another quote still comes before every separator. For two
            // strings before a separator, the first call collapses one and the recursive call
            // collapses the other.
            if (qm_i >= strMem.Length)
            {
                error.Append(ResourceKeys.encodeDealStringEror);
                return false;
            }
            int qm_i2 = strMem.IndexOf('"', qm_i + 1);
            if (qm_i2 == -1)
            {
                error.Append(ResourceKeys.encodeDealStringEndEror);
                return false;
            }
            else
            {
                strMem = strMem.Substring(0, qm_i) + ResourceKeys.KeyQuoteTag + (qm_i2 < strMem.Length - 1 ? strMem.Substring(qm_i2 + 1) : ResourceKeys.SpaceEmpty);
                qm_i = strMem.IndexOf('"');
                wb_i = strMem.IndexOf(ResourceKeys.Separators);
                fz_i = strMem.IndexOf(ResourceKeys.Separator());

                if (DealHasQuote(qm_i, wb_i, fz_i) && !DealValue(ref strMem, ref qm_i, ref wb_i, ref fz_i, error))
                    return false;
            }
            return true;
        }

        internal static bool ParseSource(string originCodeStr, MemberTable classOrInterface, int codeLines, StringBuilder error)
        {
            // Splitting with StringSplitOptions.None keeps empty pieces, so the Join below puts
            // KeyMiaoShu back at the same places after DealDecName has edited the pieces in place.
            string[] arrMem = originCodeStr.Split(new string[] { ResourceKeys.KeyMiaoShu }, StringSplitOptions.None);
            DealDecName(arrMem, error);
            // Each collapsed string is replaced by KeyStringValue before member parsing, so the
            // original text of a literal does not reach the MemberTable; the result is that of
            // ParseMembers.
            if (!ParseMembers(string.Join(ResourceKeys.KeyMiaoShu, arrMem).Replace(ResourceKeys.KeyQuoteTag, ResourceKeys.KeyStringValue), classOrInterface, codeLines, error))
                return false;
            return true;
        }

        internal static Dictionary<string, string> SplitSections(string content, string key)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // Each piece after the first split on key is read up to its first KeyKuoLeft; a piece
            // where KeyKuoLeft is missing or at index 0 is skipped. The head must give at least
            // three words, the last taken as name and the one before it as type: words A, B and C
            // record C mapped to B, and a two-word head is ignored. For a repeated name the first
            // entry is kept.
            string[] ss = content.Split(key, StringSplitOptions.None);
            if (ss.Length > 1)
            {
                for (int i = 1; i < ss.Length; i++)
                {
                    string item = ss[i];
                    int index = item.IndexOf(ResourceKeys.KeyKuoLeft);
                    if (index > 0)
                    {
                        string[] words = item.Substring(0, index).Split(new string[] { ResourceKeys.KeyMiaoShu, ResourceKeys.KeyZhuShi, ResourceKeys.KeySpace }, StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length > 2)
                        {
                            string name = words[words.Length - 1].Trim();
                            string type = words[words.Length - 2].Trim();
                            if (!result.ContainsKey(name))
                            {
                                result.Add(name, type);
                            }
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 获取类型对应的默认值
        /// </summary>
        internal static string MapTypeName(string value, LanguageType lt)
        {
            // Matches are exact string comparisons. The two int keys map to KeyIntValue and the
            // two string keys to KeyStringValue for every language. Only lt equal to
            // LanguageType.JavaScript reaches the null check, where the two null keys give
            // KeyNullValue and anything else gives KeyUndefined. For other languages an unmatched
            // value is returned between KeyValueStart and KeyValueEnd.
            if (DealNumber(value))
                return ResourceKeys.KeyIntValue;
            if (DealString(value))
                return ResourceKeys.KeyStringValue;
            if (lt == LanguageType.JavaScript)
            {
                if (DealNull(value))
                    return ResourceKeys.KeyNullValue;
                return ResourceKeys.KeyUndefined;
            }
            return ResourceKeys.KeyValueStart + value + ResourceKeys.KeyValueEnd;
        }

        private static bool DealNull(string value)
        {
            return value == ResourceKeys.KeyNull || value == ResourceKeys.KeyNullNet;
        }

        /// <summary>
        /// 处理字符串
        /// </summary>
        private static bool DealString(string value)
        {
            return value == ResourceKeys.KeyString || value == ResourceKeys.KeyStringNet;
        }

        /// <summary>
        /// 处理数字
        /// </summary>
        private static bool DealNumber(string value)
        {
            return value == ResourceKeys.KeyInt || value == ResourceKeys.KeyIntNet;
        }

        /// <summary>
        /// Order matters here: TryMatchPrefix returns the first entry that matches, and
        /// SplitByPrefixes splits on all four.
        /// </summary>
        public static string[] Terminators = new string[] { ResourceKeys.KeyTerminator1, ResourceKeys.KeyTerminator2, ResourceKeys.KeyTerminator3, ResourceKeys.KeyTerminator4 };
    }
}
