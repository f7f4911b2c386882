/*
 * Caches the map image's RectTransform and measures the radius of the largest circle that fits
 * inside it, using its local corners.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour {

	RectTransform _innerMapRect;

	public RectTransform InnerMapRect {
		get {
			if (!_innerMapRect) {
                _innerMapRect = GetComponent<RectTransform>();
			}
			return _innerMapRect;
		}
	}

    // Radius of MiniMap
    public float getMapRadius() {
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        float minRadius;
        // Corner 0 is the bottom-left corner relative to the pivot. For a centered 200x100 rect it
        // is (-100,-50), which gives a radius of 50.
        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
            minRadius = Mathf.Abs(corners[0].x);
        else
            minRadius = Mathf.Abs(corners[0].y);

        return minRadius;
    }
}
