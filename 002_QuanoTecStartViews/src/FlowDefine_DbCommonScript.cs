/*
 * Emits a script whose DbCommonManageVue has the field and condition scripts add their members to
 * vobj first, then returns ManageVue(vobj).
 */
namespace QuanoTec.StartViews
{
    public class FlowDefine_DbCommonScript : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
            WriteLiteral("""
    <script type="text/javascript">
    function DbCommonManageVue(vobj) { 

        DbCommonFieldsScriptManageVue(vobj);
         DbCommonConditionsScriptManageVue(vobj);
        
        return ManageVue(vobj);

    }
    </script>

""");
        }

        public FlowDefine_DbCommonScript()
        {
        }
    }
}
