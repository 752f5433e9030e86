namespace MELRILIX.Infrastructure.Services
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    /// <summary>
    /// Contract interface for the IHealthCheck service.
    /// </summary>
    [ServiceContract]
    [SuppressMessage("MELRILIX.NextGen.Correctness", "NG1001:ServiceContractsShouldHaveHealthCheck", Justification = "TODO: Review suppression.")]
    public interface IPfxServiceHealth
    {
        /// <summary>
        /// A service operation used to run service health checks.
        /// </summary>
        /// <returns>The result of the health check(s).</returns>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/serviceHealthCheck", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        ServiceHealth GetServiceHealth();
    }
}
