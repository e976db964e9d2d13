/*
 * Plays the umpire and stadium announcer voice-over scripts and inspects the sounds they start
 * under the AudioScripts singleton, looked up by audio ID among its child AudioObjects. Each
 * script gets its audioID through SetSerialized before Play; the announcer also gets a
 * probability, out of 100, that decides whether he speaks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class VoiceOverTests : SceneTest
    {
        readonly GameObject _umpire = new GameObject("Umpire");

        static AudioObject Sound(string audioID)
        {
            // Gives null when no child sound has that ID, as when nothing was ever played.
            return ManagerSingleton<AudioScripts>.Instance.GetComponentsInChildren<AudioObject>()
                .FirstOrDefault(sound => sound.audioID == audioID);
        }

        static AudioScript_VO_StadiumGuy Announcer(float probability)
        {
            return new GameObject("Announcer").AddComponent<AudioScript_VO_StadiumGuy>()
                .SetSerialized("audioID", "crowd").SetSerialized("probability", probability);
        }

        // Plays the announcer's line the given times; returns the pan of each time he spoke.
        static List<float> Speak(AudioScript_VO_StadiumGuy announcer, int times)
        {
            var pans = new List<float>();
            for (int i = 0; i < times; i++)
            {
                announcer.Play();
                AudioObject sound = Sound("crowd");
                if (sound != null && sound.IsPlaying())
                {
                    pans.Add(sound.pan);
                    // Stopping each played sound lets the next play's result be seen on its own.
                    sound.Stop();
                }
            }
            return pans;
        }

        [Fact]
        public void EachVoiceOverPlaysItsAudioIdThroughAudioScriptsNamingItsScript()
        {
            _umpire.AddComponent<AudioScript_VO_UmpirePlayBall>().SetSerialized("audioID", "playball").Play();
            _umpire.AddComponent<AudioScript_VO_UmpireStrikeout>().SetSerialized("audioID", "strikeout").Play();
            _umpire.AddComponent<AudioScript_VO_UmpireWalk>().SetSerialized("audioID", "walk").Play();
            Announcer(100f).Play();

            AudioScripts audio = ManagerSingleton<AudioScripts>.Instance;
            foreach (string id in new[] { "playball", "strikeout", "walk", "crowd" })
            {
                Assert.True(audio.IsAudioPlaying(id), id);
            }
            // Each sound object is named after the script type that played it.
            Assert.Equal("AudioScript_VO_UmpirePlayBall", Sound("playball").name);
            Assert.Equal("AudioScript_VO_UmpireStrikeout", Sound("strikeout").name);
            Assert.Equal("AudioScript_VO_UmpireWalk", Sound("walk").name);
            Assert.Equal("AudioScript_VO_StadiumGuy", Sound("crowd").name);
        }

        [Fact]
        public void TheAnnouncerSpeaksOnlyWhenARollUnder100FallsBelowHisProbability()
        {
            // At 0 he never speaks and no sound is created; at 100 he always speaks, with a pan
            // within -0.5 to 0.5.
            Assert.Empty(Speak(Announcer(0f), 200));
            Assert.Null(Sound("crowd"));

            List<float> pans = Speak(Announcer(100f), 200);
            Assert.Equal(200, pans.Count);
            Assert.All(pans, pan => Assert.InRange(pan, -0.5f, 0.5f));

            // At 50, 400 plays should give about 200 lines; the wide 100 to 300 range keeps random
            // rolls from failing the test.
            int spoken = Speak(Announcer(50f), 400).Count;
            Assert.InRange(spoken, 100, 300);
        }

        [Fact]
        public void TheUmpireIsPlayingWhileHisPlayBallSoundPlays()
        {
            var playBall = _umpire.AddComponent<AudioScript_VO_UmpirePlayBall>().SetSerialized("audioID", "playball");
            // A strikeout playing on the same umpire object does not count as the play-ball script
            // playing.
            _umpire.AddComponent<AudioScript_VO_UmpireStrikeout>().SetSerialized("audioID", "strikeout").Play();
            Assert.False(playBall.IsPlaying());

            playBall.Play();
            Assert.True(playBall.IsPlaying());

            // Stopping the sound ends IsPlaying, and Play(false) starts it again.
            Sound("playball").Stop();
            Assert.False(playBall.IsPlaying());

            playBall.Play(false);
            Assert.True(playBall.IsPlaying());
        }
    }
}
