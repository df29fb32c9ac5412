using UnityEngine;
using UnityEngine.Audio;
using WildWestSaga.Audio;
using Xunit;

namespace Game.Tests
{
    public class MusicTests
    {
        readonly MusicControl music;

        public MusicTests()
        {
            EngineLoop.Reset();
            music = new GameObject("Music").AddComponent<MusicControl>();
            music.Base = new AudioMixerSnapshot();
            music.WithPiano = new AudioMixerSnapshot();
            music.closePianoStingers = clips("sting");
            music.verse1 = clips("verse1");
            music.verse1Piano = clips("verse1Piano");
            music.verse2 = clips("verse2");
            music.verse2Piano = clips("verse2Piano");
            music.chorus = clips("chorus");
            music.chorusPiano = clips("chorusPiano");
            music.middle8 = clips("middle8");
            music.middle8Piano = clips("middle8Piano");
            music.BaseSource = new GameObject("Base").AddComponent<AudioSource>();
            music.PianoSource = new GameObject("Piano").AddComponent<AudioSource>();
            music.StingSource = new GameObject("Sting").AddComponent<AudioSource>();
            EngineLoop.Frame();
        }

        static AudioClip[] clips(string name)
        {
            return new[] { AudioClip.Create(name, 44100, 1, 44100, false) };
        }

        [Fact]
        public void SectionsFollowTheSequence()
        {
            string[] expected = { "verse1", "verse2", "chorus", "verse3", "verse4", "chorus2", "chorus3" };
            foreach (string section in expected)
            {
                Assert.Equal(section, music.musicSection);
                EngineLoop.Run(1);
            }

            Assert.Contains(music.musicSection, new[] { "verse1", "middle8" });
            Assert.Equal(music.musicSection + "Piano", music.PianoSource.clip.name);
            Assert.True(music.PianoSource.isPlaying);
        }

        [Fact]
        public void ClosingStingPlaysOnlyWhenPianoWasOn()
        {
            music.DisablePiano();
            Assert.False(music.StingSource.isPlaying);

            music.EnablePiano();
            Assert.Same(music.WithPiano, AudioMixerSnapshot.active);

            music.DisablePiano();
            Assert.Same(music.Base, AudioMixerSnapshot.active);
            Assert.True(music.StingSource.isPlaying);
            EngineLoop.Run(1);

            music.DisablePiano();
            Assert.False(music.StingSource.isPlaying);
        }
    }
}
