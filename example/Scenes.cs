// The game's two scenes, built in code as the engine would load them: 1, the menu, and 2, the game.
// The art is blank Sprite placeholders and the sounds are named AudioClips.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register only records the two builders; SceneManager runs one at the end of the frame that asked
/// for it, after taking the old scene's root objects out, so each builder makes all of its objects
/// afresh.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.Add(1, "Menu", Menu);
        SceneManager.Add(2, "Game", Game);
    }

    static void Menu()
    {
        Make("Main Camera", null, 0, 0).AddComponent<Camera>();
        GameObject music = Make("BGM", null, 0, 0);
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        music.AddComponent<BGM>();

        // Panels and their buttons hang under the root Canvas, so setting a panel inactive also
        // hides its children from GameObject.Find, GameObject.Live and the printed screen.
        Transform canvas = Ui("Canvas", null).transform;
        MainMenu menu = Make("Menu", null, 0, 0).AddComponent<MainMenu>();
        menu.PanelMain = Ui("PanelMain", canvas);
        menu.PanelShop = Ui("PanelShop", canvas);
        menu.SoundOn = Ui("SoundOn", menu.PanelMain.transform);
        menu.SoundOff = Ui("SoundOff", menu.PanelMain.transform);
        menu.ShowAds = Ui("ShowAds", menu.PanelMain.transform);
        TextLang title = Label("Title", menu.PanelMain.transform, "").gameObject.AddComponent<TextLang>();
        title.RusText = "Прыгай!";
        title.EngText = "Jump!";

        Transform shop = menu.PanelShop.transform;
        GameObject look = Ui("SkinMenu", shop);
        look.AddComponent<Image>();
        look.AddComponent<SkinMenu>().skin = Sprites("skin");
        // Three skin buttons cost 0, 150 and 300 (i * 150), and button i matches the sprite named
        // "skin" + i from Sprites.
        for(int i = 0; i < 3; i++)
        {
            SkinBTN button = Ui("Skin" + i, shop).AddComponent<SkinBTN>();
            button.mySkinNumb = i;
            button.myCost = i * 150;
            button.okImg = Ui("Skin" + i + "Tick", button.transform);
            button.DownTextImg = Ui("Skin" + i + "Down", button.transform);
            // TextCost2 and TextCost refer to the same label, once as its Text and once as its
            // GameObject.
            button.TextCost2 = Label("Skin" + i + "Cost", button.DownTextImg.transform, "");
            button.TextCost = button.TextCost2.gameObject;
            button.TextSet = Label("Skin" + i + "Set", button.DownTextImg.transform, "set").gameObject;
        }

        Fons fons = Make("Fons", null, 0, 0).AddComponent<Fons>();
        fons.S1 = Make("S1", null, 0, 0);
        fons.S1.AddComponent<SpriteRenderer>();
        fons.S2 = Make("S2", null, 0, 0);
        fons.S2.AddComponent<SpriteRenderer>();
        fons.time = 0.5f;
        SpawnSacura spawn = Make("SpawnSacura", null, 0, 0).AddComponent<SpawnSacura>();
        spawn.sakura = new GameObject[3];
        // The petals sit at local x -3, 0 and 3 under SpawnSacura and start inactive, so none of
        // their scripts start, and none shows on screen, until something activates them.
        for(int i = 0; i < 3; i++)
        {
            spawn.sakura[i] = Make("Sakura" + i, spawn.transform, i * 3 - 3, 0);
            spawn.sakura[i].AddComponent<SpriteRenderer>();
            spawn.sakura[i].AddComponent<SakuraPos>().posStart = new Vector3(0, i + 1, 0);
            spawn.sakura[i].SetActive(false);
        }
    }

    static void Game()
    {
        // The Rigidbody2D makes Physics2D.Step move the player under gravity; the player starts at
        // y 1 with a 1 by 1 solid box and drops onto StartBoard.
        GameObject player = Make("Player", null, 0, 1);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1, false);
        player.AddComponent<SpriteRenderer>();

        GameObject cam = Make("Main Camera", null, 0, 0);
        cam.AddComponent<Camera>();
        CamFollow follow = cam.AddComponent<CamFollow>();
        follow.Player = player;
        follow.OffsetX = 3;
        // Abyss is the camera's child, so it stays 8 below the camera as the camera follows the
        // player; it is a 60 wide trigger that calls RestartScript when a body's box enters it.
        RestartScript restart = Box(Make("Abyss", cam.transform, 0, -8), 60, 1, true).AddComponent<RestartScript>();
        restart.aud = restart.gameObject.AddComponent<AudioSource>();
        restart.fall = new AudioClip { name = "fall" };

        // StartBoard's top is at -1 + 0.25 = -0.75, so the player comes to rest with its centre at
        // -0.25. FirstBoard's trigger then spans y -0.75 to -0.45, and the resting player's box
        // overlaps it, so landing enters it.
        GameObject board = Box(Make("StartBoard", null, -1, -1), 3, 0.5f, false);
        Box(Make("FirstBoard", board.transform, 0, 0.4f), 3, 0.3f, true).AddComponent<FirstBoard>();

        Transform canvas = Ui("Canvas", null).transform;
        GameManager manager = Make("GameManager", null, 0, 0).AddComponent<GameManager>();
        manager.Player = player;
        manager.MainPanel = Ui("MainPanel", canvas);
        manager.PausePanel = Ui("PausePanel", canvas);
        manager.FallPanel = Ui("FallPanel", canvas);
        manager.Noenternet = Ui("Noenternet", canvas);
        manager.Nomoney = Ui("Nomoney", canvas);
        manager.scoreTextUp1 = Label("Score", manager.MainPanel.transform, "");
        manager.scoreTextUp2 = Label("PauseScore", manager.PausePanel.transform, "");
        manager.scoreTextUp3 = Label("FallScore", manager.FallPanel.transform, "");
        manager.RecordText = Label("Record", manager.FallPanel.transform, "");
        manager.ScoreTextPrev = Label("ScorePrev", manager.MainPanel.transform, "");
        manager.ScoreTextPrev.gameObject.AddComponent<ScorePrevTransform>().step = -55;
        // Five platform prefabs, from 2.5 wide down to 1.7, in steps of 0.2.
        manager.Platforms = new Transform[5];
        for(int i = 0; i < 5; i++)
        {
            manager.Platforms[i] = Platform("Platform" + i, 2.5f - i * 0.2f);
        }
        GameObject coin = Box(Make("Coin", null, 0, 0), 0.6f, 0.6f, true);
        coin.AddComponent<bonus>();
        // AsPrefab takes the coin out of the scene, so it is neither drawn, found nor hit until
        // Instantiate copies it with its components.
        manager.Coin = coin.AsPrefab().transform;

        PlayerJump jump = player.AddComponent<PlayerJump>();
        jump.Player = player;
        jump.P1 = Sprites("ground");
        jump.P2 = Sprites("air");
        jump.jumpForseSlider = Ui("Slider1", manager.MainPanel.transform).AddComponent<Slider>();
        jump.jumpForseSlider2 = Ui("Slider2", manager.MainPanel.transform).AddComponent<Slider>();
        jump.time = 1;
        jump.Jump = new[] { new AudioClip { name = "jump1" }, new AudioClip { name = "jump2" } };
        jump.Fall = new AudioClip { name = "land" };
        // This is the player's only AudioSource, so GetComponent<AudioSource> on the player
        // returns it.
        jump.aud = player.AddComponent<AudioSource>();
    }

    /// <summary>
    /// A solid board with its score trigger, which the player passes on the way in, and its
    /// landing trigger on top.
    /// </summary>
    static Transform Platform(string name, float width)
    {
        // The board's top is 0.25 above its centre. The Top trigger spans 0.25 to 0.55, so a body
        // resting on the board overlaps it. ScoreSet is a thin 8 tall strip left of the board's
        // edge, at x -1.6 for width 2.5.
        GameObject board = Box(Make(name, null, 0, 0), width, 0.5f, false);
        Platform platform = board.AddComponent<Platform>();
        platform.yMin = -1.2f;
        platform.yMax = -0.8f;
        Box(Make("ScoreSet", board.transform, -width / 2 - 0.35f, 3), 0.2f, 8, true).AddComponent<ScoreSetTrigger>();
        Box(Make("Top", board.transform, 0, 0.4f), width, 0.3f, true).AddComponent<PlayerTrigger>();
        // Unlist walks the children too, so ScoreSet and Top leave the scene with the board and
        // are copied with it.
        return board.AsPrefab().transform;
    }

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject obj = new GameObject(name);
        // With a null parent, x and y are world coordinates; otherwise they are offsets from the
        // parent.
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Box(GameObject obj, float width, float height, bool trigger)
    {
        // The box is centred on its object. Trigger boxes are only tested for overlap with bodies'
        // boxes; solid ones are only landed on from above or hit by Linecast.
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return obj;
    }

    static GameObject Ui(string name, Transform parent)
    {
        // The RectTransform puts the object in GameObject.Live<RectTransform>, which Play.Screen
        // prints in creation order.
        GameObject obj = new GameObject(name, typeof(RectTransform));
        obj.transform.parent = parent;
        return obj;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// One blank sprite for each of the three skins.
    /// </summary>
    static Sprite[] Sprites(string name)
    {
        return new[] { new Sprite { name = name + 0 }, new Sprite { name = name + 1 }, new Sprite { name = name + 2 } };
    }
}
