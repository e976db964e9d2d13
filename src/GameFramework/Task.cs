/*
 * Declares a plain task class in GameFramework with no members of its own.
 */
namespace GameFramework {
    public class Task {
    }
}
