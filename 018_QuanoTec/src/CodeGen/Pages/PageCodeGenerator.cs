/*
 * Generates the script part of a client page or component for several script targets (the Vue
 * variants, React, React Native, Weex, UniApp and WeiXin) by writing lines through a
 * UiTransWriter. WriteDocument is the entry point: it merges the page's translation map into the
 * root node's data source, then calls a fixed sequence of virtual section writers. Most sections
 * are a small shell of resource lines around a hook that returns null or does nothing here, so
 * subclasses provide the content. Nearly every branch depends on ScriptLanguage(),
 * IsComponentMode() and LanguageSet().TargetType. The static methods at the end work on their own:
 * they build a ZmHash of binding names to aliases for a form, report or free page and copy
 * matching values into the caller's argument list.
 */
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using System.Collections.Generic;
using System.Text;
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen;
using CodeGeneration;
using Core2;
using Utilities;
using DataAccess2;
using Core;
using App.Export;
using Nodes;
using ScriptBuilder = App.Export.ScriptBuilder;

namespace CodeGen.Pages
{
    /// <summary>
    /// 代码转译Vue客户端组件框架代码器基础类
    /// </summary>
    internal class PageCodeGenerator : OutputPathWriter
    {
        /// <summary>
        /// 前端组件对应的数据实体定义
        /// </summary>
        internal PageViewModel RootNode()
        {
            // The root node is the page definition itself, so RootNode() and PageDefinition() give
            // the same view model.
            return PageDefinition();
        }
        /// <summary>
        /// 界面的访问URL地址
        /// </summary>
        internal string ComposeFileName()
        {
            // The path is the root namespace and the category name placed between three fixed
            // resource tokens, with nothing else taken from the page.
            return ResourceKeys.aiww() + RootNamespaceName() + ResourceKeys.awkt() + CategoryName() + ResourceKeys.avaw();
        }

        /// <summary>
        /// 模块页面键值对
        /// </summary>
        protected virtual Dictionary<string, string> TranslationMap()
        {
            // ExtraValues is created on first use, so the map handed to ApplyTranslations,
            // WriteChildComponents and WriteAttributes is an empty dictionary rather than null
            // when nothing was set.
            if (LanguageSet().ExtraValues == null)
            {
                LanguageSet().ExtraValues = new Dictionary<string, string>();
            }
            return LanguageSet().ExtraValues;
        }
        /// <summary>
        /// 初始化页面键值对
        /// </summary>
        internal virtual void ApplyTranslations()
        {
            // The whole translation map is passed to the root node's main data source.
            // WriteDocument calls this before anything is written, so the sections that follow
            // work from the merged data.
            RootNode().MainDataSource().MergeDefaults(TranslationMap());
        }
        /// <summary>
        /// 输出模版组装代码
        /// </summary>
        /// <param name="c">代码编写器</param>
        internal virtual void WriteDocument(UiTransWriter c)
        {
            // Translations must be merged before the first section is written. After that, the
            // sections appear in the order of the calls below and each one goes through a virtual
            // method a subclass can replace. The WeiXin extras are the only part that depends on
            // the target language at this level.
            ApplyTranslations();
            WriteImportHeader(c);//import 导入外部依赖包
            if (ScriptLanguage() == LanguageType.WeiXinScript)
            {
                WriteWeiXinExtras(c);//微信对话框模板
            }
            WriteScriptStart(c);//页面模板
            WriteStyleHook(c);//样式模板
            WriteTemplateStart(c);//业务脚本计算方法
            WriteExtraCode(c);//第3方js库引用的组装代码
            WriteChildComponents(c);//子组件定义
            WriteComponentObject(c);//自定义对象定义
            WriteFooter(c);//模板代码之前的输出
        }
        /// <summary>
        /// 当前生成页面依赖的第3方js类库实例
        /// </summary>
        internal virtual string ExtraCode()
        {
            return null;
        }
        /// <summary>
        /// 输出第3方js类库的相关声明
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteExtraCode(UiTransWriter c)
        {
            // ExtraCode() returns null here, so the text is whatever a subclass supplies, after
            // StripClassScript has processed it.
            string result = SheetCodeGenerator.StripClassScript(ExtraCode());
            // The wrapper lines and the code are written only when the stripped text is non-empty.
            // A page with no third-party code therefore gets no empty block.
            if (!string.IsNullOrEmpty(result))
            {
                c.WriteStringLine(ResourceKeys.bpqp());//###也是JS模块###
                c.WriteStringLine(ResourceKeys.aiyn());
                WriteRaw(c, result);
                c.WriteStringLine(ResourceKeys.aujn());
                c.WriteStringLine(ResourceKeys.aixa());
            }
        }
        /// <summary>
        /// 输出js第3方引用代码实例
        /// </summary>
        /// <param name="c">代码编辑器</param>
        /// <param name="outString">输出字符串</param>
        internal virtual void WriteRaw(UiTransWriter c, string outString)
        {
            c.WriteStringLine(outString);
        }
        /// <summary>
        /// 微信版本页面引用的东西
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteWeiXinExtras(UiTransWriter c)
        {

        }
        /// <summary>
        /// js代码模型
        /// </summary>
        /// <param name="c">js代码编辑器</param>
        internal virtual void WriteTemplateStart(UiTransWriter c)
        {

        }
        /// <summary>
        /// 输出业务js脚本引用函数
        /// </summary>
        /// <param name="c">代码编辑器</param>
        /// <param name="scriptString">脚本文本</param>
        internal virtual void WriteBodyCodeLegacy(UiTransWriter c, string scriptString)
        {
            // The tag name falls back to the bbpj token. Only WeiXinScript switches it to a
            // different token, and the same choice is made for styles in WriteStyleSection.
            string scriptTagName = ResourceKeys.bbpj();
            if (ScriptLanguage() == LanguageType.WeiXinScript)
            {
                scriptTagName = ResourceKeys.bpqq();
            }
            // The output is an opening line built around the tag name, the script text on its own
            // line, then two closing lines. WriteStyleSection writes the same shape.
            c.WriteStringLine(ResourceKeys.aiym() + scriptTagName + ResourceKeys.bnzu());
            c.WriteStringLine(scriptString);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出css代码模块函数
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteStyleHook(UiTransWriter c)
        {

        }
        /// <summary>
        /// 输出css引用函数
        /// </summary>
        /// <param name="c">代码编辑器</param>
        /// <param name="styleString">样式文本</param>
        internal virtual void WriteStyleSection(UiTransWriter c, string styleString)
        {
            // This mirrors WriteBodyCodeLegacy with style tokens. Before the style text is
            // written, it also goes through ConvertForWeiXin.
            string styleTagName = ResourceKeys.aknp();
            if (ScriptLanguage() == LanguageType.WeiXinScript)
            {
                styleTagName = ResourceKeys.alfb();
            }
            c.WriteStringLine(ResourceKeys.aiym() + styleTagName + ResourceKeys.bnzu());
            // Only for WeiXinScript is the style text changed, and then it must be non-null
            // because Replace is called on it.
            c.WriteStringLine(ConvertForWeiXin(styleString));
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 应用html后置样式
        /// </summary>
        /// <param name="c">样式文件</param>
        internal virtual string ConvertForWeiXin(string c)
        {
            // For WeiXinScript, every occurrence of one resource token is replaced with another.
            // Every other language gets the input string back as it was.
            if (ScriptLanguage() == LanguageType.WeiXinScript)
            {
                return c.Replace(ResourceKeys.bjhz(), ResourceKeys.bcre());
            }
            else
            {
                return c;
            }
        }
        /// <summary>
        /// 输出组件名集合
        /// </summary>
        /// <param name="c"></param>
        void WriteChildComponents(UiTransWriter c)
        {
            // The component list is written only for WeexScript. Other languages get no output
            // from this method.
            if (ScriptLanguage() == LanguageType.WeexScript)
            {
                c.WriteStringLine(ResourceKeys.bpqr()); //###子组件引用###
                c.WriteStringLine(ResourceKeys.aiyn());
                // The flag turns true after the first key is written, so the separator line goes
                // between entries and never before the first. With three keys, two separator lines
                // are written.
                bool first = false;
                foreach (var item in TranslationMap().Keys)
                {
                    if (!first)
                    {
                        first = true;
                    }
                    else
                    {
                        c.WriteStringLine(ResourceKeys.aixa());
                    }
                    string tagName = item;
                    // Keys that contain a hyphen are converted with ToCamelCaseWithHyphen. Keys
                    // without one are written exactly as stored in the map.
                    if (tagName.Contains('-'))
                    {
                        tagName = CaseConverter.ToCamelCaseWithHyphen(tagName);
                    }
                    c.WriteStringLine(tagName);
                }
                c.WriteStringLine(ResourceKeys.aujn());
                c.WriteStringLine(ResourceKeys.aixa());
            }
        }
        /// <summary>
        /// 输出自定义数据
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteComponentObject(UiTransWriter c)
        {
            // The wrapped output applies to WeiXin only in component mode, and to the Mobi, Web
            // and Win Vue, Weex and UniApp languages in either mode. Every other case, including a
            // WeiXin page that is not a component, takes the else branch without the wrapper
            // lines.
            if ((IsComponentMode() && ScriptLanguage() == LanguageType.WeiXinScript)//微信小程序层定义（微信小程序必须独立）
                || ScriptLanguage() == LanguageType.MobiVueScript || ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WinVueScript || ScriptLanguage() == LanguageType.WeexScript || ScriptLanguage() == LanguageType.UniAppScript//前端组件层
                )
            {
                // UniApp and WeiXin write the core sections before the wrapper opens. The other
                // four wrapped languages write them inside it. For example, UniApp gives core,
                // bpqs, aiyn, tail, closers, while WebVue gives bpqs, aiyn, core, tail, closers.
                bool isLayerByself = ScriptLanguage() == LanguageType.UniAppScript || ScriptLanguage() == LanguageType.WeiXinScript;//是否是独立的
                if (isLayerByself)//独立的（这2种可以很容易的知道生成的是啥）
                {
                    //这样可以将数据和内含的函数等，串在一块，写《新增方式》的<活动清单>组件时可以知道，数据模型中setPropData这个方法是自己生成的
                    WriteCoreSections(c); //页面数据模型
                }
                // These two lines open the wrapper. It is closed by the four lines after
                // WriteTailSections.
                c.WriteStringLine(ResourceKeys.bpqs());
                c.WriteStringLine(ResourceKeys.aiyn());
                if (!isLayerByself)//依附的（这4种可以很容易的知道生成的是啥）
                {
                    //这样可以将数据和内含的函数等，串在一块，写《新增方式》的<活动清单>组件时可以知道，数据模型中setPropData这个方法是自己生成的
                    WriteCoreSections(c); //页面数据模型
                }
                WriteTailSections(c);//自定义函数定义 
                c.WriteStringLine(ResourceKeys.auzl());
                c.WriteStringLine(ResourceKeys.aiyn());
                c.WriteStringLine(ResourceKeys.ahoy());
                c.WriteStringLine(ResourceKeys.aksf());
            }
            else
            {
                // Without the wrapper, the core sections are still written before the tail
                // sections, the same order as in the wrapped case.
                WriteCoreSections(c); //页面数据模型
                WriteTailSections(c);//自定义函数定义 
            }
        }
        /// <summary>
        /// 写前端数据模型
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteCoreSections(UiTransWriter c)
        {
            // The eight blocks are always written in this sequence. Each is a separate virtual
            // method, so a subclass can replace one block without changing the order of the
            // others.
            WriteImportSection(c); //@@初始化方法@@
            WriteComponentBlock(c); //@@刷新方法@@
            WriteDirectiveBlock(c); //@@导入参数设置方法@@
            WriteFilterBlock(c); //@@参数初始化方法@@
            WriteRouteBlock(c); //@@页面变量@@
            WriteRootBlock(c);//@@页面数据集@@
            WriteComputedBlock(c);//@@计算属性@@
            WriteMethodsBlock(c);//@@方法@@
        }
        /// <summary>
        /// 输出具体的各种方法
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteImportSection(UiTransWriter c)//@@初始化方法@@
        {
            // The base version of this section holds only the create method.
            WriteCreateMethod(c);
        }
        /// <summary>
        /// 输出自定义方法定义
        /// </summary>
        internal virtual void WriteTailSections(UiTransWriter c)
        {
            // The file-specific script, which is the text of HeaderWriter(), is written before the
            // user code block.
            WriteFileScript(c);//输出文件自定的js方法部分
            WriteEndBlock(c);//输出用户定义的js方法部分
        }
        /// <summary>
        /// 输出用户脚本代码
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteEndBlock(UiTransWriter c)
        {
            // The user block is a heading line, an opening line, the aula line, the WriteEndHook
            // content and two closing lines. Because WriteEndHook is empty here, the base output
            // is a shell with no body.
            c.WriteStringLine(ResourceKeys.bpqt()); //###用户代码###
            c.WriteStringLine(ResourceKeys.aiyn());
            c.WriteStringLine(ResourceKeys.aula());
            WriteEndHook(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// Vue-Js方法引用前的输出函数
        /// </summary>
        /// <param name="c">代码编辑器</param>
        internal virtual void WriteEndHook(UiTransWriter c)
        {

        }
        /// <summary>
        /// 生成方法名称
        /// </summary>
        internal virtual string ScriptName()
        {
            // The name starts as the bbpf token and changes only in component mode. WeiXin then
            // uses bpqu and UniApp uses bbpe, and every other language keeps bbpf in either mode.
            string name = ResourceKeys.bbpf();
            if (IsComponentMode())
            {
                if (ScriptLanguage() == LanguageType.WeiXinScript)
                {
                    name = ResourceKeys.bpqu();
                }
                else if (ScriptLanguage() == LanguageType.UniAppScript)
                {
                    name = ResourceKeys.bbpe();
                }
            }
            return name;
        }
        /// <summary>
        /// 输出生成方法
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteCreateMethod(UiTransWriter c)
        {
            // The block has three heading lines, a declaration line with the name from
            // ScriptName(), a fixed body line, an optional trace line, the WriteImportHook
            // content, then two closing lines.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bpqv()); //###生成方法###
            c.WriteStringLine(ResourceKeys.auky());
            string pbname = ScriptName();
            c.WriteStringLine(ResourceKeys.aiym() + pbname + ResourceKeys.bpqw());
            c.WriteStringLine(ResourceKeys.bpqx());//变量生成
            // The extra line is emitted only when the project context has tracing turned on.
            // Without tracing, the method body has only the fixed line and the hook output.
            if (ProjectContext().IsTraceEnabled)
            {
                c.WriteStringLine(ResourceKeys.bpqy());
            }
            // WriteImportHook is empty here, so anything else placed in the create method comes
            // from a subclass.
            WriteImportHook(c);
            c.WriteStringLine(ResourceKeys.aujn()); 
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 生成方法扩展函数
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteImportHook(UiTransWriter c)
        {
        }
        /// <summary>
        /// 输出刷新方法
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteComponentBlock(UiTransWriter c)
        {   
            // This is the same block shape as WriteCreateMethod without the name line. The refresh
            // content comes from ComponentItems() through WriteComponentItems.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bpqz()); //###刷新方法###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bpra());//查询处理
            WriteComponentItems(c);//刷新的额外扩展
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出刷新方法兄弟字符串
        /// </summary>
        /// <param name="c"></param>

        internal virtual void WriteComponentItems(UiTransWriter c)
        {
            WriteRawScript(c, ComponentItems());
        }
        /// <summary>
        /// 输出设置导入参数方法
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteDirectiveBlock(UiTransWriter c)
        {
            // The content of this block comes from DirectiveItems(), which returns null in this
            // class.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bprb()); //###设置导入参数###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bprc());//设置导入参数处理
            WriteImportParamItems(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出设置导入参数方法兄弟字符串
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteImportParamItems(UiTransWriter c)
        {
            WriteRawScript(c, DirectiveItems());
        }
        /// <summary>
        /// 输出搜索参数初始方法
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteFilterBlock(UiTransWriter c)
        {
            // The content of this block comes from SearchInitScript() through
            // WriteSearchInitItems. It is not taken from FilterItems(), which WriteSearchParams
            // uses instead.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bprd()); //###搜索参数初始化###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bpre());//设置默认参数处理
            WriteSearchInitItems(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出设置默认参数方法兄弟字符串
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteSearchInitItems(UiTransWriter c)
        {
            WriteRawScript(c, SearchInitScript());
        }
        /// <summary>
        /// 输出页面值变量
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteRouteBlock(UiTransWriter c)
        {
            // The content of this block comes from ComponentBlock(), through WriteRouteItems.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bprf()); //###值变量###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bprg());
            WriteRouteItems(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出页面数据集
        /// </summary>
        internal virtual void WriteRootBlock(UiTransWriter c)
        {
            // The content of this block comes from WeexExtras(), through WriteRootItems, for every
            // target language and not only Weex.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bprh()); //###数据集###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bpri());
            WriteRootItems(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出页面值变兄弟字符串
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteRouteItems(UiTransWriter c)
        {
            // Here the route block is fed from ComponentBlock(), not from a route-named hook.
            WriteRawScript(c, ComponentBlock());
        }
        /// <summary>
        /// 输出数据集兄弟字符串
        /// </summary>
        internal virtual void WriteRootItems(UiTransWriter c)
        {
            // Here the root block is fed from WeexExtras(), so overriding WeexExtras changes the
            // root data block on every language.
            WriteRawScript(c, WeexExtras());
        }
        /// <summary>
        /// 获取生成方法内容（var）
        /// </summary>
        internal virtual string WeexExtras()
        {
            // All the string hooks below return null here. A generator that overrides none of them
            // writes the block shells with nothing raw inside them.
            return null;
        }
        /// <summary>
        /// 获取创建页面时自定义js的方法
        /// </summary>
        internal virtual string ComputedScript()
        {
            return null;
        }
        /// <summary>
        /// 获取加载创建页面方法
        /// </summary>
        internal virtual string MethodsScript()
        {
            return null;
        }
        internal virtual string ComponentBlock()
        {
            return null;
        }
        /// <summary>
        /// 获取加载创建页面方法
        /// </summary>
        internal virtual string ComponentItems()
        {
            return null;
        }
        /// <summary>
        /// 获取设置导入参数方法
        /// </summary>
        internal virtual string DirectiveItems()
        {
            return null;
        }
        /// <summary>
        /// 获取设置导入参数方法
        /// </summary>
        internal virtual string SearchInitScript()
        {
            return null;
        }
        /// <summary>
        /// 获取搜索默认参数
        /// </summary>
        internal virtual string FilterItems()
        {
            return null;
        }
        /// <summary>
        /// 输出页面加载事件绑定字符串
        /// </summary>
        internal virtual void WriteComputedItems(UiTransWriter c)
        {
            // This supplies the computed block's content from ComputedScript().
            WriteRawScript(c, ComputedScript());
        }
        /// <summary>
        /// 输出加载创建页面字符串
        /// </summary>
        internal virtual void WriteCalendarHeader(UiTransWriter c)
        {
            // Despite its name, this method supplies the methods block's content, from
            // MethodsScript().
            WriteRawScript(c, MethodsScript());
        }
        /// <summary>
        /// 输出页面计算事件
        /// </summary>
        internal virtual void WriteComputedBlock(UiTransWriter c)
        {
            // Same block shape as the others, with WriteComputedItems providing the body.
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bprj()); //###计算属性###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bprk());
            WriteComputedItems(c);
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出页面方法
        /// </summary>
        internal virtual void WriteMethodsBlock(UiTransWriter c)
        {
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bprl());//###方法###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bprm());
            // In strict mode, one line goes before the methods script and one after it. Both use
            // the same flag, so they are always written together or not at all.
            if (ProjectContext().IsStrictMode)
            {
                c.WriteStringLine(ResourceKeys.bprn());
            }
            WriteCalendarHeader(c);
            if (ProjectContext().IsStrictMode)
            {
                c.WriteStringLine(ResourceKeys.bpro());
            }
            c.WriteStringLine(ResourceKeys.aujn());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 获取引擎代码类型
        /// </summary>
        internal virtual ViewCodeTypeEnum ViewCodeType()
        {
            // Generators that do not override this method report the Vue client code type.
            return ViewCodeTypeEnum.VueClient;
        }
        /// <summary>
        /// 生成前端组件条件查询代码
        /// </summary>
        internal virtual void WriteSearchParams(UiTransWriter c)
        {
            // Only the WebReact and ReactNative languages get a declaration line named by
            // FormattedName() and the aiym line after it. The filter script that follows is
            // written for every language.
            if (ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                string pbname = FormattedName();
                c.WriteStringLine(ResourceKeys.bprp() + pbname + ResourceKeys.bprq());
                c.WriteStringLine(ResourceKeys.aiym());
            }
            // FilterItems() returns null here, so the parameter definitions come only from an
            // override.
            WriteRawScript(c, FilterItems()); //===输出参数定义
        }
        /// <summary>
        /// 生成导入Js变量头
        /// </summary>
        internal virtual void WriteImportHeader(UiTransWriter c)
        {
            // The import argument name is the bpky token followed by the root sub-namespace,
            // joined with the ajsh separator from the skipLevels position. WriteRouteEntry builds
            // the same name.
            string importArgName = ResourceKeys.bpky() + this.GetRootSubNamespace().JoinFrom(skipLevels, ResourceKeys.ajsh());
            // The extra import line is written only for a page, not a component. It also needs
            // MobiVue, WinVue, or WebVue or WebReact with SinglePage. For example, a WebVue page
            // with another generate type gets no line here.
            if (!IsComponentMode())
            {
                if (((ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WebReactScript) && GenerateType() == GenerateTypeEnum.SinglePage) ||
                    ScriptLanguage() == LanguageType.MobiVueScript || ScriptLanguage() == LanguageType.WinVueScript)
                {
                    c.WriteStringLine(ResourceKeys.bprr() + importArgName + ResourceKeys.ajsh() + FileBaseName() + ResourceKeys.bprs());
                }
            }
            // After the optional import line, the parts are written in this order: component
            // marks, search parameters, script tag, route config, route stub.
            WriteComponentMarks(c);
            WriteSearchParams(c);//===输出参数定义
            WriteScriptTag(c);//输出导入<script></script>
            WriteRouteConfig(c, importArgName); //同时生成重名的导入框架参数
            WriteRouteStub(c, importArgName); //初始化数据
        }
        /// <summary>
        /// 输出输出绑定页面参数
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsComponentMode()
        {
            // This returns false here. It is the switch that most branches in this class read to
            // choose between component output and page output.
            return false;
        }
        /// <summary>
        /// 关联实体域的前端控件名称集
        /// </summary>
        /// <returns></returns>
        internal virtual bool ShouldWriteRootItems()
        {
            // This is true only in component mode, when the target is web-based or is WinVue or
            // MobiVue.
            return IsComponentMode() && (LanguageSet().IsWebBased || LanguageSet().TargetType == TransType.WinVue || LanguageSet().TargetType == TransType.MobiVue);
        }
        /// <summary>
        /// 输出引用控件类(可重写以向任一文件添加控件类,内部分类型化添加控件类,请按需使用)
        /// </summary>
        internal virtual void AddTranslation(string component, string reference)
        {
            // The pair goes to one of three project-context collections chosen by target type.
            // WinVue uses NameTexts, MobiVue uses RemarkTexts, and every other target uses
            // ErrorTexts.
            if (LanguageSet().TargetType == TransType.WinVue)
            {
                ProjectContext().NameTexts.Add(component, reference);
            }
            else if (LanguageSet().TargetType == TransType.MobiVue)
            {
                ProjectContext().RemarkTexts.Add(component, reference);
            }
            else
            {
                ProjectContext().ErrorTexts.Add(component, reference);
            }
        }
        /// <summary>
        /// 输出导入<script></script>
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteScriptTag(UiTransWriter c)
        {
            // The import token depends only on component mode. The prefix token is only changed
            // for the two React languages.
            string importString = IsComponentMode() ? ResourceKeys.amfu() : ResourceKeys.bfry();
            string componentState = ResourceKeys.ahpr();
            if (ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                componentState = ResourceKeys.bprt();
            }
            // The four Vue and WebReact languages use the prefix with the bbno token. They end
            // with bpru for a component and bprv for a page.
            if (ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.MobiVueScript || ScriptLanguage() == LanguageType.WinVueScript)
            {
                if (IsComponentMode())
                {
                    c.WriteStringLine(componentState + ResourceKeys.bbno() + importString + ResourceKeys.bpru());
                }
                else
                {
                    c.WriteStringLine(componentState + ResourceKeys.bbno() + importString + ResourceKeys.bprv());
                }
            }
            else if (ScriptLanguage() == LanguageType.WeexScript)
            {
                // Weex uses its own leading token and does not use the componentState prefix.
                c.WriteStringLine(ResourceKeys.bprw() + importString + ResourceKeys.bpru());
            }
            else if (ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                c.WriteStringLine(componentState + ResourceKeys.bbno() + importString + ResourceKeys.bpru());
            }
            else if (ScriptLanguage() == LanguageType.UniAppScript)
            {
                // UniApp has its own leading and closing tokens, and the ending is the same in
                // both modes.
                c.WriteStringLine(ResourceKeys.bprx() + importString + ResourceKeys.bpry());
            }
            else
            {
                // Any other language, WeiXin included, gets the bbno token, the import string and
                // bpru, with no prefix.
                c.WriteStringLine(ResourceKeys.bbno() + importString + ResourceKeys.bpru());
            }
        }
        /// <summary>
        /// 输出导入Js变量引用
        /// </summary>
        /// <param name="c"></param>
        /// <param name="outputArgName"></param>
        internal virtual void WriteRouteConfig(UiTransWriter c, string outputArgName)
        {
            // The first line, built from FileBaseName(), is written in both modes.
            c.WriteStringLine(ResourceKeys.bprz() + FileBaseName() + ResourceKeys.aiyr()); //编号
            // The type, access name, URL root, module directory and optional flags are page-only.
            // A component gets just the first and last lines.
            if (!IsComponentMode())
            {
                c.WriteStringLine(ResourceKeys.bpsa() + GetPageTypeName() + ResourceKeys.aiyr()); //类型名
                if (PageDefinition().PathSpaceType() == PathSpaceTypeEnum.NoController)
                {
                    c.WriteStringLine(ResourceKeys.bpsb());
                }
                c.WriteStringLine(ResourceKeys.bpsc() + PageDefinition().CategoryName() + ResourceKeys.aiyr()); //访问名称
                if (IsMultiRowPage())
                {
                    c.WriteStringLine(ResourceKeys.bpsd());
                }
                c.WriteStringLine(ResourceKeys.bpse() + AppName() + ResourceKeys.aiyr()); //URL开始路径
                if (IsTreePage())
                {
                    c.WriteStringLine(ResourceKeys.bpsf());
                }
                c.WriteStringLine(ResourceKeys.bpsg() + PageDefinition().TargetMasterType() + ResourceKeys.aiyr()); //模块目录
                string moduleName = PageDefinition().ListDescription();
                if (!string.IsNullOrEmpty(moduleName))
                {
                    c.WriteStringLine(ResourceKeys.bpsh() + moduleName + ResourceKeys.aiyr()); //模块名称
                }
            }
            // The alias line closes the config in both modes, so a component's config is exactly
            // two lines.
            c.WriteStringLine(ResourceKeys.bpsi() + PageDefinition().TargetAliasOrDefault() + ResourceKeys.aiyr()); //建模名称
        }
        /// <summary>
        /// 输出初始化类
        /// </summary>
        /// <param name="c"></param>
        /// <param name="outputArgName"></param>
        internal virtual void WriteRouteStub(UiTransWriter c, string outputArgName)
        {
            // The base stub is a single fixed line.
            c.WriteStringLine(ResourceKeys.bcbd());
        }
        /// <summary>
        /// 输出数据变量
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteComponentMarks(UiTransWriter c)
        {
            // Weex and ReactNative write a declaration line for each translation entry through
            // WriteAttributes. ReactNative then adds two more fixed lines.
            if (ScriptLanguage() == LanguageType.WeexScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                WriteAttributes(c);//组件标记声明
                if (ScriptLanguage() == LanguageType.ReactNativeScript)
                {
                    c.WriteStringLine(ResourceKeys.bpsj());
                    c.WriteStringLine(ResourceKeys.bpsk());
                }
            }
            else if (ScriptLanguage() == LanguageType.UniAppScript)
            {
                // UniApp writes two fixed lines in place of the per-entry declarations.
                c.WriteStringLine(ResourceKeys.bpsl());
                c.WriteStringLine(ResourceKeys.bpsm());
            }
            else
            {
                // Every other language gets just the single marker line.
                c.WriteStringLine(ResourceKeys.avga()); //#####组件标记#####
            }
        }
        /// <summary>
        /// Vue查询条件
        /// </summary>
        /// <returns></returns>
        internal virtual string FormattedName()
        {
            // Unlike the import name, this joins the namespace with the ajsf separator.
            string pbname = this.GetRootSubNamespace().JoinFrom(skipLevels, ResourceKeys.ajsf());
            // FileBaseName() is appended only when a page definition exists. Without one, the
            // result is the namespace part alone.
            if (PageDefinition() != null)
            {
                pbname += ResourceKeys.ajsf() + FileBaseName();
            }
            // The joined text is camel-cased as a whole before it is returned.
            return CaseConverter.ToCamelCase(pbname);
        }

        /// <summary>
        /// 输出引用控件
        /// </summary>
        /// <param name="c"></param>
        /// <param name="isSingle"></param>
        internal void WriteRouteEntry(UiTransWriter c, bool isSingle)
        {
            // The route entry and the React search declaration both use the same camel-cased name.
            string pbname = FormattedName();
            c.WriteStringLine(ResourceKeys.ahpr());
            // A single entry is one line built around the name. The full form writes the import
            // line, the whole route config and three closing lines.
            if (isSingle)
            {
                c.WriteStringLine(ResourceKeys.bpsn() + pbname + ResourceKeys.aiyq());
            }
            else
            {
                // The same token choice as WriteScriptTag. The endings here are bpso for a
                // component and bpsp for a page.
                string importString = IsComponentMode() ? ResourceKeys.amfu() : ResourceKeys.bfry();
                if (IsComponentMode())
                {
                    c.WriteStringLine(ResourceKeys.bbno() + importString + ResourceKeys.bpso());
                }
                else
                {
                    c.WriteStringLine(ResourceKeys.bbno() + importString + ResourceKeys.bpsp());
                }
                // The argument name is rebuilt exactly as in WriteImportHeader.
                string outputArgName = ResourceKeys.bpky() + this.GetRootSubNamespace().JoinFrom(skipLevels, ResourceKeys.ajsh());
                WriteRouteConfig(c, outputArgName);
                c.WriteStringLine(ResourceKeys.aksf());
                c.WriteStringLine(pbname);
                c.WriteStringLine(ResourceKeys.aums());
            }
        }
        /// <summary>
        /// 输出组件声明
        /// </summary>
        /// <param name="c"></param>
        protected virtual void WriteAttributes(UiTransWriter c)
        {
            // Values wrapped in single quotes are not written one by one. They are grouped by
            // value so that one line covers all the fields sharing that value.
            Dictionary<string, string> pageComponents = this.TranslationMap();
            Dictionary<string, List<string>> eventArg = new Dictionary<string, List<string>>();
            foreach (string key in pageComponents.Keys)
            {
                string fieldName = key;
                string jsvalue = pageComponents[key];
                // For example, with a-b mapped to 'x', c mapped to 'x' and d mapped to foo, d is
                // written here while a-b and c are grouped under 'x' and written together later.
                if (jsvalue.StartsWith('\'') && jsvalue.EndsWith('\''))
                {
                    AddEventField(eventArg, fieldName, jsvalue);
                }
                else
                {
                    // The hyphen conversion is done only in this branch. Field names grouped under
                    // a quoted value are kept exactly as their keys.
                    if (fieldName.Contains('-'))
                    {
                        fieldName = CaseConverter.ToCamelCaseWithHyphen(fieldName);
                    }
                    // For WebReactHtml and ReactNative, a name that starts with a lowercase letter
                    // is given an uppercase first letter.
                    if (ScriptLanguage() == LanguageType.WebReactHtml || ScriptLanguage() == LanguageType.ReactNativeScript)
                    {
                        if (char.IsLower(fieldName[0]))
                        {
                            fieldName = CaseConverter.UpperFirstLetter(fieldName);
                        }
                    }
                    c.WriteStringLine(ResourceKeys.aufj() + fieldName + ResourceKeys.bpsq() + ReplaceIndentMarker(jsvalue) + ResourceKeys.apjd());
                }
            }
            // Each distinct quoted value produces one line, with its field names joined by commas
            // in the order they were first seen. In the example above, this gives a-b,c followed
            // by 'x'.
            foreach (var jsvalue in eventArg.Keys)
            {
                c.WriteStringLine(ResourceKeys.bpsr() + string.Join(',', eventArg[jsvalue]) + ResourceKeys.bpss() + jsvalue + ResourceKeys.aiyq());
            }
        }
        void AddEventField(Dictionary<string, List<string>> eventArg, string fieldName, string jsvalue)
        {
            // The first field seen for a value creates its list and stores it in the dictionary.
            // Later fields are added to that same list object.
            List<string> fNames = new List<string>();
            if (eventArg.ContainsKey(jsvalue))
            {
                fNames = eventArg[jsvalue];
            }
            else
            {
                eventArg.Add(jsvalue, fNames);
            }
            // A field name is added to a value's list only once.
            if (!fNames.Contains(fieldName))
            {
                fNames.Add(fieldName);
            }
        }
        /// <summary>
        /// This field is the backing store for the CustomScript getter and setter pair below.
        /// </summary>
        string _namespace;
        /// <summary>
        /// 客户端应用工程命名空间
        /// </summary>
        internal string CustomScript()
        {
            return _namespace;
        }
        /// <summary>
        /// 客户端应用工程命名空间
        /// </summary>
        internal void CustomScript(string value)
        {
            _namespace = value;
        }
        /// <summary>
        /// vue命名空间声明
        /// </summary>
        void WriteNamespaceDeclaration(UiTransWriter c)
        {
            // The property text is built first, then written between the heading lines and the
            // closing lines.
            string modelProperties = BuildNamespaceProperties();
            c.WriteStringLine(ResourceKeys.aukw()); //###私有空间定义语句###
            c.WriteStringLine(ResourceKeys.bpst());
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.ahpr());
            // The opening text and the properties are written with WriteText, so they follow each
            // other without a WriteStringLine break between them.
            c.WriteText(ResourceKeys.bpsu());
            c.WriteText(modelProperties);
            c.WriteStringLine(ResourceKeys.aiww());
            c.WriteStringLine(ResourceKeys.aixa());
        }
        /// <summary>
        /// 输出vue命名空间属性
        /// </summary>
        string BuildNamespaceProperties()
        {
            // This returns an empty string when no custom script is set.
            string sp = string.Empty;
            if (!string.IsNullOrEmpty(CustomScript()))
            {
                StringBuilder m = new StringBuilder();
                // The text is split on two separator tokens. StringSplitOptions.None keeps empty
                // pieces, so two adjacent separators still produce a line that holds only the
                // suffix.
                var strArray = CustomScript().Split(new string[] { ResourceKeys.aizp(), ResourceKeys.ahyd() }, StringSplitOptions.None);
                foreach (var item in strArray)
                {
                    // Each piece has the aiww token replaced with akah and gets the ajsg suffix.
                    // For example, a text with one separator becomes two lines.
                    string pro = item.Replace(ResourceKeys.aiww(), ResourceKeys.akah()) + ResourceKeys.ajsg();
                    m.AppendLine(pro);
                }
                sp = m.ToString();
            }
            return sp;
        }
        /// <summary>
        /// 输出前端组件代码头部信息
        /// </summary>
        internal virtual void WriteFooter(UiTransWriter c)
        {
            // The namespace declaration is written only for components whose target is WebVue,
            // WinVue or MobiVue.
            if (IsComponentMode())
            {
                if (LanguageSet().TargetType == TransType.WebVue || LanguageSet().TargetType == TransType.WinVue || LanguageSet().TargetType == TransType.MobiVue)
                {
                    WriteNamespaceDeclaration(c);//输Vue命名空间声明
                }
            }
            // The two React languages get an extra block before the base header.
            if (ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                c.WriteStringLine(ResourceKeys.aukw());
                c.WriteStringLine(ResourceKeys.bpsv());
                c.WriteStringLine(ResourceKeys.auky());
                c.WriteStringLine(ResourceKeys.bpsw());
                c.WriteStringLine(ResourceKeys.bpsx());
                c.WriteStringLine(ResourceKeys.aujn());
                c.WriteStringLine(ResourceKeys.bcsc());
            }
            c.WriteStringLine(ResourceKeys.aukw());
            c.WriteStringLine(ResourceKeys.bpsy()); //###基础头###
            c.WriteStringLine(ResourceKeys.auky());
            c.WriteStringLine(ResourceKeys.bpsz());
            c.WriteStringLine(ResourceKeys.aujn());
            // The base header line uses the ahpr token, or bpta for the two React languages.
            string componentType = ResourceKeys.ahpr();
            if (ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                componentType = ResourceKeys.bpta();
            }
            c.WriteStringLine(ResourceKeys.ahoy() + componentType + ResourceKeys.aixb());
            // The closing line is written only for the four Vue and WebReact languages. A page in
            // WinVue, MobiVue, or SinglePage WebVue or WebReact gets auia, and everything else in
            // this group gets aiyq. Weex, UniApp and WeiXin get no closing line here.
            if (ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.MobiVueScript || ScriptLanguage() == LanguageType.WinVueScript)
            {
                if (!IsComponentMode())
                {
                    if (ScriptLanguage() == LanguageType.WinVueScript || ScriptLanguage() == LanguageType.MobiVueScript ||
                        (ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WebReactScript) && GenerateType() == GenerateTypeEnum.SinglePage)
                    {
                        c.WriteStringLine(ResourceKeys.auia());
                    }
                    else
                    {
                        c.WriteStringLine(ResourceKeys.aiyq());
                    }
                }
                else
                {
                    c.WriteStringLine(ResourceKeys.aiyq());
                }
            }
        }
        /// <summary>
        /// 获取模板类型语言包开始输出代码
        /// </summary>
        internal virtual void WriteScriptStart(UiTransWriter c)
        {
            // Seven languages share the bptb opening and the akry end marker. Any other language,
            // such as WeiXin, gets the bptc opening and no end marker.
            if (ScriptLanguage() == LanguageType.UniAppScript || ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.MobiVueScript || ScriptLanguage() == LanguageType.WinVueScript ||
               ScriptLanguage() == LanguageType.WeexScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                c.WriteStringLine(ResourceKeys.bptb());//模版
            }
            else
            {
                c.WriteStringLine(ResourceKeys.bptc());//微信模版
            }
            // The client data and static fields are written between the opening line and the
            // optional end marker.
            WriteExtraVariables(c);
            if (ScriptLanguage() == LanguageType.UniAppScript || ScriptLanguage() == LanguageType.WebVueScript || ScriptLanguage() == LanguageType.WebReactScript || ScriptLanguage() == LanguageType.MobiVueScript || ScriptLanguage() == LanguageType.WinVueScript ||
                ScriptLanguage() == LanguageType.WeexScript || ScriptLanguage() == LanguageType.ReactNativeScript)
            {
                c.WriteStringLine(ResourceKeys.akry());//结束标记
            }
            c.WriteStringLine(ResourceKeys.ahoy());
            c.WriteStringLine(ResourceKeys.aixa());
        }

        /// <summary>
        /// This field holds static field names and values, written as one line per entry by
        /// WriteExtraVariables. It may stay null.
        /// </summary>
        Dictionary<string, string> _htmldict;
        /// <summary>
        /// 原始静态字段属性字段
        /// </summary>
        internal Dictionary<string, string> ExtraVariables()
        {
            return _htmldict;
        }
        /// <summary>
        /// 原始静态字段属性字段
        /// </summary>
        internal void ExtraVariables(Dictionary<string, string> value)
        {
            _htmldict = value;
        }

        /// <summary>
        /// This second writer holds the file-specific script. WriteFileScript copies its ToString()
        /// text into the output.
        /// </summary>
        UiTransWriter _write;
        internal UiTransWriter HeaderWriter()
        {
            return _write;
        }
        internal void HeaderWriter(UiTransWriter value)
        {
            _write = value;
        }
        /// <summary>
        /// 输出文件自定的js方法部分
        /// </summary>
        void WriteFileScript(UiTransWriter c)
        {
            // The script is written only when a writer is set and its text is non-empty. A
            // separator line follows the script.
            if (HeaderWriter() != null)
            {
                string _script = HeaderWriter().ToString();
                if (!string.IsNullOrEmpty(_script))
                {
                    c.WriteStringLine(_script);
                    c.WriteStringLine(ResourceKeys.aixa());
                }
            }
        }
        /// <summary>
        /// 输出标签开始
        /// </summary>
        /// <param name="c"></param>
        internal virtual void WriteExtraVariables(UiTransWriter c)
        {
            // The client data fragment comes first. The marker line is written even when there are
            // no static fields.
            WriteClientJsData(c);
            c.WriteStringLine(ResourceKeys.bptd()); //###对外静态字段定义###
            // A null or empty dictionary writes nothing after the marker. Each entry gives one
            // line of the form bpte, key, aiyi, value.
            if (ExtraVariables() != null && ExtraVariables().Count > 0)
            {
                foreach (var item in ExtraVariables().Keys)
                {
                    c.WriteStringLine(ResourceKeys.bpte() + item + ResourceKeys.aiyi() + ExtraVariables()[item]);
                }
            }
        }
        /// <summary>
        /// 输出客户端脚本数据片段
        /// </summary>
        internal virtual void WriteClientJsData(UiTransWriter c)
        {
            // The fragment is looked up by the root node's target number, the ClientJsData kind
            // and the writer's own language, so a writer for another language gets a different
            // fragment.
            string str = ProjectContext().BuildFunCodeText(RootNode().TargetSno(), PackageSubFunType.ClientJsData, c.Language);
            // Text that is only whitespace counts as empty, and nothing is written for it.
            if (!string.IsNullOrWhiteSpace(str) && !string.IsNullOrWhiteSpace(str.Trim()))
            {
                c.WriteStringLine(ResourceKeys.ahpr());
                c.WriteStringLine(str);
                c.WriteStringLine(ResourceKeys.aixa());
            }
        }
        /// <summary>
        /// 输出打印机设置
        /// </summary>
        internal virtual void WritePrintSets(UiTransWriter c, List<SysPrintSet> setList, string frameCode)
        {
            // Only print sets whose FormCode equals frameCode produce output. Each match writes
            // three function blocks: a definition with its arguments, a parameter-value function,
            // and a print-data function.
            if (setList != null && setList.Count > 0)
            {
                foreach (var item in setList)
                {
                    if (item.FormCode == frameCode)
                    {
                        c.WriteStringLine(ResourceKeys.aukw()); //###定义空间开始###
                        c.WriteStringLine(ResourceKeys.bptf() + item.Remark);
                        c.WriteStringLine(ResourceKeys.auky());
                        c.WriteStringLine(ResourceKeys.aiym() + item.Name + ResourceKeys.bptg());
                        c.WriteStringLine(ResourceKeys.aula());
                        // The arguments are written in a fixed order and joined with the apis
                        // separator. The first four are wrapped in aiyr tokens, the numeric sizes
                        // and margins are not, and the template code is last.
                        List<string> args = new List<string>();
                        args.Add(ResourceKeys.bpth() + item.Copies + ResourceKeys.aiyr());
                        args.Add(ResourceKeys.bpti() + StringUtil.FirstLower(item.PageOrientation.ToString()) + ResourceKeys.aiyr());
                        args.Add(ResourceKeys.bptj() + item.Alias + ResourceKeys.aiyr());
                        args.Add(ResourceKeys.bpmz() + item.Name + ResourceKeys.aiyr());
                        args.Add(ResourceKeys.bptk() + item.Width.ToString()); //宽度
                        args.Add(ResourceKeys.bptl() + item.Height.ToString()); //高度
                        args.Add(ResourceKeys.bptm() + item.MarginBottom.ToString());
                        args.Add(ResourceKeys.bptn() + item.MarginLeft.ToString());
                        args.Add(ResourceKeys.bpto() + item.MarginRight.ToString());
                        args.Add(ResourceKeys.bptp() + item.MarginTop.ToString());
                        args.Add(ResourceKeys.bptq() + item.GetRightOffset().ToString());
                        args.Add(ResourceKeys.bptr() + item.GetBottomOffset().ToString());
                        // An empty template code is replaced by the aizy token, so the argument is
                        // always present.
                        args.Add(ResourceKeys.bpts() + (string.IsNullOrEmpty(item.TemplateCode) ? ResourceKeys.aizy() : item.TemplateCode));
                        c.WriteStringLine(ResourceKeys.ahpr());
                        c.WriteStringLine(ResourceKeys.bptt() + string.Join(ResourceKeys.apis(), args) + ResourceKeys.akry()); //定义变量
                        c.WriteStringLine(ResourceKeys.bptu()); //传参空间标题部分
                        c.WriteStringLine(ResourceKeys.bptv());
                        c.WriteStringLine(ResourceKeys.aujn()); //###定义变量结束###
                        c.WriteStringLine(ResourceKeys.aixa());
                        c.WriteStringLine(ResourceKeys.aukw()); //###定义传参值信###
                        c.WriteStringLine(ResourceKeys.bptw() + item.Remark);
                        c.WriteStringLine(ResourceKeys.auky());
                        c.WriteStringLine(ResourceKeys.aiym() + item.Name + ResourceKeys.bptx()); //环境设置赋值
                        c.WriteStringLine(ResourceKeys.aula());
                        c.WriteStringLine(ResourceKeys.apzj() + item.Name + ResourceKeys.bpty()); //获取单据出处
                        c.WriteStringLine(ResourceKeys.ahpr());
                        c.WriteStringLine(ResourceKeys.bptz());
                        // When PrintTemplate equals the akeu token, only the footer script is
                        // written. Otherwise the model reference, any printer extension fields,
                        // the printer code and then the footer are written.
                        if (item.PrintTemplate == ResourceKeys.akeu())
                        {
                            c.WriteStringLine(ResourceKeys.ahpr());
                            c.WriteStringLine(ResourceKeys.bpua()); //自定义方法
                            // The call goes through base, so it uses the inherited
                            // OutputPathWriter implementation and not this class's virtual
                            // WriteBodyCodeLegacy or any override of it.
                            base.WriteBodyCodeLegacy(c, item.Footer);
                            c.WriteStringLine(ResourceKeys.ahpr());
                            c.WriteStringLine(ResourceKeys.bpub());
                        }
                        else
                        {
                            // The last path segment gets the ahpr token as its suffix. It gets
                            // ajna only for a free page target that has no free page object.
                            string _dot = ResourceKeys.ahpr();
                            if (PageDefinition().TargetType() == MenuTargetType.FreePage && PageDefinition().FreePage() == null)
                            {
                                _dot = ResourceKeys.ajna();
                            }
                            // The template segment is the form code. It becomes the paper size
                            // when the set is duplex.
                            string _templateArgName = item.FormCode;
                            if (item.Duplex)
                            {
                                _templateArgName = item.PaperSize;
                            }
                            // The model path starts with the ajsh separator. It is built from the
                            // root namespace, category, controller name and template segment,
                            // joined with the same separator.
                            string clientModelName = ResourceKeys.ajsh() + ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { RootNamespaceName(), CategoryName(), PageDefinition().ControllerName(), _templateArgName + _dot });//引入文件模型
                            c.WriteStringLine(ResourceKeys.bpuc() + clientModelName + ResourceKeys.bpud());
                            string jsonExt = item.PrinterName;
                            // The printer name is read as JSON only when it contains a closing
                            // brace after its first character. A name that is just a closing brace
                            // is skipped.
                            if (!string.IsNullOrEmpty(jsonExt) && jsonExt.IndexOf('}') > 0)//输扩展字段（部分打印机需要处理个性化数据)
                            {
                                // Each parsed entry writes one line built from its ajsv and akni
                                // values.
                                foreach (ZmHash itemext in JsonHelper.ParseHashList(jsonExt))
                                {
                                    c.WriteStringLine(ResourceKeys.bpue() + itemext.GetStringValue(ResourceKeys.ajsv()) + ResourceKeys.bpuf() + itemext.GetStringValue(ResourceKeys.akni()) + ResourceKeys.aiyq());
                                }
                            }
                            // Both script parts go through the base implementation, with the bpug
                            // line between them.
                            base.WriteBodyCodeLegacy(c, item.PrinterCode);
                            c.WriteStringLine(ResourceKeys.bpug());
                            base.WriteBodyCodeLegacy(c, item.Footer);
                            c.WriteStringLine(ResourceKeys.ahpr());
                            c.WriteStringLine(ResourceKeys.bpub());
                        }
                        // The return line and the two closing lines end the second function in
                        // both branches.
                        c.WriteStringLine(ResourceKeys.bpuh());//输出变量newRow,供后续使用
                        c.WriteStringLine(ResourceKeys.aujn()); //###定义变量结束###
                        c.WriteStringLine(ResourceKeys.aixa());
                        c.WriteStringLine(ResourceKeys.aukw()); //###方法说明声明###
                        c.WriteStringLine(ResourceKeys.bjjq() + item.Remark);
                        c.WriteStringLine(ResourceKeys.auky());
                        c.WriteStringLine(ResourceKeys.aiym() + item.Name + ResourceKeys.bpui()); //环境设置赋值
                        c.WriteStringLine(ResourceKeys.aula());
                        c.WriteStringLine(ResourceKeys.bpuj()); //空flag
                        c.WriteStringLine(ResourceKeys.apzj() + item.Name + ResourceKeys.bpuk()); //获取打印数据对象
                        c.WriteStringLine(ResourceKeys.ahpr());
                        c.WriteStringLine(ResourceKeys.bpul());//获取打印数据对象
                        c.WriteStringLine(ResourceKeys.bpuh());//输出变量newRow,供后续使用
                        c.WriteStringLine(ResourceKeys.aujn()); //###方法说明声明###
                        c.WriteStringLine(ResourceKeys.aixa());
                    }
                }
            }
        }

        /// <summary>
        /// The default bindings are added first and the type-specific bindings after them. The
        /// result is then copied into setArg's parameter list. The method returns true on every
        /// path.
        /// </summary>
        internal static bool AppendMenuBindings(PageViewModel secEntity, SystemDataCache reportJsData, ZmHash setArg, MenuTargetType secType, string frameCode, StringBuilder sb)
        {
            // The binding names and aliases are collected in a fresh hash. setArg is changed only
            // at the end, through MergeHashBindings.
            ZmHash myarg = new ZmHash();
            AddMenuBindings(myarg, secType, frameCode); //初始化搜索参数
            //2) 添加公共自定义参数
            if (secType == MenuTargetType.Form) //表单
            {
                // The amcn frame code is the case where child tables are included through
                // AddFormBindings. Any other form frame code binds only the main table.
                if (frameCode == ResourceKeys.amcn()) //列表
                {
                    // Level 0 marks the main table, so AddColumnBindings skips its prefixed names
                    // at this level.
                    AddFormBindings(secEntity, myarg, 0); //附加客户端自定义参数
                }
                else
                {
                    //主：类到Upper
                    AddDefaultParams(secEntity.Form().ExtraQueryParams, myarg);
                    //明细：类到Upper
                    foreach (SysSetColumn item in secEntity.Table().ColumnList)
                    {
                        // Every column of the main table is bound at level 0.
                        AddColumnBindings(secEntity.TargetName(), secEntity.Form().Alias, item, myarg, 0);
                    }
                }
            }
            else if (secType == MenuTargetType.Report) //报表
            {
                // A report binds its parameter defaults and then every report field.
                AddDefaultParams(secEntity.ReportMain().ParamList, myarg);
                foreach (SysReportField item in secEntity.ReportMain().ReportFields)
                {
                    AddReportFieldBindings(reportJsData, secEntity.TargetName(), secEntity.ReportMain().Alias, item, myarg);
                }
            }
            else if (secType == MenuTargetType.FreePage) //自由页面
            {
                // A free page gets only the defaults parsed from its parameter JSON. Any other
                // target type adds nothing beyond the default bindings.
                AddDefaultParams(secEntity.FreePage().ParamJson, myarg);
            }
            // Values are copied out of myarg only for names that setArg lists.
            MergeHashBindings(myarg, setArg);
            return true;
        }
        /// <summary>
        /// 复制添加数据实体字段
        /// </summary>
        static void AddReportFieldBindings(SystemDataCache jscontrol, string tableName, string tableAlias, SysReportField formfield, ZmHash pageArgs)
        {
            // The name key is made from the table and field names, and the value is the field
            // alias.
            string dtsbyname = NameHelpers.ComposeBinding(tableName, formfield.Name);
            string dtsbyalias = formfield.Alias;
            SetBinding(pageArgs, dtsbyname, dtsbyalias);
            // The two pick-list field types also get an enum binding, with a suffix on both the
            // name and the alias.
            if (formfield.Type == FieldMappingType.PickList || formfield.Type == FieldMappingType.PickListAndPopUpLink)//实体报表时值映射选项
            {
                string enumByName = dtsbyname + ResourceKeys.ajto();
                string enumByAlias = dtsbyalias + ResourceKeys.awpt();
                SetBinding(pageArgs, enumByName, enumByAlias);
                // The value-list binding is added only when the field has a group name, the
                // context reports that group through IsNodeHidden, and FindNode returns a root
                // node for it.
                if (!string.IsNullOrEmpty(formfield.GroupName))//输出值列表集合
                {
                    if (jscontrol.GetContextInfo().IsNodeHidden(formfield.GroupName))
                    {
                        // The key is the axbl token followed by the node's sequence. The value is
                        // the node's filter with the bpum suffix.
                        PickListNode pickdata = jscontrol.GetContextInfo().FindNode(formfield.GroupName); //数据
                        if (pickdata != null && pickdata.IsRoot)
                        {
                            SetBinding(pageArgs, ResourceKeys.axbl() + pickdata.Sequence, pickdata.Filter + ResourceKeys.bpum());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 添加引发页面的数据实体名称
        /// </summary>
        static void AddFormBindings(PageViewModel secEntity, ZmHash myarg, int level)
        {
            // This binds the after-query defaults and the columns at the given level. It then
            // recurses into children with level plus one, so every nested table is bound with the
            // prefixed name form.
            AddDefaultParams(secEntity.Form().AfterQueryParams, myarg);
            //明细：类到Upper
            foreach (SysSetColumn item in secEntity.Table().ColumnList)
            {
                AddColumnBindings(secEntity.TargetName(), secEntity.Form().Alias, item, myarg, level);
            }
            //附加子表信息
            if (secEntity.children != null && secEntity.children.Count > 0)
            {
                foreach (PageViewModel item in secEntity.children)
                {
                    // A child's own columns are bound before the six link bindings that name it
                    // from the parent.
                    AddFormBindings(item, myarg, level + 1); //子表不管有几级，父化为同级
                    SysSetForm subForm = item.Form();
                    string sub_Name = subForm.Name;
                    // Each child gets six bindings. One is keyed by parent and child name, one by
                    // event name, one by method name, and three by the child name between fixed
                    // tokens. Each is mapped to the child alias with its own suffix.
                    string _subname = NameHelpers.ComposeBinding(secEntity.TargetName(), sub_Name);
                    string sub_Alias = subForm.Alias;
                    string sub_Namevalues = NameHelpers.ComposeEventName(sub_Name);
                    string sub_Refnamevalues = NameHelpers.ComposeMethodName(sub_Name);
                    SetBinding(myarg, _subname, sub_Alias + ResourceKeys.aqds());
                    SetBinding(myarg, sub_Namevalues, sub_Alias + ResourceKeys.baeb());
                    SetBinding(myarg, sub_Refnamevalues, sub_Alias + ResourceKeys.bpun());
                    SetBinding(myarg, ResourceKeys.awzb() + sub_Name + ResourceKeys.aqkf(), sub_Alias + ResourceKeys.bpuo());
                    SetBinding(myarg, ResourceKeys.bjio() + sub_Name + ResourceKeys.aqkf(), sub_Alias + ResourceKeys.bpup());
                    SetBinding(myarg, ResourceKeys.avsw() + sub_Name + ResourceKeys.aqkf(), sub_Alias + ResourceKeys.bpuq());
                }
            }
        }
        /// <summary>
        /// 初始化自定义参数
        /// </summary>
        static void AddDefaultParams(string defaultValue, ZmHash myarg)
        {
            if (!string.IsNullOrEmpty(defaultValue))
            {
                // The default text is parsed as script. Only property entries that have both a
                // name and a condition are used, each written under its name.
                ScriptBuilder managerDataParse = new ScriptBuilder();
                managerDataParse.ParseScript(defaultValue);
                if (managerDataParse.ClassDef != null && managerDataParse.ClassDef.Properties != null && managerDataParse.ClassDef.Properties.Count > 0)
                {
                    foreach (MethodDef item in managerDataParse.ClassDef.Properties)
                    {
                        // Properties that lack a name or a condition are skipped and do not stop
                        // the loop.
                        if (!string.IsNullOrEmpty(item.Condition) && !string.IsNullOrEmpty(item.Name))
                        {
                            myarg[item.Name] = item.Condition;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 主表字段：类到Upper
        /// </summary>
        static void AddColumnBindings(string tableName, string tableAlias, SysSetColumn column, ZmHash pageArgs, int level)
        {
            // One alias (the table alias, the ajsf separator, then the column alias) is bound
            // under three names. The names are the table-qualified binding, the prefixed binding
            // and the column name with a lowercase first letter.
            string dtsbyname = NameHelpers.ComposeBinding(tableName, column.Name);
            string dtsbyname1 = NameHelpers.ComposeBindingPrefix(column.Name);
            string dtsbyname2 = CaseConverter.LowerFirstLetter(column.Name);
            string dtsbyalias = tableAlias + ResourceKeys.ajsf() + column.Alias;
            SetBinding(pageArgs, dtsbyname, dtsbyalias);
            SetBinding(pageArgs, dtsbyname2, dtsbyalias);
            // The prefixed name is bound only for child tables, where the level is above zero.
            if (level > 0)
            {
                SetBinding(pageArgs, dtsbyname1, dtsbyalias);
            }
            // NameValues, RefNameValues and ValueText columns add an enum binding, with a suffix
            // on both the name and the alias.
            if (column.PropType == EntityPropType.NameValues || column.PropType == EntityPropType.RefNameValues || column.PropType == EntityPropType.ValueText) //输出值列表映射集合
            {
                string enumByName = dtsbyname + ResourceKeys.ajto();
                string enumByAlias = dtsbyalias + ResourceKeys.awpt();
                SetBinding(pageArgs, enumByName, enumByAlias);
                // A NameValues column that has a reference number and a static pick list also
                // binds the list, keyed by the axbl token and the list name.
                if (column.PropType == EntityPropType.NameValues && !string.IsNullOrEmpty(column.RefSno))
                {
                    if (column.PickList != null && column.PickList.PickListType == PickListType.Static)
                    {
                        SetBinding(pageArgs, ResourceKeys.axbl() + column.PickList.Name, column.PickList.Alias + ResourceKeys.bpum());
                    }
                }
            }
        }

        /// <summary>
        /// 输出客户端应用参数
        /// </summary>
        internal static void MergeHashBindings(ZmHash myarg, ZmHash argconfig)
        {
            // Nothing happens unless the config has the ajua key. The default bindings also put
            // that key into myarg, but this method reads only argconfig's list under it.
            if (argconfig.ContainsKey(ResourceKeys.ajua()))//外部参数
            {
                foreach (ZmHash item in argconfig.GetHashListValue(ResourceKeys.ajua()))
                {
                    string name1 = item.GetStringValue(ResourceKeys.ajsv());
                    // Each listed entry is looked up by its ajsv name. When found, the value from
                    // myarg is stored on the entry under akso. Entries whose name is not in myarg
                    // are left unchanged.
                    if (myarg.ContainsKey(name1))
                    {
                        item.SetValue(ResourceKeys.akso(), myarg.GetVal(name1));
                    }
                }
            }
        }
        /// <summary>
        /// 添加客户端默认值参数(CRL组件化中使用)
        /// </summary>
        internal static void AddMenuBindings(ZmHash c, MenuTargetType e, string i)
        {
            // The seven bindings here are always added, for every target type and frame code.
            SetBinding(c, ResourceKeys.bout(), ResourceKeys.bpur());
            SetBinding(c, ResourceKeys.awhe(), ResourceKeys.bpus());
            SetBinding(c, ResourceKeys.azzd(), ResourceKeys.bput());
            SetBinding(c, ResourceKeys.blns(), ResourceKeys.bpuu());
            SetBinding(c, ResourceKeys.akiy(), ResourceKeys.awmy());
            SetBinding(c, ResourceKeys.akqt(), ResourceKeys.bpuv()); //增加接受参数对象
            SetBinding(c, ResourceKeys.ajua(), ResourceKeys.avlp());
            // A form with the amcn frame code gets eight more list bindings. A form with aqcn, or
            // any report, gets ten search bindings. Free pages and other form codes get only the
            // seven shared bindings.
            if ((e == MenuTargetType.Form) && (i == ResourceKeys.amcn()))
            {
                SetBinding(c, ResourceKeys.akhd(), ResourceKeys.bpuw());
                SetBinding(c, ResourceKeys.akmj(), ResourceKeys.bpux());
                SetBinding(c, ResourceKeys.awsx(), ResourceKeys.bpuy());
                SetBinding(c, ResourceKeys.blvh(), ResourceKeys.bpuz());
                SetBinding(c, ResourceKeys.aufu(), ResourceKeys.bpva());
                SetBinding(c, ResourceKeys.bleo(), ResourceKeys.bpvb());
                SetBinding(c, ResourceKeys.bpvc(), ResourceKeys.bpuo());
                SetBinding(c, ResourceKeys.bpvd(), ResourceKeys.bpup());
            }
            else if ((e == MenuTargetType.Form && i == ResourceKeys.aqcn()) || e == MenuTargetType.Report)
            {
                //列表页面的增加客户端搜索参数
                SetBinding(c, ResourceKeys.awjq(), ResourceKeys.bpve());
                SetBinding(c, ResourceKeys.bpvf(), ResourceKeys.bpvg());
                SetBinding(c, ResourceKeys.bpvh(), ResourceKeys.bpvi());
                SetBinding(c, ResourceKeys.bpvj(), ResourceKeys.bpvk());
                SetBinding(c, ResourceKeys.bpvl(), ResourceKeys.bpvm());
                SetBinding(c, ResourceKeys.bpvn(), ResourceKeys.bpvo());
                SetBinding(c, ResourceKeys.bpvp(), ResourceKeys.bpvq());
                SetBinding(c, ResourceKeys.akmq(), ResourceKeys.bmsx());
                SetBinding(c, ResourceKeys.akmr(), ResourceKeys.bpvr());
                SetBinding(c, ResourceKeys.aqdx(), ResourceKeys.bpvs());
            }
        }
        /// <summary>
        /// 赋值添加参数(CRL组件化中使用)
        /// </summary>
        static void SetBinding(ZmHash c, string e, string i)
        {
            // All bindings go through ZmHash.Set, so every static binder above stores its values
            // the same way.
            c.Set(e, i);
        }
        /// <summary>
        /// 输出组件内方法
        /// </summary>
        internal void WriteTextBlock(UiTransWriter c, string userScript)
        {
            // Script that is empty or only whitespace writes nothing. Otherwise the writer starts
            // a new line, then writes two opening lines, the user script and three closing lines,
            // each on its own line.
            if (!string.IsNullOrEmpty(userScript) && !string.IsNullOrEmpty(userScript.Trim()))
            {
                c.WriteLine();
                c.WriteString(ResourceKeys.bpvt());
                c.WriteLine();
                c.WriteString(ResourceKeys.bpvu());
                c.WriteLine();
                c.WriteString(userScript); //用户脚本
                c.WriteLine();
                c.WriteString(ResourceKeys.auni());
                c.WriteLine();
                c.WriteString(ResourceKeys.ahoy());
                c.WriteLine();
                c.WriteString(ResourceKeys.aixa());
            }
        }
        /// <summary>
        /// 输出组件单元格点击函数
        /// </summary>
        protected void WriteCellClick(UiTransWriter c, string pageFrameCode, ReportFormFieldModel formfieldModel,
                                   string templateCode, string currentArgName, string importArgName)
        {
            // Nothing is written unless the field has a cell click function. The function name
            // comes from the field's key column name for this frame and template.
            if (formfieldModel.HasCellClickFunction)
            {
                // The name depends on both the page frame code and the template code, so the same
                // field can get different function names in different templates.
                string funcComponentName = formfieldModel.KeyColumnName(pageFrameCode, templateCode);
                c.WriteStringLine(ResourceKeys.aukw());
                c.WriteStringLine(ResourceKeys.bpvv() + currentArgName); //###函数定义开始###
                c.WriteStringLine(ResourceKeys.auky());
                c.WriteStringLine(funcComponentName + ResourceKeys.bpvw());
                c.WriteStringLine(ResourceKeys.aula());
                // Pop-up link types build a dialog call. Every other type writes only the
                // cell-value script.
                if (formfieldModel.Type == FieldMappingType.PickListAndPopUpLink || formfieldModel.Type == FieldMappingType.PopUpLink)
                {
                    // The four dialog arguments each fall back to the ahpr token when empty and
                    // are wrapped in aiyr tokens, so the call always receives four arguments.
                    List<string> args1 = new List<string>();
                    args1.Add(ResourceKeys.aiyr() + (string.IsNullOrEmpty(formfieldModel.PropOptions) ? ResourceKeys.ahpr() : formfieldModel.PropOptions) + ResourceKeys.aiyr()); //窗体标题
                    args1.Add(ResourceKeys.aiyr() + (string.IsNullOrEmpty(formfieldModel.PropBindFormat) ? ResourceKeys.ahpr() : formfieldModel.PropBindFormat) + ResourceKeys.aiyr()); //窗体宽度
                    args1.Add(ResourceKeys.aiyr() + (string.IsNullOrEmpty(formfieldModel.PropValueFormat) ? ResourceKeys.ahpr() : formfieldModel.PropValueFormat) + ResourceKeys.aiyr()); //窗体高度
                    args1.Add(ResourceKeys.aiyr() + (string.IsNullOrEmpty(formfieldModel.PropAjaxBind) ? ResourceKeys.ahpr() : formfieldModel.PropAjaxBind) + ResourceKeys.aiyr()); //弹出类型  
                    // The click event uses the same fallback and is placed in its own line, not in
                    // the argument list.
                    string clickEvent = string.IsNullOrEmpty(formfieldModel.PropValueEntity) ? ResourceKeys.ahpr() : formfieldModel.PropValueEntity; //点击事件
                    // The arguments are joined with the aixa token.
                    string args = string.Join(ResourceKeys.aixa(), args1.ToArray());
                    c.WriteStringLine(ResourceKeys.bpvx());
                    c.WriteStringLine(ResourceKeys.bpvy() + importArgName + ResourceKeys.auit());
                    c.WriteStringLine(ResourceKeys.bpvz());//###开始处理属性###
                    c.WriteStringLine(ResourceKeys.bpwa());
                    c.WriteStringLine(ResourceKeys.bpwb() + clickEvent + ResourceKeys.bpwc());
                    c.WriteStringLine(ResourceKeys.bpwd());
                    c.WriteStringLine(ResourceKeys.bpwe());
                    //值对象传参：示例 dataFrameNew.baseData = {entRowVersion:newvalue};					
                    WriteMethodScript(c, formfieldModel.PropSearchValue);
                    // MinimumNumber picks the dialog form. Values 0 and 1 give a single call line.
                    // Values 2 and 3 give a guard line, the call and a closing line. Any other
                    // number, such as 5, gives the last form with its own ending token.
                    if (formfieldModel.MinimumNumber == 0)//确认框输出
                    {
                        c.WriteStringLine(ResourceKeys.bpwf() + args + ResourceKeys.bpwg());
                    }
                    else if (formfieldModel.MinimumNumber == 1)//消息框输出
                    {
                        c.WriteStringLine(ResourceKeys.bpwh() + args + ResourceKeys.bpwg());
                    }
                    else if (formfieldModel.MinimumNumber == 2)
                    {
                        // For example, MinimumNumber 2 writes bpwi, then bpwj with the arguments
                        // and bpwg, then aujn.
                        c.WriteStringLine(ResourceKeys.bpwi());
                        c.WriteStringLine(ResourceKeys.bpwj() + args + ResourceKeys.bpwg());
                        c.WriteStringLine(ResourceKeys.aujn());
                    }
                    else if (formfieldModel.MinimumNumber == 3)
                    {
                        c.WriteStringLine(ResourceKeys.bpwk());
                        c.WriteStringLine(ResourceKeys.bpwj() + args + ResourceKeys.bpwg());
                        c.WriteStringLine(ResourceKeys.aujn());
                    }
                    else
                    {
                        c.WriteStringLine(ResourceKeys.bpwl() + args + ResourceKeys.bpwm()); //标签框输出
                    }
                }
                else //输出值列表值,用于客户端排序和查询
                {
                    // Types that are not pop-ups write PropClickFunCellValue through
                    // WriteMethodScript, and then the function is closed the same way as the
                    // pop-up case.
                    WriteMethodScript(c, formfieldModel.PropClickFunCellValue);
                }
                c.WriteStringLine(ResourceKeys.aujn()); //###函数定义结束###
                c.WriteStringLine(ResourceKeys.aixa());
            }
        }
    }
}
