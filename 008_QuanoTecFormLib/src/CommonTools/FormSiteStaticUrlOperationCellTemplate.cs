/*
 * Grid cell template for static URL rows, with two buttons. Each click handler takes the row
 * FormStaticUrlsItemModel, the FormStaticUrlsModel command context and the FormStaticUrls root.
 * The first button runs execOne and the second runs execOneLayer.
 */
using QuanoTec.Sys.Global;
using CPF; using CPF.Design; using CPF.Controls; using CPF.Drawing; using CPF.Mvvm;
namespace QuanoTec.FormLib.CommonTools
{
	[DesignerLoadStyle("res://QuanoTec.FormLib/Stylesheet1.css")]
	class FormSiteStaticUrlOperationCellTemplate : DataGridCellTemplate
	{
		protected override void InitializeComponent()
		{
			base.Classes="DataGridCell";
			base.BorderType = BorderType.Bottom;
			float FormSiteStaticUrlOperationCellTemplate_L = 0f;
			float FormSiteStaticUrlOperationCellTemplate_T = 0f;
			float FormSiteStaticUrlOperationCellTemplate_R = 1f;
			float FormSiteStaticUrlOperationCellTemplate_B = 0f;
			base.BorderThickness = new Thickness(ref FormSiteStaticUrlOperationCellTemplate_L, ref FormSiteStaticUrlOperationCellTemplate_T, ref FormSiteStaticUrlOperationCellTemplate_R, ref FormSiteStaticUrlOperationCellTemplate_B);
			if (base.IsRootInDesignMode)
			{
				this.Width="200";
				this.Height="30";
			}
			else
			{
				this.Width="100%";
				this.Height="100%";
			}
			UIElementCollection __Children=base.Children;
			Button __Children_Button0=new Button(); __Children.Add(__Children_Button0);
			__Children_Button0.Commands.Add("Click","EditClick",this,new object[] { 1, 0 });
			__Children_Button0.Classes="primary";
			__Children_Button0.Width=38;
			__Children_Button0.MarginLeft=4;
			__Children_Button0.Content="执行";
			UIElementCollection __Children1=base.Children;
			Button __Children1_Button0=new Button(); __Children1.Add(__Children1_Button0);
			__Children1_Button0.Commands.Add("Click","DeleteProject",this,new object[] { 1, 0 });
			__Children1_Button0.Width=35;
			__Children1_Button0.MarginLeft=56;
			__Children1_Button0.Content="内链";
		}

		internal void EditClick(Button obj,RoutedEventArgs eventArgs)
		{
			var dataContext=obj.DataContext as FormStaticUrlsItemModel;
			var commandContext=obj.CommandContext as FormStaticUrlsModel;

			var dialog = Cell.Root as FormStaticUrls;
			commandContext.execOne(dataContext, dialog);
		}

		/// <summary>
		/// Bound to the second button. It forwards the row and dialog to execOneLayer.
		/// </summary>
		private void DeleteProject(CpfObject obj, RoutedEventArgs eventArgs)
		{
			var dataContext = obj.DataContext as FormStaticUrlsItemModel;
			var commandContext = obj.CommandContext as FormStaticUrlsModel;
			var dialog = Cell.Root as FormStaticUrls;
			commandContext.execOneLayer(dataContext, dialog);
		}
	}
}
