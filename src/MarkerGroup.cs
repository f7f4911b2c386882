/*
 * Exposes this object's RectTransform, fetched on first access and cached. Unity's null check
 * fetches it again if the cached one was destroyed.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{

    RectTransform _rectTransform;

    public RectTransform MarkerGroupRect
    {
        get
        {
            if (!_rectTransform)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

}
