/*
 * Plays the configured umpire voice-over line through the shared AudioScripts manager whenever
 * Play is called.
 */
using UnityEngine;

namespace Game {
    public class AudioScript_VO_UmpireWalk : MonoBehaviour {

        [SerializeField] private string audioID;

        public void Play() {
            ManagerSingleton<AudioScripts>.Instance.PlayAudioScript(audioID, "AudioScript_VO_UmpireWalk");
        }
	
    }
}
