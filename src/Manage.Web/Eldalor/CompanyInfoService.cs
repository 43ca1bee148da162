/*
 * Reads and changes the "customers" list kept by JsonStore. Each read loads the whole list anew.
 * Each change goes through JsonStore.Change, so the load, the change and the write happen under
 * one lock. GetGridDesign describes the grid that shows these records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eldalor.Model;
using Manage.Web;

namespace Eldalor.Framework.Infrastructure
{
    public class CompanyInfoService
    {
        private const string Store = "customers";

        /// <summary>The customers created between start and end, both days included; an open end keeps all.</summary>
        public List<CompanyInfo> GetList(DateTime? start, DateTime? end)
        {
            // Both bounds compare against whole days. A start of 2026-03-01 10:00 keeps records
            // from midnight on 03-01. An end of 2026-06-01 keeps records before 06-02 00:00, so
            // all of June 1 is included.
            return JsonStore.Load<CompanyInfo>(Store)
                .Where(c => (start == null || c.CreateTime >= start.Value.Date)
                         && (end == null || c.CreateTime < end.Value.Date.AddDays(1)))
                .ToList();
        }

        public CompanyInfo Get(int id)
        {
            return JsonStore.Load<CompanyInfo>(Store).FirstOrDefault(c => c.Id == id);
        }

        public void Add(CompanyInfo company)
        {
            JsonStore.Change<CompanyInfo, bool>(Store, list =>
            {
                // The id is computed from the same list that gets written back, so two adds cannot
                // take the same id.
                company.Id = JsonStore.NextId(list, c => c.Id);
                company.CreateTime = DateTime.Now;
                list.Add(company);
                return true;
            });
        }

        public void AssignSalesUser(int[] ids, string salesUser)
        {
            JsonStore.Change<CompanyInfo, bool>(Store, list =>
            {
                // The matched records are changed in place, and Change then writes the list. Ids
                // that match no customer are skipped.
                list.Where(c => ids.Contains(c.Id)).ToList().ForEach(c => c.SalesUser = salesUser);
                return true;
            });
        }

        public void Delete(int[] ids)
        {
            // Ids with no customer are ignored. The count RemoveAll returns is dropped.
            JsonStore.Change<CompanyInfo, int>(Store, list => list.RemoveAll(c => ids.Contains(c.Id)));
        }

        /// <summary>The customer grid's definition: the name of its view and the columns it shows.</summary>
        public GridDesign GetGridDesign()
        {
            return new GridDesign
            {
                ViewName = "客户",
                Columns = new List<GridColumn>
                {
                    new GridColumn { Field = "CompanyName", Title = "公司名称" },
                    new GridColumn { Field = "SalesUser", Title = "销售员" },
                    new GridColumn { Field = "CreateTime", Title = "创建时间" }
                }
            };
        }
    }

    public class GridDesign
    {
        public string ViewName { get; set; }

        public List<GridColumn> Columns { get; set; }
    }

    public class GridColumn
    {
        public string Field { get; set; }

        public string Title { get; set; }
    }
}
