/*
 * Declares one playable sound unit: loading and unloading, plain or configured playback with
 * repeat, pitch, position and volume, pause and resume, and a volume of its own.
 */
using CocosSharp;

namespace LANVOLIX.Logic.AudioManager
{
    public interface IAudioUnit
    {
        float LocalVolume { get; set; }


        void Unload();
        void Play();
        void Stop();
        void Pause();
        void UpdateVolume();
        void Play(bool repeate = false, float pitch = 0f, float position = 0f, float vol = float.NaN);
        void PlayNotRepeated();
        void Load();
        void Resume();
        bool isPaused { get; }
    }
}
