// Stand-in for Unity: Application, Resources, Debug, SystemLanguage and WWW. Resources.Load reads the
// build's Resources folder (paths matched case-insensitively, as Unity does); persistentDataPath
// comes from the PERSISTENT_DATA_PATH environment variable; WWW makes a real HTTP GET, through the
// proxy that the WWW_PROXY environment variable names when it is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public enum SystemLanguage { English, Korean, Unknown }

	public static class Application
	{
		public static int targetFrameRate;

		public static void Quit() { Engine.quitRequested = true; }
		/// <summary>
		/// Only records the request for the host loop; unlike Unity, no scene is loaded.
		/// </summary>
		public static void LoadLevel(string name) { Engine.levelRequest = name; }
		public static void LoadLevel(int index) { Engine.levelRequest = index.ToString(); }

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "persistentDataPath");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static SystemLanguage systemLanguage
		{
			// Any culture other than Korean reports English here, where Unity reports that
			// language.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			string key = path.ToLowerInvariant();
			if (loaded.TryGetValue(key, out asset)) return asset;
			string file = Resolve(path);
			if (file == null) return null;
			byte[] data = File.ReadAllBytes(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".txt": case ".bytes": case ".xml": asset = new TextAsset { bytes = data }; break;
				case ".png": case ".jpg": asset = new Texture2D(data); break;
				// Gives an empty AudioClip without reading the file's sound data, unlike Unity.
				case ".wav": case ".ogg": case ".mp3": asset = new AudioClip(); break;
				case ".ttf": case ".otf": asset = new Font(); break;
				default: return null;
			}
			asset.name = Path.GetFileNameWithoutExtension(file);
			loaded[key] = asset;
			return asset;
		}

		public static void UnloadUnusedAssets() { loaded.Clear(); }

		static string Resolve(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] seg = path.Split('/');
			for (int i = 0; i < seg.Length && dir != null; i++)
			{
				string found = null;
				bool last = i == seg.Length - 1;
				if (Directory.Exists(dir))
					foreach (string entry in last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir))
						if (string.Equals(last ? Path.GetFileNameWithoutExtension(entry) : Path.GetFileName(entry), seg[i], StringComparison.OrdinalIgnoreCase)) { found = entry; break; }
				dir = found;
			}
			return dir;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public class WWW
	{
		readonly byte[] data;
		public readonly string error;

		public WWW(string url)
		{
			HttpClientHandler handler = new HttpClientHandler();
			string proxy = Environment.GetEnvironmentVariable("WWW_PROXY");
			if (!string.IsNullOrEmpty(proxy)) { handler.Proxy = new WebProxy(proxy); handler.UseProxy = true; }
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
			{
				try { data = client.GetByteArrayAsync(url).GetAwaiter().GetResult(); }
				catch (Exception e) { error = e.Message; }
			}
		}

		public Texture2D texture { get { return data == null ? null : new Texture2D(data) { name = "www" }; } }
	}
}
