/*
 * Finds the newest installer of the running program on an update server and describes it as a
 * WebFile. CheckForUpdatesAsync passes a product name and the executing assembly's version to
 * GetLatestWebFileAsync, which reads a newline-separated listing, picks the highest version among
 * matching .msi entries and, if it beats the current one, adds a download URL and an optional
 * description. NewVersionAvailable carries the outcome: true for a newer installer, false for
 * none, null when the lookup threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using DataExplorer.Properties;

namespace DataExplorer.Updater {

  public class WebFile {
    private bool? newVersionAvailable;
    private Version version;
    private string description;
    private string name;
    private string url;

    public bool? NewVersionAvailable {
      get {
        return this.newVersionAvailable;
      }
      private set {
        this.newVersionAvailable = value;
      }
    }

    public Version Version {
      get {
        return this.version;
      }
      private set {
        this.version = value;
      }
    }

    public string Description {
      get {
        return this.description;
      }
      set {
        this.description = value;
      }
    }

    public string Name {
      get {
        return this.name;
      }
      private set {
        this.name = value;
      }
    }

    public string Url {
      get {
        return this.url;
      }
      set {
        this.url = value;
      }
    }

    public WebFile(bool? newVersionAvailable) {
      this.NewVersionAvailable = newVersionAvailable;
    }

    /// <summary>
    /// Always marks a new version as available; Url and Description stay null until the caller
    /// fills them in.
    /// </summary>
    public WebFile(Version version, string name) {
      this.NewVersionAvailable = new bool?(true);
      this.Version = version;
      this.Name = name;
    }
  }
}

namespace DataExplorer.Updater {

  public static class WebContentFacade {
    private static readonly HttpClient httpClient = new(
      new HttpClientHandler() {
        UseDefaultCredentials = true
      });

    private static async Task<WebFile> GetLatestWebFileAsync(string productName, string version, CancellationToken token) {
      string baseUrl = Settings.Default.UrlUpdates;
      string requestUri = baseUrl + "content.php";
      try {
        using (HttpResponseMessage response = await httpClient.GetAsync(requestUri, token)) {
          // Cancelling the token during this three-second wait throws, and the catch below turns
          // that into a result with a null NewVersionAvailable.
          await Task.Delay(3000, token);
          using (HttpContent content = response.Content) {
            string[] array = (await content.ReadAsStringAsync()).Split('\n');
            List<string> list = array
              .Where(x => x.StartsWith(productName + "_V") && x.EndsWith(".msi"))
              .ToList();
            IEnumerable<WebFile> source = list.Select(x => new WebFile(
              new Version(x.Substring(productName.Length + "_V".Length, x.Length - productName.Length - "_V".Length - 4)),
              x));
            WebFile latest = source.OrderByDescending(x => x.Version).FirstOrDefault();
            if (latest != null && latest.Version > new Version(version)) {
              latest.Url = baseUrl + latest.Name;
              // An empty Culture setting falls back to the installed UI culture; otherwise the
              // current thread's culture decides.
              CultureInfo cultureInfo = string.IsNullOrEmpty(Settings.Default.Culture)
                  ? CultureInfo.InstalledUICulture
                  : Thread.CurrentThread.CurrentCulture;
              // Only German gets a language-specific file (name-de.txt); other languages, or a
              // German file absent from the listing, fall back to name.txt, and no description is
              // fetched if that is missing too.
              string text = productName + (cultureInfo.TwoLetterISOLanguageName == "de" ? "-" + cultureInfo.TwoLetterISOLanguageName : string.Empty) + ".txt";
              if (!array.Contains(text))
                text = productName + ".txt";
              if (array.Contains(text)) {
                using (HttpResponseMessage descriptionResponse = await httpClient.GetAsync(baseUrl + text, token))
                using (HttpContent descriptionContent = descriptionResponse.Content) {
                  latest.Description = await descriptionContent.ReadAsStringAsync();
                }
              }
              return latest;
            }
          }
          return new WebFile(new bool?(false));
        }
      }
      catch (Exception) {
        return new WebFile(new bool?());
      }
    }

    public static async Task<WebFile> CheckForUpdatesAsync(CancellationToken token) {
      AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
      return await GetLatestWebFileAsync("MeldeRiaDataExplorer", assemblyName.Version.ToString(), token);
    }
  }
}
