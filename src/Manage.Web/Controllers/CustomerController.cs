/*
 * Handles the customer pages and the alert rule and task dialogs. Customer records go through
 * CompanyInfoService. Rules and tasks live directly in the JsonStore lists "rules" and "tasks".
 * Posts answer JSON: {status:"y"} on success, or {status:"n", info} with a message. Rules and
 * tasks share Save, which adds or replaces depending on the form's "action" field.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using Eldalor.Framework.Infrastructure;
using Eldalor.Model;
using Manage.Model.Commons;
using Manage.Web.Models;

namespace Manage.Web.Controllers.B2B
{
    public class CustomerController : Controller
    {
        private const string RuleStore = "rules";
        private const string TaskStore = "tasks";
        private readonly CompanyInfoService companies = new CompanyInfoService();

        /// <summary>The pages call this controller as /customer/…: its views are looked up under the folder's own name.</summary>
        protected override void Initialize(RequestContext requestContext)
        {
            // This sets the route value before the base class and any view engine read it, so
            // views resolve under the Customer folder whatever case the URL used.
            requestContext.RouteData.Values["controller"] = "Customer";
            base.Initialize(requestContext);
        }

        /// <summary>
        /// The form fields arrive as CustomerModel.StartTime and CustomerModel.EndTime. A missing
        /// bound leaves that side of the range open.
        /// </summary>
        public ActionResult Index([Bind(Prefix = "CustomerModel")] CustomerModel search)
        {
            return View(companies.GetList(search?.StartTime, search?.EndTime));
        }

        public ActionResult ViewWindow(int ids)
        {
            var company = companies.Get(ids);
            // An id that matches no customer answers 404.
            return company == null ? (ActionResult)HttpNotFound() : View(company);
        }

        public ActionResult CopyCustomerInfoAndWindow(int? ids)
        {
            // Without ids the dialog opens empty. With ids it is filled from that customer, to be
            // saved as a new one.
            return PartialView(ids == null ? null : companies.Get(ids.Value));
        }

        [HttpPost]
        public ActionResult CopyCustomerInfoAndWindow(CompanyInfo company)
        {
            // Add replaces any posted Id and CreateTime with a new id and the current time.
            companies.Add(company);
            return Ok();
        }

        public ActionResult AssignCustToUser()
        {
            return PartialView(JsonStore.Load<NamedItem>("users"));
        }

        [HttpPost]
        public ActionResult AssignCustToUser(string ids, string salesUser)
        {
            // An id that is not a number makes ParseIds throw before anything is changed.
            companies.AssignSalesUser(ParseIds(ids), salesUser);
            return Ok();
        }

        [HttpPost]
        public ActionResult Delete(string ids)
        {
            companies.Delete(ParseIds(ids));
            return Ok();
        }

        public ActionResult Share()
        {
            return View();
        }

        public ActionResult WarningRule()
        {
            return View();
        }

        [HttpPost]
        public ActionResult WarningRule(AlertRule rule)
        {
            return Save(RuleStore, rule, r => r.Id, (r, id) => r.Id = id, "规则不存在");
        }

        [HttpPost]
        public ActionResult GetRuleList()
        {
            // The list sends only Id and Name; GetRuleInfo sends the full rule.
            return Json(JsonStore.Load<AlertRule>(RuleStore).Select(r => new { r.Id, r.Name }));
        }

        [HttpPost]
        public ActionResult GetRuleInfo(int id)
        {
            var rule = JsonStore.Load<AlertRule>(RuleStore).FirstOrDefault(r => r.Id == id);
            return rule == null ? Fail("规则不存在") : Json(new { status = "y", data = rule });
        }

        [HttpPost]
        public ActionResult DeleteRules(string ids)
        {
            var remove = ParseIds(ids);
            // Change returns how many rules were removed, and that count is ignored. Unknown ids
            // remove nothing.
            JsonStore.Change<AlertRule, int>(RuleStore, list => list.RemoveAll(r => remove.Contains(r.Id)));
            return Ok();
        }

        public ActionResult Setting()
        {
            // The view name differs from the action name.
            return View("settingM");
        }

        /// <summary>
        /// Stores the posted task under the names the dialog reads back: TaskType 1 (每天) as taskType 0 and
        /// 2 (每周) as 1, a ticked alertType box as alertType 0. With action "update" it changes the task of
        /// the posted taskId, else it adds one.
        /// </summary>
        [HttpPost]
        public ActionResult Setting(int taskId, string TaskDes, int TaskType, string[] weekday, string BeginDate,
            string BeginTime, int ExecuteType, string Timeout, string ExecuteTime, string[] taskAction,
            string alertType, string SendEmail, string SendEmailPwd, string[] emails)
        {
            // Example: TaskType 2 is stored as taskType 1. Weekdays ["1","0"] become "1;0".
            // Unticked boxes post no value, so the arrays are null and become "". Any posted
            // alertType becomes 0, and a missing one becomes null.
            var task = new AlertTask
            {
                TaskID = taskId,
                TaskDes = TaskDes,
                taskType = TaskType - 1,
                weekday = string.Join(";", weekday ?? new string[0]),
                beginDate = BeginDate,
                beginTime = BeginTime,
                executeType = ExecuteType,
                timeout = Timeout,
                executeTime = ExecuteTime,
                taskAction = string.Join(";", taskAction ?? new string[0]),
                alertType = alertType == null ? (int?)null : 0,
                Email_From = SendEmail,
                Email_Pwd = SendEmailPwd,
                Email_Tos = string.Join(",", emails ?? new string[0])
            };
            return Save(TaskStore, task, t => t.TaskID, (t, id) => t.TaskID = id, "任务不存在");
        }

        [HttpPost]
        public ActionResult GetTaskList()
        {
            return Json(JsonStore.Load<AlertTask>(TaskStore).Select(t => new { t.TaskID, t.TaskDes }));
        }

        [HttpPost]
        public ActionResult GetTaskInfo(int id)
        {
            var task = JsonStore.Load<AlertTask>(TaskStore).FirstOrDefault(t => t.TaskID == id);
            return task == null ? Fail("任务不存在") : Json(new { status = "y", data = task });
        }

        [HttpPost]
        public ActionResult DeleteTasks(string ids)
        {
            var remove = ParseIds(ids);
            JsonStore.Change<AlertTask, int>(TaskStore, list => list.RemoveAll(t => remove.Contains(t.TaskID)));
            return Ok();
        }

        /// <summary>Adds the item with a new id, or with action "update" puts it in place of the one with its id.</summary>
        private ActionResult Save<T>(string store, T item, Func<T, int> id, Action<T, int> setId, string missing)
        {
            // The add-or-update choice comes from the raw form, not from a parameter. Any value
            // other than "update" adds.
            var update = Request.Form["action"] == "update";
            return JsonStore.Change<T, ActionResult>(store, list =>
            {
                // The index comes from the posted id, before an add replaces that id. Only updates
                // use it.
                var index = list.FindIndex(x => id(x) == id(item));
                if (!update)
                {
                    // An add ignores the posted id. Existing ids 1 and 4 give 5. After the highest
                    // id is deleted, that id is handed out again.
                    setId(item, JsonStore.NextId(list, id));
                    list.Add(item);
                }
                else if (index < 0)
                {
                    // The unchanged list is still written back, because Change writes whatever the
                    // lambda returns.
                    return Fail(missing);
                }
                else
                {
                    list[index] = item;
                }
                return Ok();
            });
        }

        /// <summary>Ids as the pages send them: "3,7,".</summary>
        private static int[] ParseIds(string ids)
        {
            // "3,7," gives [3,7] and null gives an empty array. A part that is not a number throws
            // FormatException.
            return (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }

        private JsonResult Ok()
        {
            return Json(new { status = "y" });
        }

        private JsonResult Fail(string info)
        {
            return Json(new { status = "n", info });
        }
    }
}
