/*
 * Builds the download window, whose labels and text boxes bind to model properties and whose two
 * buttons call the model's saveWin and closeWin with the window. NewWin loads a model and makes it
 * both data and command context.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Styling;
using System;
using QuanoTec.Util;

namespace QuanoTec.FormLib.CommonTools
{
    class FormDownLoad : Window
    {
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            this.Title = "文件下载";
            this.Width = 750;//宽度
            this.Height = 400;//高度
            this.Background = null;
            IWindow win = this;
            this.Children.Add(new WindowFrame(win, 
                new Panel()
                {
                    Width = "100%", 
                    Height = "100%", 
                    Children = 
                    { 
                        new Panel() { MarginLeft = 19, 
                            MarginTop = 20, 
                            Classes = "oneLine", 
                            IsGroup = true, 
                            Children = { 
                                new TextBlock() { 
                                    Classes = "label", 
                                    MarginLeft = 7, 
                                    Text = "当前项目" }, 
                                new TextBlock() { 
                                    Width = 258, 
                                    MarginLeft = 107,
                                    Bindings = { { "Text", "lb_dbText" } } } }, 
                                        Height = 38, 
                                        Width = 650 }, 
                        new Panel() { 
                            MarginLeft = 19, 
                            MarginTop = 60, 
                            Classes = "oneLine", 
                            IsGroup = true, 
                            Children = { 
                                new TextBlock() { 
                                    Classes = "label", 
                                    MarginLeft = 7, 
                                    Text = "文件网址" }, 
                                new TextBox() { 
                                    Height = 30, 
                                    Classes = "singleLine,textBox", 
                                    WordWarp = true, 
                                    Width = 500, 
                                    MarginLeft = 107,
                                    Bindings = { { "Text", "txt_url" } } } }, 
                                        Height = 38, 
                                        Width = 650 }, 
                        new Panel() { 
                            MarginLeft = 19, 
                            MarginTop = 100, 
                            Classes = "oneLine", 
                            IsGroup = true, 
                            Children = { 
                                new TextBlock() { 
                                    Classes = "label", 
                                    MarginLeft = 7, 
                                    Text = "本地路径" }, 
                                new TextBox() { 
                                    Height = 30, 
                                    Classes = "singleLine,textBox", 
                                    Width = 500, 
                                    WordWarp = true,
                                    MarginLeft = 107,
                                    Bindings = { { "Text", "txt_path" } } } }, 
                                        Height = 38, 
                                        Width = 650 }, 
                        new TextBlock() { 
                            MarginBottom = 50,
                            Bindings = { { "Text", "thisText" } } },
                        new Button() {
                            Commands = { { "Click", "saveWin", null, new Object[] { this } } }, 
                            Classes = "primary", 
                            Height = 34, 
                            Width = 89,
                            MarginLeft = 411, 
                            MarginTop = 310, 
                            Content = "下载" },
                        new Button() { 
                            Commands = { { "Click", "closeWin", null, new Object[] { this } } }, 
                            MarginLeft = 556, 
                            MarginTop = 310, 
                            Height = 34, 
                            Width = 89, 
                            Content = "关闭" } 
                    } 
                }
            )); 

        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
        internal static FormDownLoad NewWin()
        {
            FormDownLoadModel model = new FormDownLoadModel();
            model.Load();
            FormDownLoad win = new FormDownLoad();
            win.DataContext = model;
            win.CommandContext = model;
            return win;
        }
    }
}
