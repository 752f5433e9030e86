/*
 * Carries per-request diagnosis options between a WCF client and service in SOAP headers and acts
 * on them. On the client, BeforeSendRequest adds the IncludeDiagnosis, InstrumentTheshold and
 * ThresholdLimit headers according to the configured flags. On the service, AfterReceiveRequest
 * reads those headers into a PfxHeaderCompositeType, falling back to its own settings when the
 * threshold headers are missing. It returns that object as the correlation state WCF passes to
 * BeforeSendReply for the same request. BeforeSendReply then adds a ServerName header and logs a
 * warning when the call ran past the limit. Header names must match exactly on both sides.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;


namespace MELRILIX.Infrastructure.Services.BehaviorExtensions
{
    /// <summary>
    /// Class containing all the service diagonisis methods
    /// </summary>
    public class PfxServicesDiagnosisProcessor : IDispatchMessageInspector, IClientMessageInspector
    {
        /// <summary>
        /// Copied from the behavior. On the service these decide whether a reply gets a ServerName
        /// header and whether timing is checked, and they supply defaults when a request has no
        /// threshold headers.
        /// </summary>
        bool includeServiceInfo = false;
        bool instrumentTheshold = false;
        double thresholdLimit = 0;

        /// <summary>
        /// Initializes the service diagnosis process configuration
        /// </summary>
        /// <param name="_includeServiceInfo"></param>
        /// <param name="_instrumentTheshold"></param>
        /// <param name="_thresholdLimit"></param>
        public PfxServicesDiagnosisProcessor(bool _includeServiceInfo, bool _instrumentTheshold, double _thresholdLimit)
        {
            includeServiceInfo = _includeServiceInfo;
            instrumentTheshold = _instrumentTheshold;
            thresholdLimit = _thresholdLimit;
        }

        #region IDispatchMessageInspector Members

        /// <summary>
        /// After the call is recieved from client, logs the parameters passed by the client
        /// </summary>
        /// <param name="request">parameter passed by the client</param>
        /// <param name="channel">channel</param>
        /// <param name="instanceContext">instance</param>
        /// <returns>the instance that has more information on the recieved service request</returns>
        [SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // Always returned, even for a null or fault request, so BeforeSendReply gets a
            // non-null state from this inspector. Unset fields keep their defaults: a null flag,
            // DateTime.MinValue as the time and a zero limit.
            PfxHeaderCompositeType header_msg = new PfxHeaderCompositeType();

            if (request != null)
            {
                if (!request.IsFault)
                {
                    try
                    {
                        // Any non-empty value marks diagnosis as requested; the content is not
                        // checked. Each header is read in its own try block, so a failure on one
                        // goes to the Service Policy handler and the remaining headers are still
                        // read.
                        int headerpos = request.Headers.FindHeader("IncludeDiagnosis", string.Empty);
                        if (headerpos != -1)
                        {
                            string includeIfno = request.Headers.GetHeader<string>("IncludeDiagnosis", string.Empty);                            
                            if (!string.IsNullOrEmpty(includeIfno))
                            {
                                
                                //Service is called from development setup include the service diagnosis
                                header_msg.IsDiagnosisRequired = "TRUE";
                                
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex != null)
                        {
                            ExceptionHandler.HandleException(ex, "Service Policy");
                        }
                    }
                    //If context service operation needs to be instrumented
                    try
                    {
                        int headerpos = request.Headers.FindHeader("InstrumentTheshold", string.Empty);
                        if (headerpos != -1)
                        {
                            string instrumentContext = request.Headers.GetHeader<string>("InstrumentTheshold", string.Empty);
                            if (!string.IsNullOrEmpty(instrumentContext))
                            {
                                // Only a value equal to TRUE ignoring case, such as true or True,
                                // starts timing. A header that is present with any other value
                                // also keeps the server's own flag from being consulted.
                                if (instrumentContext.ToUpper().Equals("TRUE"))
                                {
                                    header_msg.RequestTimeStamp = DateTime.UtcNow;

                                }
                            }
                        }
                        else if (instrumentTheshold)
                        {
                            // No header: the server's configured flag decides whether timing
                            // starts.
                            header_msg.RequestTimeStamp = DateTime.UtcNow;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex != null)
                        {
                            ExceptionHandler.HandleException(ex, "Service Policy");
                        }
                    }

                    //ThresholdLimit
                    try
                    {
                        int headerpos = request.Headers.FindHeader("ThresholdLimit", string.Empty);
                        if (headerpos != -1)
                        {
                            string thresoldLimitId = request.Headers.GetHeader<string>("ThresholdLimit", string.Empty);
                            if (!string.IsNullOrEmpty(thresoldLimitId))
                            {
                                double thresoldLimit = 0;
                                // TryParse leaves 0 when the text is not a number under the
                                // current culture. So "abc" gives a limit of 0, and any measurable
                                // duration exceeds it.
                                double.TryParse(thresoldLimitId, out thresoldLimit);
                                header_msg.ThresoldLimit = thresoldLimit;
                            }
                        }
                        else if (instrumentTheshold)
                        {
                            // No header: the server's configured limit applies only when the
                            // server itself instruments calls.
                            header_msg.ThresoldLimit = thresholdLimit;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex != null)
                        {
                            ExceptionHandler.HandleException(ex, "Service Policy");
                        }
                    }
                }
            }


            return header_msg;
        }


        [SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            // The correlation state is the object AfterReceiveRequest returned for this request.
            PfxHeaderCompositeType headerMsg = correlationState as PfxHeaderCompositeType;
            if (includeServiceInfo)
            {
                // The header is added only when this service enables service info and the request
                // also asked for diagnosis; either condition alone adds nothing.
                if (!string.IsNullOrEmpty(headerMsg.IsDiagnosisRequired) && headerMsg.IsDiagnosisRequired.ToUpper().Equals("TRUE"))
                {
                    if (reply != null)
                    {
                        try
                        {
                            // Uses an empty namespace; the value is this machine's name.
                            reply.Headers.Add(MessageHeader.CreateHeader("ServerName", "", Environment.MachineName));
                        }
                        catch (Exception ex)
                        {
                            if (ex != null)
                            {
                                ExceptionHandler.HandleException(ex, "NextGenService Policy");
                            }
                        }
                    } 
                }
            }

            // Timing is checked only if the service is configured to instrument calls and
            // AfterReceiveRequest set a start time. A client's InstrumentTheshold header alone
            // starts the clock but leads to no logging here.
            if (instrumentTheshold && headerMsg.RequestTimeStamp != DateTime.MinValue)
            {
                if (reply != null)
                {
                    try
                    {
                        // Elapsed milliseconds from receipt to reply, with both times in UTC. With
                        // a limit of 500, a call that took 750 ms is logged, while one that took
                        // exactly 500 ms is not, since the test is strictly greater.
                        double timeDiffrn = DateTime.UtcNow.Subtract(headerMsg.RequestTimeStamp).TotalMilliseconds;
                        if (timeDiffrn > headerMsg.ThresoldLimit)
                        {
                            string actionpath = OperationContext.Current.IncomingMessageHeaders.Action;
                            // Takes the text after the last slash of the action, so an action
                            // ending in IOrderService/Submit gives Submit. With no slash,
                            // LastIndexOf returns -1 and the whole action is used.
                            string operation = actionpath.Substring(actionpath.LastIndexOf("/", StringComparison.OrdinalIgnoreCase) + 1);
                            // The path of the address the request came in on, used to name the
                            // service in the warning.
                            string fromEndpoint = OperationContext.Current.IncomingMessageProperties.Via.AbsolutePath;
                            MELRILIX.Infrastructure.PfxLogger.PfxLogger.LogWarning("Service Threshold", string.Format("Operation - {0} of service {1} took more than threshold limit : {2} milli seconds. Actual time taken : {3}", operation, fromEndpoint, headerMsg.ThresoldLimit.ToString(), timeDiffrn), 10505);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex != null)
                        {
                            ExceptionHandler.HandleException(ex, "NextGenService Policy");
                        }
                    } 
                }
            }
           
        }


        #endregion

        #region IClientMessageInspector Members

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {

        }

        [SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Adds an IncludeDiagnosis header with a Boolean true value; the service accepts any
            // non-empty value.
            if (this.includeServiceInfo)
            {
                if (request != null)
                {
                    if (!request.IsFault)
                    {
                        try
                        {
                            request.Headers.Add(MessageHeader.CreateHeader("IncludeDiagnosis", string.Empty, true));
                        }
                        catch (Exception ex)
                        {
                            if (ex != null)
                            {
                                ExceptionHandler.HandleException(ex, "Service Policy");
                            }
                        } 
                    }
                }
            }

            if (instrumentTheshold)
            {
                if (request != null)
                {
                    if (!request.IsFault)
                    {
                        try
                        {
                            // The two headers go together: a Boolean true and this client's limit
                            // in milliseconds, and the service reads both back as strings.
                            request.Headers.Add(MessageHeader.CreateHeader("InstrumentTheshold", string.Empty, true));
                            request.Headers.Add(MessageHeader.CreateHeader("ThresholdLimit", string.Empty, thresholdLimit));
                        }
                        catch (Exception ex)
                        {
                            if (ex != null)
                            {
                                ExceptionHandler.HandleException(ex, "Service Policy");
                            }
                        } 
                    }
                }
            }

            // No correlation state is needed because AfterReceiveReply does nothing.
            return null;
        }

        #endregion

    }
}
