using CPF.Controls;

namespace QuanoTec.UpgradeTool
{
    partial class FormMainTool : Window
    {
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
}
