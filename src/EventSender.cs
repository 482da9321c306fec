using System;

/// <summary>
/// Raises a callback that may not be set: a null handler is skipped.
/// </summary>
public static class EventSender
{
    public static void SendEvent(Action handler)
    {
        if (handler != null)
            handler();
    }

    public static void SendEvent<T>(Action<T> handler, T value)
    {
        if (handler != null)
            handler(value);
    }

    public static void SendEvent<T1, T2>(Action<T1, T2> handler, T1 value1, T2 value2)
    {
        if (handler != null)
            handler(value1, value2);
    }

    public static void SendEvent<T1, T2, T3>(Action<T1, T2, T3> handler, T1 value1, T2 value2, T3 value3)
    {
        if (handler != null)
            handler(value1, value2, value3);
    }
}
