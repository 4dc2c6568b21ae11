/*
 * Keeps one shared registry that maps widget style names to factory delegates and turns style,
 * alias or group names into new BaseModel instances. InitializeModels fills Models (style to
 * definition), StyleByAlias (alias to style) and two name groups, gotos_group and n_group (name to
 * style). Lookups resolve a string to a ParseState through one of these tables, and Instantiate
 * then runs the stored factory with a ParseContext and stamps outputText and bindingName on the
 * result. Resolvers that find nothing return null, a CustomComponent, a ChildContainerModel or a
 * TextInputTag, depending on the entry point. Every table is filled with Dictionary.Add, so a
 * repeated style, alias or group name throws.
 */
using System;
using System.IO;
using QuanoTec.Design;
using System.Collections.Generic;
using System.Linq;
using Core2;
using Newtonsoft.Json;
using Attributes;
using Newtonsoft.Json.Serialization;
using System.Collections.Concurrent;
using Widgets;
using Containers;
using Models;
using DataAccess;
using App.Wrappers;
using App.Scripting;

namespace Core
{
    /// <summary>
    /// 用以生成控件对象
    /// </summary>
    internal class ModelRegistry
    {
        /// <summary>
        /// Created once with the class. The private constructor leaves every table empty until
        /// InitializeModels or RegisterByName fills them.
        /// </summary>
        internal static ModelRegistry Instance = new ModelRegistry();
        /// <summary>
        /// Keyed by style string, which is the enum member name for the enum overloads. Each value
        /// holds the registered tag in Path, the style in Key and the factory in Segment.
        /// </summary>
        internal Dictionary<string, ParseState> Models = new Dictionary<string, ParseState>();
        /// <summary>
        /// 名称到样式的映射
        /// </summary>
        internal Dictionary<string, string> StyleByAlias = new Dictionary<string, string>();
        /// <summary>
        /// Only Init sets this flag, and Init does nothing else. InitializeModels neither reads nor
        /// sets it.
        /// </summary>
        private bool inited;
        /// <summary>
        /// Guards the inner check in RegisterByName.
        /// </summary>
        private object objlock = new();
        /// <summary>
        /// 生成对象初始化，此方法不能直接生成功能模型
        /// </summary>
        private ModelRegistry()
        {

        }
        /// <summary>
        /// 分组去向
        /// </summary>
        public Dictionary<string, string> gotos_group { get; private set; }

        /// <summary>
        /// 名称分组
        /// </summary>
        public Dictionary<string, string> n_group { get; private set; }
        /// <summary>
        /// 往tag类型集合中添加一个固定类型组件,模型由fn委托生成
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="style"></param>
        /// <param name="fn"></param>
        internal void Register(string tag, ModelTagStyle style, ModelFactory fn)
        {
            // The enum is turned into its member name, so the entry lands under the same key that
            // BuildModelByStyle and StyleNameOf produce for that member.
            this.RegisterByName(tag, style.ToString(), fn);
        }
        /// <summary>
        /// 往tag类型集合中添加一个固定类型组件,模型由fn委托生成
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="style"></param>
        /// <param name="fn"></param>
        internal void RegisterByName(string tag, string style, ModelFactory fn)
        {
            // Double-checked test: the flag is read once without the lock and again inside it, so
            // Init runs at most once even when two callers pass the outer check together.
            if (!inited)
            {
                lock (objlock)
                {
                    if (!inited)
                    {
                        Init();
                    }
                }
            }
            // No aliases or group names are added on this path. The style is reachable through
            // BuildModel and GetDefinition, but not through FindDefinition or the group resolvers.
            // A style already in Models, including one added by InitializeModels, makes
            // Dictionary.Add throw.
            _AddTagMode(tag, style, fn);
        }
        /// <summary>
        /// 往tag类型集合中添加一个固定类型组件
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="style"></param>
        private ParseState _AddTagMode(string tag, string style, ModelFactory fn)
        {
            // A new definition per call; the factory is stored as given and only invoked later by
            // Instantiate.
            ParseState model = new ParseState();
            model.Path = tag;
            model.Key = style;
            model.Segment = fn;
            // Add rather than the indexer: registering the same style a second time throws and
            // keeps the first entry.
            Models.Add(style, model);
            return model;

        }
        /// <summary>
        /// 往tag类型集合中添加一个固定类型组件,模型由fn委托生成
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="style"></param>
        private ParseState _AddTagMode(string tag, ModelTagStyle style, ModelFactory fn)
        {
            // Converts the enum to its name so enum and string registrations share one key space.
            return _AddTagMode(tag, style.ToString(), fn);
        }

        /// <summary>
        /// Only flips the flag; no table is filled here.
        /// </summary>
        private void Init()
        {
            inited = true;
        }
        private ParseState _AddTagMode(string tag, ModelTagStyle style, ModelFactory fn, params string[] names)
        {
            // The model goes into Models before any alias is added. A duplicate alias therefore
            // throws with the model and the earlier aliases already stored.
            ParseState model = _AddTagMode(tag, style, fn);
            // The same names are also kept on the definition's errors list, so each ParseState
            // carries its own aliases.
            model.errors.AddRange(names);
            foreach (var name in names)
            {
                // Every alias points at the enum member name, so GetDefinitionByAlias resolves an
                // alias in two steps: alias to style, then style to ParseState.
                StyleByAlias.Add(name, style.ToString());
            }
            return model;
        }

        /// <summary>
        /// 根据名称获取模型
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        internal static BaseModel CreateModel(string style, string tag, string model)
        {
            // style selects the definition directly, tag becomes bindingName and context Source,
            // and model becomes context Cursor.
            return Instance.BuildModel(style, tag, model);
        }
        internal static BaseModel CreateModelFromName(string model)
        {
            // The argument is treated as an alias. An unknown alias yields a null definition, and
            // Instantiate then returns null instead of throwing.
            ParseState m = FindDefinition(model);
            // The alias itself is passed as tag, so it ends up as bindingName and context Source,
            // with a null Cursor.
            return Instance.Instantiate(m, model, null);
        }
        internal static BaseModel ResolveModel(string style, string tag)
        {
            // Two reserved style strings return null before any lookup is made.
            if (style == ResourceKeys.amiw() || style == ResourceKeys.avrc())
            {
                return null;
            }
            // Here style is looked up as an alias, not as a key of Models.
            ParseState m = FindDefinition(style);
            var val = Instance.Instantiate(m, style, null);
            // Null here means the alias was unknown. A CustomComponent named after tag stands in,
            // so any non-reserved name yields some model.
            if (val == null)
            {
                var _default = new CustomComponent();
                _default.SetCustomName(tag);
                return _default;
            }
            return val;

        }
        /// <summary>
        /// 获取标签类型
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回{tag,style}</returns>
        internal static ParseState FindDefinition(string model)
        {
            // Alias lookup; returns null when the name is not a registered alias.
            return Instance.GetDefinitionByAlias(model);
        }
        internal static ParseState FindDefinitionByStyle(string style)
        {
            // Direct key lookup in Models, with no alias step.
            return Instance.GetDefinition(style);
        }
        /// <summary>
        /// 根据style编码获取定义
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        internal static string StyleNameOf(int style)
        {
            // Enum.IsDefined with an int accepts only values that equal a declared member. A
            // declared value returns that member's name, which matches the key the enum overloads
            // register under.
            if (Enum.IsDefined(typeof(ModelTagStyle), style))
            {
                return ((ModelTagStyle)style).ToString();
            }
            // For an undeclared value, the message is the resource text followed by the number
            // itself.
            throw new Exception(ResourceKeys.avyo() + style);
        }
        /// <summary>
        /// 根据标签类型获取标签实例
        /// </summary>
        /// <param name="style"></param>
        /// <param name="tag"></param>
        /// <param name="model"></param>
        /// <returns>返回标签实例</returns>
        internal BaseModel BuildModel(string style, string tag, string model)
        {
            // An unregistered style gives null here, and Instantiate passes that null through to
            // the caller.
            ParseState definition = GetDefinition(style);
            return this.Instantiate(definition, tag, model);
        }
        internal BaseModel Instantiate(ParseState m, string tag, string model)
        {
            // A null definition returns null without calling any factory.
            if (m != null)
            {
                // The context hands the factory its own definition, the tag string as Source and
                // the model string as Cursor. The Radio and CheckBox factories below read Source.
                ParseContext context = new ParseContext();
                context.State = m;
                context.Source = tag;
                context.Cursor = model;

                BaseModel result = m.Segment(context);
                // Set after the factory returns, so these override any value the factory assigned.
                // outputText always gets the registered tag (Path), and bindingName gets the
                // caller's tag.
                result.outputText = m.Path;
                result.bindingName = tag;
                return result;
            }
            return null;
        }
        /// <summary>
        /// 根据样式枚举获取标签实例
        /// </summary>
        /// <param name="style"></param>
        /// <param name="tag"></param>
        /// <param name="model"></param>
        internal BaseModel BuildModelByStyle(ModelTagStyle style, string tag, string model)
        {
            // Uses the enum member name, the same key the enum registration overloads store.
            return this.BuildModel(style.ToString(), tag, model);
        }
        internal ParseState GetDefinition(string style)
        {
            // A missing style returns null rather than throwing, and every caller checks for null
            // or passes it on.
            if (Models.ContainsKey(style))
            {
                return Models[style];
            }
            else
            {
                return null;
            }

        }
        internal ParseState GetDefinitionByAlias(string name)
        {
            // Null for an unknown alias. An alias whose style is no longer in Models also ends as
            // null through GetDefinition.
            if (StyleByAlias.ContainsKey(name))
            {

                string style = StyleByAlias[name];
                return GetDefinition(style);
            }
            else
            {
                return null;
            }

        }

        internal void InitializeModels()
        {
            // Fresh dictionaries on every call. They are assigned to the properties before they
            // are filled, so the properties point at the partly filled groups during this method.
            Dictionary<string, string> outGotos = new Dictionary<string, string>();
            Dictionary<string, string> nGroup = new Dictionary<string, string>();
            // A second call would replace the groups but not Models or StyleByAlias. The first
            // registration below would then throw on its already present style.
            gotos_group = outGotos;
            n_group = nGroup;

            //ui文本域
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.avyp(), ModelTagStyle.textarea, model =>
            {
                return new TextAreaTag();
            }, ResourceKeys.amix(), ResourceKeys.avre());

            //web网页
            _AddTagMode(ResourceKeys.avyq(), ModelTagStyle.WebView, model =>
            {
                return new WebViewComponent();
            }, ResourceKeys.avrf(), ResourceKeys.avrg());

            //富文本编辑器
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.avyr(), ModelTagStyle.richeditor, model =>
            {
                return new RichEditorTag();
            }, ResourceKeys.ahoz(), ResourceKeys.amiy());

            //单选列表
            _AddTagMode(ResourceKeys.avys(), ModelTagStyle.RadioList, model =>
            {
                return new RadioListTag();
            }, ResourceKeys.aryk(), ResourceKeys.avrh(), ResourceKeys.avri());

            //多选列表
            _AddTagMode(ResourceKeys.avyt(), ModelTagStyle.CheckBoxList, model =>
            {
                return new CheckBoxListTag();
            }, ResourceKeys.avrj(), ResourceKeys.avrk(), ResourceKeys.avrl(), ResourceKeys.arou());

            //单选框
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.avyu(), ModelTagStyle.Radio, model =>
            {
                // Instantiate fills Source from its tag argument. A Source equal to the ajvv
                // resource string starts the radio checked; any other value leaves it unchecked.
                RadioTag radio = new RadioTag();
                ParseContext context = model;
                if (context != null && context.Source == ResourceKeys.ajvv())
                {
                    radio.SetChecked(true);
                }
                return radio;
            }, ResourceKeys.avrm());

            //复选框
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.avyv(), ModelTagStyle.CheckBox, model =>
            {
                // Same rule as the radio factory: Source equal to the ajvv resource string marks
                // the checkbox checked.
                CheckBoxTag checkBox = new CheckBoxTag();
                ParseContext context = model;
                if (context != null && context.Source == ResourceKeys.ajvv())
                {
                    checkBox.SetChecked(true);
                }
                return checkBox;
            }, ResourceKeys.avcb());

            //地图
            _AddTagMode(ResourceKeys.avyw(), ModelTagStyle.Location, model =>
            {
                return new LocationTag();
            }, ResourceKeys.arqk(), ResourceKeys.avrn());

            //markdown编辑器
            _AddTagMode(ResourceKeys.arwv(), ModelTagStyle.mdeditor, model =>
            {
                return new MarkdownEditorTag();
            }, ResourceKeys.arwu(), ResourceKeys.avro());

            //文本按钮
            _AddTagMode(ResourceKeys.avyx(), ModelTagStyle.txtbtn, model =>
            {
                return new TextButtonTag();
            }, ResourceKeys.arrp(), ResourceKeys.avrp(), ResourceKeys.avrq());

            //滑块
            _AddTagMode(ResourceKeys.avyy(), ModelTagStyle.Slider, model =>
            {
                return new SliderTag();
            }, ResourceKeys.avrr(), ResourceKeys.avrs());

            //分步器
            _AddTagMode(ResourceKeys.avyz(), ModelTagStyle.Stepper, model =>
            {
                return new StepperTag();
            }, ResourceKeys.arzb(), ResourceKeys.avrt());

            //进度条
            _AddTagMode(ResourceKeys.avza(), ModelTagStyle.Progress, model =>
            {
                return new ProgressBar();
            }, ResourceKeys.avru(), ResourceKeys.avrv());

            //排序器
            _AddTagMode(ResourceKeys.avzb(), ModelTagStyle.ctrsorter, model =>
            {
                return new SorterComponent();
            }, ResourceKeys.arqv(), ResourceKeys.avrw());

            //单选钮容器
            _AddTagMode(ResourceKeys.avzc(), ModelTagStyle.RadioGroup, model =>
            {
                return new RadioGroup2();
            }, ResourceKeys.avrx(), ResourceKeys.avry());

            //多选钮容器
            _AddTagMode(ResourceKeys.avzd(), ModelTagStyle.CheckboxGroup, model =>
            {
                return new CheckboxGroupModel();
            }, ResourceKeys.avrz(), ResourceKeys.avsa());

            //文字提示
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.avze(), ModelTagStyle.Label, model =>
            {
                return new LabelControl();
            }, ResourceKeys.alls());

            //原始内容
            _AddTagMode(ResourceKeys.avzf(), ModelTagStyle.Raw, model =>
            {
                return new RawOutput();
            }, ResourceKeys.aqyi());

            //容器
            _AddTagMode(ResourceKeys.avzg(), ModelTagStyle.ContainerModel, model =>
            {
                return new FunctionButton();
            }, ResourceKeys.avsb());

            //自定义组件
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzh(), ModelTagStyle.CustomCompontent, model =>
            {
                return new CustomComponent();
            }, ResourceKeys.avsc(), ResourceKeys.avsd());

            //文字区块
            _AddTagMode(ResourceKeys.avzi(), ModelTagStyle.SpanCtr, model =>
            {
                return new SpanContainer();
            }, ResourceKeys.ajuo());

            //文本
            _AddTagMode(ResourceKeys.avzj(), ModelTagStyle.TitleText, model =>
            {
                return new HeadingComponent();
            }, ResourceKeys.auha());

            //块级文本
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzk(), ModelTagStyle.TextCtr, model =>
            {
                return new TextComponent();
            }, ResourceKeys.ajtx(), ResourceKeys.ajxv());

            //带连接文本
            _AddTagMode(ResourceKeys.avdx(), ModelTagStyle.ALink, model =>
            {
                return new LinkTag();
            }, ResourceKeys.ajxt(), ResourceKeys.avdw());

            //模板区块
            _AddTagMode(ResourceKeys.avzl(), ModelTagStyle.TemplateBlock, model =>
            {
                return new TemplateBlock2();
            }, ResourceKeys.avse(), ResourceKeys.avsf());

            //页滚动器
            _AddTagMode(ResourceKeys.avzm(), ModelTagStyle.PageScroller, model =>
            {
                return new PageScroller2();
            }, ResourceKeys.avsg(), ResourceKeys.avsh());

            //图标文本
            _AddTagMode(ResourceKeys.avzn(), ModelTagStyle.icontext, model =>
            {
                return new IconText();
            }, ResourceKeys.avsi());

            //插槽组件
            _AddTagMode(ResourceKeys.avzo(), ModelTagStyle.slot, model =>
            {
                return new Slot();
            }, ResourceKeys.avzp());

            //图片
            _AddTagMode(ResourceKeys.alts(), ModelTagStyle.ImageCtr, model =>
            {
                return new ImageControl();
            }, ResourceKeys.ajvm(), ResourceKeys.akeh());

            //轮转播放器
            _AddTagMode(ResourceKeys.avzq(), ModelTagStyle.Swiper, model =>
            {
                return new Swiper2();
            }, ResourceKeys.avsj());

            //富文本
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzr(), ModelTagStyle.RichText, model =>
            {
                return new RichText2();
            }, ResourceKeys.avsk(), ResourceKeys.avsl(), ResourceKeys.avdg(), ResourceKeys.avsm());

            //获取iframe布局模式
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzs(), ModelTagStyle.Fitlayout, model =>
            {
                return new FitLayoutContainer();
            }, ResourceKeys.auhf());

            //获取iframe布局单元格模式
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzt(), ModelTagStyle.FitlayoutCell, model =>
            {
                return new FitLayoutCell();
            }, ResourceKeys.auhg());

            //垂直布局模式
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzu(), ModelTagStyle.VLayout, model =>
            {
                return new VerticalLayout();
            }, ResourceKeys.avul());

            //水平布局模式
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.avzv(), ModelTagStyle.HLayout, model =>
            {
                return new HorizontalLayout();
            }, ResourceKeys.avum());

            //轮转器子项
            _AddTagMode(ResourceKeys.avzw(), ModelTagStyle.SwiperItem, model =>
            {
                return new SwiperItem2();
            }, ResourceKeys.avsn(), ResourceKeys.avso(), ResourceKeys.avsp());

            //视频
            _AddTagMode(ResourceKeys.avzx(), ModelTagStyle.Video, model =>
            {
                return new VideoComponent();
            }, ResourceKeys.avbz());

            //音频
            _AddTagMode(ResourceKeys.avzy(), ModelTagStyle.Audio, model =>
            {
                return new App.Wrappers.AudioTag();
            }, ResourceKeys.avca());

            //图表
            _AddTagMode(ResourceKeys.avzz(), ModelTagStyle.ZmChart, model =>
            {
                return new ChartComponent();
            }, ResourceKeys.avdy(), ResourceKeys.avsq());

            //gtabcontrol
            _AddTagMode(ResourceKeys.awaa(), ModelTagStyle.GTabControl, model =>
            {
                return new TabGroupControl();
            }, ResourceKeys.avsr(), ResourceKeys.avss());

            //gtabitem
            _AddTagMode(ResourceKeys.awab(), ModelTagStyle.GTabItem, model =>
            {
                return new TabItemControl();
            }, ResourceKeys.avst(), ResourceKeys.avsu());

            //输可折叠的选项卡集合
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.awac(), ModelTagStyle.tabs, model =>
            {
                return new Tabs();
            }, ResourceKeys.aqed(), ResourceKeys.avsv(), ResourceKeys.auhc());

            //输出可折叠的选项卡选项
            _AddTagMode(outGotos, new List<string>(), ResourceKeys.awad(), ModelTagStyle.tabitem, model =>
            {
                return new TabItem();
            }, ResourceKeys.avsw(), ResourceKeys.avsx(), ResourceKeys.arzl());

            //输出可折叠面板集合
            _AddTagMode(ResourceKeys.awae(), ModelTagStyle.collapses, model =>
            {
                return new CollapsePanelModel();
            }, ResourceKeys.arpp());

            //可折叠面板选项组件
            _AddTagMode(ResourceKeys.awaf(), ModelTagStyle.collapseitem, model =>
            {
                return new CollapseItemModel();
            }, ResourceKeys.avsy(), ResourceKeys.arpe());

            //输出可折叠树模型集合
            _AddTagMode(ResourceKeys.awag(), ModelTagStyle.ZmTree, model =>
            {
                return new TreeWidget();
            }, ResourceKeys.asdc(), ResourceKeys.avsz());

            //输出可拖动窗体
            _AddTagMode(ResourceKeys.avdq(), ModelTagStyle.ZmWindow, model =>
            {
                return new PopupWindowWidget();
            }, ResourceKeys.avdp(), ResourceKeys.avta());

            //输出ctrlottie组件
            _AddTagMode(ResourceKeys.aveb(), ModelTagStyle.ctrlottie, model =>
            {
                return new LottieComponent();
            }, ResourceKeys.avea(), ResourceKeys.avtb());

            //输出视口水平滚动区
            _AddTagMode(ResourceKeys.awah(), ModelTagStyle.HDivScroller, model =>
            {
                return new HorizontalScrollbar();
            }, ResourceKeys.avtc(), ResourceKeys.avtd());

            //输出视口垂直滚动区
            _AddTagMode(ResourceKeys.awai(), ModelTagStyle.VDivScroller, model =>
            {
                return new VerticalScrollbar();
            }, ResourceKeys.avte(), ResourceKeys.avtf());

            //输出地图
            _AddTagMode(ResourceKeys.awaj(), ModelTagStyle.Map, model =>
            {
                return new MapControl();
            }, ResourceKeys.avtg());

            //输出Switch
            _AddTagMode(ResourceKeys.awak(), ModelTagStyle.Switch, model =>
            {
                return new Switch2();
            }, ResourceKeys.avth(), ResourceKeys.ahxh(), ResourceKeys.avti());

            //列表
            _AddTagMode(ResourceKeys.awal(), ModelTagStyle.ZmList, model =>
            {
                return new ListComponent();
            }, ResourceKeys.avdv(), ResourceKeys.avtj());

            //列表单元
            _AddTagMode(ResourceKeys.avdk(), ModelTagStyle.ZmListCell, model =>
            {
                return new Widgets.ListCell();
            }, ResourceKeys.avdj(), ResourceKeys.avtk());

            //表头
            _AddTagMode(ResourceKeys.avda(), ModelTagStyle.ZmListHeader, model =>
            {
                return new Widgets.ListHeader();
            }, ResourceKeys.avcz(), ResourceKeys.avtl());

            //功能操作集合
            _AddTagMode(ResourceKeys.awam(), ModelTagStyle.FunOperates, model =>
            {
                return new OperateButtonBuilder();
            }, ResourceKeys.avtm(), ResourceKeys.avtn());

            //表格布局
            _AddTagMode(ResourceKeys.awan(), ModelTagStyle.DsnTable, model =>
            {
                return new DynamicTableComponent();
            }, ResourceKeys.avto(), ResourceKeys.avtp());

            //日历
            _AddTagMode(ResourceKeys.arny(), ModelTagStyle.CalendarCtr, model =>
            {
                return new CalendarModel();
            }, ResourceKeys.arnx(), ResourceKeys.avtq());

            //tooltip
            _AddTagMode(ResourceKeys.asay(), ModelTagStyle.tooltip, model =>
            {
                return new TooltipComponent();
            }, ResourceKeys.asax());

            //二级挂靠窗口
            _AddTagMode(ResourceKeys.asap(), ModelTagStyle.tipwin, model =>
            {
                return new TipWindow();
            }, ResourceKeys.asao());

            //下拉按钮
            _AddTagMode(ResourceKeys.arsb(), ModelTagStyle.ddbtn, model =>
            {
                return new DropdownButton();
            }, ResourceKeys.arsa());

            //上下容器
            _AddTagMode(ResourceKeys.awao(), ModelTagStyle.TopDownContainer, model =>
            {
                return new SplitContainer2();
            }, ResourceKeys.avtr(), ResourceKeys.avts());

            //左右容器
            _AddTagMode(ResourceKeys.awap(), ModelTagStyle.LeftRightContainer, model =>
            {
                return new SplitContainer();
            }, ResourceKeys.amlv(), ResourceKeys.avtt());

            //自动化排序列表
            _AddTagMode(ResourceKeys.awaq(), ModelTagStyle.AutoList, model =>
            {
                return new AutoListComponent();
            }, ResourceKeys.avtu(), ResourceKeys.avtv());

            //空对象
            _AddTagMode(ResourceKeys.ascp(), ModelTagStyle.None, model =>
            {
                return new MiniProgramButton();
            }, ResourceKeys.asco(), ResourceKeys.avty());

            //功能按钮列表
            _AddTagMode(ResourceKeys.avdc(), ModelTagStyle.ButtonList, model =>
            {
                return new ButtonListModel();
            }, ResourceKeys.avtz(), ResourceKeys.avua());

            //表单列表
            _AddTagMode(ResourceKeys.awar(), ModelTagStyle.FormList, model =>
            {
                return new FormList2();
            }, ResourceKeys.avub(), ResourceKeys.avuc());

            //报表列表
            _AddTagMode(ResourceKeys.awas(), ModelTagStyle.ReportList, model =>
            {
                return new ReportList2();
            }, ResourceKeys.avud(), ResourceKeys.avue());

            //GridView
            _AddTagMode(ResourceKeys.arva(), ModelTagStyle.GridView, model =>
            {
                return new GridViewControl();
            }, ResourceKeys.aruz(), ResourceKeys.avuf());

            //表单编辑
            _AddTagMode(ResourceKeys.awat(), ModelTagStyle.FormEdit, model =>
            {
                return new FormEdit2();
            }, ResourceKeys.avug(), ResourceKeys.avuh());

            //UI页面
            _AddTagMode(ResourceKeys.awau(), ModelTagStyle.UiPage, model =>
            {
                return new PageComponent();
            }, ResourceKeys.avdt(), ResourceKeys.avui());

            //框架搜索头部栏
            _AddTagMode(ResourceKeys.awav(), ModelTagStyle.FrameworkSearchHeadBar, model =>
            {
                return new SearchHeadBar();
            }, ResourceKeys.avuj(), ResourceKeys.avuk());

            //命令按钮
            _AddTagMode(ResourceKeys.awaw(), ModelTagStyle.CmdButton, model =>
            {
                return new CommandButtonModel();
            }, ResourceKeys.avtw(), ResourceKeys.avtx(), ResourceKeys.arst());

            //html按钮
            _AddTagMode(ResourceKeys.awax(), ModelTagStyle.HtmlButton, model =>
            {
                return new HtmlButtonModel();
            }, ResourceKeys.away(), ResourceKeys.augz());

            //输入按钮
            ParseState inputButton = _AddTagMode(ResourceKeys.awaz(), ModelTagStyle.InputButton, model =>
            {
                return new FormButtonModel();
            }, ResourceKeys.awba(), ResourceKeys.awbb());

            //原始按钮
            _AddTagMode(ResourceKeys.awbc(), ModelTagStyle.RawButton, model =>
            {
                return new NativeButtonModel();
            }, ResourceKeys.awbd(), ResourceKeys.awbe());

            // The three-argument overload maps names straight to inputButton.Key in outGotos, with
            // no alias. augz is an HtmlButton alias above, so FindDefinition(augz) yields
            // HtmlButton while ResolveOrDefault(augz) yields InputButton.
            _AddTagMode(outGotos, inputButton, ResourceKeys.augz(), ResourceKeys.awbf(), ResourceKeys.awbg());
            // The same names go into nGroup. They live in a separate dictionary from outGotos, so
            // repeating them does not clash.
            _AddTagMode(nGroup, inputButton, ResourceKeys.augz(), ResourceKeys.awbf(), ResourceKeys.awbg());

            //数字输入框
            _AddTagMode(nGroup, new List<string> { ResourceKeys.aiic() }, ResourceKeys.awbh(), ModelTagStyle.inputnumber, model =>
            {
                return new NumberInputTag();
            }, ResourceKeys.amip());

            //选择输入框
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.amjb(), ModelTagStyle.picklist, model =>
            {
                return new PickListTag();
            }, ResourceKeys.alho(), ResourceKeys.ampe());

            //日期框
            _AddTagMode(nGroup, new List<string> { ResourceKeys.aizm() }, ResourceKeys.alkb(), ModelTagStyle.ctrdatetime, model =>
            {
                return new DateTimeTag();
            }, ResourceKeys.amir());

            //日期
            _AddTagMode(nGroup, new List<string> { ResourceKeys.aiib() }, ResourceKeys.alkc(), ModelTagStyle.ctrdate, model =>
            {
                return new DateTag();
            }, ResourceKeys.amiq());

            //时间
            _AddTagMode(nGroup, new List<string> { ResourceKeys.avur() }, ResourceKeys.arrf(), ModelTagStyle.ctrtime, model =>
            {
                return new TimeTag();
            }, ResourceKeys.arre());

            //图片
            _AddTagMode(nGroup, new List<string> { ResourceKeys.akeh() }, ResourceKeys.awbi(), ModelTagStyle.ctrimage, model =>
            {
                return new ImageTag();
            }, ResourceKeys.amit());

            //手写签名
            _AddTagMode(nGroup, new List<string>(), ResourceKeys.arvk(), ModelTagStyle.ctrhwsignature, model =>
            {
                return new SignatureTag();
            }, ResourceKeys.arvj(), ResourceKeys.avut());

            //文件按钮
            _AddTagMode(nGroup, new List<string> { ResourceKeys.avca(), ResourceKeys.avbz(), ResourceKeys.akjf() }, ResourceKeys.amjd(), ModelTagStyle.ctrfile, model =>
            {
                return new FileTag();
            }, ResourceKeys.amiu(), ResourceKeys.amiv(), ResourceKeys.avuq());

            // ajtx is a TextCtr alias and an outGotos name; in nGroup it routes to inputtext. This
            // does not collide because nGroup is a different dictionary.
            _AddTagMode(nGroup, new List<string> { ResourceKeys.ajtx() }, ResourceKeys.awbj(), ModelTagStyle.inputtext, model =>
            {
                return new TextInputTag();
            }, ResourceKeys.avus(), ResourceKeys.amio());

            // akju goes into nGroup only, pointing at inputpassword; amis becomes both an alias
            // and an nGroup name.
            _AddTagMode(nGroup, new List<string> { ResourceKeys.akju() }, ResourceKeys.awbk(), ModelTagStyle.inputpassword, model =>
            {
                return new PasswordInputTag();
            }, ResourceKeys.amis());
        }
        /// <summary>
        /// Extra names in extraNames go only into the group, never into StyleByAlias, while names go into
        /// both. A group can therefore map a name that the alias table sends elsewhere. A name that
        /// appears in both extraNames and names, or is already in the group, makes Dictionary.Add throw
        /// after the model is already in Models.
        /// </summary>
        private ParseState _AddTagMode(Dictionary<string, string> group, List<string> extraNames, string tag, ModelTagStyle style, ModelFactory fn, params string[] names)
        {
            // Order: definition and aliases first, then the extra names, then the names into the
            // group. A throw at any step leaves the entries made before it in place.
            ParseState model = _AddTagMode(tag, style, fn, names);
            // ToArray turns the list into the array the params overload expects; an empty list
            // adds nothing.
            _AddTagMode(group, model, extraNames.ToArray());
            //加入目标分组
            _AddTagMode(group, model, names);
            return model;
        }
        private void _AddTagMode(Dictionary<string, string> group, ParseState model, params string[] names)
        {
            foreach (string name in names)
            {
                // The stored value is model.Key, the style name. GetModel can hand it straight to
                // BuildModel, which looks it up in Models. A name already in the group throws.
                group.Add(name, model.Key);
            }
        }

        /// <summary>
        /// 根据标签类型获取标签实例,style="",tag="body"用于固定目的。
        /// </summary>
        /// <param name="style"></param>
        /// <param name="tag"></param>
        /// <returns>返回标签实例</returns>
        internal static BaseModel ResolveOrDefault(string style, string tag)
        {
            // Same reserved style strings as ResolveModel, returning null before any lookup.
            if (style == ResourceKeys.amiw() || style == ResourceKeys.avrc())
            {
                return null;
            }
            // The style argument is the group key. gotos_group is null until InitializeModels
            // runs.
            var val = Instance.GetModel(Instance.gotos_group, style, tag);
            if (val == null)
            {
                // Reached when gotos_group is unset or the name is not in it. The fallback is a
                // bare ChildContainerModel whose outputText and bindingName are not set here.
                return new ChildContainerModel();
            }
            return val;
        }
        private BaseModel GetModel(Dictionary<string, string> goto_G, string tag, string model)
        {
            // The null check lets both resolvers run before InitializeModels and fall through to
            // their defaults.
            if (goto_G != null && goto_G.ContainsKey(tag))
            {
                string style = goto_G[tag];
                // Arguments are swapped on the way through. ResolveOrDefault(s, t) calls
                // GetModel(group, s, t), which calls BuildModel(mapped, t, s). Instantiate then
                // gets tag t and model s, so t becomes bindingName and Source, and s becomes
                // Cursor.
                return BuildModel(style, model, tag);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据标签类型获取标签实例[model目标属性名称]
        /// </summary>
        /// <param name="style"></param>
        /// <param name="tag"></param>
        /// <returns>返回标签实例</returns>
        internal static BaseModel ResolveOrFallback(string style, string tag)
        {
            // The reserved style strings return null here too, before n_group is consulted.
            if (style == ResourceKeys.amiw() || style == ResourceKeys.avrc())
            {
                return null;
            }
            // The same lookup as ResolveOrDefault, but against n_group, which holds the
            // input-style widgets and their extra names.
            var val = Instance.GetModel(Instance.n_group, style, tag);
            if (val == null)
            {
                // Like ResolveOrDefault but looks in n_group, and a miss yields a new TextInputTag
                // instead of a ChildContainerModel. Reserved styles still return null.
                return new TextInputTag();
            }
            return val;
        }
    }
}
