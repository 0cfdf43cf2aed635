/*
 * Writes and reads whole text files by name in the Environment.SpecialFolder.Personal folder of
 * the app.
 */
using System;
using System.IO;

namespace AreaCalc.Droid
{
    public class DeviceService
    {

        /// <summary>
        /// WriteAllText creates the file or replaces its previous contents.
        /// </summary>
        public void SaveFile(string filename, string text)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = Path.Combine(documentsPath, filename);
            System.IO.File.WriteAllText(filePath, text);
        }

        /// <summary>
        /// ReadAllText throws FileNotFoundException when the file was never saved.
        /// </summary>
        public string LoadFile(string filename)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = Path.Combine(documentsPath, filename);
            return System.IO.File.ReadAllText(filePath);
        }
        public void LaunchPlaces()
        {
        }
    }
}
