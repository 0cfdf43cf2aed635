/*
 * Tests the GPS Area report's PDF button against a real PdfService running on loopback, and
 * against a port where nothing listens. OpenReportPointedAt stores the service URL in preferences,
 * plots a three-point triangle and opens the report. On success, the PDF written to the phone's
 * sdcard under the test HOME is parsed with PdfPig, and the email composer's log lines are
 * checked. On failure, the test expects an alert, no email and no file.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using AreaCalc.Helper;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using UglyToad.PdfPig;
using Xunit;

namespace AreaCalc.Tests
{
    public class ReportPdfTests : PhoneTest
    {
        /// <summary>
        /// The phone keeps its sdcard inside the temporary HOME that PhoneTest creates, so the file
        /// is removed with it.
        /// </summary>
        string PdfFile => Path.Combine(Home, ".areacalc-phone", "sdcard", "AreaCalApp", "PDFFile.pdf");

        void OpenReportPointedAt(string serviceUrl)
        {
            Phone.Tap("GPS Area");
            // The URL is stored before the report opens, so the PDF button sends its request
            // there.
            Xamarin.Essentials.Preferences.Set(ServiceConnection.PdfServiceUrlKey, serviceUrl);
            // The three clicks form half of a 0.001-degree square at the equator, the shape the
            // later assertions assume.
            Phone.MapClick(0, 0);
            Phone.MapClick(0, 0.001);
            Phone.MapClick(0.001, 0.001);
            Phone.Tap("report");
        }

        [Fact]
        public void ThePdfOfTheReportIsWrittenAndMailed()
        {
            // Started and stopped off the phone's UI thread, whose loop runs only between touches.
            var service = PdfService.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            // Port 0 lets the OS choose a free port, and the next line reads the address actually
            // bound.
            Task.Run(() => service.StartAsync()).Wait();
            string url = service.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.Single();
            OpenReportPointedAt(url + "/pdf");

            Phone.Tap("btnPDF");

            using (var pdf = PdfDocument.Open(File.ReadAllBytes(PdfFile)))
            {
                string text = string.Concat(pdf.GetPages().Select(p => p.Text));
                // The plot is half a square of 0.001 degree a side at the equator.
                double side = 6371009 * System.Math.PI / 180 / 1000;
                // The perimeter is two sides plus the diagonal. With a side of about 111.195 m,
                // that is about 379.64 m, formatted to at most two decimals.
                Assert.Contains($"Perimeter (m) | {(2 + System.Math.Sqrt(2)) * side:0.##}", text);
                // The area is about 111.195² / 2, roughly 6182.17 m², shown with up to four
                // decimals.
                Assert.Contains($"Square Meter | {side * side / 2:0.####}", text);
            }
            // Exactly two lines are expected, and the attachment size must equal the file on disk.
            Assert.Equal(new[]
            {
                "Email composer: subject \"Employee Data\", body \"Attached is your data.\"",
                $"  attachment {PdfFile} ({new FileInfo(PdfFile).Length} bytes)",
            }, Phone.Shown.Where(l => l.StartsWith("Email") || l.StartsWith("  attachment")));
            Task.Run(async () => { await service.StopAsync(); await service.DisposeAsync(); }).Wait();
        }

        [Fact]
        public void WithoutTheServiceThePdfFailsAndNoMailIsComposed()
        {
            // Binding to port 0 and stopping at once leaves a port that is very likely free, so
            // the request should be refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int freePort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            OpenReportPointedAt($"http://127.0.0.1:{freePort}/pdf");

            Phone.Tap("btnPDF");

            Assert.Equal("Unable to generate pdf file.", Phone.Alert.Message);
            Assert.DoesNotContain(Phone.Shown, l => l.StartsWith("Email"));
            // A failed request must not leave a PDF file behind.
            Assert.False(File.Exists(PdfFile));
        }
    }
}
