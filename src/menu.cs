/*
 * Runs the main menu. OnGUI draws a full-screen background, then either the help image or three
 * buttons plus a mute toggle, and Update only closes help on a new touch. The play button sets
 * showLoading and starts the LoadCarSelection coroutine, which waits half a second before loading
 * scene 2. While showLoading is set, a loading indicator stays drawn. The mute choice is kept in
 * PlayerPrefs under "Mute Status", which is read in Start and on every GUI pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class menu : MonoBehaviour
{
    public Texture background;
    public Texture[] mute;
    public Texture helpTexture;
    public GUIStyle emptyStyle;
    public GUIStyle hoverStyle;
    public bool helpStatus;
    public AudioClip buttonSound;
    public Texture circleTexture;
    public Texture loadingTextTexture;
    public bool showLoading;
    public virtual void Start()
    {
        emptyStyle = new GUIStyle();
        this.helpStatus = false;
        AudioListener.pause = false;
        // The time scale is reset because WaitForSeconds in LoadCarSelection runs on scaled time;
        // at a scale of 0 the load would never start.
        Time.timeScale = 1;
        this.showLoading = false;
        // An object tagged AdsManager must exist in the scene, because the result of the tag
        // lookup is used without a check.
        GameObject.FindGameObjectWithTag("AdsManager").SendMessage("LoadInstertitials");
        if (PlayerPrefs.GetInt("Mute Status", 0) == 1)
            this.audio.mute = true;
    }

    public virtual void Update()
    {
        // Only a touch in its Began phase closes help, and only the first touch is checked.
        if (Input.touchCount > 0 && this.helpStatus)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
                this.helpStatus = false;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.background);
        if (this.helpStatus)
            DrawHelp();
        else
        {
            // Heights come from Screen.width so buttons keep their shape on any screen. For
            // example, 1280 wide gives about 154×102 px.
            // Once loading has begun, a second tap starts no second load.
            if (GUI.Button(new Rect(Screen.width * 0.84f, Screen.height * 0.28f, Screen.width * 0.12f, Screen.width * 0.08f), string.Empty, this.hoverStyle) && !this.showLoading)
            {
                this.showLoading = true;
                StartCoroutine(LoadCarSelection());
            }

            // While helpStatus is true, OnGUI draws only the help image, so these buttons stay
            // hidden until Update clears it.
            if (GUI.Button(new Rect(Screen.width * 0.84f, Screen.height * 0.49f, Screen.width * 0.12f, Screen.width * 0.09f), string.Empty, this.hoverStyle))
            {
                this.audio.PlayOneShot(this.buttonSound);
                this.helpStatus = true;
            }

            if (GUI.Button(new Rect(Screen.width * 0.84f, Screen.height * 0.7f, Screen.width * 0.12f, Screen.width * 0.08f), string.Empty, this.hoverStyle))
            {
                this.audio.PlayOneShot(this.buttonSound);
                // Opens the game's store page through the market scheme.
                Application.OpenURL("market://details?id=com.example.fast.jeep.racing");
            }

            // The stored value, 0 or 1, picks the texture, so mute needs at least two entries:
            // index 0 for sound on and index 1 for muted.
            GUI.DrawTexture(new Rect(Screen.width * 0.9f, Screen.height * 0.01f, Screen.width * 0.08f, Screen.width * 0.08f), this.mute[PlayerPrefs.GetInt("Mute Status", 0)]);
            // The empty style lets only the icon show under the button. Each tap flips the stored
            // value and this object's AudioSource mute together.
            if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.01f, Screen.width * 0.08f, Screen.width * 0.08f), string.Empty, this.emptyStyle))
                if (PlayerPrefs.GetInt("Mute Status", 0) == 0)
                {
                    PlayerPrefs.SetInt("Mute Status", 1);
                    this.audio.mute = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Mute Status", 0);
                    this.audio.mute = false;
                }

            if (this.showLoading)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.04f, Screen.height * 0.02f, Screen.width * 0.08f, Screen.width * 0.035f), this.loadingTextTexture);
                // Here the circle sits left of the text at x 0 and is not rotated.
                GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.02f, Screen.width * 0.03f, Screen.width * 0.03f), this.circleTexture);
            }
        }
    }

    public virtual void DrawHelp() => GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.helpTexture);

    public virtual IEnumerator LoadCarSelection()
    {
        this.audio.PlayOneShot(this.buttonSound);
        // The half-second wait lets the button sound play before the scene load begins.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevelAsync(2);
    }
}
