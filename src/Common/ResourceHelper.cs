/*
 * Translates Windows Forms UI text and looks up localized strings. ResourceHelper walks a control
 * tree and rewrites each control's text through the Resource lookups. Text that starts with the
 * IDS_ prefix is treated as a key, and any other text as displayed text to be mapped back to a
 * key. ResourceManager either defers to the standard System.Resources lookup or, when its id
 * equals Const.ResText, serves strings from its own texts tables. Registered callbacks fill those
 * tables during construction. The selected culture is static and shared by every instance.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;


namespace Common
{
    public class ResourceHelper
    {
        /// <summary>
        /// Compared case-sensitively against the start of a control's Text.
        /// </summary>
        protected const string IdsPrefix = "IDS_";

        //Iterate through all controls and set their language
        public static void RecurseThroughText(Control self)
        {
            // The parent's text is translated before its children, depth-first; a ToolStrip child
            // is handed off and its own Controls are not walked.
            SetTextItem(self);
            foreach (Control item in self.Controls)
            {
                // ToolStrip and its subclasses (MenuStrip, StatusStrip) have their Items visited.
                if (item is ToolStrip)
                {
                    ResourceHelper.SetTextToolStrip(item as ToolStrip);
                }
                else
                {
                    ResourceHelper.RecurseThroughText(item);
                }
            }
        }

        protected static void SetTextItem(Control self)
        {
            if (self.Text != null && self.Text.Length > 0)
            {
                // The length check guards Substring, so short text such as "OK" goes to
                // GetStringFromText instead of throwing.
                if (self.Text.Length >= IdsPrefix.Length && IdsPrefix == self.Text.Substring(0, IdsPrefix.Length))
                {
                    self.Text = Resource.GetString(self.Text);
                }
                else
                {
                    self.Text = Resource.GetStringFromText(self.Text);
                }
            }
        }

        //Text attribute and tip attribute.
        protected static void SetTextItem(ToolStripItem item)
        {
            if (item.Text != null && item.Text.Length > 0)
            {
                // Unlike controls, item text is always passed as a key, with no prefix test.
                item.Text = Resource.GetString(item.Text);
            }
            if (item.ToolTipText != null && item.ToolTipText.Length > 0)
            {
                item.ToolTipText = Resource.GetString(item.ToolTipText);
            }
        }

        protected static void SetTextToolStrip(ToolStrip toolStrip)
        {
            SetTextItem(toolStrip);
            foreach (ToolStripItem item in toolStrip.Items)
            {
                // An exact type match, so subclasses are not treated as drop-down buttons, and
                // only one level of drop-down items is visited.
                if (item.GetType() == typeof(ToolStripDropDownButton))
                {
                    SetTextItem(item);
                    foreach (var child1 in (item as ToolStripDropDownButton).DropDownItems)
                    {
                        SetTextItem(child1 as ToolStripItem);
                    }
                }
                else
                {
                    SetTextItem(item);
                }
            }
        }

        protected static void SetTextMenuStrip(MenuStrip menuStrip)
        {
            // Only the strip's own text is translated here; its items are left as they are.
            SetTextItem(menuStrip);

            //No need to iterate, uniform handling with controls
        }
    }

    public class ResourceManager : System.Resources.ResourceManager
    {
        /// <summary>
        /// Initialised from the UI culture of the thread running type initialization; setting
        /// Language changes it for all instances.
        /// </summary>
        static System.Globalization.CultureInfo ci
            = System.Threading.Thread.CurrentThread.CurrentUICulture;
        static bool flagLaguageSet = false;

        public string defaultLanguage;

        public static string Language
        {
            get { return ci.ToString(); }
            set
            {
                // An unknown culture name throws before assignment, leaving ci and the flag
                // unchanged; false ignores user overrides of culture settings.
                ci = new System.Globalization.CultureInfo(value, false);//Select language
                flagLaguageSet = true;
            }
        }

        public static bool FlagLaguageSet { get { return flagLaguageSet; } }

        /// <summary>
        /// The outer key is a three-letter ISO language name such as "eng", and the inner key is a
        /// resource key.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> texts =
            new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Maps displayed text to its resource key for GetObjectFromText.
        /// </summary>
        public Dictionary<string, string> inverse =
            new Dictionary<string, string>();

        private bool useOwnTexts;

        public ResourceManager(string parId)
        {
            if (Const.ResText == parId)
            {
                useOwnTexts = true;
                // Callbacks run last, so they can fill texts and set defaultLanguage on the new
                // instance.
                Factory();
            }
            else
            {
                useOwnTexts = false;
            }
        }

        public ResourceManager(string resource, System.Reflection.Assembly assembly, string parId)
            : base(resource, assembly)
        {
            if (Const.ResText == parId)
            {
                useOwnTexts = true;
                Factory();
            }
            else
            {
                useOwnTexts = false;
            }
        }

        //Get key value pairs based on keys
        public override object GetObject(string name)
        {
            return GetObject(name, ci);
        }

        //Get key value pairs based on keys
        public override object GetObject(string name, CultureInfo culture)
        {
            if (useOwnTexts)
            {
                string result = name;

                // Lookup order is the culture's language, then defaultLanguage, then the key
                // itself. For example, fr-FR gives "fra"; if texts["fra"] lacks the key but the
                // default "eng" table has it, the English text is returned. A literal
                // backslash-r-backslash-n in the stored text becomes a real line break.
                if (texts.ContainsKey(culture.ThreeLetterISOLanguageName) && texts[culture.ThreeLetterISOLanguageName].ContainsKey(name))
                {
                    result = texts[culture.ThreeLetterISOLanguageName][name].Replace(@"\r\n", "\r\n");
                }
                else if (texts.ContainsKey(defaultLanguage) && texts[defaultLanguage].ContainsKey(name))
                {
                    result = texts[defaultLanguage][name].Replace(@"\r\n", "\r\n");
                }
                return result;
            }
            else
            {
                return base.GetObject(name, culture);
            }
        }

        public object GetObjectFromText(string text)
        {
            return GetObjectFromText(text, ci);
        }

        //Load the specified text
        public object GetObjectFromText(string text, CultureInfo culture)
        {
            string result = text;

            // Text with no inverse entry is returned unchanged.
            if (inverse.ContainsKey(text))
            {
                string key = inverse[text];

                if (texts.ContainsKey(culture.ThreeLetterISOLanguageName) && texts[culture.ThreeLetterISOLanguageName].ContainsKey(key))
                {
                    result = texts[culture.ThreeLetterISOLanguageName][key].Replace(@"\r\n", "\r\n");
                }
                else if (texts.ContainsKey(defaultLanguage) && texts[defaultLanguage].ContainsKey(key))
                {
                    result = texts[defaultLanguage][key].Replace(@"\r\n", "\r\n");
                }
            }
            return result;
        }

        public static List<Factory> factories
        {
            get
            {
                return factories_;
            }
        }

        /// <summary>
        /// A static list shared by all instances; only callbacks added before construction affect a
        /// new instance.
        /// </summary>
        private static List<Factory> factories_ = new List<Factory>();

        public void Factory()
        {
            foreach (Factory factory in factories)
            {
                // Callbacks run in list order, so a later one can overwrite entries written by an
                // earlier one.
                factory(this);
            }
        }

    }
}
