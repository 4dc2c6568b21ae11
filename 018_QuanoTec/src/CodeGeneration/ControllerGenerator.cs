/*
 * Generates a client-side API controller and two free pages under it for a code-generation model.
 * GenerateController creates the controller and fills its header script and key text. That text is
 * made from ResourceKeys fragments combined with the model's type, table and column names. It then
 * stores the controller on model.ReportController and builds the form page and the client API page
 * against it. Each page builder creates its page through the inherited CreateFreePage, sets its
 * fields and records it on the model (FreePage, DetailPage), so callers read results from the
 * model rather than from return values. The message builder is threaded through every Create call.
 */
using System.Text;

using Core;
using Core2;
using Utilities;
using QuanoTec.Sys.Model;

namespace CodeGeneration
{
    internal class ControllerGenerator:SysSetupBuilder
    {
        /// <summary>
        /// The controller is built first because both page builders need it: each page is created
        /// under it, and the form page puts controller.Name into its data source text.
        /// </summary>
        internal void GenerateController(GenerateModel model,StringBuilder message)
        {
            //生成C端api
            SysFreeController controller=this.CreateFreeController(model,model.ResolveFileName,message);
            controller.Alias=model.QualifyName(ResourceKeys.bmaz());
            controller.Category=model.Category.SerialNo;
            StringBuilder sb=new StringBuilder();
            // Each header line is the same prefix, then a key from the init config, then a fixed
            // fragment. The first six lines use the log key, then come one line each for the
            // cache, temp and full keys, and the last line also embeds the model's full namespace
            // with package.
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildLogKey() + ResourceKeys.bmba());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildLogKey() + ResourceKeys.bmbb());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildLogKey() + ResourceKeys.bmbc());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildLogKey() + ResourceKeys.blnc());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildLogKey() + ResourceKeys.bmbd());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildLogKey() + ResourceKeys.bmbe());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildCacheKey() + ResourceKeys.bmbf());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildTempKey() + ResourceKeys.bmbg());
            sb.AppendLine(ResourceKeys.aufj()+GetInitConfig().BuildFullKey() + ResourceKeys.aige() + model.FullNamespaceWithPackage + ResourceKeys.bmbh());
            controller.SetHeaderScript(sb.ToString());
            // A fresh builder is started so the controller key text does not carry the header
            // script already stored on the controller.
            sb=new StringBuilder();
            sb.Append(ResourceKeys.bmbi()+model.Alias+ ResourceKeys.bmbj()+model.GetIdType+ ResourceKeys.bmbk()+model.GetSeqType+ ResourceKeys.axwn()+this.BuildKeyName(model.CamelCaseAlias+ResourceKeys.aqqu())+ ResourceKeys.bmbl());
            // The key text branches on primary key type in three places; a Guid key takes one
            // fragment and every other key type takes the alternative.
            if(model.KeyType==PrimaryKeyType.Guid)
            {
                sb.AppendLine(ResourceKeys.bmbm());
            }else
            {
                sb.AppendLine(ResourceKeys.bmbn());
            }
            // Splices in the detail table's key column and the child table's sort column, each
            // given by physical name and then by GetSqlDot() twice, followed by the model's id and
            // sequence type names.
            sb.AppendLine(ResourceKeys.bmbo() + model.DetailTable.PhysicalTableName + ResourceKeys.azcv() + model.KeyColumn.PhysicalColumnName + ResourceKeys.ahyg() + model.KeyColumn.GetSqlDot() + ResourceKeys.aydy() + model.KeyColumn.GetSqlDot() + ResourceKeys.bmbp() + model.ChildTable.PhysicalTableName+ResourceKeys.azcv()+ model.SortColumn.PhysicalColumnName + ResourceKeys.ahyg() + model.SortColumn.GetSqlDot() + ResourceKeys.aydy() + model.SortColumn.GetSqlDot() + ResourceKeys.bmbq() + model.GetIdType + ResourceKeys.bmbr() + model.GetSeqType + ResourceKeys.bmbs());
            if(model.KeyType==PrimaryKeyType.Guid)
            {
                sb.AppendLine(ResourceKeys.bmbt());
            }else
            {
                sb.AppendLine(ResourceKeys.bmbu());
            }
            sb.AppendLine(ResourceKeys.bmbv()+model.GetIdType+ ResourceKeys.bmbr()+model.GetSeqType+ ResourceKeys.bmbw()+ model.LabelColumn.CamelCaseName+ ResourceKeys.bmbx()+model.GetIdType+ ResourceKeys.bmbr() +model.GetSeqType+ ResourceKeys.bmby() + model.NameColumn.CamelCaseName+ ResourceKeys.bmbz() +model.LookupList2.Name+ ResourceKeys.bmca() );
            sb.AppendLine(ResourceKeys.bmcb() + model.GetIdType + ResourceKeys.bmcc() + model.GetIdType + ResourceKeys.bmcd() + model.GetSeqType + ResourceKeys.bmce());
            if(model.KeyType==PrimaryKeyType.Guid)
            {
                sb.AppendLine(ResourceKeys.bmcf());
            }else
            {
                sb.AppendLine(ResourceKeys.bmcg());
            }
            sb.AppendLine(ResourceKeys.bmch());
            sb.Append(ResourceKeys.bmci());
            // Only the accumulated text becomes ControllerKey; nothing is returned, and the
            // controller reaches callers through model.ReportController.
            controller.ControllerKey=sb.ToString();
            //PageController
            model.ReportController = controller;
            // The form page is built before the client API page, so model.FreePage is set before
            // model.DetailPage and the route setting.
            GenerateFormPage(model,controller,message);

            //生成C端Api
            GenerateClientApiPage(model,controller,message);
        }

        /// <summary>
        /// 这时生成C端基础api接口的Controller类
        /// </summary>
        private void GenerateClientApiPage(GenerateModel model,SysFreeController controller,StringBuilder message)
        {
            SysFreePage page=this.CreateFreePage( model,controller,model.LowerAlias + ResourceKeys.bmcj(),message);

            // The route setting is keyed by the new page's serial number, so it can only be set
            // after the page is created.
            model.Setting.SetRoute(page.SerialNo);
            model.DetailPage = page;
            // Only the first letter of the second sort column's name is lowered, e.g. OrderNo
            // becomes orderNo, and that name is placed inside the data source path.
            string sortName=CaseConverter.LowerFirstLetter(model.SortColumn2.Name);
            page.Alias=model.QualifyName(ResourceKeys.bmck());
            page.PageGroupName=ResourceKeys.bmcl()+model.LookupList.Name+ ResourceKeys.bmcm()+model.StatusList.Name+ ResourceKeys.bmcn()+model.TypeList.Name+ ResourceKeys.bmco();
            page.LayoutName=ResourceKeys.ahpr();
            page.ParamJson=ResourceKeys.aqbh();
            page.QueryConditions=ResourceKeys.bmcp();
            page.SortFields=ResourceKeys.ahpr();
            page.DataSourcePath=ResourceKeys.bmcq()+ sortName+ ResourceKeys.bmcr();
            page.DataSourceName=ResourceKeys.ahpr();
            page.BindingName=ResourceKeys.ahpr();
            page.CustomStyle=ResourceKeys.bmcs();
            // FreeType 1 with an explicit template name and path, VueClient view code and
            // single-page generation sets this page apart from the form page, which uses FreeType
            // 0 and empty template fields.
            page.FreeType=1;
            page.TemplateName=ResourceKeys.bmct();
            page.TemplatePath=ResourceKeys.bmcu();
            page.ViewCodeType=ViewCodeTypeEnum.VueClient;
            page.GenerateType= GenerateTypeEnum.SinglePage;
        }

        /// <summary>
        /// Unlike the API page, this page takes its alias and group from fixed resources and copies
        /// its view code type and generate type from model.Master.
        /// </summary>
        internal void GenerateFormPage(GenerateModel model,SysFreeController controller,StringBuilder message)
        {
            SysFreePage page=this.CreateFreePage(model,controller,ResourceKeys.bmcv(),message);
            model.FreePage = page;
            page.Alias=ResourceKeys.bmcw();
            page.PageGroupName=ResourceKeys.bmcx();
            page.LayoutName=ResourceKeys.ahpr();
            page.QueryConditions=ResourceKeys.bmcy();
            page.SortFields=ResourceKeys.ahpr();
            page.DataSourcePath=ResourceKeys.bmcz()+model.LookupList2.Name + ResourceKeys.bmda();
            // The data source name joins type name, category resolved name and controller name
            // with the same separator fragment.
            page.DataSourceName=ResourceKeys.bmdb() + model.GetTypeName+ ResourceKeys.azcv()+model.Category.ResolvedName+ResourceKeys.azcv()+controller.Name+ ResourceKeys.bmdc();
            page.BindingName=ResourceKeys.ahpr();
            page.CustomStyle=ResourceKeys.bmdd();
            page.FreeType=0;
            page.TemplateName=ResourceKeys.ahpr();
            page.TemplatePath=ResourceKeys.ahpr();

            page.PageCode2=model.Master.SerialNo;
            page.ViewCodeType=model.Master.GetViewCodeType();
            // GenerateType has to be copied before SetPageParamJson runs, because that method
            // picks the param JSON from it.
            page.GenerateType=model.Master.GenerateType;
            SetPageParamJson(model,controller,page,message);
        }

        /// <summary>
        /// Resets ParamJson to the default on every call, then overrides it only for multi-page
        /// generation, so calling it again on the same page gives the same result.
        /// </summary>
        private void SetPageParamJson(GenerateModel model,SysFreeController controller,SysFreePage page,StringBuilder message)
        {
            page.ParamJson=ResourceKeys.aqbh();
            if(page.GenerateType==GenerateTypeEnum.MutiPage)
            {
                page.ParamJson=ResourceKeys.bmde();
            }
        }
    }
}
