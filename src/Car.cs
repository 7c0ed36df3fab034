using System;
using UnityEngine;

/// <summary>
/// The race car's gear and drift points, which GameGUI shows and saves.
/// </summary>
[Serializable]
public class Car : MonoBehaviour
{
    public static float driftPoints;
    public static int currentGear;

    public virtual void Start()
    {
        driftPoints = 0;
        currentGear = 1;
    }

    public virtual void Update()
    {
        // Gear 1 below 10 m/s and one more for each further 10 m/s, up to 5.
        currentGear = Mathf.Min(1 + (int)(this.rigidbody.velocity.magnitude / 10), 5);
        // The car faces +z, so its sideways speed is the velocity's x.
        driftPoints += Mathf.Abs(this.rigidbody.velocity.x) * Time.deltaTime;
    }
}
