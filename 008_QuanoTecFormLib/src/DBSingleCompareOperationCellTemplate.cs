/*
 * Builds a data-grid cell of four buttons for a row whose data is a SysDBSingleCompareModel. Each
 * button's Click command names one of the handlers below. Each handler takes the row model from
 * the sender's DataContext, the view model from its CommandContext and the form from the cell's
 * root, and passes them to a FormDBSingleCompareModel method. The second and third buttons bind
 * their Visibility to the row's computed properties, using the column binding's mode and
 * converters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using CPF;
using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Input;
using CPF.Shapes;
using CPF.Styling;
using QuanoTec.FormLib.CommonTools;

namespace QuanoTec.FormLib;
using Binding = CPF.Binding;

[DesignerLoadStyle("res://QuanoTec.FormLib/Stylesheet1.css")]
internal class DBSingleCompareOperationCellTemplate : DataGridCellTemplate
{
	internal void DetailProject(Button obj, RoutedEventArgs eventArgs)
	{
		SysDBSingleCompareModel model = obj.DataContext as SysDBSingleCompareModel;
		FormDBSingleCompareModel viewModel = obj.CommandContext as FormDBSingleCompareModel;
		FormDBSingleCompare form = Cell.Root as FormDBSingleCompare;
		viewModel.btn_Detail_Click(model, form);
	}

	internal void DownClick(Button obj, RoutedEventArgs eventArgs)
	{
		SysDBSingleCompareModel model = obj.DataContext as SysDBSingleCompareModel;
		FormDBSingleCompareModel viewModel = obj.CommandContext as FormDBSingleCompareModel;
		FormDBSingleCompare form = Cell.Root as FormDBSingleCompare;
		viewModel.btn_Down_Click(model, form);
	}

	internal void EditClick(Button obj, RoutedEventArgs eventArgs)
	{
		SysDBSingleCompareModel model = obj.DataContext as SysDBSingleCompareModel;
		FormDBSingleCompareModel viewModel = obj.CommandContext as FormDBSingleCompareModel;
		FormDBSingleCompare form = Cell.Root as FormDBSingleCompare;
		viewModel.btn_Export_Click(model, form);
	}

	private void DeleteProject(CpfObject obj, RoutedEventArgs eventArgs)
	{
		SysDBSingleCompareModel model = obj.DataContext as SysDBSingleCompareModel;
		FormDBSingleCompareModel viewModel = obj.CommandContext as FormDBSingleCompareModel;
		FormDBSingleCompare form = Cell.Root as FormDBSingleCompare;
		viewModel.btn_Delete_DBSingleCompare_Click(model, form);
	}


	/// <summary>
	/// In the designer the cell has a fixed 200 by 30 size, and at run time it fills its column.
	/// The buttons sit left to right at left margins 4, 56, 108 and 164.
	/// </summary>
	protected override void InitializeComponent()
	{
		Classes = "DataGridCell";
		BorderType = BorderType.BorderThickness;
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
			Content = "详情"
		});
		Children.Add(new Button
		{
			Bindings =
			{
				{
					"Visibility",
					"DBSingleCompareExecBtnVisibility",
                    null,
					Cell.Column.Binding.BindingMode,
					Convert(Cell.Column.Binding.Convert),
					ConvertBack(Cell.Column.Binding.ConvertBack),
					new Action<Binding, object, Exception>(Error),
					new Action<Binding, object, Exception>(Error)
				}
			},
			Commands =
			{
				{ "Click", "EditClick", this, CommandParameter.EventSender, CommandParameter.EventArgs }
			},
			Classes = "primary",
			Width = 38,
			MarginLeft = 56,
			Content = "导出"
		});
		Children.Add(new Button
		{
			Bindings =
			{
				{
					"Visibility",
					"DBSingleCompareDownBtnVisibility",
                    null,
					Cell.Column.Binding.BindingMode,
					Convert(Cell.Column.Binding.Convert),
					ConvertBack(Cell.Column.Binding.ConvertBack),
					new Action<Binding, object, Exception>(Error),
					new Action<Binding, object, Exception>(Error)
				}
			},
			Commands =
			{
				{ "Click", "DownClick", this, CommandParameter.EventSender, CommandParameter.EventArgs }
			},
			Classes = "primary",
			Width = 38,
			MarginLeft = 108,
			Content = "测试"
		});
		Children.Add(new Button
		{
			Commands =
			{
				{ "Click", "DeleteProject", this, CommandParameter.EventSender, CommandParameter.EventArgs }
			},
			Width = 35,
			MarginLeft = 164,
			Content = "删除"
		});
	}
}
