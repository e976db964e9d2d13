/*
 * Forfeit kinds; NotForfeit is the only one and the default.
 */
namespace Game
{
	public enum eForfeitType
	{
		NotForfeit,
	}
}
