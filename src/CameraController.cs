/*
 * Wraps a WIA device's properties by name and translates between the camera's raw values and the
 * texts shown to the user. LoadCameraProfile fills profileTexts and profileReadOnly from a profile
 * file. GetMappedValue reads those tables to turn camera values into texts, GetSubTypes also
 * records the reverse table in propTranslations, and SetPropertyMappedValue uses that table to
 * turn a chosen text back into a camera value. GetSubTypes must therefore run for a property
 * before its texts can be set; otherwise the text goes to the camera unchanged. Reset clears all
 * three tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using WIA;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Reads and sets the camera's properties. A camera profile translates a property's camera values
    /// into the texts that the controls show, and can mark a property read-only.
    /// </summary>
    /// <remarks>
    /// A profile is a text file in the CameraProfiles folder beside the program, named after the
    /// camera (or its manufacturer) with the extension .txt. "[Property Name]" starts a property,
    /// "camera value=shown text" translates one of its values, "ReadOnly=True" keeps its control
    /// disabled, and lines starting with # are comments.
    /// </remarks>
    public class CameraController
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CameraController));
        private const string PROFILE_FOLDER = "CameraProfiles";
        private const string PROFILE_EXTENSION = ".txt";
        private const string READ_ONLY = "ReadOnly";

        private MainWindow mainWindow = null;
        /// <summary>Profile: property name, then camera value, gives the shown text.</summary>
        private Dictionary<string, Dictionary<string, string>> profileTexts = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Property names marked ReadOnly=True by the profile; Contains compares them
        /// case-sensitively, unlike the dictionaries.
        /// </summary>
        private List<string> profileReadOnly = new List<string>();
        /// <summary>Property name, then shown text, gives the camera value as text.</summary>
        private Dictionary<string, Dictionary<string, string>> propTranslations = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

        public Dictionary<string, Dictionary<string, string>> PropTranslations { get { return this.propTranslations; } }

        public CameraController(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        public static string GetValue(Property prop)
        {
            object value = prop.get_Value();
            // Formats with the invariant culture, so the text matches what ReadProfile and the
            // translation tables hold whatever the user's locale; a null value becomes the empty
            // string.
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static Property FindProperty(WIA.Properties props, string name)
        {
            foreach (Property prop in props)
            {
                if (prop.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return prop;
            }
            return null;
        }

        public static int GetItemPropertyAsInt(WIA.Properties props, string name, bool logIfMissing)
        {
            string value = GetItemPropertyAsString(props, name, logIfMissing);
            // A missing property gives 0; a value that is not an integer makes Int32.Parse throw.
            return value == null ? 0 : Int32.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string GetItemPropertyAsString(WIA.Properties props, string name, bool logIfMissing)
        {
            Property prop = FindProperty(props, name);
            if (prop == null)
            {
                if (logIfMissing)
                    log.Warn("GetItemPropertyAsString: item has no property " + name);
                return null;
            }
            return GetValue(prop);
        }

        /// <summary>The camera's value as text, empty when the camera lacks the property.</summary>
        public string GetPropertyValue(Device dev, string name)
        {
            Property prop = FindProperty(dev.Properties, name);
            return prop == null ? "" : GetValue(prop);
        }

        /// <summary>The camera's value as the profile shows it.</summary>
        public string GetPropertyMappedValue(Device dev, string name)
        {
            return GetMappedValue(name, GetPropertyValue(dev, name));
        }

        public string GetMappedValue(string name, string value)
        {
            Dictionary<string, string> texts;
            string text;
            if (profileTexts.TryGetValue(name, out texts) && texts.TryGetValue(value, out text))
                return text;
            return value;
        }

        /// <summary>
        /// The shown texts of the property's valid values; each is recorded in PropTranslations.
        /// </summary>
        public string[] GetSubTypes(Device dev, string name)
        {
            Dictionary<string, string> translations = new Dictionary<string, string>();
            // Each call replaces the property's table, so a later SetPropertyMappedValue sees only
            // the values of the latest list.
            propTranslations[name] = translations;
            List<string> texts = new List<string>();
            Property prop = FindProperty(dev.Properties, name);
            // A missing or non-list property gives an empty array and leaves an empty table.
            if (prop == null || prop.SubType != WiaSubType.ListSubType)
                return texts.ToArray();

            foreach (object v in prop.SubTypeValues)
            {
                string value = Convert.ToString(v, CultureInfo.InvariantCulture);
                string text = GetMappedValue(name, value);
                // If two camera values map to the same text, the later one wins here, while both
                // entries stay in texts.
                translations[text] = value;
                texts.Add(text);
            }
            return texts.ToArray();
        }

        /// <summary>
        /// Sets the camera value that the shown text stands for, retrying while the camera is busy.
        /// </summary>
        public void SetPropertyMappedValue(Device dev, string name, string text)
        {
            Property prop = FindProperty(dev.Properties, name);
            if (prop == null)
                return;

            Dictionary<string, string> translations;
            string value;
            // A text with no table entry is passed on as the camera value itself.
            if (!propTranslations.TryGetValue(name, out translations) || !translations.TryGetValue(text, out value))
                value = text;
            object current = prop.get_Value();
            // Converts to the type of the current value, so an integer property turns "5" into 5;
            // a text that does not convert throws here.
            object newValue = current == null ? value : Convert.ChangeType(value, current.GetType(), CultureInfo.InvariantCulture);

            bool cameraInUse = true;
            // With NumberOfCOMRetries at zero or below, the loop never runs and only the error box
            // follows.
            int retry = Properties.Settings.Default.NumberOfCOMRetries;
            while (cameraInUse && retry > 0)
            {
                try
                {
                    prop.set_Value(ref newValue);
                    log.Debug("SetPropertyMappedValue: " + name + "=" + value);
                    return;
                }
                catch (Exception ex)
                {
                    // The handler's result decides whether to retry; false ends the loop at once.
                    cameraInUse = Utils.HandleCOMException(String.Format("SetPropertyMappedValue: {0}={1} retry={2}", name, value, retry), ex);
                    retry--;
                }
            }
            Utils.ErrorMessageBox(name + " could not be set to " + text + ".");
        }

        public bool IsPropReadOnly(string name)
        {
            if (profileReadOnly.Contains(name))
                return true;
            // Without a connected device, only the profile can mark a property read-only.
            Property prop = mainWindow.Dev == null ? null : FindProperty(mainWindow.Dev.Properties, name);
            return prop != null && prop.IsReadOnly;
        }

        private static string GetProfileFileName(string profileName)
        {
            // Profiles are looked up next to the executable, not in the working directory.
            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            return Path.Combine(Path.Combine(dir, PROFILE_FOLDER), profileName + PROFILE_EXTENSION);
        }

        /// <summary>
        /// Loads the profile of the camera, else of its manufacturer, and returns its name; empty when
        /// there is none.
        /// </summary>
        public string LoadCameraProfile(string deviceName, string manufacturer)
        {
            // Clears the previous camera's tables first, so a camera without a profile shows raw
            // values.
            Reset();
            foreach (string profileName in new string[] { deviceName, manufacturer })
            {
                // Null or empty names and names without a file are skipped, so the manufacturer's
                // profile is tried next.
                if (String.IsNullOrEmpty(profileName) || !File.Exists(GetProfileFileName(profileName)))
                    continue;
                try
                {
                    ReadProfile(GetProfileFileName(profileName));
                    log.Info("LoadCameraProfile: loaded " + profileName);
                    return profileName;
                }
                catch (Exception ex)
                {
                    log.Error("LoadCameraProfile: " + profileName, ex);
                    Utils.ErrorMessageBox("Camera profile " + profileName + " could not be read: " + ex.Message);
                    // Drops whatever the failed file had added, so the next candidate starts from
                    // empty tables.
                    Reset();
                }
            }
            return "";
        }

        private void ReadProfile(string fileName)
        {
            // Stays null until the first header, so a value line before any header throws.
            Dictionary<string, string> texts = null;
            string name = null;
            foreach (string fileLine in File.ReadAllLines(fileName))
            {
                string line = fileLine.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    name = line.Substring(1, line.Length - 2);
                    texts = new Dictionary<string, string>();
                    // A repeated header replaces the earlier table of that property.
                    profileTexts[name] = texts;
                    continue;
                }
                // Splits at the first '=', so the shown text may itself contain '='.
                int sep = line.IndexOf('=');
                if (texts == null || sep < 0)
                    throw new FormatException("Line '" + line + "' is no property header and no value=text");
                string value = line.Substring(0, sep).Trim();
                string text = line.Substring(sep + 1).Trim();
                // The ReadOnly key is compared with exact case. Boolean.Parse accepts true or
                // false in any case and throws on anything else, which LoadCameraProfile catches.
                if (value.Equals(READ_ONLY))
                {
                    if (Boolean.Parse(text))
                        profileReadOnly.Add(name);
                }
                else
                    texts[value] = text;
            }
        }

        /// <summary>
        /// Writes a profile of the connected camera, with each property's values shown as they are now,
        /// for the user to edit.
        /// </summary>
        public void WriteCameraProfile(string deviceName)
        {
            // Uses the same path that LoadCameraProfile looks up for a device name, so the written
            // file is loaded the next time that device name is used.
            string fileName = GetProfileFileName(deviceName);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("# Camera profile of " + deviceName + ". Edit the text after '=' to change how a value is shown.");
                    sw.WriteLine("# " + READ_ONLY + "=True keeps the property's control disabled.");
                    foreach (Property prop in mainWindow.Dev.Properties)
                    {
                        sw.WriteLine("[" + prop.Name + "]");
                        // Records True when either the camera or the loaded profile makes the
                        // property read-only.
                        sw.WriteLine(READ_ONLY + "=" + (prop.IsReadOnly || profileReadOnly.Contains(prop.Name)));
                        List<string> values = new List<string>();
                        // List properties get a line for each valid value; any other property gets
                        // only its current value.
                        if (prop.SubType == WiaSubType.ListSubType)
                        {
                            foreach (object v in prop.SubTypeValues)
                                values.Add(Convert.ToString(v, CultureInfo.InvariantCulture));
                        }
                        else
                            values.Add(GetValue(prop));
                        foreach (string value in values)
                            sw.WriteLine(value + "=" + GetMappedValue(prop.Name, value));
                    }
                }
                Utils.InfoMessageBox("Camera profile has been written. File name: " + fileName);
            }
            catch (Exception ex)
            {
                log.Error("WriteCameraProfile", ex);
                Utils.ErrorMessageBox(ex.Message);
            }
        }

        /// <summary>Forgets the loaded profile.</summary>
        public void Reset()
        {
            profileTexts.Clear();
            profileReadOnly.Clear();
            propTranslations.Clear();
        }
    }
}
