using UnityEngine;

namespace Game
{
	/// <summary>
	/// A character's animator and the parameters its behaviours set on it.
	/// </summary>
	public class Mecanim
	{
		private readonly Animator _animator;

		public Mecanim(Animator animator)
		{
			_animator = animator;
		}

		public Animator Animator { get { return _animator; } }

		public void SetBool(int hash, bool value)
		{
			_animator.SetBool(hash, value);
		}

		public void SetFloat(int hash, float value)
		{
			_animator.SetFloat(hash, value);
		}
	}
}
