/*
 * Draws an editor gizmo polyline through this object's child transforms in hierarchy order. It
 * rebuilds the node list on every gizmo pass, so moving or adding nodes shows up at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIPathScript : MonoBehaviour {
    public Color rayColor = Color.white;
    List<Transform> path;

    void OnDrawGizmos() {
        Gizmos.color = rayColor;
        Transform[] pathTransforms = GetComponentsInChildren<Transform>();
        path = new List<Transform>();

        // GetComponentsInChildren also returns this object's own transform, so that one is left
        // out of the path.
        foreach (Transform pathTransform in pathTransforms) {
            if (pathTransform != transform) {
                path.Add(pathTransform);
            }
        }

        for (int i = 0; i < path.Count; i++) {
            Vector3 position = path[i].position;
            if (i > 0) {
                Vector3 previous = path[i - 1].position;
                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position, 0.3f);
            }
        }
    }
}
