/*
 * Groups the report, form, table, print-page and sub-form settings used to build one print view,
 * with SubCodeContentList nesting child contents of the same shape; setters are internal to the
 * assembly.
 */
using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace QuanoTec.Print
{
    public class GenPrintViewContent
    {
        public SysReportMain SysReport { get; internal set; }

        public Dictionary<string, SysSetFormField> PickList { get; internal set; }

        public SysSetTable MainTable { get; internal set; }

        public SysSetForm SysSetform { get; internal set; }

        public SysPrintSet PrintSetPage { get; internal set; }

        public SysSetSubForm setSubForm { get; internal set; }

        public List<GenPrintViewContent> SubCodeContentList = new List<GenPrintViewContent>();
    }
}
