/*
 * Backs a code-conversion window whose bound text properties are read and rewritten by the command
 * methods. Load must run first: it fills the project label and seeds ClassName and CodeText with
 * sample input. saveWin chooses a direction from ConvertType. JavaToPHP goes through
 * ConvertJavaToPHP; any other value goes through ConvertSharpToJava, which swaps C# keywords by
 * whole-word regex and then passes the lines to ParseNewLineOrFunction. That pass rewrites ///
 * comment blocks in plain mode. In function mode it parses each documented public signature and
 * has WriteDefAndFuns emit a registration block and a wrapper method.
 */
using CPF;
using CPF.Controls;
using QuanoTec.Sys.Global;
using QuanoTec.Toolkit;
using QuanoTec.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DallaRen;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
    /// <summary>
    /// Bindable model: each internal string property keeps its value in the CpfObject store under
    /// its own name, so a binding by that name reads and writes the same slot.
    /// </summary>
    class FormCodeConvertModel : CPF.CpfObject
    {
        internal FormCodeConvertModel()
        {
        }
        internal string lb_dbText
        {
            get { return this.GetValue<string>("lb_dbText"); }
            set { this.SetValue(value, "lb_dbText"); }
        }
        /// <summary>
        /// Fills the label from EV.CurProject, or a no-project message when none is open, then
        /// seeds ClassName and CodeText with sample input for the converters to read.
        /// </summary>
        internal void Load()
        {
            if (EV.CurProject == null)
            {
                this.lb_dbText = "没有项目";
            }
            else
            {
                this.lb_dbText = EV.CurProject.Name + " " + EV.CurProject.Title;
            }
            // WriteDefAndFuns writes ClassName into every generated wrapper, either as the static
            // call target or as the ClassName + "Object" cast type.
            this.ClassName = "DateTimeUtil";
            this.CodeText = @"
    /**
		 * 向列表中添加元素
		 * @param t 元素
		 */
		public void Add(T t) {
			add(t);
		}
		/**
		 * 在列表的指定索引位置添加元素
		 * @param index 索引位置 从零开始
		 * @param t 元素
		 */
		public void Insert(int index, T t) {
			//先不实现
			add(index,t);
		}
		/**
		 * 获取指定索引位置的元素
		 * @param index 索引位置 从零开始
		 * @return 指定索引位置的元素
		 */
		public T GetIndex(int index) {
			return super.get(index);
		}

		/**
		 * 判断指定的元素是否在列表中
		 * @param t 元素
		 * @return 是否
		 */
		public Boolean Contains(T t) {
			return super.contains(t);
		}

		/**
		 * 情况列表中的全部内容
		 *
		 */
		public void Clear() {
			this.clear();
		}

		/**
		 * 向列表中添加多个元素
		 * @param tlist 多个元素
		 */
		public void AddRange(ArrayList<T> tlist) {
			this.addAll(tlist);
		}

		/**
		 * 获取集合内元素的数量
		 *
		 * @return 集合内元素的数量
		 */
		public int GetCount() {
			return this.size();
		}

		/**
		 * 删除指定的元素
		 * @param t 元素
		 */
		public void RemoveItem(T t) {
			this.remove(t);
		}

		/**
		 * 删除指定索引位置的元素
		 * @param index 索引位置 从零开始
		 */
		public void RemoveAt(int index) {
			this.remove(index);
		}

";
        }

        /// <summary>
        /// Serves as both input and result: each conversion reads it and writes its output back
        /// into it, so a second save converts the previous output again.
        /// </summary>
        internal string CodeText
        {
            get { return this.GetValue<string>("CodeText"); }
            set { this.SetValue(value, "CodeText"); }
        }
        /// <summary>
        /// Collects every message passed to FromLogWriter, one per line.
        /// </summary>
        StringBuilder sbLog = new StringBuilder();
        internal string ConvertTypeText
        {
            get { return this.GetValue<string>("ConvertTypeText"); }
            set { this.SetValue(value, "ConvertTypeText"); }
        }
        internal string ClassName
        {
            get { return this.GetValue<string>("ClassName"); }
            set { this.SetValue(value, "ClassName"); }
        }
        /// <summary>
        /// 待转换的类型
        /// </summary>
        public CodeConvertType ConvertType { get; set; }

        /// <summary>
        /// Only the message text is kept; the log type and percent are ignored.
        /// </summary>
        private void FromLogWriter(QuanoTec.Util.Com.LogType logType, string Msg, int percent)
        {
            this.sbLog.AppendLine(Msg);
        }
        internal void closeWin(Window win)
        {
            win.Close();
        }
        /// <summary>
        /// Function-mode entry. After the same project and empty-text checks as saveWin, it refuses
        /// JavaToPHP and otherwise replaces CodeText with generated definitions followed by
        /// wrappers.
        /// </summary>
        private void toConstructor(Window win)
        {

            if (EV.CurProject == null)
            {
                MessageBox.Show("没有可以替换的项目");
                return;
            }
            if (string.IsNullOrEmpty(CodeText))
            {
                MessageBox.Show("被转换的字符串不能为空");
                return;
            }
            if (this.ConvertType == CodeConvertType.JavaToPHP)
            {
                MessageBox.Show("转换成java的时候可以使用该按钮");
                return;
            }
            this.CodeText = this.ConvertSharpToJava(this.CodeText, true);
        }
        /// <summary>
        /// Converts CodeText in place. JavaToPHP uses ConvertJavaToPHP. Every other ConvertType
        /// runs ConvertSharpToJava in plain mode, which keeps the code and only swaps keywords and
        /// rewrites /// blocks.
        /// </summary>
        private void saveWin(Window win)
        {
            if (EV.CurProject == null)
            {
                MessageBox.Show("没有可以替换的项目");
                return;
            }
            if (string.IsNullOrEmpty(CodeText))
            {
                MessageBox.Show("被转换的字符串不能为空");
                return;
            }
            if (this.ConvertType == CodeConvertType.JavaToPHP)
            {
                this.CodeText = this.ConvertJavaToPHP(this.CodeText);
            }
            else
            {
                this.CodeText = this.ConvertSharpToJava(this.CodeText, false);
            }

        }
        /// <summary>
        /// 把c#转换成为java
        /// </summary>
        string ConvertSharpToJava(string orgText, bool isFunction)
        {
            string newText = orgText;
            // Each swap matches whole words only, so "string" becomes "String" while "substring"
            // or "strings" is left alone, and "bool" becomes "Boolean" without touching "boolean".
            newText = ReplaceMatch(newText, "string", "String");
            newText = ReplaceMatch(newText, "internal", "public");
            newText = ReplaceMatch(newText, "bool", "Boolean");
            newText = ReplaceMatch(newText, "object", "Object");
            // This runs after the swaps, so an "internal" method already reads "public " and
            // passes ParseSingleFunction's check, and its types arrive as "String" or "Boolean".
            newText = ParseNewLineOrFunction(newText, isFunction);
            return newText;
        }
        /// <param name="isFunction">解析为js的函数、类</param>
        string ParseNewLineOrFunction(string newText, bool isFunction)
        {
            // The text is split on "\n" only, so a "\r" stays at the end of each line.
            string[] lines = newText.Split("\n");
            List<string> newLines = new List<string>();
            StringBuilder sbFunDef = new StringBuilder();
            StringBuilder sbFunImpl = new StringBuilder();
            //遍历每一行
            for (int i = 0; i < lines.Length; i++)
            {
                string thisLine = lines[i];//这一行
                List<string> summaryLines = new List<string>();//用于存储说明解释的每一行
                // Gathers a run of consecutive /// lines and leaves i on the first line after
                // them, which is treated as the documented member. If the run reaches the end of
                // the text, thisLine becomes empty.
                while (thisLine.Trim().StartsWith("///"))
                {
                    summaryLines.Add(thisLine);
                    i++;//下一行
                    if (i < lines.Length)
                    {
                        thisLine = lines[i];//这一行
                    }
                    else
                    {
                        thisLine = "";
                        break;
                    }
                }
                // A line with no /// block right above it is never parsed as a function and only
                // passes through in plain mode.
                if (summaryLines.Count > 0)
                {
                    if (isFunction)
                    {
                        // OutBaseVisitor.ParseSharpCommentData splits the trimmed block into
                        // summary, per-parameter and returns lists. The next line is parsed as a
                        // signature only when it reports a member.
                        String summary = String.Join(Environment.NewLine, summaryLines).Trim();

                        List<string> summaryLines2 = new List<string>();
                        Dictionary<string, List<string>> paramsLines = new Dictionary<string, List<string>>();
                        List<string> returnsLines = new List<string>();
                        bool hasMember = OutBaseVisitor.ParseSharpCommentData(summary, summaryLines2, paramsLines, returnsLines);
                        if (hasMember)
                        {
                            int n1 = i;
                            // When the /// run ended the text, i equals lines.Length and there is
                            // no signature to parse.
                            if (n1 < lines.Length)
                            {
                                string funLine = lines[n1];
                                bool isStatic = false;
                                string retType = "void";
                                string funName = "";
                                Dictionary<string, string> funNameType = new Dictionary<string, string>();
                                // The ref values start as non-static and "void" and are changed
                                // only by a successful parse.
                                bool isSuccess = ParseSingleFunction(funLine, ref isStatic, ref retType, ref funName, funNameType);
                                if (isSuccess)
                                {
                                    // Appends one registration to sbFunDef and one wrapper to
                                    // sbFunImpl for each parsed method, in source order.
                                    WriteDefAndFuns(ClassName, funName, retType, funNameType, sbFunDef, sbFunImpl,
                                        summaryLines2, paramsLines, returnsLines, isStatic);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The /// lines themselves are dropped; only the converted comment from
                        // SharpCommentToCommon goes in, followed by the member line.
                        String summary = String.Join(Environment.NewLine, summaryLines);
                        string newTextSummary = OutBaseVisitor.SharpCommentToCommon(summary.Trim(), summary);
                        newLines.Add(newTextSummary);
                    }
                }
                newLines.Add(thisLine);
            }
            if (isFunction)
            {
                // Function mode keeps none of the source lines. The output is all definitions,
                // then a run of blank lines and indentation, then all wrappers.
                newText = sbFunDef.ToString() + "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" +
                  "                " + sbFunImpl.ToString();
            }
            else
            {
                newText = String.Join(Environment.NewLine, newLines);
            }
            return newText;
        }

        /// <summary>
        /// Emits C# text for one method. sbdef gets a property registration carrying a MemberNote
        /// with the return type, note and parameter notes. sbfun gets a JsInstance wrapper that
        /// unpacks parameters[], calls the real method and wraps its result. Static methods
        /// register through DefineOwnStaticProperty and call ClassName directly. Instance methods
        /// register on Prototype and call through target cast to ClassName + "Object".
        /// </summary>
        void WriteDefAndFuns(string className,
            string funName, string retType, Dictionary<string, string> funNameType,
            StringBuilder sbdef, StringBuilder sbfun,
            List<string> summaryLines,
            Dictionary<string, List<string>> paramLines,
            List<string> returnsLines, bool isStatic)
        {
            string retInnerType = "";
            string retObjectType = "";
            // isInnerData later picks how the wrapper turns ret back into a JsInstance.
            bool isInnerData = this.ProcessTypes(retType, ref retInnerType, ref retObjectType);


            // n1 is each parameter's index in parameters[], counted in the order funNameType
            // enumerates its keys.
            int n1 = 0;
            List<string> parameterList = new List<string>();
            List<string> loadFromParameters = new List<string>();
            List<string> funParamList = new List<string>();
            foreach (var key in funNameType.Keys)
            {
                string typei = funNameType[key];//参数类型
                string funInnerType = "";
                string funObjectType = "";
                bool isInner = ProcessTypes(typei, ref funInnerType, ref funObjectType);

                parameterList.Add(
                    @"
                        new ParameterNote(){
                         Name=""" + key + @""",Type=""" + funInnerType + @""",Note=""" + GetParamNote(key, paramLines) + @"""
                     }
                ");
                //类型定义开始=======
                string loadParamType = typei;
                string valueTo = "";
                string funParam = key;
                // Example: "int count" maps to Int as a basic type, giving "int
                // count=parameters[0].ValueToInt;" and passing count. "User u" is not basic,
                // giving "UserObject u=parameters[0] as UserObject;" and passing u.CurData.
                // Because ProcessTypes returns false for byte arrays, a byte[] parameter takes the
                // object path as ByteArrayObject.
                if (!isInner)
                {
                    loadParamType = funObjectType + "Object";//js中的类或结构
                    valueTo = " as " + funObjectType + "Object";
                    funParam = key + ".CurData";
                }
                else
                {
                    valueTo = ".ValueTo" + GetValueTo(funInnerType);
                }

                loadFromParameters.Add(loadParamType + " " + key +
                    "=parameters[" + n1 + "]" + valueTo + ";");

                funParamList.Add(funParam);
                n1++;
            }


            //开始写了
            sbdef.AppendLine();
            // Static methods go on the constructor itself; instance methods go on the prototype.
            if (isStatic)
            {
                sbdef.Append("DefineOwnStaticProperty");
            }
            else
            {
                sbdef.Append("Prototype.DefineOwnFunctionProperty");
            }

            // funName is used both as the property name and as the method group handed to
            // FunctionClass.New. The wrapper written to sbfun below therefore carries the same
            // name.
            sbdef.Append(@"(""" + funName + @""", global.FunctionClass.New<JsDictionaryObject>(" + funName + "), new MemberNote()");
            sbdef.AppendLine(@"{");
            sbdef.AppendLine(@"Type = """ + retInnerType + @""",");
            // GetFunNote joins the summary lines with spaces into a single-line note.
            sbdef.AppendLine(@"Note = """ + this.GetFunNote(summaryLines) + @""",");
            sbdef.AppendLine(@"Parameters = new List<ParameterNote>() {");
            sbdef.AppendLine(@"");
            sbdef.Append(string.Join(",", parameterList));
            sbdef.AppendLine(@"");
            sbdef.AppendLine(@"},");
            sbdef.AppendLine(@"ReturnNote = """ + GetReturnNote(retType, returnsLines) + @"""");
            sbdef.AppendLine(@"");
            sbdef.AppendLine(@"");
            sbdef.AppendLine(@"");
            sbdef.AppendLine(@"}, PropertyAttributes.DontEnum);");
            sbdef.Append(@"");


            sbfun.AppendLine();
            sbfun.AppendLine(@" internal virtual JsInstance " + funName + @"(JsDictionaryObject target, JsInstance[] parameters)");
            sbfun.AppendLine(@"{");
            sbfun.AppendLine(@"");
            sbfun.AppendLine(string.Join("\r\n            ", loadFromParameters));

            sbfun.AppendLine(@"");
            //如果是静态方法就不生成目标函数

            string funParamString = "." + funName + "(" + string.Join(",", funParamList) + ");";

            // A non-void method captures its result, e.g. "String ret=" before the call.
            string retTypeString = retType == "void" ? "" : retType + " ret=";
            if (isStatic)
            {
                sbfun.AppendLine(retTypeString + className + funParamString);
            }
            else
            {
                // An instance call needs the wrapped object, so target is cast to the generated
                // ClassName + "Object" type and its CurData receives the call.
                sbfun.AppendLine(className + "Object table=target as " + className + "Object;");
                sbfun.AppendLine(retTypeString + "table.CurData" + funParamString);
            }
            // void returns null. Basic types wrap through Global, e.g. Int gives "return
            // this.Global.IntClass.New(ret);". Other types go through their constructor, e.g.
            // "User" gives "return UserConstructor.NewObject(this.Global,ret);".
            if (retType == "void")
            {
                sbfun.AppendLine(@"return null;");
            }
            else if (isInnerData)
            {
                sbfun.AppendLine(@"return this.Global." + this.GetGlobalClassName(retInnerType) + @"Class.New(ret);");
            }
            else
            {
                sbfun.AppendLine(@"return " + retObjectType + @"Constructor.NewObject(this.Global,ret);");
            }

            sbfun.AppendLine(@"");
            sbfun.AppendLine(@"}");
            sbfun.AppendLine(@"");
        }
        string GetFunNote(List<string> summaryLines)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in summaryLines)
            {
                // Each line is followed by a space, so the note always ends with a trailing space.
                sb.Append(item + " ");
            }
            return sb.ToString();
        }
        string GetReturnNote(string retType, List<string> returnsLines)
        {
            // A void method gets an empty return note whatever the returns lines hold.
            if (retType == "void"){ return ""; }
            StringBuilder sb = new StringBuilder();
            foreach (var item in returnsLines)
            {
                sb.Append(item + " ");
            }
            // The joined lines lose the "@return" tag text and surrounding whitespace.
            return sb.ToString().Replace("@return", "").Trim();
        }
        string GetParamNote(string key, Dictionary<string, List<string>> paramLines)
        {
            // A parameter with no matching comment entry gets an empty note.
            if (paramLines.ContainsKey(key))
            {
                return string.Join(" ", paramLines[key]);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Both helpers return their input unchanged, so the generated names come straight from
        /// ProcessTypes.
        /// </summary>
        string GetGlobalClassName(string retInnerType)
        {
            return retInnerType;
        }
        string GetValueTo(string funInnerType)
        {
            return funInnerType;
        }
        /// <summary>
        /// 处理类型Type
        /// </summary>
        /// <returns>是否是js中的基本类型：数字、字符串、布尔值</returns>
        private bool ProcessTypes(string retType, ref string retInnerType, ref string retObjectType)
        {
            // Only int, Int, Intger, string and String count as basic and return true. Byte arrays
            // map to ByteArray but return false. Any other type, Boolean included, passes through
            // unchanged with false.
            switch (retType)
            {
                case "int":
                case "Int":
                case "Intger":
                    retInnerType = "Int";
                    retObjectType = "Int";
                    return true;
                case "string":
                case "String":
                    retInnerType = "String";
                    retObjectType = "String";
                    return true;
                case "byte[]":
                case "Byte[]":
                case "ByteArray":
                    retInnerType = "ByteArray";//字节数组
                    retObjectType = "ByteArray";//字节数组
                    return false;
                default:
                    retInnerType = retType;
                    retObjectType = retType;
                    return false;
            }
        }
        /// <summary>
        /// Example: "public static String Format(int n, String fmt=\"x\")" is split on the
        /// parentheses. The part before "(" loses "public " and "static ", leaving ["String",
        /// "Format"], so retType is String and funName is Format. The parameters give n→int and
        /// fmt→String, because the default after "=" is cut off the key.
        /// </summary>
        bool ParseSingleFunction(string funLine,
            ref bool isStatic,
            ref string retType, ref string funName,
            Dictionary<string, string> funNameType)
        {

            if (funLine.Contains("(") && funLine.Contains(")"))
            {
                // Splitting on both brackets makes funParts[1] the text between the first "(" and
                // the first ")".
                string[] funParts = funLine.Split(new char[] { '(', ')' });
                string fundef = funParts[0];
                // The part before "(" must contain "public ", so private members and statements
                // such as "if (x)" are rejected.
                if (!fundef.Contains("public "))
                {
                    return false;
                }
                fundef = fundef.Replace("public ", "");
                if (fundef.Contains("static "))
                {
                    isStatic = true;
                    fundef = fundef.Replace("static ", "");
                }
                string[] funDefParts = fundef.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // Only the last two words before "(" are used, so other leading modifiers are
                // skipped. A constructor line such as "public Foo(" leaves one word and is
                // rejected.
                if (funDefParts.Length < 2)
                {
                    return false;
                }
                funName = funDefParts[funDefParts.Length - 1];
                retType = funDefParts[funDefParts.Length - 2];
                string funParam = funParts[1].Trim();
                if (!string.IsNullOrEmpty(funParam))
                {
                    string[] funParams = funParam.Split(',', StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in funParams)
                    {
                        string[] typeAndKey = item.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        string typeValue = typeAndKey[0].Trim();
                        string key = typeAndKey[1].Trim();
                        if (key.Contains('='))
                        {
                            key = key.Split('=')[0].Trim();
                        }
                        funNameType.Add(key, typeValue);
                    }
                }
                return true;
            }

            return false;
        }
        private string ReplaceMatch(string text, string old, string replaced)
        {
            // old is placed into the pattern as written; callers pass only plain words.
            Regex reg = new Regex(@"\b" + old + @"\b", RegexOptions.None);
            return reg.Replace(text, replaced);
        }
        /// <summary>
        /// 把java转换成为PHP
        /// </summary>
        string ConvertJavaToPHP(string orgText)
        {
            // The replacements run over the whole text in this order. Each listed type name
            // followed by a space becomes "$", then every "." becomes "->", then every "+" becomes
            // ".", then "this->" gets a "$". The "+" swap must come after the "." swap, or the new
            // dots would also turn into "->".
            string[] lines = orgText.Replace("String ", "$").Replace("int ", "$").Replace("Boolean ", "$").
                Replace("ZmHash ", "$").Replace("ZmHashList ", "$").Replace("void ", "$")
                .Replace("MainModel ", "$").Replace("ZmReturnMsg ", "$").
                Replace("DefaultOAuth ", "$").Replace("ZmActiveRequest ", "$").
                Replace("Object ", "$").Replace("long ", "$").
                Replace(".", "->").Replace("+", ".").Replace("this->", "$this->").
                Split("\n");
            List<string> newLines = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // Example: "public String getName(int id) {" has become "public $getName($id) {"
                // by this point, and starts with an access word.
                if (line.Contains("$") && line.Contains("("))
                {
                    if (line.Trim().StartsWith("public ") ||
                        line.Trim().StartsWith("private ") ||
                        line.Trim().StartsWith("protected "))
                    {
                        // Only the text before the first "(" turns "$" into "function ", giving
                        // "public function getName($id) {"; the parameter "$" signs stay.
                        string[] func = line.Split('(');
                        func[0] = func[0].Replace("$", "function ");
                        line = string.Join("(", func);
                    }
                }
                newLines.Add(line);
            }
            return string.Join(Environment.NewLine, newLines);
        }
    }
}
