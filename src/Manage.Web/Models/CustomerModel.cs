using System;

namespace Manage.Web.Models
{
    /// <summary>The customer list's search form: the range of creation dates.</summary>
    public class CustomerModel
    {
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}
