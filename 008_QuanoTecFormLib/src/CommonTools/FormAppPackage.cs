/*
 * Builds a CPF window that lists function templates from AppPackageList in a grid, with a type
 * filter combo box and Import and search buttons wired to the model's commands.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Shapes;
using CPF.Styling;

namespace QuanoTec.FormLib.CommonTools
{
  internal class FormAppPackage : CPF.Controls.Window
  {
    protected override void InitializeComponent()
    {
      this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css", false);
      this.Title = "功能模板管理";
      this.Width = (FloatField) 750;
      this.Height = (FloatField) 500;
      this.Background = null;
      this.Children.Add((UIElement) new CPF.Controls.WindowFrame(this, new CPF.Controls.Panel()
      {
          Width = (FloatField)"100%",
          Height = (FloatField)"100%",
          Children = {(UIElement) new CPF.Controls.TextBlock()
        {
          MarginTop = (FloatField) 15,
          Foreground = (ViewFill) "#2C304D",
          FontSize = 22f,
          MarginLeft = (FloatField) 7,
          Text = "功能模板"
        }, (UIElement) new CPF.Controls.Border()
        {
          MarginLeft = (FloatField) 0,
          MarginRight = (FloatField) 7,
          MarginBottom = (FloatField) 12,
          MarginTop = (FloatField) 53,
          Child =  new DataGrid()
          {
            AlternationCount = 2U, Bindings = {
              {
                "Items",
                "AppPackageList",
                (object) null,
                BindingMode.OneWay
              }
            }, Columns = {
              {
                 new DataGridTextColumn()
                {
                  Header =  "名称", Binding = new DataGridBinding("Name"), Width = (DataGridLength) "*"
                }
              },
              {
                 new DataGridTextColumn()
                {
                  Header =  "别名", Binding = new DataGridBinding("Alias"), Width = (DataGridLength) "*"
                }
              },
              {
                 new DataGridTextColumn()
                {
                  Header =  "类型", Binding = new DataGridBinding("PackageTypeText"), Width = (DataGridLength) "*"
                }
              },
              {
                 new DataGridTemplateColumn()
                {
                  Header =  "操作",
                  Binding = new DataGridBinding("AppPackageId"),
                  Width = (DataGridLength) 220f,
                  CellTemplate = typeof (AppPackageOperationCellTemplate)
                }
              }
            },
            MarginBottom = (FloatField) 11,
            MarginTop = (FloatField) 10,
            MarginRight = (FloatField) 1,
            MarginLeft = (FloatField) 0
          },
          ShadowColor = (Color) "#00000033",
          ShadowBlur =  10,
          Classes = (Classes) "widget"
        }, (UIElement) new CPF.Controls.Panel()
        {
          Width = (FloatField) 460,
          MarginRight = (FloatField) 20,
          MarginTop = (FloatField) 8,
          Classes = (Classes) "oneLine",
          IsGroup = true,
          Children = {(UIElement) new CPF.Controls.TextBlock()
          {
            Classes = (Classes) "label",
            MarginLeft = (FloatField) 7,
            Text = "模板类型："
          }, (UIElement) new CPF.Controls.ComboBox()
          {
            Commands = {
              {
                "SelectionChanged",
                "tabMain_SelectedIndexChanged",
                 null,
                CommandParameter.EventSender,
                CommandParameter.EventArgs
              }
            },
            Height = (FloatField) 29,
            Width = (FloatField) 158,
            MarginLeft = (FloatField) 67,
            Bindings = {
              {
                "Items",
                "PackageTypeDisplayList"
              },
              {
                "SelectedIndex",
                "tabMainSelectedIndex"
              }
            }
          }, (UIElement) new CPF.Controls.Button()
          {
            Commands = {
              {
                "Click",
                "btn_Import_Click",
                 null,
                this
              }
            },
            Height = (FloatField) 34,
            Width = (FloatField) 89,
            MarginLeft = (FloatField) 250,
            Content =  "导入"
          }, (UIElement) new CPF.Controls.Button()
          {
            Commands = {
              {
                "Click",
                "btn_SearchNoSetTemplate_Click",
                 null,
                this
              }
            },
            MarginLeft = (FloatField) 350,
            Height = (FloatField) 34,
            Width = (FloatField) 89,
            Content =  "查无模板的"
          }},
          Height = (FloatField) 38
        }}
      }, new UIElement[0]));
    }

    protected override void OnInitialized()
    {
      base.OnInitialized();
    }

    /// <summary>
    /// The model is loaded before the window is created, and the same instance serves as both the
    /// data context and the command context.
    /// </summary>
    internal static FormAppPackage NewWin()
    {
      FormAppPackageModel formAppPackageModel = new FormAppPackageModel();
      formAppPackageModel.Load();
      return new FormAppPackage()
      {
        DataContext = formAppPackageModel,
        CommandContext = formAppPackageModel
      };
    }
  }
}
