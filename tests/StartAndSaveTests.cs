/*
 * Launches the game through GameTest and checks two start paths. On first start the defaults are
 * saved as JSON under "TotalMain", the per-cell stage keys are written, and "Intro" runs. On a
 * later start those values are read back and "Principal" runs. The file also checks that a second
 * Main or ControlsNotDestroy object removes itself, that LanguageInt follows CurrentCulture, and
 * that GuardadoFases restores its arrays after a save.
 */
using System.Globalization;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartAndSaveTests : GameTest
{
    [Fact]
    public void FirstLaunchSavesDefaultsAndPlaysIntroThenLaterLaunchRestoresAndGoesToMenu()
    {
        Main main = Launch();

        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        JsonElement saved = JsonDocument.Parse(PlayerPrefs.GetString("TotalMain")).RootElement;
        Assert.Equal(3, saved.GetProperty("VidasMain").GetInt32());
        Assert.Equal(200, saved.GetProperty("SpeedMain").GetSingle());
        Assert.Equal(1.3f, saved.GetProperty("ReloadS").GetSingle());
        // Keys named by the array plus two digits, here 58 and 00, must exist after the first
        // launch.
        Assert.True(PlayerPrefs.HasKey("StagesControlTachado58") && PlayerPrefs.HasKey("StagesControlStars00"));

        main.IntroOK = true;
        main.TotalScore = 40;
        main.StagesControlTachado[1, 2] = 1;
        main.StagesControlStars[5, 8] = 1;
        // Both save calls run and PlayerPrefs.Save flushes them. Engine.Reset then clears the
        // scene, so the next Launch starts fresh but reads the kept prefs.
        main.GuardaArray();
        main.GuardarMainF();
        PlayerPrefs.Save();
        Engine.Reset();

        main = Launch();

        Assert.Equal("Principal", SceneManager.GetActiveScene().name);
        Assert.True(main.IntroOK);
        Assert.Equal(40, main.TotalScore);
        Assert.Equal(1, main.StagesControlTachado[1, 2]);
        Assert.Equal(1, main.StagesControlStars[5, 8]);
        // A cell that was never set must load as 0, so the other cells' values do not spill into
        // it.
        Assert.Equal(0, main.StagesControlStars[1, 2]);
    }

    [Fact]
    public void SecondCopiesOfTheKeptObjectsDestroyThemselves()
    {
        Main main = Launch();
        var controls = Make("Controles", 0, 0, typeof(ControlsNotDestroy));
        Engine.Step();

        Main second = StartScene();
        var secondControls = Make("Controles", 0, 0, typeof(ControlsNotDestroy));
        Engine.Step();

        // Unity's == treats destroyed objects as null, so this shows that both second copies
        // removed themselves, while the first Main stays in Main.MainObject and the scene is still
        // "Intro".
        Assert.True(second == null && secondControls == null);
        Assert.Same(main, Main.MainObject);
        Assert.True(controls != null && main != null);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// "es-ES" gives 0; each other culture tried gives 1.
    /// </summary>
    [Theory]
    [InlineData("es-ES", 0)]
    [InlineData("en-GB", 1)]
    [InlineData("fr-FR", 1)]
    public void LanguageFollowsTheSystem(string culture, int expected)
    {
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        Assert.Equal(expected, Launch().LanguageInt);
    }

    [Fact]
    public void StageArraysSaveAndRestore()
    {
        // Fase6 is nulled rather than zeroed, so CargaFases must rebuild a missing array as well
        // as overwrite an existing one.
        var fases = Add<GuardadoFases>(Make("Fases"), ("Fase1", new[] { 1, 0, 1 }), ("Fase6", new[] { 2 }));
        fases.GuardaFases();
        fases.Fase1 = new[] { 0, 0, 0 };
        fases.Fase6 = null;

        fases.CargaFases();

        Assert.Equal(new[] { 1, 0, 1 }, fases.Fase1);
        Assert.Equal(new[] { 2 }, fases.Fase6);
    }
}
