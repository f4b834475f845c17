/*
 * Moves a transform to the average world position of its children without moving the children on
 * screen.
 */
using UnityEngine;
using System.Linq;

public static class Extensions
{
    public static void CenterOnChildren(this Transform aParent)
    {
        var children = aParent.Cast<Transform>().ToList();
        var pos = Vector3.zero;
        foreach (var child in children)
        {
            pos += child.position;
            // Each child is detached before the parent moves, so its world position stays fixed,
            // and is then reattached.
            child.parent = null;
        }
        pos /= children.Count;
        aParent.position = pos;
        foreach (var child in children)
            child.parent = aParent;
    }
}
