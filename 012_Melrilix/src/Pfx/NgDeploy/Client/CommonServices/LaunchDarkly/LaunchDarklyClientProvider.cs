/*
 * Creates one shared LaunchDarkly mobile client from two appSettings values and reads a single
 * boolean flag through it. Initialize loads the settings, skips setup when the key is blank, and
 * otherwise builds a fixed context and connects, all under a lock. Shutdown disposes the client
 * and clears both fields, so a later Initialize builds a new one. GetFlagValue answers false until
 * Initialize has produced a client, and also whenever the flag name is blank or evaluation throws.
 */
using System;
using System.Configuration;
using LaunchDarkly.Sdk;
using LaunchDarkly.Sdk.Client;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.LaunchDarkly
{
    public static class LaunchDarklyClientProvider
    {
        /// <summary>
        /// Guards Client and _settings during Initialize and Shutdown so two callers cannot both
        /// create or dispose a client.
        /// </summary>
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Kept even when the key is blank, but GetFlagValue still returns false then because
        /// Client stays null.
        /// </summary>
        private static TykIULaunchDarklyFeatureSettings _settings;

        private static LdClient Client
        {
            get;
            set;
        }

        public static void Initialize()
        {
            lock (SyncRoot)
            {
                // Makes repeated calls harmless once a client exists; while Client is null, every
                // call reloads settings and tries again.
                if (Client != null)
                {
                    return;
                }

                try
                {
                    var settings = LoadSettings();
                    _settings = settings;
                    if (string.IsNullOrWhiteSpace(settings.ToggleKey))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("LaunchDarkly initialization skipped because LaunchDarkly.MobileKey was not configured.");
                        return;
                    }

                    // The context key and name are fixed, so every process evaluates the flag for
                    // the same context key.
                    var context = global::LaunchDarkly.Sdk.Context.Builder("LaunchDarkly")
                        .Name("Tyk-Flag")
                        .Build();

                    // Blocks for up to 15 seconds; Client is assigned even when the connection is
                    // not ready, and the log line records whether Initialized came back true.
                    Client = LdClient.Init(settings.ToggleKey, global::LaunchDarkly.Sdk.Client.ConfigurationBuilder.AutoEnvAttributes.Enabled, context, TimeSpan.FromSeconds(15));
                    LogHelper.LogHelperInstance.WriteTraceLog($"LaunchDarkly Initialized: {Client.Initialized}");
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so the app keeps running and GetFlagValue keeps
                    // returning false while Client is null.
                    LogHelper.LogHelperInstance.WriteErrorLog("LaunchDarklyClientProvider.Initialize", ex);
                }
            }
        }

        public static void Shutdown()
        {
            lock (SyncRoot)
            {
                if (Client == null)
                {
                    return;
                }

                Client.Dispose();
                Client = null;
                _settings = null;
            }
        }

        public static bool GetFlagValue()
        {
            if (Client == null || _settings == null || string.IsNullOrWhiteSpace(_settings.Flag))
            {
                return false;
            }

            try
            {
                // False is the fallback value passed to the SDK for this flag.
                return Client.BoolVariation(_settings.Flag, false);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchDarklyClientProvider.GetFlagValue", ex);
                return false;
            }
        }

        private static TykIULaunchDarklyFeatureSettings LoadSettings()
        {
            return new TykIULaunchDarklyFeatureSettings
            {
                ToggleKey = GetAppSetting(TykIULaunchDarklyFeatureSettings.Keys.ToggleKey, string.Empty),
                Flag = GetAppSetting(TykIULaunchDarklyFeatureSettings.Keys.Flag, string.Empty)
            };
        }

        /// <summary>
        /// Missing, empty or whitespace-only settings all fall back to defaultValue; other values
        /// come back untrimmed.
        /// </summary>
        private static string GetAppSetting(string key, string defaultValue)
        {
            var value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
        }
    }
}
