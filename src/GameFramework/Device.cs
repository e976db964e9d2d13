/*
 * Four input device slots; Max, equal to 4, counts them.
 */
namespace GameFramework {
    public enum Device {
        UnityInputDevice1,
        UnityInputDevice2,
        UnityInputDevice3,
        UnityInputDevice4,
        Max
    }
}
