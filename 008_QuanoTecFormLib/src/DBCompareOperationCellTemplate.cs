/*
 * Builds a data-grid cell holding four buttons placed side by side by left margin. Each button's
 * Click is wired by method name to a handler here. The handler passes the row's SysDBCompareModel
 * and the owning FormDBCompare window to the FormDBCompareModel command context.
 */
using CPF;
using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Shapes;
using QuanoTec.FormLib.CommonTools;
using QuanoTec.Toolkit;

namespace QuanoTec.FormLib
{
    [CPF.Design.DesignerLoadStyleAttribute("res://QuanoTec.FormLib/Stylesheet1.css")]
    class DBCompareOperationCellTemplate : DataGridCellTemplate
    {
        /// <summary>
        /// In design mode the cell gets a fixed 200×30 size so it can be shown on its own;
        /// otherwise it fills its grid cell. The second and third buttons take their Visibility
        /// from the row data, using the column's binding mode and converters.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.Classes = "DataGridCell";
            this.BorderType = BorderType.BorderThickness;
            this.BorderThickness = new CPF.Thickness(0, 0, 1, 0);
            if (this.IsRootInDesignMode)
            {
                this.Width = 200;
                this.Height = 30;
            }
            else
            {
                this.Width = "100%";
                this.Height = "100%";
            }
            Button _tmpButton1;
            this.Children.Add(_tmpButton1 = new CPF.Controls.Button());
            _tmpButton1.Commands.Add("Click", "DetailProject", this, CPF.CommandParameter.EventSender, CPF.CommandParameter.EventArgs);
            _tmpButton1.Width = 35;
            _tmpButton1.MarginLeft = 4f;
            _tmpButton1.Content = "详情";
            this.Children.Add(_tmpButton1 = new CPF.Controls.Button());
            _tmpButton1.Bindings.Add("Visibility", "DBCompareExecBtnVisibility", null, this.Cell.Column.Binding.BindingMode, this.Convert(this.Cell.Column.Binding.Convert), this.ConvertBack(this.Cell.Column.Binding.ConvertBack), this.Error, this.Error);
            _tmpButton1.Commands.Add("Click", "EditClick", this, CPF.CommandParameter.EventSender, CPF.CommandParameter.EventArgs);
            _tmpButton1.Classes = "primary";
            _tmpButton1.Width = 38;
            _tmpButton1.MarginLeft = 56f;
            _tmpButton1.Content = "导出";
            this.Children.Add(_tmpButton1 = new CPF.Controls.Button());
            _tmpButton1.Bindings.Add("Visibility", "DBCompareDownBtnVisibility", null, this.Cell.Column.Binding.BindingMode, this.Convert(this.Cell.Column.Binding.Convert), this.ConvertBack(this.Cell.Column.Binding.ConvertBack), this.Error, this.Error);
            _tmpButton1.Commands.Add("Click", "DownClick", this, CPF.CommandParameter.EventSender, CPF.CommandParameter.EventArgs);
            _tmpButton1.Classes = "primary";
            _tmpButton1.Width = 38;
            _tmpButton1.MarginLeft = 108f;
            _tmpButton1.Content = "测试";
            this.Children.Add(_tmpButton1 = new CPF.Controls.Button());
            _tmpButton1.Commands.Add("Click", "DeleteProject", this, CPF.CommandParameter.EventSender, CPF.CommandParameter.EventArgs);
            _tmpButton1.Width = 35;
            _tmpButton1.MarginLeft = 164.0f;
            _tmpButton1.Content = "比较";
        }

        /// <summary>
        /// All four handlers share one pattern: the row comes from the button's DataContext, the
        /// page model from its CommandContext, and the window from the cell's root.
        /// </summary>
        internal void DetailProject(CPF.Controls.Button obj, CPF.RoutedEventArgs eventArgs)
        {
            //获取绑定数据
            SysDBCompareModel _data = obj.DataContext as SysDBCompareModel;
            FormDBCompareModel _dc = obj.CommandContext as FormDBCompareModel;
            FormDBCompare _win = Cell.Root as FormDBCompare;
            // If CommandContext is not a FormDBCompareModel, the as-cast leaves _dc null and this
            // call throws.
            _dc.btn_Detail_Click(_data, _win);
        }

        internal void DownClick(CPF.Controls.Button obj, CPF.RoutedEventArgs eventArgs)
        {
            //获取绑定数据
            SysDBCompareModel _data = obj.DataContext as SysDBCompareModel;
            FormDBCompareModel _dc = obj.CommandContext as FormDBCompareModel;
            FormDBCompare _win = Cell.Root as FormDBCompare;
            _dc.btn_Down_Click(_data, _win);
        }

        internal void EditClick(CPF.Controls.Button obj, CPF.RoutedEventArgs eventArgs)
        {
            //获取绑定数据
            SysDBCompareModel _data = obj.DataContext as SysDBCompareModel;
            FormDBCompareModel _dc = obj.CommandContext as FormDBCompareModel;
            FormDBCompare _win = Cell.Root as FormDBCompare;
            _dc.btn_Export_Click(_data, _win);
        }

        private void DeleteProject(CpfObject obj, CPF.RoutedEventArgs eventArgs)
        {
            //获取绑定数据
            SysDBCompareModel _data = obj.DataContext as SysDBCompareModel;
            FormDBCompareModel _dc = obj.CommandContext as FormDBCompareModel;
            FormDBCompare _win = Cell.Root as FormDBCompare;
            _dc.btn_DBSingleCompare_Click(_data, _win);
        }
    }
}
