using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The authorisation script edit page (typeKey SysSetScript).
    /// </summary>
    public class SetScript_SetScriptEdit : PackageRecordEditView
    {
        public SetScript_SetScriptEdit() : base("授权脚本", "SetScript", "SysSetScript")
        {
        }
    }
}
