/*
 * 750×400 window showing one task's fields in bound text boxes, plus a close button.
 */
using CPF.Controls;
using CPF.Drawing;
namespace QuanoTec.FormLib
{
    internal class FormTaskDetail : Window
    {
        protected override void InitializeComponent()
        {
            LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
            Title = "任务";
            Width = 750;
            Height = 400;
            Background = null;
            Children.Add(new WindowFrame(this,

                new CPF.Controls.Panel
                {
                    Width="100%",Height="100%",
                    Children=
                    {
                        new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=20,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="任务名称"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,
                                    Bindings={{ "Text",nameof(Name)}}
                                },
                            },Height=38,Width=650},

                       new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=60,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="任务类型"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,
                                    Bindings={{ "Text","TaskTypeText"}},
                                }
                            },Height=38,Width=650},

                          new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=100,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="任务内容"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,
                                    Bindings={{ "Text","TaskParams"}},
                                }
                            },Height=38,Width=650},


                        new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=140,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="任务状态"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,
                                    Bindings={{ "Text","TaskStateText"}},
                                }
                            },Height=38,Width=650},

                            new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=180,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="消息"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,
                                    Bindings={{ "Text","TaskMsg"}},
                                }
                            },Height=38,Width=650},


                            new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=220,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="创建时间"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=258,MarginLeft=107,
                                    Bindings={{ "Text","CreateTime"}},
                                },
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=380,
                                    Text="指定终端所有者字段"
                                },

                            },Height=38,Width=650},

                         new CPF.Controls.Panel
                        {
                            MarginLeft=19,MarginTop=260,
                            Classes="oneLine",IsGroup=true,
                            Children=
                            {
                                new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="任务子参数"
                                },
                                new CPF.Controls.TextBox
                                {
                                    Height=30,Classes="singleLine,textBox",Width=528,MarginLeft=107,
                                    Bindings={{ "Text","SubParams"}},
                                }
                            },Height=38,Width=650},

                          new CPF.Controls.Button
                          {
                              Commands={{"Click","closeWin",null,this} },
                              MarginLeft=556,MarginTop=310,Height=34,Width=89,Content="关闭",
                          }

                    }
                }

                ));
        }

        protected override void OnInitialized()
        {

            base.OnInitialized();
        }

    }
}
