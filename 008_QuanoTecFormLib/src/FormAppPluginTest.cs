/*
 * Builds the plugin test window: a framed panel that, when the data context is a test model whose
 * plugin has a test method, gets one labelled text box per test-method parameter and a row with
 * test and close buttons, then fits the window height to the rows. OnInitialized then asks the
 * model to load its initial data. Text boxes bind to model properties named ParamVal0, ParamVal1
 * and so on in parameter order, and the buttons name their handlers testWin and closeWin.
 */
using CPF.Controls;
using System.Linq;
using DallaRen.Native;
using QuanoTec.FormLib.CommonTools;

namespace QuanoTec.FormLib
{
    /// <summary>
    /// 插件测试界面
    /// </summary>
    internal class FormAppPluginTest : Window
    {
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
            Title = "插件测试";
            Width = 750;
            Height = 400;
            Background = null;
            Children.Add(new WindowFrame(this, new Panel()
            {
                Width = "100%",
                Height= "100%",
            }));

            if (!DesignMode)
            {
                if (DataContext is FormAppPluginTestModel appModel)
                {
                    if (appModel != null && appModel.sysAppPlugin != null && appModel.sysAppPlugin.TestMethod != null)
                    {
                        if (Children.ElementAt(0) is WindowFrame content)
                        {
                            Panel contentPanel = content.Content as Panel;
                            InitializeContentByModel(contentPanel, appModel);
                        }
                    }
                }
            }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The direct cast requires DataContext to be a FormAppPluginTestModel; any other type
            // throws here.
            FormAppPluginTestModel model = (FormAppPluginTestModel)this.DataContext;
            model.LoadInitData();
        }

        /// <summary>
        /// 根据测试模型生成参数输入框和按钮
        /// </summary>
        private void InitializeContentByModel(Panel contentPanel, FormAppPluginTestModel testModel)
        {
            MemberNote method = testModel.sysAppPlugin.TestMethod.MemberNoteInfo;
            if (!string.IsNullOrEmpty(method.Note))
            {
                Title = "插件测试--" + method.Note;
            }

            // top is the vertical offset of the next row, and each 38-high parameter row advances
            // it by 40. With 3 parameters the rows sit at 20, 60 and 100, the buttons at 160, and
            // the window height ends as 200 + 80 = 280.
            int top = 20;
            int i = 0;
            foreach (ParameterNote parameterNote in method.Parameters)
            {
                var paramType = parameterNote.Type;

                TextBox paramValue = new TextBox()
                {
                    Height = 30,
                    Classes = "singleLine,textBox",
                    Width = 258,
                    MarginLeft = 407,
                };

                // The index i pairs the i-th parameter with model property ParamVal{i}, so the
                // model's property names must follow parameter order.
                paramValue.Bindings.Add(nameof(paramValue.Text), "ParamVal" + i.ToString());
                

                Panel labelGroup = new Panel()
                {
                    MarginLeft = 19,
                    MarginTop = top,
                    Classes = "oneLine",
                    IsGroup = true,
                    Children =
                          {
                              new TextBlock()
                              {
                                  Classes = "label",
                                  MarginLeft=7,
                                  Text = parameterNote.Note
                              }
                              , paramValue
                         },
                    Height = 38,
                    Width = 650
                };

                contentPanel.Children.Add(labelGroup);

                top += 40;
                i++;
            }

            // The extra 20 separates the button row from the last parameter row.
            top += 20;
            Panel btnGroup = new Panel()
            {
                MarginLeft = 19,
                MarginTop = top,
                Classes = "oneLine",
                IsGroup = true,
                Children =
                          {
                              new Button
                              {
                                  Content="测试",
                                  Commands = { { "Click", "testWin", null, this } },
                                  Classes = "primary",
                                  MarginLeft = 407,
                                  MarginTop = 2,
                                  Height = 34,
                                  Width = 89
                              }
                              ,
                              new Button
                              {
                                  Content="关闭",
                                  Commands = { { "Click", "closeWin", null, this } },
                                  MarginLeft = 547,
                                  MarginTop = 2,
                                  Height = 34,
                                  Width = 89
                              }
                          },
                Height = 38,
                Width = 650
            };

            contentPanel.Children.Add(btnGroup);

            top += 40;
            Height = top + 80;
        }
    }
}
