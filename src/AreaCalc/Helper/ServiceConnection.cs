using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace AreaCalc.Helper
{
    /// <summary>
    /// Talks to the HTML-to-PDF web service. Its address is the "PdfServiceUrl" preference.
    /// </summary>
    public class ServiceConnection
    {
        public const string PdfServiceUrlKey = "PdfServiceUrl";
        public const string DefaultPdfServiceUrl = "http://localhost:5080/pdf";

        /// <summary>
        /// Sends the report HTML and writes the PDF that comes back to GetDeviceInfo.GetPDFFilePath().
        /// Returns that path, or a text starting with "Error" when the service fails.
        /// </summary>
        public async Task<string> GetPDFFile(string html)
        {
            try
            {
                using (var client = new HttpClient())
                using (var response = await client.PostAsync(Preferences.Get(PdfServiceUrlKey, DefaultPdfServiceUrl),
                    new StringContent(html, Encoding.UTF8, "text/html")))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return "Error: the PDF service answered " + (int)response.StatusCode;
                    }
                    string path = GetDeviceInfo.GetPDFFilePath();
                    File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
                    return path;
                }
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }
    }
}
