// Stand-in for NGUI's UITweener: moves a value from its start to its end over a duration, frame by frame, then
// runs its onFinished callbacks.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float _factor;

    /// <summary>
    /// NGUI applies the end value at once when the duration is 0 or less. Here the next Update does
    /// it.
    /// </summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween._factor = 0f;
        tween.enabled = true;
        return tween;
    }

    public void PlayForward()
    {
        enabled = true;
    }

    public void ResetToBeginning()
    {
        _factor = 0f;
        OnUpdate(0f);
    }

    void Update()
    {
        _factor = duration > 0f ? Mathf.Min(1f, _factor + Time.deltaTime / duration) : 1f;
        OnUpdate(_factor);
        if (_factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void OnUpdate(float factor);
}
