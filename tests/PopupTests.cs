/*
 * Checks the popup data built for each transition. CreatePopupData reads state from GlobalData,
 * the session's main user, PlayerPrefs and live screen views, and returns a title, a description
 * and typed buttons. Each test sets that state, creates the data and compares the text and button
 * types. The transition map also keeps feedback per transition until it is reset.
 */
using System.Linq;
using Game.EventData;
using GameFramework;
using Metaphysics.Utils;
using UnityEngine;
using Xunit;
using static Game.PopupTransitionMap;
using ButtonType = Game.PopupButtonData.eButtonType;

namespace Game.Tests
{
    public class PopupTests : SceneTest
    {
        static GlobalData Global { get { return ManagerSingleton<GlobalData>.Instance; } }

        /// <summary>
        /// Device 1 is the default asking device.
        /// </summary>
        static PopupData Create(ePopupTransition transition, Device device = Device.UnityInputDevice1)
        {
            return CreatePopupData(transition, device);
        }

        /// <summary>
        /// Button types in order, for compact comparison.
        /// </summary>
        static ButtonType[] Types(PopupData data)
        {
            return data.Data.Select(b => b.Type).ToArray();
        }

        [Fact]
        public void TheGameInProgressPopupTellsTheGameOfTheCurrentModeAndItsFeedbackIsKeptUntilReset()
        {
            // Two games are saved, so the description must come from the one for the current
            // Season mode, not the Exhibition one.
            Global.GameSetup.GameMode = eGameMode.Season;
            Global.Session.MainUser.GameProgress.SaveGameInProgress(eGameMode.Exhibition, new GameInProgress { AwayTeam = "Boston" });
            Global.Session.MainUser.GameProgress.SaveGameInProgress(eGameMode.Season, new GameInProgress
            {
                AwayTeam = "Boston", AwayScore = 2, HomeTeam = "New York", HomeScore = 3, Inning = 7,
            });

            PopupData data = Create(ePopupTransition.GameInProgress);

            Assert.Equal(UILocalization.kContinueGameInProgressPopupTitle, data.PopupTitle);
            // The description is the away team and score, a dash, the home team and score, then
            // the inning.
            Assert.Equal("Boston 2 - New York 3, inning 7", data.PopupDescription);
            Assert.Equal(new[] { ButtonType.Choice1, ButtonType.Choice2, ButtonType.Choice3 }, Types(data));
            // The second of the three choices is the restart button.
            Assert.Equal(UILocalization.kRestartGameButtonLabel, data.Data[1].Label);

            var answer = new ItemSelectionData(Device.UnityInputDevice2, data.Data[0]);
            // Feedback is stored per transition. The answer comes back as the same object for its
            // own transition, another transition still gives null, and a reset clears it.
            SetPopupFeedback(ePopupTransition.GameInProgress, answer);
            Assert.Same(answer, GetPopupFeedback(ePopupTransition.GameInProgress));
            Assert.Null(GetPopupFeedback(ePopupTransition.ContinuePreviousGame));
            ResetPopupFeedback(ePopupTransition.GameInProgress);
            Assert.Null(GetPopupFeedback(ePopupTransition.GameInProgress));
        }

        [Fact]
        public void SeasonStatsOffersTheStandingsExceptInAStandAlonePostSeason()
        {
            // A full season gives three choices, with standings third, in a cancelable popup. A
            // stand-alone post-season drops to two choices.
            var season = new Season { SeasonKind = eSeasonKind.FullSeason };
            Global.Session.MainUser.GameProgress.ActiveSeason = season;
            PopupData data = Create(ePopupTransition.SeasonStats);
            Assert.Equal(new[] { ButtonType.Choice1, ButtonType.Choice2, ButtonType.Choice3 }, Types(data));
            Assert.Equal(UILocalization.kPopupSeasonHubStandings, data.Data[2].Label);
            Assert.True(data.IsCancelable);

            season.SeasonKind = eSeasonKind.StandAlonePostSeason;
            data = Create(ePopupTransition.SeasonStats);
            Assert.Equal(new[] { ButtonType.Choice1, ButtonType.Choice2 }, Types(data));
        }

        [Fact]
        public void RosterUpdatedTellsTheDownloadDateOnlyWhenAskedToChooseTheActiveRosters()
        {
            GameSetup setup = Global.GameSetup;
            // With no stored download date, "?" fills the placeholder in the format.
            PlayerPrefs.DeleteKey("RosterDownloadDate");
            setup.RosterDownloadCompletePoupupString = UILocalization.kRosterUpdateResultChooseActive;
            Assert.Equal(string.Format(UILocalization.kRosterUpdateResultChooseActive, "?"), Create(ePopupTransition.RosterUpdated).PopupDescription);

            PlayerPrefs.SetString("RosterDownloadDate", "2017-04-02");
            // Creating the popup writes its finished text back into
            // RosterDownloadCompletePoupupString, so the format string must be set again before
            // the next call.
            setup.RosterDownloadCompletePoupupString = UILocalization.kRosterUpdateResultChooseActive;
            PopupData data = Create(ePopupTransition.RosterUpdated);
            // Removed right after Create, so the preference is gone whatever the assertions do.
            PlayerPrefs.DeleteKey("RosterDownloadDate");
            Assert.Equal("You are using the rosters downloaded on 2017-04-02.", data.PopupDescription);
            Assert.Equal(data.PopupDescription, setup.RosterDownloadCompletePoupupString);
            // Only a cancel button.
            Assert.Equal(new[] { ButtonType.Cancel }, Types(data));

            // With no pending string, the popup falls back to the plain roster-updated text.
            setup.RosterDownloadCompletePoupupString = null;
            Assert.Equal(UILocalization.kRosterUpdateResultRosterUpdated, Create(ePopupTransition.RosterUpdated).PopupDescription);
        }

        [Fact]
        public void CreatingANewRosterAsksToSaveTheSelectedOneOrTellsTheLimitIsReached()
        {
            // The roster list view has to exist because the confirmation text reads its
            // SelectedRoster.
            var view = (ManageRosterListView)UIScreenFactory.CreateScreenView(UIScreenID.ManageRosterList, GameObject.CreatePrefab("list"), new GameObject("root"));
            view.SelectedRoster = "My Roster";
            User user = Global.Session.MainUser;

            user.CanCreateNewRoster = true;
            PopupData data = Create(ePopupTransition.ManageRosterCreateNew);
            // Confirmation text, a newline, then the selected roster's name.
            Assert.Equal(UILocalization.kPopupSaveNewRosterConfirmation + System.Environment.NewLine + "My Roster", data.PopupDescription);
            Assert.Equal(new[] { ButtonType.PositiveAnswer, ButtonType.NegativeAnswer }, Types(data));

            user.CanCreateNewRoster = false;
            // Past the limit only one negative button remains, labelled with the OK text.
            data = Create(ePopupTransition.ManageRosterCreateNew);
            Assert.Equal(UILocalization.kPopupRosterLimitReached, data.PopupDescription);
            Assert.Equal(new[] { ButtonType.NegativeAnswer }, Types(data));
            Assert.Equal(UILocalization.kPopupAnswerOk, data.Data[0].Label);
        }

        [Fact]
        public void DisconnectionsTellTheSignedOutTextUnlessTheDevicesOwnUserIsSignedIn()
        {
            Global.GameSetup.OpponentGamerTag = "Slugger";
            uint firstUser = (uint)Device.UnityInputDevice1;
            // Only device 1's user signs in, so device 2 gets the signed-out text for both kinds
            // of disconnection. Sign-out sits in finally so it runs even on failure.
            Core.SignIn(firstUser);
            try
            {
                Assert.Equal(UILocalization.kSignedOut_NoLeaderboards, Create(ePopupTransition.RankedSessionDisconnected, Device.UnityInputDevice2).PopupDescription);
                Assert.Equal(UILocalization.kSignedOut_NoLeaderboards, Create(ePopupTransition.FriendlyDualDisconnectionInGame, Device.UnityInputDevice2).PopupDescription);

                // For the signed-in device, the two friendly-disconnection texts name the
                // opponent's gamer tag from GameSetup.
                Assert.Equal(UILocalization.kRanked_Disconnected_TeamSelect, Create(ePopupTransition.RankedSessionDisconnected).PopupDescription);
                Assert.Equal("The connection to Slugger was lost during the game. The game has ended.",
                    Create(ePopupTransition.FriendlyDualDisconnectionInGame).PopupDescription);
                Assert.Equal("The connection to Slugger was lost after the game ended.",
                    Create(ePopupTransition.FriendlyDualDisconnectionNewsPaper).PopupDescription);
            }
            finally
            {
                Core.SignOut(firstUser);
            }
        }

        [Fact]
        public void NotQualifiedHidesTheStandingsBoundingBarsAndCalendarSimNamesTheSimDay()
        {
            GameObject prefab = GameObject.CreatePrefab("SeasonHub");
            // The sprite is placed under the SeasonHub prefab before the view is created, so the
            // shown screen has a UISprite under root.
            new GameObject("BoundingBar").AddComponent<UISprite>().transform.SetParent(prefab.transform, false);
            GameObject root = new GameObject("root");
            UIScreenFactory.CreateScreenView(UIScreenID.SeasonHub, prefab, root).Show();

            // Creating this popup's data alone must leave no UISprite found under root.
            // GetComponentsInChildren counts only active objects by default.
            Create(ePopupTransition.NotQualifiedForPostSeason);

            Assert.Empty(root.GetComponentsInChildren<UISprite>());

            var calendar = (CalendarView)UIScreenFactory.CreateScreenView(UIScreenID.Calendar, GameObject.CreatePrefab("Calendar"), root);
            // The calendar view's SimGameDay is turned into a named day in the question.
            calendar.SimGameDay = 100;
            Assert.Equal("Simulate all games until April 10?", Create(ePopupTransition.CalendarSim).PopupDescription);
        }
    }
}
