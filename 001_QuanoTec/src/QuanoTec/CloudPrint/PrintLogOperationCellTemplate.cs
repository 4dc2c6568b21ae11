/*
 * A data-grid cell with a "details" button and a "file" button. The file button's Visibility is
 * bound to PdfBtnVisibility through the column's binding settings. Each click handler takes the
 * row item from the button's DataContext, the FormPrintLogModel from its CommandContext and the
 * owning FormPrintLog from Cell.Root, then passes them to btn_Detail_Click or btn_Pdf_Click.
 */
using CPF;
using CPF.Controls;
using System;
using System.Text;
using QuanoTec.CloudPrint.Print;
using System.Collections.Concurrent;
using CPF.Drawing;

namespace QuanoTec.CloudPrint
{
    // <summary>
    // 操作列
    // </summary>
    [CPF.Design.DesignerLoadStyle("res://QuanoTec.CloudPrint/Stylesheet1.css")]
    class PrintLogOperationCellTemplate : DataGridCellTemplate
    {
        // <summary>
        // 显示的时候发生
        // </summary>
        protected override void InitializeComponent()
        {
            Classes = "DataGridCell";
            BorderThickness = new Thickness(0, 0, 1, 0);
            BorderType = BorderType.BorderThickness;
            if (IsRootInDesignMode)
            {
                Width = "200"; Height = "30";
            }
            else
            {
                Width = "100%"; Height = "100%";
            }

            Children.Add(
            new Button()
                { Commands =
                {
                    { "Click", "DetailProject", this, CommandParameter.EventSender, CommandParameter.EventArgs }
                }, Width = 35, MarginLeft =  4, Content = "详情" });
            Children.Add(
            new Button()
                { Bindings =
                {
                   { "Visibility", "PdfBtnVisibility", null, Cell.Column.Binding.BindingMode, Convert(Cell.Column.Binding.Convert), ConvertBack(Cell.Column.Binding.ConvertBack), Error, Error }
                },  Commands =
                {
                    { "Click", "PdfClick", this, CommandParameter.EventSender, CommandParameter.EventArgs }
                }, Width = 38, MarginLeft =  56, Content = "文件" });
        }

        internal void DetailProject(Button obj, RoutedEventArgs eventArgs)
        {
            FormPrintLogDetailModel detailModel = obj.DataContext as FormPrintLogDetailModel;
            FormPrintLogModel logModel = obj.CommandContext as FormPrintLogModel;
            FormPrintLog logForm = Cell.Root as FormPrintLog;
            logModel.btn_Detail_Click(detailModel, logForm);
        }

        internal void PdfClick(Button obj, RoutedEventArgs eventArgs)
        {
            FormPrintLogDetailModel detailModel = obj.DataContext as FormPrintLogDetailModel;
            FormPrintLogModel logModel = obj.CommandContext as FormPrintLogModel;
            FormPrintLog logForm = Cell.Root as FormPrintLog;
            logModel.btn_Pdf_Click(detailModel, logForm);
        }

    }
}
