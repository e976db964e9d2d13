/*
 * A control whose value can be read and written as an untyped object.
 */
namespace GameFramework.debug.control {
    public interface IValueCtrl {
        object Value { get; set; }
    }
}
