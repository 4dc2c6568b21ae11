/*
 * Task list view: a DataGrid bound to TaskList, a state filter ComboBox and a "run all" button.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using System;
namespace QuanoTec.FormLib
{
    [CPF.Design.DesignerLoadStyle("res://$safeprojectname$/Stylesheet1.css")]
    internal class FormTask : Control
    {
        protected override void InitializeComponent()
        {
            Height = "100%";
            Width = "100%";

            Children.Add(new CPF.Controls.Panel
            {
                Children =
                {
                    new CPF.Controls.TextBlock
                    {
                        MarginTop=15,
                        Foreground="#2C304D",
                        FontSize=22,
                        MarginLeft=7,
                        Text="任务"
                    },
                    new CPF.Controls.Border
                    {
                        MarginLeft=0,MarginRight=7,MarginBottom=12,MarginTop=53,
                        ShadowColor="#00000033",ShadowBlur=10,Classes="widget",
                           Child=new CPF.Controls.DataGrid
                            {
                                AlternationCount = 2,
                                    Bindings={{ "Items","TaskList"}},
                                Columns={  new DataGridTextColumn{Header="名称",
                                                        Binding=new DataGridBinding("Name"),
                                                        Width="320" },
                                    new DataGridTextColumn{Header="类型",
                                    Binding=new DataGridBinding("TaskTypeText"),
                                    Width="*" },
                                    new DataGridTextColumn{Header="状态",
                                    Binding=new DataGridBinding("TaskStateText"),
                                    Width="*" },
                                    new DataGridTemplateColumn(){Header="操作",Binding=new DataGridBinding("TaskId"),Width=220,CellTemplate=typeof(TaskOperationCellTemplate)},
                                  }
                                  ,MarginBottom=11,MarginTop=10,MarginRight=1,MarginLeft=0
                            }
                    },
                     new CPF.Controls.Panel
                    {
                        Width=460,MarginRight=20,MarginTop=8,
                        Classes="oneLine",IsGroup=true,
                        Children=
                        {
                              new CPF.Controls.TextBlock
                                {
                                    Classes="label",
                                    MarginLeft=7,
                                    Text="任务状态："
                                },


                            new CPF.Controls.ComboBox
                            {
                                Commands={{"SelectionChanged","tabMain_SelectedIndexChanged",null,CommandParameter.EventSender,CommandParameter.EventArgs } },
                                Height=29,Width=158,MarginLeft=67,
                                Bindings={{"Items","TaskStateDisplayList"},{"SelectedIndex","tabMainSelectedIndex"}
                                }
                            },

                            new CPF.Controls.Button
                            {
                                Visibility=CPF.Visibility.Collapsed,
                                Commands={{"Click","btn_CreateTask_Click",null,this} },
                                Height=34,Width=89,MarginLeft=250,Content="创建",
                            },                     
                            new CPF.Controls.Button
                            {
                                Commands={{"Click","btn_ExecAll_Click",null,this} },
                                MarginLeft=350,Height=34,Width=89,Content="全部执行",
                            }
                        },Height=38
                    }
                },Height="100%",Width="100%"
            });
        }

        protected override void OnInitialized()
        {

            base.OnInitialized();
        }

    }
}
