// In-memory stand-in of an MDS service (the services are not here), hosted by the tests on 127.0.0.1.
// It answers the operations of a client contract that a test registers, reading the request's
// parameters and writing the reply with the serializers the contract names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Serialization;

namespace MELRILIX.Pfx.MDS.Service.Tests
{
    /// <summary>
    /// The wildcard action and reply action route every incoming message to Handle as a raw
    /// Message. This lets one endpoint imitate any contract whose description is loaded.
    /// </summary>
    [ServiceContract]
    public interface IAnyOperation
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Handle(Message request);
    }

    /// <summary>
    /// ServiceHost only accepts an already-built instance when InstanceContextMode is Single.
    /// AddressFilterMode.Any stops the dispatcher from rejecting messages over a To address
    /// mismatch.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    public class StandInService : IAnyOperation, IDisposable
    {
        /// <summary>
        /// Description of the client contract being imitated. Handle uses it to map a SOAP action
        /// to an operation, its wrapper names, its parameter parts and its serializer.
        /// </summary>
        readonly ContractDescription contract;
        readonly Dictionary<string, Func<object[], object>> handlers = new Dictionary<string, Func<object[], object>>();
        readonly ServiceHost host;
        /// <summary>
        /// Operation names in arrival order, so tests can assert both what was sent and what was
        /// not.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public StandInService(Type contractType, string address)
        {
            contract = ContractDescription.GetContract(contractType);
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IAnyOperation), new BasicHttpBinding(), new Uri(address));
            host.Open();
        }

        public StandInService On(string operation, Func<object[], object> handler)
        {
            // Overwrites any handler already registered under the name. Returning this lets
            // registrations be chained.
            handlers[operation] = handler;
            return this;
        }

        public Message Handle(Message request)
        {
            // Messages[0] is the request description. First throws if no operation has the
            // incoming action.
            var operation = contract.Operations.First(o => o.Messages[0].Action == request.Headers.Action);
            Calls.Add(operation.Name);
            // Operations under XmlSerializerFormat carry this behavior. All others are read and
            // written with DataContractSerializer.
            var xml = operation.Behaviors.Find<XmlSerializerOperationBehavior>() != null;
            var input = operation.Messages[0].Body;
            var args = new List<object>();
            using (var reader = request.GetReaderAtBodyContents())
            {
                reader.ReadStartElement(input.WrapperName, input.WrapperNamespace);
                foreach (var part in input.Parts)
                {
                    // MoveToContent skips whitespace between parts. A part whose element is absent
                    // yields null. Each successful Read consumes its element and leaves the reader
                    // on the next part, so args follow the contract's parameter order.
                    reader.MoveToContent();
                    args.Add(reader.IsStartElement(part.Name, part.Namespace) ? Read(part, xml, reader, operation) : null);
                }
            }
            // An operation with no registered handler throws KeyNotFoundException here.
            var result = handlers[operation.Name](args.ToArray());
            var output = operation.Messages[1];
            return Message.CreateMessage(request.Version, output.Action, new ReplyWriter(output.Body, result, xml, operation));
        }

        static object Read(MessagePartDescription part, bool xml, XmlDictionaryReader reader, OperationDescription operation)
        {
            if (xml)
                return new XmlSerializer(part.Type, new XmlRootAttribute(part.Name) { Namespace = part.Namespace }).Deserialize(reader);
            return new DataContractSerializer(part.Type, part.Name, part.Namespace, operation.KnownTypes).ReadObject(reader);
        }

        class ReplyWriter : BodyWriter
        {
            readonly MessageBodyDescription body;
            readonly object result;
            readonly bool xml;
            readonly OperationDescription operation;

            /// <summary>
            /// Passing true marks the body as buffered, so it can be written more than once.
            /// </summary>
            public ReplyWriter(MessageBodyDescription body, object result, bool xml, OperationDescription operation) : base(true)
            {
                this.body = body;
                this.result = result;
                this.xml = xml;
                this.operation = operation;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(body.WrapperName, body.WrapperNamespace);
                var part = body.ReturnValue;
                // Only a non-void return gets a child element. A void operation replies with an
                // empty wrapper.
                if (part != null && part.Type != typeof(void))
                {
                    if (xml)
                        new XmlSerializer(part.Type, new XmlRootAttribute(part.Name) { Namespace = part.Namespace }).Serialize(writer, result);
                    else
                        new DataContractSerializer(part.Type, part.Name, part.Namespace, operation.KnownTypes).WriteObject(writer, result);
                }
                writer.WriteEndElement();
            }
        }

        public void Dispose()
        {
            host.Close();
        }
    }
}
