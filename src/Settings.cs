using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Laughing_Coin_Flip
{
	/// <summary>
	/// The program's settings, read from Settings.xml beside the exe at the first use and written
	/// back there by Update().
	/// </summary>
	public static class Settings
	{
		private static string path = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "Settings.xml");

		// "0" keeps flips silent; any other integer plays their sound.
		public static string sound;

		static Settings()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			sound = doc.SelectSingleNode("/settings/sound").InnerText;
		}

		public static void Update()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			doc.SelectSingleNode("/settings/sound").InnerText = sound;
			doc.Save(path);
		}
	}
}
