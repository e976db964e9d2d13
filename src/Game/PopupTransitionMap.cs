/*
 * Builds the content of every popup the game can show, such as title, description, buttons,
 * initial focus and layout, from a single transition value, and keeps a separate per-transition
 * feedback table. CreatePopupData is one switch that creates a new PopupData on each call. Most
 * cases use fixed UILocalization strings. Some read live state when called: GlobalData's game
 * setup and main user progress, PlayerPrefs, sign-in status for the given device, and open screen
 * instances. A few also write to that state or the UI while they build. Transitions with no case
 * return null. The three feedback methods share one static dictionary keyed by the same enum, and
 * CreatePopupData never reads it.
 */
using GameFramework;
using Game.EventData;
using Metaphysics.Utils;
using System;
using System.Collections.Generic;
using System.Text;

namespace Game
{
    /// <summary>
    /// List of all the possible popup transitions as well as common popup content data per transition here. 
    /// </summary>
    public class PopupTransitionMap
    {
        #region Enums
        /// <summary>
        /// Names every popup a caller can request from CreatePopupData; the same values key the
        /// feedback table. Members take implicit consecutive values starting at None = 0, so
        /// inserting a member anywhere other than just before Count renumbers every member after
        /// it. ChangeRoster, ConfirmRoster, CancelRosterDownload, RankedAutoPitchForfeitLoser and
        /// RankedAutoPitchForfeitWinner, along with None and Count, have no case in CreatePopupData
        /// and produce null.
        /// </summary>
        public enum ePopupTransition
        {
            /// <summary>
            /// Zero value, and therefore what default(ePopupTransition) and an uninitialized field
            /// hold; CreatePopupData has no case for it and returns null.
            /// </summary>
            None = 0,
            ResetSeason,
            ResetPostSeason,
            ResetOnboarding,
            FullSeasonFinalState,
            PostSeasonFinalState,
            QuitGame,
            SaveAndQuitGame,
            GameInProgress,
            GameInProgressRestored,
            LostInPostSeason,
            NotQualifiedForPostSeason,
            SeasonLength,
            SeasonStats,
            ChangeRoster,
            ConfirmRoster,
            SaveIconExplained,
            AskRosterUpdate,
            AskRosterUpdateOnline,
            AskRosterUpdateCorrupted,
            AskRosterUpdateInvalid,
            CancelRosterDownload,
            RosterUpdateFailed,
            RosterUpdateOnlineFailed,
            DiskIsFullError,
            NoInternet,
            RosterDownloading,
            RosterVerification,
            RosterUpdated,
            NoRosterUpdateNeeded,
            RosterServerOffline,
            RankedOpponentNotFound,
            RankedSessionDisconnected,
            RankedAutoPitchForfeitLoser,
            RankedAutoPitchForfeitWinner,
            RankedSessionDualDisconnected,
            UserLoseRankedSession,
            RankedSessionLostByOpponent,
            PauserQuitRankedSession,
            RankedSessionQuittedByOpponent,
            HostCloseFriendlySession,
            FriendlySessionClosedByHost,
            FriendlySessionDisconnectedByHost,
            HostLoseFriendlySession,
            FriendlySessionLostByHost,
            GuestQuitFriendlySession,
            FriendlySessionQuittedByGuest,
            FriendlySessionDisconnectedByGuest,
            GuestLoseFriendlySession,
            FriendlySessionLostByGuest,
            QuitRankedSession,
            AdvanceFromChoosePitcher,
            ManageRosterEmptyEntryError,
            ManageRosterMinFieldersError,
            ManageRosterSave,
            NewSeasonChooseRosterSize,
            NewSeasonOverwriteWarning,
            NewPostseasonOverwriteWarning,
            ManageRosterLoadWarning,
            ManageRosterDeleteWarning,
            ManageRosterOverwriteWarning,
            ManageRosterCreateNew,
            ManageRosterUnableToDeletePrompt,
            FullSubstitutionsDoubleSwitch,
            FullSubstitutionsDesignatedHitterSwitch,
            FullSubstitutionsInvalidSwapBullpenEmpty,
            FullSubstitutionsInvalidSwapBenchEmpty,
            FullSubstitutionsInvalidSwapMoundEmpty,
            FullSubstitutionsMustFaceBatter,
            FullSubstitutionsMustChoosePitcher,
            InviteFriendWarning,
            FriendlyAlreadyConnected,
            FriendlyRosterMismatch,
            FriendlySessionUnavailable,
            FriendlySessionIsFull,
            FriendlySessionUnavailableAutoDecline,
            FriendlyAcceptInvite,
            FriendlyInviteAccepted,
            HostLoseFriendlySessionInGame,
            FriendlySessionInGameLostByHost,
            GuestLoseFriendlySessionInGame,
            FriendlySessionInGameLostByGuest,
            FriendlyDualDisconnectionTeamSelect,
            FriendlyDualDisconnectionInGame,
            HostConnectionFailed,
            HostConnectionFailedNoInternet,
            HostConnectionFailedNoXboxLive,
            FriendlyDualDisconnectionNewsPaper,
            FriendlyCannotAcceptWhileTrial,
            ParentalControlEnabled,
            MissingPrivileges,
            NeedAccesToOnlineService,
            StorageDeviceRemoved,
            CouldntRetrieveSR,
            RankedDisconnectionInFrontEnd,
            GameReady,
            SignedOut,
            SignedOutDuringLoadFlow,
            ContinuePreviousGame,
            ForceContinuePreviousGame,
            MaxSeasonsReached,
            RateMyApp,
            BelowSpecs,
            GameNotUpdated,
            GenericConnectionError,
            NonDescriptiveConnectivityError,
            InviteCouldNotBeProcessed,
            MobileBackQuit,
			SimSingleGame,
			CalendarSim,
			SimSingleGameInProgress,
            /// <summary>
            /// Sentinel placed after the last real member; with None at 0 and every member numbered
            /// implicitly, it equals 111, the number of members declared before it, and
            /// CreatePopupData has no case for it.
            /// </summary>
            Count,
        }
        
        #endregion

        #region Variables
        /// <summary>
        /// Static, so one table is shared by every caller for the life of the program and survives
        /// between popups. Each transition holds at most one entry. SetPopupFeedback replaces an
        /// entry, ResetPopupFeedback removes one, and GetPopupFeedback reads one, returning null
        /// when it is absent. Entries stay until they are removed one key at a time, because
        /// nothing here clears the whole table.
        /// </summary>
        private	static Dictionary<ePopupTransition, ItemSelectionData>	_feedbackData = new Dictionary<ePopupTransition, ItemSelectionData>();
        #endregion

        #region Methods
        /// <summary>
        /// Creates a new PopupData and a new button list on every call, so a caller may change the
        /// result without affecting later calls; SeasonStats relies on this when it appends to its
        /// own list. Text that comes from GlobalData, UIScreenFactory views or PlayerPrefs is read
        /// when this method runs, not when the popup appears. The device argument is read only by
        /// the disconnection cases that ask Core.IsUserSignedIn which description to show.
        /// </summary>
        public static PopupData CreatePopupData(ePopupTransition transitionId, GameFramework.Device device, object userData = null)
        {
            // Stays null when transitionId matches no case, because the switch has no default
            // branch. Callers that pass None, Count, ChangeRoster, ConfirmRoster,
            // CancelRosterDownload or either auto-pitch forfeit value get null and must check
            // before showing a popup.
            PopupData popupData = null;

            // Each case assigns popupData and then breaks. Several blocks serve more than one
            // label through stacked case labels, and two of those blocks switch on transitionId
            // again to pick their text.
            switch (transitionId)
            {
                // Yes/No confirmation shape used by many prompts below. The first button keeps
                // PopupButtonData's default type and the second is tagged NegativeAnswer.
                // DefaultFocus is set to 1, so if focus is a zero-based position in Data, the
                // popup opens on No rather than Yes.
                case ePopupTransition.ResetSeason:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kResetSeasonTitle,
                        PopupDescription = UILocalization.kResetSeasonDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // No Type is assigned, so this button takes PopupButtonData's
                                // default type. Only its NegativeAnswer partner is tagged, and a
                                // handler that branches on button type tells the two apart that
                                // way.
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    // Without this break the compiler rejects the case, since C# forbids falling
                    // through from a non-empty case section.
                    break;
                }

                // Same layout and focus as ResetSeason; only the localization keys change. The
                // description key is spelled kResetPostDescription, which is worth knowing when
                // you search for it.
                case ePopupTransition.ResetPostSeason:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kResetPostSeasonTitle,
                        PopupDescription = UILocalization.kResetPostDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Onboarding reset uses the same Yes/No shape, with DefaultFocus 1 on the second
                // entry.
                case ePopupTransition.ResetOnboarding:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kResetOnboardingTitle,
                        PopupDescription = UILocalization.kResetOnboardingDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Full-season final-state prompt. NewSeasonOverwriteWarning uses
                // kFullSeasonFinalStateDescription as its description too, so changing that
                // localized text changes both popups.
                case ePopupTransition.FullSeasonFinalState:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSeasonFinalStateTitle,
                        PopupDescription = UILocalization.kFullSeasonFinalStateDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Post-season final-state prompt. NewPostseasonOverwriteWarning also shows
                // kPostSeasonFinalStateDescription, so one localized string feeds both popups.
                case ePopupTransition.PostSeasonFinalState:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kPostSeasonFinalStateTitle,
                        PopupDescription = UILocalization.kPostSeasonFinalStateDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Quit confirmation. PauserQuitRankedSession and MobileBackQuit also use the
                // kQuitGameTitle title.
                case ePopupTransition.QuitGame:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kQuitGameTitle,
                        PopupDescription = UILocalization.kQuitGameDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Save-and-quit confirmation. MobileBackQuit shows the same
                // kSaveAndQuitPopupDescription under kQuitGameTitle and sets no DefaultFocus, so
                // the two popups differ in title and initial focus.
                case ePopupTransition.SaveAndQuitGame:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSaveAndQuitPopupTitle,
                        PopupDescription = UILocalization.kSaveAndQuitPopupDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Three-way choice for an unfinished game. The description is built at call time
                // by the main user's GameProgress.GetGameInfoString for the current
                // GameSetup.GameMode, so GlobalData's Session.MainUser.GameProgress and GameSetup
                // must already be populated. ContinuePreviousGame and ForceContinuePreviousGame
                // build their description the same way.
                case ePopupTransition.GameInProgress:
                {
                    // No DefaultFocus is set here, so initial focus among the three buttons
                    // follows PopupData's default.
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kContinueGameInProgressPopupTitle,
                        PopupDescription = ManagerSingleton<GlobalData>.Instance.Session.MainUser.GameProgress.GetGameInfoString(ManagerSingleton<GlobalData>.Instance.GameSetup.GameMode),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // The buttons are typed Choice1, Choice2 and Choice3, for
                                // continue, restart and cancel, so a handler can tell them apart
                                // by type. ContinuePreviousGame offers a similar set but uses the
                                // default type, NegativeAnswer and Choice3.
                                Type = PopupButtonData.eButtonType.Choice1,
                                Label = UILocalization.kContinueGameInProgressButtonLabel,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice2,
                                Label = UILocalization.kRestartGameButtonLabel,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice3,
                                Label = UILocalization.kPromptCancel,
                            }
                        }
                    };

                    break;
                }

                // Single-button notice that a restored game is ready. With one entry and no
                // DefaultFocus, focus can only land on that button.
                case ePopupTransition.GameInProgressRestored:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kGameInProgressReadyPopupTitle,
                        PopupDescription = UILocalization.kGameInProgressReadyPopupDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // The only button is labelled with the Yes string, not OK, and
                                // keeps the default type.
                                Label = UILocalization.kPopupAnswerYes,
                            }
                        }
                    };

                    break;
                }
                
                // Acknowledgement for a friendly-match roster mismatch. No SortingType is set,
                // unlike most single-button notices, so layout falls back to PopupData's default.
                case ePopupTransition.FriendlyRosterMismatch:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRosterMismatch_Title,
                        PopupDescription = UILocalization.kRosterMismatch,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }
                
                // Shown when the skill rating can't be retrieved. It shares the
                // kSignedOut_NoLeaderboards description with NeedAccesToOnlineService and with the
                // signed-out branch of the disconnection cases; only its kNotSignedIn title sets
                // it apart.
                case ePopupTransition.CouldntRetrieveSR:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kNotSignedIn,
                        PopupDescription = UILocalization.kSignedOut_NoLeaderboards,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Storage-device error with the roster-update-unavailable message and a single
                // default-typed OK button.
                case ePopupTransition.StorageDeviceRemoved:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kStorageDevice_Error_Title,
                        PopupDescription = UILocalization.kStorageDevice_RosterUpdate_Unavailable,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Notice that online play is disabled by parental controls; fixed strings and a
                // single OK button.
                case ePopupTransition.ParentalControlEnabled:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kOnlineDisabledTitle,
                        PopupDescription = UILocalization.kOnlineDisabledParentalControls,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Notice of missing multiplayer privileges; built only from constant localization
                // keys, so it needs no game state.
                case ePopupTransition.MissingPrivileges:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kNoPrivilege_Multiplayer_Title,
                        PopupDescription = UILocalization.kNoPrivilege_Multiplayer,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // First of three host-connection failures that share kFriendlyInviteFailedTitle
                // and one OK button. They differ only in description: generic failure, no
                // internet, or no Xbox Live.
                case ePopupTransition.HostConnectionFailed:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyInviteFailedTitle,
                        PopupDescription = UILocalization.kFriendlyInviteFailed,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Same as HostConnectionFailed but with the no-internet description.
                case ePopupTransition.HostConnectionFailedNoInternet:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyInviteFailedTitle,
                        PopupDescription = UILocalization.kFriendlyInviteFailedNoInternet,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Same as HostConnectionFailed but with the Xbox Live description.
                case ePopupTransition.HostConnectionFailedNoXboxLive:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyInviteFailedTitle,
                        PopupDescription = UILocalization.kFriendlyInviteFailedNoXboxLive,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }
                
                // Same description as CouldntRetrieveSR under the kSignedOut_Title title, with one
                // OK button.
                case ePopupTransition.NeedAccesToOnlineService:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSignedOut_Title,
                        PopupDescription = UILocalization.kSignedOut_NoLeaderboards,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }
                
                // Shown when a friendly invite can't be accepted during a trial; the title comes
                // from the trial leaderboard key and the description from the trial-online key.
                case ePopupTransition.FriendlyCannotAcceptWhileTrial:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kTrialLeaderboardTitle,
                        PopupDescription = UILocalization.kTrialOnline,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }
                
                // Not-qualified notice for the post-season. Unlike almost every other case,
                // building it changes the UI as well as returning data.
                case ePopupTransition.NotQualifiedForPostSeason:
                {
                    // Hides every bounding bar on the season hub view as soon as the data is
                    // built, whether or not the popup is shown afterwards. SeasonHubViewInstance
                    // is used without a null check, so that view must exist whenever this
                    // transition is requested.
                    UIScreenFactory.SeasonHubViewInstance.HideAllBoundingBars();
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kNotQualifiedTitle,
                        PopupDescription = UILocalization.kNotQualifiedDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }
                
                // Post-season elimination notice with fixed strings and a single OK button.
                case ePopupTransition.LostInPostSeason:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kLostInPostSeasonTitle,
                        PopupDescription = UILocalization.kLostInPostSeasonDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }
                
                // Menu of three season lengths with an empty description. IsCancelable is set only
                // here and in SeasonStats, AdvanceFromChoosePitcher and NewSeasonChooseRosterSize.
                // All four are choice menus with an empty description and no SortingType.
                case ePopupTransition.SeasonLength:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kPopupSeasonLengthTitle,
                        PopupDescription = string.Empty,
                        IsCancelable = true,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // Each label formats kPopupSeasonLengthChoice with the length that
                                // SeasonTypeExt.GetLength returns, in the order Full, Half, Short,
                                // mapped to Choice1, Choice2, Choice3. For example, if
                                // GetLength(eSeasonType.Half) returned 81, the Choice2 label would
                                // show 81 in the template's placeholder. A handler has to map
                                // button types back to season types in this same order.
                                Type = PopupButtonData.eButtonType.Choice1,
                                Label = string.Format(UILocalization.kPopupSeasonLengthChoice, SeasonTypeExt.GetLength(eSeasonType.Full).ToString()),
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice2,
                                Label = string.Format(UILocalization.kPopupSeasonLengthChoice, SeasonTypeExt.GetLength(eSeasonType.Half).ToString()),
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice3,
                                Label = string.Format(UILocalization.kPopupSeasonLengthChoice, SeasonTypeExt.GetLength(eSeasonType.Short).ToString()),
                            },
                        }
                    };
                    // The three labels are computed on every call, so a change to the season
                    // lengths shows the next time this popup is built.
                    break;
                }
                
                // Stats menu whose buttons depend on the kind of the main user's active season.
                case ePopupTransition.SeasonStats:
                {
                    // The active season is read from GlobalData at call time; only its SeasonKind
                    // is used below.
                    var season = ManagerSingleton<GlobalData>.Instance.Session.MainUser.GameProgress.ActiveSeason;
                    var seasonKind = season.SeasonKind;

                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kPopupSeasonHubStats,
                        PopupDescription = string.Empty,
                        IsCancelable = true,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // Team stats is always Choice1 and league leaders always Choice2,
                                // so those two types stay fixed whether or not a standings button
                                // follows.
                                Type = PopupButtonData.eButtonType.Choice1,
                                Label = UILocalization.kPopupSeasonHubTeamStats,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice2,
                                Label = UILocalization.kPopupSeasonHubLeagueLeaders,
                            },
                        }
                    };

                    // Standings are added for every season kind except StandAlonePostSeason. A
                    // standalone post-season gets two buttons, Choice1 and Choice2; any other kind
                    // gets three, with standings as Choice3. A handler must not assume Choice3 is
                    // present.
                    if (seasonKind != eSeasonKind.StandAlonePostSeason)
                    {
                        var standingsButtonData = new PopupButtonData()
                        {
                            Type = PopupButtonData.eButtonType.Choice3,
                            Label = UILocalization.kPopupSeasonHubStandings,
                        };

                        // Appending is possible because Data was created as a new List just above;
                        // it changes only the object this call returns.
                        popupData.Data.Add(standingsButtonData);
                    }

                    break;
                }

                // One-time explanation of the autosave icon with an OK button. It needs no game
                // state.
                case ePopupTransition.SaveIconExplained:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kAutosaveTitle,
                        PopupDescription = UILocalization.kAutosaveIntroMessage,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Yes/No question when no ranked opponent is found. Unlike the reset prompts, it
                // sets no DefaultFocus, so initial focus follows PopupData's default.
                case ePopupTransition.RankedOpponentNotFound:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kOpponentNotFoundTitle,
                        PopupDescription = UILocalization.kOpponentNotFoundDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }
                
                // Roster-update question for the online case. Its layout matches AskRosterUpdate
                // except for the description and DefaultFocus 1, which AskRosterUpdate doesn't
                // set.
                case ePopupTransition.AskRosterUpdateOnline:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRosterUpdatePopUpTitle,
                        PopupDescription = UILocalization.kRosterUpdate_Online,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Offline roster-update question: the same Yes/No buttons as the online variant,
                // with no DefaultFocus.
                case ePopupTransition.AskRosterUpdate:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRosterUpdatePopUpTitle,
                        PopupDescription = UILocalization.kAskRosterUpdatePopUpDescription,
                        SortingType = ePopupButtonSorting.Horizontal,                        
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Roster-update question after corrupted data. It uses the kDataCorrupted_Title
                // title and sets no SortingType, so layout falls back to PopupData's default.
                case ePopupTransition.AskRosterUpdateCorrupted:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kDataCorrupted_Title,
                        PopupDescription = UILocalization.kAskRosterUpdatePopUpDescriptionCorrupted,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Roster-update question for invalid roster data. It keeps the roster-update title
                // and, like the corrupted variant, leaves SortingType unset.
                case ePopupTransition.AskRosterUpdateInvalid:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRosterUpdatePopUpTitle,
                        PopupDescription = UILocalization.kAskRosterUpdatePopUpDescriptionInvalid,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };

                    break;
                }

                // Cancelable two-choice menu after a pitcher is chosen: Choice1 starts the game
                // and Choice2 returns to modify the lineup.
                case ePopupTransition.AdvanceFromChoosePitcher:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kPopupTitlePitcherSelected,
                        PopupDescription = string.Empty,
                        IsCancelable = true,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice1,
                                Label = UILocalization.kPopupLabelStartGame,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice2,
                                Label = UILocalization.kPopupLabelModifyLineup,
                            },
                        }
                    };
                    break;
                }

                // Data is an empty list rather than null, so code that walks the buttons finds
                // none instead of failing on a null reference.
                case ePopupTransition.RosterDownloading:
                {
                    // Mandatory, this popup Will transition to "RosterVerification" or "RosterUpdated" popup state, it has no button.
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSaveDataRostersSubTitle,
                        PopupDescription = UILocalization.kRosterUpdatePopUpDescriptionDownload,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>(),
                    };
                    break;
                }

                case ePopupTransition.RosterVerification:
                {
                    // Inform the player we are verifying
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSaveDataRostersSubTitle,
                        PopupDescription = UILocalization.kRosterUpdatePopUpDescriptionVerification,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // The only button is typed Cancel, so a handler can recognise an
                                // abort of verification by type; its label is the cancel prompt.
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptCancel,
                            },
                        },
                    };
                    break;
                }

                case ePopupTransition.RosterUpdated:
                {
                    // Inform the player the roster has been updated
                    if (ManagerSingleton<GlobalData>.Instance.GameSetup.RosterDownloadCompletePoupupString == UILocalization.kRosterUpdateResultChooseActive) 
                    {
                        // Reached only while the stored popup string still equals the raw
                        // kRosterUpdateResultChooseActive template. The last download date comes
                        // from the PlayerPrefs key "RosterDownloadDate", and "?" is used when that
                        // key has never been written.
                        var lastUpdateTime = UnityEngine.PlayerPrefs.GetString("RosterDownloadDate", "?");
                        // Stores the formatted text back into GameSetup in place of the template.
                        // Once the formatted text differs from the template, a later RosterUpdated
                        // request that doesn't reset the field takes the else branch and shows
                        // kRosterUpdateResultRosterUpdated instead of the date message.
                        ManagerSingleton<GlobalData>.Instance.GameSetup.RosterDownloadCompletePoupupString = string.Format(UILocalization.kRosterUpdateResultChooseActive, lastUpdateTime);                    
                    }
                    else
                    {
                        // Any other stored value, including null or a previously formatted string,
                        // is replaced by the plain roster-updated message, so this case writes
                        // GameSetup on every call.
                        ManagerSingleton<GlobalData>.Instance.GameSetup.RosterDownloadCompletePoupupString = UILocalization.kRosterUpdateResultRosterUpdated;
                    }

                    // The description is read back from GameSetup after the branch above, so it
                    // always shows the value just written.
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSaveDataRostersSubTitle,
                        PopupDescription = ManagerSingleton<GlobalData>.Instance.GameSetup.RosterDownloadCompletePoupupString,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                // The OK button is typed Cancel, the same as in
                                // NoRosterUpdateNeeded and NoInternet, so dismissing these roster
                                // results reports the Cancel type.
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptOK,
                            },
                        },
                    };

                    break;
                }

                // Result shown when the rosters are already current: the shared roster subtitle
                // and one Cancel-typed OK.
                case ePopupTransition.NoRosterUpdateNeeded:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSaveDataRostersSubTitle,
                        PopupDescription = UILocalization.kRosterUpdateResultNoUpdateNeeded,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptOK,
                            },
                        },
                    };

                    break;
                }

                // No-internet notice. Its OK button is typed Cancel, unlike the default-typed OK
                // in most other notices.
                case ePopupTransition.NoInternet:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kNoInternetPopUpTitle,
                        PopupDescription = UILocalization.kNoInternetPopUpDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptOK,
                            },
                        },
                    };

                    break;
                }

                // Roster-update failure. The OK button keeps the default type, unlike the
                // Cancel-typed OK in the download-result popups above.
                case ePopupTransition.RosterUpdateFailed:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRosterUpdateFailedPopUpTitle,
                        PopupDescription = UILocalization.kRosterUpdateFailedPopUpDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };

                    break;
                }

                // Roster server offline notice; the title is the plain kRoster string.
                case ePopupTransition.RosterServerOffline:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRoster,
                        PopupDescription = UILocalization.kRosterServerOfflineDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };

                    break;
                }
                
                // Online roster-update failure. It shares its title with RosterUpdateFailed but
                // sets no SortingType.
                case ePopupTransition.RosterUpdateOnlineFailed:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRosterUpdateFailedPopUpTitle,
                        PopupDescription = UILocalization.kRosterUpdateFailed_Online,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };

                    break;
                }

                case ePopupTransition.DiskIsFullError:
                {
                    // The description is the plain localized string with nothing formatted in; it
                    // is held in a local only to be passed into the initializer below.
                    var description= UILocalization.kDiskFullErrorPopUpDescription;
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kDiskFullErrorPopUpTitle,
                        PopupDescription = description,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };

                    break;
                }

                // Host confirms closing a friendly session from team select. The template is
                // filled with the generic kGenericOpponnent string, not the opponent's gamer tag.
                // DefaultFocus 1 starts focus on the second entry, No.
                case ePopupTransition.HostCloseFriendlySession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyCloseSessionTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyCloseSessionTeamSelect, UILocalization.kGenericOpponnent),
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Three labels share this block, so a guest sees the same popup whether the host
                // closed, disconnected or lost the session.
                case ePopupTransition.FriendlySessionClosedByHost:
                case ePopupTransition.FriendlySessionDisconnectedByHost:
                case ePopupTransition.FriendlySessionLostByHost:
                {
                    // Fills the user-side team-select template with the capitalized generic
                    // opponent string; the guest-side counterpart below uses the friend-side
                    // template.
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyFriendGoneTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyFriendGoneTeamSelectUser, UILocalization.kGenericOpponnent_Capital),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Host-side disconnection notice at team select. It formats the user-side template
                // with the lowercase generic opponent.
                case ePopupTransition.HostLoseFriendlySession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyDisconnectedTeamSelectUser, UILocalization.kGenericOpponnent),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Guest confirms quitting a friendly session. It uses the same title and template
                // as QuitRankedSession but fills in the generic opponent instead of a gamer tag.
                case ePopupTransition.GuestQuitFriendlySession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyQuitSessionTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyQuitSessionTeamSelect, UILocalization.kGenericOpponnent),
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Ranked quit confirmation that reuses the friendly quit title and template,
                // filling the placeholder with GameSetup.OpponentGamerTag. If that tag is null,
                // string.Format puts an empty string in its place.
                case ePopupTransition.QuitRankedSession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyQuitSessionTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyQuitSessionTeamSelect, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Three labels share this block, so the host sees one popup whether the guest
                // quit, disconnected or lost the session. It is the friend-side counterpart of the
                // block for the host leaving.
                case ePopupTransition.FriendlySessionQuittedByGuest:
                case ePopupTransition.FriendlySessionDisconnectedByGuest:
                case ePopupTransition.FriendlySessionLostByGuest:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyFriendGoneTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyFriendGoneTeamSelectFriend, UILocalization.kGenericOpponnent_Capital),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Guest-side disconnection notice at team select, using the friend-side template
                // and the lowercase generic opponent.
                case ePopupTransition.GuestLoseFriendlySession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = string.Format(UILocalization.kFriendlyDisconnectedTeamSelectFriend, UILocalization.kGenericOpponnent),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Two roster-validation errors share this block, with the same title and OK
                // button; only the description differs.
                case ePopupTransition.ManageRosterEmptyEntryError:
                case ePopupTransition.ManageRosterMinFieldersError:
                {
                    string description = string.Empty;
                    // Chooses the description by label. For example, ManageRosterMinFieldersError
                    // produces kManageRosterMinFieldersWarning. The string.Empty start value would
                    // remain only if a new label joined this block without its own inner case.
                    switch (transitionId)
                    {
                        case ePopupTransition.ManageRosterEmptyEntryError: description = UILocalization.kManageRosterEmptySlotFound; break;
                        case ePopupTransition.ManageRosterMinFieldersError: description = UILocalization.kManageRosterMinFieldersWarning; break;
                    }
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kManageRostersLabel,
                        PopupDescription = description,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Save prompt for the roster manager: Yes/No buttons with no DefaultFocus.
                case ePopupTransition.ManageRosterSave:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kManageRostersLabel,
                        PopupDescription = UILocalization.kManageRosterSavePrompt,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Cancelable choice between Choice1, a full roster, and Choice2, a classic roster,
                // when a new season starts.
                case ePopupTransition.NewSeasonChooseRosterSize:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kNewSeasonChooseRosterSize,
                        PopupDescription = string.Empty,
                        IsCancelable = true,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice1,
                                Label = UILocalization.kNewSeasonFullRosterOption,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice2,
                                Label = UILocalization.kNewSeasonClassicRosterOption,
                            },
                        }
                    };
                    break;
                }

                // Overwrite warning for a new season. The description uses FullSeasonFinalState's
                // key and the title uses kFullSeasonNoDataDescription; focus starts on the second
                // entry.
                case ePopupTransition.NewSeasonOverwriteWarning:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSeasonNoDataDescription,
                        PopupDescription = UILocalization.kFullSeasonFinalStateDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Post-season counterpart of NewSeasonOverwriteWarning. It takes its description
                // from PostSeasonFinalState's key and its title from kFullPostSeasonDescription.
                case ePopupTransition.NewPostseasonOverwriteWarning:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullPostSeasonDescription,
                        PopupDescription = UILocalization.kPostSeasonFinalStateDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Confirmation before a saved roster is loaded, with focus starting on the second
                // entry.
                case ePopupTransition.ManageRosterLoadWarning:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kManageRostersLabel,
                        PopupDescription = UILocalization.kPopupLoadRosterWarning,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Delete confirmation. The description is the confirmation text,
                // Environment.NewLine, then the selected roster, so the roster appears on its own
                // line. ManageRosterListViewInstance is read without a null check, so it must
                // exist when this is requested. A null SelectedRoster adds nothing after the line
                // break, because string concatenation treats null as empty.
                case ePopupTransition.ManageRosterDeleteWarning:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kManageRosterListLoadDeleteTitle,
                        PopupDescription = UILocalization.kPopupDeleteRosterConfirmation + Environment.NewLine + UIScreenFactory.ManageRosterListViewInstance.SelectedRoster,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Overwrite confirmation built the same way as the delete warning: confirmation
                // text, a line break and the selected roster from the roster list view.
                case ePopupTransition.ManageRosterOverwriteWarning:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kManageRosterListSaveTitle,
                        PopupDescription = UILocalization.kPopupOverwriteRosterConfirmation + Environment.NewLine + UIScreenFactory.ManageRosterListViewInstance.SelectedRoster,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Notice that the selected roster can't be deleted. It appends the roster after a
                // line break and offers a single OK.
                case ePopupTransition.ManageRosterUnableToDeletePrompt:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kManageRosterListLoadDeleteTitle,
                        PopupDescription = UILocalization.kPopupUnableToDeleteRosterMessage + Environment.NewLine + UIScreenFactory.ManageRosterListViewInstance.SelectedRoster,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Chooses between two different popups according to whether the main user can
                // create another roster at call time.
                case ePopupTransition.ManageRosterCreateNew:
                {
                    if (ManagerSingleton<GlobalData>.Instance.Session.MainUser.CanCreateNewRoster)
                    {
                        // When creation is allowed, asks Yes/No with the selected roster appended
                        // after a line break; no DefaultFocus is set.
                        popupData = new PopupData()
                        {
                            PopupTitle = UILocalization.kManageRosterListSaveTitle,
                            PopupDescription = UILocalization.kPopupSaveNewRosterConfirmation + Environment.NewLine + UIScreenFactory.ManageRosterListViewInstance.SelectedRoster,
                            SortingType = ePopupButtonSorting.Horizontal,
                            Data = new List<PopupButtonData>()
                            {
                                new PopupButtonData()
                                {
                                    Label = UILocalization.kPopupAnswerYes,
                                },

                                new PopupButtonData()
                                {
                                    Type = PopupButtonData.eButtonType.NegativeAnswer,
                                    Label = UILocalization.kPopupAnswerNo,
                                }
                            }
                        };
                    }
                    else
                    {
                        // When the roster limit is reached, the only OK button is typed
                        // NegativeAnswer, so a handler that branches on type treats dismissing
                        // this notice the same as declining to save.
                        popupData = new PopupData()
                        {
                            PopupTitle = UILocalization.kManageRosterListSaveTitle,
                            PopupDescription = UILocalization.kPopupRosterLimitReached,
                            SortingType = ePopupButtonSorting.Horizontal,
                            Data = new List<PopupButtonData>()
                            {
                                new PopupButtonData()
                                {
                                    Type = PopupButtonData.eButtonType.NegativeAnswer,
                                    Label = UILocalization.kPopupAnswerOk,
                                }
                            }
                        };
                    }
                    break;
                }

                // Double-switch substitution question, with focus starting on the second entry.
                case ePopupTransition.FullSubstitutionsDoubleSwitch:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsDoubleSwitchTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsDoubleSwitchDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Designated-hitter substitution question: the same Yes/No shape with focus on the
                // second entry.
                case ePopupTransition.FullSubstitutionsDesignatedHitterSwitch:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsDesignatedHitterSwitchTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsDesignatedHitterSwitchDescription,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // First of five substitution errors that share kFullSubstitutionsInvalidSubTitle
                // and one OK button. Only the description changes: empty bullpen, empty bench,
                // empty mound, must face a batter, must choose a pitcher.
                case ePopupTransition.FullSubstitutionsInvalidSwapBullpenEmpty:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsInvalidSubTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsEmptyBullpenDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            },
                        }
                    };
                    break;
                }

                // Empty-bench variant of the invalid-substitution notice.
                case ePopupTransition.FullSubstitutionsInvalidSwapBenchEmpty:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsInvalidSubTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsEmptyBenchDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            },
                        }
                    };
                    break;
                }

                // Empty-mound variant of the invalid-substitution notice.
                case ePopupTransition.FullSubstitutionsInvalidSwapMoundEmpty:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsInvalidSubTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsEmptyMoundDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            },
                        }
                    };
                    break;
                }        

                // Variant shown when the current pitcher must face a batter before being replaced.
                case ePopupTransition.FullSubstitutionsMustFaceBatter:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsInvalidSubTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsMustFaceBatterDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            },
                        }
                    };
                    break;
                }

                // Variant shown when a pitcher must be chosen before continuing.
                case ePopupTransition.FullSubstitutionsMustChoosePitcher:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSubstitutionsInvalidSubTitle,
                        PopupDescription = UILocalization.kFullSubstitutionsMustChoosePitcherDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            },
                        }
                    };
                    break;
                }                

                // Ranked disconnection notice. The device enum is cast to uint for
                // Core.IsUserSignedIn. A signed-in user sees kRanked_Disconnected_TeamSelect; a
                // signed-out user sees kSignedOut_NoLeaderboards instead.
                case ePopupTransition.RankedSessionDisconnected:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRanked_Disconnected_Title,
                        PopupDescription = (Core.IsUserSignedIn((uint)device)) ? UILocalization.kRanked_Disconnected_TeamSelect : UILocalization.kSignedOut_NoLeaderboards,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Dual disconnection in ranked play. It builds exactly the same popup as
                // UserLoseRankedSession: kRanked_Disconnected_User formatted with the opponent's
                // gamer tag.
                case ePopupTransition.RankedSessionDualDisconnected:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRanked_Disconnected_Title,
                        PopupDescription = string.Format(UILocalization.kRanked_Disconnected_User, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Same title, template and gamer tag as RankedSessionDualDisconnected, so the two
                // transitions look identical to the player.
                case ePopupTransition.UserLoseRankedSession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRanked_Disconnected_Title,
                        PopupDescription = string.Format(UILocalization.kRanked_Disconnected_User, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Ranked notice that the opponent was lost; the opponent's gamer tag fills the
                // template.
                case ePopupTransition.RankedSessionLostByOpponent:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRanked_OpponentGone_Title,
                        PopupDescription = string.Format(UILocalization.kRanked_OpponentGone, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Pause-menu quit from a ranked session. It uses the shared quit title with the
                // ranked quit text, and focus starts on the second entry.
                case ePopupTransition.PauserQuitRankedSession:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kQuitGameTitle,
                        PopupDescription = UILocalization.kRanked_QuitGame,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Ranked notice that the opponent quit, naming them through
                // GameSetup.OpponentGamerTag.
                case ePopupTransition.RankedSessionQuittedByOpponent:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRanked_OpponentQuit_Title,
                        PopupDescription = string.Format(UILocalization.kRanked_OpponentQuit, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Warning shown before inviting a friend, with one OK button.
                case ePopupTransition.InviteFriendWarning:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_InviteFriendWarning_Title,
                        PopupDescription = UILocalization.kFriendly_InviteFriendWarning,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Notice that a friendly connection already exists.
                case ePopupTransition.FriendlyAlreadyConnected:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_AlreadyConnected_Title,
                        PopupDescription = UILocalization.kFriendly_AlreadyConnected,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // First of three session-unavailable notices that share one title; the others add
                // the full-session and auto-decline descriptions.
                case ePopupTransition.FriendlySessionUnavailable:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_SessionUnavailable_Title,
                        PopupDescription = UILocalization.kFriendly_SessionUnavailable,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Session-unavailable title with the session-full description.
                case ePopupTransition.FriendlySessionIsFull:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_SessionUnavailable_Title,
                        PopupDescription = UILocalization.kFriendly_SessionUnavailable_Full,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Session-unavailable title with the auto-decline description.
                case ePopupTransition.FriendlySessionUnavailableAutoDecline:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_SessionUnavailable_Title,
                        PopupDescription = UILocalization.kFriendly_SessionUnavailable_AutoDecline,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Question before an invite is accepted over local progress. It uses Yes/No with
                // focus on the second entry.
                case ePopupTransition.FriendlyAcceptInvite:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_AcceptInvite_Title,
                        PopupDescription = UILocalization.kFriendly_AcceptLocalProgress,
                        DefaultFocus = 1,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // Yes/No after an invite is accepted during a game. Unlike FriendlyAcceptInvite,
                // it sets no DefaultFocus.
                case ePopupTransition.FriendlyInviteAccepted:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendly_InviteAccepted_Title,
                        PopupDescription = UILocalization.kFriendly_AcceptedInGame,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            }
                        }
                    };
                    break;
                }

                // First of four in-game friendly disconnection notices that all name the opponent
                // by gamer tag. The host and guest sides use the _User and _Friend templates, with
                // either the disconnected or the friend-gone title.
                case ePopupTransition.HostLoseFriendlySessionInGame:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = string.Format(UILocalization.kFriendly_DisconnectedInGame_User, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Friend-gone title with the in-game user template for the host side.
                case ePopupTransition.FriendlySessionInGameLostByHost:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyFriendGoneTitle,
                        PopupDescription = string.Format(UILocalization.kFriendly_FriendGoneInGame_User, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Guest-side in-game disconnection, using the _Friend template and the opponent's
                // gamer tag.
                case ePopupTransition.GuestLoseFriendlySessionInGame:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = string.Format(UILocalization.kFriendly_DisconnectedInGame_Friend, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Guest-side friend-gone notice in game, using the same title as its host-side
                // counterpart.
                case ePopupTransition.FriendlySessionInGameLostByGuest:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyFriendGoneTitle,
                        PopupDescription = string.Format(UILocalization.kFriendly_FriendGoneInGame_Friend, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Dual disconnection at team select. A signed-in user sees the dual template with
                // the generic opponent; a signed-out user sees kSignedOut_NoLeaderboards.
                case ePopupTransition.FriendlyDualDisconnectionTeamSelect:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = (Core.IsUserSignedIn((uint)device)) ? string.Format(UILocalization.kFriendly_DisconnectedTeamSelect_Dual, UILocalization.kGenericOpponnent) : UILocalization.kSignedOut_NoLeaderboards,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Uses the same dual template as FriendlyDualDisconnectionTeamSelect but fills in
                // the opponent's gamer tag. The signed-out fallback is the same.
                case ePopupTransition.RankedDisconnectionInFrontEnd:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = (Core.IsUserSignedIn((uint)device)) ? string.Format(UILocalization.kFriendly_DisconnectedTeamSelect_Dual, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag) : UILocalization.kSignedOut_NoLeaderboards,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Two labels share this block, and the description is chosen by sign-in first and
                // then by label. For example, a signed-in user with
                // FriendlyDualDisconnectionNewsPaper gets kFriendly_DisconnectedInGameEnd_Dual
                // formatted with the gamer tag, while a signed-out user gets
                // kSignedOut_NoLeaderboards for either label.
                case ePopupTransition.FriendlyDualDisconnectionInGame:
                case ePopupTransition.FriendlyDualDisconnectionNewsPaper:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFriendlyDisconnectedTitle,
                        PopupDescription = (Core.IsUserSignedIn((uint)device)) ? string.Format(transitionId == ePopupTransition.FriendlyDualDisconnectionInGame ? UILocalization.kFriendly_DisconnectedInGame_Dual : UILocalization.kFriendly_DisconnectedInGameEnd_Dual, ManagerSingleton<GlobalData>.Instance.GameSetup.OpponentGamerTag) : UILocalization.kSignedOut_NoLeaderboards,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };
                    break;
                }

                // Notice that a game is ready, with one OK button and no game state read.
                case ePopupTransition.GameReady:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kGameReadyPopupTitle,
                        PopupDescription = UILocalization.kGameReadyPopupDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };

                    break;
                }

                // Both sign-out labels share this block, so signing out during a load flow shows
                // the same popup as signing out anywhere else.
                case ePopupTransition.SignedOut:
                case ePopupTransition.SignedOutDuringLoadFlow:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSignedOutTitle,
                        PopupDescription = UILocalization.kSignedOutDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            }
                        }
                    };

                    break;
                }

                // Unfinished-game prompt with continue (default type), abandon (NegativeAnswer)
                // and cancel (Choice3). The description comes from GetGameInfoString, as in
                // GameInProgress.
                case ePopupTransition.ContinuePreviousGame:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kContinueGameInProgressPopupTitle,
                        PopupDescription = ManagerSingleton<GlobalData>.Instance.Session.MainUser.GameProgress.GetGameInfoString(ManagerSingleton<GlobalData>.Instance.GameSetup.GameMode),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kContinueGameInProgressButtonLabel,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kAbandonGameLabel,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice3,
                                Label = UILocalization.kPromptCancel,
                            }
                        }
                    };

                    break;
                }

                // Unlike every other case, the title, description and button label here are
                // literal strings, not UILocalization keys, so they show the same text in every
                // language.
                case ePopupTransition.BelowSpecs:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = "Below Specs",
                        PopupDescription = "Below specs, will quit",
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = "Okay",
                            }
                        }
                    };

                    break;
                }

                // Three answers: Yes with the default type, No as NegativeAnswer and a later
                // option as Choice3; no DefaultFocus is set.
                case ePopupTransition.RateMyApp:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kRateMyApp_Title,
                        PopupDescription = UILocalization.kRateMyApp_Body,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Choice3,
                                Label = UILocalization.kRateMyApp_Later,
                            }
                        }
                    };

                    break;
                }

                // The same as ContinuePreviousGame without the cancel button, so the only choices
                // are continue or abandon.
                case ePopupTransition.ForceContinuePreviousGame:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kContinueGameInProgressPopupTitle,
                        PopupDescription = ManagerSingleton<GlobalData>.Instance.Session.MainUser.GameProgress.GetGameInfoString(ManagerSingleton<GlobalData>.Instance.GameSetup.GameMode),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kContinueGameInProgressButtonLabel,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kAbandonGameLabel,
                            },
                        }
                    };

                    break;
                }

                // Back-button quit prompt. It pairs kQuitGameTitle with the save-and-quit
                // description and omits DefaultFocus.
                case ePopupTransition.MobileBackQuit:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kQuitGameTitle,
                        PopupDescription = UILocalization.kSaveAndQuitPopupDescription,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerYes
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPopupAnswerNo
                            }
                        }
                    };

                    break;
                }
				
				// Confirmation before a single game is simulated. Cancel is tagged NegativeAnswer,
				// so handlers treat it like No.
				case ePopupTransition.SimSingleGame:
				{
                    popupData = new PopupData()
                    {
						PopupTitle = UILocalization.kSimGame,
                        PopupDescription = UILocalization.kConfirmSimSingleGame,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kConfirm,
                            },

                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPromptCancel,
                            }
                        }
                    };
                            
                    break;
				}

				// Confirmation for simulating up to a calendar day. The description names the
				// target day when a calendar view is available.
				case ePopupTransition.CalendarSim:
				{
					// Generic day label used when no calendar view instance exists.
					string dayLabel = UILocalization.kDayLabel;
					// The null check lets this transition be requested even when the calendar
					// screen hasn't been created.
					if (UIScreenFactory.CalendarViewInstance != null) {
						// SimGameDay is treated as a 1-based day of the year by the date
						// arithmetic below.
						var day = UIScreenFactory.CalendarViewInstance.SimGameDay;
						// Counts from January 1 of Franchise.kCurrentYear. For example, day 1
						// gives January 1 and day 32 gives February 1. Day 60 gives March 1 in a
						// common year or February 29 in a leap year. Day 0 would give December 31
						// of the year before.
						var date = new DateTime(Franchise.kCurrentYear,1,1).AddDays(day-1);
						// Turns the computed date into the month-and-day label placed in the
						// description.
						dayLabel = Season.GetMonthDayString(date);
					}
					
					// dayLabel fills the placeholder in kConfirmCalendarSim: either the formatted
					// date or the generic day label.
					popupData = new PopupData()
					{
						PopupTitle = UILocalization.kSimGame,
						PopupDescription = string.Format(UILocalization.kConfirmCalendarSim, dayLabel),
						SortingType = ePopupButtonSorting.Horizontal,
						Data = new List<PopupButtonData>()
						{
							new PopupButtonData()
							{
								Label = UILocalization.kConfirm,
							},

							new PopupButtonData()
							{
								Type = PopupButtonData.eButtonType.NegativeAnswer,
								Label = UILocalization.kPromptCancel,
							}
						}
					};
                            
					break;
				}

                // Notice that the season limit is reached. kSeasonFinished is formatted with
                // Franchise.kMaxNumSeasons, so changing that constant changes the number shown.
                case ePopupTransition.MaxSeasonsReached:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kFullSeasonFinished,
                        PopupDescription = string.Format(UILocalization.kSeasonFinished, Franchise.kMaxNumSeasons),
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk
                            }
                        }
                    };
                    break;
                }

                // Notice that the game is out of date, with a single default-typed OK button.
                case ePopupTransition.GameNotUpdated:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kGameNotUpdatedTitle,
                        PopupDescription = UILocalization.kGameNotUpdatedDesc,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kPopupAnswerOk,
                            },
                        }
                    };

                    break;
                }

				// Confirmation before a game already in progress is simulated: Confirm, plus
				// Cancel typed NegativeAnswer.
				case ePopupTransition.SimSingleGameInProgress:
				{
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kSimulateGameInProgressTitle,
                        PopupDescription = UILocalization.kSimulateGameInProgressDesc,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Label = UILocalization.kConfirm,
                            },
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.NegativeAnswer,
                                Label = UILocalization.kPromptCancel,
                            },
                        }
                    };
					break;
				}

                // First of three error notices that share kErrorTitle and a Cancel-typed OK
                // button; only the description differs.
                case ePopupTransition.GenericConnectionError:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kErrorTitle,
                        PopupDescription = UILocalization.kGenericConnectionError,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptOK,
                            },
                        },
                    };

                    break;
                }

                // Connectivity error with the non-descriptive message and the same Cancel-typed
                // OK.
                case ePopupTransition.NonDescriptiveConnectivityError:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kErrorTitle,
                        PopupDescription = UILocalization.kNonDescriptiveConnectivityError,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptOK,
                            },
                        },
                    };

                    break;
                }

                // Error for an invite that couldn't be processed, built like the two connection
                // errors above.
                case ePopupTransition.InviteCouldNotBeProcessed:
                {
                    popupData = new PopupData()
                    {
                        PopupTitle = UILocalization.kErrorTitle,
                        PopupDescription = UILocalization.kInviteCouldNotBeProcessed,
                        SortingType = ePopupButtonSorting.Horizontal,
                        Data = new List<PopupButtonData>()
                        {
                            new PopupButtonData()
                            {
                                Type = PopupButtonData.eButtonType.Cancel,
                                Label = UILocalization.kPromptOK,
                            },
                        },
                    };

                    break;
                }
            }

            // Returns the data built by the matching case, or null when no case matched.
            return popupData;
        }
        #endregion

        #region Custom Popup Feedback
        /// <summary>
        /// The indexer adds the key or replaces its current value, so a repeated call for the same
        /// transition never throws and the last call wins. Storing null is allowed, but
        /// GetPopupFeedback then can't tell it apart from a missing entry.
        /// </summary>
        public static void SetPopupFeedback(ePopupTransition transitionId, ItemSelectionData feedbackData)
        {
            _feedbackData[transitionId] = feedbackData;
        }

        public static void ResetPopupFeedback(ePopupTransition transitionId)
        {
            // Remove returns false for a key that isn't present, and that result is ignored, so
            // resetting a transition with no entry does nothing.
            _feedbackData.Remove(transitionId);
        }

        public static ItemSelectionData GetPopupFeedback(ePopupTransition transitionId)
        {
            ItemSelectionData feedbackData = null;
            // TryGetValue sets the out value to null when the key is missing, so callers get null
            // both for a transition never set and for one explicitly set to null.
            _feedbackData.TryGetValue(transitionId, out feedbackData);
            return feedbackData;
        }
        #endregion
    }
}
