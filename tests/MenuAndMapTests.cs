using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuAndMapTests : GameTest
{
    GameObject[] tachados, stars, buttonsStages, dark;
    GameObject buttons, marker;
    AudioSource menuMusic;

    /// <summary>What the menu scene "Principal" holds.</summary>
    void Principal()
    {
        GameObject menu = Inactive("Menu");
        menuMusic = menu.AddComponent<AudioSource>();
        Add<Seleccion>(menu, ("Loading", Make("Loading")), ("MelodiaSource", menuMusic), ("RockAudio", new[] { Clip("Rock"), Clip("Confirm", 0.5f) }));
        Add<MuertesPrincipal>(Child("Kills", menu, typeof(Text)));
        menu.SetActive(true);
    }

    /// <summary>What world 1's map scene holds: four stages with their marks, stars, buttons, shades and marker spots.</summary>
    void Map()
    {
        GameObject map = Inactive("Mapa");
        GameObject[] Row(string name, int n)
        {
            var row = new GameObject[n];
            for (int i = 0; i < n; i++) { row[i] = Child(name + i, map); row[i].SetActive(name == "Oscuro"); }
            return row;
        }
        tachados = Row("Tachado", 4);
        stars = Row("Star", 4);
        buttonsStages = Row("Boton", 5);
        dark = Row("Oscuro", 5);
        buttons = Child("Botones", map);
        marker = Child("Seleccion", map);
        marker.SetActive(false);
        Add<StagesMap>(map, ("WorldThis", 0), ("Buttons", buttons), ("Tachados", tachados), ("Stars", stars),
            ("ButtonsStages", buttonsStages), ("StagesDark", dark), ("SeleccionObject", marker),
            ("SeleccionPos", new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0), new Vector2(4, 0) }),
            ("ShotAudio", new[] { Clip("Tachado"), Clip("Star"), Clip("Sale") }));
        map.SetActive(true);
    }

    Main Loaded()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Principal") Principal();
            if (scene.name == "Mapa1") Map();
        };
        Main main = StartScene();
        main.KillTotal = 12;
        main.KillParcial = 4;
        main.StagesControlTachado[0, 1] = 1;
        main.StagesControlStars[0, 1] = 1;
        return main;
    }

    [Fact]
    public void MenuGoesToTheMapWhichCrossesOutTheClearedStageAndUnlocksTheNext()
    {
        Main main = Loaded();
        SceneManager.LoadScene("Principal");
        Engine.Step(2);
        Assert.True(menuMusic.isPlaying && menuMusic.loop && menuMusic.clip.name == "Rock");
        Assert.Equal("Kills: 12", GameObject.Find("Kills").GetComponent<Text>().text);

        GameObject.Find("Menu").GetComponent<Seleccion>().SetWorld(1);
        GameObject.Find("Menu").GetComponent<Seleccion>().GoTo("Mapa1");
        Assert.True(GameObject.Find("Loading") != null && menuMusic.lastOneShot.name == "Confirm");
        main.LiberaStage = true;
        main.CurrentStage = 2;
        Engine.Run(0.5f);
        Assert.Equal("Mapa1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, main.CurrentWorld);
        Assert.Equal(0, main.KillParcial);
        Engine.Step();

        Assert.True(tachados[0].activeSelf && stars[0].activeSelf && buttonsStages[1].activeSelf);
        Assert.False(dark[0].activeSelf || dark[1].activeSelf || tachados[1].activeSelf || buttons.activeSelf);
        Engine.Run(1.5f);
        Assert.True(tachados[1].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("StagesControlTachado02"));
        Assert.True(dark[2].activeSelf);
        Engine.Run(1.2f);
        Assert.False(dark[2].activeSelf);
        Assert.True(buttons.activeSelf && buttonsStages[2].activeSelf && marker.activeSelf);
        Assert.Equal(2, marker.transform.position.x);
    }

    [Fact]
    public void StarPickedUpShowsOnTheMapAndIsSaved()
    {
        Main main = Loaded();
        main.LiberaStar = true;
        main.CurrentStage = 1;
        main.StagesControlStars[0, 1] = 0;
        SceneManager.LoadScene("Mapa1");
        Engine.Step(2);
        Assert.True(marker.activeSelf && !stars[0].activeSelf);
        Assert.Equal(1, marker.transform.position.x);

        Engine.Run(2.1f);
        Assert.True(stars[0].activeSelf && buttons.activeSelf);
        Assert.False(main.LiberaStar);
        Assert.Equal(1, PlayerPrefs.GetInt("StagesControlStars01"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HiddenControlsShowAfterTheDelayUnlessTheyStayHidden(bool stayHidden)
    {
        StartScene();
        GameObject controls = Inactive("Controles");
        Canvas canvas = controls.AddComponent<Canvas>();
        Add<OcultaControl>(controls, ("ApareceFalse", stayHidden));
        controls.SetActive(true);
        Engine.Run(4.9f);
        Assert.False(canvas.enabled);
        Engine.Run(0.2f);
        Assert.Equal(!stayHidden, canvas.enabled);
    }
}
