/*
 * Defines a Prism event that carries an AccountNumber payload, plus an event-args type whose Data
 * property holds any object.
 */
namespace Infrastructure.Events
{
    using Microsoft.Practices.Prism.Events;

    public class AccontNumberChangeEvent : CompositePresentationEvent<AccountNumber>
    {
    }

    public class ActionCompletedEventArgs : System.EventArgs
    {
        public object Data { get; set; }
    }

    public class AccountNumber
    {
        public string AccounNo { get; set; }
    }
}
