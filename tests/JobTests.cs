/*
 * Checks the game's jobs end to end by feeding Program.Run a script of example commands and
 * reading the text it prints: scene loads, sounds, ads, and the draws, labels, cameras and objects
 * that show lists. Each test builds its script from the shared prefixes, which walk from the
 * splash to a running race, then adds its own taps, waits and triggers. Lines gathers the output
 * lines with a given start, and InOrder checks that several pieces appear one after another.
 */
using System.IO;
using System.Linq;
using Xunit;

// One test a job of the game, each a run of the example's commands from a new start; the engine
// is static, so the tests of this one class run one after another.
public class JobTests
{
    /// <summary>
    /// 63 frames, past the splash: the first test finds the splash still up at 1.9 seconds and the
    /// menu loaded 0.2 seconds later.
    /// </summary>
    const string ToMenu = "wait 2.1\n";
    /// <summary>
    /// The tap hits the menu's play button. The 0.6 seconds cover the load, which the play test
    /// finds still running after 0.4.
    /// </summary>
    const string ToSelection = ToMenu + "tap 1150 250\nwait 0.6\n";
    /// <summary>
    /// The tap is the car selection's continue, and the race loads about a second later.
    /// </summary>
    const string ToRace = ToSelection + "tap 1190 30\nwait 1.1\n";
    // Skips the intro and waits out the countdown.
    const string Racing = ToRace + "tap 1150 600\nwait 4.1\n";
    /// <summary>
    /// The checkpoints come before the finish line, since a finish line passed first does not count
    /// as a lap.
    /// </summary>
    const string Lap = "enter firstCheckPoint\nenter secondCheckPoint\nenter thirdCheckPoint\nenter finishLine\n";

    static string Play(string commands)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(commands), output);
        return output.ToString();
    }

    static string[] Lines(string output, string start) => output.Split('\n').Where(line => line.StartsWith(start)).ToArray();

    /// <summary>
    /// Each part is searched for from where the previous one was found, not from its end, so two
    /// equal parts in a row match the same place.
    /// </summary>
    static void InOrder(string output, params string[] parts)
    {
        int at = 0;
        foreach (var part in parts)
        {
            at = output.IndexOf(part, at);
            Assert.True(at >= 0, "not found in order: " + part + "\n" + output);
        }
    }

    [Fact]
    public void SplashSpinsItsLoaderForTwoSecondsThenShowsTheMenu()
    {
        // The loader's turn of 57 matches the 57 frames that wait 1.9 plays.
        var output = Play("wait 1.9\nshow\nwait 0.2");
        Assert.StartsWith("scene 0\ndraw splashTexture 0 0 1280 720\n", output);
        Assert.Contains("draw circleTexture 1088 14.4 38.4 38.4 turned 57\n", output);
        Assert.EndsWith("turned 57\nscene 1\nads LoadInstertitials\n", output);
    }

    [Fact]
    public void PlayShowsLoadingAndPlaysTheSoundThenTheCarSelection()
    {
        var output = Play(ToMenu + "tap 1150 250\nwait 0.4\nshow\nwait 0.2");
        InOrder(output, "sound buttonSound", "draw loadingTextTexture 51.2 14.4 102.4 44.8\ndraw circleTexture 0 14.4 38.4 38.4\nscene 2\n");
    }

    [Fact]
    public void HelpCoversTheMenuUntilATouch()
    {
        var output = Play(ToMenu + "tap 1150 400\nwait 0.1\nshow\ntap 10 10\nshow");
        InOrder(output, "draw background 0 0 1280 720\ndraw helpTexture 0 0 1280 720\n", "draw background 0 0 1280 720\ndraw mute[0]");
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Assert.Contains("sound buttonSound\nopen market://details?id=com.example.fast.jeep.racing\n", Play(ToMenu + "tap 1150 550"));
    }

    [Fact]
    public void MuteSilencesButtonsInMenuAndCarSelectionUntilTappedAgain()
    {
        // Trace: muted in the menu, the play tap, the arrow and the back tap make no sound; after
        // unmuting, the help tap makes the only sound line.
        var output = Play(ToMenu + "tap 1200 50\nwait 0.1\ntap 1150 250\nwait 0.6\ntap 1170 560\ntap 50 30\nwait 0.1\nshow\ntap 1200 50\ntap 1150 400");
        Assert.Single(Lines(output, "draw mute[1] 1152 7.2 102.4 102.4"));
        Assert.Single(Lines(output, "sound"));
        Assert.EndsWith("draw mute[1] 1152 7.2 102.4 102.4\nsound buttonSound\n", output);
    }

    [Fact]
    public void ArrowsStepThroughSixColoursFromTheSavedOneAndPulse()
    {
        var output = Play(ToSelection + "tap 1170 560\ntap 1170 560\ntap 1170 560\ntap 50 30\nwait 0.1\ntap 1150 250\nwait 0.6\nshow\n" +
            "tap 1170 560\nshow\ntap 1170 560\ntap 1170 560\nshow\ntap 100 560\nshow");
        // "object car shows colorTexture[" is 30 characters, so this picks the colour index. Three
        // right taps from 0 are saved as 3, which is shown on return; then 4, then 5 and a wrap to
        // 0, then a left tap back to 5.
        Assert.Equal(new[] { "3", "4", "0", "5" }, Lines(output, "object car").Select(line => line.Substring(30, 1)));
        // The arrow pulses, so its draw line is not the same in every frame.
        Assert.True(Lines(output, "draw leftArrow").Distinct().Count() > 1);
    }

    [Fact]
    public void BackGoesToTheMenuAndContinueLoadsTheRaceAfterASecond()
    {
        var output = Play(ToSelection + "tap 50 30\nwait 0.1\ntap 1150 250\nwait 0.6\ntap 1190 30\nwait 0.9\nshow\nwait 0.2");
        InOrder(output, "sound buttonSound\nscene 1\n", "sound raceAudio\n", "draw splashTexture 0 0 1280 720\n", "draw circleTexture 1088 14.4 38.4 38.4 turned 2", "scene 3\n");
    }

    [Fact]
    public void SkippingTheIntroStartsTheCountdownThenTheRaceAndTimer()
    {
        var output = Play(ToRace + "wait 0.1\nshow\ntap 1150 600\nwait 0.1\nshow\nwait 1\nshow\nwait 1\nshow\nwait 1\nshow\nwait 1\nshow\nwait 0.5\nshow");
        InOrder(output, "camera animationCamera", "draw skipTexture 1088 576 192 96", "camera mainCamera", "draw countingTexture[0]", "draw countingTexture[1]",
            "draw countingTexture[2]", "draw countingTexture[3]", "label 01:29:9", "label 01:29:4");
        // After the last count the block is no longer listed as a painted object.
        Assert.DoesNotContain("object block", output.Substring(output.LastIndexOf("draw countingTexture[3]")));
    }

    [Fact]
    public void RunningOutOfTimeShowsOverThenTheSummaryAndKeepsTheBestDrift()
    {
        // 5 m/s sideways adds 5 × deltaTime drift points a frame, so about 89 seconds of race give
        // about 445, and float rounding allows 444.
        var output = Play(Racing + "drive 5 0\nwait 89.5\nshow\nwait 3\nshow");
        InOrder(output, "draw overTexture 448 180 384 192", "draw summaryTexture", "label Your Drift : 4");
        Assert.Matches("label Best : 44[45]\n$", output);
        // A race that runs out of time shows no finishing time.
        Assert.DoesNotContain("Your Time", output);
    }

    [Fact]
    public void TwoLapsFinishTheRaceAndKeepTheShortestTime()
    {
        var output = Play(Racing + "enter finishLine\nwait 5.5\nenter firstCheckPoint\nenter secondCheckPoint\nenter thirdCheckPoint\nshow\n" +
            "enter Banner\nenter finishLine\nwait 0.1\nshow\nwait 5.5\n" + Lap + "show\nwait 3.1\nshow\n" +
            "tap 780 520\nwait 0.1\ntap 1150 600\nwait 4.1\nwait 10.5\n" + Lap + "wait 10.5\n" + Lap + "wait 3.1\nshow");
        // A finish line passed before the checkpoints does not count, and the Banner trigger lowers the banner.
        InOrder(output, "object banner shows finalTexture\n", "label LAP    : 1/2", "object car shows colorTexture[0]\ndraw", "label LAP    : 2/2", "label 02:54",
            "object banner shows finishTexture\n", "label Your Time   : 00:11\nlabel Best : 00:11", "label Your Time   : 00:21\nlabel Best : 00:11");
    }

    [Fact]
    public void PauseFreezesTheRaceUntilResumeAndOffersRestartAndMenu()
    {
        var output = Play(Racing + "tap 50 50\nwait 100\nshow\ntap 300 370\nwait 0.1\nshow\ntap 300 500\nwait 0.1\nshow\n" +
            "key escape\nshow\nkey escape\ntap 50 50\ntap 600 450\nshow\nwait 0.1\ntap 1150 600\nwait 4.1\ntap 50 50\ntap 950 450");
        // The pause text is drawn exactly four times, in the frames before the shows while the
        // game is paused.
        Assert.Equal(4, Lines(output, "draw pauseText 345.6 144 588.8 256").Length);
        InOrder(output, "draw resumeTexture 192 396 256 128", "label 01:29", "scene 3", "draw splashTexture 0 0 1280 720", "scene 1");
        // A hundred seconds of waiting while paused must not end the race.
        Assert.DoesNotContain("overTexture", output);
    }

    [Fact]
    public void SummaryMenuAndRestartAnswerOnlyTheirImages()
    {
        // The tap at 450 575 misses the summary's images, so the summary stays up; 780 520
        // restarts the race and 450 520 goes to the menu.
        var output = Play(Racing + Lap + Lap + "wait 3.1\ntap 450 575\nwait 0.1\nshow\ntap 780 520\nshow\n" +
            "wait 0.1\ntap 1150 600\nwait 4.1\n" + Lap + Lap + "wait 3.1\ntap 450 520\nwait 0.1");
        InOrder(output, "draw summaryTexture", "scene 3", "draw splashTexture 0 0 1280 720", "scene 1");
    }

    [Fact]
    public void CameraButtonCyclesFarChaseFrontAndNearChase()
    {
        var output = Play(Racing + "tap 1200 60\nwait 0.1\nshow\ntap 1200 60\nwait 0.1\nshow\ntap 1200 60\nwait 0.1\nshow");
        // With the car at the origin, CarCamera puts the far view at (0, 3, -6) × 2 = 0 6 -12 and
        // the near view at 0 3 -6, and the front camera replaces the chase camera in between.
        InOrder(output, "camera mainCamera at 0 6 -12", "turned 12\ncamera frontCamera at 0 0 0\nobject car", "camera mainCamera at 0 3 -6");
    }

    [Fact]
    public void HudShowsLapGearBestTimeMapAndSpeedometer()
    {
        var output = Play(Racing + "wait 60.5\n" + Lap + "wait 0.1\n" + Lap + "wait 3.1\ntap 780 520\nwait 0.1\ntap 1150 600\nwait 4.1\nshow\ndrive 0 25\nwait 1\nshow");
        // The first lap takes about 60 seconds, which later appears as the best time. A drive at
        // 25 m/s gives gear 1 + 25/10 = 3 in Car.
        InOrder(output, "label LAP    : 1/2", "label Best Timr  : 01:00", "draw mapTexture 632.1 -262.2", "draw pointerTexture 926.8 33.3 15 15",
            "label Gear  : 3", "draw mapTexture 638.3 -262.2", "draw pointerTexture 926.8 33.3 15 15", "draw meterPinTexture 51.2 521.6 102.4 25.6 turned 62\n");
    }

    [Fact]
    public void InterstitialsLoadAtMenuAndRaceStartAndShowAtRaceStartPauseAndFinish()
    {
        var output = Play(Racing + "tap 50 50\ntap 300 500\n" + Lap + Lap + "wait 3.1");
        // Characters 4 to 7 of "ads LoadInstertitials" or "ads ShowInstertitials" are "Load" or
        // "Show".
        Assert.Equal(new[] { "Load", "Show", "Load", "Show", "Load", "Show" }, Lines(output, "ads").Select(line => line.Substring(4, 4)));
    }
}
