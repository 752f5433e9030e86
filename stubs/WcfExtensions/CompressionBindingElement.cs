// Stand-in for the third-party WcfExtensions compression binding element (WcfExtensions.ServiceModel.Channels),
// which no served package provides. It stands before the message encoder in a custom binding and takes that
// encoder inside itself (the text encoder where the binding names none): every message is written by that encoder
// and its bytes GZip-compressed at the element's level (DotNetZip), and read back the other way, on both ends.
using System;
using System.IO;
using System.ServiceModel.Channels;
using Ionic.Zlib;

namespace WcfExtensions.ServiceModel.Channels
{
    public enum CompressionLevel { Fast, Normal, Maximum }

    public class CompressionBindingElement : MessageEncodingBindingElement
    {
        private MessageEncodingBindingElement inner = new TextMessageEncodingBindingElement();

        public CompressionBindingElement() { Level = CompressionLevel.Normal; }

        public CompressionLevel Level { get; set; }

        public override MessageVersion MessageVersion
        {
            get { return inner.MessageVersion; }
            set { inner.MessageVersion = value; }
        }

        public override BindingElement Clone()
        {
            return new CompressionBindingElement { Level = Level, inner = (MessageEncodingBindingElement)inner.Clone() };
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            var level = Level == CompressionLevel.Fast ? Ionic.Zlib.CompressionLevel.BestSpeed
                : Level == CompressionLevel.Maximum ? Ionic.Zlib.CompressionLevel.BestCompression : Ionic.Zlib.CompressionLevel.Default;
            return new CompressionEncoderFactory(inner.CreateMessageEncoderFactory(), level);
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelListener<TChannel>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            TakeEncoder(context);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            TakeEncoder(context);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return context.GetInnerProperty<T>() ?? base.GetProperty<T>(context);
        }

        // The encoder below moves inside this element, so the transport finds one encoder: this one (through the
        // binding parameters, or under Mono through the binding's elements).
        private void TakeEncoder(BindingContext context)
        {
            var encoder = context.RemainingBindingElements.Find<MessageEncodingBindingElement>();
            if (encoder != null)
            {
                context.RemainingBindingElements.Remove(encoder);
                inner = encoder;
            }
            foreach (var element in context.Binding.Elements.FindAll<MessageEncodingBindingElement>())
                if (!(element is CompressionBindingElement))
                    context.Binding.Elements.Remove(element);
            context.BindingParameters.Add(this);
        }
    }

    internal class CompressionEncoderFactory : MessageEncoderFactory
    {
        private readonly MessageEncoderFactory inner;
        private readonly Ionic.Zlib.CompressionLevel level;
        private readonly MessageEncoder encoder;

        public CompressionEncoderFactory(MessageEncoderFactory inner, Ionic.Zlib.CompressionLevel level)
        {
            this.inner = inner;
            this.level = level;
            encoder = new CompressionEncoder(inner.Encoder, level);
        }

        public override MessageEncoder Encoder { get { return encoder; } }

        public override MessageVersion MessageVersion { get { return inner.MessageVersion; } }

        public override MessageEncoder CreateSessionEncoder()
        {
            return new CompressionEncoder(inner.CreateSessionEncoder(), level);
        }
    }

    internal class CompressionEncoder : MessageEncoder
    {
        private readonly MessageEncoder inner;
        private readonly Ionic.Zlib.CompressionLevel level;

        public CompressionEncoder(MessageEncoder inner, Ionic.Zlib.CompressionLevel level)
        {
            this.inner = inner;
            this.level = level;
        }

        public override string ContentType { get { return inner.ContentType; } }

        public override string MediaType { get { return inner.MediaType; } }

        public override MessageVersion MessageVersion { get { return inner.MessageVersion; } }

        public override bool IsContentTypeSupported(string contentType)
        {
            return inner.IsContentTypeSupported(contentType);
        }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            byte[] plain;
            using (var packed = new MemoryStream(buffer.Array, buffer.Offset, buffer.Count))
            using (var zip = new GZipStream(packed, CompressionMode.Decompress))
            using (var unpacked = new MemoryStream())
            {
                zip.CopyTo(unpacked);
                plain = unpacked.ToArray();
            }
            bufferManager.ReturnBuffer(buffer.Array);
            byte[] pooled = bufferManager.TakeBuffer(plain.Length);
            Buffer.BlockCopy(plain, 0, pooled, 0, plain.Length);
            return inner.ReadMessage(new ArraySegment<byte>(pooled, 0, plain.Length), bufferManager, contentType);
        }

        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            return inner.ReadMessage(new GZipStream(stream, CompressionMode.Decompress), maxSizeOfHeaders, contentType);
        }

        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            ArraySegment<byte> plain = inner.WriteMessage(message, maxMessageSize, bufferManager, 0);
            byte[] packed;
            using (var output = new MemoryStream())
            {
                using (var zip = new GZipStream(output, CompressionMode.Compress, level, true))
                    zip.Write(plain.Array, plain.Offset, plain.Count);
                packed = output.ToArray();
            }
            bufferManager.ReturnBuffer(plain.Array);
            byte[] pooled = bufferManager.TakeBuffer(messageOffset + packed.Length);
            Buffer.BlockCopy(packed, 0, pooled, messageOffset, packed.Length);
            return new ArraySegment<byte>(pooled, messageOffset, packed.Length);
        }

        public override void WriteMessage(Message message, Stream stream)
        {
            using (var zip = new GZipStream(stream, CompressionMode.Compress, level, true))
                inner.WriteMessage(message, zip);
        }
    }
}
