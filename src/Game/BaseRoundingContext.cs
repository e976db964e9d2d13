/*
 * Declares an empty Serializable class with no fields, properties or methods.
 */
using System;

namespace Game
{
	[Serializable]
	public class BaseRoundingContext
	{
	}
}
