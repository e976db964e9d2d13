/*
 * Runs a timed screen wipe as a coroutine on the shared manager instance: it waits the delay, sets
 * CurrentState to the in-between action, waits _wipeDuration, then sets the end action and runs
 * the callback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The blades that wipe the screen closed and open between scenes.
	/// </summary>
	public class BladeScreenWipe : ManagerSingleton<BladeScreenWipe>
	{
		public enum eBladeScreenWipeActions
		{
			OPEN,
			CLOSING,
			CLOSED,
			OPENING,
		}

		public enum eWipeState
		{
			Open,
			Closed,
		}

		[SerializeField]
		private float _wipeDuration = 0.5f;

		public eBladeScreenWipeActions CurrentState { get; private set; }

		public void WipeScreenToStateWithDelay(float delay, eWipeState state, Action onWipeDone)
		{
			StartCoroutine(Wipe(delay, state, onWipeDone));
		}

		private IEnumerator Wipe(float delay, eWipeState state, Action onWipeDone)
		{
			yield return new WaitForSeconds(delay);
			// With delay 0.2 and the default duration of 0.5, a close reads CLOSING from about 0.2
			// s and CLOSED from about 0.7 s.
			CurrentState = state == eWipeState.Closed ? eBladeScreenWipeActions.CLOSING : eBladeScreenWipeActions.OPENING;
			yield return new WaitForSeconds(_wipeDuration);
			CurrentState = state == eWipeState.Closed ? eBladeScreenWipeActions.CLOSED : eBladeScreenWipeActions.OPEN;
			if (onWipeDone != null)
			{
				onWipeDone();
			}
		}
	}
}
