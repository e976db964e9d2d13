/*
 * Only the top of the page stack takes keys and is drawn. Push and Pop hand the focus over,
 * unfocusing the old top before the new top gets OnFocus. Update reads the keys each frame, and
 * OnGUI draws the top page's title in a strip across the screen with the page below it.
 */
using System.Collections.Generic;
using GameFramework.debug.control;
using UnityEngine;

namespace GameFramework.debug {
    /// <summary>
    /// The debug menu: a stack of pages, the top one shown and driven by the up, down, enter and back keys.
    /// </summary>
    public class DebugMenu : MonoBehaviour, IPageStack {
        const float kReferenceDpi = 96f;
        const float kTitleHeight = 30f;

        readonly Stack<Page> _pages = new Stack<Page>();

        public static float GetScreenDPIRatio() {
            // Screen.dpi is 0 when unknown, so the ratio falls back to 1; at 192 dpi it is 2.
            return Screen.dpi > 0f ? Screen.dpi / kReferenceDpi : 1f;
        }

        public void Push(Page page) {
            if (_pages.Count > 0) {
                _pages.Peek().OnUnfocus();
            }
            page.Stack = this;
            _pages.Push(page);
            page.OnFocus();
        }

        public void Pop() {
            // The last page is never popped, so Escape on the root page does nothing.
            if (_pages.Count > 1) {
                _pages.Pop().OnUnfocus();
                _pages.Peek().OnFocus();
            }
        }

        void Update() {
            if (_pages.Count == 0) {
                return;
            }
            Page top = _pages.Peek();
            if (Input.GetKeyDown(KeyCode.UpArrow)) {
                top.OnUp();
            }
            if (Input.GetKeyDown(KeyCode.DownArrow)) {
                top.OnDown();
            }
            if (Input.GetKeyDown(KeyCode.Return)) {
                top.OnEnter();
            }
            if (Input.GetKeyDown(KeyCode.Escape)) {
                Pop();
            }
        }

        void OnGUI() {
            if (_pages.Count > 0) {
                Page top = _pages.Peek();
                GUI.Label(new Rect(0f, 0f, Screen.width, kTitleHeight), top.Title);
                top.Render(0f, kTitleHeight);
            }
        }
    }
}
