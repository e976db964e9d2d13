/*
 * Declares a MonoBehaviour component that adds no fields or behaviour of its own.
 */
using UnityEngine;

namespace Game
{
	public class RBIAgent : MonoBehaviour
	{
	}
}
