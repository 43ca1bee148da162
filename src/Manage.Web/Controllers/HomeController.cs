using System.Linq;
using System.Web.Mvc;
using Manage.Web.Models;

namespace Manage.Web.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>The items of a shared resource; none for an empty or unknown id.</summary>
        [HttpPost]
        public ActionResult GetResourceItemList(string ResourceId)
        {
            int id;
            int.TryParse(ResourceId, out id);
            return Json(JsonStore.Load<ResourceItem>("resourceItems").Where(i => i.ResourceId == id));
        }
    }
}
