/*
 * Builds a league-leaders screen and standalone roster rows from their component types, sets each
 * row's data and state in turn, and prints the row's direct children after every step. A
 * LeagueLeadersRenderer row shows a batter, then a pitcher with a highlighted column, a click and
 * a cleared focus; a ManageRostersRenderer row goes through batter, pitcher, click, selection,
 * lock and an empty entry. A stats header then switches modes and a list's animation callback is
 * fired.
 */
using System;
using System.Linq;
using Game;
using GameFramework;
using UnityEngine;

namespace Example;

// Rows print their active children: a label's text, then (b) if blue or (g) if grey; other parts in [].
public static class RosterRowsSection
{
    public static void Run()
    {
        GameObject root = new GameObject("UI Root"), prefab = GameObject.CreatePrefab("LeagueLeaders");
        // One team, id 1 and abbreviation NYY, and logos named BOS and NYY; the logo texture the
        // row shows is printed below by name.
        root.AddComponent<SimulationDataManager>().SetSerialized("_teams", new[] { new CYVERATeamInfo { Id = 1, Abbreviation = "NYY" } }.ToList());
        root.AddComponent<UITextureManager>().SetSerialized("_teamLogoTextures", new[] { new Texture { name = "BOS" }, new Texture { name = "NYY" } });
        var focus = UIScreenViewMgr.Instance.FocusController;
        focus.Activate();
        Build<LeagueLeadersRenderer>(prefab.transform);
        var view = (LeagueLeadersView)UIScreenFactory.CreateScreenView(UIScreenID.LeagueLeaders, prefab, root);
        view.Show();
        var row = root.GetComponentInChildren<LeagueLeadersRenderer>();
        row.SetData(new PlayerStatData { RankNumber = 1, PlayerTeam = "NYY", Position = eRBITeamPosition.RightField, PlayerFirstName = "Aaron", PlayerLastName = "Judge", BattingStats = new[] { 157, 570, 133, 177, 28, 0, 62, 131, 133, 175, 10, 3, .311f, .425f, .701f } });
        Print("Leaders, logo " + row.GetComponentInChildren<UITexture>().mainTexture.name + ", batter", row);
        view.ShowPitchingStats = true;
        row.SetData(new PlayerStatData { RankNumber = 1, PlayerTeam = "NYY", PlayerFirstName = "Gerrit", PlayerLastName = "Cole", PitchingStats = new[] { 15, 4, 2.63f, 33, 33, 0, 209, 174, 70, 61, 24, 48, 257, 1.06f, .221f } });
        row.SetHighlightedColumnText(3); // name
        row.OnClick();
        Print("pitcher, name lit, clicked", row);
        // A null focus clears device 1's focus, so the row is printed unfocused.
        focus.SetFocus(null, Device.UnityInputDevice1, true, false);
        Print("unfocused", row);

        var roster = Build<ManageRostersRenderer>();
        // Kept so its enabled state can be printed after SetLocked.
        var box = roster.gameObject.AddComponent<BoxCollider>();
        roster.SetData(new RostersPlayerData { LineupNumber = 2, Position = eRBITeamPosition.ShortStop, PlayerName = "D. Jeter", Average = ".309", IsOutOfPosition = true });
        Print("Roster row, batter out of position", roster);
        roster.SetData(new RostersPlayerData { PlayerName = "C. Sabathia", ThrowSide = eHandedness.Left, StaminaMin = 45, StaminaMax = 90, EarnedRunAverage = "3.37" });
        var bar = roster.GetComponentInChildren<RbiStatBar>();
        Print("pitcher, stamina 45/90: bar " + bar.GetComponentInChildren<UIWidget>().width + ", fill " + bar.StatProgressBar.value, roster);
        roster.OnClick();
        Print("clicked", roster);
        roster.SetSelected();
        Print("selected, clip tweening to z " + roster.GetComponentInChildren<TweenRotation>().to.z, roster);
        roster.SetLocked(true);
        Print("locked, collider " + box.enabled, roster);
        roster.SetData(new RostersPlayerData { EmptyStatsEntry = true });
        Print("empty entry", roster);

        var header = Build<ManageRosterStats>();
        header.SetPitcherOrBatterMode(true);
        Print("Stats header, pitchers", header);
        header.SetPitcherOrBatterMode(false);
        Print("batters", header);
        var list = Build<ManageRosterListVariables>();
        list.OnAnimationFinished += t => Debug.Log("List animation done: " + t);
        Engine.RunFrame();
        Debug.Log("List chrome: " + list.GetComponentsInChildren<UILabel>()[1].text);
        // SendMessage calls OnAnimationCallback with 1 on the list object's components; the
        // handler above logs if the list raises OnAnimationFinished.
        list.gameObject.SendMessage("OnAnimationCallback", 1);
    }

    static void Print(string what, Component row)
    {
        // Only direct children of the row are listed; a white label gets no mark, and any colour
        // other than white or grey is marked (b).
        var parts = row.GetComponentsInChildren<Transform>().Where(t => t.parent == row.transform).Select(t => t.GetComponent<UILabel>() is UILabel l
            ? l.text + (l.color == Color.white ? "" : l.color == Color.gray ? "(g)" : "(b)") : "[" + t.name + "]");
        Debug.Log(what + ": " + string.Join(" ", parts));
    }

    /// <summary>
    /// Names the root object after the type and casts the built component back to T.
    /// </summary>
    static T Build<T>(Transform parent = null) where T : Component => (T)Build(typeof(T), typeof(T).Name, parent);

    // As its prefab: a child per serialized part, built inactive, then awoken.
    static object Build(Type type, string name, Transform parent)
    {
        var go = new GameObject(name);
        // Objects of Game types start inactive so their components wake only after every
        // serialized part is built; other types are leaves and start active.
        go.SetActive(type.Namespace != "Game");
        go.transform.SetParent(parent, false);
        if (type.Namespace != "Game")
            return type == typeof(GameObject) ? go : go.AddComponent(type);
        var c = go.AddComponent(type);
        foreach (var f in Serialization.SerializedFields(type))
        {
            // An array field that already holds an array has each slot filled with a child named
            // after the field plus its index, so a field x of three slots gets x0, x1 and x2. A
            // null array is skipped, any other UnityEngine.Object field gets one child built and
            // assigned (recursing for Game types), and all other fields keep their values.
            if (f.GetValue(c) is Array slots)
                for (int i = 0; i < slots.Length; i++)
                    slots.SetValue(Build(f.FieldType.GetElementType(), f.Name + i, go.transform), i);
            else if (f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
                c.SetSerialized(f.Name, Build(f.FieldType, f.Name, go.transform));
        }
        // Activated only once every part is in place, as loading the prefab would do.
        go.SetActive(true);
        return c;
    }
}
