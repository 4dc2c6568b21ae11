using System;
using CPF.Controls;
using CPF.Shapes;
using CPF;
using CPF.Drawing;
using CPF.Input;
using QuanoTec.Toolkit;

namespace QuanoTec.FormLib
{
	public class LocalConfigEdit:Window
	{
		protected override void InitializeComponent()
		{
                                                             this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
         this.Title="本地设置";
         this.Width=750;
         this.Height=650;
         this.Background=null;
         this.Children.Add(new WindowFrame( this,new Panel(){Width="100%",Height="100%",Children=
            {
             new TabControl(){MarginLeft=0,MarginTop=0,Width="100%",Height=550,Items=
              {
               new TabItem(){Header="AI设置",Content=
               new Panel(){Width="100%",Height="100%",Children=
               {
                new Panel(){MarginLeft=19,MarginTop=20,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="提供商"},
                 new ComboBox(){Height=30,Width=258,MarginLeft=107,Bindings={{"Items","AiTypeItemList",(object)null,BindingMode.OneWay},{"SelectedIndex","AiTypeSelectIndex",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="模型api厂商"},
                 new Button(){Commands={{"Click","btn_AiHelp_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=100,MarginLeft=520,Content="填写帮助"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=60,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="模型名称"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,Bindings={{"Text","AiModelName",(Func<UIElement,UIElement>)null,BindingMode.TwoWay},{"IsEnabled","AiTypeIsEnabled",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}},Commands={{"TextChanged","Name_TextChanged",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}}},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="模型的名称，如通义千问填写qwen-turbo或者qwen-max等"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=100,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="接口Url地址"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,Bindings={{"Text","AiBaseUrl",(Func<UIElement,UIElement>)null,BindingMode.TwoWay},{"IsEnabled","AiTypeIsEnabled",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="大模型接口的url地址"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=140,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="用户ClientId"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,Bindings={{"Text","AiClientId",(Func<UIElement,UIElement>)null,BindingMode.TwoWay},{"IsEnabled","AiTypeIsEnabled",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="用户申请的client id、appkey信息"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=180,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="密钥ClientSecret"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,Bindings={{"Text","AiClientSecret",(Func<UIElement,UIElement>)null,BindingMode.TwoWay},{"IsEnabled","AiTypeIsEnabled",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="申请接口时候的密钥，可以为空"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=220,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="发布模式"},
                 new ComboBox(){Height=30,Width=258,MarginLeft=107,Bindings={{"Items","AiReleaseItemList",(object)null,BindingMode.OneWay},{"SelectedIndex","AiReleaseSelectIndex",(Func<UIElement,UIElement>)null,BindingMode.TwoWay},{"IsEnabled","AiTypeIsEnabled",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}},Commands={{"SelectionChanged","cb_AiRelease_SelectedIndexChanged",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}}},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="发布模式，非发布模式的为减少token使用只生成少量表单"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=260,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="测试设置"},
                 new Button(){Commands={{"Click","btn_AiTest_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=258,MarginLeft=107,Content="测试设置"},
                 new TextBlock(){Classes="label",MarginLeft=380,Text="按照上述设置调用接口给大模型发送“你好”"},
            
                },Height= 38,Width= 650},
               }}},
               new TabItem(){Header="路径",Content=
               new Panel(){Width="100%",Height="100%",Children=
               {
                new Panel(){MarginLeft=19,MarginTop=20,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="后台代码:"},
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=60,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="C#路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathCSharp",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathCSharp",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=100,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="Java路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathJava",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathJava",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=140,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="Php路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathPHP",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathPHP",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=180,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="UI:"},
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=220,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="WeiXin路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathWeiXinApp",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathWeiXinApp",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=260,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="App路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathApp",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathApp",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=300,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="uniapp路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathUniApp",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathUniApp",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=340,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="WinVue路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathWinVue",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathWinVue",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=380,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="MobiVue路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathMobiVue",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathMobiVue",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=420,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="其它:"},
                },Height= 38,Width= 650},
                new Panel(){MarginLeft=19,MarginTop=460,Classes="oneLine",IsGroup=true,Children=
                {
                 new TextBlock(){Classes="label",MarginLeft=7,Text="Electron路径:"},
                 new TextBox(){Height=30,Classes="singleLine,textBox",Width=460,MarginLeft=120,Bindings={{"Text","DefaultPathElectron",(Func<UIElement,UIElement>)null,BindingMode.TwoWay}}},
                 new Button(){ Tag="DefaultPathElectron",Commands={{"Click","btn_OpenPath_Click",(Func<UIElement,UIElement>)null,CommandParameter.EventSender,CommandParameter.EventArgs}},Height=30,Width=60,MarginLeft=590,Content="选取"},
            
                },Height= 38,Width= 650},
               }}},        
             }},
            
             new Button(){Commands={{"Click","saveWin",(Func<UIElement,UIElement>)null,this}},Classes="primary",Height=34,Width=89,MarginLeft=411,MarginTop=560,Content="保存"},
             new Button(){Commands={{"Click","closeWin",(Func<UIElement,UIElement>)null,this}},MarginLeft=556,MarginTop=560,Height= 34,Width= 89,Content="关闭"},
            }}));
		 }

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}
        public static LocalConfigEdit NewWin()
        {
            LocalConfigModel model = new LocalConfigModel();
            model.Load();
            LocalConfigEdit win = new LocalConfigEdit() { DataContext = model, CommandContext = model };
            return win;
        }
    }
}
