/*
 * Carries the four true-or-false email settings that ConfigurationCache reads from and writes to
 * isolated storage.
 */
namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    internal class ConfigurationData
    {
        public bool DeleteReceivedMessage { get; set; }

        public bool PromptSaveToDocument { get; set; }

        public bool DeleteSentMessage { get; set; }

        public bool RemindDragAndDrop { get; set; }
    }
}
