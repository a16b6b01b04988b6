/*
 * Holds two static queues of pooled components for each type. Pooler deactivates the whole
 * GameObject, while PoolerComponent disables only the component. Get dequeues until it finds one
 * that still exists and returns null when the queue is empty. The caller must reactivate what it
 * receives.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Pooler<T> where T : MonoBehaviour
{
    static readonly Queue<T> Pooled = new Queue<T>();

    public static T Get()
    {
        T o = null;

        while (Pooled.Count > 0)
        {
            o = Pooled.Dequeue();
            // Unity's overloaded != treats destroyed objects as null, so those entries are
            // dropped.
            if (o != null) break;
        }
        return o;
    }

    public static void Pool(T t)
    {
        t.gameObject.SetActive(false);
        Pooled.Enqueue(t);
    }
}

public static class PoolerComponent<T> where T : MonoBehaviour
{
    static readonly Queue<T> Pooled = new Queue<T>();

    public static T Get()
    {
        T o = null;

        while (Pooled.Count > 0)
        {
            o = Pooled.Dequeue();
            if (o != null) break;
        }
        return o;
    }

    public static void Pool(T t)
    {
        t.enabled = false;
        Pooled.Enqueue(t);
    }
}
