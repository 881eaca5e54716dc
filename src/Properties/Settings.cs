using System.ComponentModel;
using System.Configuration;

namespace CameraConnect.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }

        /// <summary>
        /// Mono saves a setting that still holds its default value as empty text. Setting each one to
        /// itself saves all of them with their values.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
        {
            foreach (SettingsProperty property in this.Properties)
                this[property.Name] = this[property.Name];
        }
    }
}
