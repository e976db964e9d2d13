using UnityEngine;

namespace Game
{
	/// <summary>
	/// A row or button that shows one item of a list.
	/// </summary>
	public abstract class UIRenderer<T> : MonoBehaviour
	{
		protected AnimationFinished _animFinishedCallback;

		public abstract void SetData(T obj);
	}
}
