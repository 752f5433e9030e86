using System.Collections.Generic;
using Infrastructure.Events;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace Infrastructure.Tests
{
    public class EventTests
    {
        // The client's modules talk through these events: each event type is its own channel, and its
        // subscribers get the payload that was published.
        [Fact]
        public void EventsDeliverTheirPayloadToTheirOwnSubscribers()
        {
            IEventAggregator aggregator = new EventAggregator();
            var received = new List<string>();
            aggregator.GetEvent<InstallUpdateEvent>().Subscribe(p => received.Add("install " + p.CurrentIUType));
            aggregator.GetEvent<ViewPastUpdateEvent>().Subscribe(p => received.Add("past " + p.CurrentIUType));
            aggregator.GetEvent<ViewCurrentInstallEvent>().Subscribe(p => received.Add("current install " + p.CurrentIUType));
            aggregator.GetEvent<ViewCurrentUpdateEvent>().Subscribe(p => received.Add("current update " + p.CurrentIUType));
            aggregator.GetEvent<AccontNumberChangeEvent>().Subscribe(a => received.Add("account " + a.AccounNo));

            aggregator.GetEvent<ViewCurrentUpdateEvent>().Publish(new CurrentInstallation { CurrentIUType = IUType.OPServer });
            aggregator.GetEvent<InstallUpdateEvent>().Publish(new CurrentInstallation { CurrentIUType = IUType.OPClient });
            aggregator.GetEvent<AccontNumberChangeEvent>().Publish(new AccountNumber { AccounNo = "123456" });

            Assert.Equal(new[] { "current update OPServer", "install OPClient", "account 123456" }, received);
        }
    }
}
