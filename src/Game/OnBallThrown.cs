/*
 * Declares a delegate type whose handlers receive a throw location and a throw type.
 */
namespace Game
{
	public delegate void OnBallThrown(eThrowLocation throwLocation, eThrowType throwType);
}
