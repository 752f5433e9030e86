using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.FileStreaming {
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [DataContract(Name = "ExportFileInfo", Namespace = "SELD")]
    public class ExportFileInfo {
        long fileSize;
        DateTime requestTime;

        public ExportFileInfo() {
            this.fileSize = -1;
            this.requestTime = DateTime.Now;
        }

        /// <summary>
        /// Export File Size
        /// </summary>
        [DataMember(Name = "FS", Order = 1, IsRequired = true)]
        public long FileSize {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }

        /// <summary>
        /// Export File Request Time
        /// </summary>
        [DataMember(Name = "RT", Order = 2, IsRequired = true)]
        public DateTime RequestTime {
            get { return this.requestTime; }
            set { this.requestTime = value; }
        }
    }
}
