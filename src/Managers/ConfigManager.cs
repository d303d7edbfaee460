/*
 * Keeps string settings in a JSON file in the Helper folder under the application's startup path.
 * The constructor loads the file once, or falls back to two built-in keys when the file is absent.
 * Reads come from the in-memory dynamic object, and set writes that whole object back to disk.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharpCrossSection.Services;
using System.IO;
using System.Windows.Forms;


namespace SharpCrossSection.Managers
{
    public class ConfigManager : IConfigService
    {
        string configFile = string.Concat(Application.StartupPath, "\\Helper\\section.json");
        private dynamic convertToJson;
        private JObject jObject;
        public ConfigManager()
        {
            string data = string.Empty;
            if (File.Exists(configFile))
            {
                using (StreamReader sr = new StreamReader(configFile))
                {
                    data = sr.ReadToEnd();

                    // The dynamic object backs both get and set, so later edits change only memory
                    // until set saves them.
                    convertToJson = JsonConvert.DeserializeObject(data);
                    jObject = JObject.Parse(data);
                }
            }
            else
            {
                convertToJson = JsonConvert.DeserializeObject("{'ElevationColumn': 'Elevation','DefaultContourPath': ''}");
            }
        }

        public string get(string key)
        {
            // Reads only the copy loaded at construction, so edits made to the file afterwards by
            // anything else are not seen.
            return convertToJson[key];
        }

        /// <summary>
        /// Rewrites the whole file on every call, creating the Helper folder when it is missing.
        /// </summary>
        public void set(string key, string value)
        {
            convertToJson[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(configFile));
            using (StreamWriter sr = new StreamWriter(configFile))
            {
                sr.Write(JsonConvert.SerializeObject(convertToJson));

            }
        }
    }
}
