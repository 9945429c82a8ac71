using System;
using Microsoft.Win32;

namespace SoldeTro.Services
{
	/// <summary>
	/// The service's settings, read from its key (BaseKey + key name) under the local
	/// machine's registry. A missing value throws MissingSettingException.
	/// </summary>
	public class CalrarexServiceRegistry : ServiceSettingsBase
	{
		public string LogFile;
		public string ServiceName;

		public CalrarexServiceRegistry(string BaseKey, string KeyName)
		{
			RegistryKey regKey = Registry.LocalMachine.OpenSubKey(BaseKey + KeyName);
			if (regKey == null)
			{
				throw new MissingSettingException(BaseKey + KeyName);
			}
			LogFile = GetStringFF(regKey, "LogFile");
			ServiceName = GetStringFF(regKey, "ServiceName");
			regKey.Close();
		}
	}
}
