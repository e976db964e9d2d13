/*
 * Declares a delegate type for callbacks that take no arguments and return nothing.
 */
namespace Game
{
	public delegate void AnimationFinished();
}
