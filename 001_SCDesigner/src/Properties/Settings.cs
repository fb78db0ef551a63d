namespace SCDesigner.Properties {
    
    
    // Mono's settings provider writes a setting that still holds its default value as an empty
    // value, so the next start would read "" (MulticastPort, NetworkServerPort, ...) instead of
    // the default. Setting each value again before saving makes the provider write it out.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
