using System;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.Service.Client;
using MELRILIX.Pfx.MDS.Service.ClientContact;
using MELRILIX.Pfx.MDS.Service.Proxy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    /// <summary>
    /// Calls the client and client-contact services through their proxies against StandInService
    /// hosts. It checks the names the client side fills in from codes: country and state names on
    /// addresses, and suffix names on contacts.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void Client_details_come_back_with_country_and_state_names_and_contact_info_with_suffix_names()
        {
            using (var clients = new StandInService(typeof(ClientService), "http://127.0.0.1:18760/Client.svc"))
            using (var contacts = new StandInService(typeof(ClientContactService), "http://127.0.0.1:18761/ClientContact.svc"))
            {
                // US/NY is expected to gain full names. XX with an empty StateCode has no known
                // names.
                clients.On("GetClientDetails", args => new ClientDetails
                {
                    ClientIndividual = new ClientIndividual
                    {
                        ClientAddress = new Client.BaseAddress
                        {
                            Addresses = new Client.AddressList
                            {
                                new Client.Address { Country = "US", StateCode = "NY" },
                                new Client.Address { Country = "XX", StateCode = "" },
                            }
                        }
                    }
                });
                contacts.On("ManageClientContactInfo", args => new ClientContactInfo
                {
                    AssignedClientContactList = new AssignedClientContactList
                    {
                        new AssignedClientContact { SuffixCd = "JR" },
                        new AssignedClientContact { SuffixCd = " ", SuffixName = "kept" },
                    }
                });

                var addresses = new ClientServiceSIChannel().GetClientDetails(Guid.NewGuid()).ClientIndividual.ClientAddress.Addresses;
                Assert.Equal("United States", addresses[0].CountryName);
                Assert.Equal("New York", addresses[0].StateOrRegion);
                // An unknown country code is kept as the country name, and an empty state code
                // gives a null StateOrRegion.
                Assert.Equal("XX", addresses[1].CountryName);
                Assert.Null(addresses[1].StateOrRegion);

                var info = new ClientContactServiceSIChannel().ManageClientContactInfo(new ClientContactInfo());
                // The code JR is turned into the name Jr.
                Assert.Equal("Jr.", info.AssignedClientContactList[0].SuffixName);
                Assert.Equal("kept", info.AssignedClientContactList[1].SuffixName);
                Assert.Single(clients.Calls, "GetClientDetails"); // a call left over from another test's dropped channel may reach this stand-in first under Mono
            }
        }
    }
}
