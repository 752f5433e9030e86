using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using MELRILIX.Pfx.MDS.Service.Notification;
using MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification;
using Xunit;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    public class NotificationTests
    {
        [Fact]
        public void The_paged_async_call_sends_its_page_and_raises_the_paged_event_with_priority_names()
        {
            using (var notifications = new StandInService(typeof(NotificationService), "http://127.0.0.1:18766/Notification.svc"))
            {
                object[] sent = null;
                notifications.On("GetAllRecipientNotificationsWithPaging", args =>
                {
                    sent = args;
                    return new BaseNotificationList { new BaseNotification { BaseNotificationPriorityCd = "H" } };
                });
                // Registered so that a call to the unpaged operation would still be answered, and
                // would then show up in Calls and through unpagedRaised.
                notifications.On("GetAllRecipientNotifications", args => new BaseNotificationList());

                var client = new NotificationServiceClient("Notification");
                var done = new ManualResetEvent(false);
                GetAllRecipientNotificationsWithPagingCompletedEventArgs paged = null;
                var unpagedRaised = false;
                client.GetAllRecipientNotificationsWithPagingCompleted += (s, e) => { paged = e; done.Set(); };
                client.GetAllRecipientNotificationsCompleted += (s, e) => { unpagedRaised = true; done.Set(); };

                var received = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);
                client.GetAllRecipientNotificationsWithPagingAsync(2, 25, received);
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)));

                Assert.False(unpagedRaised);
                Assert.Null(paged.Error);
                Assert.Equal("High", paged.Result[0].BaseNotificationPriorityName);
                // The page arguments come back boxed as long, so the contract carries 64-bit
                // values even though the call passes int literals.
                Assert.Equal(new object[] { 2L, 25L }, new[] { sent[0], sent[1] });
                // Normalised with ToUniversalTime so the check compares the instant, 08:00 UTC,
                // whatever Kind the deserializer gives the value.
                Assert.Equal(received, ((DateTime)sent[2]).ToUniversalTime());
                Assert.Equal(new[] { "GetAllRecipientNotificationsWithPaging" }, notifications.Calls);
            }
        }

        [Fact]
        public void An_unauthenticated_email_reaches_the_service()
        {
            const string address = "http://127.0.0.1:18772/UnauthenticatedNotification.svc";
            using (var service = new StandInService(typeof(UnauthenticatedNotificationService), address))
            {
                service.On("SendIUEmail", args => args[0] != null);
                var client = new UnauthenticatedNotificationServiceClient(new BasicHttpBinding(), new EndpointAddress(address));
                Assert.True(client.SendIUEmail(new UnauthenticatedNotification.EmailDetail()));
                Assert.Equal(new[] { "SendIUEmail" }, service.Calls);
            }
        }

        [Fact]
        public void A_silent_install_notification_names_its_products()
        {
            const string address = "http://127.0.0.1:18772/UnauthenticatedSilentNotification.svc";
            using (var service = new StandInService(typeof(UnauthenticatedSilentNotificationService), address))
            {
                object[] sent = null;
                // The assignment expression returns args itself as the reply value. Only sent[0],
                // the product list as decoded, is inspected.
                service.On("SendSilentInstallNotifications", args => sent = args);
                var client = new UnauthenticatedSilentNotificationServiceClient(new BasicHttpBinding(), new EndpointAddress(address));
                client.SendSilentInstallNotifications(new List<WorkProduct> { WorkProduct.Tax, WorkProduct.MobilePortal });
                Assert.Equal(new List<WorkProduct> { WorkProduct.Tax, WorkProduct.MobilePortal }, (List<WorkProduct>)sent[0]);
            }
        }
    }
}
