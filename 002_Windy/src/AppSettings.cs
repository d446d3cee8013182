using System.Configuration;

namespace Windy
{
	internal static class AppSettings
	{
		/// <summary>
		/// Adds the key to the program's appSettings, or updates it when it is there, and saves
		/// at once so that a later read sees it.
		/// </summary>
		public static void AddUpdateAppSettings(string key, string value)
		{
			Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			KeyValueConfigurationCollection settings = configFile.AppSettings.Settings;
			if (settings[key] == null)
			{
				settings.Add(key, value);
			}
			else
			{
				settings[key].Value = value;
			}
			configFile.Save(ConfigurationSaveMode.Modified);
			ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
		}
	}
}
