using System;
using UnityEngine;

/// <summary>
/// The main camera's chase view. GameGUI's camera button sets camPosition: 1 near, 2 far.
/// </summary>
[Serializable]
public class CarCamera : MonoBehaviour
{
    public static int camPosition = 1;
    public Transform target;

    public virtual void LateUpdate()
    {
        // Behind the car, which faces +z, and above it; the far view is twice as far.
        this.transform.position = target.position + new Vector3(0, 3, -6) * camPosition;
    }
}
