// Stand-in for Enterprise Library Logging (Microsoft.Practices.EnterpriseLibrary.Logging): writing a message under a
// category, as the Office add-in framework (029) does.
namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static partial class Logger
    {
        public static void Write(object message, string category)
        {
            var entry = new LogEntry { Message = message == null ? string.Empty : message.ToString() };
            entry.Categories.Add(category);
            Write(entry);
        }
    }
}
