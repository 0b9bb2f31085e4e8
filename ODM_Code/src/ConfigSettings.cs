using System.Configuration;
using System.Reflection;

/// <summary>
/// The add-in's settings: analysisArea, initialised ("true" once an area is chosen),
/// currentAlternative, PeriodCount and multiFire. They persist between runs in the appSettings of
/// the .dll.config file beside the ODM_Code assembly. The class is in the global namespace so that
/// ODM_AddIn and ODM_Code.* both reach it by its bare name.
/// </summary>
public static class ConfigSettings
{
    private static Configuration Open()
    {
        return ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// The stored value, or "" for a setting never written.
    /// </summary>
    public static string ReadSetting(string key)
    {
        KeyValueConfigurationElement setting = Open().AppSettings.Settings[key];
        return setting == null ? "" : setting.Value;
    }

    public static void WriteSetting(string key, string value)
    {
        Configuration config = Open();
        config.AppSettings.Settings.Remove(key);
        config.AppSettings.Settings.Add(key, value);
        config.Save(ConfigurationSaveMode.Modified);
    }
}
