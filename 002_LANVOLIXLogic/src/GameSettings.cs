using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// The saved game: zones, each level's best results, the Boolatin balance, counters and the
	/// sound switch. It is kept as XML in the user's folder.
	/// </summary>
	public class GameSettings
	{
		public ZoneDirector SharedZoneDirector;

		[XmlIgnore]
		public Dictionary<int, StoryModeLevelResults> LevelResults = new Dictionary<int, StoryModeLevelResults>();

		/// <summary>
		/// LevelResults as XmlSerializer can write it (it can't write a Dictionary).
		/// </summary>
		public SavedLevelResult[] SavedLevelResults
		{
			get { return LevelResults.Select(pair => new SavedLevelResult { Level = pair.Key, Results = pair.Value }).ToArray(); }
			set
			{
				LevelResults.Clear();
				foreach (SavedLevelResult saved in value)
				{
					LevelResults.Add(saved.Level, saved.Results);
				}
			}
		}

		public int Boolatin;

		public string UniqueID;

		public int TotalLines;

		public int TotalDeathes;

		public List<int> AvalibleLevels;

		public bool Mute;

		public class SavedLevelResult
		{
			[XmlAttribute]
			public int Level;

			public StoryModeLevelResults Results;
		}

		static readonly XmlSerializer serializer = new XmlSerializer(typeof(GameSettings));

		static string SettingsPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lanvolix", "settings.xml"); }
		}

		/// <summary>
		/// A new game: the tutorial open at its first level, zones I and II closed, no results and
		/// no Boolatins.
		/// </summary>
		public static GameSettings DefaultSettings
		{
			get
			{
				return new GameSettings
				{
					SharedZoneDirector = new ZoneDirector
					{
						Zones = new List<ZoneInfo>
						{
							new ZoneInfo(Enumerable.Range(0, 5), new int[0], true, 0),
							// The code names no trial levels and no prices. Here a closed zone lets the
							// player try its first three levels, and a challenge mark earns one
							// Boolatin: zone I costs 10 of the 15 its three trial levels can give,
							// zone II costs 20.
							new ZoneInfo(Enumerable.Range(5, 20), new[] { 5, 6, 7 }, false, 10),
							new ZoneInfo(Enumerable.Range(25, 20), new[] { 25, 26, 27 }, false, 20)
						}
					},
					UniqueID = Guid.NewGuid().ToString(),
					AvalibleLevels = Enumerable.Range(0, 45).ToList()
				};
			}
		}

		/// <summary>
		/// Saves the game with the sound switch as it is now.
		/// </summary>
		public static void WriteSettings(GameSettings settings)
		{
			settings.Mute = AudioManager.AudioManager.DefaultManager.Mute;
			Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
			using (FileStream stream = File.Create(SettingsPath))
			{
				serializer.Serialize(stream, settings);
			}
		}

		/// <summary>
		/// The saved game, with its sound switch applied, or a new game when nothing is saved.
		/// </summary>
		public static GameSettings ReadSettings()
		{
			if (!File.Exists(SettingsPath))
			{
				return DefaultSettings;
			}
			GameSettings settings;
			using (FileStream stream = File.OpenRead(SettingsPath))
			{
				settings = (GameSettings)serializer.Deserialize(stream);
			}
			AudioManager.AudioManager.DefaultManager.Mute = settings.Mute;
			return settings;
		}
	}
}
