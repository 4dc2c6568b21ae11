/*
 * Holds named package templates and a small parser for call-style expressions. AutoProject keeps
 * an ordered list of AutoPackage entries and returns the names of those marked used, minus any
 * names the caller excludes. ExpressionParser walks the input with one shared cursor:
 * ParseExpression collects top-level parts, ParseFunction reads a name, a parenthesised
 * comma-separated argument list and the closing parenthesis, and ParseArgument picks, for each
 * argument, between a quoted string, a nested function and bare text. FunctionNode and TextNode
 * turn the resulting tree back into text through ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// 测试项目
    /// </summary>
    public class AutoProject
    {
        private string name;
        private string alias;

        public string Name { get => this.name; set => this.name = value; }
        public string Alias { get => this.alias; set => this.alias = value; }

        /// <summary>
        /// Entries keep insertion order and duplicates are not checked, so GetUsedPackages returns
        /// names in the order AddPackage was called.
        /// </summary>
        public List<AutoPackage> PackageList = new List<AutoPackage>();

        public AutoProject(string name, string alias)
        {
            this.Name = name;
            this.Alias = alias;
        }

        internal void AddPackage(string name, string alias, bool isUsed)
        {
            this.PackageList.Add(new AutoPackage() { Name = name, Alias = alias, IsUsed = isUsed });
        }

        /// <summary>
        /// 检索出可用的包
        /// </summary>
        /// <param name="removePackageNames"></param>
        /// <returns></returns>
        internal List<string> GetUsedPackages(params string[] removePackageNames)
        {
            List<string> packages = new List<string>();
            foreach (AutoPackage autoPackage in this.PackageList)
            {
                // An entry is dropped if it is flagged unused or its Name is among the excluded
                // names; a call with no arguments excludes nothing, and exclusion matches Name,
                // not Alias.
                if (!autoPackage.IsUsed || removePackageNames.Contains(autoPackage.Name))
                {
                    continue;
                }
                packages.Add(autoPackage.Name);
            }
            return packages;
        }
    }

    /// <summary>
    /// 测试包
    /// </summary>
    public class AutoPackage
    {
        private string name;
        private string alias;
        private bool isUsed;

        /// <summary>
        /// 包名
        /// </summary>
        public string Name { get => this.name; set => this.name = value; }
        /// <summary>
        /// 包名别名
        /// </summary>
        public string Alias { get => this.alias; set => this.alias = value; }
        /// <summary>
        /// 是否使用
        /// </summary>
        public bool IsUsed { get => this.isUsed; set => this.isUsed = value; }
    }


    // 抽象类：表达式树节点
    public abstract class ExpressionNode
    {
        /// <summary>
        /// Each concrete node supplies its own text rendering here.
        /// </summary>
        public abstract string ToString();
    }

    // 类：函数节点
    public class FunctionNode : ExpressionNode
    {
        private string name;
        private List<ExpressionNode> arguments;

        public string Name { get => this.name; set => this.name = value; }
        public List<ExpressionNode> Arguments { get => this.arguments; set => this.arguments = value; }

        public FunctionNode(string name)
        {
            this.Name = name;
            this.Arguments = new List<ExpressionNode>();
        }

        /// <summary>
        /// Renders the name, then each argument rendered recursively and joined by one separator,
        /// between two markers, so nested functions appear in full inside their parent.
        /// </summary>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (ExpressionNode node in this.Arguments)
            {
                parts.Add(node.ToString());
            }
            return this.Name + DocMarkup.aiwz() + string.Join(DocMarkup.anjm(), parts) + DocMarkup.aixb();
        }
    }

    // 类：文本节点
    public class TextNode : ExpressionNode
    {
        private string value;
        public string Value { get => this.value; set => this.value = value; }

        public TextNode(string value)
        {
            this.Value = value;
        }

        public override string ToString()
        {
            // The value is wrapped in the same marker on both sides; ParseExpression replaces that
            // marker when it flattens several nodes into one TextNode.
            return DocMarkup.aiyr() + this.Value + DocMarkup.aiyr();
        }
    }

    // 类：表达式树解析器
    public class ExpressionParser
    {
        private string expression;
        /// <summary>
        /// Single cursor into expression shared by every parse method; each method leaves it just
        /// past what it consumed, which is where the next call continues.
        /// </summary>
        private int position;

        /// <summary>
        /// Parse does not reset the cursor, so a second call on the same instance starts at the end
        /// and finds nothing more to read.
        /// </summary>
        public ExpressionParser(string expr)
        {
            this.expression = expr;
            this.position = 0;
        }

        public ExpressionNode Parse()
        {
            return this.ParseExpression();
        }

        private ExpressionNode ParseExpression()
        {
            List<ExpressionNode> funcCandidateNodeList = new List<ExpressionNode>();

            while (this.position < this.expression.Length)
            {
                this.SkipWhitespace();
                if (this.position >= this.expression.Length)
                {
                    break;
                }

                // An identifier is read first to see what follows it; if a '(' comes next after
                // optional spaces, the cursor rewinds to the identifier's start and ParseFunction
                // reads it again as a name.
                if (char.IsLetter(this.expression[this.position]))
                {
                    int tempIndex = this.position;
                    string identifier = this.ParseIdentifier();

                    // 需要区分的是此处的 identifier 是文本还是标识
                    this.SkipWhitespace();

                    if (this.position < this.expression.Length && this.expression[this.position] == '(')
                    {
                        // 函数
                        this.position = tempIndex;
                        ExpressionNode functionNode = this.ParseFunction();
                        funcCandidateNodeList.Add(functionNode);
                    }
                    else
                    {
                        // 文本
                        funcCandidateNodeList.Add(new TextNode(identifier));
                    }
                }
                else if (this.expression[this.position] == '\'')
                {
                    TextNode textNode = this.ParseString();
                    funcCandidateNodeList.Add(textNode);
                }
                else
                {
                    // Any other run of characters up to whitespace, a quote or a letter becomes
                    // text, so "1 + f(x)" gives the parts "1", "+" and the function f.
                    int textIndex = this.position;
                    while (this.position < this.expression.Length && !char.IsWhiteSpace(this.expression[this.position])
                        && this.expression[this.position] != '\'' && !char.IsLetter(this.expression[this.position]))
                    {
                        this.position++;
                    }
                    string text = this.expression.Substring(textIndex, this.position - textIndex);
                    if (!string.IsNullOrEmpty(text))
                    {
                        funcCandidateNodeList.Add(new TextNode(text));
                    }
                }
            }

            // 如果只有一个元素返回一个元素
            if (funcCandidateNodeList.Count == 1)
            {
                // A single part is returned as it is, so "f(x)" gives a FunctionNode; zero or
                // several parts are flattened into one TextNode whose text joins the parts'
                // renderings with a separator, after every occurrence of the TextNode marker is
                // replaced by that separator.
                return funcCandidateNodeList[0];
            }
            return new TextNode(string.Join(DocMarkup.ahpr(), funcCandidateNodeList.ConvertAll(c => c.ToString())).Replace(DocMarkup.aiyr(), DocMarkup.ahpr()));
        }

        /// <summary>
        /// Called with the cursor on a name, it needs '(' and ')' around the argument list and
        /// throws ArgumentException if either is missing; for "f(a, 'b', g(1))" it returns f with
        /// the arguments a, b and a nested g holding 1.
        /// </summary>
        private ExpressionNode ParseFunction()
        {
            // 处理函数
            string name = this.ParseName();
            this.SkipWhitespace();

            if (this.position >= this.expression.Length || this.expression[this.position] != '(')
            {
                throw new ArgumentException(DocMarkup.bazv());
            }

            this.position++; // 跳过左括号
            FunctionNode funcNode = new FunctionNode(name);

            // getRenderText(  xxx  )
            this.SkipWhitespace();

            // A ')' right away means no arguments; otherwise arguments are read until one is not
            // followed by a comma.
            if (this.position < this.expression.Length && this.expression[this.position] != ')')
            {
                while (true)
                {
                    // 处理空格
                    // getRenderText(xxx  , xxx  , xxx  )
                    this.SkipWhitespace();

                    ExpressionNode argNode = this.ParseArgument();
                    funcNode.Arguments.Add(argNode);

                    // 处理空格
                    this.SkipWhitespace();

                    // A trailing comma as in "f(a,)" leads to one more ParseArgument call, which
                    // returns an empty TextNode at the ')'.
                    if (this.position < this.expression.Length && this.expression[this.position] == ',')
                    {
                        this.position++; // 跳过逗号
                    }
                    else
                    {
                        break; // 没有逗号，结束参数解析
                    }
                }
            }

            // 处理空格
            this.SkipWhitespace();

            // Reaching the end without a ')', as in "f(a", throws here.
            if (this.position >= this.expression.Length || this.expression[this.position] != ')')
            {
                throw new ArgumentException(DocMarkup.bazw());
            }

            this.position++; // 跳过右括号
            return funcNode;
        }

        private ExpressionNode ParseArgument()
        {
            // 处理参数（嵌套函数或文本）

            // 处理空格
            this.SkipWhitespace();

            // A quote starts a string argument and a letter an identifier or nested function;
            // anything else is read as bare text.
            if (this.position < this.expression.Length && this.expression[this.position] == '\'')
            {
                // 处理文本
                return this.ParseString();
            }
            else if (this.position < this.expression.Length && char.IsLetter(this.expression[this.position]))
            {
                int tempIndex = this.position;
                string identifier = this.ParseIdentifier();

                // 需要区分的是此处的 identifier 是文本还是标识
                this.SkipWhitespace();

                if (this.position < this.expression.Length && this.expression[this.position] == '(')
                {
                    // 函数
                    this.position = tempIndex;
                    return this.ParseFunction();
                }
                else
                {
                    return new TextNode(identifier);
                }
            }
            else
            {
                // Bare text runs until ')', ',' or whitespace, so "12.5" is one argument, and a
                // cursor already on ',' gives an empty TextNode.
                int tempIndex = this.position;
                while (this.position < this.expression.Length && this.expression[this.position] != ')')
                {
                    // 处理文本
                    if (this.expression[this.position] != ',' && !char.IsWhiteSpace(this.expression[this.position]))
                    {
                        this.position++;
                        continue;
                    }
                    break;
                }
                return new TextNode(this.expression.Substring(tempIndex, this.position - tempIndex));
            }
        }

        private TextNode ParseString()
        {
            if (this.position >= this.expression.Length || this.expression[this.position] != '\'')
            {
                throw new ArgumentException(DocMarkup.bazx());
            }

            // 跳过单引号
            this.position++;
            int tempIndex = this.position;

            while (this.position < this.expression.Length)
            {
                // A quote ends the string unless a backslash comes before it, and the backslash
                // stays in the returned text because nothing is unescaped; a quote right after the
                // opening one closes an empty string.
                if (this.expression[this.position] == '\'' && (this.position == tempIndex || this.expression[this.position - 1] != '\\'))
                {
                    break;
                }
                this.position++;
            }
            // Running off the end means the string was never closed, which throws.
            if (this.position >= this.expression.Length)
            {
                throw new ArgumentException(DocMarkup.bazy());
            }
            string text = this.expression.Substring(tempIndex, this.position - tempIndex);
            // 跳过单引号
            this.position++; 
            return new TextNode(text);
        }

        private string ParseName()
        {
            int tempIndex = this.position;
            while (this.position < this.expression.Length && (char.IsLetterOrDigit(this.expression[this.position]) || this.expression[this.position] == '_'))
            {
                this.position++;
            }
            return this.expression.Substring(tempIndex, this.position - tempIndex);
        }

        /// <summary>
        /// 取出标识符
        /// </summary>
        private string ParseIdentifier()
        {
            // Stops at whitespace, parentheses, a comma or a quote but accepts any other symbol,
            // so "a.b" or "x+1" is read as one identifier.
            int tempIndex = this.position;
            while (this.position < this.expression.Length && !char.IsWhiteSpace(this.expression[this.position]) && 
                this.expression[this.position] != '(' && this.expression[this.position] != ')' && this.expression[this.position] != ',' && this.expression[this.position] != '\'')
            {
                this.position++;
            }
            return this.expression.Substring(tempIndex, this.position - tempIndex);
        }

        private void SkipWhitespace()
        {
            while (this.position < this.expression.Length && char.IsWhiteSpace(this.expression[this.position]))
            {
                this.position++;
            }
        }
    }
}
