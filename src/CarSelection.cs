/*
 * Lets the player pick a car body color, saves the choice in PlayerPrefs under "SelectedColor",
 * and offers back and continue buttons that load other scenes. Update drives a pulsing size value
 * that OnGUI adds to both arrow buttons every frame. Continue starts a coroutine that plays race
 * audio, shows a loading overlay with a spinning circle, and loads scene 3 one second later.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class CarSelection : MonoBehaviour
{
    public Texture[] colorTexture;
    public Texture leftArrow;
    public Texture rightArrow;
    public Texture splashTexture;
    public Texture circleTexture;
    public Texture loadingTextTexture;
    public Texture continueTexture;
    public Texture backTexture;
    private int rotateLoading;
    private bool showLoading;
    public Material carBody;
    /// <summary>
    /// Index into colorTexture; the arrow handlers wrap it within 0 to 5, so six textures are used.
    /// </summary>
    public int color = 0;
    /// <summary>
    /// Extra pixels added to each arrow's width and height; the integer division by 2 (5 / 2 = 2)
    /// shifts the rect left and up by about half the growth so the arrow stays roughly centered.
    /// </summary>
    public int bubbleEffect;
    public bool bubbleGrow;
    public GUIStyle emptyStyle;
    public AudioClip raceAudio;
    public AudioClip buttonSound;

    public virtual void Start()
    {
        color = PlayerPrefs.GetInt("SelectedColor", 0);
        // The saved index is used without a range check, so a stored value outside colorTexture
        // would throw here.
        carBody.mainTexture =
            colorTexture[PlayerPrefs.GetInt("SelectedColor", 0)];
        bubbleEffect = 0;
        bubbleGrow = true;
        showLoading = false;
        emptyStyle = new GUIStyle();
        // A stored value of 1 mutes this object's AudioSource.
        if (PlayerPrefs.GetInt("Mute Status", 0) == 1)
            audio.mute = true;
    }

    public virtual void Update()
    {
        AnimateButton();
    }

    public virtual void OnGUI()
    {
        // Each arrow texture is drawn in the same rect as an invisible emptyStyle button, so the
        // picture acts as the button.
        GUI.DrawTexture(
            new Rect(
                Screen.width * .03F - bubbleEffect /
                2, Screen.height * .7F - bubbleEffect /
                2, Screen.width * .1F + bubbleEffect,
                Screen.width * .1F + bubbleEffect),
            leftArrow);
        if (GUI.Button(new Rect(Screen.width * .03F - bubbleEffect /
                    2,
                Screen.height * .7F - bubbleEffect /
                2,
                Screen.width * .1F + bubbleEffect,
                Screen.width * .1F + bubbleEffect),
                    string.Empty, emptyStyle))
        {
            audio.PlayOneShot(buttonSound);
            color--;
            // Decrementing from 0 gives -1, which wraps to 5.
            if (color == -1)
                color = 5;
            carBody.mainTexture = colorTexture[color];
            PlayerPrefs.SetInt("SelectedColor", color);
        }
        GUI.DrawTexture(
            new Rect(
                Screen.width * .87F - bubbleEffect /
                2, Screen.height * .7F - bubbleEffect /
                2, Screen.width * .1F + bubbleEffect,
                Screen.width * .1F + bubbleEffect),
            rightArrow);
        if (GUI.Button(new Rect(Screen.width * .87F - bubbleEffect /
                    2,
                Screen.height * .7F - bubbleEffect /
                2,
                Screen.width * .1F + bubbleEffect,
                Screen.width * .1F + bubbleEffect),
                    string.Empty, emptyStyle))
        {
            audio.PlayOneShot(buttonSound);
            color++;
            if (color > 5)
                color = 0;
            carBody.mainTexture = colorTexture[color];
            PlayerPrefs.SetInt("SelectedColor", color);
        }
        GUI.DrawTexture(
            new Rect(
                Screen.width * .87F, 0F, Screen.width *
                .13F, Screen.height * .1F), continueTexture);
        // While showLoading is set, the button still draws and reports clicks, but no second
        // coroutine starts.
        if (GUI.Button(new Rect(Screen.width * .87F, 0, Screen.width * .13F,
                    Screen.height * .1F), string.Empty, emptyStyle) && !showLoading)
            StartCoroutine(startRace());
        GUI.DrawTexture(
            new Rect(0F, 0, Screen.width * .13F, Screen.height * .1F),
            backTexture);
        if (GUI.Button(new Rect(0, 0, Screen.width * .13F, Screen.height * .1F),
                    string.Empty, emptyStyle))
        {
            audio.PlayOneShot(buttonSound);
            Application.LoadLevelAsync(1);
        }
        if (showLoading)
        {
            GUI.DrawTexture(
                new Rect(0, 0, Screen.width, Screen.height), splashTexture);
            GUI.DrawTexture(
                new Rect(Screen.width * .89F, Screen.height * .02F,
                    Screen.width * .08F, Screen.width * .035F), loadingTextTexture);
            // Each OnGUI call turns the GUI matrix one degree further, so the circle spins. The
            // pivot is the circle's center: x = .85 + .015 of width, y = .02 of height plus half
            // the .03-width size.
            GUIUtility.RotateAroundPivot(rotateLoading++,
                new Vector2(Screen.width * .865F,
                    Screen.height * .02F + Screen.width * .015F));
            GUI.DrawTexture(
                new Rect(Screen.width * .85F, Screen.height * .02F,
                    Screen.width * .03F, Screen.width * .03F), circleTexture);
        }
    }

    /// <summary>
    /// Moves bubbleEffect back and forth by one per frame. On a 1000-pixel-wide screen it climbs to
    /// 21, since 21 &gt; 20 ends growth, then falls to -1 before growing again.
    /// </summary>
    public virtual void AnimateButton()
    {
        if (bubbleGrow)
        {
            print(string.Empty + bubbleEffect);
            bubbleEffect++;
            if (bubbleEffect > Screen.width *.02F)
                bubbleGrow = false;
        }
        else
        {
            bubbleEffect--;
            if (bubbleEffect < 0)
                bubbleGrow = true;
        }
    }

    /// <summary>
    /// Stops the menu audio, plays the race clip once, and turns on the loading overlay.
    /// </summary>
    public virtual IEnumerator startRace()
    {
        audio.Stop();
        audio.PlayOneShot(raceAudio);
        showLoading = true;
        // Waiting here keeps the overlay and clip visible for a second before the scene load
        // starts.
        yield return new WaitForSeconds(1);
        Application.LoadLevelAsync(3);
    }

    public virtual void Main()
    {
    }
}
