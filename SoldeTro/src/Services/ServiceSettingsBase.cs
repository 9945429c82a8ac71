/*
 * Reads required registry values and fails fast: a missing value throws MissingSettingException
 * carrying the setting name.
 */
using System;
using Microsoft.Win32;

namespace SoldeTro.Services
{
	public class MissingSettingException : Exception
	{
		public string SettingName;
		public MissingSettingException(string SettingName)
		{
			this.SettingName = SettingName;
		}
	}

	public class ServiceSettingsBase
	{
		public ServiceSettingsBase()
		{
		}

		// These functions fail fast. Use these to parse the registry.
		protected string GetStringFF(RegistryKey regKey, string settingName)
        {
			object o = regKey.GetValue(settingName, null);
			if (o == null)
			{
				throw new MissingSettingException(settingName);
			}
			return (string)o;
		}

		protected int GetIntFF(RegistryKey regKey, string settingName)
		{
			object o = regKey.GetValue(settingName, null);
			if (o == null)
			{
				throw new MissingSettingException(settingName);
			}
			// The cast succeeds only for a DWORD value; a value of any other registry type throws
			// InvalidCastException.
			return (int)o;
		}
	}
}
