using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SharpCrossSection.Helpers
{
    /// <summary>
    /// Loads the language file once, on first use. While Lang is null, or when the file is
    /// missing, Get and GetSectionParams return the key unchanged, so a null Lang turns
    /// translation off.
    /// </summary>
    public static class i18n
    {
        /// <summary>
        /// Member variables
        /// </summary>
        private static string configFile;
        private static dynamic convertToJson;

        /// <summary>
        /// Local One Member Defines
        /// </summary>
        private static string _lang;
        public static string Lang
        {
            get { return _lang; }
            set { _lang = value; }
        }

        /// <summary>
        /// Static Constructor Metho
        /// </summary>
        static i18n()
        {
            configFile = Application.StartupPath+ "\\Helpers\\i18n_crosssection.json";
            // When the file is absent, nothing is loaded and the parsed object stays null.
            if (File.Exists(configFile))
            {
                string json = String.Empty;
                // The file is read as ISO-8859-1, so it must be saved in that encoding; characters
                // outside Latin-1 will not come through.
                using (var sr = new StreamReader(configFile, System.Text.Encoding.GetEncoding("iso-8859-1")))
                {
                    json = sr.ReadToEnd();
                    convertToJson = JsonConvert.DeserializeObject<dynamic>(json);
                }
            }
        }

        //---------------------------------------------------------
        /// <summary>
        /// Member methods public
        /// </summary>
        public static string Get(string Key)
        {
            /// <summary>
            /// if language variable is null means 
            /// no need for projects i18n so
            /// return only key
            /// </summary>
            if (_lang == null || convertToJson == null)
                return Key;
            // Lang must match a top-level name in the file, and Key a name under it.
            return convertToJson[_lang][Key];
        }

        public static string GetSectionParams(string Key)
        {
            /// <summary>
            /// if language variable is null means 
            /// no need for projects i18n so
            /// return only key
            /// </summary>
            if (_lang == null || convertToJson == null)
                return Key;
            // Section parameters sit one level deeper, under "SectionParams" within the chosen
            // language.
            return convertToJson[_lang]["SectionParams"][Key];
        }
 
        public static List<string> All()
        {
            var all = new List<string>();
            // Without the language file the list stays empty.
            if (convertToJson == null) return all;
            // Each top-level property name is a language that can be assigned to Lang.
            foreach (var item in convertToJson)
            {
                all.Add(item.Name);
            }
            return all;
        }
    }
}
