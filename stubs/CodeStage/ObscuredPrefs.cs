// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs, written for this project from the game's callers:
// values go to UnityEngine.PlayerPrefs under a hashed key, tagged with their type, XOR-ciphered with a key stream
// drawn from the key, then base64. A value that does not decode (altered, or of another type) reads as the default.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		const string Secret = "BeggarKing2.ObscuredPrefs";
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		static byte[] Hash(string text) { return SHA256.HashData(Encoding.UTF8.GetBytes(Secret + "|" + text)); }
		static string HiddenKey(string key) { return Convert.ToHexString(Hash("key|" + key), 0, 16); }

		static byte[] Cipher(string key, byte[] data)
		{
			byte[] stream = Hash("value|" + key);
			byte[] result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
				result[i] = (byte)(data[i] ^ stream[i % stream.Length] ^ (byte)i);
			return result;
		}

		static void Write(string key, char type, string text)
		{
			byte[] data = Cipher(key, Encoding.UTF8.GetBytes(type + ":" + text));
			PlayerPrefs.SetString(HiddenKey(key), Convert.ToBase64String(data));
		}

		static string Read(string key, char type)
		{
			string hiddenKey = HiddenKey(key);
			if (!PlayerPrefs.HasKey(hiddenKey))
				return null;
			try
			{
				string text = Encoding.UTF8.GetString(Cipher(key, Convert.FromBase64String(PlayerPrefs.GetString(hiddenKey, ""))));
				return text.Length >= 2 && text[0] == type && text[1] == ':' ? text.Substring(2) : null;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		public static void SetInt(string key, int value) { Write(key, 'i', value.ToString(Inv)); }
		public static void SetFloat(string key, float value) { Write(key, 'f', value.ToString("R", Inv)); }
		public static void SetDouble(string key, double value) { Write(key, 'd', value.ToString("R", Inv)); }
		public static void SetBool(string key, bool value) { Write(key, 'b', value ? "1" : "0"); }
		public static void SetString(string key, string value) { Write(key, 's', value ?? ""); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(Read(key, 'i'), NumberStyles.Integer, Inv, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			float value;
			return float.TryParse(Read(key, 'f'), NumberStyles.Float, Inv, out value) ? value : defaultValue;
		}

		public static double GetDouble(string key, double defaultValue = 0)
		{
			double value;
			return double.TryParse(Read(key, 'd'), NumberStyles.Float, Inv, out value) ? value : defaultValue;
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			string text = Read(key, 'b');
			return text == null ? defaultValue : text == "1";
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Read(key, 's') ?? defaultValue;
		}

		public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(HiddenKey(key)); }
	}
}
