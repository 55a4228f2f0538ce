/*
 * Keeps one shared ResourceManager for the program's texts and looks texts up by key, by key and
 * culture, or from a text back to its key. The English table is built by LoadEnglishTexts, which
 * is registered as a factory before the manager is created; it reads the embedded lines and fills
 * both the key-to-text table and the manager's inverse map.
 */
using System.Globalization;
using System.IO;

namespace Common
{
    /// <summary>
    /// The program's texts: a ResourceManager with id ResText, English by default, filled by a
    /// factory from the ResText.txt lines "key=text" that ship inside the assembly.
    /// </summary>
    public class Resource
    {
        private const string English = "eng";
        private static ResourceManager manager = Create();

        private static ResourceManager Create()
        {
            ResourceManager.factories.Add(LoadEnglishTexts);
            ResourceManager resourceManager = new ResourceManager(Const.ResText);
            resourceManager.defaultLanguage = English;
            return resourceManager;
        }

        private static void LoadEnglishTexts(ResourceManager resourceManager)
        {
            // If an English table is already present, the stream is not read again.
            if (resourceManager.texts.ContainsKey(English))
                return;
            var table = new System.Collections.Generic.Dictionary<string, string>();
            using (Stream stream = typeof(Resource).Assembly.GetManifestResourceStream("Common.ResText.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int split = line.IndexOf('=');
                    // No '=' gives -1 and an empty key gives 0, so both are skipped; 'IDS_OK=OK'
                    // splits at 6 into key 'IDS_OK' and text 'OK'.
                    if (split <= 0)
                        continue;
                    string key = line.Substring(0, split);
                    table[key] = line.Substring(split + 1);
                    // When two keys share a text, GetStringFromText finds the later one.
                    resourceManager.inverse[table[key]] = key;
                }
            }
            resourceManager.texts[English] = table;
        }

        public static string GetString(string key)
        {
            return (string)manager.GetObject(key);
        }

        public static string GetString(string key, CultureInfo culture)
        {
            return (string)manager.GetObject(key, culture);
        }

        public static string GetStringFromText(string text)
        {
            return (string)manager.GetObjectFromText(text);
        }
    }
}
