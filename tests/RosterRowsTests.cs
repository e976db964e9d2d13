/*
 * Tests the league-leader and roster row renderers and the roster stats header without prefab
 * assets. Build makes a GameObject tree for a component and names each child after the serialized
 * field it fills, so helpers such as Part and Label find a part by field name. League-leader rows
 * go through a LeagueLeaders screen view, whose ShowPitchingStats setting decides which stats the
 * rows print. Roster rows are built on their own and given an Animation and a BoxCollider. Focus
 * is set and read for device 1 through the screen manager's FocusController, and the assertions
 * compare texts, colors and which parts are active.
 */
using System;
using System.Linq;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RosterRowsTests : SceneTest
    {
        /// <summary>
        /// In these checks Blue is a row's unfocused text color and White the color of focused or
        /// highlighted text.
        /// </summary>
        static readonly Color Blue = new Color(0f, 0.05078125f, 0.25f), White = Color.white;
        /// <summary>
        /// Field names of the batting and pitching stat parts, shared by the roster rows and the
        /// header.
        /// </summary>
        static readonly string[] Batting = { "_gamesPlayed", "_atBats", "_battingAverage", "_homeRuns", "_runsBattedIn", "_stolenBases" };
        static readonly string[] Pitching = { "_gamesPlayedPitcher", "_inningsPitched", "_earnedRunAverage", "_strikeOuts", "_walksHitsInningsPitched" };
        const Device Pad = Device.UnityInputDevice1;

        static FocusController Focus => UIScreenViewMgr.Instance.FocusController;
        static GameObject Focused => Focus.GetCurrentFocusData(Pad).Focus;
        /// <summary>
        /// This lookup works because Build names each child after its field.
        /// </summary>
        static GameObject Part(Component row, string field) => row.transform.FindChild(field).gameObject;
        static UILabel Label(Component row, string field) => Part(row, field).GetComponent<UILabel>();
        static string[] Texts(Component row, params string[] fields) => fields.Select(f => Label(row, f).text).ToArray();
        static Color[] Colors(Component row, params string[] fields) => fields.Select(f => Label(row, f).color).ToArray();
        static bool Shown(Component row, params string[] fields) => fields.All(f => Part(row, f).activeSelf);
        static bool Hidden(Component row, params string[] fields) => fields.All(f => !Part(row, f).activeSelf);

        // As its prefab: a child per serialized part, built inactive, then awoken.
        static T Build<T>(Transform parent = null) where T : Component => (T)Build(typeof(T), typeof(T).Name, parent);

        /// <summary>
        /// Anything outside the Game namespace is a leaf. It is returned active, either as the
        /// GameObject itself or as the one component added to it, with no parts of its own.
        /// </summary>
        static object Build(Type type, string name, Transform parent)
        {
            var go = new GameObject(name);
            go.SetActive(type.Namespace != "Game");
            go.transform.SetParent(parent, false);
            if (type.Namespace != "Game")
                return type == typeof(GameObject) ? go : go.AddComponent(type);
            var c = go.AddComponent(type);
            foreach (var f in Serialization.SerializedFields(type))
            {
                // An array the component has already sized is filled slot by slot with children
                // named after the field plus the index, such as _stat0 and _stat14. A null array
                // fails the pattern and is skipped. Other fields of a UnityEngine.Object type get
                // one child built for that type, recursing for Game types, and value fields are
                // left alone.
                if (f.GetValue(c) is Array slots)
                    for (int i = 0; i < slots.Length; i++)
                        slots.SetValue(Build(f.FieldType.GetElementType(), f.Name + i, go.transform), i);
                else if (f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
                    c.SetSerialized(f.Name, Build(f.FieldType, f.Name, go.transform));
            }
            go.SetActive(true);
            return c;
        }

        static LeagueLeadersRenderer[] ShowLeaders(int rows)
        {
            var root = new GameObject("UI Root");
            // Teams carry the abbreviations the rows print, and the texture manager's logo
            // textures are named with the same abbreviations, so logos can be matched by name.
            root.AddComponent<SimulationDataManager>().SetSerialized("_teams", new[] { new CYVERATeamInfo { Id = 1, Abbreviation = "NYY" }, new CYVERATeamInfo { Abbreviation = "BOS" } }.ToList());
            root.AddComponent<UITextureManager>().SetSerialized("_teamLogoTextures", new[] { new Texture { name = "BOS" }, new Texture { name = "NYY" } });
            GameObject prefab = GameObject.CreatePrefab("LeagueLeaders");
            // The rows are built under the prefab; the method returns the rows found under root
            // after the view is created, not these.
            for (int i = 0; i < rows; i++)
                Build<LeagueLeadersRenderer>(prefab.transform);
            UIScreenFactory.CreateScreenView(UIScreenID.LeagueLeaders, prefab, root).Show();
            // Set after Show, so rows filled later print pitching stats until a test turns this
            // off.
            UIScreenFactory.LeagueLeadersViewInstance.ShowPitchingStats = true;
            Focus.Activate();
            return root.GetComponentsInChildren<LeagueLeadersRenderer>();
        }

        /// <summary>
        /// Fifteen pitching values, one per _stat slot. _stat0 prints 15, _stat2 prints 2.634 as
        /// "2.63", _stat6 prints "209.2", and _stat14 prints .221 as ".221" with no leading zero.
        /// </summary>
        static PlayerStatData Cole(int rank) => new PlayerStatData
        {
            RankNumber = rank, PlayerTeam = "NYY", PlayerFirstName = "Gerrit", PlayerLastName = "Cole",
            PitchingStats = new[] { 15, 4, 2.634f, 33, 33, 0, 209.2f, 174, 70, 61, 24, 48, 257, 1.062f, .221f },
        };

        [Fact]
        public void LeadersRowShowsItsPlayerAsTheViewShowsAndClickFocusesIt()
        {
            var rows = ShowLeaders(2);
            rows[1].SetData(Cole(2));
            // The row's logo is the texture named after its team abbreviation.
            Assert.Equal("NYY", rows[1].GetComponentInChildren<UITexture>().mainTexture.name);
            // The name prints as the first initial, a period and the last name.
            Assert.Equal(new[] { "2", "SP", "G. Cole", "15", "2.63", "209.2", ".221" }, Texts(rows[1], "_rank", "_position", "_playerName", "_stat0", "_stat2", "_stat6", "_stat14"));

            UIScreenFactory.LeagueLeadersViewInstance.ShowPitchingStats = false;
            // With pitching off the row prints batting stats: _stat4 shows 48, _stat12 shows .315,
            // and the designated hitter shows "DH".
            rows[0].SetData(new PlayerStatData { RankNumber = 1, PlayerTeam = "BOS", Position = eRBITeamPosition.DesignatedHitter, PlayerFirstName = "D", BattingStats = new[] { 151, 537, 79, 169, 48, 1, 38, 127, 80, 86, 2, 0, .315f, .401f, .620f } });
            Assert.Equal(new[] { "DH", "48", ".315" }, Texts(rows[0], "_position", "_stat4", "_stat12"));

            // A click focuses its row, and the row that loses focus goes back to blue text.
            rows[1].OnClick();
            Assert.Same(rows[1].gameObject, Focused);
            rows[0].OnClick();
            Assert.Same(rows[0].gameObject, Focused);
            Assert.Equal(Blue, Label(rows[1], "_stat3").color);
        }

        [Fact]
        public void HighlightedColumnStaysWhiteOnBlueRowUntilItMoves()
        {
            var row = ShowLeaders(1)[0];
            row.SetData(Cole(1));
            Focus.SetFocus(row.gameObject, Pad, true, false);
            // Column statStartcolumn + 1 is the _stat1 label. It stays white after the row loses
            // focus, while the other labels turn blue.
            row.SetHighlightedColumnText(LeagueLeadersRenderer.statStartcolumn + 1);
            Focus.SetFocus(null, Pad, true, false);
            Assert.Equal(new[] { Blue, Blue, Blue, White }, Colors(row, "_rank", "_playerName", "_stat0", "_stat1"));

            // Moving the highlight turns the old column blue and the new one white.
            row.SetHighlightedColumnText(LeagueLeadersRenderer.positionColumn);
            Assert.Equal(new[] { Blue, White }, Colors(row, "_stat1", "_position"));

            // Focused, the old column stays white.
            Focus.SetFocus(row.gameObject, Pad, true, false);
            // While the row is focused, the old column keeps its white; it turns blue only once
            // focus leaves.
            row.SetHighlightedColumnText(LeagueLeadersRenderer.rankColumn);
            Assert.Equal(White, Label(row, "_position").color);
            Focus.SetFocus(null, Pad, true, false);
            Assert.Equal(new[] { Blue, White }, Colors(row, "_position", "_rank"));
        }

        ManageRostersRenderer RosterRow(RostersPlayerData data)
        {
            var row = Build<ManageRostersRenderer>();
            // Animation is what PlaySelectedAnimation plays, and BoxCollider is what SetLocked
            // turns off and on, as the tests below check.
            row.gameObject.AddComponent<Animation>();
            row.gameObject.AddComponent<BoxCollider>();
            row.SetData(data);
            Focus.Activate();
            return row;
        }

        static RostersPlayerData Jeter(bool outOfPosition = false) => new RostersPlayerData
        {
            LineupNumber = 2, Position = eRBITeamPosition.ShortStop, PlayerName = "D. Jeter", Handedness = eHandedness.Left, IsOutOfPosition = outOfPosition, Average = ".309", StolenBases = 18,
        };

        [Fact]
        public void RosterRowShowsBatterAndTurnsWithFocusClickLockAndSwoosh()
        {
            var row = RosterRow(Jeter());
            var box = row.GetComponent<BoxCollider>();
            // The lineup number prints with a period and a space, position and handedness are
            // abbreviated, and a batter shows only the batting parts.
            Assert.Equal(new[] { "2. ", "SS", "D. Jeter", "L", ".309", "18" }, Texts(row, "_lineupNumber", "_position", "_playerName", "_handedness", "_battingAverage", "_stolenBases"));
            Assert.True(Shown(row, Batting) && Hidden(row, Pitching));

            // A click on a fielding-swap row shows the background and the fielding callout and
            // turns the name white. Moving focus to another object hides both and restores Blue.
            row.IsFieldingSwap = true;
            row.OnClick();
            Assert.True(Shown(row, "_background", "_fieldingSwapCallout") && Hidden(row, "_lineupSwapCallout"));
            Assert.Equal(White, Label(row, "_playerName").color);
            Focus.SetFocus(new GameObject("other row"), Pad, true, false);
            Assert.True(Hidden(row, "_background", "_fieldingSwapCallout"));
            Assert.Equal(Blue, Label(row, "_playerName").color);

            // Locking greys the stat text and disables the collider. Unlocking restores the
            // unlocked text color, which is not Blue, and enables the collider again.
            row.SetLocked(true);
            Assert.Equal((Color.gray, false), (Label(row, "_atBats").color, box.enabled));
            row.SetLocked(false);
            Assert.Equal((new Color(0f, 0.12890625f, 0.3125f), true), (Label(row, "_atBats").color, box.enabled));

            int finished = 0;
            // Playing the selected animation clears focus. The animation callback message then
            // runs the finish action once and shows the background again.
            row.PlaySelectedAnimation(() => finished++, Pad);
            Assert.True(row.GetComponent<Animation>().isPlaying);
            Assert.Null(Focused);
            row.gameObject.SendMessage("OnAnimationCallback", 0);
            Assert.Equal(1, finished);
            Assert.True(Shown(row, "_background"));
        }

        [Fact]
        public void StaminaBarMathsEmptyEntryAndOutOfPositionIcon()
        {
            var pitcher = new RostersPlayerData { Position = eRBITeamPosition.ReliefPitcher, Handedness = eHandedness.Left, StaminaMin = 20, StaminaMax = 80, EarnedRunAverage = "1.91" };
            var row = RosterRow(pitcher);
            // SetSerialized returns the bar itself. SetData runs again so the bar is laid out with
            // the new base width.
            var bar = row.GetComponentInChildren<RbiStatBar>().SetSerialized("_baseWidth", 250);
            row.SetData(pitcher);
            // With _baseWidth 250 and stamina from 20 to 80, the test expects a background 202
            // wide and a bar value of 0.25.
            Assert.Equal((202, 0.25f), (Part(bar, "_background").GetComponent<UIWidget>().width, bar.StatProgressBar.value));
            // For this pitcher, the lineup-number label carries the position abbreviation and the
            // position label is empty.
            Assert.Equal(new[] { "RP", "", "R", "1.91" }, Texts(row, "_lineupNumber", "_position", "_handedness", "_earnedRunAverage"));
            Assert.True(Shown(row, Pitching) && Shown(row, "_staminaBar") && Hidden(row, Batting));

            // ForceBatterDisplay shows the batting parts even for a starting pitcher and hides the
            // stamina bar.
            row.SetData(new RostersPlayerData { Position = eRBITeamPosition.StartingPitcher, ForceBatterDisplay = true });
            Assert.True(Shown(row, Batting) && Hidden(row, Pitching) && Hidden(row, "_staminaBar"));

            // An empty stats entry shows only its lineup number and position.
            row.SetData(new RostersPlayerData { LineupNumber = 9, Position = eRBITeamPosition.RightField, EmptyStatsEntry = true });
            Assert.Equal(new[] { "9. ", "RF" }, Texts(row, "_lineupNumber", "_position"));
            Assert.True(Hidden(row, Batting) && Hidden(row, Pitching) && Hidden(row, "_handedness", "_outOfPositionIcon", "_staminaBar"));

            // The out-of-position icon follows IsOutOfPosition on each SetData.
            row.SetData(Jeter(true));
            Assert.True(Shown(row, "_outOfPositionIcon"));
            row.SetData(Jeter());
            Assert.True(Hidden(row, "_outOfPositionIcon"));
        }

        [Fact]
        public void SwitchClipTweenRestartsWhenItEndsAndOnEachSelection()
        {
            var row = RosterRow(Jeter());
            // Selecting shows the switch clip and the highlight in place of the lineup number.
            row.SetSelected();
            var clip = Part(row, "_switchClip").transform;
            Assert.True(Shown(row, "_switchClip", "_selectedHighlight") && Hidden(row, "_lineupNumber"));
            // The test expects z at 239.3 after one second and back at 0 after 1.5 seconds with
            // the tween still enabled, so the rotation keeps looping.
            Engine.RunFrame(1f);
            Assert.Equal(239.3f, clip.localRotation.eulerAngles.z, 0);
            Engine.RunFrame(0.5f);
            Assert.Equal(0f, clip.localRotation.eulerAngles.z, 3);
            Assert.True(clip.GetComponent<TweenRotation>().enabled);

            Engine.RunFrame(0.75f);
            // Selecting again partway through the loop restarts the rotation from 0.
            row.SetSelected();
            Assert.Equal(0f, clip.localRotation.eulerAngles.z, 3);

            // A selected row keeps its look.
            row.OnClick();
            Focus.SetFocus(null, Pad, true, false);
            Assert.True(Shown(row, "_selectedHighlight") && Hidden(row, "_background"));
            Assert.Equal(White, Label(row, "_playerName").color);
        }

        [Fact]
        public void StatsHeaderModesAndListChromeAndAnimationEvent()
        {
            var header = Build<ManageRosterStats>();
            // Header labels in field order: the batting set, the pitching set, then stamina.
            Assert.Equal(new[] { "G", "AB", "AVG", "HR", "RBI", "SB", "G", "IP", "ERA", "SO", "WHIP", "STA" }, Texts(header, Batting.Concat(Pitching).Append("_stamina").ToArray()));
            // True is pitcher mode: pitching columns and stamina shown, batting hidden.
            header.SetPitcherOrBatterMode(true);
            Assert.True(Hidden(header, Batting) && Shown(header, Pitching) && Shown(header, "_stamina"));
            header.SetPitcherOrBatterMode(false);
            Assert.True(Shown(header, Batting) && Hidden(header, Pitching) && Hidden(header, "_stamina"));

            var list = Build<ManageRosterListVariables>();
            ManageRosterListVariables.eManageRostersListTransitions? finished = null;
            list.OnAnimationFinished += transition => finished = transition;
            // One frame lets the list set its chrome label.
            Engine.RunFrame();
            Assert.Equal("Rosters", Label(list, "_rosterListChromeLabel").text);
            // Animation callback id 1 is reported through OnAnimationFinished as the Outro
            // transition.
            list.gameObject.SendMessage("OnAnimationCallback", 1);
            Assert.Equal(ManageRosterListVariables.eManageRostersListTransitions.Outro, finished);
        }
    }
}
