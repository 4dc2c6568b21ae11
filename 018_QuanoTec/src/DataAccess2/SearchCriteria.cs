/*
 * Carries optional search inputs as plain settable properties with no logic: query parameters,
 * keyword, pick list, sort field, an enabled filter and a label.
 */
namespace DataAccess2
{
    internal class SearchCriteria
    {
        internal System.Collections.Specialized.NameValueCollection QueryParams { get; set; }

        internal string Keyword { get; set; }

        internal QuanoTec.Sys.Model.SysPickList PickList { get; set; }

        internal string SortField { get; set; }

        internal bool? FilterEnabled { get; set; }

        internal string Label { get; set; }
    }
}
