namespace Manage.Model.Commons
{
    /// <summary>An alert task of the 异常警报任务设置 dialog, under the names the dialog reads.</summary>
    public class AlertTask
    {
        public int TaskID { get; set; }

        public string TaskDes { get; set; }

        /// <summary>0 every day, 1 every week.</summary>
        public int taskType { get; set; }

        /// <summary>The weekdays, 0 (Sunday) to 6, joined by ";".</summary>
        public string weekday { get; set; }

        public string beginDate { get; set; }

        public string beginTime { get; set; }

        /// <summary>1 runs every timeout minutes, 2 at the executeTime times.</summary>
        public int executeType { get; set; }

        public string timeout { get; set; }

        /// <summary>Times of day (HH:mm), joined by ";".</summary>
        public string executeTime { get; set; }

        /// <summary>The actions, joined by ";".</summary>
        public string taskAction { get; set; }

        /// <summary>0 sends an email; no value sends nothing.</summary>
        public int? alertType { get; set; }

        public string Email_From { get; set; }

        public string Email_Pwd { get; set; }

        /// <summary>The receiving addresses, joined by ",".</summary>
        public string Email_Tos { get; set; }
    }
}
