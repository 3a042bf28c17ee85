using System;
using System.Collections.Generic;
using LansaLin.Entities.Enum;

namespace LansaLin.Entities.Entities
{
    /// <summary>
    /// A video-check (视频巡检) plan: which cameras to check, how, when, and where the results go.
    /// </summary>
    public class VideoCheckPlan
    {
        public string PlanID { get; set; }
        public string PlanName { get; set; }

        /// <summary>
        /// Where the cameras come from.
        /// </summary>
        public SourceMode SourceMode { get; set; }

        /// <summary>
        /// The tree node the cameras were picked under (the client's node object).
        /// </summary>
        public object CheckCatalog { get; set; }

        /// <summary>
        /// The camera list file, for a plan that takes its cameras from a file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// The checked tree nodes, for a plan that takes its cameras from a tree.
        /// </summary>
        public List<CheckedNode> Dictionary { get; set; } = new List<CheckedNode>();

        public int TotalCount { get; set; }
        public int VideoCellCount { get; set; }
        public CheckeMode CheckeMode { get; set; }

        /// <summary>
        /// The share of the cameras checked, in percent.
        /// </summary>
        public int CheckScale { get; set; }

        public int MinCount { get; set; }
        public bool IsSaveImage { get; set; }
        public string OutputPath { get; set; }
        public bool AutoUpload { get; set; }
        public string FtpIP { get; set; }
        public string FtpPort { get; set; }
        public string FtpUser { get; set; }
        public string FtpPwd { get; set; }
        public bool AutoExecute { get; set; }
        public DateTime ExecuteTime { get; set; }
        public bool ExecuteOneTime { get; set; }

        /// <summary>
        /// The share of failed cameras, in percent, from which the phone numbers are told.
        /// </summary>
        public int NoticeValue { get; set; }

        /// <summary>
        /// The phone numbers to tell, comma-separated.
        /// </summary>
        public string NoticePhoneNum { get; set; }
    }
}
