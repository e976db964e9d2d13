using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Plays the voice-over and sound scripts, one sound object an audio ID. A synced sound starts again with its
	/// caller; otherwise a sound that is still playing goes on.
	/// </summary>
	public class AudioScripts : ManagerSingleton<AudioScripts>
	{
		private readonly Dictionary<string, AudioObject> _playing = new Dictionary<string, AudioObject>();

		public AudioObject PlayAudioScript(string audioID, string scriptName, bool syncSound = true)
		{
			AudioObject audioObject;
			if (!_playing.TryGetValue(audioID, out audioObject) || audioObject == null)
			{
				GameObject sound = new GameObject(scriptName);
				sound.transform.SetParent(transform);
				audioObject = sound.AddComponent<AudioObject>();
				_playing[audioID] = audioObject;
			}
			if (syncSound || !audioObject.IsPlaying())
			{
				audioObject.Play(audioID);
			}
			return audioObject;
		}

		public bool IsAudioPlaying(string audioID)
		{
			AudioObject audioObject;
			return _playing.TryGetValue(audioID, out audioObject) && audioObject != null && audioObject.IsPlaying();
		}
	}
}
