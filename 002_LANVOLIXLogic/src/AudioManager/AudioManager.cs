using System.Collections.Generic;

namespace LANVOLIX.Logic.AudioManager
{
	/// <summary>
	/// Общая громкость игры и выключение звука. Каждый звук из RutzAudio записан в Units, чтобы
	/// Mute доходил до его громкости через UpdateVolume.
	/// </summary>
	public class AudioManager
	{
		public static AudioManager DefaultManager = new AudioManager();
		internal readonly List<IAudioUnit> Units = new List<IAudioUnit>();
		bool _mute;

		public float TotalVolume
		{
			get { return _mute ? 0f : 1f; }
		}

		public bool Mute
		{
			get { return _mute; }
			set
			{
				_mute = value;
				foreach (IAudioUnit unit in Units)
				{
					unit.UpdateVolume();
				}
			}
		}

		public void StopAllMusic()
		{
			foreach (AudioUnitMusic music in new[] { RutzAudio.MainTheme, RutzAudio.FirstTheme, RutzAudio.Zone3BlockMusic, RutzAudio.TutorialMusic })
			{
				music.Stop();
				music._isPlaying = false;
			}
		}
	}
}
