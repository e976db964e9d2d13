/*
 * Prompt button kinds; ButtonPrompt.SetSprite uses each name as the sprite name.
 */
namespace Game
{
	public enum PromptType
	{
		eB_Button,
		eY_Button,
	}
}
