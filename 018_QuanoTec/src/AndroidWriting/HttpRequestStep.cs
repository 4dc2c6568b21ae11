/*
 * Generates code for two kinds of procedure step, each derived from ProcedureGenerator and
 * implementing its WriteHeader, WriteFooter and WriteNested overrides. HttpRequestStep holds a
 * name, an endpoint, a condition script, two hashes and several user code blocks. It loads and
 * saves these by key, and during generation it places the blocks around the procedure that
 * WriteProcedure emits, then adds a closing statement. ScriptStep holds a code expression, three
 * nodes and two line writers. For JavaScript it writes a body declaration, entry lists and one
 * composed call; for other languages it writes the procedure and an optional footer section.
 */
using System;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

using QuanoTec.Sys.GenCode;
using DallaRen;

using Core2;
using Nodes;
using CodeGen.Pages;
using ActionModels;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using DataAccess2;

namespace AndroidWriting
{
    #region --AnSvcLogics部份---------------------------------------------

    /// <summary>
    /// Request step: the user blocks wrap the generated procedure, and Name selects which call form
    /// WriteNested writes.
    /// </summary>
    class HttpRequestStep : ProcedureGenerator
    {
        /// <summary>
        /// 当前自动化业务项
        /// </summary>
        private string name;

        /// <summary>
        /// WriteNested compares this to two keys to choose a branch, and ApplyDefaults sets it to a
        /// default key.
        /// </summary>
        public string Name()
        {
            return this.name;
        }

        public void Name(string c)
        {
            this.name = c;
        }

        /// <summary>
        /// 当前组件类型
        /// </summary>

        private string endpoint;

        /// <summary>
        /// Used only in WriteNested's first branch, where it is the callee whose result is assigned
        /// to the declared variable.
        /// </summary>
        public string Endpoint()
        {
            return this.endpoint;
        }

        public void Endpoint(string c)
        {
            this.endpoint = c;
        }

        /// <summary>
        /// 变量声明及赋值，之后加入到其它业务的前面
        /// </summary>

        private Block prologue;

        /// <summary>
        /// Read by WriteHeader; when its content is not blank, it replaces Output in the header.
        /// </summary>
        public Block Prologue()
        {
            return this.prologue;
        }

        public void Prologue(Block c)
        {
            this.prologue = c;
        }

        /// <summary>
        /// 当前执行的脚本对象
        /// </summary>

        private PageScript condition;

        /// <summary>
        /// Used only in WriteNested's second branch, which generates code from this script with its
        /// notice turned off.
        /// </summary>
        public PageScript Condition()
        {
            return this.condition;
        }

        public void Condition(PageScript c)
        {
            this.condition = c;
        }

        /// <summary>
        /// 当前调用的对象的方法及属性参数相关信息
        /// </summary>

        private ZmHash headers;

        /// <summary>
        /// Loaded and saved as a hash under its own key; SendRequest replaces it with the response
        /// message.
        /// </summary>
        public ZmHash Headers()
        {
            return this.headers;
        }

        public void Headers(ZmHash c)
        {
            this.headers = c;
        }

        /// <summary>
        /// 当前设置的参数值相关信息
        /// </summary>

        private ZmHash parameters;

        /// <summary>
        /// Loaded and saved as a hash under its own key; generation in this class does not read it.
        /// </summary>
        public ZmHash Parameters()
        {
            return this.parameters;
        }

        public void Parameters(ZmHash c)
        {
            this.parameters = c;
        }

        /// <summary>
        /// 调用WebService前置处理的自定义JS执行体
        /// </summary>

        private Block setup;

        /// <summary>
        /// Written first in WriteNested, before either branch.
        /// </summary>
        public Block Setup()
        {
            return this.setup;
        }

        public void Setup(Block c)
        {
            this.setup = c;
        }

        /// <summary>
        /// 调用WebService实际执行体
        /// </summary>

        private Block body;

        /// <summary>
        /// Written last in WriteNested, after the branch.
        /// </summary>
        public Block Body()
        {
            return this.body;
        }

        public void Body(Block c)
        {
            this.body = c;
        }

        /// <summary>
        /// 组件调用实际执行体
        /// </summary>

        private Block before;

        /// <summary>
        /// Written at the start of GenerateBody, ahead of the procedure.
        /// </summary>
        public Block Before()
        {
            return this.before;
        }

        public void Before(Block c)
        {
            this.before = c;
        }


        /// <summary>
        /// 后置的自定义执行体
        /// </summary>

        private Block after;

        /// <summary>
        /// Written by WriteFooter.
        /// </summary>
        public Block After()
        {
            return this.after;
        }

        public void After(Block c)
        {
            this.after = c;
        }


        /// <summary>
        /// 组件调用后，输入框架的实际执行体
        /// </summary>

        private Block cleanup;

        /// <summary>
        /// Written in GenerateBody right after the procedure and before the base body.
        /// </summary>
        public Block Cleanup()
        {
            return this.cleanup;
        }

        public void Cleanup(Block c)
        {
            this.cleanup = c;
        }

        /// <summary>
        /// Picks the base identifier in GenerateBody, and its negation is the flag passed to
        /// WriteProcedure.
        /// </summary>
        public bool UseAltName;

        /// <summary>
        /// When true, GenerateBody writes only the closing statement and skips the comment line and
        /// the qualified call.
        /// </summary>
        public bool SkipWrap;

        /// <summary>
        /// Written by WriteHeader in place of the prologue when the prologue is null, empty or only
        /// whitespace.
        /// </summary>
        private string output;

        public string Output()
        {
            return this.output;
        }

        public void Output(string c)
        {
            this.output = c;
        }

        /// <summary>
        /// 通过该逻辑块类初始化相关数据
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnLoadExtension(IGetData c)
        {
            // The base load runs first, then every member is read by its own key. OnLoadTail and
            // OnSaveExtension use the same keys, so renaming a key in one of the three means
            // renaming it in all.
            base.OnLoadExtension(c);

            this.Name(c.GetStringValue(ResourceKeys.bnaz()));
            this.Endpoint(c.GetStringValue(ResourceKeys.bvyz()));
            this.Setup(this.ReadBlock(c, ResourceKeys.bodh()));
            this.Body(this.ReadBlock(c, ResourceKeys.bodi()));
            this.Before(this.ReadBlock(c, ResourceKeys.bodj()));
            this.After(this.ReadBlock(c, ResourceKeys.bvza()));
            this.Cleanup(this.ReadBlock(c, ResourceKeys.bodk()));
            this.Condition(this.ReadOptionalChild<PageScript>(c, ResourceKeys.bvzb()));
            this.Prologue(this.ReadBlock(c, ResourceKeys.bvzc()));
            this.Parameters(this.ReadHash(c, ResourceKeys.bvzd()));
            this.Headers(this.ReadHash(c, ResourceKeys.bvze()));
            this.Output(c.GetStringValue(ResourceKeys.bvzf()));
        }

        /// <summary>
        /// 通过该逻辑块类初始化相关数据
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnLoadTail(IGetData c)
        {
            // Reads the same keys as OnLoadExtension, so whichever of the two runs later sets the
            // final values.
            base.OnLoadTail(c);

            this.Name(c.GetStringValue(ResourceKeys.bnaz()));
            this.Endpoint(c.GetStringValue(ResourceKeys.bvyz()));
            this.Setup(this.ReadBlock(c, ResourceKeys.bodh()));
            this.Body(this.ReadBlock(c, ResourceKeys.bodi()));
            this.Before(this.ReadBlock(c, ResourceKeys.bodj()));
            this.After(this.ReadBlock(c, ResourceKeys.bvza()));
            this.Cleanup(this.ReadBlock(c, ResourceKeys.bodk()));
            this.Condition(this.ReadOptionalChild<PageScript>(c, ResourceKeys.bvzb()));
            this.Prologue(this.ReadBlock(c, ResourceKeys.bvzc()));
            this.Parameters(this.ReadHash(c, ResourceKeys.bvzd()));
            this.Headers(this.ReadHash(c, ResourceKeys.bvze()));
            this.Output(c.GetStringValue(ResourceKeys.bvzf()));
        }

        /// <summary>
        /// 将实例数据加入到数据容器中
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnSaveExtension(ISetData c)
        {
            // Blocks and strings are stored with SetValue, while the condition and the two hashes
            // go through WriteChild and WriteHash. This mirrors the ReadBlock, ReadOptionalChild
            // and ReadHash calls used on load.
            base.OnSaveExtension(c);

            c.SetValue(ResourceKeys.bnaz(), this.Name());
            c.SetValue(ResourceKeys.bvyz(), this.Endpoint());
            this.WriteChild<PageScript>(c, ResourceKeys.bvzb(), this.Condition());
            c.SetValue(ResourceKeys.bodh(), this.Setup());
            c.SetValue(ResourceKeys.bodi(), this.Body());
            c.SetValue(ResourceKeys.bodj(), this.Before());
            c.SetValue(ResourceKeys.bvza(), this.After());
            c.SetValue(ResourceKeys.bodk(), this.Cleanup());
            c.SetValue(ResourceKeys.bvzc(), this.Prologue());
            this.WriteHash(c, ResourceKeys.bvzd(), this.Parameters());
            this.WriteHash(c, ResourceKeys.bvze(), this.Headers());
            c.SetValue(ResourceKeys.bvzf(), this.Output());
        }

        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            // The identifier l depends on UseAltName, and o and p put two different key prefixes
            // before it. For example, with UseAltName false, l is the aiyk key, n is true, o is
            // akei plus aiyk, and p is bodv plus aiyk.
            string l = UseAltName ? ResourceKeys.bodu() : ResourceKeys.aiyk();
            bool n = !UseAltName;
            string o = string.Concat(ResourceKeys.akei(), l);
            string p = string.Concat(ResourceKeys.bodv(), l);

            // The order is Before, then the procedure, then Cleanup, then the base body, so the
            // user blocks sit immediately around the generated procedure.
            this.WriteBlock(c, this.Before());
            this.WriteProcedure(l, n, o, c, e, i);
            this.WriteBlock(c, this.Cleanup());
            base.GenerateBody(c, e, i);

            // This path writes the same closing statement on p as the normal path, but it returns
            // without the comment line, the qualified call or the trailing line start.
            if (this.SkipWrap)
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.bkmn());
                c.WriteString(p);
                c.WriteSemicolon();
                return;
            }

            // Normal path: a comment line, a qualified call on p with no parameters, the closing
            // statement on p, then a fresh line start.
            c.WriteLine();
            c.WriteCommentLine();
            c.WriteQualifiedCall(ResourceKeys.bqak(), new ParamInfo[0], p, false);
            c.WriteSemicolonBreak();
            c.WriteLine();
            c.WriteString(ResourceKeys.bkmn());
            c.WriteString(p);
            c.WriteSemicolon();

            c.WriteLineStart();
        }

        internal override void WriteHeader(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            // The content is tested for null or empty before Trim is called, so Trim never runs on
            // null. A prologue made only of whitespace fails the second test and falls through to
            // writing Output.
            if (this.Prologue() != null && !string.IsNullOrEmpty(this.Prologue().GetContent()) && !string.IsNullOrEmpty(this.Prologue().GetContent().Trim()))
            {
                // The prologue is framed by two fixed strings, each on its own line.
                c.WriteString(ResourceKeys.bvzg());
                c.WriteLine();
                this.WriteBlock(c, this.Prologue());
                c.WriteLine();
                c.WriteString(ResourceKeys.ahoy());
            }
            else
            {
                c.WriteString(this.Output());
            }
        }

        internal override void WriteFooter(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            // Only the After block forms the footer; a null block or empty content writes nothing.
            this.WriteBlock(c, this.After());
        }

        internal override void WriteNested(string c, bool e, string i, string l, ref bool n, LanguageWriter o, ItemCatalog p, WriteOptions q)
        {
            // Setup and Body always surround the branch. Parameter i names the declared variable,
            // and l is the single value passed to Endpoint.
            this.WriteBlock(o, this.Setup());

            // First branch: declares i with a fixed type, assigns it the result of calling
            // Endpoint with l, and reports the declaration through the ref flag n. It then writes
            // the same comment, call and closing sequence that GenerateBody uses, applied to i.
            if (this.Name() == ResourceKeys.ahwu())
            {
                o.WriteLine();
                o.WriteTypedDeclaration(i, ResourceKeys.aqon());
                o.WriteTypeSeparator();
                o.WriteCallWithSuffix(this.Endpoint(), new ParamInfo[] { new ParamInfo(l) }, true);
                n = true;

                o.WriteLine();
                o.WriteCommentLine();
                o.WriteQualifiedCall(ResourceKeys.bqak(), new ParamInfo[0], i, false);
                o.WriteSemicolonBreak();
                o.WriteLine();
                o.WriteString(ResourceKeys.bkmn());
                o.WriteString(i);
                o.WriteSemicolon();

                o.WriteLineStart();
            }
            else if (this.Name() == ResourceKeys.ahws())
            {
                // Second branch: generation is handed to the condition script with its notice
                // suppressed. Any other Name writes neither branch, only Setup and Body.
                this.Condition().ShowNotice = false;
                this.Condition().GenerateCode(o, p, q);
            }

            this.WriteBlock(o, this.Body());
        }

        internal void SendRequest()
        {
            // The service name is two keys joined together, and the request parameters hold a
            // single integer entry.
            string InService = ResourceKeys.bcpv() + ResourceKeys.bcpw();
            ZmHash InParams = new ZmHash();
            InParams.Add(ResourceKeys.akrd(), 1);
            ZmHash InDatas = new ZmHash();
            InDatas.Add(ResourceKeys.ahqd(), ResourceKeys.akfr());
            // The header JSON built from three entries, one string and the integers 5 and 18, is
            // added to the data hash next to one fixed string entry.
            string HeaderJson = JsonHelper.HashToJson(new ZmHash()
            {
                { ResourceKeys.bcpx(), ResourceKeys.bcpy() },
                { ResourceKeys.bcpz(), 5 },
                { ResourceKeys.bcqa(), 18 }
            });
            InDatas.Add(ResourceKeys.ajua(), HeaderJson);

            ZmHash Files = new ZmHash();
            ZmHash pData1 = new ZmHash();

            // The files hash and the second data hash are sent empty. The same inputs, together
            // with the result, are then passed to PopulateHash.
            ZmReturnMsg pRet = HttpUtil.Request(ResourceKeys.akov(), InService,
                InParams, InDatas, Files, pData1);

            this.PopulateHash(pRet, ResourceKeys.akov(), InService,
                InParams, InDatas, Files, pData1);

            // The returned message becomes the Headers value, replacing anything that was loaded.
            Headers(pRet);
        }

        /// <summary>
        /// Skips a null block and a block whose content is null or empty; otherwise it writes a new
        /// line and then the content as is. Content that is only whitespace is still written,
        /// unlike the trimmed check in WriteHeader.
        /// </summary>
        private void WriteBlock(LanguageWriter c, Block e)
        {
            // 存在预处理自定义逻辑块的情况
            if (e != null)
            {
                string t = e.GetContent();
                if (!string.IsNullOrEmpty(t))
                {
                    c.WriteLine();
                    c.WriteString(t);
                }
            }
        }

        /// <summary>
        /// Base defaults are applied first, then Name is set to a default key.
        /// </summary>
        internal override void ApplyDefaults(TypeRegistry c)
        {
            base.ApplyDefaults(c);

            this.Name(ResourceKeys.akjy());
        }
    }

    /// <summary>
    /// Script step whose generated output depends on the writer's language.
    /// </summary>
    class ScriptStep : ProcedureGenerator
    {
        /// <summary>
        /// 声明JSON变量
        /// </summary>

        private NodeBase primary;

        /// <summary>
        /// Passed to WriteElementOrText with the bvzn key by WriteHeader, and with the bvzm key as
        /// the first of the two trailing parts of the JavaScript call.
        /// </summary>
        public NodeBase Primary()
        {
            return this.primary;
        }

        public void Primary(NodeBase c)
        {
            this.primary = c;
        }

        /// <summary>
        /// 声明JSON数组变量
        /// </summary>

        private NodeBase secondary;

        /// <summary>
        /// Written through WriteElementOrText with the bvzm key as the last part of the JavaScript
        /// call, before the closing key.
        /// </summary>
        public NodeBase Secondary()
        {
            return this.secondary;
        }

        public void Secondary(NodeBase c)
        {
            this.secondary = c;
        }

        /// <summary>
        /// 加载全局文本文件
        /// </summary>

        private LineEndWriter primaryList;

        /// <summary>
        /// Rendered by WriteFooter and written only when the rendering gives non-empty text.
        /// </summary>
        public LineEndWriter PrimaryList()
        {
            return this.primaryList;
        }

        public void PrimaryList(LineEndWriter c)
        {
            this.primaryList = c;
        }

        /// <summary>
        /// 加载全局JSON文件
        /// </summary>

        private LineEndWriter secondaryList;

        /// <summary>
        /// Rendered by WriteNested and written only when the rendering gives non-empty text.
        /// </summary>
        public LineEndWriter SecondaryList()
        {
            return this.secondaryList;
        }

        public void SecondaryList(LineEndWriter c)
        {
            this.secondaryList = c;
        }

        /// <summary>
        /// 指明数据对象
        /// </summary>

        private NodeBase footer;

        /// <summary>
        /// Used only on the non-JavaScript path; when set, its section is written before the
        /// closing statement.
        /// </summary>
        public NodeBase Footer()
        {
            return this.footer;
        }

        public void Footer(NodeBase c)
        {
            this.footer = c;
        }

        /// <summary>
        /// 通过该逻辑块类初始化相关数据
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnLoadTail(IGetData c)
        {
            // Reads the two line writers and three nodes under the same keys that OnSaveTail
            // writes.
            base.OnLoadTail(c);

            this.PrimaryList(this.ReadChild(c, ResourceKeys.bvzh()));
            this.SecondaryList(this.ReadChild(c, ResourceKeys.bvzi()));
            this.Primary(this.ReadNode(c, ResourceKeys.bdaj()));
            this.Secondary(this.ReadNode(c, ResourceKeys.bdak()));
            this.Footer(this.ReadNode(c, ResourceKeys.buku()));
        }

        /// <summary>
        /// 将实例数据加入到数据容器中
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnSaveTail(ISetData c)
        {
            // Mirrors OnLoadTail key for key, with WriteChild for the line writers and WriteNode
            // for the nodes.
            base.OnSaveTail(c);

            this.WriteChild(c, ResourceKeys.bvzh(), this.PrimaryList());
            this.WriteChild(c, ResourceKeys.bvzi(), this.SecondaryList());
            this.WriteNode(c, ResourceKeys.bdaj(), this.Primary());
            this.WriteNode(c, ResourceKeys.bdak(), this.Secondary());
            this.WriteNode(c, ResourceKeys.buku(), this.Footer());
        }

        /// <summary>
        /// 需要查找的值表达式
        /// </summary>

        private string code;

        /// <summary>
        /// When this is null, GenerateBody uses the aiyk key as the base identifier.
        /// </summary>
        public string Code()
        {
            return this.code;
        }

        public void Code(string c)
        {
            this.code = c;
        }

        /// <summary>
        /// 通过该逻辑块类初始化相关数据
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnLoadExtension(IGetData c)
        {
            // Only the code expression is read here; the nodes and line writers are read in
            // OnLoadTail.
            base.OnLoadExtension(c);

            this.Code(c.GetStringValue(ResourceKeys.bvzj()));
        }

        /// <summary>
        /// 将实例数据加入到数据容器中
        /// </summary>
        /// <param name="c">数据容器</param>
        internal override void OnSaveExtension(ISetData c)
        {
            // Stores the code expression under the same key that OnLoadExtension reads.
            base.OnSaveExtension(c);

            c.SetValue(ResourceKeys.bvzj(), this.Code());
        }

        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            // Only null falls back to the aiyk key, so an empty Code gives an empty base
            // identifier.
            string l = this.Code() == null ?
                ResourceKeys.aiyk() : this.Code();

            bool n = true;
            string o = string.Concat(ResourceKeys.akei(), l);
            if (c.Language == LanguageType.JavaScript)
            {
                // p is the signature, with every akgy key replaced by the awkt key, placed between
                // two aiww delimiters. q is the variable that receives the body text, wrapped
                // between two aiyr strings.
                string p = string.Concat(ResourceKeys.aiww(), this.GetSignature().Replace(ResourceKeys.akgy(), ResourceKeys.awkt()), ResourceKeys.aiww());
                string q = string.Concat(ResourceKeys.ajxu(), l);

                c.WriteLine();
                c.WriteTypedDeclaration(q, ResourceKeys.ahxq());
                c.WriteTypeSeparator();
                c.WriteString(string.Concat(ResourceKeys.aiyr(), this.GetBody(), ResourceKeys.aiyr()));
                c.WriteSemicolon();

                // s and w begin as defaults. They change only when the upper-cased return type
                // equals the akov key: return entries are then written under v, s becomes the bvzl
                // key and w becomes v.
                string s = ResourceKeys.bvzk();
                string t = string.Concat(ResourceKeys.akil(), l);
                this.WriteEntries(c, e, i, this.Arguments, t, this.GetArity(), this.GetPrologue(), false, n);

                string v = string.Concat(ResourceKeys.bumu(), l);
                string w = ResourceKeys.aizz();

                // The header, which is Primary, is written after the argument entries and before
                // any return entries.
                this.WriteHeader(c, e, i);

                if (this.GetReturnType().ToUpper() == ResourceKeys.akov())
                {
                    s = ResourceKeys.bvzl();
                    this.WriteEntries(c, e, i, this.Returns, v, this.GetMultiplicity(), this.GetTerminator(), false, n);
                    w = v;
                }

                // x is a local flag; ScriptStep's WriteNested never sets it and only writes the
                // SecondaryList text.
                bool x = false;
                this.WriteNested(l, n, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ref x, c, e, i);

                c.WriteLine();
                // The call text is s, then an opening key, then p, q, t and w, each followed by
                // the aixa separator. Primary, another separator and Secondary come next, and the
                // aums key closes it.
                c.WriteString(string.Concat(ResourceKeys.bbno(), s, ResourceKeys.aiwz(), p, ResourceKeys.aixa(),
                    q, ResourceKeys.aixa(), t, ResourceKeys.aixa(), w, ResourceKeys.aixa()));
                this.WriteElementOrText(c, e, i, this.Primary(), ResourceKeys.bvzm());
                c.WriteString(ResourceKeys.aixa());
                this.WriteElementOrText(c, e, i, this.Secondary(), ResourceKeys.bvzm());
                c.WriteString(ResourceKeys.aums());
            }
            else
            {
                // On other languages, the procedure is written with the same identifier prefixes
                // as HttpRequestStep, and y is the identifier for the closing statement.
                this.WriteProcedure(l, n, o, c, e, i);
                string y = string.Concat(ResourceKeys.bodv(), l);

                // 指明了对象数据的情况
                if (this.Footer() != null)
                {
                    c.WriteLine();
                    this.WriteSection(c, this.Footer(), e, i);
                    c.WriteString(y);
                    c.WriteSemicolon();
                }
            }

            // 输出调用的语句
            base.GenerateBody(c, e, i);

            // After the base body, catalog e writes a node for this step; this happens on both
            // language paths.
            e.WriteNode(this, c, e, i);
        }

        internal override void WriteHeader(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            this.WriteElementOrText(c, e, i, this.Primary(), ResourceKeys.bvzn());
        }

        internal override void WriteFooter(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            // The footer is only the rendered PrimaryList text, preceded by a new line.
            string l = this.RenderChild(this.PrimaryList(), c, e, i);
            if (!string.IsNullOrEmpty(l))
            {
                // 读取文本的内容
                c.WriteLine();
                c.WriteString(l);
            }
        }

        internal override void WriteNested(string c, bool e, string i, string l, ref bool n, LanguageWriter o, ItemCatalog p, WriteOptions q)
        {
            // Unlike HttpRequestStep, this ignores the name and flag parameters and leaves n
            // unchanged.
            string s = this.RenderChild(this.SecondaryList(), o, p, q);
            if (!string.IsNullOrEmpty(s))
            {
                // 读取JSON的内容
                o.WriteLine();
                o.WriteString(s);
            }
        }

        /// <summary>
        /// A null node writes nothing; otherwise it writes the node's body and a type separator,
        /// which GenerateBody follows with y and a semicolon.
        /// </summary>
        internal virtual void WriteSection(LanguageWriter c, NodeBase e, ItemCatalog i, WriteOptions l)
        {
            if (e != null)
            {
                e.GenerateBody(c, i, l);
                c.WriteTypeSeparator();
            }
        }
    }

    #endregion
}
