/*
 * A behaviour tree component that holds a fielder's movement settings: the inspector-set speed,
 * acceleration and turn rate, a movement type, and the position it moves toward, read and set
 * through accessors.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace Game
{
	public class FielderBT : BehaviorTree
	{
		public enum eVariableNameIndex
		{
			AimForShuffleStepDestination,
		}

		public enum eMovementType
		{
			RunMovement,
			ShufflestepMovement,
		}

		[SerializeField]
		private float _targetMovingSpeed = 7f;
		[SerializeField]
		private float _acceleration = 20f;
		[SerializeField]
		private float _angularSpeed = 360f;

		public eMovementType MovementType { get; set; }
		/// <summary>
		/// Only SetMovementToPosition writes it.
		/// </summary>
		public Vector3 MovementTarget { get; private set; }

		public float GetTargetMovingSpeed()
		{
			return _targetMovingSpeed;
		}

		public void SetTargetMovingSpeed(float speed)
		{
			_targetMovingSpeed = speed;
		}

		public float GetAcceleration()
		{
			return _acceleration;
		}

		public float GetAngularSpeed()
		{
			return _angularSpeed;
		}

		public void SetMovementToPosition(Vector3 position)
		{
			MovementTarget = position;
		}
	}
}
