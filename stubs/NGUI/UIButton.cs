// Stand-in for NGUI's UIButton: the sprites of its normal, hover and pressed states.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite = string.Empty;
    public string hoverSprite = string.Empty;
    public string pressedSprite = string.Empty;
}
