/*
 * Holds one listed app's image file name, title, description and a store link for each platform.
 */
namespace AreaCalc
{
   public class AppData
    {
        public string image { get; set; }
        public string AppName { get; set; }
        public string AppDesc { get; set; }

        public string URLandroid { get; set; }
        public string URLiOS { get; set; }
    }
}
