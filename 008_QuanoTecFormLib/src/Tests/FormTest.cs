/*
 * Lays out the test window: a combo box that picks a test function, a run button, three
 * code-generation buttons and a status text, all bound to FormTestModel.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF.Styling;

namespace QuanoTec.FormLib.Tests
{
    public class FormTest : CPF.Controls.Window
    {
        protected override void InitializeComponent()
        {
        	LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css",false);
        	
        	this.Title = "测试";
        	this.Width = (FloatField)750;
        	this.Height = (FloatField)400;
        	this.Background = null;
        	this.Children.Add((UIElement)new CPF.Controls.WindowFrame(this, new CPF.Controls.Panel()
            {
                Width = (FloatField)"100%",
                Height = (FloatField)"100%",
                Children = {(UIElement) new CPF.Controls.Panel()
              {
                MarginLeft = (FloatField) 19,
                MarginTop = (FloatField) 20,
                Classes = (Classes) "oneLine",
                IsGroup = true,
                Children = {(UIElement) new CPF.Controls.TextBlock()
                {
                  Classes = (Classes) "label",
                  MarginLeft = (FloatField) 7,
                  Text = "选择测试函数"
                }, (UIElement) new CPF.Controls.ComboBox()
                {
                  Height = (FloatField) 30,
                  Width = (FloatField) 408,
                  MarginLeft = (FloatField) 107,
                  Bindings =
                  {
                      { "Items", "cb_FunDisplayList", (object) null, BindingMode.OneWay },
                    { "SelectedIndex", "cb_FunSelectIndex" }
                  }
                }},
                Height = (FloatField) 38,
                Width = (FloatField) 650
              }, (UIElement) new CPF.Controls.Panel()
              {
                MarginLeft = (FloatField) 19,
                MarginTop = (FloatField) 60,
                Classes = (Classes) "oneLine",
                IsGroup = true,
                Children = {(UIElement) new CPF.Controls.Button()
                {
                  Commands = {
                    { "Click", "btn_Start_Click",  null, this }
                  },
                  Height = (FloatField) 34,
                  Width = (FloatField) 150,
                  MarginLeft = (FloatField) 7,
                  Content =  "Run Script"
                }},
                Height = (FloatField) 38,
                Width = (FloatField) 650
              }, (UIElement) new CPF.Controls.Panel()
              {
                MarginLeft = (FloatField) 19,
                MarginTop = (FloatField) 100,
                Classes = (Classes) "oneLine",
                IsGroup = true,
                Children = {(UIElement) new CPF.Controls.Button()
                {
                  Commands = {
                    { "Click", "btn_GenJavaCode_Click",  null, this }
                  },
                  Height = (FloatField) 34,
                  Width = (FloatField) 150,
                  MarginLeft = (FloatField) 7,
                  Content =  "Gen Java Code"
                }, (UIElement) new CPF.Controls.Button()
                {
                  Commands = {
                    { "Click", "btn_GenCSharpCode_Click",  null, this }
                  },
                  Height = (FloatField) 34,
                  Width = (FloatField) 150,
                  MarginLeft = (FloatField) "35%",
                  Content =  "Gen C# Code"
                }, (UIElement) new CPF.Controls.Button()
                {
                  Commands = {
                    { "Click", "btn_GenPhpCode_Click",  null, this }
                  },
                  MarginLeft = (FloatField) "65%",
                  Height = (FloatField) 34,
                  Width = (FloatField) 150,
                  Content =  "Gen Php Code"
                }},
                Height = (FloatField) 38,
                Width = (FloatField) 650
              }, (UIElement) new CPF.Controls.TextBlock()
              {
                Classes = (Classes) "label",
                MarginLeft = (FloatField) 26,
                MarginTop = (FloatField) 200,
                Bindings =
                {
                  { "Text", "thisText" }
                }
              }}
            }, new UIElement[0]));
        }

        protected override void OnInitialized()
        {
          base.OnInitialized();
        }

        /// <summary>
        /// Load runs first, so the list and the selected index exist when the bindings attach.
        /// </summary>
        public static FormTest NewWin()
        {
          FormTestModel formTestModel = new FormTestModel();
          formTestModel.Load();
          return new FormTest()
          {
            DataContext = formTestModel,
            CommandContext = formTestModel
          };
        }
    }
}
