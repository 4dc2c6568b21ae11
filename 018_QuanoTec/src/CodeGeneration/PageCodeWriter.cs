/*
 * Sets up a generated module's controller and its three pages on the GenerateModel.
 * GenerateFreeCode creates the controller and gives it a seven-line header script built from
 * InitConfig keys and the model's packaged namespace. It asks ScriptFlowBuilder for the script
 * stored as the controller's ControllerKey, then stores the controller on model.SubController.
 * Finally it adds the list, form and main pages in that order. Each page is created through
 * CreateFreePage with the same model, controller and output buffer, and then has its fields filled
 * from resource keys and model values.
 */
using App.Codegen;
using Containers;
using Core;
using Core2;
using Models;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys.Model;

namespace CodeGeneration
{
	class PageCodeWriter : SysSetupBuilder
	{
		#region 脚本构建

		/// <summary>
		/// 脚本构建
		/// </summary>
		/// <param name="model">模块生成器</param>
		/// <param name="output">脚本构建 - 构建过程中的异常信息输出</param>
		internal void GenerateFreeCode(GenerateModel model, StringBuilder output)
		{
			SysFreeController controller = CreateFreeController(model, ResourceKeys.ayrs(), output);
			controller.Alias = ResourceKeys.bmua();

			StringBuilder script = new StringBuilder();
			// Each header line is the same prefix key, then a key from InitConfig, then a suffix
			// key; the first four lines share BuildLogKey and differ only in their suffix.
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.bmba());
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.bmbb());
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.bmbc());
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildLogKey() + ResourceKeys.blnc());
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildCacheKey() + ResourceKeys.bmdh());
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildTempKey() + ResourceKeys.bmbg());
			// This is the only header line that carries model data: the model's
			// FullNamespaceWithPackage sits between two keys, so this line differs from one module
			// to the next.
			script.AppendLine(ResourceKeys.aufj() + GetInitConfig().BuildFullKey() + ResourceKeys.aige() + model.FullNamespaceWithPackage + ResourceKeys.bmbh());
			controller.SetHeaderScript(script.ToString());
			controller.PathSpaceType = PathSpaceTypeEnum.NoController;

			// The flow script is generated before any page is added, and it writes to the same
			// output buffer, so messages from both stages collect in one place.
			controller.ControllerKey = new ScriptFlowBuilder().GenerateScript(model, GetInitConfig(), output);

			// The controller is stored on the model before any page is created.
			model.SubController = controller;

			// Pages are added list first, form second and main last, and all are attached to the
			// one controller.
			AddListPage(model, controller, output);
			AddFormPage(model, controller, output);
			AddMainPage(model, controller, output);
		}

		/// <summary>
		/// 后台界面生成 - 主页面
		/// </summary>
		/// <param name="model">模块生成器</param>
		/// <param name="controller">页面控制器</param>
		/// <param name="output">脚本构建 - 构建过程中的异常信息输出</param>
		internal void AddMainPage(GenerateModel model, SysFreeController controller, StringBuilder output)
		{
			SysFreePage page = CreateFreePage(model, controller, ResourceKeys.bmub(), output);
			page.Alias = ResourceKeys.bmuc();
			// QueryLabel, LayoutName and the data-source, binding, style and template fields all
			// get the one key ahpr; ParamJson alone gets aqbh, and the list and form pages follow
			// the same pattern.
			page.QueryLabel = ResourceKeys.ahpr();
			page.PageGroupName = ResourceKeys.aiym();
			page.LayoutName = ResourceKeys.ahpr();
			page.ParamJson = ResourceKeys.aqbh();
			page.QueryConditions = ResourceKeys.ahpr();
			page.SortFields = ResourceKeys.ahpr();
			page.DataSourcePath = ResourceKeys.ahpr();
			page.DataSourceName = ResourceKeys.ahpr();
			page.BindingName = ResourceKeys.ahpr();
			page.CustomStyle = ResourceKeys.ahpr();
			page.FreeType = FreeTypeEnum.None;
			page.TemplateName = ResourceKeys.ahpr();
			page.TemplatePath = ResourceKeys.ahpr();
			page.ViewCodeType = ViewCodeTypeEnum.VueServer;
			page.DesignType = DesignTypeEnum.None;
			// Unlike the list and form pages, the main page has DesignType None, generate type
			// MutiPageNoVue and a QueryLabel taken from a key rather than list JSON.
			page.GenerateType = GenerateTypeEnum.MutiPageNoVue;
			// The main page takes its code from SubMaster, while the list and form pages use
			// SecondaryMaster.
			page.PageCode2 = model.SubMaster.SNO;
			page.ScriptType = GeneratorServiceTypeEnum.VmsCode;
		}

		/// <summary>
		/// 后台界面生成 - 列表页面
		/// </summary>
		/// <param name="model">模块生成器</param>
		/// <param name="controller">页面控制器</param>
		/// <param name="output">脚本构建 - 构建过程中的异常信息输出</param>
		internal void AddListPage(GenerateModel model, SysFreeController controller, StringBuilder output)
		{
			SysFreePage page = CreateFreePage(model, controller, ResourceKeys.aqcn(), output);
			page.Alias = ResourceKeys.bhre();
			page.PageGroupName = ResourceKeys.aiym();
			page.LayoutName = ResourceKeys.ahpr();
			page.ParamJson = ResourceKeys.aqbh();
			page.QueryConditions = ResourceKeys.ahpr();
			page.SortFields = ResourceKeys.ahpr();
			page.DataSourcePath = ResourceKeys.ahpr();
			page.DataSourceName = ResourceKeys.ahpr();
			page.BindingName = ResourceKeys.ahpr();
			page.CustomStyle = ResourceKeys.ahpr();
			page.FreeType = FreeTypeEnum.None;
			page.TemplateName = ResourceKeys.ahpr();
			page.TemplatePath = ResourceKeys.ahpr();
			page.ViewCodeType = ViewCodeTypeEnum.VueServer;
			// List and form pages are marked for online design and plain MutiPage generation.
			page.DesignType = DesignTypeEnum.OnLine;
			page.GenerateType = GenerateTypeEnum.MutiPage;
			page.PageCode2 = model.SecondaryMaster.SNO;

			// centerPart is set here because BuildListModel fills only DataList and leaves
			// centerPart exactly as created.
			DataListModel listModel = new DataListModel();
			listModel.centerPart = new CenterPartModel();
			BuildListModel(model, listModel, controller, page, output);

			// QueryLabel holds the list model serialized as JSON text, so it can only be set after
			// BuildListModel has filled the model.
			page.QueryLabel = listModel.ToJsonText();
			page.ScriptType = GeneratorServiceTypeEnum.VmsCode;
		}

		/// <summary>
		/// Replaces DataList with a new one holding exactly one item, discarding any DataList
		/// already on listModel. The item's Format and Key use the same keys that ScriptFlowBuilder
		/// passes for its second flow step.
		/// </summary>
		private void BuildListModel(GenerateModel model, DataListModel listModel, SysFreeController controller, SysFreePage page, StringBuilder output)
		{
			listModel.DataList = new datalistAttr();
			listModel.DataList.Models = new List<ListSourceItem>();

			ListSourceItem item = new ListSourceItem
			{
				Format = ResourceKeys.ajay(),
				Key = ResourceKeys.ajbc(),
				Label = ResourceKeys.aqch(),
			};
			listModel.DataList.Models.Add(item);
		}

		#endregion

		/// <summary>
		/// 后台界面生成 - 表单页面
		/// </summary>
		/// <param name="model">模块生成器</param>
		/// <param name="controller">页面控制器</param>
		/// <param name="output">脚本构建 - 构建过程中的异常信息输出</param>
		internal void AddFormPage(GenerateModel model, SysFreeController controller, StringBuilder output)
		{
			// Sets the same fields, values and list model as AddListPage; only the page key passed
			// to CreateFreePage and the Alias differ.
			SysFreePage page = CreateFreePage(model, controller, ResourceKeys.bhjo(), output);
			page.Alias = ResourceKeys.bhjp();
			page.PageGroupName = ResourceKeys.aiym();
			page.LayoutName = ResourceKeys.ahpr();
			page.ParamJson = ResourceKeys.aqbh();
			page.QueryConditions = ResourceKeys.ahpr();
			page.SortFields = ResourceKeys.ahpr();
			page.DataSourcePath = ResourceKeys.ahpr();
			page.DataSourceName = ResourceKeys.ahpr();
			page.BindingName = ResourceKeys.ahpr();
			page.CustomStyle = ResourceKeys.ahpr();
			page.FreeType = FreeTypeEnum.None;
			page.TemplateName = ResourceKeys.ahpr();
			page.TemplatePath = ResourceKeys.ahpr();
			page.ViewCodeType = ViewCodeTypeEnum.VueServer;
			page.DesignType = DesignTypeEnum.OnLine;
			page.GenerateType = GenerateTypeEnum.MutiPage;
			page.PageCode2 = model.SecondaryMaster.SNO;

			DataListModel listModel = new DataListModel();
			listModel.centerPart = new CenterPartModel();
			BuildListModel(model, listModel, controller, page, output);

			page.QueryLabel = listModel.ToJsonText();
			page.ScriptType = GeneratorServiceTypeEnum.VmsCode;
		}
	}
}
