// Stand-in for NGUI's UICamera: Notify sends an event message (OnPress, OnClick, ...) to a GameObject.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null)
        {
            go.SendMessage(funcName, obj);
        }
    }
}
