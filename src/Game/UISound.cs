
namespace Game
{
	/// <summary>
	/// The sounds of the user interface, played through the audio scripts.
	/// </summary>
	public class UISound : ManagerSingleton<UISound>
	{
		public enum SoundType
		{
			eSelect,
			eError,
		}

		public void Play(SoundType soundType)
		{
			ManagerSingleton<AudioScripts>.Instance.PlayAudioScript(soundType.ToString(), "UISound");
		}
	}
}
