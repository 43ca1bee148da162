/*
 * Holds one customer record of the "customers" list, shown in the customer grid.
 */
using System;

namespace Eldalor.Model
{
    public class CompanyInfo
    {
        public int Id { get; set; }

        public string CompanyName { get; set; }

        public string SalesUser { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
