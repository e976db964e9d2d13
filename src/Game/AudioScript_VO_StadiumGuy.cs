/*
 * Plays a crowd voice-over line by chance through the shared AudioScripts manager, panning any
 * returned sound randomly left or right.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace Game {
    public class AudioScript_VO_StadiumGuy : MonoBehaviour {

        [SerializeField] private string audioID;
        /// <summary>
        /// Percent chance from 0 to 100; the default 0 means Play never sounds.
        /// </summary>
        [SerializeField] private float probability = 0.0f;

        private AudioObject audioObject;

        public void Play() {
            if (Random.Range(0.0f, 100.0f) < probability) {
                audioObject = ManagerSingleton<AudioScripts>.Instance.PlayAudioScript(audioID, "AudioScript_VO_StadiumGuy");
                if (audioObject != null) {
                    audioObject.pan = Random.Range(-0.5f, 0.5f);
                }
            }
        }
    }
}
