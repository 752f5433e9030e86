/*
 * Transfer mode choices for an endpoint: Buffered, the default, or Streamed.
 */
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    public enum TransferMode { Buffered = 0, Streamed }
}
