// Stand-in for Yanesdk (the game SDK, not to be had): sound tables with their playing state.
// No audio device is driven; nothing is heard.
using System.Collections.Generic;
using System.IO;
using System.Text;
using Yanesdk.System;

namespace Yanesdk.Sound
{
    public class Sound
    {
        public static float MasterVolume { get; set; }
        static Sound() { MasterVolume = 1.0f; }

        /// <summary>-1 repeats, 0 plays once.</summary>
        public int Loop { get; set; }
        internal bool playing;

        public bool IsPlaying() { return playing; }
    }

    /// <summary>A numbered table of sounds: background music plays one at a time, effects at once.</summary>
    public class SoundLoader
    {
        readonly Dictionary<int, Sound> sounds = new Dictionary<int, Sound>();
        Sound bgm;

        internal void Add(int no, Sound s) { sounds[no] = s; }

        public Sound GetSound(int no)
        {
            Sound s;
            return sounds.TryGetValue(no, out s) ? s : null;
        }

        public void PlayBGM(int no)
        {
            StopBGM();
            bgm = GetSound(no);
            if (bgm != null) bgm.playing = true;
        }

        public void StopBGM()
        {
            if (bgm != null) bgm.playing = false;
            bgm = null;
        }

        /// <summary>With no device to fade, the music stops at once.</summary>
        public void StopBGMFade(int time) { StopBGM(); }

        public void PlaySE(int no)
        {
            Sound s = GetSound(no);
            if (s != null) s.playing = true;
        }

        /// <summary>An effect that does not loop has played once by the next update.</summary>
        public void UpdateSE()
        {
            foreach (Sound s in sounds.Values)
                if (s != bgm && s.Loop == 0) s.playing = false;
        }
    }

    public class SmartSoundLoader
    {
        /// <summary>
        /// Reads a definition file through FileSys: one sound a line, "number,file"; blank lines
        /// and lines starting with '#' are passed over. A missing file gives null.
        /// </summary>
        public SoundLoader LoadDefFile(string defFile, bool flag)
        {
            byte[] data = FileSys.Read(defFile);
            if (data == null) return null;
            SoundLoader loader = new SoundLoader();
            StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8);
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(new[] { ',' }, 2);
                loader.Add(int.Parse(f[0]), new Sound());
            }
            return loader;
        }
    }
}
