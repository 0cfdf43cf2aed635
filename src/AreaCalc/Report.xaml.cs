/*
 * Builds an HTML report for a drawn area and shows it in the page's web view. The constructor
 * takes the points as "lat,lng" strings plus the area, and createHTML joins five sections in a
 * fixed order: points, side lengths, area, perimeter and diagonals from the first point. The
 * perimeter field links two of them: GetSideLength adds to it, GetPerimeter prints it, and
 * GetSideLengthFromPointA then sets it back to zero, so that order must be kept. The finished HTML
 * stays in sbHtml, and the PDF button later sends it to a service and opens an email with the file
 * attached.
 */
using AreaCalc.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Report : ContentPage
    {
        /// <summary>
        /// Running total in meters of every side, closing side included. Only GetSideLength adds to
        /// it.
        /// </summary>
        private double perimeter = 0;

        /// <summary>
        /// Each entry is "latitude,longitude" text with a dot decimal mark, in drawing order. The
        /// last point links back to the first to close the shape.
        /// </summary>
        List<string> listOfPoints = new List<string>();
        /// <summary>
        /// Holds the last report HTML so btnPDF_Clicked can send the same markup. If createHTML
        /// throws partway, this holds only the sections appended before the error.
        /// </summary>
        StringBuilder sbHtml = new StringBuilder();
        public Report(List<string> lst,double area)
        {
            InitializeComponent();
            listOfPoints = lst;
            createHTML(area);
        }

        /// <summary>
        /// Fewer than two points gives a short notice page and no tables. addPointsTable and
        /// GetSideLength catch their own errors and put the message inline. An exception from
        /// GetArea, GetSideLengthFromPointA or a bad point in the diagonals reaches the catch here
        /// and replaces the whole page with an error line.
        /// </summary>
        private void createHTML(double area) {

            try
            {

                if (listOfPoints == null || listOfPoints.Count < 2) {
                    webView.Source = GetHTMLSource("<html><body>Please go back and draw area again to create report.");
                    return;
                }
                sbHtml = new StringBuilder();

                sbHtml.Append("<html><body>");
                sbHtml.Append(addPointsTable());

                sbHtml.Append("<br />");
                sbHtml.Append(GetSideLength());
                sbHtml.Append("<br />");
                sbHtml.Append(GetArea(area));
                sbHtml.Append("<br />");
                // Must run after GetSideLength has filled perimeter and before
                // GetSideLengthFromPointA sets it back to zero, or the table shows a wrong value.
                sbHtml.Append(GetPerimeter());
                sbHtml.Append("<br />");
                sbHtml.Append(GetSideLengthFromPointA());
                sbHtml.Append("</body></html>");
                webView.Source = GetHTMLSource(sbHtml.ToString());
            }
            catch (Exception ex)
            {
                string str = "<html><body>Error!!! please go back and draw area again to create report." + ex.Message;
                webView.Source = GetHTMLSource(str);
            }

        }
        /// <summary>
        /// Writes one row per side and adds each length to perimeter. With 4 points the loop gives
        /// rows 1,2, 2,3 and 3,4, and the closing step adds 4,1. With 2 points the same pair is
        /// measured twice, 1,2 and 2,1, so the perimeter is double their distance.
        /// </summary>
        string GetSideLength() {
            try {

                int TotalPoints = listOfPoints.Count;
                StringBuilder sb = new StringBuilder();
                sb.Append("<table border-spacing=\"0\"  style=\"width:100%;background-color:#eee\">");
                sb.Append("<tr style=\"background-color:#000000\" >");
                sb.Append("<td style=\"color:white;\" colspan=\"4\"> Side Length </td>");
                sb.Append("</tr>");
                sb.Append("<tr style=\"background-color:#eee\" >");
                sb.Append("<td> Side </td>");
                sb.Append("<td> Length (Meter) </td>");
                sb.Append("<td> Length (Feet) </td>");
                sb.Append("<td> Angle from North </td>");
                sb.Append("</tr>");
                string itemA;
                string itemB;
                double dist = 0;
                for (int i = 0; i < TotalPoints - 1; i++)
                {
                    itemA = listOfPoints[i];
                    itemB = listOfPoints[i + 1];

                    // Even loop index gives a white row and odd gives grey, so the bands alternate
                    // starting with white.
                    if (i % 2 == 0)
                    {
                        sb.Append("<tr style=\"background-color:#fff\" >");
                    }
                    else {
                        sb.Append("<tr style=\"background-color:#eee\" >");
                    }

                    dist = getDistance(itemA, itemB);
                    sb.Append("<td>" + string.Format("{0},{1}", 1 + i, 1 + i + 1) + "</td>");
                    sb.Append("<td>" + dist.ToString("0.##") + "</td>");
                    // 3.281 is the approximate number of feet in a meter. For example, 10 m shows
                    // as 32.81.
                    sb.Append("<td>" + (dist * 3.281).ToString("0.##") + "</td>");
                    sb.Append("<td>" + AngleFromNorth(itemA, itemB) + "</td>");
                    sb.Append("</tr>");
                    perimeter += dist;
                }

                // The closing side goes from the last point back to the first. Its colour uses
                // index TotalPoints - 1, so the banding carries on from the loop.
                itemA = listOfPoints[TotalPoints - 1];
                itemB = listOfPoints[0];
                if ((TotalPoints - 1) % 2 == 0)
                {
                    sb.Append("<tr style=\"background-color:#fff\" >");
                }
                else
                {
                    sb.Append("<tr style=\"background-color:#eee\" >");
                }

                dist = getDistance(itemA, itemB);
                sb.Append("<td>" + string.Format("{0},{1}", TotalPoints, 1) + "</td>");
                sb.Append("<td>" + dist.ToString("0.##") + "</td>");
                sb.Append("<td>" + (dist * 3.281).ToString("0.##") + "</td>");
                sb.Append("<td>" + AngleFromNorth(itemA, itemB) + "</td>");
                perimeter += dist;
                sb.Append("</tr>");
                sb.Append("</table>");
                return sb.ToString();
            }
            catch (Exception ex)
            {

                return "Error!!! please draw area again to create report." + ex.Message;
            }


        }

        /// <summary>
        /// The latitude and longitude cells hold the raw text on each side of the comma, unparsed,
        /// so values show exactly as stored. An entry with no comma throws at index [1], and the
        /// catch returns the error message in place of the table.
        /// </summary>
        string addPointsTable()
        {
            try {

                int TotalPoints = listOfPoints.Count;
                StringBuilder sb = new StringBuilder();
                sb.Append("<table border-spacing=\"0\"  style=\"width:100%;background-color:#eee\">");
                sb.Append("<tr style=\"background-color:#000000\" >");
                sb.Append("<td style=\"color:white;\" colspan=\"3\"> Points </td>");
                sb.Append("</tr>");
                sb.Append("<tr style=\"background-color:#eee\" >");
                sb.Append("<td> Point </td>");
                sb.Append("<td> latitude </td>");
                sb.Append("<td> longitudes </td>");
                sb.Append("</tr>");

                string itemA;
                int count = 0;
                for (int i = 0; i < TotalPoints; i++)
                {

                    itemA = listOfPoints[i];

                    if (count % 2 == 0)
                    {
                        sb.Append("<tr style=\"background-color:#fff\" >");
                    }
                    else {
                        sb.Append("<tr style=\"background-color:#eee\" >");
                    }

                    sb.Append("<td>" + (1 + count).ToString() + "</td>");
                    sb.Append("<td>" + itemA.Split(",")[0] + "</td>");
                    sb.Append("<td>" + itemA.Split(",")[1] + "</td>");
                    sb.Append("</tr>");
                    count++;
                }


                sb.Append("</table>");
                return sb.ToString();
            }
            catch (Exception ex)
            {

                return "Error!!! please draw area again to create report." + ex.Message;
            }


        }

        /// <summary>
        /// Wraps markup as inline HTML for the web view, which shows it without loading any URL.
        /// </summary>
        private HtmlWebViewSource GetHTMLSource(string str)
        {
            var htmlSource = new HtmlWebViewSource();
            htmlSource.Html = str;
            return htmlSource;
        }

        private double getDistance(string latLngA, string LatLngB)
        {
            // The points are written with a dot decimal mark whatever the device's culture, so
            // they are read the same way. This method has no catch of its own.
            double lat1 = double.Parse(latLngA.Split(',')[0], CultureInfo.InvariantCulture);
            double lon1 = double.Parse(latLngA.Split(',')[1], CultureInfo.InvariantCulture);

            double lat2 = double.Parse(LatLngB.Split(',')[0], CultureInfo.InvariantCulture);
            double lon2 = double.Parse(LatLngB.Split(',')[1], CultureInfo.InvariantCulture);

            // Callers label the result in meters and convert it to feet with 3.281.
            return GetDeviceInfo.GetDistanceBetweenPoints(lat1, lon1, lat2, lon2);
        }


        /// <summary>
        /// Works out the starting great-circle bearing from point1 to point2 with atan2, in
        /// degrees. The result runs from -180 to 180 and is not moved into 0 to 360, so due east
        /// shows as 90 and due west as -90. A point that fails to parse gives an empty cell, not an
        /// error.
        /// </summary>
        private string AngleFromNorth(string point1,string point2)
        {

            string bearing = "";
            try
            {
                double lat1 = double.Parse(point1.Split(',')[0], CultureInfo.InvariantCulture);
                double lon1 = double.Parse(point1.Split(',')[1], CultureInfo.InvariantCulture);

                double lat2 = double.Parse(point2.Split(',')[0], CultureInfo.InvariantCulture);
                double lon2 = double.Parse(point2.Split(',')[1], CultureInfo.InvariantCulture);

                // The east-west part of the bearing uses the longitude difference and the latitude
                // of the second point.
                double y = Math.Sin(ConvertToRadians(lon2 - lon1)) * Math.Cos(ConvertToRadians(lat2));
                double x = Math.Cos(ConvertToRadians(lat1)) * Math.Sin(ConvertToRadians(lat2)) - Math.Sin(ConvertToRadians(lat1)) * Math.Cos(ConvertToRadians(lat2)) * Math.Cos(ConvertToRadians(lon2 - lon1));
                // Atan2 takes care of the quadrant and of x being zero, which a plain atan of y/x
                // would not.
                double bearingRadians = Math.Atan2(y, x);
                var bearingDegrees = bearingRadians * 180.0 / Math.PI;
                bearing = bearingDegrees.ToString("0.##");

            }
            catch
            {

                bearing = "";
            }
            return bearing;
        }

        /// <summary>
        /// Turns degrees into radians, because the Math trig functions take radians. For example,
        /// 180 becomes π.
        /// </summary>
        public double ConvertToRadians(double angle)
        {
            return (Math.PI / 180) * angle;
        }



        /// <summary>
        /// AreaUnits.GetAreaList gives one entry per unit for the area passed in, and each row
        /// shows up to four decimals. This method has no catch, so an exception here reaches
        /// createHTML.
        /// </summary>
        string GetArea(double Area) {
            List<AreaCalc.Helper.UnitData> data = AreaUnits.GetAreaList(Area);
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border-spacing=\"0\"  style=\"width:100%;background-color:#eee\">");
            sb.Append("<tr style=\"background-color:#000000\" >");
            sb.Append("<td  style=\"color:white;\" colspan=\"2\"> Area </td>");
            sb.Append("</tr>");
            foreach (var item in data)
            {
                 sb.Append("<tr style=\"background-color:#fff\" >");
                 sb.Append("<td>" + item.UnitName + "</td>");
                 sb.Append("<td>" + item.Area.ToString("0.####") + "</td>");
                 sb.Append("</tr>");
            }          
            sb.Append("</table>");
            return sb.ToString();
        }
        string GetPerimeter() {

            StringBuilder sb = new StringBuilder();
            sb.Append("<table border-spacing=\"0\"  style=\"width:100%;background-color:#eee\">");
            sb.Append("<tr style=\"background-color:#000000\" >");
            sb.Append("<td style=\"color:white;\" colspan=\"2\"> Perimeter </td>");
            sb.Append("</tr>");
            sb.Append("<tr style=\"background-color:#eee\" >");
            sb.Append("<td>Perimeter (m)</td>");       
            sb.Append("<td>"+ perimeter.ToString("0.##") +"</td>");
            sb.Append("</tr>");
            sb.Append("<tr style=\"background-color:#fff\" >");
            sb.Append("<td>Perimeter (Km)</td>");
            // Meters divided by 1000 gives kilometers. For example, 1234.5 m shows as 1.23.
            sb.Append("<td>" + (perimeter/1000).ToString("0.##") + "</td>");
            sb.Append("</tr>");
            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Measures from the first point to each point that is not next to it, skipping point 2 and
        /// the last point, which are already sides. With 5 points it lists 1,3 and 1,4. With 4
        /// points it lists only 1,3. With 3 points or fewer it lists no rows.
        /// </summary>
        string GetSideLengthFromPointA()
        {
            // By now GetPerimeter has already printed the total, so the value is set back to zero
            // here.
            perimeter = 0;
            int TotalPoints = listOfPoints.Count();
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border-spacing=\"0\"  style=\"width:100%;background-color:#eee\">");
            sb.Append("<tr style=\"background-color:#000000\" >");
            sb.Append("<td style=\"color:white;\" colspan=\"3\"> Diagonal Dimensions </td>");
            sb.Append("</tr>");
            sb.Append("<tr style=\"background-color:#fff\" >");
            sb.Append("<td> Side </td>");
            sb.Append("<td> Length (Meter) </td>");
            sb.Append("<td> Length (Feet) </td>");

            sb.Append("</tr>");
            for (int i = 2; i < TotalPoints-1; i++)
            {

                string itemA = listOfPoints[0];
                string itemB = listOfPoints[i];

                // Colours here are the reverse of the side table: an even index gives grey and an
                // odd index gives white.
                if (i % 2 == 0)
                {
                    sb.Append("<tr style=\"background-color:#eee\" >");
                }
                else
                {
                    sb.Append("<tr style=\"background-color:#fff\" >");
                }

                double dist =  getDistance(itemA, itemB);
                sb.Append("<td>" + string.Format("{0},{1}", 1, 1 + i ) + "</td>");
                sb.Append("<td>" + dist.ToString("0.##") + "</td>");
                sb.Append("<td>" + (dist * 3.281).ToString("0.##") + "</td>");
                sb.Append("</tr>");
               
            }
            sb.Append("</tr>");
            // Fixed footer rows for credit and contact details close the diagonal table.
            sb.Append("<tr><td style=\"color:Black;\" colspan=\"3\"> Thanks to Jordan for providing all calculations.</td></tr>");
            sb.Append("<tr><td style=\"color:Blue;\" colspan=\"3\"> <span style=\"font-weight:bold\">Northwind Design Studio</span></td></tr>");
            sb.Append("<tr><td style=\"color:Black;\" colspan=\"3\"> Architects and Interior Designers</td></tr>");
            sb.Append("<tr><td style=\"color:Black;\" colspan=\"3\"> jordan@mail.example</td></tr>");
            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Shows the progress overlay while the service turns the saved HTML into a PDF. A result
        /// that starts with "Error" means the service failed. The attachment path comes from
        /// GetDeviceInfo.GetPDFFilePath, not from resultPath. As an async void event handler it has
        /// no caller to pass errors to, so the catch hides the overlay and shows an alert.
        /// </summary>
        private async void btnPDF_Clicked(object sender, EventArgs e)
        {
            try
            {


                overlayProgress.IsVisible = true;
                ServiceConnection service = new ServiceConnection();
                string resultPath = await service.GetPDFFile(sbHtml.ToString());
                overlayProgress.IsVisible = false;

                if (resultPath.StartsWith("Error"))
                {
                    await DisplayAlert("Error", "Unable to generate pdf file.", "Ok");
                    return;
                }
                var filePath = GetDeviceInfo.GetPDFFilePath();
                var message = new EmailMessage
                {
                    Subject = "Employee Data",
                    Body = "Attached is your data."
                };
                message.Attachments.Add(new EmailAttachment(filePath));
                // Opens the device's email composer with the PDF attached. The user still chooses
                // whether to send it.
                await Email.ComposeAsync(message);
            }
            catch (Exception)
            {
                overlayProgress.IsVisible = false;
                await DisplayAlert("Error", "Unable to generate pdf file.", "OK");
            }


        }
    }
}
