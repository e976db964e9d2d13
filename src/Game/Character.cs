/*
 * Base for animated agents: on Awake it wraps the GameObject's Animator in a Mecanim.
 */
using UnityEngine;

namespace Game
{
	public class Character : RBIAgent
	{
		private Mecanim _mecanim;

		public Mecanim Mecanim { get { return _mecanim; } }

		protected virtual void Awake()
		{
			_mecanim = new Mecanim(GetComponent<Animator>());
		}
	}
}
