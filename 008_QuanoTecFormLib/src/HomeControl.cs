/*
 * Builds a full-size home view with two overlaid panels, shown by visibility bindings: project
 * status and actions, or create-project buttons when none exist.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Input;
using CPF.Shapes;
using CPF.Mvvm;
using CPF.Design;
namespace QuanoTec.FormLib{
using Binding = CPF.Binding;
    [DesignerLoadStyle("res://$safeprojectname$/Stylesheet1.css")]
	class HomeControl:Control{

		/// <summary>
		/// Handlers are named only as method strings, so renaming a bound method means updating its
		/// string here too.
		/// </summary>
		protected override void InitializeComponent()
		{

			this.Width=(FloatField)(@"100%");
			this.Height=(FloatField)(@"100%");
			this.Children.Add(new Panel
				{
				Bindings={{@"Visibility",new Binding(){Path="HomeControlVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
				Width=(FloatField)(@"100%"),
				Height=(FloatField)(@"100%"),
				Children =
				{
							 new Panel
							{
								MarginLeft=(FloatField)(@"19"),
								MarginTop=(FloatField)(@"20"),
							Classes="oneLine",
								IsGroup=true,
								Children=
								{
								new TextBlock
								{
								Classes="label",
								MarginLeft=(FloatField)(@"7"),
									Text= @"当前项目",
								},
									new ComboBox
									{
										Height=(FloatField)(@"30"),
										Classes="singleLine,textBox",
										Width=(FloatField)(@"258"),
										MarginLeft=(FloatField)(@"107"),
										Commands = { new Command { EventName ="SelectionChanged",Method="CurProject_SelectedValueChanged",CommandParameters ={CommandParameter.EventSender,CommandParameter.EventArgs}}},
										Bindings={{@"Items",new Binding(){Path="ProjectStringList",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}, {@"SelectedIndex",new Binding(){Path="CurProjectSelectIndex",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
									},
									new Button
									{
										Commands = { new Command { EventName ="Click",Method="changeCurProject",CommandParameters ={this}}},
										MarginLeft=(FloatField)(@"380"),
										Height=(FloatField)(@"30"),
										Width=(FloatField)(@"89"),
									Content= @"切换项目",
									},
									new Button
									{
										Commands = { new Command { EventName ="Click",Method="upgradeCfgDb",CommandParameters ={this}}},
										Bindings={{@"Visibility",new Binding(){Path="IsNeedUpgradeVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										MarginLeft=(FloatField)(@"480"),
										Height=(FloatField)(@"30"),
										Width=(FloatField)(@"89"),
										Classes="primary",
									Content= @"升级配置库",
									},
								},
							Height=(FloatField)(@"38"),
						Width=(FloatField)(@"650"),
							},
							 new Panel
							{
								MarginLeft=(FloatField)(@"19"),
								MarginTop=(FloatField)(@"60"),
							Classes="oneLine",
								IsGroup=true,
								Children=
								{
								new TextBlock
								{
								Classes="label",
								MarginLeft=(FloatField)(@"7"),
									Text= @"项目状态",
								},
									new TextBlock
									{
										Classes="label",
										Bindings={{@"Text",new Binding(){Path="ProjectState_text",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Width=(FloatField)(@"258"),
										MarginLeft=(FloatField)(@"107"),
									},
									new Button
									{
										Commands = { new Command { EventName ="Click",Method="startCurProject",CommandParameters ={this}}},
										Classes="primary",
										Bindings={{@"Visibility",new Binding(){Path="ProjectStateOkVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										MarginLeft=(FloatField)(@"380"),
										Height=(FloatField)(@"30"),
										Width=(FloatField)(@"89"),
									Content= @"启动项目",
									},
								},
							Height=(FloatField)(@"38"),
						Width=(FloatField)(@"650"),
							},
							 new Panel
							{
								MarginLeft=(FloatField)(@"19"),
								MarginTop=(FloatField)(@"100"),
							Classes="oneLine",
								IsGroup=true,
								Children=
								{
								new TextBlock
								{
								Classes="label",
								MarginLeft=(FloatField)(@"7"),
									Text= @"设计端网址",
								},
									new TextBlock
									{
										Classes="label",
										Bindings={{@"Text",new Binding(){Path="ProjectDomainDesign",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Width=(FloatField)(@"258"),
										MarginLeft=(FloatField)(@"107"),
									},
									new Button
									{
										Commands = { new Command { EventName ="Click",Method="openDesignUrl",CommandParameters ={this}}},
										MarginLeft=(FloatField)(@"380"),
										Bindings={{@"Visibility",new Binding(){Path="ProjectStateOkVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Height=(FloatField)(@"30"),
										Width=(FloatField)(@"89"),
									Content= @"打开",
									},
								},
							Height=(FloatField)(@"38"),
						Width=(FloatField)(@"650"),
							},
							 new Panel
							{
								MarginLeft=(FloatField)(@"19"),
								MarginTop=(FloatField)(@"140"),
							Classes="oneLine",
								IsGroup=true,
								Children=
								{
								new TextBlock
								{
								Classes="label",
								MarginLeft=(FloatField)(@"7"),
									Text= @"运行端网址",
								},
									new TextBlock
									{
										Classes="label",
										Bindings={{@"Text",new Binding(){Path="ProjectDomainRun",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Width=(FloatField)(@"258"),
										MarginLeft=(FloatField)(@"107"),
									},
									new Button
									{
										Commands = { new Command { EventName ="Click",Method="openClientProject",CommandParameters ={this}}},
										MarginLeft=(FloatField)(@"380"),
										Height=(FloatField)(@"30"),
										Bindings={{@"Visibility",new Binding(){Path="ProjectStateOkVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Width=(FloatField)(@"89"),
									Content= @"启动客户端",
									},
								},
							Height=(FloatField)(@"38"),
						Width=(FloatField)(@"650"),
							},
							 new Panel
							{
								MarginLeft=(FloatField)(@"19"),
								MarginTop=(FloatField)(@"220"),
							Classes="oneLine",
								IsGroup=true,
								Children=
								{
								new TextBlock
								{
								Classes="label",
								MarginLeft=(FloatField)(@"7"),
									Text= @"项目监听",
								},
									new TextBlock
									{
										Classes="label",
										Bindings={{@"Text",new Binding(){Path="ProjectIsListenDisplay",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Width=(FloatField)(@"258"),
										MarginLeft=(FloatField)(@"107"),
									},
								},
							Height=(FloatField)(@"38"),
						Width=(FloatField)(@"650"),
							},
							 new Panel
							{
								MarginLeft=(FloatField)(@"19"),
								MarginTop=(FloatField)(@"260"),
							Classes="oneLine",
								IsGroup=true,
								Children=
								{
								new TextBlock
								{
								Classes="label",
								MarginLeft=(FloatField)(@"7"),
									Text= @"资源路径",
								},
									new TextBlock
									{
										Classes="label",
										Bindings={{@"Text",new Binding(){Path="ProjectLocalPathDisplay",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
										Width=(FloatField)(@"258"),
										MarginLeft=(FloatField)(@"107"),
									},
									new Button
									{
										Commands = { new Command { EventName ="Click",Method="projLocalSet",CommandParameters ={this.Root}}},
										MarginLeft=(FloatField)(@"380"),
										Height=(FloatField)(@"30"),
										Width=(FloatField)(@"89"),
									Content= @"本地设置",
									},
								},
							Height=(FloatField)(@"38"),
						Width=(FloatField)(@"650"),
							}
				},
				}
				);
			this.Children.Add(new Panel
				{
				Bindings={{@"Visibility",new Binding(){Path="NoHomeControlVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
				Width=(FloatField)(@"100%"),
				Height=(FloatField)(@"100%"),
				Children =
				{
							 new TextBlock
							{
								MarginTop=(FloatField)(@"120"),
							Classes="label",
									Text= @"欢迎使用星途快速开发软件，目前一个项目也没有，点击下方创建项目开启快速开发之旅吧！",
							}
										,
							 new Button
							{
								MarginTop=(FloatField)(@"160"),
									Commands = { new Command { EventName ="Click",Method="btn_CreateProject_Click",CommandParameters ={this.Root}}},
									Classes="primary",
								Height=(FloatField)(@"30"),
								Width=(FloatField)(@"89"),
							Content= @"创建项目",
							}
										,
							 new Button
							{
								MarginTop=(FloatField)(@"200"),
									Commands = { new Command { EventName ="Click",Method="btn_AiCreateProject_Click",CommandParameters ={this.Root}}},
									Bindings={{@"Visibility",new Binding(){Path="UseAiVisibility",StringFormat="",Converter=null, ConverterParameter=null, FallbackValue=null, TargetNullValue=null,Mode =BindingMode.OneWay,}}},
									Classes="primary",
								Height=(FloatField)(@"30"),
								Width=(FloatField)(@"89"),
							Content= @"智能创建",
							}
										}
				}
				);		}

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
}
