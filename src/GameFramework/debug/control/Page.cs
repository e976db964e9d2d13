/*
 * A debug menu page that lays its content out in a vertical list and can hold child pages, each
 * opened by a button in that list. Clicking a child's button pushes that page onto the IPageStack,
 * which the Stack setter hands down to the children already added. Up, down and enter input is
 * forwarded to the list. Removing or disposing a page disposes the child pages it held, and most
 * operations do nothing unless the debug config flag is set.
 */
using System;
using System.Collections.Generic;
using Game;
using GameFramework.UI;
using UnityEngine;

namespace GameFramework.debug.control {
    public class Page : Container, IDisposable, INavigatable {
        /// <summary>
        /// Pairs a child page with the button that opens it, so a click can be matched back to its
        /// page.
        /// </summary>
        private class SubPage{
            public SubPage(Button button, Page page){
                Button = button;
                Page = page;
            }

            public Button Button { get; set; }
            public Page Page { get; set; }
        }

        readonly List<SubPage> _subPages = new List<SubPage>();
        IPageStack _stack;

        public Page() : base(0, 0) {
            list.Gap = 5;
        }

        
        private const int UI_ROOT_WIDTH = 1820;
        private const int LAYOUT_MARGIN = 100;

        public Page(string title) : base(0, 0) {
            Title = title;
            list.Gap = 5f;
            // Integer arithmetic scales the 100-unit margin to the screen width: a width of 1280
            // gives 128000 / 1820 = 70.
            list.MarginX = LAYOUT_MARGIN * Screen.width / UI_ROOT_WIDTH;
            Add(list);
        }

        public GameFramework.UI.VLayout list = new GameFramework.UI.VLayout(0, 0);

        public IPageStack Stack {
            get {
                return _stack;
            }
            set {
                if (_stack != value){
                    _stack = value;
                    // Reaches only pages already added, and only when the stack changes; a page
                    // added later gets no stack from here.
                    _subPages.ForEach(sp => sp.Page.Stack = Stack);
                }
            }
        }

        public string Title { get; protected set; }

        public override void Dispose()
        {
            RemoveAllSubPages();
        }

        public void Add(Page page){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                // A page already present, matched by reference, is ignored.
                if (!_subPages.Exists(sp => sp.Page == page))
                {
                    float width = 60f;
                    float height = 40f;

                    width *= DebugMenu.GetScreenDPIRatio();
                    height *= DebugMenu.GetScreenDPIRatio();

                    SubPage subPage = new SubPage(new Button(0, 0, width, height, page.Title, OnSubPageClicked), page);
                    _subPages.Add(subPage);
                    list.Add(subPage.Button);
                }
            }
        }

        public void Remove(Page page){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                SubPage sp = _subPages.Find(s => s.Page == page);
                if (sp != null)
                {
                    _subPages.Remove(sp);
                    list.Remove(sp.Button);
                    // Removing a page also disposes it and, through its Dispose, all of its own
                    // child pages.
                    sp.Page.Dispose();
                }
            }
        }

        public void RemoveAllSubPages(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                foreach (SubPage sp in _subPages)
                {
                    list.Remove(sp.Button);
                    sp.Page.Dispose();
                }
                _subPages.Clear();
            }
        }

        /// <summary>
        /// Searches direct children only and returns the first match, or null.
        /// </summary>
        protected Page FindPage(Predicate<Page> predicate){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                foreach (SubPage sp in _subPages)
                {
                    if (predicate(sp.Page))
                    {
                        return sp.Page;
                    }
                }
            }
            return null;
        }

        void OnSubPageClicked(Button button){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                SubPage sp = _subPages.Find(spt => spt.Button == button);
                // Expects the button to belong to a child page and Stack to be set.
                Stack.Push(sp.Page);
            }
        }

        public override bool OnUp(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                return list.OnUp();
            }
            return false;
        }

        public override bool OnDown(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                return list.OnDown();
            }
            return false;
        }

        public override void OnEnter(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                list.OnEnter();
            }
        }

        /// <summary>
        /// Focus changes pass through even with the debug flag off.
        /// </summary>
        public override void OnFocus(){
            list.OnFocus();
        }

        public override void OnUnfocus(){
            list.OnUnfocus();
        }
    }
}
