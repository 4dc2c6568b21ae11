using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The free page edit page (typeKey SysFreePage).
    /// </summary>
    public class FreePage_FreePageEdit : PackageRecordEditView
    {
        public FreePage_FreePageEdit() : base("自由页面", "FreePage", "SysFreePage")
        {
        }
    }
}
