/*
 * Navigation calls for a focusable control; up and down return a bool.
 */
namespace GameFramework.UI {
    public interface INavigatable {
        bool OnUp();
        bool OnDown();
        void OnEnter();
        void OnFocus();
        void OnUnfocus();
    }
}
