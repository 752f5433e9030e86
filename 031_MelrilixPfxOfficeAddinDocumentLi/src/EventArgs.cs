using System;

namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    // You can use this class to get rid of all those silly little custom 
    // event arg classes for every variation of event arg you require.
    public class EventArgs<TEventData> : EventArgs
    {
        /// <summary>
        /// Stores the payload as given; null is accepted when TEventData allows it.
        /// </summary>
        public EventArgs(TEventData eventData)
        {
            Data = eventData;
        }

        /// <summary>
        /// Public setter lets handlers replace the payload after the event is raised.
        /// </summary>
        public TEventData Data { get; set; }
    }
}
