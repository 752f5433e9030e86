// Stand-in for the third-party WcfExtensions compression binding element (WcfExtensions.ServiceModel.Channels),
// which no served package provides. It takes its place in a custom binding's channel stack and hands every
// channel on to the elements below it: messages are sent uncompressed.
using System.ServiceModel.Channels;

namespace WcfExtensions.ServiceModel.Channels
{
    public enum CompressionLevel { Fast, Normal, Maximum }

    public class CompressionBindingElement : BindingElement
    {
        public CompressionBindingElement() { Level = CompressionLevel.Normal; }

        public CompressionLevel Level { get; set; }

        public override BindingElement Clone()
        {
            return new CompressionBindingElement { Level = Level };
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return context.GetInnerProperty<T>();
        }
    }
}
