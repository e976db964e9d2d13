/*
 * Checks five small game components, each in an empty scene: the mobile button prompt's sprites,
 * rotation and colours, the label mirror, the visual list's renderer toggling, and the
 * per-platform asset entry. Each component is built on an inactive game object, its serialized
 * fields are filled through SetSerialized, and only then is the object activated, so the
 * component's activation code sees every field already set. Anything that waits for a frame is
 * checked only after Engine.RunFrame. Shared helpers build the prompt and list hierarchies that
 * several tests reuse.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SmallComponentsTests : SceneTest
    {
        static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            // Passing false leaves the child's local pose as it is instead of keeping its world
            // pose, so the new child sits at the parent's origin.
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        // A frame sprite comes before the icon; the prompt is linked or not to its icon and label.
        static MobileButtonPrompt Prompt(bool linked)
        {
            GameObject go = new GameObject("prompt");
            // The prompt stays inactive until its children and fields exist, so its activation
            // code runs once, with everything in place.
            go.SetActive(false);
            // With the frame first, a lookup that takes the first UISprite below the prompt would
            // land on the frame; the position test checks that the frame's sprite name stays
            // empty.
            Child(go, "frame").AddComponent<UISprite>();
            UISprite icon = Child(go, "icon").AddComponent<UISprite>();
            Child(go, "button").AddComponent<UIButton>();
            UILabel label = Child(go, "label").AddComponent<UILabel>();
            MobileButtonPrompt prompt = go.AddComponent<MobileButtonPrompt>();
            // Each sprite field gets its own suffix as its value, for example _uiSpriteLeftPressed
            // holds "LeftPressed", so an assertion shows which field a sprite came from.
            foreach (string sprite in new[] { "Left", "LeftPressed", "Center", "CenterPressed", "CenterAlone", "CenterAlonePressed" })
            {
                prompt.SetSerialized("_uiSprite" + sprite, sprite);
            }
            // Unlinked prompts leave _uiSprite and _uiLabel unset, yet the position test still
            // expects the "icon" child to get its sprite name, so the prompt must reach it without
            // these fields.
            if (linked)
            {
                prompt.SetSerialized("_uiSprite", icon).SetSerialized("_uiLabel", label);
            }
            go.SetActive(true);
            return prompt;
        }

        static UISprite Icon(MobileButtonPrompt prompt)
        {
            // The icon is found by child name, not by type, because a type lookup would find the
            // frame first.
            return prompt.transform.FindChild("icon").GetComponent<UISprite>();
        }

        static string[] Sprites(MobileButtonPrompt prompt)
        {
            UIButton button = prompt.GetComponentInChildren<UIButton>();
            // Order is icon, then the button's normal, hover and pressed sprites; the tests expect
            // the first three to match and the last to come from the Pressed field.
            return new[] { Icon(prompt).spriteName, button.normalSprite, button.hoverSprite, button.pressedSprite };
        }

        [Fact]
        public void APromptHidesItsIconAndLabelAndAFrameLaterShowsItsPositionsSprites()
        {
            MobileButtonPrompt prompt = Prompt(linked: true);
            UILabel label = prompt.GetComponentInChildren<UILabel>();

            // SetSprite alone disables the icon and label and leaves the icon's name empty; the
            // sprite names arrive only on the next frame.
            prompt.SetSprite(ButtonPrompt.Position.Left);
            Assert.False(Icon(prompt).enabled);
            Assert.False(label.enabled);
            Assert.Equal("", Icon(prompt).spriteName);

            Engine.RunFrame();
            Assert.True(Icon(prompt).enabled);
            Assert.True(label.enabled);
            Assert.Equal(new[] { "Left", "Left", "Left", "LeftPressed" }, Sprites(prompt));
        }

        [Fact]
        public void EachPositionSetsItsSpritesAndRightTurnsThePromptAndLabel()
        {
            // Three unlinked prompts show that the sprites set do not depend on the _uiSprite
            // link.
            MobileButtonPrompt center = Prompt(linked: false), right = Prompt(linked: false), alone = Prompt(linked: false);
            center.SetSprite(ButtonPrompt.Position.Center);
            right.SetSprite(ButtonPrompt.Position.Right);
            alone.SetSprite(ButtonPrompt.Position.CenterAlone);
            Engine.RunFrame();

            Assert.Equal(new[] { "Center", "Center", "Center", "CenterPressed" }, Sprites(center));
            // Right has no sprite fields of its own: it reuses the Left sprites and is turned 180
            // degrees about y instead.
            Assert.Equal(new[] { "Left", "Left", "Left", "LeftPressed" }, Sprites(right));
            Assert.Equal(new[] { "CenterAlone", "CenterAlone", "CenterAlone", "CenterAlonePressed" }, Sprites(alone));
            Assert.Equal("", center.transform.FindChild("frame").GetComponent<UISprite>().spriteName);

            // The third argument compares to three decimal places, since Euler angles read back
            // from a rotation carry rounding error.
            Assert.Equal(180f, right.transform.rotation.eulerAngles.y, 3);
            // The label also turns 180 degrees locally; added to the prompt's 180 about the same
            // axis, it ends at 360, so it faces the same way in the world as an unturned prompt's
            // label.
            Assert.Equal(180f, right.GetComponentInChildren<UILabel>().transform.localRotation.eulerAngles.y, 3);
            Assert.Equal(0f, center.transform.rotation.eulerAngles.y, 3);
            Assert.Equal(0f, alone.GetComponentInChildren<UILabel>().transform.localRotation.eulerAngles.y, 3);
        }

        [Fact]
        public void APromptTakesTheUsableOrItsInactiveColours()
        {
            Color red = new Color(1f, 0f, 0f, 0.25f), green = new Color(0f, 1f, 0f);
            MobileButtonPrompt prompt = Prompt(linked: true).SetSerialized("_inactiveSpriteColor", red).SetSerialized("_inactiveTextColor", green);
            UILabel label = prompt.GetComponentInChildren<UILabel>();

            // The inactive colours are applied as given, alpha 0.25 included.
            prompt.SetUsable(false);
            Assert.Equal(red, Icon(prompt).color);
            Assert.Equal(green, label.color);

            // Usable restores white on the icon and one exact label colour; changing that colour
            // in the prompt breaks this assertion.
            prompt.SetUsable(true);
            Assert.Equal(Color.white, Icon(prompt).color);
            Assert.Equal(new Color(0f, 0.1015625f, 0.40234375f, 1f), label.color);
        }

        [Fact]
        public void MirrorLabelCopiesItsLabelsTextEveryFrame()
        {
            UILabel source = new GameObject("score").AddComponent<UILabel>();
            GameObject go = new GameObject("shadow");
            // Inactive until LabelToMirror is set, so MirrorLabel starts with its source known.
            go.SetActive(false);
            UILabel copy = go.AddComponent<UILabel>();
            go.AddComponent<MirrorLabel>().SetSerialized("LabelToMirror", source);
            go.SetActive(true);

            // The text changes after setup, so the copy matches only if it is refreshed during the
            // frame, not read once at activation.
            source.text = "1-0";
            Engine.RunFrame();
            Assert.Equal("1-0", copy.text);
        }

        // A listed renderer elsewhere, a renderer below it.
        static VisualList List(bool autoAdd, out Renderer listed, out Renderer below, params VisualList[] subLists)
        {
            // listed has no parent, so only the serialized list reaches it; below is reachable
            // only by gathering children.
            listed = new GameObject("listed").AddComponent<Renderer>();
            GameObject go = new GameObject("list");
            go.SetActive(false);
            below = Child(go, "below").AddComponent<Renderer>();
            VisualList list = go.AddComponent<VisualList>().SetSerialized("mto_Renderers", new[] { listed })
                .SetSerialized("mb_AutoAddRenderers", autoAdd).SetSerialized("mto_SubVisualLists", subLists);
            go.SetActive(true);
            return list;
        }

        [Fact]
        public void AVisualListHidesAndShowsItsListedRenderersAndThoseBelowIt()
        {
            VisualList list = List(true, out Renderer listed, out Renderer below);

            list.SetVisible(false);
            Assert.False(listed.enabled);
            Assert.False(below.enabled);
            list.SetVisible(true);
            Assert.True(listed.enabled);
            Assert.True(below.enabled);
        }

        [Fact]
        public void WithoutAutoAddOnlyListedRenderersAndSubListsAreSetAndChildrenGatheredOnce()
        {
            VisualList sub = List(true, out Renderer subListed, out Renderer subBelow);
            VisualList list = List(false, out Renderer listed, out Renderer below, sub);
            // late is added after sub was activated.
            Renderer late = Child(sub.gameObject, "late").AddComponent<Renderer>();

            // With auto-add off, the outer list leaves its own child alone but passes the call on
            // to sub, which hides subBelow because it gathers children; late stays enabled, so
            // children are gathered once, not at each SetVisible.
            list.SetVisible(false);
            Assert.False(listed.enabled);
            Assert.True(below.enabled);
            Assert.False(subListed.enabled);
            Assert.False(subBelow.enabled);
            Assert.True(late.enabled);
        }

        [Fact]
        public void AnAssetBundleEntryGivesTheAssetOfEachPlatformOrNull()
        {
            AssetBundleEntry entry = new AssetBundleEntry();
            GameObject hd = GameObject.CreatePrefab("Park_HD"), sd = GameObject.CreatePrefab("Park_SD");
            entry.Add(hd, "PS4");
            entry.Add(sd, "Android");

            // The entry takes its name from the first asset added.
            Assert.Equal("Park_HD", entry.name);
            Assert.Same(hd, entry.GetAssetForPlatform("PS4"));
            Assert.Same(sd, entry.GetAssetForPlatform("Android"));
            // A platform with no asset gives null, not another platform's asset.
            Assert.Null(entry.GetAssetForPlatform("iOS"));
        }

        [Fact]
        public void AddingAPlatformAgainReplacesItsAssetAndKeepsTheName()
        {
            AssetBundleEntry entry = new AssetBundleEntry();
            GameObject sd = GameObject.CreatePrefab("Park_SD");
            entry.Add(GameObject.CreatePrefab("Park_HD"), "PS4");
            // A second Add for PS4 replaces the asset in its single map entry, while the name
            // stays that of the first asset.
            entry.Add(sd, "PS4");

            Assert.Same(sd, entry.GetAssetForPlatform("PS4"));
            Assert.Single(entry.platformToAsset);
            Assert.Equal("Park_HD", entry.name);
        }
    }
}
