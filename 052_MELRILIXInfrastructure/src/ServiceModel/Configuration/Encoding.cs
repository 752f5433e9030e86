/*
 * Message encoding choices for an endpoint: Text, the default, or Mtom.
 */
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace MELRILIX.Infrastructure.ServiceModel.Configuration
{
    public enum Encoding { Text = 0, Mtom }
}
