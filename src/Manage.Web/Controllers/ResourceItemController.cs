using System;
using System.Linq;
using System.Web.Mvc;
using Manage.Web.Models;

namespace Manage.Web.Controllers
{
    public class ResourceItemController : Controller
    {
        /// <summary>Adds a resource named resourceName with the posted item, and answers the new resource's id.</summary>
        [HttpPost]
        public ActionResult AddForShare(ResourceItem item, string resourceName)
        {
            item.ResourceId = JsonStore.Change<Resource, int>("resources", list =>
            {
                var resource = new Resource { Id = JsonStore.NextId(list, r => r.Id), Name = resourceName };
                list.Add(resource);
                return resource.Id;
            });
            JsonStore.Change<ResourceItem, bool>("resourceItems", list =>
            {
                item.Id = JsonStore.NextId(list, i => i.Id);
                list.Add(item);
                return true;
            });
            return Json(item.ResourceId);
        }

        /// <summary>Users are chosen by name: the share keeps their names.</summary>
        public ActionResult UserIndex(string id)
        {
            return Picker("users", "Users", id, u => u.Name);
        }

        public ActionResult RoleIndex(string id)
        {
            return Picker("roles", "Roles", id, r => r.Id.ToString());
        }

        public ActionResult OrgIndex(string id)
        {
            return Picker("departments", "Orgs", id, d => d.Id.ToString());
        }

        /// <summary>Lists the store's items for the share field, those whose key is in id ticked.</summary>
        private ActionResult Picker(string store, string field, string id, Func<NamedItem, string> key)
        {
            var chosen = (id ?? "").Split(',');
            var items = JsonStore.Load<NamedItem>(store);
            ViewBag.Field = field;
            ViewBag.Chosen = items.Where(i => chosen.Contains(key(i))).Select(i => i.Id).ToList();
            return View("Picker", items);
        }
    }
}
