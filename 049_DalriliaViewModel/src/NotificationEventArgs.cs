/*
 * Event data carrying a message and, when given, a DataView; both are set only by constructors or
 * subclasses.
 */
using System;
using Dalrilia.Common;
using System.Data;

namespace Dalrilia.ViewModel
{
    public class NotificationEventArgs : EventArgs
    {
        public string Message { get; protected set; }
        public DataView DataView { get; protected set; }

        /// <summary>
        /// Uses an empty message rather than null, and leaves DataView null.
        /// </summary>
        public NotificationEventArgs()
        {
            this.Message = "";
        }

        public NotificationEventArgs(string message, DataView data)
        {
            this.Message = message;
            this.DataView = data;
        }

    }

}
