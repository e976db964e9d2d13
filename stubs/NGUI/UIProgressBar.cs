// Stand-in for NGUI's UIProgressBar: how full the bar is, in [0, 1].
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public float value;
}
