using System.Globalization;
using Microsoft.Win32;

namespace GalleNia.Tools
{
	/// <summary>
	/// Settings kept as values of HKEY_CURRENT_USER\GalleNia, the key SEMruMenu and ExceptionDlg
	/// use. A missing or unreadable value gives the default passed in.
	/// </summary>
	static class Registry
	{
		private const string KEY_NAME = "GalleNia";

		public static int GetInt(string key, int defaultValue)
		{
			int result;
			object value = GetValue(key);
			if (value != null && int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
				return result;
			return defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetValue(key, value);
		}

		public static string GetString(string key, string defaultValue)
		{
			object value = GetValue(key);
			if (value == null)
				return defaultValue;
			return value.ToString();
		}

		public static void SetString(string key, string value)
		{
			SetValue(key, value);
		}

		/// <summary>
		/// Floats are stored as invariant text, e.g. "1.333".
		/// </summary>
		public static float GetFloat(string key, float defaultValue)
		{
			float result;
			object value = GetValue(key);
			if (value != null && float.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
				return result;
			return defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			SetValue(key, value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Booleans are stored as 1 or 0.
		/// </summary>
		public static bool GetBool(string key, bool defaultValue)
		{
			return GetInt(key, defaultValue ? 1 : 0) != 0;
		}

		public static void SetBool(string key, bool value)
		{
			SetValue(key, value ? 1 : 0);
		}

		private static object GetValue(string key)
		{
			RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KEY_NAME);
			object value = rkey.GetValue(key);
			rkey.Close();
			return value;
		}

		private static void SetValue(string key, object value)
		{
			RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KEY_NAME);
			rkey.SetValue(key, value);
			rkey.Close();
		}
	}
}
