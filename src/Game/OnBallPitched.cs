/*
 * Declares a delegate type for handlers that take no arguments and return nothing.
 */
namespace Game
{
	public delegate void OnBallPitched();
}
