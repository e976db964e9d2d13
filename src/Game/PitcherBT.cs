/*
 * Subclasses BehaviorTree, adding only an enum whose single value is StartPitch, nothing else.
 */
using BehaviorDesigner.Runtime;

namespace Game
{
	public class PitcherBT : BehaviorTree
	{
		public enum eVariableNameIndex
		{
			StartPitch,
		}
	}
}
