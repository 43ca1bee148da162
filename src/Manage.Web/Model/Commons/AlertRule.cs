/*
 * Holds one alert rule's settings as stored in the "rules" list. The controller stores and returns
 * a rule whole, finds it by Id and lists only Id and Name. The shown code passes every other field
 * through as posted and checks none of them.
 */
namespace Manage.Model.Commons
{
    /// <summary>An alert rule of the 预警规则配置 dialog.</summary>
    public class AlertRule
    {
        /// <summary>
        /// Save replaces this with max+1 when a rule is added, and uses it to find the rule on
        /// update.
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        public int DBCheckPer { get; set; }

        public int DBCheckDelay { get; set; }

        public int DM0Used { get; set; }

        public int CpuUse { get; set; }

        public int CpuTime { get; set; }

        public int MemorySize { get; set; }

        public int MemoryTime { get; set; }

        public int DiskSize { get; set; }

        public int DiskTime { get; set; }

        public int DesktopTime { get; set; }

        public int VMRigisterChaYi { get; set; }

        public int VMBad { get; set; }

        public int VMMedium { get; set; }

        public int VMSlight { get; set; }

        public bool VMEmailBad { get; set; }

        public bool VMEmailMedium { get; set; }

        public bool VMEmailSlight { get; set; }
    }
}
