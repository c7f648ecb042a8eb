/*
 * Drives the example's scenes with typed lines, as the start does, and checks the inputs, sprites,
 * wheel angles, links and saved car they leave. Each test gets its own empty PlayerPrefs file,
 * removed again on dispose, so one test's saves never reach another. Run fails on any line that
 * Scene.Do reports unknown. Building a scene again inside a test checks what a later start reads
 * back from the saved prefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// What the game does, through the example's scenes as the start joins them; each test has its own saved PlayerPrefs.
public class GameTests : IDisposable {
    /// <summary>
    /// GetTempFileName creates the file; deleting it keeps a unique path with no file, so the first
    /// read finds no prefs.
    /// </summary>
    public GameTests() { PlayerPrefs.path = Path.GetTempFileName(); File.Delete(PlayerPrefs.path); }
    public void Dispose() { File.Delete(PlayerPrefs.path); }

    static Scene Run(Scene scene, params string[] lines) {
        // Do returns the status, or "unknown: " and the line when it was skipped.
        foreach (var line in lines) Assert.DoesNotContain("unknown", scene.Do(line));
        return scene;
    }

    [Fact]
    public void DrivingControls() {
        var s = Run(Scene.Level(1, false), "Gaz");
        Assert.Equal(1, CarMain.ileri);
        Run(s, "GazRelease", "ElFreni");
        Assert.Equal((0, 1, "cektiktensonra"), (CarMain.ileri, CarMain.elFreni, s.arac.elFreniSprite.spriteName));
        Run(s, "ElFreniRelease", "Vites", "Gaz");
        Assert.Equal((-1, 0, "cekmedenonce", "gerivites"), (CarMain.ileri, CarMain.elFreni, s.arac.elFreniSprite.spriteName, s.arac.vitesKutusu.spriteName));
        Run(s, "Vites", "Kamera", "Korna", "Reset");
        Assert.Equal(("ilerivites", 1, true, "Level"), (s.arac.vitesKutusu.spriteName, s.arac.MainCamera.view, s.arac.MainCamera.audio.isPlaying, Application.levelAsked));
        // Views wrap modulo three: after the first Kamera the view is 1, these two give 2 and then
        // 0.
        Run(s, "Kamera", "Kamera");
        Assert.Equal(0, s.arac.MainCamera.view);
    }

    // The brake acts against the gear the car reports: it backs up a car going forward, and slows one in reverse.
    [Theory]
    [InlineData(1, false, -1)]
    [InlineData(-1, false, 0)]
    [InlineData(-1, true, 1)]
    [InlineData(1, true, 0)]
    public void BrakeActsByTheReportedGear(int gear, bool reverse, int ileri) {
        var s = Run(Scene.Level(1, false), "gear " + gear, "Fren");
        if (reverse) Run(s, "Vites");
        Assert.Equal(ileri, CarMain.ileri);
        Run(s, "FrenRelease");
        Assert.Equal(0, CarMain.ileri);
    }

    [Fact]
    public void MouseWheelTurnsWhileHeldAndComesBack() {
        // A press and drag at 600,500 is expected to leave the wheel angle at 0.
        var s = Run(Scene.Level(1, false), "mouse 600 500 down", "mouse 700 500 drag");
        Assert.Equal(0, Direksiyon.direksiyonEgim);
        Run(s, "mouse 700 500 up", "mouse 178 250 down", "mouse 278 153 drag");
        Assert.Equal(-90, Direksiyon.direksiyonEgim, 3);
        Assert.Equal(90, GUI.drawnTurn, 3);
        Run(s, "mouse 179 50 drag", "mouse 78 153 drag", "mouse 177 250 drag", "mouse 278 153 drag", "mouse 179 50 drag");
        Assert.Equal(-500, Direksiyon.direksiyonEgim);
        // wait 1 is 50 frames after release, over which the wheel is expected to come back from
        // -500 to -300.
        Run(s, "mouse 179 50 up", "wait 1");
        Assert.Equal(-300, Direksiyon.direksiyonEgim, 1);
        Run(s, "wait 2", "mouse 178 250 down", "mouse 78 153 drag");
        Assert.Equal(90, Direksiyon.direksiyonEgim, 3);
    }

    [Theory]
    [InlineData(800, 275)]
    [InlineData(1000, 256)]
    [InlineData(1280, 350)]
    [InlineData(1920, 550)]
    public void TouchWheelIsSizedByScreenWidth(int width, float size) {
        Assert.Equal(size, ((DireksiyonAndroid)Scene.Level(1, true, width, 720).wheel).direksiyonEbat);
    }

    [Fact]
    public void TouchWheelFollowsItsFingerUntilEnded() {
        // Finger 1 starts far from the wheel; finger 0's moves alone are expected to turn it to
        // -90.
        var s = Run(Scene.Level(1, true), "touch 1 900 600 began", "touch 0 175 350 began", "touch 1 100 225 moved", "touch 0 275 225 moved");
        Assert.Equal(-90, DireksiyonAndroid.direksiyonEgim, 3);
        Run(s, "touch 1 175 350 moved", "touch 0 275 225 ended", "touch 1 100 225 moved");
        Assert.Equal(-86, DireksiyonAndroid.direksiyonEgim, 3);
        // After 50 frames with no finger on it, the wheel is expected back at 0.
        Run(s, "wait 1");
        Assert.Equal(0, DireksiyonAndroid.direksiyonEgim);
    }

    [Theory]
    [InlineData("facebook", "http://promo.example/racer_android")]
    [InlineData("cikisButton", "")]
    public void PromoIsShownUntilFollowedOrClosed(string button, string url) {
        var s = Scene.Level(1, false);
        Assert.True(s.promo.panel.gameObject.activeSelf);
        Run(s, button);
        Assert.False(s.promo.panel.gameObject.activeSelf);
        Assert.Equal(url, Application.urlOpened);
        // A second level built in this test, reading the same prefs file, is expected to start
        // with the promo hidden.
        Assert.False(Scene.Level(1, false).promo.panel.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    public void CityShowsItsMap(int city, bool free, bool drift) {
        var s = Scene.Level(city, false);
        Assert.Equal((free, drift), (s.maps.free.activeSelf, s.maps.drift.activeSelf));
    }

    [Fact]
    public void GarageModifiesAndSavesTheCar() {
        // wait 3 is 150 frames, after which the door is expected at 670.
        var g = Run(Scene.Garage(), "dismodifiyebutton", "wait 3");
        Assert.Contains("panels=dispanel door=670 ticks= spoiler=none", g.Status());
        Run(g, "spoilerButton", "spoiler spoiler/spoiler3", "checkButton spoiler/check", "disModifiyeyeDon spoiler/geri",
            "renkButton", "renkAyarla renkpanel/red", "checkButton renkpanel/check", "disModifiyeyeDon renkpanel/geri",
            "neonButton", "neonAyarla neonpanel/green", "checkButton neonpanel/check", "neonAyarla neonpanel/red");
        // The unticked red shows on the light, while the tick stays on green.
        Assert.Equal(Color.red, g.neon.color);
        Run(g, "disModifiyeyeDon neonpanel/geri", "basmaButton", "slider 0.2", "disModifiyeyeDon basmapanel/geri", "garajaDonus", "menu", "wait 2.9");
        // Leaving the neon panel by geri is expected to bring back the ticked green.
        var saved = "ticks=spoiler/spoiler3,renkpanel/red,neonpanel/green spoiler=spoiler3 paint=RGBA(1.000, 0.000, 0.000, 1.000) neon=RGBA(0.000, 1.000, 0.000, 1.000) lowering=-0.026";
        // After 145 frames no level has been asked for yet.
        Assert.EndsWith(saved + " level=", g.Status());
        Run(g, "wait 0.2");
        // Ten frames later the door is at 0 and Menu has been asked for.
        Assert.EndsWith("door=0 " + saved + " level=Menu", g.Status());

        // A new garage is expected to read the same car back from the saved prefs.
        Assert.Contains("panels=icdispanel door=0 " + saved, Scene.Garage().Status());
        Assert.EndsWith(saved.Substring(saved.IndexOf(" spoiler=")) + " level=", Scene.Level(1, false).Status());
    }
}
