/*
 * A scene-wide manager holding one Session and one GameSetup for its lifetime, plus an inspector
 * flag that CheckConfigDebugFlag reads.
 */
using UnityEngine;

namespace Game
{
	public class GlobalData : ManagerSingleton<GlobalData>
	{
		[SerializeField]
		private bool _configDebugFlag = false;

		private readonly Session _session = new Session();
		private readonly GameSetup _gameSetup = new GameSetup();

		public Session Session { get { return _session; } }
		public GameSetup GameSetup { get { return _gameSetup; } }

		public bool CheckConfigDebugFlag()
		{
			return _configDebugFlag;
		}
	}
}
