using System;
using System.Collections.Generic;

namespace RallaVel
{
    /// <summary>The problems an audit found in a configuration, one message each.</summary>
    internal class AuditErrors : List<string>
    {
    }

    /// <summary>Thrown when a configuration fails its audit; carries the messages for the audit dialog.</summary>
    internal class AuditException : Exception
    {
        public AuditException(AuditErrors auditErrors)
            : base(string.Join(Environment.NewLine, auditErrors))
        {
            AuditErrors = auditErrors;
        }

        public AuditErrors AuditErrors { get; }
    }
}
