/*
 * Wraps game audio behind IAudioUnit: AudioUnitEffect plays short sound effects through XNA,
 * AudioUnitMusic drives a CocosSharp music player, and SoundInstanse is a scene node that replays
 * a unit at random intervals. Both units keep a local volume and multiply it by the shared
 * AudioManager's TotalVolume whenever they apply it, so UpdateVolume has to be called after
 * TotalVolume changes. Load must run before any play. Load, Unload and Play catch their exceptions
 * and write them to the console rather than throwing. SoundInstanse subclasses choose their unit
 * and play action in their constructors, and the base class schedules, pauses and resumes that
 * unit as the node enters and leaves a scene.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using CocosSharp;
using Microsoft.Xna.Framework.Audio;

namespace LANVOLIX.Logic.AudioManager
{
    ///////////////////////////Добавлен класс для управления эффектами!!!
    public class AudioUnitEffect:IAudioUnit
	{
		/// <summary>
		/// Read once, when the unit is created. Every volume calculation below multiplies by this
		/// manager's TotalVolume.
		/// </summary>
		public AudioManager DefaultManager = AudioManager.DefaultManager;
		/// <summary>
		/// The LocalVolume setter keeps this within 0..1, but the constructor stores its argument
		/// without clamping.
		/// </summary>
		private float _localVolume;
		private string path;
		SoundEffect audio;  //Как загрузить 
		/// <summary>
		/// The single stored instance, used for looped play, Pause, Resume and Stop. It is null
		/// until Load succeeds and null again after Unload.
		/// </summary>
		SoundEffectInstance audioInstance; // Как воспроизвести
		// One-shot plays still sounding; finished ones are released at the next one-shot.
		List<SoundEffectInstance> shots = new List<SoundEffectInstance>();
		/// <summary>
		/// Prefixed to path, so a path of "x" loads the content "sounds/x".
		/// </summary>
		string filePrefix = "sounds/";
		/// <summary>
		/// Counts the plays since the last Stop; PlayNotRepeated checks it.
		/// </summary>
		int PlayCount;
		string wav = ".wav";

		public AudioUnitEffect (string path,float Volume)
		{
			this.path = path;
			_localVolume = Volume;
		}

		public float LocalVolume {
			get { return _localVolume; }
			set
			{
				_localVolume = value;
				// Clamps the value: 1.5 stores 1 and -0.2 stores 0. With TotalVolume 0.8, a local
				// volume of 0.5 gives an instance volume of 0.4.
				if(value>1f)
				{
					_localVolume=1f;
				}
				if(value<0f)
				{
					_localVolume=0f;
				}
				// Before Load there is no instance yet, and Load applies the stored value at that
				// point.
				if(audioInstance!=null)
				{
					audioInstance.Volume = _localVolume*DefaultManager.TotalVolume;
				}
			}
		}

		public void Load()
		{
			try
            { 
                // A failure here leaves audio and audioInstance null and is only logged, so later
                // Play calls throw inside their own try and do nothing.
                audio = CocosSharp.CCContentManager.SharedContentManager.Load<SoundEffect>(filePrefix + path);  //Как загрузить 
                audioInstance = audio.CreateInstance(); // Как воспроизвести
				audioInstance.Volume = _localVolume*DefaultManager.TotalVolume;
			}
			catch(Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
		}

		public void Resume()
		{
			audioInstance.Resume();
		}
		public void Unload()
		{
			try
			{
				// The SoundEffect reference is dropped and the stored instance stopped and released,
				// so plays fail until the next Load.
				audio=null;
				if(audioInstance!=null)
				{
					audioInstance.Stop();
					audioInstance.Dispose();
					audioInstance=null;
				}
			}
			catch(Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
		}


		public void Pause()
		{
			if(audioInstance!=null)
			{
				audioInstance.Pause();
			}
		}

		public void Play()
		{
			// A NaN volume means no override, so the local volume is used. The sound plays once,
			// without looping, at pitch 0 and centre pan.
			Play (false,0f,0f,float.NaN);
		}

		public void PlayNotRepeated()
		{
			// Silent while a play since the last Stop still sounds.
			if (this.PlayCount > 0 && (audioInstance != null && audioInstance.State == SoundState.Playing || shots.Exists(shot => shot.State == SoundState.Playing))) //Если эффект играется, то не подзвучиваем
                return;
			Play ();
		}

		/// <summary>
		/// Looped playback reuses the single stored instance; one-shot playback creates a new
		/// instance each time so shots can overlap, and releases those that have finished.
		/// </summary>
		public void Play(bool repeate = false, float pitch=0f, float position = 0f,float vol = float.NaN)
		{
			try
			{	
				// This runs for both kinds of play, so a one-shot call also clears looping on the
				// stored instance. If Load failed, the null instance throws here and nothing
				// plays.
				audioInstance.IsLooped=repeate;    //Включен ли повтор
				float playVolume = _localVolume*DefaultManager.TotalVolume;
				// An override that is NaN or outside 0..1 is ignored. Example: vol 0.3 with
				// TotalVolume 0.5 plays at 0.15, whatever the local volume is.
				if(!float.IsNaN(vol)&&vol>=0f&&vol<=1f)
				{
					playVolume = vol*DefaultManager.TotalVolume; //Extra способ громкости
				}
				if(repeate)
				{
					audioInstance.IsLooped=true;
					audioInstance.Pan=position;
					audioInstance.Pitch=pitch;
					audioInstance.Volume=playVolume; 
					audioInstance.Play();
				}
				else
				{
					// FindAll returns a separate list, so removing items from shots inside this
					// loop is allowed. Finished shots are disposed before they are dropped.
					foreach(var shot in shots.FindAll(s => s.State == SoundState.Stopped))
					{
						shot.Dispose();
						shots.Remove(shot);
					}
					// Each one-shot gets its own instance, so overlapping plays don't cut each
					// other off.
					SoundEffectInstance newShot =audio.CreateInstance ();
					// Immediately replaced by playVolume below, so the final volume is always playVolume.
					newShot.Volume=LocalVolume*DefaultManager.TotalVolume;
					newShot.Pan=position;
					newShot.Pitch=pitch;
					newShot.Volume=playVolume; 
					newShot.Play();  
					shots.Add(newShot);
				}
				// Only reached when nothing above threw.
				PlayCount++;
			}
			catch(Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
		}

		public void UpdateVolume()
		{
			// Only the stored instance is updated. One-shots already sounding keep the volume they
			// started with.
			if(audioInstance!=null)
			{
				audioInstance.Volume = DefaultManager.TotalVolume*_localVolume;
			}
		}

		public void Stop()
		{
			// Resetting the counter lets PlayNotRepeated play again. Only the stored instance is
			// stopped; one-shots in the list run to their end.
			PlayCount=0;
			if(audioInstance!=null)
			{
				audioInstance.IsLooped=false;
				audioInstance.Stop();
			}
		}

		public bool isPaused {
			get {
				// A null stored instance throws here, and the catch reports that as not paused.
				try
				{
					return audioInstance.State==SoundState.Paused;
				}
				catch
				{return false;
				}
			}
		}
	}

	///////////////////////////Добавлен класс для управления музыкой!!!
	public class AudioUnitMusic:IAudioUnit
	{
		public AudioManager DefaultManager = AudioManager.DefaultManager;
		string filePrefix = "sounds/";
		/// <summary>
		/// Set by PlayNotRepeated, and cleared by Stop or by another track's PlayNotRepeated.
		/// </summary>
		public bool _isPlaying;

		CCMusicPlayer audio;
		private float _localVolume;
		private string path;
		int PlayCount;

		public void Resume()
		{ audio.Resume ();}

		public AudioUnitMusic (string path,float Volume)
		{
			this.path = path;
			// The player exists from construction, so volume and stop calls reach it before Load.
			// Unload disposes it, and nothing here creates it again.
			audio=new CCMusicPlayer();
			_localVolume = Volume;
		}


		public float LocalVolume {
			get { return _localVolume; }
			set
			{
				_localVolume = value;
				if(value>1f)
				{
					_localVolume=1f;
				}
				if(value<0f)
				{
					_localVolume=0f;
				}
				// Unlike the effect unit, this pushes the volume to the player at once, whether or
				// not a file is loaded.
				audio.Volume = _localVolume*DefaultManager.TotalVolume;
			}
		}

		public void Load()
		{
			try
			{
                // Opens the file under the same "sounds/" prefix that the effects use.
                audio.Open(filePrefix+path, 0); //Тоже загрузка туда
                audio.Volume = _localVolume*DefaultManager.TotalVolume;  // Грузим громкость
			}
			catch(Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
		}

		public void Unload()
		{
			try
			{
				audio.Dispose();
			}
			catch(Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
		}


		public void Pause()
		{
			audio.Pause();
		}

		public void Play()
		{
			// Plays once without looping. The overload below uses only its first argument, so
			// pitch, pan and volume have no effect.
			Play (false,0f,0f,0f);
		}

		public void PlayNotRepeated()
		{
			if (!_isPlaying) 
			{
				// Music started this way loops. The four named tracks only have their flags
				// cleared so they can be started again; they are not stopped here. The own flag is
				// set last because this unit may be one of those four.
				Play (true);
				RutzAudio.MainTheme._isPlaying = false;
				RutzAudio.FirstTheme._isPlaying = false;
				RutzAudio.Zone3BlockMusic._isPlaying = false;
				RutzAudio.TutorialMusic._isPlaying = false;
				_isPlaying = true;
			}
		}

		public void Play(bool repeate, float pitch=0f, float pan = 0f,float vol = 0f)
		{
            try
            {
                audio.Play(repeate);
                PlayCount++;
            }
            catch(Exception e)
            {
                // A null reference triggers a reload, but the play itself is not retried, so the
                // next Play call is the one that sounds.
                if (e is NullReferenceException)
                {
                    Load();
                }
                Console.WriteLine(e.ToString());
            }

		}

		public void UpdateVolume()
		{
			// Call this after the manager's TotalVolume changes.
			audio.Volume = DefaultManager.TotalVolume*_localVolume; // перезапись громкости
		}

		public void Stop()
		{
			PlayCount=0;
			_isPlaying = false;
			try
			{
				audio.Stop ();
			}
			catch
			{

			}
		}

		public bool isPaused
		{
			// True whenever the player is not playing, including when it is stopped or was never
			// started, so SoundInstanse.OnEnter calls Resume in those cases too.
			get { return !audio.Playing; }    
		}
	}
	//Добавлен класс для плавальшего звучания((скрипы)
	public class SoundInstanse:CCNode
	{
		/// <summary>
		/// Subclasses must assign audioUnit and playSound in their constructors. The base class
		/// never sets them, yet OnEnter, OnExit, Stop and every step use them.
		/// </summary>
		protected IAudioUnit audioUnit;
		private float _firstinterval;
		private float _mininterval;
		private float _maxinterval;
		bool start;

		protected Action playSound;
		/// <summary>
		/// An optional extra action run after every play; null means none.
		/// </summary>
		protected Action doSomething;

		public SoundInstanse(float firstinterval, float mininterval, float maxinterval, bool start = false,Action action=null)
		{
			_firstinterval = firstinterval;
			_mininterval = mininterval;
			_maxinterval = maxinterval;
			doSomething=action;
			this.start=start;
		}

		protected override void AddedToScene ()
		{
			base.AddedToScene ();

			// With start set to true, scheduling begins as soon as the node joins a scene.
			if (start) 
			{
				Start ();
			}
		}

		public override void OnEnter ()
		{
			base.OnEnter ();
			if (audioUnit.isPaused)
				audioUnit.Resume ();
		}

		public override void OnExit ()
		{
			base.OnExit ();
			// Pauses the unit when the node leaves the scene, whether or not this node started it.
			audioUnit.Pause ();
		}

		public virtual void Start()
		{
			// Clearing first leaves only one pending step, so calling Start twice doesn't double
			// the plays.
			UnscheduleAll ();
			base.Schedule ((dt)=>{ onStep(dt);},_firstinterval);
		}

		void onStep (float dt)
		{
			playSound.Invoke ();
			if(doSomething!=null)
			{
				doSomething.Invoke();
			}
			UnscheduleAll ();
			// Each step replaces its own schedule with a fresh random delay. For example, bounds
			// of 2 and 6 give a wait somewhere between 2 and 6 seconds, so plays don't fall into a
			// fixed rhythm.
			base.Schedule ((dt)=>{ onStep(dt);},CCRandom.GetRandomFloat (_mininterval, _maxinterval));
		}

		public virtual void Stop()
		{
			// The schedule goes too, so no later step plays the sound again; Start begins anew.
			UnscheduleAll ();
			audioUnit.Stop ();
		}
	}
	//Добавлен класс для скрипа
	class MetalScrew:SoundInstanse
	{
		public MetalScrew(float firstDelay, float minDelay, float maxDelay, bool played = false, Action action=null):base(firstDelay,minDelay,maxDelay,played,action)
		{
			// Play() on either unit type above plays without looping, so each step sounds one pass
			// of the sound.
			audioUnit = RutzAudio.Metal_creak;
			playSound = new Action (() => 
				{
					audioUnit.Play ();
				});
		}
	}
	//Добавлен класс для фонарика
	class LampMig:SoundInstanse
	{
		public LampMig(float firstDelay, float minDelay, float maxDelay, bool played = false, Action action=null):base(firstDelay,minDelay,maxDelay,played,action)
		{
			audioUnit = RutzAudio.Lamp_Loop;
			playSound = new Action (() => 
				{
					audioUnit.Play ();
				});
		}
	}
	//Добавлен класс для пара
	class Steam:SoundInstanse
	{
		public Steam(float firstDelay, float minDelay, float maxDelay, bool played = false, Action action=null):base(firstDelay,minDelay,maxDelay,played,action)
		{
			audioUnit = RutzAudio.Steam;
			playSound = new Action (() => 
				{
					audioUnit.Play ();
				});
		}
	}
    //Добавлен класс для металлического удара
    class MetallBoom : SoundInstanse
    {
        public MetallBoom(float firstDelay, float minDelay, float maxDelay, bool played = false, Action action = null) 
            : base(firstDelay, minDelay, maxDelay, played, action)
        {
            audioUnit = RutzAudio.MetallBoom;
            playSound = () => audioUnit.Play();
        }
    }



}
