// Stand-in for NGUI's EventDelegate: callbacks kept in a list, run together; a one-shot callback runs once.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;
    readonly bool _oneShot;

    EventDelegate(Callback callback, bool oneShot)
    {
        _callback = callback;
        _oneShot = oneShot;
    }

    /// <summary>
    /// This stub's Add returns nothing, unlike NGUI's, which returns the EventDelegate it found or
    /// added.
    /// </summary>
    public static void Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        if (!list.Exists(d => d._callback == callback))
        {
            list.Add(new EventDelegate(callback, oneShot));
        }
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list.RemoveAll(d => d._callback == callback) > 0;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
        {
            if (d._oneShot)
            {
                list.Remove(d);
            }
            d._callback();
        }
    }
}
