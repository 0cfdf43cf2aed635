// Stand-in of the HTML-to-PDF web service that the report's PDF button uses (a renderer is not
// rebuilt): POST /pdf with the report's HTML answers a PDF whose pages hold the text of that HTML,
// one table row a line, tags left out. It listens on http://localhost:5080 unless --urls says otherwise.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace PdfService
{
    public static class Program
    {
        public static void Main(string[] args) => Build(args).Run();

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (builder.Configuration["urls"] == null)
            {
                builder.WebHost.UseUrls("http://localhost:5080");
            }
            var app = builder.Build();
            app.MapPost("/pdf", async (HttpRequest request) =>
                Results.File(Render(await new StreamReader(request.Body).ReadToEndAsync()), "application/pdf"));
            return app;
        }

        /// <summary>The text of the HTML: a line per row, paragraph or break, " | " between cells.</summary>
        public static List<string> TextLines(string html)
        {
            string text = Regex.Replace(html, @"<br\s*/?>|</tr>|</p>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</td>", " | ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            return text.Split('\n').Select(l => l.Trim().TrimEnd('|').Trim()).Where(l => l.Length > 0).ToList();
        }

        /// <summary>A4 pages of 10 pt Helvetica, 50 lines a page.</summary>
        static byte[] Render(string html)
        {
            const int linesPerPage = 50;
            var document = new PdfDocumentBuilder();
            var font = document.AddStandard14Font(Standard14Font.Helvetica);
            var lines = TextLines(html);
            for (int first = 0; first == 0 || first < lines.Count; first += linesPerPage)
            {
                var page = document.AddPage(PageSize.A4);
                int y = 800;
                foreach (var line in lines.Skip(first).Take(linesPerPage))
                {
                    // The standard fonts draw Latin-1; anything else shows as "?".
                    string latin = new string(line.Select(c => c < 256 ? c : '?').ToArray());
                    page.AddText(latin, 10, new PdfPoint(40, y), font);
                    y -= 15;
                }
            }
            return document.Build();
        }
    }
}
