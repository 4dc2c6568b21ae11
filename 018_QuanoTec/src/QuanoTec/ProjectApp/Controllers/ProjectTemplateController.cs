/*
 * Exposes the generic CRUD actions for ProjectTemplate records under
 * ProjectTemplate/[action].aspx, and searches sort by item index in ascending order by default.
 */
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.extract;

namespace QuanoTec.ProjectApp.Controllers;

[DesignRoute("ProjectTemplate/[action].aspx")]
public class ProjectTemplateController : CusControllerBase<ProjectTemplate, ProjectTemplateService>
{
    /// <summary>
    /// Default sort field, with the direction left at the base class's ascending value.
    /// </summary>
    public override string DefaultOrderFieldName => FKey.ProjectTemplate_ItemIndex;
    /// <summary>
    /// Each override below only calls the base action, so behaviour matches CusControllerBase
    /// exactly.
    /// </summary>
    public override ZmReturnMsg SearchData()
    {
        return base.SearchData();
    }

    public override ZmReturnMsg CreateData()
    {
        return base.CreateData();
    }

    public override ZmReturnMsg DeleteData()
    {
        return base.DeleteData();
    }

    public override ZmReturnMsg UpdateField()
    {
        return base.UpdateField();
    }

    public override ZmReturnMsg ModifyData()
    {
        return base.ModifyData();
    }

    public override ZmReturnMsg GetData()
    {
        return base.GetData();
    }
}
