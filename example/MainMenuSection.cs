/*
 * Builds a button prefab and a main-menu prefab whose serialized fields point at child objects,
 * has UIScreenFactory make the MainMenuView from it under a UI root, and drives the view through
 * its main buttons, a Season sub-menu, button presses, the back input and Hide. Every screen event
 * the view raises is printed through Describe, and PrintButtons shows each button's label,
 * position, alpha and focus after a change. Buttons are pressed by child index, which is the order
 * PrintButtons lists them in.
 */
using System;
using System.Collections.Generic;
using Game;
using Game.EventData;
using Game.Input;
using GameFramework;
using UnityEngine;

namespace Example
{
    // The menu prefab has no animator set: each animation finishes at once.
    public static class MainMenuSection
    {
        public static void Run()
        {
            GameObject button = GameObject.CreatePrefab("Button");
            // The label child is handed to the renderer as its _label; the Background sprite fills
            // no field and is only created.
            button.AddComponent<UICommonRenderer>().SetSerialized("_label", Child<UILabel>(button, "Label"));
            Child<UISprite>(button, "Background");
            button.AddComponent<UIObjectAlpha>();

            GameObject prefab = GameObject.CreatePrefab("MainMenu");
            prefab.AddComponent<MainMenuVariables>()
                .SetSerialized("_menuTitle", Child<UILabel>(prefab, "Title"))
                .SetSerialized("_menuContainer", Child<Transform>(prefab, "Menu").gameObject)
                .SetSerialized("_subMenuContainer", Child<Transform>(prefab, "SubMenu").gameObject)
                .SetSerialized("_mainMenuRenderer", button);

            GameObject root = new GameObject("UI Root");
            MainMenuView view = (MainMenuView)UIScreenFactory.CreateScreenView(UIScreenID.MainMenu, prefab, root);
            view.OnScreenEvent += (id, data) => Console.WriteLine("  event " + id + ": " + Describe(data));
            view.Show();

            Console.WriteLine("SetMainMenuDB: Play Now, Season, Online (locked)");
            view.SetMainMenuDB(Buttons("Play Now", "Season", "Online"), usePlayMenu: true);
            // Looked up under root rather than taken from prefab, so the printed state comes from
            // what the factory placed under the UI root.
            MainMenuVariables menu = root.GetComponentInChildren<MainMenuVariables>();
            Console.WriteLine("  title '" + menu.MenuTitle.text + "', prompt " + menu.GetComponent<ButtonPrompt>().Type);
            PrintButtons(menu.MenuContainer);

            Console.WriteLine("SetSubMenuDB under Season: New Season, Load Season; FocusSubMenu");
            view.SetSubMenuDB(MainMenuComponent.ePlayMainMenuSection.Season, Buttons("New Season", "Load Season"));
            view.FocusSubMenu((int)MainMenuComponent.ePlayMainMenuSection.Season, 0);
            // The position and alpha below are read after these frames, not right after
            // FocusSubMenu.
            for (int i = 0; i < 5; i++)
            {
                Engine.RunFrame();
            }
            Console.WriteLine("  sub-menu at " + menu.SubMenuContainer.transform.localPosition);
            PrintButtons(menu.MenuContainer);
            PrintButtons(menu.SubMenuContainer);

            Console.WriteLine("Press 'New Season'");
            Press(menu.SubMenuContainer.transform.GetChild(0).gameObject);
            Console.WriteLine("Press 'Play Now'");
            Press(menu.MenuContainer.transform.GetChild(0).gameObject);

            Console.WriteLine("ClearSubMenu, FocusMainMenu, press 'Season'");
            view.ClearSubMenu();
            view.FocusMainMenu(0);
            Press(menu.MenuContainer.transform.GetChild(1).gameObject);

            Console.WriteLine("Back button");
            // The back input goes through the input manager for device 1; any screen event it
            // leads to is printed by the handler above.
            ManagerSingleton<InputManager>.Instance.DispatchBackInput(true, Device.UnityInputDevice1);
            Console.WriteLine("Hide");
            view.Hide();
            Console.WriteLine("  menu active: " + menu.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// A component the new object already has is returned before one is added, so
        /// Child&lt;Transform&gt;(prefab, "Menu") yields the Menu object's own transform, whose
        /// gameObject then becomes the container.
        /// </summary>
        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child.GetComponent<T>() ?? child.AddComponent<T>();
        }

        /// <summary>
        /// Only the label "Online" is locked: Buttons("Play Now", "Season", "Online") gives two
        /// unlocked entries and a locked third, in argument order.
        /// </summary>
        static List<CommonButtonData> Buttons(params string[] labels)
        {
            List<CommonButtonData> buttons = new List<CommonButtonData>();
            foreach (string label in labels)
            {
                buttons.Add(new CommonButtonData { Label = label, IsLocked = label == "Online" });
            }
            return buttons;
        }

        /// <summary>
        /// Sends OnPress true and then false to the object, a press followed by its release.
        /// </summary>
        static void Press(GameObject go)
        {
            UICamera.Notify(go, "OnPress", true);
            UICamera.Notify(go, "OnPress", false);
        }

        static void PrintButtons(GameObject container)
        {
            for (int i = 0; i < container.transform.childCount; i++)
            {
                GameObject go = container.transform.GetChild(i).gameObject;
                UILabel label = go.GetComponentInChildren<UILabel>();
                // A button is marked focused when the focus controller's current focus for device
                // 1 is that very object.
                bool focused = UIScreenViewMgr.Instance.FocusController.GetCurrentFocusData(Device.UnityInputDevice1).Focus == go;
                Console.WriteLine("  " + container.name + " '" + label.text + "' at " + go.transform.localPosition + ", alpha " + label.alpha + (focused ? ", focused" : ""));
            }
        }

        static string Describe(object data)
        {
            // A selection is described by its item's label and its device, which assumes every
            // selected item here is a CommonButtonData; a UIScreenView is described by its screen
            // id, and anything else by ToString.
            ItemSelectionData selection = data as ItemSelectionData;
            if (selection != null)
            {
                return ((CommonButtonData)selection.Item).Label + " by " + selection.Device;
            }
            return data is UIScreenView screen ? screen.ScreenId.ToString() : data.ToString();
        }
    }
}
