/*
 * Renders a registered view to a string. The view path is reduced to a folder name and a file
 * name, and ViewRegister supplies the matching view instance, which runs with the given model and
 * context. A non-blank Layout on the rendered view names an outer view, which runs with the inner
 * view as its ChildView; this repeats until a view sets no layout, and the outermost output is
 * returned.
 */
using System.Collections.Generic;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.WebApp.Models;
using QuanoTec.WebStart.Controllers;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.StartViews
{
	public class RazorRenderEngine
	{
		public static void RegisterAllView()
		{
			ViewRegister.Current.RegisterAll();
		}

		/// <summary>
		/// Registers all views, fills ViewData with the database list, messages, culture, menus, a
		/// new user and the global settings, then renders the database view once.
		/// </summary>
		public static void Test()
		{
			ViewRegister.Current.RegisterAll();
			var context = new ViewContext(new HttpContext(null));
			System.Text.StringBuilder sbrMsg = new System.Text.StringBuilder();
			string cultureTag = EV.CultureTag;
			List<SysSetDatabase> listData = DatabaseController.DatabaseCore(cultureTag, sbrMsg);
			object model = null;
			context.ViewData["sbrMsg"] = sbrMsg.ToString();
			context.ViewData["CultureTag"] = cultureTag;
			context.ViewData["listData"] = listData;
			string viewPath = "/Views/Database/Database.cshtml";
			LeftModel menumodel = new LeftModel() {  TopMenuList=new List<SysMenu>() };
			context.ViewData["menus"] = menumodel;
			SysUser curUser = new SysUser();
			context.ViewData["curUser"] = curUser;
			SysGlobal curGlobal = EV.CurGlobal;
			context.ViewData["configCurGlobal"] = curGlobal;
			context.ViewData["configCurGlobalJson"] = EV.GetCurGlobalJson();
			RazorRenderEngine engine = new RazorRenderEngine();
			var str= engine.Execute(viewPath, model, context);
		}

		/// <summary>
		/// Model and ViewContext must be set before ExecuteAsync, since the view reads them while
		/// running; each step blocks on its task with Wait.
		/// </summary>
		public string Execute(string viewPath, object model, ViewContext viewContext)
		{
			var view = GenerateViewInstance(viewPath, model);
			view.Model = model;
			view.ViewContext = viewContext;
			view.ExecuteAsync().Wait();
			var child = view;
			child.ViewContext = viewContext;
            // Example: a page whose Layout names "/Views/Shared/_Layout.cshtml" runs first, then
            // that layout runs with the page as ChildView and its RenderBody copies the page's
            // buffer; if the layout sets no Layout of its own, its buffer is the result.
            while (true)
			{
				if (string.IsNullOrWhiteSpace(child.Layout))
				{
					break;
				}

				var layoutView = GenerateViewInstance(child.Layout, model);
				layoutView.Model = model;
				layoutView.ChildView = child;
				layoutView.ViewContext = viewContext;
				layoutView.ExecuteAsync().Wait();
				child = layoutView;
			}

			return child.Value.ToString();
		}

		private RazorViewBase GenerateViewInstance(string viewPath, object model)
		{
			// "/Views/Database/Database.cshtml" splits into "", "Views", "Database" and
			// "Database.cshtml", giving package "Database" and control "Database" once the
			// extension is dropped; the path needs at least one '/' to yield two segments.
			string[] parameters = viewPath.Split('/');
			string controlName = parameters[parameters.Length - 1];
			string packageName = parameters[parameters.Length - 2];
			if (controlName.Contains('.'))
			{
				controlName = controlName.Split(".")[0];
			}

			return ViewRegister.GetRegisterView(packageName, controlName);
		}
	}
}
