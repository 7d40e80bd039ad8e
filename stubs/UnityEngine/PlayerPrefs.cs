// Stand-in for the Unity engine's PlayerPrefs (not rebuilt): kept in memory, and in the plain text
// file named by the environment variable PLAYERPREFS when it is set (read at first use, written at
// each change), one "type<tab>key<tab>value" line a key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static Dictionary<string, object> data;
		static readonly string file = Environment.GetEnvironmentVariable("PLAYERPREFS");

		static Dictionary<string, object> Data {
			get {
				if (data == null) {
					data = new Dictionary<string, object>();
					if (file != null && File.Exists(file)) {
						foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3)) {
							data[f[1]] = f[0] == "int" ? int.Parse(f[2]) : (object)f[2];
						}
					}
				}
				return data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") {
			return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Data[key] = value;
			Save();
		}

		public static void SetString(string key, string value) {
			Data[key] = value;
			Save();
		}

		public static bool HasKey(string key) {
			return Data.ContainsKey(key);
		}

		public static void DeleteAll() {
			Data.Clear();
			Save();
		}

		public static void Save() {
			if (file != null) {
				File.WriteAllLines(file, Data.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
			}
		}
	}
}
