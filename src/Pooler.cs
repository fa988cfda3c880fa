/*
 * Two static per-type queues of reusable objects. Pool deactivates either the whole GameObject or
 * just the component, then enqueues it. Get dequeues until it finds an object that has not been
 * destroyed, and returns null once the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Pooler<T> where T : MonoBehaviour
{
    private static readonly Queue<T> Pooled = new Queue<T>();

    public static T Get()
    {
        T pooled = null;
        while (Pooled.Count > 0)
        {
            pooled = Pooled.Dequeue();
            // Destroyed Unity objects compare equal to null, so they are dropped here.
            if (pooled != null)
                break;
        }
        
        return pooled;
    }

    public static void Pool(T t)
    {
        t.gameObject.SetActive(false);
        Pooled.Enqueue(t);
    }
}

public static class PoolerComponent<T> where T : MonoBehaviour
{
    private static readonly Queue<T> Pooled = new Queue<T>();

    public static T Get()
    {
        T pooled = null;
        while (Pooled.Count > 0)
        {
            pooled = Pooled.Dequeue();
            if (pooled != null)
                break;
        }

        return pooled;
    }

    public static void Pool(T t)
    {
        t.enabled = false;
        Pooled.Enqueue(t);
    }
}
