/*
 * Builds the operations cell of an app package grid row with four buttons. Each click handler
 * takes the row item from the button's DataContext, the page model from its CommandContext and the
 * window from the cell's root. It then passes all three to the matching model method. The export
 * and download buttons take their visibility from row properties, using the column binding's mode
 * and converters.
 */
using CPF;
using CPF.Design;
using CPF.Controls;
using QuanoTec.FormLib.CommonTools;
namespace QuanoTec.FormLib
{
    [DesignerLoadStyle("res://QuanoTec.FormLib/Stylesheet1.css")]
    internal class AppPackageOperationCellTemplate : DataGridCellTemplate
    {
        /// <summary>
        /// 初始化界面
        /// </summary>

        protected override void InitializeComponent()
        {
            Classes = "DataGridCell";
            BorderType = BorderType.Bottom;
            BorderThickness = new Thickness(0, 0, 1, 0);
            if (IsRootInDesignMode)
            {
                Width = "200";
                Height = "30";
            }
            else
            {
                Width = "100%";
                Height = "100%";
            }
           
            Children.Add(new Button
            {
                Commands =
                {
                    { "Click", "DetailProject", this, CommandParameter.EventSender, CommandParameter.EventArgs }
                },
                Width = 35,
                MarginLeft = 4,
                Content = "详情",
            });
            Children.Add(new Button
            {
                Bindings =
                {
                    {"Visibility", "AppPackageExecBtnVisibility", null, Cell.Column.Binding.BindingMode, Convert(Cell.Column.Binding.Convert), ConvertBack(Cell.Column.Binding.ConvertBack), Error, Error}
                },
                Commands =
                {
                    { "Click", "EditClick", this, CommandParameter.EventSender, CommandParameter.EventArgs }
                },
                Classes = "primary",
                Width = 38,
                MarginLeft = 56,
                Content = "导出",
            });
            Children.Add(new Button
            {
                Bindings =
                {
                    {"Visibility", "AppPackageDownBtnVisibility", null, Cell.Column.Binding.BindingMode, Convert(Cell.Column.Binding.Convert), ConvertBack(Cell.Column.Binding.ConvertBack), Error, Error}
                },
                Commands =
                {
                    { "Click", "DownClick", this, CommandParameter.EventSender, CommandParameter.EventArgs }
                },
                Classes = "primary",
                Width = 38,
                MarginLeft = 108,
                Content = "下载",
            });
            Children.Add(new Button
            {
                Commands =
                {
                    { "Click", "DeleteProject", this, CommandParameter.EventSender, CommandParameter.EventArgs }
                },
                Width = 35,
                MarginLeft = 164,
                Content = "删除",
            });
        }

        /// <summary>
        /// 详情点击
        /// </summary>
        internal void DetailProject(Button obj, RoutedEventArgs eventArgs)
        {
            var curObj = obj.DataContext as SysAppPackageModel;
            var objData = obj.CommandContext as FormAppPackageModel;
            var objWin = Cell.Root as FormAppPackage;
            // Because of the as casts, this call needs a FormAppPackageModel as CommandContext.
            objData.btn_Detail_Click(curObj, objWin);
        }

        /// <summary>
        /// 下载点击
        /// </summary>
        internal void DownClick(Button obj, RoutedEventArgs eventArgs)
        {
            var curObj = obj.DataContext as SysAppPackageModel;
            var objData = obj.CommandContext as FormAppPackageModel;
            var objWin = Cell.Root as FormAppPackage;
            objData.btn_Down_Click(curObj, objWin);
        }

        /// <summary>
        /// 编辑点击
        /// </summary>
        internal void EditClick(Button obj, RoutedEventArgs eventArgs)
        {
            var curObj = obj.DataContext as SysAppPackageModel;
            var objData = obj.CommandContext as FormAppPackageModel;
            var objWin = Cell.Root as FormAppPackage;
            objData.btn_Export_Click(curObj, objWin);
        }

        private void DeleteProject(CpfObject obj, RoutedEventArgs eventArgs)
        {
            var curObj = obj.DataContext as SysAppPackageModel;
            var objData = obj.CommandContext as FormAppPackageModel;
            var objWin = Cell.Root as FormAppPackage;
            objData.btn_Delete_AppPackage_Click(curObj, objWin);
        }
    }

}
