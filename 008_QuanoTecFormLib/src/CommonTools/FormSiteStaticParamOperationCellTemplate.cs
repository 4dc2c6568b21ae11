/*
 * Grid cell template for the parameter list. It draws a cell with a right border and a single
 * button; clicking the button passes the row's FormSiteStaticParamModel and the enclosing
 * FormSiteStatic dialog to FormSiteStaticModel.btn_modifyrole_Click.
 */
using CPF; using CPF.Design; using CPF.Controls; using CPF.Drawing; using CPF.Mvvm;
namespace QuanoTec.FormLib.CommonTools
{
	[DesignerLoadStyle("res://QuanoTec.FormLib/Stylesheet1.css")]
	class FormSiteStaticParamOperationCellTemplate : DataGridCellTemplate
	{
		protected override void InitializeComponent()
		{
			base.Classes="DataGridCell";
			base.BorderType=BorderType.Bottom;
			float FormSiteStaticParamOperationCellTemplate_L=0f;
			float FormSiteStaticParamOperationCellTemplate_T=0f;
			float FormSiteStaticParamOperationCellTemplate_R=1f;
			float FormSiteStaticParamOperationCellTemplate_B=0f;
			base.BorderThickness = new Thickness(ref FormSiteStaticParamOperationCellTemplate_L, ref FormSiteStaticParamOperationCellTemplate_T, ref FormSiteStaticParamOperationCellTemplate_R, ref FormSiteStaticParamOperationCellTemplate_B);
			if(base.IsRootInDesignMode)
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
			__Children_Button0.MarginLeft=3;
			__Children_Button0.Content="修改";
		}

		/// <summary>
		/// The row model comes from the button's DataContext and the page model from its
		/// CommandContext. The dialog is found through the cell's root element.
		/// </summary>
		internal void EditClick(Button obj,RoutedEventArgs eventArgs)
		{
			var dataContext=obj.DataContext as FormSiteStaticParamModel;
			var commandContext=obj.CommandContext as FormSiteStaticModel;
			var dialog = Cell.Root as FormSiteStatic;
			commandContext.btn_modifyrole_Click(dataContext, dialog);
		}

		private void DeleteProject(CpfObject obj, RoutedEventArgs eventArgs)
		{
			var dataContext = obj.DataContext as FormSiteStaticParamModel;
			var commandContext = obj.CommandContext as FormSiteStaticModel;
			var dialog = Cell.Root as FormSiteStatic;
			commandContext.btn_deleteRule_Click(dataContext, dialog);
		}
	}
}
