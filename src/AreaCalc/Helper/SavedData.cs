using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace AreaCalc.Helper
{
    /// <summary>
    /// Saved plots, one JSON file per area name in the app's personal folder.
    /// </summary>
    public class SavedData
    {
        static string Folder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MyArea");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>The name is escaped, so any text the user types makes a valid file name.</summary>
        static string FilePath(string areaName)
        {
            return Path.Combine(Folder, Uri.EscapeDataString(areaName) + ".json");
        }

        /// <summary>True when an area is already saved under this name.</summary>
        public bool CheckFileName(string areaName)
        {
            return File.Exists(FilePath(areaName));
        }

        /// <summary>Writes the area, replacing one saved under the same name.</summary>
        public void SaveMyArea(AreaData area)
        {
            File.WriteAllText(FilePath(area.Areaname), JsonConvert.SerializeObject(area));
        }

        public ObservableCollection<AreaData> GetSavedArea()
        {
            var areas = Directory.GetFiles(Folder, "*.json")
                .Select(f => JsonConvert.DeserializeObject<AreaData>(File.ReadAllText(f)))
                .OrderBy(a => a.Areaname, StringComparer.CurrentCultureIgnoreCase);
            return new ObservableCollection<AreaData>(areas);
        }

        public void DeleteFileName(string areaName)
        {
            File.Delete(FilePath(areaName));
        }
    }
}
