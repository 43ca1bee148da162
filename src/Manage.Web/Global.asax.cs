/*
 * Starts the web application: registers the compiled-view engine ahead of the others, ignores .axd
 * handler requests and maps the default controller/action/id route.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Manage.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Index 0 makes this engine answer first. Views it does not hold fall through to the
            // Razor engine.
            ViewEngines.Engines.Insert(0, new CompiledViewEngine());
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}

namespace ASP
{
    // The compiled views name the application class ASP.global_asax.
    public class global_asax : Manage.Web.MvcApplication { }
}
