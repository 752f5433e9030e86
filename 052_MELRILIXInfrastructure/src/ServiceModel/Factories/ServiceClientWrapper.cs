/*
 * Runs a caller's delegate against a WCF service channel and decides what happens when the call
 * fails. Most public entry points get a channel from the shared serviceClientFactory (a few take
 * one from the caller), then hand it to a private or public worker overload. The ActionBehavior
 * overloads judge failures with PfxServiceTransientErrorDetectionStrategy and may ask first,
 * through a MessageBox or a ShouldRetry callback. They then replay the delegate through
 * RetryAction, which wraps it in an Incremental retry policy. The RetryBehavior overloads run the
 * call inside an OperationContextScope with a "ReTryFramework" header and pass any failure to an
 * IPfxTransientExceptionHandler, using a strategy picked by RetryStrategyType. Many paths close
 * the channel in a finally (Close, then Abort if Close throws); UseServiceAsync,
 * UseServiceRetryAsync and the bool? ShouldRetry overloads leave it open for the caller.
 */
using System;
using System.ServiceModel;
using System.Linq;
using System.ServiceModel.Channels;
using Microsoft.Practices.TransientFaultHandling;
using System.Windows.Forms;
using MELRILIX.Infrastructure.ELExtension.TransientFaultHandling;
using MELRILIX.Infrastructure.ServiceModel.Factories;
using MELRILIX.Infrastructure.CommonInstrumentation;
using MELRILIX.Infrastructure.ServiceModel.Interfaces;
using MELRILIX.Infrastructure.ServiceModel.Helpers;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace MELRILIX.Infrastructure.ServiceModel.Factories
{
    /// <summary>
    /// Static, so the only state shared between calls is the serviceClientFactory field; every
    /// other value lives in locals and closures of a single call.
    /// </summary>
    public static class ServiceClientWrapper
    {
        /// <summary>
        /// Prompt text for the MessageBox paths, used only when retryConfirmationMsg is null or
        /// empty; a caller-supplied message always takes its place.
        /// </summary>
        private const string RETRY_MESSAGE = "Unable to process the request. Do you want to retry again?";
        /// <summary>
        /// The three code strings below are never shown by this class; they are passed unchanged to
        /// ShouldRetry in the bool? overloads. CONTACTING_SERVER_MSG replaces an empty confirmation
        /// message before the first prompt there.
        /// </summary>
        private const string CONTACTING_SERVER_MSG = "101";
        /// <summary>
        /// Sent to ShouldRetry after a null answer when the background retry has already ended with
        /// an exception, that is, when the completed handler has set isTimeOut.
        /// </summary>
        private const string UNABLE_TO_CONTACTING_SERVER_MSG = "102";
        /// <summary>
        /// Sent to ShouldRetry after a null answer when the retry has not ended with an error but
        /// has no non-null result yet, either because it is still running or because it returned
        /// null.
        /// </summary>
        private const string DO_YOU_WANT_TO_EXIT_MSG = "103";
        /// <summary>
        /// One factory instance serves every overload that builds its own channel, on whatever
        /// thread calls in; nothing in this class replaces it after type initialization.
        /// </summary>
        private static IServiceClientFactory serviceClientFactory = new ServiceClientFactory();

        /// <summary>
        /// Retry asks before retrying and SilentRetry retries without asking.
        /// ReconfigureChannelRetryOnce, where the wrapper takes the channel from its factory, calls
        /// once more on a fresh channel after a communication failure. NoRetry,
        /// RetryAndShowProgress and any other value call once, with no catch.
        /// </summary>
        public enum ActionBehavior
        {
            Retry,
            NoRetry,
            SilentRetry,
            RetryAndShowProgress,
            ReconfigureChannelRetryOnce
        }
        /// <summary>
        /// Read only by the RetryBehavior overloads through GetErrorDetectionStrategy: SSO and
        /// PORTAL select their own detection strategies, and Default or any undefined value falls
        /// back to PfxServiceTransientErrorDetectionStrategy.
        /// </summary>
        public enum RetryStrategyType
        {
            Default,
            SSO,
            PORTAL
        };

        #region non RetryPolicy methods

        /// <summary>
        /// Builds a channel for the named endpoint and passes an empty confirmation message, so a
        /// Retry prompt shows RETRY_MESSAGE. endpointName also travels down so that
        /// ReconfigureChannelRetryOnce can build its replacement for the same endpoint. The private
        /// overload owns the channel from here on and closes it.
        /// </summary>
        public static TReturn UseService<TChannel, TReturn>(string endpointName, Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            return UseService<TChannel, TReturn>(code, actionInfo, actionBehavior, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, string.Empty, endpointName);
        }

        /// <summary>
        /// The channel comes from the factory's parameterless GetInstance, while endpointName keeps
        /// its empty default. A ReconfigureChannelRetryOnce replacement is therefore requested with
        /// an empty endpoint name, not through the parameterless call.
        /// </summary>
        public static TReturn UseService<TChannel, TReturn>(Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>();
            return UseService<TChannel, TReturn>(code, actionInfo, actionBehavior, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, string.Empty);
        }

        /// <summary>
        /// Same as the first endpoint overload, except that the caller chooses the Retry prompt
        /// text; an empty string still falls back to RETRY_MESSAGE.
        /// </summary>
        public static TReturn UseService<TChannel, TReturn>(string endpointName, Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, string retryConfirmationMsg, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            return UseService<TChannel, TReturn>(code, actionInfo, actionBehavior, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, retryConfirmationMsg, endpointName);
        }

        /// <summary>
        /// This method retries the service call per the PFX Managed Transient Fault Handling Service TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel">Service Link</typeparam>
        /// <typeparam name="TReturn">Return Type</typeparam>
        /// <param name="code">Service Call</param>
        /// <param name="actionInfo">Short description of call, used for logging and error handling</param>
        /// <param name="actionBehavior"></param>
        /// <param name="MaxRetry">MaxNumber of Retry Attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <param name="channel">Service Proxy</param>
        /// <returns>Service return type TReturn</returns>
        /// <remarks>
        /// This method uses a MessageBox, it should not be used going forward!,
        /// Please use the override with ShouldRetry/RetryConfirmationMsg
        /// </remarks>
        private static TReturn UseService<TChannel, TReturn>(Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel, string retryConfirmationMsg, string endpointName = "")
        {
            // returnValue starts at default(TReturn), and that is what comes back when the user
            // declines a retry. A cancelled Retry therefore returns null for reference types or 0
            // for numbers rather than throwing, and callers cannot tell it apart from a real
            // default result.
            TReturn returnValue = default(TReturn);
            // This outer try exists only for its finally, which closes the channel on every exit,
            // rethrows included. Under ReconfigureChannelRetryOnce, channel has been reassigned by
            // the time the finally runs, so it is the replacement that gets closed.
            try
            {
                // AddRetryOperationHeader works on OperationContext.Current, not on this channel.
                // The header is added only when the caller is already inside an operation context,
                // and only once, before the first attempt.
                AddRetryOperationHeader(channel);

                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    {
                        // First attempt. Only an exception thrown here reaches the transient
                        // check; exceptions from RetryAction or the MessageBox propagate unhandled
                        // through the finally.
                        returnValue = code(channel);
                    }
                    catch (Exception ex)
                    {
                        // The same strategy type drives RetryAction's policy, so an exception
                        // judged transient here is also retried there. A non-transient one goes
                        // back to the caller through throw, which keeps its stack trace.
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            if (string.IsNullOrEmpty(retryConfirmationMsg))
                                retryConfirmationMsg = RETRY_MESSAGE;
                            // Blocks the calling thread with a modal Retry/Cancel box; Cancel, or
                            // closing the box, leaves returnValue at default. With the default
                            // arguments, a call that keeps failing makes five calls in all (this
                            // one plus RetryAction's first attempt and three retries). It waits
                            // 15, 30 and 45 seconds between the retries, about 90 seconds, before
                            // the last exception escapes.
                            DialogResult result = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.RetryCancel);
                            if (result == DialogResult.Retry)
                            {
                                // RetryAction reuses the same channel object; unlike
                                // ReconfigureChannelRetryOnce, no fresh channel is built on this
                                // path.
                                returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        // SilentRetry classifies failures the same way as Retry but goes straight
                        // to RetryAction without a prompt. If the final attempt fails, or a retry
                        // hits a non-transient error, that exception reaches the caller after the
                        // channel is closed.
                        returnValue = code(channel);
                    }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.ReconfigureChannelRetryOnce)
                {
                    try
                    {
                        returnValue = code(channel);
                    }
                    catch (CommunicationException ex) when (!(ex is FaultException))
                    {
                        // Unreachable endpoints and broken connections (EndpointNotFoundException
                        // among them), not the service's own faults: the channel is dropped and
                        // the call made once more on a fresh one, which the finally closes.
                        ((IClientChannel)channel).Abort();
                        channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
                        // The second call has no catch: any exception it throws, FaultException
                        // included, propagates to the caller once the finally has closed the
                        // replacement channel.
                        returnValue = code(channel);
                    }
                }
                else
                {
                    returnValue = code(channel);
                }
                return returnValue;
            }
            finally
            {
                // The cast requires every channel to implement IClientChannel, as channels from a
                // ChannelFactory do. Close throws on a faulted or timed-out channel; Abort then
                // drops it without the closing handshake, so the caller sees the service's
                // exception rather than a close error.
                try { ((IClientChannel)channel).Close(); }
                catch (Exception) { ((IClientChannel)channel).Abort(); }
            }
        }

        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo">Plan-text information about the current action, for hadnling </param>
        /// <param name="actionBehavior"></param>
        /// <param name="ShouldRetry">Delegate for error processing routine</param>
        /// <param name="retryConfirmationMsg">Error message displayed on retry attempt</param>
        /// <param name="MaxRetry">Max number of attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <returns></returns>
        public static TReturn UseService<TChannel, TReturn>(Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, Func<string, bool> ShouldRetry, string retryConfirmationMsg, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // Uses the factory's parameterless GetInstance; the overload below closes the channel
            // when it is done.
            TChannel channel = serviceClientFactory.GetInstance<TChannel>();
            return UseService<TChannel, TReturn>(channel, code, actionInfo, actionBehavior, ShouldRetry, retryConfirmationMsg, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
        }

        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="endpointName"></param>
        /// <param name="code"></param>
        /// <param name="actionInfo">Plan-text information about the current action, for hadnling </param>
        /// <param name="actionBehavior"></param>
        /// <param name="ShouldRetry">Delegate for error processing routine</param>
        /// <param name="retryConfirmationMsg">Error message displayed on retry attempt</param>
        /// <param name="MaxRetry">Max number of attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <returns></returns>
        public static TReturn UseService<TChannel, TReturn>(string endpointName, Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, Func<string, bool> ShouldRetry, string retryConfirmationMsg, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // Endpoint-specific channel. The confirmation message is passed on as given, so
            // ShouldRetry may receive null or an empty string; only the MessageBox fallback
            // substitutes RETRY_MESSAGE.
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            return UseService<TChannel, TReturn>(channel, code, actionInfo, actionBehavior, ShouldRetry, retryConfirmationMsg, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
        }

        /// <summary>
        /// Although the channel is supplied by the caller, this overload closes it in its finally,
        /// so it cannot be reused afterwards; UseServiceAsync has the same flow but leaves the
        /// channel open. ReconfigureChannelRetryOnce is not handled here and falls to the single
        /// call at the end.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        public static TReturn UseService<TChannel, TReturn>(TChannel channel, Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, Func<string, bool> ShouldRetry, string retryConfirmationMsg, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TReturn returnValue = default(TReturn);
            try
            {
                // Runs before the behaviour check, so every ActionBehavior value gets the header
                // whenever an operation context is current.
                AddRetryOperationHeader(channel);
                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    {
                        returnValue = code(channel);
                    }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            // A non-null ShouldRetry replaces the MessageBox completely. It
                            // receives retryConfirmationMsg unchanged; true runs RetryAction, and
                            // false returns default(TReturn) without throwing.
                            if(ShouldRetry != null) 
                            {
                                bool result = ShouldRetry(retryConfirmationMsg);
                                if (result == true)
                                    returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                // This prompt is Yes/No rather than Retry/Cancel; No leaves
                                // returnValue at default and the method returns normally.
                                DialogResult result = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result == DialogResult.Yes)
                                {
                                    returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                }
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        // SilentRetry ignores both ShouldRetry and retryConfirmationMsg.
                        returnValue = code(channel);
                    }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    returnValue = code(channel);
                }
                return returnValue;
            }
            finally
            {
                // Same Close-then-Abort pattern as the other closing paths.
                try { ((IClientChannel)channel).Close(); }
                catch (Exception) { ((IClientChannel)channel).Abort(); }
            }
        }

        /// <summary>
        /// Follows the overload above step for step, but its finally is empty: the channel stays
        /// open after success or failure, and the caller must Close or Abort it. It runs
        /// synchronously on the calling thread and returns the value directly.
        /// </summary>
        public static TReturn UseServiceAsync<TChannel, TReturn>(TChannel channel, Func<TChannel, TReturn> code, string actionInfo, ActionBehavior actionBehavior, Func<string, bool> ShouldRetry, string retryConfirmationMsg, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TReturn returnValue = default(TReturn);
            try
            {
                AddRetryOperationHeader(channel);
                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    {
                        returnValue = code(channel);
                    }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            // Same ShouldRetry handling as the closing overload: true retries
                            // through RetryAction, and false returns default(TReturn) while the
                            // channel stays open.
                            if (ShouldRetry != null)
                            {
                                bool result = ShouldRetry(retryConfirmationMsg);
                                if (result == true)
                                    returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result == DialogResult.Yes)
                                {
                                    returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                }
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        returnValue = code(channel);
                    }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            // After this retry the channel is still open whether it succeeds or
                            // throws.
                            returnValue = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    returnValue = code(channel);
                }
                return returnValue;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reports actionInfo through TickRetryAction once per RetryAction call, not once per
        /// attempt. It then replays code(channel) under an Incremental policy. With MaxRetry 3,
        /// initial 15 and increment 15, the first attempt runs at once and the retries follow after
        /// waits of 15, 30 and 45 seconds.
        /// </summary>
        private static TReturn RetryAction<TChannel, TReturn>(Func<TChannel, TReturn> code, string actionInfo, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel)
        {
            MELRILIXServiceClientWrapper.TickRetryAction(actionInfo);
            TReturn result = default(TReturn);

            // TimeSpan(hours, minutes, seconds) normalizes the seconds, so 90 becomes one minute
            // thirty seconds rather than failing.
            TimeSpan initialInterval =new TimeSpan(0,0,initialIntervalSeconds);
            TimeSpan incrementalInterval = new TimeSpan(0,0,retryIncrementSeconds);

            var strategy = new Incremental(MaxRetry, initialInterval, incrementalInterval);
            // With FastFirstRetry false, the first retry also waits the full initial interval
            // instead of running immediately.
            strategy.FastFirstRetry = false;
            // ExecuteAction keeps calling InvokeCode while
            // PfxServiceTransientErrorDetectionStrategy calls the exception transient and retries
            // remain. Once either runs out, the exception from the last attempt propagates out of
            // RetryAction.
            var retryPolicy = new RetryPolicy<PfxServiceTransientErrorDetectionStrategy>(strategy);
            (retryPolicy ?? RetryPolicy.NoRetry).ExecuteAction(InvokeCode);
            // result is written only inside the local function, because ExecuteAction takes an
            // Action and returns nothing; it holds the value of the successful attempt.
            return result;

            // Captures code, channel and result, so every attempt goes through the same channel
            // instance.
            void InvokeCode()
            {
                result = code(channel);
            }
        }

        /// <summary>
        /// This method retries the service call per the PFX Managed Transient Fault Handling Service TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel">Service Link</typeparam>
        /// <param name="code">Service Call</param>
        /// <param name="actionInfo">Short description of call, used for logging and error handling</param>
        /// <param name="actionBehavior"></param>
        /// <param name="MaxRetry">MaxNumber of Retry Attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <remarks>
        /// This method uses a MessageBox, it should not be used going forward!,
        /// Please use the override with ShouldRetry/RetryConfirmationMsg
        /// </remarks>
        public static void UseService<TChannel>(string endpointName, Action<TChannel> code, string actionInfo, ActionBehavior actionBehavior, Func<string, bool> ShouldRetry, string retryConfirmationMessage, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // Despite the remark above, a non-null ShouldRetry avoids the MessageBox; the box
            // appears only when ShouldRetry is null and the behaviour is Retry.
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            UseService<TChannel>(code, actionInfo, actionBehavior, ShouldRetry, retryConfirmationMessage, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
        }

        /// <summary>
        /// Action counterpart of the closing Func overload. When ShouldRetry returns false or the
        /// user answers No, the method returns quietly without running the action again, so the
        /// caller cannot tell that the work was skipped.
        /// </summary>
        private static void UseService<TChannel>(Action<TChannel> code, string actionInfo, ActionBehavior actionBehavior, Func<string, bool> ShouldRetry, string retryConfirmationMsg, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel)
        {
            
            try
            {
                // As in the Func overloads, the header goes onto whatever operation context is
                // current, if there is one.
                AddRetryOperationHeader(channel);

                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    { code(channel); }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            // ShouldRetry gets the raw message here as well; RETRY_MESSAGE is
                            // substituted only on the MessageBox path below.
                            if (ShouldRetry != null)
                            {
                                bool result = ShouldRetry(retryConfirmationMsg);
                                if (result == true)
                                    RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result == DialogResult.Yes)
                                {
                                    RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                }
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        code(channel);
                    }
                    catch (Exception ex)
                    {
                        var errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            // Any exception escaping the retry policy propagates after the finally
                            // closes the channel.
                            RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    // Covers NoRetry, RetryAndShowProgress and ReconfigureChannelRetryOnce alike:
                    // one call, no catch.
                    code(channel);
                }
            }
            finally
            {
                try { ((IClientChannel)channel).Close(); }
                catch (Exception) { ((IClientChannel)channel).Abort(); }
            }
        }

        /// <summary>
        /// Same Incremental policy and timing as the Func version; because nothing is returned, the
        /// action's side effects are all the caller sees of a successful retry.
        /// </summary>
        private static void RetryAction<TChannel>(Action<TChannel> code, string actionInfo, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel)
        {
            // Called once when retrying begins, before any delay, whatever the number of attempts
            // that follow.
            MELRILIXServiceClientWrapper.TickRetryAction(actionInfo);

            TimeSpan initialInterval = new TimeSpan(0, 0, initialIntervalSeconds);
            TimeSpan incrementalInterval = new TimeSpan(0, 0, retryIncrementSeconds);

            var strategy = new Incremental(MaxRetry, initialInterval, incrementalInterval);
            strategy.FastFirstRetry = false;
            var retryPolicy = new RetryPolicy<PfxServiceTransientErrorDetectionStrategy>(strategy);
            (retryPolicy ?? RetryPolicy.NoRetry).ExecuteAction(InvokeCode);

            void InvokeCode()
            {
                code(channel);
            }
        }
        #endregion

        #region RetryPolicy UseService Methods

        /// <summary>
        /// Endpoint-built channel, passed to the private RetryBehavior overload with
        /// KeepChannelOpen false, so it is closed after the call and after any retries the handler
        /// makes.
        /// </summary>
        public static TReturn UseServiceRetry<TChannel, TReturn>(string endpointName, Func<TChannel, TReturn> code, string actionInfo, RetryBehavior actionBehavior, RetryStrategyType RetryStrategyMode, IPfxTransientExceptionHandler RetryOperationHandler = null , int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            return UseService<TChannel, TReturn>(channel, code, actionInfo, RetryStrategyMode, RetryOperationHandler, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, actionBehavior, false);
        }

        /// <summary>
        /// Action form of the endpoint overload; its private target always closes the channel.
        /// </summary>
        public static void UseServiceRetry<TChannel>(string endpointName, Action<TChannel> code, string actionInfo, RetryBehavior actionBehavior, RetryStrategyType RetryStrategyMode, IPfxTransientExceptionHandler RetryOperationHandler = null, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            UseService<TChannel>(channel, code, actionInfo, RetryStrategyMode, RetryOperationHandler, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, actionBehavior);
        }

        /// <summary>
        /// Uses the caller's channel but still closes it afterwards, because KeepChannelOpen is
        /// false.
        /// </summary>
        public static TReturn UseServiceRetry<TChannel, TReturn>(TChannel Channel, Func<TChannel, TReturn> code, string actionInfo, RetryBehavior actionBehavior, RetryStrategyType RetryStrategyMode, IPfxTransientExceptionHandler RetryOperationHandler = null, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            return UseService<TChannel, TReturn>(Channel, code, actionInfo, RetryStrategyMode, RetryOperationHandler, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, actionBehavior, false);
        }

        /// <summary>
        /// Passes KeepChannelOpen true, so the caller must close the channel; the call itself still
        /// runs synchronously on the calling thread.
        /// </summary>
        public static TReturn UseServiceRetryAsync<TChannel, TReturn>(TChannel Channel, Func<TChannel, TReturn> code, string actionInfo, RetryBehavior actionBehavior, RetryStrategyType RetryStrategyMode, IPfxTransientExceptionHandler RetryOperationHandler = null, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            return UseService<TChannel, TReturn>(Channel, code, actionInfo, RetryStrategyMode, RetryOperationHandler, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, actionBehavior, true);
        }

        /// <summary>
        /// Asks the factory for a channel built from endpointName and passes that one on; the
        /// private overload closes it when done.
        /// </summary>
        public static void UseServiceRetry<TChannel>(TChannel Channel, string endpointName, Action<TChannel> code, string actionInfo, RetryBehavior actionBehavior, RetryStrategyType RetryStrategyMode, IPfxTransientExceptionHandler RetryOperationHandler = null, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            UseService<TChannel>(channel, code, actionInfo, RetryStrategyMode, RetryOperationHandler, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, actionBehavior);
        }

        /// <summary>
        /// Channel-less variant: the delegate must reach the service by its own means, and nothing
        /// is opened or closed here.
        /// </summary>
        public static TReturn UseServiceRetry<TReturn>(Func<TReturn> code, string actionInfo, RetryBehavior actionBehavior, RetryStrategyType RetryStrategyMode, IPfxTransientExceptionHandler RetryOperationHandler = null, int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            return UseService<TReturn>(code, actionInfo, RetryStrategyMode, RetryOperationHandler, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, actionBehavior);
        }
        #endregion

        /// <summary>
        /// Adds the header at most once per operation context: the first call inside a scope adds
        /// it, and later calls in the same scope find it by name and skip. Any exception while
        /// inspecting or adding headers is swallowed by the empty catch, so the service call goes
        /// ahead without the header.
        /// </summary>
        private static void AddRetryOperationHeader<TChannel>(TChannel Channel)
        {
            try
            {
                // The lookup compares Name only, not namespace. The header written below has the
                // name "ReTryFramework", an empty namespace and the value "Retry".
                bool AddHeader = (OperationContext.Current != null && OperationContext.Current.OutgoingMessageHeaders != null
                    && OperationContext.Current.OutgoingMessageHeaders.Where(header => header.Name == "ReTryFramework").FirstOrDefault() == null);
                if (AddHeader)
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ReTryFramework", "", "Retry"));
                }
            }
            catch
            {
            }
        }

        #region ExtendedRetryPolicy UseService Methods        

        /// <summary>
        /// The call runs inside an OperationContextScope on the channel, so
        /// OperationContext.Current is this channel's context while the header is added and the
        /// message is sent; the channel must implement IContextChannel. The scope is disposed as
        /// the exception leaves the using block, before the catch runs, so any retries by the
        /// handler run outside it.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        private static TReturn UseService<TChannel, TReturn>(TChannel channel, Func<TChannel, TReturn> code, string actionInfo,
            RetryStrategyType RetryStrategyMode,
            IPfxTransientExceptionHandler RetryOperationHandler,
            int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, RetryBehavior retryBehavior, bool KeepChannelOpen)
        {
            TReturn result = default(TReturn);
            try
            {
                try
                {
                    //This is using the proxy directly
                    using (new OperationContextScope((IContextChannel)channel))
                    {
                        AddRetryOperationHeader(channel);
                        result = code(channel);
                    }
                }
                catch (Exception ex)
                {
                    // RetryAndShowProgress rethrows the first exception unchanged; every other
                    // RetryBehavior value hands it to the handler.
                    if (retryBehavior != RetryBehavior.RetryAndShowProgress)
                    {
                        // A null handler is replaced by a new PfxTransientExceptionHandler for
                        // this failure only.
                        var errorHandler = GetDefaultHandler(RetryOperationHandler);
                        var errorDetectionStrategy = GetErrorDetectionStrategy(RetryStrategyMode);
                        // Called before HandleException, so it happens once per failed call,
                        // whatever the handler then decides.
                        MELRILIXServiceClientWrapper.TickRetryAction(actionInfo);
                        // The handler receives the original exception, the chosen strategy, the
                        // same channel and the retry settings. Whether it retries, how long it
                        // waits and whether it returns or throws are decided there, and its return
                        // value becomes this method's result.
                        result = errorHandler.HandleException<TChannel, TReturn>(code, ex, errorDetectionStrategy, retryBehavior, channel,
                                                                                                MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                    }
                    else
                        throw;
                }
            }
            finally
            {
                // KeepChannelOpen is true only when reached through UseServiceRetryAsync; every
                // other route closes the channel, even when the handler throws.
                if (!KeepChannelOpen)
                    CloseChannel(channel);
            }

            return result;
        }

        /// <summary>
        /// This version does not attempt to connect to the channel
        /// </summary>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo"></param>
        /// <param name="RetryStrategyMode"></param>
        /// <param name="RetryOperationHandler"></param>
        /// <param name="MaxRetry"></param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <param name="retryBehavior"></param>
        /// <returns></returns>
        private static TReturn UseService<TReturn>(Func<TReturn> code, string actionInfo,
            RetryStrategyType RetryStrategyMode,
            IPfxTransientExceptionHandler RetryOperationHandler,
            int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, RetryBehavior retryBehavior)
        {
            // No channel, scope or header: the delegate is called directly, so there is nothing to
            // close and the empty finally does nothing.
            TReturn result = default(TReturn);
            try
            {
                {
                    result = code();
                }
            }
            catch (Exception ex)
            {
                if (retryBehavior != RetryBehavior.RetryAndShowProgress)
                {
                    var errorHandler = GetDefaultHandler(RetryOperationHandler);
                    var errorDetectionStrategy = GetErrorDetectionStrategy(RetryStrategyMode);
                    // Uses the channel-less HandleException overload; as above, the handler's
                    // return value or exception becomes the outcome.
                    MELRILIXServiceClientWrapper.TickRetryAction(actionInfo); result = errorHandler.HandleException<TReturn>(code, ex, errorDetectionStrategy, retryBehavior,MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                }
                else
                    throw;
            }
            finally
            { 
            }
            return result;
        }

        /// <summary>
        /// Action variant of the scoped call; unlike the Func variant it has no keep-open option
        /// and always closes the channel.
        /// </summary>
        private static void UseService<TChannel>(TChannel channel, Action<TChannel> code, string actionInfo,
            RetryStrategyType RetryStrategyMode,
            IPfxTransientExceptionHandler RetryOperationHandler,
            int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, RetryBehavior retryBehavior)
        {
            try
            {
                try
                {
                    using (new OperationContextScope((IContextChannel)channel))
                    {
                        AddRetryOperationHeader(channel);
                        // The header is added inside the scope, so it rides on this call's
                        // outgoing message.
                        code(channel);
                    }
                }
                catch (Exception ex)
                {
                    if ( retryBehavior != RetryBehavior.RetryAndShowProgress)
                    {
                        var errorHandler = GetDefaultHandler(RetryOperationHandler);
                        var errorDetectionStrategy = GetErrorDetectionStrategy(RetryStrategyMode);
                        // The handler's retries run after the scope has been disposed.
                        MELRILIXServiceClientWrapper.TickRetryAction(actionInfo); errorHandler.HandleException<TChannel>(code, ex, errorDetectionStrategy, retryBehavior, channel,
                                                                                                 MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                    }
                    else
                        throw;
                }
            }
            finally
            { 
                CloseChannel(channel); 
            }
        }

        /// <summary>
        /// A new strategy instance on each call; SSO and PORTAL each map to their own type, and
        /// every other value falls through to the general strategy.
        /// </summary>
        private static ITransientErrorDetectionStrategy GetErrorDetectionStrategy(RetryStrategyType RetryStrategyMode)
        {
            ITransientErrorDetectionStrategy errorDetectionStrategy;
            if (RetryStrategyMode == RetryStrategyType.SSO)
                errorDetectionStrategy = new PfxSSOServiceTransientErrorDetectionStrategy();
            else if (RetryStrategyMode == RetryStrategyType.PORTAL)
                errorDetectionStrategy = new PfxPortalServiceTEDetectionStrategy();
            else
                errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();

            return errorDetectionStrategy;
        }

        /// <summary>
        /// Shared by the RetryBehavior overloads; Close on a faulted channel throws, and Abort is
        /// the fallback.
        /// </summary>
        private static void CloseChannel<TChannel>(TChannel channel)
        {
            try {((IClientChannel)channel).Close();}
            catch (Exception) { ((IClientChannel)channel).Abort(); }            
        }

        /// <summary>
        /// A supplied handler is used as is and may be shared across calls and threads; only a null
        /// gets a fresh default instance.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        private static IPfxTransientExceptionHandler GetDefaultHandler(IPfxTransientExceptionHandler inputHandler)
        {
            if (inputHandler == null)
                return new PfxTransientExceptionHandler();
            else
                return inputHandler;

        }
        #endregion


        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo">Plan-text information about the current action, for hadnling </param>
        /// <param name="actionBehavior"></param>
        /// <param name="ShouldRetry">Delegate for error processing routine</param>
        /// <param name="retryConfirmationMsg">Error message displayed on retry attempt</param>
        /// <param name="MaxRetry">Max number of attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        public static TReturn UseService<TChannel, TReturn>(TChannel channel, Func<TChannel, TReturn> code, string actionInfo,
            ActionBehavior actionBehavior,
            Func<string, bool?> ShouldRetry,
            string retryConfirmationMsg,
            Action CloseMSG,
            int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // No header is added and the finally is empty, so the channel is never closed here. In
            // the Retry branch with a ShouldRetry callback, the retry runs on a BackgroundWorker
            // while ShouldRetry prompts on the calling thread, and the answer can end the whole
            // process.
            TReturn result = default(TReturn);

            try
            {
                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    {
                        // FaultException is caught first and everything else by the sibling catch
                        // below; both run the same logic. An exception thrown inside the
                        // FaultException clause is not caught by catch (Exception) and propagates
                        // to the caller.
                        result = code(channel);
                    }
                    catch (FaultException fex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(fex))
                        {
                            if (ShouldRetry != null)
                            {
                                // An empty message becomes the code string CONTACTING_SERVER_MSG;
                                // RETRY_MESSAGE is used only on the MessageBox path.
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                {
                                    retryConfirmationMsg = CONTACTING_SERVER_MSG;
                                }
                                // result1 starts true, so the loop body runs at least once. A null
                                // answer either returns or leads to a second prompt, a false
                                // answer ends the process, and a true answer loops. The loop is
                                // therefore left only by returning the retry's result or through
                                // Environment.Exit.
                                bool? result1 = true;
                                // isTimeOut is set by the completed handler when the worker threw,
                                // meaning RetryAction ran out of retries or hit a non-transient
                                // error. isCompleted is set when it finished without an exception.
                                bool isTimeOut = false;
                                bool isCompleted = false;
                                while (result1 == true)
                                {
                                    // Each round builds a new worker, and so a new RetryAction
                                    // with its own Incremental policy and its own TickRetryAction.
                                    BackgroundWorker retryWorker = new BackgroundWorker();
                                    // RunWorkerCompleted is raised through the
                                    // SynchronizationContext captured at RunWorkerAsync. On a UI
                                    // thread it therefore runs only while that thread pumps
                                    // messages, for example inside a modal prompt shown by
                                    // ShouldRetry. Either outcome ends by calling CloseMSG.
                                    retryWorker.RunWorkerCompleted += (sender, eventArgs) =>
                                    {
                                        if (null == eventArgs.Error)
                                        {
                                            // eventArgs.Result holds the boxed value returned by
                                            // DoWork; the cast restores TReturn.
                                            result = (TReturn)eventArgs.Result;
                                            isCompleted = true;
                                        }
                                        else
                                            isTimeOut = true;
                                        CloseMSG();
                                    };
                                    // DoWork runs on a thread-pool thread, so code(channel) runs
                                    // there, alongside the ShouldRetry prompt on the caller's
                                    // thread.
                                    retryWorker.DoWork += (sender, eventArgs) =>
                                    {
                                        eventArgs.Result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                    };
                                    retryWorker.RunWorkerAsync();

                                    // Called straight after the worker starts, so the prompt is up
                                    // while the retry runs. true means go round again, false means
                                    // terminate, and null means decide from how the worker has
                                    // ended so far.
                                    result1 = ShouldRetry(retryConfirmationMsg);//Sample Usage (controller.ShowError(retryConfirmationMsg))

                                    if (!result1.HasValue)
                                    {
                                        // For a value-type TReturn the null test always passes
                                        // once isCompleted is set, so an int 0 is returned. A
                                        // reference-type retry that completed with null falls
                                        // through to the DO_YOU_WANT_TO_EXIT_MSG prompt instead.
                                        if (!isTimeOut && isCompleted && null != result)
                                        {
                                            return result;
                                        }
                                        if (isTimeOut)
                                        {
                                           result1 = ShouldRetry(UNABLE_TO_CONTACTING_SERVER_MSG);
                                        }
                                        else
                                        {
                                           result1 = ShouldRetry(DO_YOU_WANT_TO_EXIT_MSG);
                                        }

                                        // A null or false answer to the follow-up prompt ends the
                                        // process with exit code 0, and control never returns to
                                        // the caller. A true answer clears isTimeOut and starts
                                        // another round with a new worker.
                                        if (result1 == null || result1.Value == false)
                                        {
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            isTimeOut = false;
                                        }
                                    }
                                    else if (result1.Value == false)
                                    {
                                        // CancelAsync throws InvalidOperationException unless
                                        // WorkerSupportsCancellation is set first. It only sets
                                        // CancellationPending, and Environment.Exit then ends the
                                        // process.
                                        retryWorker.WorkerSupportsCancellation = true;
                                        retryWorker.CancelAsync();
                                        System.Environment.Exit(0);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                // With no ShouldRetry there is no worker and no CloseMSG: a modal
                                // Yes/No box, then a synchronous RetryAction on the calling
                                // thread.
                                DialogResult result2 = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result2 == DialogResult.Yes)
                                {
                                    result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                }
                            }
                        }
                        else
                            throw;
                    }
                    catch (Exception ex)
                    {
                        // Same prompt loop for every exception that is not a FaultException;
                        // non-transient ones are rethrown with their stack trace.
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            if (ShouldRetry != null)
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                {
                                    // Same empty-message substitution as in the FaultException
                                    // clause.
                                    retryConfirmationMsg = CONTACTING_SERVER_MSG;
                                }
                                bool? result1 = true;
                                bool isTimeOut = false;
                                bool isCompleted = false;
                                while (result1 == true)
                                {
                                    BackgroundWorker retryWorker = new BackgroundWorker();
                                    retryWorker.RunWorkerCompleted += (sender, eventArgs) =>
                                    {
                                        if (null == eventArgs.Error)
                                        {
                                            result = (TReturn)eventArgs.Result;
                                            isCompleted = true;
                                        }
                                        else
                                            isTimeOut = true;
                                        CloseMSG();
                                    };
                                    retryWorker.DoWork += (sender, eventArgs) =>
                                    {
                                        eventArgs.Result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                    };
                                    retryWorker.RunWorkerAsync();

                                    // Same three-way reading of the answer as above.
                                    result1 = ShouldRetry(retryConfirmationMsg);//Sample Usage (controller.ShowError(retryConfirmationMsg))

                                    if (!result1.HasValue)
                                    {
                                        if (!isTimeOut && isCompleted && null != result)
                                        {
                                            return result;
                                        }
                                        if (isTimeOut)
                                        {
                                            result1 = ShouldRetry(UNABLE_TO_CONTACTING_SERVER_MSG);
                                        }
                                        else
                                        {
                                            result1 = ShouldRetry(DO_YOU_WANT_TO_EXIT_MSG);
                                        }

                                        if (result1 == null || result1.Value == false)
                                        {
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            isTimeOut = false;
                                        }
                                    }
                                    else if (result1.Value == false)
                                    {
                                        retryWorker.WorkerSupportsCancellation = true;
                                        retryWorker.CancelAsync();
                                        // A false answer here, too, ends the process after
                                        // requesting cancellation.
                                        System.Environment.Exit(0);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // MessageBox fallback, identical to the FaultException clause.
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result2 = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result2 == DialogResult.Yes)
                                {
                                    result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                                }
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        // SilentRetry uses no prompt, worker or CloseMSG; the retry runs
                        // synchronously, and any exception from it reaches the caller.
                        result = code(channel);
                    }
                    catch (Exception ex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    // Any other behaviour makes one call; ShouldRetry and CloseMSG are not called
                    // on this path.
                    result = code(channel);
                }
                return result;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo">Plan-text information about the current action, for hadnling </param>
        /// <param name="actionBehavior"></param>
        /// <param name="ShouldRetry">Delegate for error processing routine</param>
        /// <param name="retryConfirmationMsg">Error message displayed on retry attempt</param>
        /// <param name="MaxRetry">Max number of attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        public static TReturn UseService<TReturn>(Func<TReturn> code, string actionInfo,
            ActionBehavior actionBehavior,
            Func<string, bool?> ShouldRetry,
            string retryConfirmationMsg,
            Action CloseMSG,
            int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // Same flow as the channel overload above, but the delegate takes no arguments, so
            // retries go through RetryAction<TReturn>. Nothing here opens, scopes or closes a
            // channel.
            TReturn result = default(TReturn);

            try
            {
                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    {
                        // An exception from this first call decides between the FaultException
                        // clause, the general clause and rethrowing.
                        result = code();
                    }
                    catch (FaultException fex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(fex))
                        {
                            if (ShouldRetry != null)
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                {
                                    retryConfirmationMsg = CONTACTING_SERVER_MSG;
                                }
                                bool? result1 = true;
                                bool isTimeOut = false;
                                bool isCompleted = false;
                                while (result1 == true)
                                {
                                    // One worker per round, each running a fresh channel-less
                                    // RetryAction.
                                    BackgroundWorker retryWorker = new BackgroundWorker();
                                    retryWorker.RunWorkerCompleted += (sender, eventArgs) =>
                                    {
                                        if (null == eventArgs.Error)
                                        {
                                            result = (TReturn)eventArgs.Result;
                                            isCompleted = true;
                                        }
                                        else
                                            isTimeOut = true;
                                        CloseMSG();
                                    };
                                    retryWorker.DoWork += (sender, eventArgs) =>
                                    {
                                        // The retry runs on a thread-pool thread, so the delegate
                                        // must tolerate running off the calling thread.
                                        eventArgs.Result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                                    };
                                    retryWorker.RunWorkerAsync();

                                    // true starts another round, false exits the process, and null
                                    // inspects isTimeOut and isCompleted.
                                    result1 = ShouldRetry(retryConfirmationMsg);//Sample Usage (controller.ShowError(retryConfirmationMsg))

                                    if (!result1.HasValue)
                                    {
                                        // A value-type TReturn always passes the null test once
                                        // the worker has completed.
                                        if (!isTimeOut && isCompleted && null != result)
                                        {
                                            return result;
                                        }
                                        if (isTimeOut)
                                        {
                                            result1 = ShouldRetry(UNABLE_TO_CONTACTING_SERVER_MSG);
                                        }
                                        else
                                        {
                                            result1 = ShouldRetry(DO_YOU_WANT_TO_EXIT_MSG);
                                        }

                                        // A null or false answer here also ends the process with
                                        // exit code 0.
                                        if (result1 == null || result1.Value == false)
                                        {
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            isTimeOut = false;
                                        }
                                    }
                                    else if (result1.Value == false)
                                    {
                                        retryWorker.WorkerSupportsCancellation = true;
                                        retryWorker.CancelAsync();
                                        System.Environment.Exit(0);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result2 = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result2 == DialogResult.Yes)
                                {
                                    // The MessageBox path runs the channel-less RetryAction
                                    // synchronously; No leaves result at default.
                                    result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                                }
                            }
                        }
                        else
                            throw;
                    }
                    catch (Exception ex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            if (ShouldRetry != null)
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                {
                                    // Empty messages become CONTACTING_SERVER_MSG, as in the
                                    // FaultException clause.
                                    retryConfirmationMsg = CONTACTING_SERVER_MSG;
                                }
                                bool? result1 = true;
                                bool isTimeOut = false;
                                bool isCompleted = false;
                                while (result1 == true)
                                {
                                    BackgroundWorker retryWorker = new BackgroundWorker();
                                    retryWorker.RunWorkerCompleted += (sender, eventArgs) =>
                                    {
                                        if (null == eventArgs.Error)
                                        {
                                            result = (TReturn)eventArgs.Result;
                                            isCompleted = true;
                                        }
                                        else
                                            isTimeOut = true;
                                        CloseMSG();
                                    };
                                    retryWorker.DoWork += (sender, eventArgs) =>
                                    {
                                        // Same background retry for non-fault exceptions.
                                        eventArgs.Result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                                    };
                                    retryWorker.RunWorkerAsync();

                                    result1 = ShouldRetry(retryConfirmationMsg);//Sample Usage (controller.ShowError(retryConfirmationMsg))

                                    if (!result1.HasValue)
                                    {
                                        if (!isTimeOut && isCompleted && null != result)
                                        {
                                            return result;
                                        }
                                        if (isTimeOut)
                                        {
                                            result1 = ShouldRetry(UNABLE_TO_CONTACTING_SERVER_MSG);
                                        }
                                        else
                                        {
                                            result1 = ShouldRetry(DO_YOU_WANT_TO_EXIT_MSG);
                                        }

                                        if (result1 == null || result1.Value == false)
                                        {
                                            // Exit path after a declined follow-up prompt.
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            isTimeOut = false;
                                        }
                                    }
                                    else if (result1.Value == false)
                                    {
                                        retryWorker.WorkerSupportsCancellation = true;
                                        retryWorker.CancelAsync();
                                        System.Environment.Exit(0);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result2 = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result2 == DialogResult.Yes)
                                {
                                    // The explicit type argument selects the same channel-less
                                    // RetryAction overload as the FaultException clause.
                                    result = RetryAction<TReturn>(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                                }
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        result = code();
                    }
                    catch (Exception ex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            // Synchronous retry; the last attempt's exception reaches the caller.
                            result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    // One call for NoRetry, RetryAndShowProgress and ReconfigureChannelRetryOnce.
                    result = code();
                }
                return result;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TInput"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo">Plan-text information about the current action, for hadnling </param>
        /// <param name="actionBehavior"></param>
        /// <param name="ShouldRetry">Delegate for error processing routine</param>
        /// <param name="retryConfirmationMsg">Error message displayed on retry attempt</param>
        /// <param name="MaxRetry">Max number of attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        public static TReturn UseService<TChannel, TInput, TReturn>(TChannel channel, TInput input, Func<TChannel, TInput, TReturn> code, string actionInfo,
            ActionBehavior actionBehavior,
            Func<string, bool?> ShouldRetry,
            string retryConfirmationMsg,
            Action CloseMSG,
            int MaxRetry = 3, int initialIntervalSeconds = 15, int retryIncrementSeconds = 15)
        {
            // input is passed unchanged to every attempt, so the same object is seen by the first
            // call, the background worker thread and each retry. As in the other bool? overloads,
            // the channel is left open.
            TReturn result = default(TReturn);

            try
            {
                if (actionBehavior == ActionBehavior.Retry)
                {
                    try
                    {
                        // The first call gets both the channel and the input; its exception
                        // selects the handling path below.
                        result = code(channel, input);
                    }
                    catch (FaultException fex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(fex))
                        {
                            if (ShouldRetry != null)
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                {
                                    retryConfirmationMsg = CONTACTING_SERVER_MSG;
                                }
                                bool? result1 = true;
                                bool isTimeOut = false;
                                bool isCompleted = false;
                                while (result1 == true)
                                {
                                    // Each round builds a new worker, which captures channel and
                                    // input again.
                                    BackgroundWorker retryWorker = new BackgroundWorker();
                                    retryWorker.RunWorkerCompleted += (sender, eventArgs) =>
                                    {
                                        if (null == eventArgs.Error)
                                        {
                                            result = (TReturn)eventArgs.Result;
                                            isCompleted = true;
                                        }
                                        else
                                            isTimeOut = true;
                                        CloseMSG();
                                    };
                                    retryWorker.DoWork += (sender, eventArgs) =>
                                    {
                                        // The three-argument RetryAction keeps passing the same
                                        // channel and input on every attempt.
                                        eventArgs.Result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, input);
                                    };
                                    retryWorker.RunWorkerAsync();

                                    // Same reading of the answer: true loops, false exits, and
                                    // null checks the worker's state.
                                    result1 = ShouldRetry(retryConfirmationMsg);//Sample Usage (controller.ShowError(retryConfirmationMsg))

                                    if (!result1.HasValue)
                                    {
                                        if (!isTimeOut && isCompleted && null != result)
                                        {
                                            return result;
                                        }
                                        if (isTimeOut)
                                        {
                                            result1 = ShouldRetry(UNABLE_TO_CONTACTING_SERVER_MSG);
                                        }
                                        else
                                        {
                                            result1 = ShouldRetry(DO_YOU_WANT_TO_EXIT_MSG);
                                        }

                                        // A declined follow-up prompt ends the process.
                                        if (result1 == null || result1.Value == false)
                                        {
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            isTimeOut = false;
                                        }
                                    }
                                    else if (result1.Value == false)
                                    {
                                        retryWorker.WorkerSupportsCancellation = true;
                                        retryWorker.CancelAsync();
                                        System.Environment.Exit(0);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result2 = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result2 == DialogResult.Yes)
                                {
                                    // Synchronous retry on the MessageBox path.
                                    result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, input);
                                }
                            }
                        }
                        else
                            throw;
                    }
                    catch (Exception ex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            if (ShouldRetry != null)
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                {
                                    retryConfirmationMsg = CONTACTING_SERVER_MSG;
                                }
                                bool? result1 = true;
                                bool isTimeOut = false;
                                bool isCompleted = false;
                                while (result1 == true)
                                {
                                    BackgroundWorker retryWorker = new BackgroundWorker();
                                    retryWorker.RunWorkerCompleted += (sender, eventArgs) =>
                                    {
                                        if (null == eventArgs.Error)
                                        {
                                            result = (TReturn)eventArgs.Result;
                                            isCompleted = true;
                                        }
                                        else
                                            isTimeOut = true;
                                        CloseMSG();
                                    };
                                    retryWorker.DoWork += (sender, eventArgs) =>
                                    {
                                        // Background retry for non-fault exceptions, with the same
                                        // channel and input.
                                        eventArgs.Result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, input);
                                    };
                                    retryWorker.RunWorkerAsync();

                                    result1 = ShouldRetry(retryConfirmationMsg);//Sample Usage (controller.ShowError(retryConfirmationMsg))

                                    if (!result1.HasValue)
                                    {
                                        if (!isTimeOut && isCompleted && null != result)
                                        {
                                            return result;
                                        }
                                        if (isTimeOut)
                                        {
                                            result1 = ShouldRetry(UNABLE_TO_CONTACTING_SERVER_MSG);
                                        }
                                        else
                                        {
                                            result1 = ShouldRetry(DO_YOU_WANT_TO_EXIT_MSG);
                                        }

                                        if (result1 == null || result1.Value == false)
                                        {
                                            System.Environment.Exit(0);
                                        }
                                        else
                                        {
                                            isTimeOut = false;
                                        }
                                    }
                                    else if (result1.Value == false)
                                    {
                                        retryWorker.WorkerSupportsCancellation = true;
                                        retryWorker.CancelAsync();
                                        // A false answer terminates the process after requesting
                                        // cancellation.
                                        System.Environment.Exit(0);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(retryConfirmationMsg))
                                    retryConfirmationMsg = RETRY_MESSAGE;
                                DialogResult result2 = MessageBox.Show(retryConfirmationMsg, "Failure", MessageBoxButtons.YesNo);
                                if (result2 == DialogResult.Yes)
                                {
                                    result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, input);
                                }
                            }
                        }
                        else
                            throw;
                    }
                }
                else if (actionBehavior == ActionBehavior.SilentRetry)
                {
                    try
                    {
                        // SilentRetry retries synchronously with the same input.
                        result = code(channel, input);
                    }
                    catch (Exception ex)
                    {
                        PfxServiceTransientErrorDetectionStrategy errorDetectionStrategy = new PfxServiceTransientErrorDetectionStrategy();
                        if (errorDetectionStrategy.IsTransient(ex))
                        {
                            result = RetryAction(code, actionInfo, MaxRetry, initialIntervalSeconds, retryIncrementSeconds, channel, input);
                        }
                        else
                            throw;
                    }
                }
                else
                {
                    // A single call for the remaining behaviours.
                    result = code(channel, input);
                }
                return result;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo">Plan-text information about the current action, for hadnling </param>
        /// <param name="MaxRetry">Max number of attempts</param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <returns></returns>
        private static TReturn RetryAction<TReturn>(Func<TReturn> code, string actionInfo, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds)
        {
            // Same Incremental timing as the channel version: with the defaults, waits of 15, 30
            // and 45 seconds before the three retries. TickRetryAction runs once before the first
            // attempt.
            MELRILIXServiceClientWrapper.TickRetryAction(actionInfo);
            TReturn result = default(TReturn);

            TimeSpan initialInterval = new TimeSpan(0, 0, initialIntervalSeconds);
            TimeSpan incrementalInterval = new TimeSpan(0, 0, retryIncrementSeconds);

            var strategy = new Incremental(MaxRetry, initialInterval, incrementalInterval);
            strategy.FastFirstRetry = false;
            // The detection strategy is fixed to the general Pfx type here; RetryStrategyType does
            // not affect this path.
            var retryPolicy = new RetryPolicy<PfxServiceTransientErrorDetectionStrategy>(strategy);
            (retryPolicy ?? RetryPolicy.NoRetry).ExecuteAction(InvokeCode);
            return result;

            void InvokeCode()
            {
                // The closure writes result; if every attempt fails, the last exception leaves
                // ExecuteAction and result is never returned.
                result = code();
            }
        }

        /// <summary>
        /// Executes a call using the PFX Transient Fault Handling Service Retry Policy using the Pfx TE detection strategy
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TInput"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <param name="actionInfo"></param>
        /// <param name="MaxRetry"></param>
        /// <param name="initialIntervalSeconds"></param>
        /// <param name="retryIncrementSeconds"></param>
        /// <param name="channel">Service Proxy</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO: Review suppression.")]
        private static TReturn RetryAction<TChannel, TInput, TReturn>(Func<TChannel, TInput, TReturn> code, string actionInfo, int MaxRetry, int initialIntervalSeconds, int retryIncrementSeconds, TChannel channel, TInput input)
        {
            // Same policy and timing as the other RetryAction overloads; channel and input are
            // captured once and reused on every attempt.
            MELRILIXServiceClientWrapper.TickRetryAction(actionInfo);
            TReturn result = default(TReturn);

            TimeSpan initialInterval = new TimeSpan(0, 0, initialIntervalSeconds);
            TimeSpan incrementalInterval = new TimeSpan(0, 0, retryIncrementSeconds);

            var strategy = new Incremental(MaxRetry, initialInterval, incrementalInterval);
            strategy.FastFirstRetry = false;
            var retryPolicy = new RetryPolicy<PfxServiceTransientErrorDetectionStrategy>(strategy);
            (retryPolicy ?? RetryPolicy.NoRetry).ExecuteAction(InvokeCode);
            return result;

            void InvokeCode()
            {
                // Each attempt calls the delegate with the same channel and input objects.
                result = code(channel, input);
            }
        }

        #region ServiceClientFactory's UIService methods

        /// <summary>
        /// Executes the service call and closes the client's channel 
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="code"></param>
        /// <returns></returns>
        public static TReturn UseService<TChannel, TReturn>(Func<TChannel, TReturn> code)
        {
            // Passes an empty endpoint name to GetInstance(endpointName), unlike the
            // ActionBehavior overload that calls the parameterless GetInstance.
            return UseService<TChannel, TReturn>(string.Empty, code);
        }
        /// <summary>
        /// A plain call: no header, no retry and no catch. Any exception propagates once the
        /// finally has closed the channel.
        /// </summary>
        public static TReturn UseService<TChannel, TReturn>(string endpointName, Func<TChannel, TReturn> code) 
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            try
            {
                return code(channel);
            }
            finally
            {
                try { ((IClientChannel)channel).Close(); }
                catch (Exception) { ((IClientChannel)channel).Abort(); }
            }
        }
        /// <summary>
        /// Executes the service call and closes the client's channel 
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="code"></param>
        public static void UseService<TChannel>(Action<TChannel> code)
        {
            // Also passes an empty endpoint name through the named overload.
            UseService<TChannel>(string.Empty,code);
        }
        /// <summary>
        /// Action form of the plain call, with the same close-then-abort cleanup.
        /// </summary>
        public static void UseService<TChannel>(string endpointName,Action<TChannel> code)
        {
            TChannel channel = serviceClientFactory.GetInstance<TChannel>(endpointName);
            
            try
            {
                code(channel);
            }
            finally
            {
                try { ((IClientChannel)channel).Close(); }
                catch (Exception) { ((IClientChannel)channel).Abort(); }
            }
        }

        /// <summary>
        /// This method creates a service client instance for the given service contract,
        /// the retry strategy for the end-point will be used to create the client and the returned proxy object  will be the first
        /// end-point enlisted, Use the other overload method i.e., GetServiceClient(string endpointName) to get a client instance for specific endpoint.
        /// The caller needs to close the connection after done with the proxy else the connection will remain open until the
        /// application is closed
        /// </summary>
        /// <typeparam name="TServiceContract">Method is generic method and you need to define generic arguments where TServiceContract is a the service contract</typeparam>
        /// <returns> IServiceClient </returns>
        public static IServiceClient GetServiceClient<TServiceContract>()
        {
            // Delegates to the shared factory; unlike UseService, nothing here closes the client
            // it returns.
            return serviceClientFactory.GetServiceClient<TServiceContract>();
        }

        /// <summary>
        /// This method creates a service client instance for the given service contract,
        /// the retry strategy for the end-point will be used to create the client and the returned proxy object  will be 
        /// using the retry strategy with the respect to the the given endpoint.
        /// The caller needs to close the connection after done with the proxy else the connection will remain open until the
        /// application is closed
        /// </summary>
        /// <typeparam name="TServiceContract">Method is generic method and you need to define generic arguments where TServiceContract is a the service contract</typeparam>
        /// <param name="endpointName">End point name for the service client i.e., binding configuration name from the configuration file</param>
        /// <returns> IServiceClient </returns>
        public static IServiceClient GetServiceClient<TServiceContract>(string endpointName)
        {
            // Endpoint-specific version of the same passthrough; the caller owns the returned
            // client.
            return serviceClientFactory.GetServiceClient<TServiceContract>(endpointName);
        }
        #endregion
    }
}
