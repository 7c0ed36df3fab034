/*
 * Shows a splash image with a spinning loading circle for two seconds, then starts loading scene
 * 1. Start is a coroutine that does the waiting, while OnGUI raises rotate on every call and turns
 * the circle around its centre.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class splash : MonoBehaviour
{
    public Texture splashTexture;
    public Texture circleTexture;
    public Texture loadingTextTexture;
    public float rotate;
    public virtual IEnumerator Start()
    {
        this.rotate = 0;
        yield return new WaitForSeconds(2);
        Application.LoadLevelAsync(1);
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        // OnGUI can run several times per frame, once per GUI event, so the spin speed follows the
        // event count rather than time.
        this.rotate++;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.splashTexture);
        GUI.DrawTexture(new Rect(Screen.width * 0.89f, Screen.height * 0.02f, Screen.width * 0.08f, Screen.width * 0.035f), this.loadingTextTexture);
        // The pivot is the circle's centre: x is 0.85 + 0.015 of the width, and y is its top plus
        // half its side. The rotation affects only the draws after it, so the text drawn above
        // stays level.
        GUIUtility.RotateAroundPivot(this.rotate, new Vector2(Screen.width * 0.865f, (Screen.height * 0.02f) + (Screen.width * 0.015f)));
        GUI.DrawTexture(new Rect(Screen.width * 0.85f, Screen.height * 0.02f, Screen.width * 0.03f, Screen.width * 0.03f), this.circleTexture);
    }
}
