/*
 * Declares every game sound as a static unit and registers each one with the default AudioManager
 * so a mute change reaches it. It also groups the units into blocks that are loaded or unloaded
 * together. Static fields are set in the order written, then the static constructor loads the main
 * block and the level selector block, so the first use of any member brings those sounds into
 * memory. Three effects are private and are played only through the wrappers at the end of the
 * class.
 */
namespace LANVOLIX.Logic.AudioManager
{
	/// <summary>
	/// Все звуки игры; файл каждого лежит в sounds/ под именем поля. Звуки вне блоков загружены
	/// всё время игры, блоки грузятся и выгружаются загрузчиком и выбором уровня.
	/// </summary>
	public static class RutzAudio
	{
		/// <summary>
		/// Builds an effect at volume 1 and adds it to DefaultManager.Units; a unit made without
		/// this helper would not follow Mute.
		/// </summary>
		static AudioUnitEffect Effect(string path)
		{
			var unit = new AudioUnitEffect(path, 1f);
			AudioManager.DefaultManager.Units.Add(unit);
			return unit;
		}

		/// <summary>
		/// The music counterpart of Effect, with the same registration.
		/// </summary>
		static AudioUnitMusic Music(string path)
		{
			var unit = new AudioUnitMusic(path, 1f);
			AudioManager.DefaultManager.Units.Add(unit);
			return unit;
		}

		//Музыка
		public static AudioUnitMusic MainTheme = Music("MainTheme");
		public static AudioUnitMusic FirstTheme = Music("FirstTheme");
		public static AudioUnitMusic Zone3BlockMusic = Music("Zone3BlockMusic");
		public static AudioUnitMusic TutorialMusic = Music("TutorialMusic");

		//Меню, выбор уровня, пауза и результаты
		public static AudioUnitEffect ButtonPress = Effect("ButtonPress");
		public static AudioUnitEffect MenuPlay = Effect("MenuPlay");
		public static AudioUnitEffect settings = Effect("settings");
		public static AudioUnitEffect Rail = Effect("Rail");
		public static AudioUnitEffect GearLoop = Effect("GearLoop");
		public static AudioUnitEffect GearLeftCenter = Effect("GearLeftCenter");
		public static AudioUnitEffect GearRightCenter = Effect("GearRightCenter");
		public static AudioUnitEffect LevelResults = Effect("LevelResults");
		public static AudioUnitEffect ScoreScroll = Effect("ScoreScroll");
		public static AudioUnitEffect TuneDown = Effect("TuneDown");
		public static AudioUnitEffect TuneUp = Effect("TuneUp");
		public static AudioUnitEffect FailAch = Effect("FailAch");
		public static AudioUnitEffect LevelSelectorScroll = Effect("LevelSelectorScroll");
		public static AudioUnitEffect SpotlightOn = Effect("SpotlightOn");
		public static AudioUnitEffect Flight = Effect("Flight");
		public static AudioUnitEffect iskorka = Effect("iskorka");
		public static AudioUnitEffect Mech_Loop_2 = Effect("Mech_Loop_2");
		public static AudioUnitEffect Wind_Loop = Effect("Wind_Loop");
		public static AudioUnitEffect Lamp_Loop = Effect("Lamp_Loop");

		//Уровень и его объекты
		public static AudioUnitEffect PlayPreLevel = Effect("PlayPreLevel");
		public static AudioUnitEffect Ressurection = Effect("Ressurection");
		public static AudioUnitEffect SafeZoneIn = Effect("SafeZoneIn");
		public static AudioUnitEffect Metal_creak = Effect("Metal_creak");
		public static AudioUnitEffect Steam = Effect("Steam");
		public static AudioUnitEffect MetallBoom = Effect("MetallBoom");
		public static AudioUnitEffect FullMetallLoop = Effect("FullMetallLoop");
		public static AudioUnitEffect DeathByLazer = Effect("DeathByLazer");
		public static AudioUnitEffect Spikes = Effect("Spikes");
		public static AudioUnitEffect Mine = Effect("Mine");
		public static AudioUnitEffect LazerOff = Effect("LazerOff");
		public static AudioUnitEffect Portal = Effect("Portal");
		public static AudioUnitEffect bulletDeath = Effect("bulletDeath");
		public static AudioUnitEffect bulletImpact = Effect("bulletImpact");
		public static AudioUnitEffect bulletMineImpact = Effect("bulletMineImpact");
		public static AudioUnitEffect turret_shot = Effect("turret_shot");
		public static AudioUnitEffect turret_switch = Effect("turret_switch");
		public static AudioUnitEffect turret_turn_process = Effect("turret_turn_process");
		/// <summary>
		/// Kept private: callers reach these three only through CollisionPlay, BulletWallsPlay and
		/// ModSoundPlay.
		/// </summary>
		static AudioUnitEffect Collision = Effect("Collision");
		static AudioUnitEffect BulletWalls = Effect("BulletWalls");
		static AudioUnitEffect ModSound = Effect("ModSound");

		/// <summary>
		/// The blocks must stay below the units they list. Static fields are initialised in the
		/// order written, so a block declared above a unit would receive null in that unit's place.
		/// </summary>
		static AudioBlock MainBlock = new AudioBlock(MainTheme, ButtonPress, MenuPlay, settings, Rail, GearLoop,
			GearLeftCenter, GearRightCenter, LevelResults, ScoreScroll, TuneDown, TuneUp, FailAch, LevelSelectorScroll,
			SpotlightOn, Flight, iskorka, Mech_Loop_2, Wind_Loop, Lamp_Loop);
		/// <summary>
		/// Holds the level's effects; the static constructor leaves this block unloaded.
		/// </summary>
		public static AudioBlock LevelObjectsBlock = new AudioBlock(PlayPreLevel, Ressurection, SafeZoneIn, Metal_creak,
			Steam, MetallBoom, FullMetallLoop, DeathByLazer, Spikes, Mine, LazerOff, Portal, bulletDeath, bulletImpact,
			bulletMineImpact, turret_shot, turret_switch, turret_turn_process, Collision, BulletWalls, ModSound);
		/// <summary>
		/// Each of these three blocks holds a single music unit, so one theme can be loaded or
		/// freed without touching the others.
		/// </summary>
		public static AudioBlock LevelSelectorAndFirstZoneBlock = new AudioBlock(FirstTheme);
		public static AudioBlock TutorialBlock = new AudioBlock(TutorialMusic);
		public static AudioBlock Zone3Block = new AudioBlock(Zone3BlockMusic);

		/// <summary>
		/// Runs once, after all the field initialisers above, the first time RutzAudio is used.
		/// </summary>
		static RutzAudio()
		{
			// Loader.AbortMusic returns to this state: the main sounds and the selector block loaded.
			MainBlock.LoadBlock();
			LevelSelectorAndFirstZoneBlock.LoadBlock();
		}

		public static void CollisionPlay(bool repeate)
		{
			Collision.Play(repeate);
		}

		/// <summary>
		/// Forwards pitch and pan unchanged to the private BulletWalls effect.
		/// </summary>
		public static void BulletWallsPlay(bool repeate, int pitch, float pan)
		{
			BulletWalls.Play(repeate, pitch, pan);
		}

		public static void ModSoundPlay(bool repeate = false)
		{
			// repeate defaults to false here, unlike the other two wrappers, where the caller must
			// pass it.
			ModSound.Play(repeate);
		}
	}

	/// <summary>
	/// Набор звуков, которые грузятся и выгружаются вместе.
	/// </summary>
	public class AudioBlock
	{
		readonly IAudioUnit[] units;

		/// <summary>
		/// Keeps the array it is given rather than a copy, so an array passed in directly stays
		/// shared with the caller.
		/// </summary>
		public AudioBlock(params IAudioUnit[] units)
		{
			this.units = units;
		}

		/// <summary>
		/// Loads the units in the order they were passed; the block itself keeps no record of
		/// whether it is loaded.
		/// </summary>
		public void LoadBlock()
		{
			foreach (IAudioUnit unit in units)
			{
				unit.Load();
			}
		}

		/// <summary>
		/// Unloads each unit in the same order LoadBlock loaded them.
		/// </summary>
		public void UnloadBlock()
		{
			foreach (IAudioUnit unit in units)
			{
				unit.Unload();
			}
		}
	}
}
