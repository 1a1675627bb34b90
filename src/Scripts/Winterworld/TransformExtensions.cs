/*
 * Extension that sets every direct child of a transform active or inactive; a null transform does
 * nothing.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void SetChildrenActive(this Transform transform, bool isActive)
    {
        if (transform == null) return;

        for (int childIndex = 0; childIndex < transform.childCount; childIndex++)
        {
            var child = transform.GetChild(childIndex);
            if (child == null) continue;

            child.gameObject.SetActive(isActive);
        }
    }
}
