/*
 * Fetches project templates through ProjectTemplateApi. It can list all templates in one query
 * sorted by SortNumber, highest first, or fetch a single template by its numeric id.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using App.Export;
using DataAccess2;

namespace QuanoTec.AppTools
{
    public class ProjectTemplateTool
    {
        public com.jalvanix.ixritec.appcom.common.framework.ZmHashList GetALLProjectTemplate()
        {
            ProjectTemplateApi oProjectTemplateApi = new ProjectTemplateApi();
            // An empty condition list applies no filter.
            com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList qryConditionList = new com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList();
            com.jalvanix.ixritec.appcom.common.framework.ZmPager zmPager = new com.jalvanix.ixritec.appcom.common.framework.ZmPager();
            // Only one query is issued with a page size of 100. Templates beyond that page are not
            // returned.
            zmPager.PageSize = 100;
            com.jalvanix.ixritec.appcom.common.framework.ZmSorter ZmSorter1 = new com.jalvanix.ixritec.appcom.common.framework.ZmSorter();
            ZmSorter1.FieldName = FieldNames.SortNumber;
            ZmSorter1.SetDescending();
            com.jalvanix.ixritec.appcom.common.framework.ZmSorterList sorterList = new com.jalvanix.ixritec.appcom.common.framework.ZmSorterList();
            sorterList.Add(ZmSorter1);
            return oProjectTemplateApi.QueryList(qryConditionList, zmPager, sorterList);
        }

        public ProjectTemplate GetProjectTemplate(int templateId)
        {
            ProjectTemplateApi oProjectTemplateApi = new ProjectTemplateApi();
            // The API takes the id as a string, so the int is converted before the lookup.
            return oProjectTemplateApi.GetModel(templateId.ToString());
        }




    }
}
