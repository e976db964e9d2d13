// Stand-in for Unity's Texture: an image asset, known here by its name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
