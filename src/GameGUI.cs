/*
 * Runs the in-race GUI and race state for the object it is attached to. After a skippable intro
 * camera animation, it shows a four-frame countdown and then starts a 90-second clock that counts
 * down while the player drives. OnGUI is the hub: on each GUI pass it branches on the intro
 * animation, the static isPause flag and displaySummary, and draws the skip button, the pause
 * dialog, the end summary or the live HUD. OnTriggerEnter advances laps through three named
 * checkpoints and the finish line, and adds 90 more seconds to whatever time is left after lap
 * one. The race ends when DisplayTimer runs out the clock or when lap two is finished; this sets
 * gameOver or gameComplete, which OnGUI turns into a coroutine that pauses the game and shows the
 * summary, with best drift and best time kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameGUI : MonoBehaviour
{
    /// <summary>
    /// Countdown frames: OnGUI indexes 0 to 3, so at least four entries must be assigned.
    /// </summary>
    public Texture[] countingTexture;

    public Texture timerTexture;
    public Texture pauseTexture;
    public Texture cameraTexture;
    public Texture transparentTexture;
    public Texture menuTexture;
    public Texture restartTexture;
    public Texture resumeTexture;
    public Texture meterTexture;
    public Texture meterPinTexture;
    public Texture pauseText;
    public Texture skipTexture;

    public Texture mapTexture;
    public Texture pointerTexture;
    public Texture overTexture;
    public Texture finishTexture;
    public Texture summaryTexture;
    public Texture finalTexture;

    public Texture splashTexture;
    public Texture circleTexture;
    public Texture loadingTextTexture;

    /// <summary>
    /// Static, so these flags outlive a scene load; Start clears them again each time the level
    /// begins.
    /// </summary>
    [System.NonSerialized]
    public static bool isPause;
    [System.NonSerialized]
    public static bool startGame;
    [System.NonSerialized]
    public static bool gameOver;
    [System.NonSerialized]
    public static bool gameComplete;

    /// <summary>
    /// Holds two meanings in turn: before the race, the level time the countdown begins at; once
    /// the timer runs, DisplayTimer overwrites it with the seconds remaining.
    /// </summary>
    float startGameTime;
    /// <summary>
    /// Level time the current countdown is measured from; finishing lap one moves it forward so
    /// leftover time carries into lap two.
    /// </summary>
    float initialGameTime;
    [System.NonSerialized]
    public static bool enableTimer;

    /// <summary>
    /// Last shown clock value, kept between calls so the timer label stays frozen once enableTimer
    /// is cleared.
    /// </summary>
    int minutes = 0;
    int seconds = 0;
    int fraction = 0;

    /// <summary>
    /// Camera-button counter; it runs 1, 2, then is reset to -1 so the next press lands on 0.
    /// </summary>
    int currentCamera;
    int currentLap;
    int timeLimit;
    /// <summary>
    /// Race duration in whole seconds, set on finishing lap two and shown in the summary.
    /// </summary>
    int timeOfGameFinish;
    /// <summary>
    /// Spinner angle in degrees, raised by one on each GUI pass while loading.
    /// </summary>
    int rotateLoading;
    /// <summary>
    /// Extra pixels of size for the last countdown frame, grown once per GUI pass.
    /// </summary>
    int goAnimation = 0;

    bool showLoading;

    /// <summary>
    /// Set by the three checkpoint triggers; the finish line counts a lap only when all three are
    /// true.
    /// </summary>
    public bool firstCheck;
    public bool secondCheck;
    public bool thirdCheck;
    /// <summary>
    /// While paused, chooses the summary over the pause dialog; set only by the end-of-race
    /// coroutines.
    /// </summary>
    public bool displaySummary;

    GUIStyle timerStyle;
    GUIStyle emptyStyle;
    GUIStyle lapStyle;
    GUIStyle speedStyle;
    GUIStyle summaryStyle;
    GUIStyle bestStyle;
    GUIStyle bestScreenStyle;

    public Font digitalFont;
    public Font normalFont;
    public GameObject block;
    public GameObject mainCamera;
    public GameObject frontCamera;
    public GameObject animationCamera;
    public GameObject banner;
    public AudioClip buttonSound;

    public GameGUI()
    {
        // The countdown begins 17 seconds after level load unless the intro is skipped, which
        // moves it to the moment of the skip.
        startGameTime = 17;
    }

    public virtual void Start()
    {
        // The static flags, Time.timeScale and AudioListener.pause carry over across scene loads,
        // so a restart after pausing or ending would otherwise begin frozen and silent.
        isPause = false;
        startGame = false;
        showLoading = false;
        // Provisional origin; the real one is set at the moment the countdown ends.
        initialGameTime = Time.timeSinceLevelLoad + 15;
        enableTimer = false;
        minutes = 0;
        seconds = 0;
        fraction = 0;
        timeLimit = 90;
        goAnimation = 0;
        timeOfGameFinish = 0;
        currentCamera = 0;
        Time.timeScale = 1;
        AudioListener.pause = false;
        // At first only the intro animation camera renders; OnGUI hands over to the main camera
        // once the animation stops.
        mainCamera.camera.enabled = false;
        frontCamera.camera.enabled = false;
        animationCamera.camera.enabled = true;
        currentLap = 1;
        firstCheck = false;
        secondCheck = false;
        thirdCheck = false;
        gameOver = false;
        gameComplete = false;
        emptyStyle = new GUIStyle();
        timerStyle = new GUIStyle();
        timerStyle.font = digitalFont;
        // Font sizes scale with screen width; for example, at 1280 px wide the timer font is
        // 1280/17 = 75 and the lap font 1280/40 = 32.
        timerStyle.fontSize = Screen.width/17;
        timerStyle.normal.textColor = Color.white;
        timerStyle.alignment = TextAnchor.UpperCenter;

        lapStyle = new GUIStyle();
        lapStyle.font = normalFont;
        lapStyle.fontSize = Screen.width/40;
        lapStyle.normal.textColor = Color.white;
        lapStyle.alignment = TextAnchor.UpperLeft;

        speedStyle = new GUIStyle();
        speedStyle.font = normalFont;
        speedStyle.fontSize = Screen.width/30;
        speedStyle.normal.textColor = Color.white;
        speedStyle.alignment = TextAnchor.UpperLeft;

        summaryStyle = new GUIStyle();

        summaryStyle.font = normalFont;
        summaryStyle.fontSize = Screen.width/45;
        summaryStyle.normal.textColor = Color.white;
        summaryStyle.alignment = TextAnchor.UpperLeft;

        bestStyle = new GUIStyle();

        bestStyle.font = normalFont;
        bestStyle.fontSize = Screen.width/45;
        bestStyle.normal.textColor = Color.yellow;
        bestStyle.alignment = TextAnchor.UpperLeft;

        bestScreenStyle = new GUIStyle();

        bestScreenStyle.font = normalFont;
        bestScreenStyle.fontSize = Screen.width/65;
        bestScreenStyle.normal.textColor = Color.yellow;
        bestScreenStyle.alignment = TextAnchor.UpperLeft;
        // Needs a scene object tagged AdsManager; FindGameObjectWithTag returns null otherwise,
        // and the SendMessage call then throws.
        GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInstertitials");
        GameObject.FindGameObjectWithTag("AdsManager").SendMessage("LoadInstertitials");
    }

    public virtual void OnGUI()
    {
        // While the intro animation plays, only the skip button and any loading overlay are drawn.
        if(animationCamera.animation.isPlaying == true){
            GUI.DrawTexture(new Rect(Screen.width * 0.85f,Screen.height * 0.8f, Screen.width*0.15f, Screen.width*0.075f), skipTexture);
            // The button uses an empty style, so it is invisible and the texture drawn under it
            // acts as its face; every button here follows this pattern. Pressing it starts the
            // countdown from now instead of waiting for the default.
            if(GUI.Button(new Rect(Screen.width * 0.85f,Screen.height * 0.8f, Screen.width*0.15f, Screen.width*0.075f), string.Empty, emptyStyle)){
                animationCamera.animation.Stop();
                startGameTime = Time.timeSinceLevelLoad;
            }
        }else{
            if(isPause == true){
                if(displaySummary == false)
                    DisplayPauseDialog();
                else
                    DisplaySummary();
            }else{
                if(startGame == false){
                    mainCamera.camera.enabled = true;
                    animationCamera.camera.enabled = false;
                    // Each frame is shown for one second from startGameTime; with the default of
                    // 17, frame 0 shows from 17 to 18 s, frame 3 from 20 to 21 s, and the race
                    // starts after 21 s.
                    if(Time.timeSinceLevelLoad > startGameTime && Time.timeSinceLevelLoad < startGameTime+1){
                            GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.23f, Screen.width * 0.2f, Screen.width *0.2f), countingTexture[0]);
                    }else if(Time.timeSinceLevelLoad > startGameTime+1 && Time.timeSinceLevelLoad < startGameTime+2){
                            GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.23f, Screen.width * 0.2f, Screen.width *0.2f), countingTexture[1]);
                    }else if(Time.timeSinceLevelLoad > startGameTime+2 && Time.timeSinceLevelLoad < startGameTime+3){
                            GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.23f, Screen.width * 0.2f, Screen.width *0.2f), countingTexture[2]);
                    }else if(Time.timeSinceLevelLoad > startGameTime+3 && Time.timeSinceLevelLoad < startGameTime+4){
                            // goAnimation grows once per OnGUI call, not once per second, so the
                            // last frame widens by that many pixels while shifting left and up by
                            // half of it to stay centred.
                            goAnimation++;
                            GUI.DrawTexture(new Rect(Screen.width * 0.4f - goAnimation/2, Screen.height * 0.23f - goAnimation/2, Screen.width * 0.2f + goAnimation, Screen.width *0.2f + goAnimation), countingTexture[3]);
                    }else if(Time.timeSinceLevelLoad > startGameTime+4){
                        // Moving the clock origin to now makes DisplayTimer start from the full
                        // timeLimit.
                        startGame = true;
                        enableTimer = true;
                        block.active = false;
                        startGameTime = Time.timeSinceLevelLoad;
                        initialGameTime = Time.timeSinceLevelLoad;
                    }
                }
                //pause button
                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height *0.01f, Screen.width * 0.07f, Screen.width * 0.07f), pauseTexture);
                // Setting timeScale to 0 also stops Time.timeSinceLevelLoad, which DisplayTimer
                // reads, so the race clock freezes while paused.
                if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height *0.01f, Screen.width * 0.07f, Screen.width * 0.07f), string.Empty, emptyStyle)){
                    isPause = true;
                    Time.timeScale = 0;
                    AudioListener.pause = true;
                    GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInstertitials");
                }

                //change camera
                GUI.DrawTexture(new Rect(Screen.width * 0.9f, Screen.height * 0.01f, Screen.width * 0.09f, Screen.width * 0.09f), cameraTexture);
                if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height *0.01f, Screen.width * 0.09f, Screen.width * 0.09f), string.Empty, emptyStyle)){
                    // The counter is incremented before testing, so the first press gives 1 (main
                    // camera, camPosition 2), the next gives 2 (front camera, counter reset to
                    // -1), and the next gives 0 (main camera, camPosition 1).
                    currentCamera++;

                    if(currentCamera == 0){
                        mainCamera.camera.enabled = true;
                        frontCamera.camera.enabled = false;
                        CarCamera.camPosition = 1;
                    }else if(currentCamera == 1){
                        mainCamera.camera.enabled = true;
                        frontCamera.camera.enabled = false;
                        CarCamera.camPosition = 2;
                    }else if(currentCamera == 2){
                        mainCamera.camera.enabled = false;
                        frontCamera.camera.enabled = true;
                        currentCamera = -1;
                    }
                }

                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.width * 0.09f, Screen.width * 0.2f, Screen.width * 0.035f), transparentTexture);
                // The lap total is fixed at two, matching the lap checks in OnTriggerEnter.
                GUI.Label(new Rect(Screen.width * 0.014f, Screen.width * 0.1f,Screen.width * 0.07f, Screen.width * 0.07f), "LAP    : "+currentLap+"/2", lapStyle);
                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.width * 0.13f, Screen.width * 0.2f, Screen.width * 0.035f), transparentTexture);
                GUI.Label(new Rect(Screen.width * 0.014f, Screen.width * 0.14f,Screen.width * 0.2f, Screen.width * 0.05f), "Gear  : "+Car.currentGear, lapStyle);
                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.width * 0.17f, Screen.width * 0.2f, Screen.width * 0.035f), transparentTexture);
                GUI.Label(new Rect(Screen.width * 0.014f, Screen.width * 0.18f, Screen.width * 0.2f, Screen.width * 0.05f), "Drift : "+Car.driftPoints, lapStyle);

                GUI.DrawTexture(new Rect(Screen.width * 0.82f, Screen.width * 0.13f, Screen.width * 0.2f, Screen.width * 0.035f), transparentTexture);
                GUI.Label(new Rect(Screen.width * 0.834f, Screen.width * 0.14f, Screen.width * 0.2f, Screen.width * 0.05f), "Best Drift : "+PlayerPrefs.GetInt("Best Drift", 0), bestScreenStyle);
                GUI.DrawTexture(new Rect(Screen.width * 0.82f, Screen.width * 0.17f, Screen.width * 0.2f, Screen.width * 0.035f), transparentTexture);

                // Best Time is stored as whole seconds; for example, 130 formats as 02:10, and a
                // stored 0 shows as 00:00.
                string bestTime = string.Format("{0:00}:{1:00}", (PlayerPrefs.GetInt("Best Time", 0)/60), (PlayerPrefs.GetInt("Best Time", 0)%60));

                GUI.Label(new Rect(Screen.width * 0.834f, Screen.width * 0.18f, Screen.width * 0.2f, Screen.width * 0.05f),"Best Timr  : "+bestTime, bestScreenStyle);



                //display map
                GUI.BeginGroup(new Rect (Screen.width * 0.7f, Screen.height * 0, Screen.width * 0.08f, Screen.width * 0.08f));
                // The map texture is offset against this object's world z and x at one pixel per
                // four units, inside a clipping group, so the map scrolls under a pointer drawn at
                // a fixed spot.
                GUI.DrawTexture(new Rect(90.839f - ((1211 - this.transform.position.z)/4 -8) - 60, 63.3357f - ((1214 - this.transform.position.x)/4 - 8)-30, 219, 256), mapTexture);
                GUI.DrawTexture(new Rect(30.839f, 33.3357f, 15, 15), pointerTexture);
                GUI.EndGroup();

                // StartCoroutine runs the coroutine up to its first yield at once, so GameOver's
                // texture draw happens inside this GUI pass; a new coroutine is started on each
                // pass while the flag stays set.
                if(gameOver == true)
                    StartCoroutine(GameOver());
                if(gameComplete == true)
                    StartCoroutine(GameComplete());

                // Called only in the live HUD branch, so the clock is neither updated nor drawn
                // during the intro, while paused or on the summary.
                DisplayTimer();

                GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height - Screen.width * 0.26f, Screen.width * 0.23f, Screen.width * 0.23f),meterTexture);
                // Needle angle is twice the rigidbody speed plus 12 degrees; for example, 10
                // units/s gives 32 degrees. RotateAroundPivot changes GUI.matrix for all later
                // draws, which is why the pin is drawn last.
                GUIUtility.RotateAroundPivot(this.rigidbody.velocity.magnitude*2+12, new Vector2(Screen.width * 0.123f, Screen.height - Screen.width * 0.145f));
                GUI.DrawTexture(new Rect(Screen.width * 0.04f, Screen.height - Screen.width * 0.155f, Screen.width * 0.08f, Screen.width * 0.02f),meterPinTexture);
            }
        }

        // Drawn after everything else so the splash covers the screen while the level loads
        // asynchronously.
        if(showLoading == true){
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture);
            GUI.DrawTexture(new Rect(Screen.width * 0.89f, Screen.height *0.02f, Screen.width * 0.08f, Screen.width * 0.035f), loadingTextTexture);
            GUIUtility.RotateAroundPivot(rotateLoading++, new Vector2(Screen.width * 0.865f, Screen.height *0.02f + Screen.width *0.015f));
            GUI.DrawTexture(new Rect(Screen.width * 0.85f, Screen.height *0.02f, Screen.width * 0.03f, Screen.width * 0.03f), circleTexture);
        }
    }

    public virtual void Update()
    {
        // Escape does the same job as the pause and resume buttons, as a single toggle.
        if(Input.GetKeyDown(KeyCode.Escape)){
            isPause = !isPause;
            if(isPause == true){
                GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInstertitials");
                Time.timeScale = 0;
                AudioListener.pause = true;
            }else{
                Time.timeScale = 1;
                AudioListener.pause = false;
                GameObject.FindGameObjectWithTag("AdsManager").SendMessage("LoadInstertitials");
            }

        }
    }

    public virtual void DisplayTimer()
    {
        if(enableTimer == true){
            // Remaining time is the distance from elapsed time to timeLimit; for example, 30 s
            // after the origin, |30 - 90| = 60 gives 01:00:00.
            startGameTime = Mathf.Abs(Time.timeSinceLevelLoad - initialGameTime - timeLimit);
            minutes = (int)(startGameTime / 60.0f);
            seconds = (int)(startGameTime % 60.0f);
            // Hundredths of a second; for example, 59.37 s gives 37.
            fraction = (int)((startGameTime * 100) % 100);
            // Time-out: the race ends once less than one second is left, and the gameOver check
            // makes this happen only once; best drift is saved here because the finish-line path
            // is never reached.
            if(startGameTime < 1 && gameOver == false){
                enableTimer = false;
                gameOver = true;
                if(PlayerPrefs.GetInt("Best Drift", 0) < Car.driftPoints){
                    PlayerPrefs.SetInt("Best Drift", (int)Car.driftPoints);
                }
            }
        }
        // Drawn on every call, even with the timer stopped, using the last computed values.
        string timer = string.Format("{0:00}:{1:00}:{2:00}",  minutes, seconds, fraction);
        GUI.DrawTexture(new Rect(Screen.width * 0.38f,Screen.height * 0.01f, Screen.width * 0.24f, Screen.height * 0.1f), timerTexture);
        GUI.Label(new Rect(Screen.width * 0.38f, Screen.height * 0.01f, Screen.width * 0.24f, Screen.height * 0.075f), timer, timerStyle);
    }

    public virtual void DisplayPauseDialog()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), transparentTexture);
        GUI.DrawTexture(new Rect(Screen.width * 0.27f,Screen.height * 0.2f, Screen.width * 0.46f, Screen.width * 0.2f), pauseText);

        GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.1f), resumeTexture);
        if(GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.1f), string.Empty, emptyStyle)){
            // isPause is toggled rather than cleared, but the dialog is only drawn while paused,
            // so this always unpauses.
            isPause = !isPause;
            Time.timeScale = 1;
            AudioListener.pause = false;
            GameObject.FindGameObjectWithTag("AdsManager").SendMessage("LoadInstertitials");
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.1f), restartTexture);
        if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.1f), string.Empty, emptyStyle)){
            Time.timeScale = 1;
            AudioListener.pause = false;
            // timeScale and audio are restored before loading because they carry into the new
            // scene; showLoading covers the dialog with the splash. Restart reloads build index 3,
            // and the menu button below loads index 1.
            Application.LoadLevelAsync(3);
                showLoading = true;
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.65f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.1f), menuTexture);
        if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.1f), string.Empty, emptyStyle)){
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.LoadLevelAsync(1);
                showLoading = true;
        }
    }

    /// <summary>
    /// Dispatches on the name of the collider entered; the print logs each one.
    /// </summary>
    public virtual void OnTriggerEnter(Collider collider)
    {
        print("name   "+collider.gameObject.name);
        if(collider.gameObject.name == "firstCheckPoint"){
            firstCheck = true;
        }else if(collider.gameObject.name == "secondCheckPoint"){
            secondCheck = true;
        }else if(collider.gameObject.name == "thirdCheckPoint"){
            thirdCheck = true;
            // Passing the third checkpoint shows the banner with finalTexture on lap one and
            // finishTexture on lap two; touching the Banner object hides it again.
            if(currentLap == 1){
                banner.active = true;
                banner.renderer.material.mainTexture = finalTexture;
            }else if(currentLap == 2){
                banner.active = true;
                banner.renderer.material.mainTexture = finishTexture;
            }
        }else if(collider.gameObject.name == "Banner"){
            banner.active = false;
        }else if(collider.gameObject.name == "finishLine"){
            // Crossing the finish line without all three checkpoints set does nothing.
            if(firstCheck == true && secondCheck == true && thirdCheck == true){
                if(currentLap == 2){ // final lap
                    gameComplete = true;
                    enableTimer = false;
                    if(PlayerPrefs.GetInt("Best Drift", 0) < Car.driftPoints){
                        PlayerPrefs.SetInt("Best Drift", (int)Car.driftPoints);
                    }

                    // The budget is 90 s per lap, 180 in all, and startGameTime holds the seconds
                    // left, so the difference is the time taken; for example, 50 s left gives 130,
                    // shown as 02:10.
                    timeOfGameFinish = (int)(180 - startGameTime);
                    // Best Time is replaced when the new time is shorter, or when none is kept yet.
                    if(PlayerPrefs.GetInt("Best Time", 0) == 0 || PlayerPrefs.GetInt("Best Time", 0) > timeOfGameFinish)
                        PlayerPrefs.SetInt("Best Time", timeOfGameFinish);
                        // Not governed by the if above, so it runs on every final-lap finish.
                        GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowInstertitials");
                }else if(currentLap == 1){ // middle lap
                    currentLap++;
                    // With this origin, DisplayTimer's |now - origin - 90| equals the time left
                    // plus 90, minus the time since the crossing; for example, 40 s left means lap
                    // two begins at 130 s.
                    initialGameTime = Time.timeSinceLevelLoad + startGameTime;
                    print(startGameTime);
                    // The checkpoints are cleared so lap two must pass all three again.
                    firstCheck = false;
                    secondCheck = false;
                    thirdCheck = false;
                }
            }
        }
    }

    /// <summary>
    /// The banner draw runs only in the GUI pass that starts the coroutine; after three seconds of
    /// scaled time, it pauses everything and switches OnGUI to the summary.
    /// </summary>
    public virtual IEnumerator GameOver()
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.width * 0.15f), overTexture);
        yield return new WaitForSeconds(3);
        displaySummary = true;
        isPause = true;
        Time.timeScale = 0;
        AudioListener.pause = true;
    }

    /// <summary>
    /// Same pause-and-summary step as GameOver, without the banner.
    /// </summary>
    public virtual IEnumerator GameComplete()
    {
        yield return new WaitForSeconds(3);
        displaySummary = true;
        isPause = true;
        Time.timeScale = 0;
        AudioListener.pause = true;
    }

    public virtual void DisplaySummary()
    {
        // Uses the same menu and restart targets as the pause dialog, with timeScale and audio
        // restored before loading.
        GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), summaryTexture);
        GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.68f, Screen.width * 0.19f, Screen.height * 0.11f), menuTexture);
        if(GUI.Button(new Rect(Screen.width * 0.27f, Screen.height * 0.68f, Screen.width * 0.19f, Screen.height * 0.11f), string.Empty, emptyStyle)){
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.LoadLevelAsync(1);
                showLoading = true;
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.52f, Screen.height * 0.68f, Screen.width * 0.19f, Screen.height * 0.11f), restartTexture);
        if(GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.68f, Screen.width * 0.19f, Screen.height * 0.11f), string.Empty, emptyStyle)){
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.LoadLevelAsync(3);
                showLoading = true;
        }
        GUI.Label(new Rect(Screen.width * 0.25f, Screen.height *0.46f, Screen.width * 0.07f, Screen.width * 0.07f), "Your Drift : "+Car.driftPoints, summaryStyle);
        GUI.Label(new Rect(Screen.width * 0.56f, Screen.height *0.46f, Screen.width * 0.07f, Screen.width * 0.07f),"Best : "+PlayerPrefs.GetInt("Best Drift", 0),bestStyle);

        // Time rows appear only after finishing the race; a time-out leaves gameOver set, so only
        // drift is shown.
        if(gameOver == false){
            string yourTime = string.Format("{0:00}:{1:00}", (timeOfGameFinish/60), (timeOfGameFinish%60));
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height *0.535f, Screen.width * 0.07f, Screen.width * 0.07f), "Your Time   : "+yourTime, summaryStyle);

            string bestTime = string.Format("{0:00}:{1:00}", (PlayerPrefs.GetInt("Best Time", 0)/60), (PlayerPrefs.GetInt("Best Time", 0)%60));
            GUI.Label(new Rect(Screen.width * 0.56f, Screen.height *0.535f, Screen.width * 0.07f, Screen.width * 0.07f),"Best : "+bestTime, bestStyle);
        }
    }
}
