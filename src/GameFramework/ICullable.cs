/*
 * An object whose culled flag can be read and set, as CullableRenderer does by switching its
 * renderers.
 */
namespace GameFramework {
    public interface ICullable {
        bool Culled { get; set; }
    }
}
