/*
 * Static helpers that find components near a point or within a unit's hierarchy. The sphere
 * searches use Physics.OverlapSphere on all layers and map colliders to components with WhereCast,
 * which drops colliders that lack the component. FindExplosionVictims then keeps only colliders
 * that a ray from the centre reaches first. The unit helpers climb from a transform to the child
 * of an "ObjectHolder"-tagged parent, or to the top of the hierarchy, and search down from there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = System.Object;

public static class Searcher
{
    public static T[] FindAllTInsideSphere<T>(Vector3 explosionPoint, float radius, float maxDistance) where T : Component
    {
        // Each collider gives its T component; colliders without one are dropped.
        return Physics.OverlapSphere(explosionPoint, radius).WhereCast<Collider, T>().ToArray();
    }
    /// <summary>
    /// Filters by T but returns the U on each collider, so U = Collider gives the colliders that
    /// carry a T.
    /// </summary>
    public static U[] FindAllTInsideSphereAsU<T, U>(Vector3 explosionPoint, float radius, float maxDistance) where T : Component where U : Component
    {
        return Physics.OverlapSphere(explosionPoint, radius).Where(c => c.GetComponent<T>() != null).WhereCast<Collider, U>().ToArray();
    }

    public static T[] FindExplosionVictims<T>(Vector3 explosionPoint, float radius, float maxDistance) where T : MonoBehaviour
    {
        List<Collider> list = FindAllTInsideSphereAsU<T, Collider>(explosionPoint, radius, maxDistance).ToList();

        // The direction is set for each collider before its cast.
        Ray ray = new Ray(explosionPoint, Vector3.zero);

        // i advances only when a collider is kept, because RemoveAt shifts the next collider into
        // slot i.
        for (int i = 0; i < list.Count;)
        {
            // Left unnormalized; a Raycast without a distance casts to infinity, so the length
            // does not matter.
            ray.direction = (list[i].bounds.center - explosionPoint);
            Debug.DrawRay(ray.origin, ray.direction, Color.red);
            RaycastHit hit;
            // A collider is kept only if the ray toward its bounds centre hits that collider first.
            if (Physics.Raycast(ray, out hit) && hit.collider == list[i])
            {
                i++;
                continue;
            }
            list.RemoveAt(i);
        }

        return list.WhereCast<Collider, T>().ToArray();
    }

    public static IEnumerable<TT> WhereCast<T, TT>(this IEnumerable<T> source) where T : Component where TT : Component
    {
        // Reuses the array when the source already is one, so the source is not enumerated twice.
        T[] inS = source as T[] ?? source.ToArray();

        // Capacity is the input count; entries that have no TT component are left out.
        List<TT> rList = new List<TT>(inS.Count());
        rList.AddRange(inS.Select(c => c.GetComponent<TT>()).Where(tt => tt != null));
        return rList;
    }

    /// <summary>
    /// Stops below the first ancestor tagged ObjectHolder: from Wheel in Holder &gt; Car &gt; Wheel
    /// it returns Car. With no such tag it returns the hierarchy root.
    /// </summary>
    public static Transform GetRootOfGameObject(Transform current)
    {
        while (current.parent != null && current.parent.tag != "ObjectHolder")
        { 
            current = current.parent;
        }
        return current;
    }

    public static T FindOnUnit<T>(Transform t) where T : Component
    {
        return GetRootOfGameObject(t).GetComponentInChildren<T>();
    }

    /// <summary>
    /// Same search, but throws with the given message when nothing is found.
    /// </summary>
    public static T FindOnUnit<T>(Transform t, string exceptionMessage) where T : Component
    {
        T rComp = GetRootOfGameObject(t).GetComponentInChildren<T>();
        if (rComp == null)
            throw new System.Exception(exceptionMessage);

        return rComp;
    }

    /// <summary>
    /// Returns the first match in array order, not the nearest.
    /// </summary>
    public static bool GetFirstItemOfType<T>(Collider[] colliders, out T t) where T : Component
    {
        foreach (Collider c in colliders)
        {
            t = c.GetComponent<T>();
            if (t != null)
                return true;
        }

        t = null;
        return false;
    }

    /// <summary>
    /// Measures to each collider's transform position; on equal distances the earlier collider
    /// stays, since ties are skipped.
    /// </summary>
    public static bool GetClosestItemOfType<T>(Collider[] colliders, Vector3 midPoint, out T t) where T : Component
    {
        float closestDistance = float.PositiveInfinity;
        t = null;
        foreach (Collider c in colliders)
        {
            T t1 = c.GetComponent<T>();
            if (t1 != null)
            {
                float distance = Vector3.Distance(midPoint, c.transform.position);
                if (distance >= closestDistance)
                    continue;

                closestDistance = distance;
                t = t1;
            }
        }

        return t != null;
    }

    public static T[] FindAllOnUnit<T>(Transform t) where T : Component
    {
        return GetRootOfGameObject(t).GetComponentsInChildren<T>();
    }

    /// <summary>
    /// Looks only at ancestors, never at the transform itself. Returns the nearest ancestor with T,
    /// or the top root if none has it; a transform with no parent returns itself.
    /// </summary>
    public static Transform FindUp<T>(Transform transform) where T : Component
    {
        Transform ancestor = transform;
        while (ancestor.parent != null)
        {
            ancestor = ancestor.parent;
            if (ancestor.GetComponent<T>() != null)
                break;
        }

        return ancestor;
    }
}
