using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Aml.Editor.PlugInManager.Web
{
    /// <summary>
    /// Downloads from the web.
    /// </summary>
    public static class WebAccess
    {
        /// <summary>
        /// Downloads the location and hands the content to onLoaded; onFailed is called when the
        /// location cannot be read.
        /// </summary>
        public static async Task DownloadStream(string location, Action<Stream> onLoaded, Action onFailed)
        {
            byte[] content;
            try
            {
                using (var client = new HttpClient())
                using (var response = await client.GetAsync(location))
                {
                    response.EnsureSuccessStatusCode();
                    content = await response.Content.ReadAsByteArrayAsync();
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is InvalidOperationException)
            {
                onFailed?.Invoke();
                return;
            }

            using (var stream = new MemoryStream(content))
            {
                onLoaded(stream);
            }
        }
    }
}
