/*
 * Exercises the main menu screen. Show builds a button prefab and a MainMenu prefab wired through
 * serialized fields, and has UIScreenFactory create the view under a UI root. It records every
 * screen event with its data and keeps the created MainMenuVariables in _menu. Tests fill the menu
 * with SetMainMenuDB and SetSubMenuDB, send presses through UICamera.Notify and back input through
 * InputManager, and check labels, positions, alpha, focus groups and events. Focus and audio come
 * from manager singletons, and device 1 is the device whose focus these checks read.
 */
using System.Collections.Generic;
using System.Linq;
using Game.EventData;
using Game.Input;
using GameFramework;
using Metaphysics.Utils;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MainMenuTests : SceneTest
    {
        /// <summary>
        /// Parallel to _data: entry i of _data is the payload sent with event i here.
        /// </summary>
        readonly List<UIEventID> _events = new List<UIEventID>();
        readonly List<object> _data = new List<object>();
        MainMenuVariables _menu;

        FocusController Focus { get { return UIScreenViewMgr.Instance.FocusController; } }

        MainMenuView Show(Animator animator = null)
        {
            // This button prefab is handed to the menu as _mainMenuRenderer. Later checks read its
            // Label and Background children through UILabel, UISprite and UIWidget.
            GameObject button = GameObject.CreatePrefab("Button");
            button.AddComponent<UICommonRenderer>().SetSerialized("_label", Child<UILabel>(button, "Label"));
            Child<UISprite>(button, "Background");
            button.AddComponent<UIObjectAlpha>();
            GameObject prefab = GameObject.CreatePrefab("MainMenu");
            // Wires the title, both containers, the button prefab and the animator list. With no
            // animator the list is empty, and the intro then completes inside Show.
            prefab.AddComponent<MainMenuVariables>()
                .SetSerialized("_menuTitle", Child<UILabel>(prefab, "Title"))
                .SetSerialized("_menuContainer", Child<Transform>(prefab, "Menu").gameObject)
                .SetSerialized("_subMenuContainer", Child<Transform>(prefab, "SubMenu").gameObject)
                .SetSerialized("_mainMenuRenderer", button)
                .SetSerialized("_animationController", animator == null ? new Animator[0] : new[] { animator });
            GameObject root = new GameObject("UI Root");
            MainMenuView view = (MainMenuView)UIScreenFactory.CreateScreenView(UIScreenID.MainMenu, prefab, root);
            // Subscribing before Show is needed, because Show itself raises eScreenEntered and the
            // intro event.
            view.OnScreenEvent += (id, data) => { _events.Add(id); _data.Add(data); };
            view.Show();
            // The variables are taken from under the root, where the created screen lives, not
            // from the prefab.
            _menu = root.GetComponentInChildren<MainMenuVariables>();
            return view;
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            // Every GameObject already has a Transform, and AddComponent cannot add a second one.
            // So an existing component is reused and any other type is added.
            return child.GetComponent<T>() ?? child.AddComponent<T>();
        }

        static List<CommonButtonData> Buttons(params string[] labels)
        {
            // A trailing '*' marks a locked entry and is stripped from the label, so
            // "Leaderboards*" gives the label "Leaderboards" with IsLocked true.
            return labels.Select(l => new CommonButtonData { Label = l.TrimEnd('*'), IsLocked = l.EndsWith("*") }).ToList();
        }

        GameObject Item(GameObject container, int index)
        {
            return container.transform.GetChild(index).gameObject;
        }

        static void Press(GameObject go, bool isPressed)
        {
            // Sends an OnPress notification to the object: true for the press, false for the
            // release.
            UICamera.Notify(go, "OnPress", isPressed);
        }

        static void RunFrames(float seconds)
        {
            // Steps t by 1/30 per frame up to the requested seconds, so 0.3 gives about nine
            // frames; float rounding can add one more.
            for (float t = 0f; t < seconds; t += 1f / 30f)
            {
                Engine.RunFrame();
            }
        }

        void AssertSelected(UIEventID id, string label)
        {
            // Checks the newest event, that its payload names the chosen entry, and that it came
            // from device 1.
            Assert.Equal(id, _events.Last());
            ItemSelectionData selection = (ItemSelectionData)_data.Last();
            Assert.Equal(label, ((CommonButtonData)selection.Item).Label);
            Assert.Equal(Device.UnityInputDevice1, selection.Device);
        }

        [Fact]
        public void TheShownMenuBuildsItsButtonsPlaysItsIntroAndDispatchesTheSelectedItemAndBack()
        {
            GameObject background = new GameObject("background");
            // The shared background is expected to be hidden while the menu shows.
            UIScreenViewMgr.Instance.SetSerialized("_commonBackground", background);

            MainMenuView view = Show();
            view.SetMainMenuDB(Buttons("Play Now", "Season"), usePlayMenu: true);

            Assert.False(background.activeSelf);
            // Showing the menu leaves SimulationDataManager's active roster set to Default.
            Assert.Equal("Default", ManagerSingleton<SimulationDataManager>.Instance.ActiveRoster);
            // Both events come from Show alone, before any frame is run.
            Assert.Equal(new[] { UIEventID.eScreenEntered, UIEventID.eIntroAnimationComplete }, _events);
            Assert.Equal("Play", _menu.MenuTitle.text);
            // With usePlayMenu true the title is "Play"; with false it is "Extras", as the
            // locked-items test shows.
            Assert.Equal(new[] { "Play Now", "Season" }, _menu.MenuContainer.GetComponentsInChildren<UILabel>().Select(l => l.text));
            // Buttons step down 98 units each: the second sits at -98 and the third at -196.
            Assert.Equal(new Vector3(0f, -98f, 0f), Item(_menu.MenuContainer, 1).transform.localPosition);
            Assert.True(Focus.IsActive);
            Assert.Equal(Item(_menu.MenuContainer, 0), Focus.GetCurrentFocusData(Device.UnityInputDevice1).Focus);
            Assert.Equal(PromptType.eB_Button, _menu.GetComponent<ButtonPrompt>().Type);
            // No user is signed in here, so the leaderboards button stays hidden.
            Assert.False(view.IsLeaderboardsButtonVisible);

            view.FocusMainMenu(0);
            Press(Item(_menu.MenuContainer, 1), true);
            AssertSelected(UIEventID.eItemSelection, "Season");
            // A successful selection plays the select sound.
            Assert.True(ManagerSingleton<AudioScripts>.Instance.IsAudioPlaying("eSelect"));

            // Back counts only as a press on device 1. A release on device 1 and a press on device
            // 2 leave the last event unchanged.
            ManagerSingleton<InputManager>.Instance.DispatchBackInput(false, Device.UnityInputDevice1);
            ManagerSingleton<InputManager>.Instance.DispatchBackInput(true, Device.UnityInputDevice2);
            Assert.Equal(UIEventID.eItemSelection, _events.Last());
            ManagerSingleton<InputManager>.Instance.DispatchBackInput(true, Device.UnityInputDevice1);
            Assert.Equal(UIEventID.eBackSelection, _events.Last());
        }

        [Fact]
        public void TheLeaderboardsButtonShowsOnlyWhenTheUserIsSignedIn()
        {
            // Device 1's user signs in before Show, and sign-out runs in finally so it happens
            // even if the assertion throws.
            Core.SignIn((uint)Device.UnityInputDevice1);
            try
            {
                Assert.True(Show().IsLeaderboardsButtonVisible);
            }
            finally
            {
                Core.SignOut((uint)Device.UnityInputDevice1);
            }
        }

        [Fact]
        public void LockedItemsAreDimmedAndLeftOutOfTheFocusGroup()
        {
            MainMenuView view = Show();
            view.SetMainMenuDB(Buttons("Manage Rosters", "Leaderboards*", "Options"), usePlayMenu: false);

            Assert.Equal("Extras", _menu.MenuTitle.text);
            // Each button has two widgets, label then background. Three buttons give six alphas,
            // and the locked second button dims both of its widgets to 0.2.
            Assert.Equal(new[] { 1f, 1f, 0.2f, 0.2f, 1f, 1f }, _menu.MenuContainer.GetComponentsInChildren<UIWidget>().Select(w => w.alpha));
            List<List<GameObject>> group = Focus.GetCurrentFocusData(Device.UnityInputDevice1).Group;
            // The focus group has one single-item row per unlocked button and skips the locked one
            // at index 1.
            Assert.Equal(new[] { Item(_menu.MenuContainer, 0), Item(_menu.MenuContainer, 2) }, group.Select(row => row.Single()));

            // Opening a sub-menu swaps the focus group for its own unlocked entries.
            view.SetSubMenuDB(MainMenuComponent.ePlayMainMenuSection.PlayNow, Buttons("Quick*", "Custom"));
            Assert.Equal(0.2f, Item(_menu.SubMenuContainer, 0).GetComponentInChildren<UILabel>().alpha);
            group = Focus.GetCurrentFocusData(Device.UnityInputDevice1).Group;
            Assert.Equal(Item(_menu.SubMenuContainer, 1), group.Single().Single());

            view.FocusSubMenu(0, 0);
            int count = _events.Count;
            // A press on a locked entry raises no event and plays the error sound instead of the
            // select sound.
            Press(Item(_menu.SubMenuContainer, 0), true);
            Assert.Equal(count, _events.Count);
            Assert.True(ManagerSingleton<AudioScripts>.Instance.IsAudioPlaying("eError"));
        }

        [Fact]
        public void TheSubMenuOpensUnderItsParentPushingTheButtonsBelowAndClosesBack()
        {
            MainMenuView view = Show();
            view.SetMainMenuDB(Buttons("Play Now", "Season", "Online"), usePlayMenu: true);
            view.SetSubMenuDB(MainMenuComponent.ePlayMainMenuSection.Season, Buttons("New", "Load"));
            view.FocusSubMenu(1, 0);
            // Runs about 0.2 seconds of frames before any positions are read.
            RunFrames(0.2f);

            Assert.False(view.SubMenuClosed);
            // The sub-menu container ends at (-410, 154, 0) when opened under the second button.
            Assert.Equal(new Vector3(-410f, 154f, 0f), _menu.SubMenuContainer.transform.localPosition);
            Assert.Equal(new Vector3(0f, -98f, 0f), Item(_menu.MenuContainer, 1).transform.localPosition);
            // The third button drops from its closed -196 to -392: another 196, or two 98 steps,
            // one per sub-menu entry.
            Assert.Equal(new Vector3(0f, -392f, 0f), Item(_menu.MenuContainer, 2).transform.localPosition);
            // The parent of the open sub-menu uses the selected sprite.
            Assert.Equal("menu_selectedButton", Item(_menu.MenuContainer, 1).GetComponentInChildren<UISprite>().spriteName);
            Assert.Equal(Item(_menu.SubMenuContainer, 0), Focus.GetCurrentFocusData(Device.UnityInputDevice1).Focus);

            Press(Item(_menu.SubMenuContainer, 1), true);
            AssertSelected(UIEventID.eSubMenuItemSelection, "Load");
            int count = _events.Count;
            // With the sub-menu open, a main-menu press does nothing until release. The release
            // sends eBackSelection, then eItemSelection for the pressed entry.
            Press(Item(_menu.MenuContainer, 0), true);
            Assert.Equal(count, _events.Count);
            Press(Item(_menu.MenuContainer, 0), false);
            Assert.Equal(UIEventID.eBackSelection, _events[count]);
            AssertSelected(UIEventID.eItemSelection, "Play Now");

            // After clearing, the sub-menu container is empty and back at the main container's
            // position, and the third button returns to -196.
            view.ClearSubMenu();
            view.FocusMainMenu(0);
            Assert.True(view.SubMenuClosed);
            Assert.Equal(0, _menu.SubMenuContainer.transform.childCount);
            Assert.Equal(_menu.MenuContainer.transform.localPosition, _menu.SubMenuContainer.transform.localPosition);
            Assert.Equal(new Vector3(0f, -196f, 0f), Item(_menu.MenuContainer, 2).transform.localPosition);
            Assert.Equal(Item(_menu.MenuContainer, 0), Focus.GetCurrentFocusData(Device.UnityInputDevice1).Focus);
        }

        [Fact]
        public void TheSubMenuMarksItsParentWhenALockedItemStandsAboveIt()
        {
            MainMenuView view = Show();
            view.SetMainMenuDB(Buttons("Home Run Derby*", "Season", "Online"), usePlayMenu: true);
            view.SetSubMenuDB(MainMenuComponent.ePlayMainMenuSection.Season, Buttons("New"));
            // The locked first entry does not shift indexes: sub-menu index 1 marks the second
            // button, not the third.
            view.FocusSubMenu(1, 0);

            Assert.Equal("menu_selectedButton", Item(_menu.MenuContainer, 1).GetComponentInChildren<UISprite>().spriteName);
            Assert.NotEqual("menu_selectedButton", Item(_menu.MenuContainer, 2).GetComponentInChildren<UISprite>().spriteName);
        }

        [Fact]
        public void HidePlaysTheOutroOrWhenGoingIntoTheGameWipesTheScreenClosedFirst()
        {
            Animator animator = new GameObject("animator").AddComponent<Animator>();
            // With an animator, the intro and outro finish only when OnAnimationCallback arrives
            // with the matching animation id.
            MainMenuView view = Show(animator);
            // Kept because the second Show below replaces _menu.
            MainMenuVariables outroMenu = _menu;
            view.SetMainMenuDB(Buttons("Play Now"), usePlayMenu: true);
            outroMenu.OnAnimationCallback((int)MainMenuVariables.eAnimationList.Intro);
            Assert.Equal(UIEventID.eIntroAnimationComplete, _events.Last());

            // Hide sets the animator's AnimationId to Outro and drops focus. The menu stays active
            // until the outro callback, which sends eScreenLeft and deactivates it.
            view.Hide();
            Assert.Equal((int)MainMenuVariables.eAnimationList.Outro, animator.GetInteger("AnimationId"));
            Assert.False(Focus.IsActive);
            Assert.True(outroMenu.gameObject.activeInHierarchy);
            outroMenu.OnAnimationCallback((int)MainMenuVariables.eAnimationList.Outro);
            Assert.Equal(UIEventID.eScreenLeft, _events.Last());
            Assert.False(outroMenu.gameObject.activeInHierarchy);

            view = Show();
            view.SetMainMenuDB(Buttons("Play Now"), usePlayMenu: true);
            // When going into the game, Hide waits on the blade screen wipe instead. After 0.3
            // seconds the menu is still active; once the wipe reports CLOSED, the screen is left
            // and the menu deactivated.
            view.GoingIntoGame = true;
            view.Hide();
            RunFrames(0.3f);
            Assert.True(_menu.gameObject.activeInHierarchy);
            RunFrames(0.3f);
            Assert.Equal(BladeScreenWipe.eBladeScreenWipeActions.CLOSED, ManagerSingleton<BladeScreenWipe>.Instance.CurrentState);
            Assert.Equal(UIEventID.eScreenLeft, _events.Last());
            Assert.False(_menu.gameObject.activeInHierarchy);
        }

        [Fact]
        public void UnfocusSuspendsTheFocusOfEveryDevice()
        {
            MainMenuView view = Show();
            view.SetMainMenuDB(Buttons("Play Now", "Season"), usePlayMenu: true);
            // Gives device 3 its own focus group, so the test shows that Unfocus clears more than
            // device 1.
            Focus.SetFocusGroup(new List<List<GameObject>> { new List<GameObject> { Item(_menu.MenuContainer, 1) } }, Device.UnityInputDevice3);

            view.Unfocus();

            Assert.False(view.HasFocus);
            Assert.Null(Focus.GetCurrentFocusData(Device.UnityInputDevice1).Focus);
            Assert.Null(Focus.GetCurrentFocusData(Device.UnityInputDevice3).Focus);
            // Device 2 never had focus data, so it stays null and gains no empty entry.
            Assert.Null(Focus.GetCurrentFocusData(Device.UnityInputDevice2));
        }
    }
}
