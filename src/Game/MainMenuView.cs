/*
 * Drives a Play or Extras main-menu screen whose buttons come from a scroll list, plus one
 * sub-menu that opens beneath a chosen button. Show subscribes to the 3D front-end scene, and its
 * DoorsOpen clip (or SetMainMenuDB, if the stadium is idle or on DoorsOpen) starts the 2D Intro.
 * The end of Intro turns on back input, focus and prompts. SetSubMenuDB and FocusSubMenu open the
 * sub-menu and shift the buttons below it, while CloseSubMenuAnim, OnSubMenuClosed and
 * ClearSubMenu undo that layout. Outro's finish, or a screen wipe when GoingIntoGame is set,
 * performs the real hide.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using UnityEngine;

namespace Game;

public class MainMenuView : UIScreenView
{
	protected const int kNumberOfVisibleItems = 5;

	protected const int kSubMenuButtonsMin = 2;

	/// <summary>
	/// Step between consecutive button rows; the negative y stacks rows downward, and ClearSubMenu
	/// places row i at i times this.
	/// </summary>
	protected readonly Vector3 kButtonDelta = new Vector3(0f, -98f);

	/// <summary>
	/// Extra offset from the parent button's position to where the sub-menu's first row sits.
	/// </summary>
	protected readonly Vector3 kSubMenuDelta = new Vector3(0f, -98f);

	protected readonly Vector3 kSubMenuOrigin = new Vector3(-450f, 350f, 0f);

	/// <summary>
	/// Horizontal slide distance used by the open tween (added) and the close tween (subtracted).
	/// </summary>
	protected readonly Vector3 kAnimOffset = new Vector3(40f, 0f, 0f);

	/// <summary>
	/// Sprite given to the parent button while its sub-menu is open.
	/// </summary>
	protected readonly string kFocusedButtonSprite = "menu_selectedButton";

	protected const float kLockedAlpha = 0.3f;

	protected const float kFullAlpha = 1f;

	protected const float kReflectionLockedAlpha = 0.1f;

	protected const float kReflectionFullAlpha = 0.3f;

	private const float _kPS4PromptsSpacing = 75f;

	/// <summary>
	/// Alpha applied to locked buttons in both lists; locked buttons are also left out of the
	/// navigation rows.
	/// </summary>
	protected float kLowAlpha = 0.2f;

	protected MainMenuVariables _menuVariables;

	/// <summary>
	/// Maps each main-menu renderer object to its button data, so input on a renderer can be turned
	/// back into data.
	/// </summary>
	protected Dictionary<GameObject, CommonButtonData> _mainMenuInfos;

	private UIScrollList<CommonButtonData> _scrollList;

	private UIScrollList<CommonButtonData> _subScrollList;

	private bool _isLeaderboardsButtonVisible;

	/// <summary>
	/// Focus-controller rows, one single-element row per unlocked button, so indices here count
	/// unlocked buttons only.
	/// </summary>
	protected List<List<GameObject>> _mainMenuNav;

	protected Dictionary<GameObject, CommonButtonData> _subMenuInfos;

	protected List<List<GameObject>> _subMenuNav;

	protected bool _introAnimFinished;

	private bool _goingIntoGame;

	/// <summary>
	/// Index of the main button whose sub-menu is open; the buttons after it are the ones shifted
	/// when the sub-menu opens or closes.
	/// </summary>
	protected MainMenuComponent.ePlayMainMenuSection _currentPlaySelection = MainMenuComponent.ePlayMainMenuSection.NoSelection;

	protected MainMenuComponent.eExtrasMainMenuSection _currentExtrasSelection = MainMenuComponent.eExtrasMainMenuSection.NoSelection;

	/// <summary>
	/// Starts true; FocusSubMenu clears it and FocusMainMenu or OnSubMenuClosed sets it again.
	/// </summary>
	protected bool _subMenuClosed = true;

	public bool IsLeaderboardsButtonVisible => _isLeaderboardsButtonVisible;

	public bool SubMenuClosed => _subMenuClosed;

	/// <summary>
	/// Chooses the path in Hide: the Outro animation when false, or a closing screen wipe when
	/// true.
	/// </summary>
	public bool GoingIntoGame
	{
		get
		{
			return _goingIntoGame;
		}
		set
		{
			_goingIntoGame = value;
		}
	}

	public MainMenuView(UIScreenID uiScreenId, Object prefab, GameObject destObj)
		: base(uiScreenId, prefab, destObj)
	{
	}

	public override void Show()
	{
		base.Show();
		ManagerSingleton<SimulationDataManager>.Instance.LoadAndSetActiveRoster();
		SetCommonBackgroundVisibility(isVisible: false);
		// Paired with the removal in Hide; C# events keep duplicate handlers, so a second Show
		// without a Hide would handle each scene clip twice.
		ManagerSingleton<FrontEndSceneManager>.Instance.On3dSceneAnimationFinished += On3dSceneAnimationFinished;
		OnEntered();
	}

	public override void Hide()
	{
		// Focus and back input are torn down at once, before either exit path runs, so no input
		// reaches the menu while it animates out.
		RemoveInputBackListener();
		UIScreenViewMgr.Instance.FocusController.Deactivate();
		UIScreenViewMgr.Instance.FocusController.UnsetFocus();
		UIScreenViewMgr.Instance.FocusController.ResetDevicesMapping();
		UIScreenViewMgr.Instance.FocusController.ResetFocusGroup(Device.UnityInputDevice1);
		if (!GoingIntoGame)
		{
			// The screen is not hidden here; OnAnimationFinished calls base.Hide and OnLeft when
			// Outro ends, or at once if no Menu2D controller exists.
			PlayScreenAnimation(MainMenuVariables.eAnimationControllerType.Menu2D, MainMenuVariables.eAnimationList.Outro);
		}
		else
		{
			ManagerSingleton<BladeScreenWipe>.Instance.WipeScreenToStateWithDelay(0f, BladeScreenWipe.eWipeState.Closed, delegate
			{
				base.Hide();
				OnLeft();
			});
		}
		ManagerSingleton<FrontEndSceneManager>.Instance.On3dSceneAnimationFinished -= On3dSceneAnimationFinished;
		ManagerSingleton<PromptsManager>.Instance.Clear();
	}

	/// <summary>
	/// Starts each renderer's swipe animation in turn, waiting delay seconds between starts, then
	/// polls every frame until no renderer reports IsAnimating, and only then plays the screen
	/// animation.
	/// </summary>
	private IEnumerator PlayButtonAnimation(UICommonRenderer.eButtonSwipeAnimations buttonAnim, MainMenuVariables.eAnimationControllerType controllerType, MainMenuVariables.eAnimationList animationType, float delay)
	{
		bool isAButtonAnimating = false;
		for (int i = 0; i < _scrollList.Renderers.Count; i++)
		{
			UICommonRenderer commonRenderer = _scrollList.Renderers[i].GetComponent<UICommonRenderer>();
			if (commonRenderer != null)
			{
				commonRenderer.PlayAnimation(buttonAnim);
			}
			yield return new WaitForSeconds(delay);
		}
		while (true)
		{
			isAButtonAnimating = false;
			for (int j = 0; j < _scrollList.Renderers.Count; j++)
			{
				if (_scrollList.Renderers[j].GetComponent<UICommonRenderer>().IsAnimating)
				{
					isAButtonAnimating = true;
				}
			}
			if (isAButtonAnimating)
			{
				yield return null;
				continue;
			}
			break;
		}
		PlayScreenAnimation(controllerType, animationType);
	}

	private void CloseSubMenuAnim()
	{
		// Slides the container back left by kAnimOffset over 0.1 seconds; the one-shot onFinished
		// runs OnSubMenuClosed once the tween ends.
		Vector3 closedPosition = _menuVariables.SubMenuContainer.gameObject.transform.localPosition - kAnimOffset;
		TweenPosition tweenPosition = TweenPosition.Begin(_menuVariables.SubMenuContainer, 0.1f, closedPosition);
		tweenPosition.PlayForward();
		EventDelegate.Add(tweenPosition.onFinished, OnSubMenuClosed, oneShot: true);
	}

	private void OnSubMenuClosed()
	{
		_subMenuClosed = true;
		// kButtonDelta.y is negative, so with 3 sub rows this is -294; subtracting it moves each
		// button after the parent up 294 units, undoing SetSubMenuDB's shift.
		float subMenuHeight = _subScrollList.Renderers.Count * kButtonDelta.y;
		for (int i = (int)(_currentPlaySelection + 1); i < _scrollList.Renderers.Count; i++)
		{
			_scrollList.Renderers[i].gameObject.transform.localPosition -= new Vector3(0f, subMenuHeight);
		}
		// Must come after the shift, because the shift reads the sub list's renderer count and
		// _currentPlaySelection, and ClearSubMenu resets the sub list.
		ClearSubMenu();
		UIScreenViewMgr.Instance.FocusController.UnsetFocus();
		UIScreenViewMgr.Instance.FocusController.ResetDevicesMapping();
		UIScreenViewMgr.Instance.FocusController.ResetFocusGroup(Device.UnityInputDevice1);
		// Ending on Outro means closing the sub-menu this way also hides the screen when the
		// animation finishes.
		PlayScreenAnimation(MainMenuVariables.eAnimationControllerType.Menu2D, MainMenuVariables.eAnimationList.Outro);
	}

	/// <summary>
	/// Coroutine that polls each frame until Intro has finished, so the sub-menu is built and
	/// focused only after focus has been activated; subSection indexes unlocked sub rows.
	/// </summary>
	public IEnumerator WaitForIntroThenAnimateSubMenu(MainMenuComponent.ePlayMainMenuSection parentSection, List<CommonButtonData> subMenuData, int subSection)
	{
		while (!_introAnimFinished)
		{
			yield return null;
		}
		SetSubMenuDB(parentSection, subMenuData);
		FocusSubMenu((int)parentSection, subSection);
	}

	private void PlayScreenAnimation(MainMenuVariables.eAnimationControllerType controllerType, MainMenuVariables.eAnimationList animationType)
	{
		int controllerIndex = (int)controllerType;
		// With no controller for this type the clip counts as finished at once, so the intro and
		// outro side effects still happen.
		if (_menuVariables.AnimationController != null && _menuVariables.AnimationController.Length > controllerIndex && _menuVariables.AnimationController[controllerIndex] != null)
		{
			PlayAnimation(_menuVariables.AnimationController[controllerIndex], (int)animationType);
		}
		else
		{
			OnAnimationFinished(animationType);
		}
	}

	private void OnAnimationFinished(MainMenuVariables.eAnimationList clip)
	{
		switch (clip)
		{
		case MainMenuVariables.eAnimationList.Intro:
		{
			_introAnimFinished = true;
			AddInputBackListener(OnBackInput);
			UIScreenViewMgr.Instance.FocusController.Activate();
			DispatchEvent(UIEventID.eIntroAnimationComplete, PrimaryDevice);
			// A new ButtonPrompt component is added to the menu object each time Intro completes.
			List<ButtonPrompt> prompts = new List<ButtonPrompt>
			{
				_menuVariables.gameObject.AddComponent<ButtonPrompt>().Init(PromptType.eB_Button, UILocalization.kPromptBack)
			};
			ManagerSingleton<PromptsManager>.Instance.Set(prompts);
			break;
		}
		// SubMenuOutro needs no follow-up here.
		case MainMenuVariables.eAnimationList.SubMenuOutro:
			break;
		case MainMenuVariables.eAnimationList.Outro:
			base.Hide();
			OnLeft();
			break;
		}
	}

	private void On3dSceneAnimationFinished(FrontEndSceneManager.eAnimationList clip)
	{
		switch (clip)
		{
		case FrontEndSceneManager.eAnimationList.DoorsOpen:
			PlayScreenAnimation(MainMenuVariables.eAnimationControllerType.Menu2D, MainMenuVariables.eAnimationList.Intro);
			break;
		case FrontEndSceneManager.eAnimationList.Intro:
			DispatchEvent(UIEventID.eStadiumIntroFinished, this);
			break;
		}
	}

	public void SetLeaderboardPromptStatus(bool usable)
	{
		_isLeaderboardsButtonVisible = usable;
		ManagerSingleton<PromptsManager>.Instance.SetPromptUsable(PromptType.eY_Button, usable);
	}

	protected override void Reset()
	{
		base.Reset();
		if (_mainMenuInfos != null)
		{
			foreach (GameObject key in _mainMenuInfos.Keys)
			{
				UIEventDeviceListener.Get(key).onItemReleased -= OnMainMenuSelect;
			}
			_mainMenuInfos = null;
		}
		_mainMenuNav = null;
		ResetSubMenu();
	}

	private void ResetSubMenu()
	{
		if (_subMenuInfos != null)
		{
			foreach (GameObject key in _subMenuInfos.Keys)
			{
				UIEventDeviceListener.Get(key).onItemPressed -= OnSubMenuSelect;
			}
			_subMenuInfos = null;
		}
		_subMenuNav = null;
	}

	protected override void ResolveAssets()
	{
		_menuVariables = uiObject.GetComponent<MainMenuVariables>();
		// The flag and the Y prompt follow Utils.CanDisplayLeaderboards; the second test is the
		// same call and takes the true case.
		if (!Utils.CanDisplayLeaderboards())
		{
			SetLeaderboardPromptStatus(usable: false);
		}
		else if (Utils.CanDisplayLeaderboards())
		{
			SetLeaderboardPromptStatus(usable: true);
		}
		// Paired with the removal in Destroy.
		_menuVariables.OnAnimationFinished += OnAnimationFinished;
	}

	protected void OnMainMenuSelect(GameObject source, Device device)
	{
		if (device == PrimaryDevice)
		{
			// Selecting a main button while a sub-menu is open first runs the back action, and
			// then still handles the new selection.
			if (!_subMenuClosed)
			{
				OnBackSelected();
			}
			// Locked items are still passed on, with their IsLocked flag, so OnItemSelected
			// decides how to treat them.
			OnItemSelected(_mainMenuInfos[source], device, _mainMenuInfos[source].IsLocked, playSound: true);
		}
	}

	protected void OnSubMenuSelect(GameObject source, Device device)
	{
		if (device == PrimaryDevice)
		{
			// Locked sub items play the error sound and dispatch nothing.
			if (!_subMenuInfos[source].IsLocked)
			{
				EventData.ItemSelectionData data = new EventData.ItemSelectionData(device, _subMenuInfos[source]);
				DispatchEvent(UIEventID.eSubMenuItemSelection, data);
				PlaySoundEvent(UISound.SoundType.eSelect);
			}
			else
			{
				PlaySoundEvent(UISound.SoundType.eError);
			}
		}
	}

	protected void OnBackInput(bool isDown, Device device)
	{
		if (device == PrimaryDevice && isDown)
		{
			OnBackSelected();
		}
	}

	protected override void SuspendFocus()
	{
		if (UIConfig.HasUIFocusController)
		{
			// Copies the current focus of each device that has one into the base class's
			// per-device store, so it can be restored later; devices without focus keep whatever
			// was stored before.
			for (Device device = Device.UnityInputDevice1; device < Device.Max; device++)
			{
				FocusData currentFocusData = UIScreenViewMgr.Instance.FocusController.GetCurrentFocusData(device);
				if (currentFocusData != null)
				{
					_suspendedFocusData[device] = currentFocusData;
				}
			}
		}
		HasFocus = false;
	}

	public override void Unfocus()
	{
		base.Unfocus();
		for (Device device = Device.UnityInputDevice1; device < Device.Max; device++)
		{
			if (_suspendedFocusData[device] != null)
			{
				// Only the Focus of the stored data is cleared; the stored entries themselves
				// remain.
				_suspendedFocusData[device].Focus = null;
			}
		}
	}

	public override void Destroy()
	{
		// Reset unsubscribes the button handlers while _menuVariables is still set, and only then
		// is the animation handler removed and the reference dropped.
		Reset();
		_menuVariables.OnAnimationFinished -= OnAnimationFinished;
		_menuVariables = null;
		base.Destroy();
	}

	public void SetMainMenuDB(List<CommonButtonData> mainMenuData, bool usePlayMenu)
	{
		_menuVariables.MenuTitle.text = ((!usePlayMenu) ? UILocalization.kExtrasLabel : UILocalization.kPlayLabel);
		_currentPlaySelection = MainMenuComponent.ePlayMainMenuSection.NoSelection;
		_mainMenuNav = new List<List<GameObject>>();
		_mainMenuNav.Add(new List<GameObject>());
		_mainMenuInfos = new Dictionary<GameObject, CommonButtonData>();
		// The main and sub lists share the renderer prefab, the visible count of 5 and the row
		// step.
		_scrollList = new UIScrollList<CommonButtonData>(_menuVariables.MenuContainer, _menuVariables.MainMenuRenderer, kNumberOfVisibleItems, kButtonDelta);
		_subScrollList = new UIScrollList<CommonButtonData>(_menuVariables.SubMenuContainer, _menuVariables.MainMenuRenderer, kNumberOfVisibleItems, kButtonDelta);
		if (mainMenuData.Count > 0)
		{
			// Rows are indexed into _scrollList.Renderers by data index, so SetData must produce
			// at least one renderer per data item.
			_scrollList.SetData(mainMenuData);
		}
		// Rebuilt empty, with no leading row, so the focus rows hold only the unlocked buttons.
		_mainMenuNav = new List<List<GameObject>>();
		for (int i = 0; i < mainMenuData.Count; i++)
		{
			_mainMenuInfos.Add(_scrollList.Renderers[i].gameObject, mainMenuData[i]);
			if (mainMenuData[i].IsLocked)
			{
				_scrollList.Renderers[i].GetComponent<UIObjectAlpha>().Alpha = kLowAlpha;
				continue;
			}
			_mainMenuNav.Add(new List<GameObject> { _scrollList.Renderers[i].gameObject });
		}
		if (mainMenuData.Count > 0)
		{
			UIScreenViewMgr.Instance.FocusController.SetFocusGroup(_mainMenuNav, PrimaryDevice);
		}
		// If the stadium is idle or on DoorsOpen, Intro starts now; otherwise it waits for
		// On3dSceneAnimationFinished to report DoorsOpen.
		if (ManagerSingleton<FrontEndSceneManager>.Instance.GetCurrentAnimatorState(FrontEndSceneManager.eAnimationControllerType.Stadium) == FrontEndSceneManager.eAnimationList.NoAnimation || ManagerSingleton<FrontEndSceneManager>.Instance.GetCurrentAnimatorState(FrontEndSceneManager.eAnimationControllerType.Stadium) == FrontEndSceneManager.eAnimationList.DoorsOpen)
		{
			PlayScreenAnimation(MainMenuVariables.eAnimationControllerType.Menu2D, MainMenuVariables.eAnimationList.Intro);
		}
	}

	public void SetSubMenuDB(MainMenuComponent.ePlayMainMenuSection parentSection, List<CommonButtonData> subMenuData)
	{
		_currentPlaySelection = parentSection;
		_subMenuNav = new List<List<GameObject>>();
		_subMenuInfos = new Dictionary<GameObject, CommonButtonData>();
		// The container is reset to the fixed origin before the parent offset is added, so
		// repeated opens do not add up; a parent at (0,-196) puts it at (-450,56), and the tween
		// slides it to (-410,56).
		_menuVariables.SubMenuContainer.gameObject.transform.localPosition = kSubMenuOrigin;
		if (subMenuData.Count > 0)
		{
			_subScrollList.SetData(subMenuData);
		}
		GameObject parentButton = _scrollList.Renderers[(int)parentSection].gameObject;
		_menuVariables.SubMenuContainer.gameObject.transform.localPosition += parentButton.transform.localPosition + kSubMenuDelta;
		Vector3 openPosition = _menuVariables.SubMenuContainer.gameObject.transform.localPosition + kAnimOffset;
		TweenPosition.Begin(_menuVariables.SubMenuContainer, 0.1f, openPosition);
		float subMenuHeight = _subScrollList.Renderers.Count * kButtonDelta.y;
		// Moves every main button after the parent down by the sub-menu height (negative y) to
		// make room; OnSubMenuClosed reverses this with the same count.
		for (int i = (int)(_currentPlaySelection + 1); i < _scrollList.Renderers.Count; i++)
		{
			_scrollList.Renderers[i].gameObject.transform.localPosition += new Vector3(0f, subMenuHeight);
		}
		_subMenuNav = new List<List<GameObject>>();
		for (int j = 0; j < subMenuData.Count; j++)
		{
			_subMenuInfos.Add(_subScrollList.Renderers[j].gameObject, subMenuData[j]);
			if (subMenuData[j].IsLocked)
			{
				_subScrollList.Renderers[j].GetComponent<UIObjectAlpha>().Alpha = kLowAlpha;
				continue;
			}
			_subMenuNav.Add(new List<GameObject> { _subScrollList.Renderers[j].gameObject });
		}
		if (subMenuData.Count > 0)
		{
			UIScreenViewMgr.Instance.FocusController.SetFocusGroup(_subMenuNav, PrimaryDevice);
		}
	}

	public void ClearSubMenu()
	{
		// Puts the sub container back at the main container's position and lays every main button
		// out again at i times kButtonDelta, clearing any shift.
		_menuVariables.SubMenuContainer.gameObject.transform.localPosition = _menuVariables.MenuContainer.transform.localPosition;
		_subScrollList.Reset();
		for (int i = 0; i < _scrollList.Renderers.Count; i++)
		{
			_scrollList.Renderers[i].gameObject.transform.localPosition = i * kButtonDelta;
		}
		if (_subMenuInfos != null)
		{
			_subMenuInfos.Clear();
		}
	}

	/// <summary>
	/// selectedIndex counts unlocked buttons, because _mainMenuNav holds only those.
	/// </summary>
	public void FocusMainMenu(int selectedIndex)
	{
		UIScreenViewMgr.Instance.FocusController.SetFocusGroup(_mainMenuNav, PrimaryDevice);
		_mainMenuNav[selectedIndex][0].GetComponentInChildren<UILabel>().color = ManagerSingleton<MenuColors>.Instance.FocusTextColor;
		// Scroll events are taken from the main list only, and main buttons stop routing releases
		// to OnMainMenuSelect while no sub-menu is open.
		_subScrollList.OnScrollListEvent -= OnScrollListEvent;
		_scrollList.OnScrollListEvent += OnScrollListEvent;
		foreach (GameObject key in _mainMenuInfos.Keys)
		{
			UIEventDeviceListener.Get(key).onItemReleased -= OnMainMenuSelect;
		}
		if (_subMenuInfos != null)
		{
			_subMenuInfos.Clear();
		}
		_subMenuClosed = true;
	}

	public void FocusSubMenu(int mainSectionIndex, int selectedIndex)
	{
		UIScreenViewMgr.Instance.FocusController.SetFocusGroup(_subMenuNav, PrimaryDevice);
		_subMenuNav[selectedIndex][0].GetComponentInChildren<UILabel>().color = ManagerSingleton<MenuColors>.Instance.FocusTextColor;
		// Releases the parent button's pressed state, then marks it with the selected sprite and
		// focus colour so it reads as the open section.
		UICamera.Notify(_scrollList.Renderers[mainSectionIndex].gameObject, "OnPress", false);
		_scrollList.Renderers[mainSectionIndex].gameObject.GetComponentInChildren<UISprite>().spriteName = kFocusedButtonSprite;
		_scrollList.Renderers[mainSectionIndex].gameObject.GetComponentInChildren<UILabel>().color = ManagerSingleton<MenuColors>.Instance.FocusTextColor;
		_subScrollList.OnScrollListEvent += OnScrollListEvent;
		_scrollList.OnScrollListEvent -= OnScrollListEvent;
		// While the sub-menu has focus, releasing a main button goes to OnMainMenuSelect, which
		// closes the sub-menu first.
		foreach (GameObject key in _mainMenuInfos.Keys)
		{
			UIEventDeviceListener.Get(key).onItemReleased += OnMainMenuSelect;
		}
		_subMenuClosed = false;
	}

	protected void OnScrollListEvent(eScrollListEvents scrollListEvent, UIScrollList<CommonButtonData> scrollList, Device device, object obj)
	{
		switch (scrollListEvent)
		{
		case eScrollListEvents.ItemSelected:
		{
			// obj carries the item's index in the list's data; the matching renderer object is the
			// first dictionary key whose value equals that data.
			CommonButtonData buttonData = scrollList.Data[(int)obj];
			if (scrollList == _subScrollList)
			{
				OnSubMenuSelect(_subMenuInfos.FirstOrDefault((KeyValuePair<GameObject, CommonButtonData> x) => x.Value == buttonData).Key, device);
			}
			else if (scrollList == _scrollList)
			{
				OnMainMenuSelect(_mainMenuInfos.FirstOrDefault((KeyValuePair<GameObject, CommonButtonData> x) => x.Value == buttonData).Key, device);
			}
			break;
		}
		case eScrollListEvents.ItemFocused:
		case eScrollListEvents.ItemUnfocused:
			break;
		}
	}
}
