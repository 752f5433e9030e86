/*
 * Wraps a single Activity for one traced operation. The constructor captures the holder's
 * ActivitySource, the options, the trace name and method-info tags. Begin starts the activity at
 * most once, optionally inside a given trace id, and then enriches it with tags. The SetTag
 * overloads add lower-cased serialized values, and OnException marks the activity as an error. End
 * and Dispose stop and dispose it. Most members do nothing while no Activity exists.
 */
using Microsoft.Extensions.Logging;

using OpenTelemetry.Trace;

using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text.Json;

using ELDETEC.OpenTelemetry.Shared.Extensions;
using ELDETEC.OpenTelemetry.Shared.Providers;

namespace ELDETEC.OpenTelemetry.Shared.Util
{
    public abstract class WKTracerBase : IDisposable
    {
        protected readonly ActivitySource activitySource;
        protected readonly WKInstrumentationOptions wkInstrumentationOptions;
        public Activity Activity { get; protected set; }
        public string TraceName { get; set; }

        readonly NameValueCollection _methodInfo = new NameValueCollection();

        protected WKTracerBase(string traceName, WKInstrumentationOptions wkInstrumentationOptions,
            WKInstrumentationActivitySource wkInstrumentationActivitySource, Type type = null, string caller = "")
        {
            // The source is read now. If the holder has not yet created it, this stays null and
            // Begin never starts an activity on this instance.
            this.activitySource = wkInstrumentationActivitySource?.ActivitySource;
            this.wkInstrumentationOptions = wkInstrumentationOptions;
            TraceName = traceName;
            SetMethodInfo(type, caller);
        }

        public void Begin(ActivityKind kind)
        {
            Begin(kind, string.Empty);
        }


        /// <summary>
        /// Nothing happens when there is no source, an activity was already started here, or the
        /// options suppress instrumentation. A non-blank parentId must be a 32-hex-character trace
        /// id; otherwise CreateFromString throws, and the exception reaches the caller.
        /// </summary>
        public virtual void Begin(ActivityKind kind, string parentId)
        {
            //Check Activiy Null and Option request suppress
            if (activitySource is null || Activity is not null || wkInstrumentationOptions.SuppressWKInstrumentation(null))
                return;

            if (string.IsNullOrWhiteSpace(parentId))
            {
                try
                {
                    // StartActivity returns null when no listener wants the activity;
                    // TryEnrichActivity then returns at once.
                    this.Activity = activitySource.StartActivity(TraceName, kind);
                }
                catch (Exception ex)
                {
                    OtlpLogger.Logger.LogError(ex, "Activity source is not initialized");
                    return;
                }
            }
            else
            {
                // The new activity joins the given trace under a freshly random parent span id and
                // is marked Recorded.
                var activityContext = new ActivityContext(
                    ActivityTraceId.CreateFromString(parentId.AsSpan()),
                    ActivitySpanId.CreateRandom(),
                    ActivityTraceFlags.Recorded);

                this.Activity = activitySource.StartActivity(TraceName, kind, activityContext);
            }

            TryEnrichActivity();
        }


        /// <summary>
        /// An activity that is not fully requested by sampling gets no tags. Sources are merged in
        /// order: Enrich output, CommonData, trace ids, then method info. A key repeated across
        /// them holds several values in the collection.
        /// </summary>
        protected void TryEnrichActivity()
        {
            //Check Activiy Null and  IsAllDataRequested
            if (Activity is null || !Activity.IsAllDataRequested)
                return;

            NameValueCollection tagCollectionn = new NameValueCollection();
            try
            {
                //Add options.Enrich and wkInstrumentationOptions.CommonData after prepared Activity for Endpoint Enrich change if neccessary
                tagCollectionn.Add(wkInstrumentationOptions.Enrich());
                tagCollectionn.Add(wkInstrumentationOptions.CommonData);

                // TraceId is a struct, so this check passes exactly when Activity.Current is
                // non-null.
                if (Activity.Current?.TraceId is not null)
                    tagCollectionn.Add("traceid", Activity.Current.TraceId.ToString());

                // A root activity has a default ParentSpanId, so traceparentid is left out for it.
                if (Activity.Current is not null && Activity.Current.ParentSpanId != default)
                    tagCollectionn.Add("traceparentid", Activity.Current.ParentSpanId.ToHexString());

                tagCollectionn.Add(_methodInfo);

                Activity.SetTags(tagCollectionn);
                // Ok is set only when enrichment succeeds; on failure the error is only logged.
                Activity.SetStatus(ActivityStatusCode.Ok);
            }
            catch (Exception ex)
            {
                OtlpLogger.Logger.LogError(ex, "Activity Enrich Exception.");
            }
        }

        /// <summary>
        /// Gathered once at construction and reused on each enrichment.
        /// </summary>
        private void SetMethodInfo(Type type, string caller)
        {
            if (type is not null)
                _methodInfo.Add("method.namespace", type.Namespace);

            if (!string.IsNullOrEmpty(caller))
                _methodInfo.Add("method.name", caller);
        }

        /// <summary>
        /// Serializes by runtime type, then lower-cases both key and JSON, so {"Name":"Ab"} is
        /// stored as {"name":"ab"}. On failure the tag holds the error text, and the activity is
        /// marked Error and records the exception.
        /// </summary>
        public void SetTag(string key, object value)
        {
            if (Activity is null || value is null || value is System.IO.Stream)
                return;

            // Skips objects with any property whose type accepts a MemoryStream. An object-typed
            // or Stream-typed property also matches, because MemoryStream derives from both.
            if (Array.Exists(value.GetType().GetProperties(), q => q.PropertyType.IsAssignableFrom(typeof(System.IO.MemoryStream))))
                return;

            try
            {
                var jsonData = JsonSerializer.Serialize(value, value.GetType());
                Activity.SetTag(key?.ToLower(), jsonData?.ToLower());
            }
            catch (Exception ex)
            {
                Activity.SetTag(key, $"Tag value cannot be serialized. {ex.Message}");
                Activity.SetStatus(Status.Error.WithDescription(ex.Message));
                Activity.RecordException(ex);
                OtlpLogger.Logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>
        /// Each top-level property becomes a tag, and nested values keep their raw JSON text. For
        /// example, {"Id":5,"User":{"N":"X"}} gives id=5 and user={"n":"x"}. A non-object root
        /// makes EnumerateObject throw, so the whole JSON string becomes the error tag's key.
        /// </summary>
        public void SetTag(string jsonRequest)
        {
            if (Activity is null || string.IsNullOrWhiteSpace(jsonRequest))
                return;
            try
            {
                var root = JsonDocument.Parse(jsonRequest).RootElement;

                foreach (var prop in root.EnumerateObject())
                {
                    Activity.SetTag(prop.Name?.ToLower(), prop.Value.ToString()?.ToLower());
                }
            }
            catch (Exception ex)
            {
                Activity.SetTag(jsonRequest, $"Tag value cannot be serialized. {ex.Message}");
                Activity.SetStatus(Status.Error.WithDescription(ex.Message));
                Activity.RecordException(ex);
                OtlpLogger.Logger.LogError(ex, ex.Message);
            }
        }


        /// <summary>
        /// Activity is not cleared here, so a later Begin on this instance still returns early.
        /// </summary>
        public bool End()
        {
            //Activity Null Check
            Activity?.Stop();
            Activity?.Dispose();

            return true;
        }

        /// <summary>
        /// Returns true even when no activity exists; it returns false only if recording throws,
        /// which is logged.
        /// </summary>
        public bool OnException(Exception exception)
        {
            try
            {
                Activity?.SetStatus(ActivityStatusCode.Error, exception.Message);
                Activity?.RecordException(exception);
                return true;
            }
            catch (Exception ex)
            {
                OtlpLogger.Logger.LogError(ex, ex.Message);
                return false;
            }
        }

        #region IDisposable

        // Kaynakları serbest bırakmak için kullanılan IDisposable arayüzü
        private bool disposedValue;

        /// <summary>
        /// Ends the activity at most once, and only when called through Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Yönetilen kaynakları serbest bırak
                    End();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
