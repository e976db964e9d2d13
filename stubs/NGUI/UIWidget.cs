// Stand-in for NGUI's UIWidget: the colour, alpha and width of a drawn UI element.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}
