/*
 * Holds two integer constants: a current-year value and a maximum season count of ten.
 */
namespace Game
{
	public class Franchise
	{
		public const int kCurrentYear = 2017;
		public const int kMaxNumSeasons = 10;
	}
}
