/*
 * Plays an umpire voice-over line through the shared AudioScripts manager, and lets callers ask
 * whether that same audio ID is still playing.
 */
using UnityEngine;

namespace Game {
    public class AudioScript_VO_UmpirePlayBall : MonoBehaviour {

        [SerializeField] private string audioID;

        public void Play(bool syncSound = true) {
            ManagerSingleton<AudioScripts>.Instance.PlayAudioScript(audioID, "AudioScript_VO_UmpirePlayBall", syncSound);
        }

        public bool IsPlaying() {
            return ManagerSingleton<AudioScripts>.Instance.IsAudioPlaying(audioID);
        }
    }
}
