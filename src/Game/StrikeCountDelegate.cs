/*
 * Declares a delegate type receiving a strike type, a contact-pitch flag and the pitch's data.
 */
namespace Game
{
	public delegate void StrikeCountDelegate(eStrikeType strikeType, bool isContactPitch, PitchData pitchData);
}
