/*
 * Shows a window with a file combo box and a text box bound by name to FormShowModel properties;
 * NewWin builds one with a loaded model as its data and command context.
 */
using CPF;
using CPF.Controls;
using QuanoTec.Toolkit;

namespace QuanoTec.FormLib.Tests
{
    public class FormShow:Window
    {
        protected override void InitializeComponent()
        {
            this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "代码展示";
            this.Width = 750;
            this.Height = 400;
            this.Background = null;
            var tempParent = this.Children;
            var win = this;
            {
                var rectangle = new Panel()
                {
                    Width = "100%",
                    Height = "100%",
                    Children =
                    {
                        new Panel()
                        {
                            MarginLeft = 19,
                            MarginTop = 20,
                            Classes = "oneLine",
                            IsGroup = true,
                            Height = 38,
                            Width = 650,
                            Children =
                            {
                                new TextBlock() { Classes = "label", MarginLeft = 7, Text = "选择文件" },
                                new ComboBox()
                                {
                                    Commands = { { "SelectionChanged", "cb_fileSelectedChanged", null, CommandParameter.EventSender, CommandParameter.EventArgs } },
                                    Height = 30,
                                    Width = 408,
                                    MarginLeft = 107,
                                    Bindings =
                                    {
                                        { "Items", "cb_fileDisplayList" },
                                        { "SelectedIndex", "cb_fileSelectIndex", null, BindingMode.TwoWay }
                                    }
                                }
                            }
                        },
                        new TextBox()
                        {
                            MarginLeft = 26,
                            MarginTop = 60,
                            MarginRight = 26,
                            MarginBottom = 50,
                            Bindings = { { "Text", "txt_fileText", null, BindingMode.TwoWay } }
                        }
                    }
                };
                tempParent.Add(new CPF.Controls.WindowFrame(win, rectangle));
            }
            
            if (DesignMode) return;
        }
        public static FormShow NewWin()
        {
            FormShowModel model = new FormShowModel();
            model.Load();
            var win = new FormShow
            {
                DataContext = model,
                CommandContext = model
            };
            return win;
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
}
