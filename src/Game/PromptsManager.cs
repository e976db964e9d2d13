/*
 * Keeps the current screen's button prompts: Set replaces them and tells each its place in the
 * row, SetPromptUsable dims or restores the prompts of one type, and Clear destroys them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The prompt bar: the button prompts of the current screen, laid out from left to right.
	/// </summary>
	public class PromptsManager : ManagerSingleton<PromptsManager>
	{
		[SerializeField]
		private UIAtlas _promptAtlas;

		private List<ButtonPrompt> _prompts = new List<ButtonPrompt>();

		public UIAtlas PromptAtlas { get { return _promptAtlas; } }

		public void Set(List<ButtonPrompt> prompts)
		{
			Clear();
			// Keeps the caller's list itself, not a copy.
			_prompts = prompts;
			for (int i = 0; i < prompts.Count; i++)
			{
				ButtonPrompt.Position position = ButtonPrompt.Position.Center;
				// A single prompt gets CenterAlone; with three they get Left, Center and Right;
				// with two, Left and Right.
				if (prompts.Count == 1)
				{
					position = ButtonPrompt.Position.CenterAlone;
				}
				else if (i == 0)
				{
					position = ButtonPrompt.Position.Left;
				}
				else if (i == prompts.Count - 1)
				{
					position = ButtonPrompt.Position.Right;
				}
				prompts[i].SetSprite(position);
			}
		}

		public void SetPromptUsable(PromptType type, bool usable)
		{
			_prompts.FindAll(prompt => prompt.Type == type).ForEach(prompt => prompt.SetUsable(usable));
		}

		public void Clear()
		{
			_prompts.ForEach(prompt => Object.Destroy(prompt));
			_prompts = new List<ButtonPrompt>();
		}
	}
}
