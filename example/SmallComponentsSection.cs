/*
 * Exercises four small components on hand-built objects: two mobile button prompts laid out by
 * PromptsManager, a label mirrored by MirrorLabel, a VisualList hidden along with its sub-list,
 * and an AssetBundleEntry looked up by platform. Objects are made with Child, which keeps
 * top-level objects inactive until their components are set.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace Example
{
    // Prompts laid out by the bar (finding icon and button), a mirrored label, a visual list, an asset entry.
    public static class SmallComponentsSection
    {
        public static void Run()
        {
            MobileButtonPrompt back = Prompt(PromptType.eB_Button, "Back"), edit = Prompt(PromptType.eY_Button, "Edit");
            PromptsManager bar = PromptsManager.Instance;
            bar.Set(new List<ButtonPrompt> { back, edit });
            Debug.Log("Back left, Edit right: label shown " + back.GetComponentInChildren<UILabel>().enabled + "; a frame on:");
            // The log above reads the label before this frame; the loop below reads the state
            // after it and after the usability changes.
            Engine.RunFrame();
            bar.SetPromptUsable(PromptType.eB_Button, true);
            bar.SetPromptUsable(PromptType.eY_Button, false);
            foreach (MobileButtonPrompt p in new[] { back, edit })
            {
                UILabel l = p.GetComponentInChildren<UILabel>();
                Debug.Log("  " + p.name + ": icon " + p.GetComponentInChildren<UISprite>().spriteName + ", button " + p.Button.normalSprite
                    + ", turned " + p.transform.rotation.eulerAngles.y.ToString("0") + ", label " + l.enabled + " " + l.color);
            }

            UILabel score = new GameObject("score").AddComponent<UILabel>();
            GameObject shadow = Child("shadow", null);
            UILabel copy = shadow.AddComponent<UILabel>();
            // The mirror's source is set while the shadow is inactive; score's text is changed
            // only afterwards, and the copy is read a frame later.
            shadow.AddComponent<MirrorLabel>().SetSerialized("LabelToMirror", score);
            shadow.SetActive(true);
            score.text = "3-2";
            Engine.RunFrame();
            Debug.Log("Mirrored a frame on: '" + copy.text + "'");

            GameObject board = Child("board", null), park = Child("park", null);
            Renderer screen = board.AddComponent<Renderer>(), field = Child("field", park).AddComponent<Renderer>();
            // board's VisualList is park's sub-list, so hiding park is printed both for park's own
            // child renderer and for the sub-list's renderer.
            VisualList list = park.AddComponent<VisualList>().SetSerialized("mto_SubVisualLists", new[] { board.AddComponent<VisualList>() });
            board.SetActive(true);
            park.SetActive(true);
            list.SetVisible(false);
            Debug.Log("SetVisible(false): field " + field.enabled + ", sub-list board " + screen.enabled);

            AssetBundleEntry entry = new AssetBundleEntry();
            entry.Add(GameObject.CreatePrefab("Park_HD"), "PS4");
            entry.Add(GameObject.CreatePrefab("Park_SD"), "Android");
            foreach (string platform in new[] { "PS4", "Android", "iOS" })
            {
                // A platform with no entry prints "null" when GetAssetForPlatform returns null,
                // through ?. and ??.
                Debug.Log(entry.name + " on " + platform + ": " + (entry.GetAssetForPlatform(platform)?.name ?? "null"));
            }
        }

        static GameObject Child(string name, GameObject parent)
        {
            GameObject go = new GameObject(name);
            // Top-level objects start inactive so components can be added and set before they
            // activate; a child starts active but stays inactive in the hierarchy while its parent
            // is inactive. With worldPositionStays false, the child keeps its local transform.
            go.SetActive(parent != null);
            go.transform.SetParent(parent?.transform, false);
            return go;
        }

        static MobileButtonPrompt Prompt(PromptType type, string text)
        {
            GameObject go = Child(text, null);
            Child("icon", go).AddComponent<UISprite>();
            Child("button", go).AddComponent<UIButton>();
            // The label child becomes _uiLabel and _uiSpriteLeft is given "left" before the prompt
            // goes active and Init is called with its type and text.
            ButtonPrompt prompt = go.AddComponent<MobileButtonPrompt>().SetSerialized("_uiLabel", Child("label", go).AddComponent<UILabel>())
                .SetSerialized("_uiSpriteLeft", "left");
            go.SetActive(true);
            return (MobileButtonPrompt)prompt.Init(type, text);
        }
    }
}
