/*
 * Holds the inspector-assigned objects of a roster list screen and exposes them read-only. It
 * relays animation callbacks as typed transition events, and it sets the chrome label text on
 * Start.
 */
using System;
using UnityEngine;

namespace Game;

public class ManageRosterListVariables : MonoBehaviour
{
	public enum eManageRostersListTransitions
	{
		Intro,
		Outro
	}

	[SerializeField]
	private UILabel _screenTitle;

	[SerializeField]
	private GameObject _rosterListContainer;

	[SerializeField]
	private GameObject _rendererPrefab;

	[SerializeField]
	private GameObject _mobileRendererPrefab;

	[SerializeField]
	private GameObject _waitIcon;

	[SerializeField]
	private GameObject _saveIcon;

	[SerializeField]
	private GameObject _loadIcon;

	[SerializeField]
	private Animator _animatorController;

	[SerializeField]
	private UILabel _rosterListChromeLabel;

	/// <summary>
	/// Starts with an empty handler, so raising it with no subscribers does not throw.
	/// </summary>
	public event Action<eManageRostersListTransitions> OnAnimationFinished = delegate
	{
	};

	public UILabel ScreenTitle => _screenTitle;

	public GameObject RosterListContainer => _rosterListContainer;

	public GameObject RendererPrefab => _rendererPrefab;

	public GameObject MobileRendererPrefab => _mobileRendererPrefab;

	public GameObject WaitIcon => _waitIcon;

	public GameObject SaveIcon => _saveIcon;

	public GameObject LoadIcon => _loadIcon;

	public Animator AnimatorController => _animatorController;

	/// <summary>
	/// Casts the numeric id to the enum: 0 is Intro and 1 is Outro, and other values pass through
	/// uncast.
	/// </summary>
	public void OnAnimationCallback(int animationId)
	{
		OnAnimationFinished((eManageRostersListTransitions)animationId);
	}

	private void Start()
	{
		// Filled from localization at Start instead of being kept as serialized text.
		_rosterListChromeLabel.text = UILocalization.kRosterListChromeLabel;
	}

	private void Awake()
	{
	}
}
