// Stand-in for Unity: audio clips and sources, with only the members the scripts in src/ call. Sound is
// not played: each sound started prints one line, its game time and the clip's name.
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>Makes a blank (silent) clip of lengthSamples / frequency seconds.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        // Game time at which the clip and the one-shots this source started have all ended.
        float playingUntil;

        public AudioClip clip { get; set; }

        /// <summary>True while anything this source started still sounds, by game time.</summary>
        public bool isPlaying => Time.time < playingUntil;

        public void Play() => Sound(clip);

        public void PlayOneShot(AudioClip clip) => Sound(clip);

        /// <summary>Silences the clip and every one-shot of this source.</summary>
        public void Stop() => playingUntil = 0;

        void Sound(AudioClip clip)
        {
            System.Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + clip.name);
            playingUntil = System.Math.Max(playingUntil, Time.time + clip.length);
        }
    }
}
