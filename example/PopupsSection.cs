/*
 * Prints the popup data PopupTransitionMap builds for several transitions, changing the game state
 * between calls: the game mode and a saved season game, a calendar view's sim day, and the sign-in
 * state of device 1's user. It then records a button choice as one transition's feedback, reads it
 * back next to a transition with none, and resets it.
 */
using System.Linq;
using Game;
using Game.EventData;
using GameFramework;
using Metaphysics.Utils;
using UnityEngine;
using static Game.PopupTransitionMap;

namespace Example
{
    // The popup manager's part: it asks the table for a transition's data, made from the game state of the moment.
    public static class PopupsSection
    {
        public static void Run()
        {
            Print(ePopupTransition.ResetSeason);

            GlobalData global = ManagerSingleton<GlobalData>.Instance;
            global.GameSetup.GameMode = eGameMode.Season;
            global.Session.MainUser.GameProgress.SaveGameInProgress(eGameMode.Season, new GameInProgress
            {
                AwayTeam = "Boston", AwayScore = 2, HomeTeam = "New York", HomeScore = 3, Inning = 7,
            });
            Print(ePopupTransition.GameInProgress);

            GameObject uiRoot = new GameObject("UI Root");
            var calendar = (CalendarView)UIScreenFactory.CreateScreenView(UIScreenID.Calendar, GameObject.CreatePrefab("Calendar"), uiRoot);
            calendar.SimGameDay = 100;
            Debug.Log("The calendar's sim day is day 100:");
            Print(ePopupTransition.CalendarSim);

            // The device's enum value, cast to uint, serves as the user id for signing in and out.
            uint user = (uint)Device.UnityInputDevice1;
            Core.SignIn(user);
            Debug.Log("Device 1's user is signed in:");
            Print(ePopupTransition.RankedSessionDisconnected);
            Core.SignOut(user);
            Debug.Log("Device 1's user is signed out:");
            Print(ePopupTransition.RankedSessionDisconnected);

            // Data[1] is the SeasonLength popup's second button, so that popup must offer at least
            // two.
            PopupButtonData answer = CreatePopupData(ePopupTransition.SeasonLength, Device.UnityInputDevice1).Data[1];
            SetPopupFeedback(ePopupTransition.SeasonLength, new ItemSelectionData(Device.UnityInputDevice1, answer));
            Debug.Log("Feedback of SeasonLength after the answer: " + Feedback(ePopupTransition.SeasonLength));
            Debug.Log("Feedback of ResetSeason (none given): " + Feedback(ePopupTransition.ResetSeason));
            ResetPopupFeedback(ePopupTransition.SeasonLength);
            Debug.Log("Feedback of SeasonLength after the reset: " + Feedback(ePopupTransition.SeasonLength));
        }

        static void Print(ePopupTransition transition)
        {
            // Each popup here is created for device 1; the second line lists each button as
            // [Label: Type], then the default focus, the sorting type, and ', cancelable' only
            // when IsCancelable.
            PopupData data = CreatePopupData(transition, Device.UnityInputDevice1);
            Debug.Log("  " + transition + ": \"" + data.PopupTitle + "\" - \"" + data.PopupDescription + "\"");
            Debug.Log("    buttons " + string.Join(" ", data.Data.Select(b => "[" + b.Label + ": " + b.Type + "]"))
                + ", focus " + data.DefaultFocus + ", " + data.SortingType + (data.IsCancelable ? ", cancelable" : ""));
        }

        static string Feedback(ePopupTransition transition)
        {
            ItemSelectionData feedback = GetPopupFeedback(transition);
            // A null from GetPopupFeedback prints as "none"; otherwise the device and the chosen
            // button's label are printed, the item being a PopupButtonData.
            return feedback == null ? "none" : feedback.Device + " chose \"" + ((PopupButtonData)feedback.Item).Label + "\"";
        }
    }
}
