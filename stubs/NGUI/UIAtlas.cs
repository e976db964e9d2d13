// Stand-in for NGUI's UIAtlas: a sprite sheet, known here by its name.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
