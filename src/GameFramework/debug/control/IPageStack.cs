/*
 * What a page sees of its menu: it can push pages.
 */
namespace GameFramework.debug.control {
    public interface IPageStack {
        void Push(Page page);
    }
}
