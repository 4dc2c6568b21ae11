/*
 * Writes a single line break with no layout, after reading the culture tag from ViewData.
 */
namespace QuanoTec.StartViews
{
    public class rajax_control_h : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
WriteLiteral("\r\n");
Layout = null;
        
                ;
string cultureTag = ViewData["CultureTag"] as string;
        }
    }
}
