// Stand-in for the game's Unity scenes and prefab, which are not in this repository: the menu
// ("GameOver"), the game ("Level") and "Prefabs/Block", built in code with just the objects,
// components and inspector references that the scripts in src/ look up. Art and sound are blank
// placeholders that carry only a name.
using System.Collections.Generic;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("GameOver", Menu);
        Engine.RegisterScene("Level", Level);
        Engine.RegisterPrefab("Prefabs/Block", BlockPrefab);
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component => Obj(name, parent).AddComponent<T>();

    static Image Picture(string name, GameObject parent, string art = null)
    {
        var image = Add<Image>(name, parent);
        image.sprite = art == null ? null : new Sprite { name = art };
        return image;
    }

    static void SpriteHolder(string name, string art, GameObject parent) => Add<SpriteRenderer>(name, parent).sprite = new Sprite { name = art };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Localized(string name, string key, GameObject parent) => Add<LocalizedText>(name, parent).localizedKey = key;

    /// <summary>The sprites the scripts take their sound and music icons from.</summary>
    static void SoundIcons()
    {
        var icons = Obj("Icons");
        SpriteHolder("SoundOnB", "sound_on", icons);
        SpriteHolder("SoundOffB", "sound_off", icons);
        SpriteHolder("SoundOnBM", "music_on", icons);
        SpriteHolder("SoundOffBM", "music_off", icons);
    }

    static void Menu()
    {
        Obj("DataHolder").AddComponent<DataHolder>();
        var logo = Obj("Logo");
        logo.AddComponent<Logo>();
        for (int i = 0; i < 4; i++) Add<Renderer>("Letter" + i, logo);

        var canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        var menu = Add<MenuSystem>("MenuSystem", null);
        menu.menuCanvas = canvas.AddComponent<CanvasGroup>();
        menu.gameObject.AddComponent<AudioSource>().clip = Clip("main_theme");

        var main = Obj("MainLayout", canvas);
        Picture("GameNameLabel", main, "title");
        Picture("GameOverLabel", main, "game_over");
        Picture("Button", main);
        menu.MaxScore = Add<Text>("MaxScore", main);
        menu.LastScore = Add<Text>("LastScore", main);
        menu.SettingsLabel = Add<Text>("SettingsLabel", main);
        menu.ExitLabel = Add<Text>("ExitLabel", main);
        Localized("HowToPlayLabel", "How To Play", main);

        var settings = Obj("SettingsLayout", canvas);
        Picture("SoundOn", settings);
        menu.SoundsLabel = Add<Text>("SoundsLabel", settings);
        Picture("SoundOnMusic", settings);
        menu.MusicLabel = Add<Text>("MusicLabel", settings);
        menu.InfoLabel = Add<Text>("InfoLabel", settings);
        Add<Button>("BackBtnSettings", settings);

        var info = Obj("InfoLayout", canvas);
        menu.InfHeader = Add<Text>("InfHeader", info);
        menu.InfMainTheme = Add<Text>("InfMainTheme", info);
        menu.InfSoundEffects = Add<Text>("InfSoundEffects", info);

        var tutor = Obj("TutorLayout", canvas);
        menu.TutorHeader = Add<Text>("TutorHeader", tutor);
        menu.TutorFirst = Add<Text>("TutorFirst", tutor);
        menu.TutorSecond = Add<Text>("TutorSecond", tutor);
        Add<Button>("BackBtnTutor", tutor);

        var art = Obj("Art");
        SpriteHolder("PlaySprite", "play", art);
        SpriteHolder("ReplaySprite", "replay", art);
        SoundIcons();
    }

    static void Level()
    {
        // 150 pixels a world unit: the pause button at (5, 11.3) is at pixel (990, 1830).
        var camera = Add<Camera>("Main Camera", null);
        camera.orthographicSize = 6.4f;
        camera.transform.position = new Vector3(2, 5.5f, -10);
        Add<AudioSource>("AudioMain", null).clip = Clip("main_theme");
        Add<SpriteRenderer>("StartLabel", null);
        SpriteHolder("StartLabelEng", "start_en", null);
        SpriteHolder("StartLabelRus", "start_ru", null);
        var pauseButton = Obj("PauseButton");
        pauseButton.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "pause" };
        pauseButton.AddComponent<BoxCollider2D>();
        pauseButton.transform.position = new Vector3(5, 11.3f);

        var game = Add<Game>("Game", null);
        game.gameObject.AddComponent<AudioSource>();
        game.DestroyRawSound = Clip("row");
        for (int i = 0; i < 10; i++)
        {
            var part = Obj(i == 7 ? "ScoreLabel" : i == 9 ? "Star" : "Frame" + i, game.gameObject);
            if (i == 7) part.AddComponent<TextMesh>();
            if (i == 9) part.AddComponent<SpriteRenderer>();
        }

        var next = Add<NextBlock>("NextBlock", null);
        next.gameObject.AddComponent<TextMesh>();
        Add<Renderer>("NextCube", next.gameObject);

        var canvas = Obj("PauseMenu");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasGroup>();
        canvas.AddComponent<AudioSource>();
        var pause = canvas.AddComponent<Pause>();
        pause.CongrateSound = Clip("congrats");
        Add<Image>("ImageBg", canvas);

        var main = Obj("MainLayout", canvas);
        game.MenuScoreLabel = Add<Text>("MenuScoreLabel", main);
        game.MenuMaxScoreLabel = Add<Text>("MenuMaxScoreLabel", main);
        pause.SettingsLabel = Add<Text>("SettingsLabel", main);
        pause.ExitLabel = Add<Text>("ExitLabel", main);
        Localized("HowToPlayLabel", "How To Play", main);

        var tutor = Obj("TutorLayout", canvas);
        tutor.AddComponent<CanvasGroup>();
        pause.TutorHeader = Add<Text>("TutorHeader", tutor);
        pause.TutorFirst = Add<Text>("TutorFirst", tutor);
        pause.TutorSecond = Add<Text>("TutorSecond", tutor);
        Add<Button>("BackBtnTutor", tutor);

        var win = Obj("WinLayout", canvas);
        win.AddComponent<CanvasGroup>();
        pause.winHeaderText = Add<Text>("WinHeader", win);
        pause.winText = Add<Text>("WinText", win);
        Picture("ImageEng", win, "congrats_en");
        Picture("ImageRus", win, "congrats_ru");

        var tutorial = Add<Tutorial>("Tutorial", null);
        tutorial.enabled = false;
        tutorial.Game = game;
        var tap = Obj("TutorTap", canvas);
        tutorial.tapTutorText = Add<Text>("TutorText", tap);
        tutorial.closeTutorBtn = Add<Text>("CloseTutorBtn", tap);
        tutorial.SecondStageImage = Picture("SecondStageArrow", tap);
        tutorial.ThirdStageImage = Picture("ThirdStageArrow", tap);
        SpriteHolder("Tap", "tap", tap);
        SpriteHolder("Longtap", "long_tap", tap);
        foreach (var name in new[] { "TapAnim", "TapAnimLine", "TapAnimNumber" }) Add<CanvasRenderer>(name, tap);

        var settings = Obj("SettingsLayout", canvas);
        settings.AddComponent<CanvasGroup>();
        Picture("SoundOn", settings);
        pause.SoundsLabel = Add<Text>("SoundsLabel", settings);
        Picture("SoundOnMusic", settings);
        pause.MusicLabel = Add<Text>("MusicLabel", settings);
        pause.InfoLabel = Add<Text>("InfoLabel", settings);
        Add<Button>("BackBtn", settings);

        var info = Obj("InfoLayout", canvas);
        info.AddComponent<CanvasGroup>();
        pause.DesignedByInfoLabel = Add<Text>("DesignedByInfoLabel", info);
        pause.MainThemeInfoLabel = Add<Text>("MainThemeInfoLabel", info);
        pause.SoundsInfoLabel = Add<Text>("SoundsInfoLabel", info);

        var over = Obj("GameOverLayout", canvas);
        over.AddComponent<CanvasGroup>();
        pause.scoreGameOver = Add<Text>("ScoreGameOver", over);
        Picture("NewRecordEng", over, "new_record_en");
        Picture("NewRecordRus", over, "new_record_ru");
        SoundIcons();
    }

    static GameObject BlockPrefab()
    {
        var block = Obj("Block");
        block.AddComponent<Block>().SplashSound = Clip("splash");
        block.AddComponent<AudioSource>();
        block.AddComponent<Light>();
        block.AddComponent<TextMesh>();
        // Unity's Animator has no stateBehaviours member: there a StateMachineBehaviour sits on a
        // state of an animator controller asset, while here DownCtrl is listed under the state
        // name down_block.
        block.AddComponent<Animator>().stateBehaviours["down_block"] = new List<StateMachineBehaviour> { new DownCtrl() };
        var cube = Obj("Cube", block);
        cube.AddComponent<Renderer>();
        cube.AddComponent<MeshFilter>().mesh = CubeMesh();
        cube.AddComponent<MeshSmoother>().DoSmooth = true;
        return block;
    }

    /// <summary>A unit cube, four corners to a face, as Unity's.</summary>
    static Mesh CubeMesh()
    {
        var vertices = new List<Vector3>();
        var triangles = new List<int>();
        for (int axis = 0; axis < 3; axis++)
            for (int side = -1; side <= 1; side += 2)
            {
                int first = vertices.Count;
                foreach (var (u, v) in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
                {
                    var corner = new float[3];
                    corner[axis] = side * 0.5f;
                    corner[(axis + 1) % 3] = u * 0.5f;
                    corner[(axis + 2) % 3] = v * 0.5f;
                    vertices.Add(new Vector3(corner[0], corner[1], corner[2]));
                }
                triangles.AddRange(new[] { first, first + 1, first + 2, first, first + 2, first + 3 });
            }
        // Only vertices and triangles are set, whereas Unity's built-in cube also carries normals
        // and UVs.
        return new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
    }
}
