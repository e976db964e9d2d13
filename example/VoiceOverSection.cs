/*
 * Gives the umpire's three voice-over scripts and the announcer's script their audio IDs, plays
 * them, and checks what started by reading AudioScripts' sound objects through Sound. The umpire's
 * line is stopped between checks, and the announcer plays three times at probability 0 and then
 * three times at 100, with each sound found stopped before the next Play.
 */
using System.Linq;
using Game;
using UnityEngine;

namespace Example
{
    // The umpire's three calls and the stadium announcer, each with its audioID as the scene sets it, say their
    // lines through the game's AudioScripts (each sound started writes an "AudioObject ..." line).
    public static class VoiceOverSection
    {
        public static void Run()
        {
            GameObject umpire = new GameObject("Umpire");
            var playBall = umpire.AddComponent<AudioScript_VO_UmpirePlayBall>().SetSerialized("audioID", "VO_Ump_PlayBall");
            var strikeout = umpire.AddComponent<AudioScript_VO_UmpireStrikeout>().SetSerialized("audioID", "VO_Ump_StrikeThree");
            var walk = umpire.AddComponent<AudioScript_VO_UmpireWalk>().SetSerialized("audioID", "VO_Ump_TakeYourBase");
            var announcer = new GameObject("Announcer").AddComponent<AudioScript_VO_StadiumGuy>()
                .SetSerialized("audioID", "VO_Stadium_NowBatting");

            Debug.Log("Umpire IsPlaying before his call: " + playBall.IsPlaying());
            playBall.Play();
            Debug.Log("Umpire IsPlaying: " + playBall.IsPlaying());
            // Stopping the sound directly, not through the script, shows what IsPlaying reports
            // once the sound itself has ended.
            Sound("VO_Ump_PlayBall").Stop();
            Debug.Log("The play-ball sound ends; umpire IsPlaying: " + playBall.IsPlaying());
            strikeout.Play();
            walk.Play();

            foreach (float probability in new[] { 0f, 100f })
            {
                announcer.SetSerialized("probability", probability);
                Debug.Log("Announcer at probability " + probability + ", Play three times:");
                for (int i = 0; i < 3; i++)
                {
                    announcer.Play();
                    AudioObject sound = Sound("VO_Stadium_NowBatting");
                    if (sound != null)
                    {
                        Debug.Log("  pan " + sound.pan.ToString("0.00"));
                        sound.Stop();
                    }
                }
                // Read after the loop, this shows whether any sound object for the announcer's
                // line exists under AudioScripts.
                Debug.Log("  AudioScripts has played his line: " + (Sound("VO_Stadium_NowBatting") != null));
            }
        }

        static AudioObject Sound(string audioID)
        {
            // Searches the AudioScripts singleton's children for the first AudioObject with that
            // audioID, giving null when none matches.
            return ManagerSingleton<AudioScripts>.Instance.GetComponentsInChildren<AudioObject>()
                .FirstOrDefault(sound => sound.audioID == audioID);
        }
    }
}
