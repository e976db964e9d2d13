/*
 * Keeps a serialized shuffle step move speed, 1 by default, behind a read-only property.
 */
using System;
using UnityEngine;

namespace Game
{
	[Serializable]
	public class AttributeEditorContext
	{
		[SerializeField]
		private float _shuffleStepMoveSpeed = 1f;

		public float ShuffleStepMoveSpeed { get { return _shuffleStepMoveSpeed; } }
	}
}
