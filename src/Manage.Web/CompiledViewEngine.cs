/*
 * Serves views that exist as compiled page classes in this assembly, and leaves every other lookup
 * to the next engine. The class-to-path table is built once, when the type is first used. Full and
 * partial lookups take the same path through Find, and they ignore the master name and the cache
 * flag. A hit returns a CompiledView that creates a fresh page object on each Render. A miss
 * returns the one path it tried, so the Razor engine can search next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Web.WebPages;

namespace Manage.Web
{
    /// <summary>
    /// Finds the views that src/ASP holds in compiled form: the class ASP._Page_Views_Customer_Share_cshtml
    /// stands for ~/Views/Customer/Share.cshtml. Other views are left to the Razor engine.
    /// </summary>
    public class CompiledViewEngine : IViewEngine
    {
        /// <summary>
        /// Substring(6, Length - 13) drops "_Page_" (6 characters) and "_cshtml" (7). For example,
        /// _Page_Views_Customer_Share_cshtml becomes Views_Customer_Share, then
        /// ~/Views/Customer/Share.cshtml. Two classes that map to one path make ToDictionary throw
        /// when the type is first used. Keys ignore case.
        /// </summary>
        private static readonly Dictionary<string, Type> Pages = typeof(CompiledViewEngine).Assembly.GetTypes()
            .Where(t => t.Namespace == "ASP" && t.Name.StartsWith("_Page_") && typeof(WebViewPage).IsAssignableFrom(t))
            .ToDictionary(t => "~/" + t.Name.Substring(6, t.Name.Length - 13).Replace('_', '/') + ".cshtml",
                StringComparer.OrdinalIgnoreCase);

        public ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
        {
            return Find(controllerContext, viewName);
        }

        public ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
        {
            return Find(controllerContext, partialViewName);
        }

        public void ReleaseView(ControllerContext controllerContext, IView view)
        {
        }

        private ViewEngineResult Find(ControllerContext controllerContext, string viewName)
        {
            // The route value must exist, or GetRequiredString throws.
            var controller = controllerContext.RouteData.GetRequiredString("controller");
            // A name beginning with "~" is already a full path. Any other name goes under the
            // controller's folder, so View("settingM") from the Customer controller looks up
            // ~/Views/Customer/settingM.cshtml.
            var path = viewName.StartsWith("~") ? viewName : "~/Views/" + controller + "/" + viewName + ".cshtml";
            Type type;
            // The failure result lists only this one searched path.
            return Pages.TryGetValue(path, out type)
                ? new ViewEngineResult(new CompiledView(type, path), this)
                : new ViewEngineResult(new[] { path });
        }

        private class CompiledView : IView
        {
            private readonly Type type;
            private readonly string path;

            public CompiledView(Type type, string path)
            {
                this.type = type;
                this.path = path;
            }

            public void Render(ViewContext viewContext, TextWriter writer)
            {
                // The helpers are built from ViewContext, so ViewContext and ViewData must be set
                // before InitHelpers runs. VirtualPath lets the page resolve its layout and other
                // relative paths.
                var page = (WebViewPage)Activator.CreateInstance(type);
                page.VirtualPath = path;
                page.ViewContext = viewContext;
                page.ViewData = viewContext.ViewData;
                page.InitHelpers();
                page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, null);
            }
        }
    }
}
