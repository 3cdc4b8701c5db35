// The scenes, built in code as loading them would: objects, components and the inspector's fields.
// There is no art: every object is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.Enums;
using Assets.Scripts.Enums.StateMachines;
using Assets.Scripts.Recipies.HeatableRecipie;
using Assets.Scripts.Recipies.MenuRecipie;
using Assets.Scripts.Recipies.Recipie;
using Assets.Scripts.UI;
using ProBuilder2.Examples;
using UnityEngine;
using UnityEngine.UI;
using static Assets.Scripts.Enums.FoodType;

public static class Scenes
{
    /// <summary>
    /// Each builder runs later, when Engine loads that scene by name; while it runs, Awake is held
    /// back, so every field below is wired before any component wakes.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Kitchen", Kitchen);
        Engine.AddScene("HueCube", () =>
        {
            // With no rotation the camera looks along +z, so from z = -3 it faces the cube at the
            // origin.
            Obj("Camera", null, new Vector3(0, 0, -3)).AddComponent<Camera>();
            Obj("HueCube").AddComponent<HueCube>();
        });
        Engine.AddScene("HighlightNearestFace", () =>
        {
            Obj("Camera").AddComponent<Camera>();
            Obj("HighlightNearestFace").AddComponent<HighlightNearestFace>();
        });
    }

    /// <summary>
    /// localPosition is written after SetParent, so the position given is always relative to the
    /// parent, or world space when parent is null.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, Vector3 position = default)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = position;
        return g;
    }

    static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static T Ui<T>(string name, Transform parent) where T : Component => Obj(name, parent).AddComponent<T>();

    /// <summary>
    /// Only a non-public instance field found on the target's runtime type works; a public or
    /// misspelt field gives null from GetField, and SetValue then throws NullReferenceException.
    /// </summary>
    static void SetField(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
    {
        var c = g.AddComponent<BoxCollider>();
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>A point on the ring around the player, k eighths of a turn to the right.</summary>
    static Vector3 Ring(int k, float distance, float height) =>
        new Vector3((float)Math.Sin(k * Math.PI / 4) * distance, height, (float)Math.Cos(k * Math.PI / 4) * distance);

    /// <summary>
    /// The player stands at the centre with the camera at 1.6 m. Displays stand at eye level and
    /// tables ahead of the held item's drop point, an eighth of a turn apart; the cooking book
    /// hangs just above the camera.
    /// </summary>
    static void Kitchen()
    {
        var food = new Dictionary<FoodType, GameObject>();
        // Builds each food prefab once and caches it, so displays and recipes that name the same
        // FoodType share one prefab; the first call also gives it a Rigidbody, a 0.1 m box
        // collider and a FoodPiece tagged with the type.
        GameObject Food(FoodType type)
        {
            if (!food.TryGetValue(type, out var p))
            {
                food[type] = p = Engine.Prefab(type.ToString());
                p.AddComponent<Rigidbody>();
                Box(p, Vector3.one * 0.1f);
                p.AddComponent<FoodPiece>().foodType = type;
            }
            return p;
        }

        // Each minigame's UI is made as children of its prefab, so an Instantiate copy gets its
        // own bar, images and texts rather than sharing the prefab's.
        var flip3D = Engine.Prefab("BurgerFlip3D");
        flip3D.AddComponent<BurgerFlip3D>().flipImage = Ui<Image>("FlipBar", flip3D.transform);
        Txt("Hint", flip3D.transform, "Swipe left when the bar is half full");
        var flip = Engine.Prefab("BurgerFlip");
        var burgerFlip = flip.AddComponent<BurgerFlip>();
        burgerFlip.waitTime = 2;
        burgerFlip.burgerTimer = Ui<Image>("Timer", flip.transform);
        burgerFlip.burgerImage = Ui<Image>("Burger", flip.transform);
        burgerFlip.flipItText = Txt("FlipIt", flip.transform, "Swipe up to flip!").gameObject;
        burgerFlip.doneText = Txt("Done", flip.transform, "Done!").gameObject;
        // The two prompts start inactive; Spawn copies the active flag, so copies start with them
        // hidden too.
        burgerFlip.flipItText.SetActive(false);
        burgerFlip.doneText.SetActive(false);
        var salami = Engine.Prefab("SalamiCutting");
        salami.AddComponent<SalamiCut>();
        Txt("Hint", salami.transform, "Swipe down to cut the salami");

        // GameManager is the first root made here, and Load wakes roots in creation order, so its
        // Awake runs before those of HudManager and PlayerController.
        var manager = Obj("GameManager").AddComponent<GameManager>();
        // Three metres ahead of the player's camera at eye height 1.6, as a child of the manager
        // at the origin.
        Obj("MainMenuAnimation", manager.transform, new Vector3(0, 1.6f, 3)).AddComponent<Meme>();
        // currentState is non-public, so it is set by reflection; this happens before any Awake,
        // since none runs until the builder returns.
        SetField(manager, "currentState", GameStates.lobby);
        manager.menuRecipies.Add(new MenuRecipie { menuRecipieName = "Burger", excpectedRecipie = CompleteBurger });
        manager.menuRecipies.Add(new MenuRecipie { menuRecipieName = "Cheeseburger", Reward = 2, excpectedRecipie = CheeseBurger });
        // Every cooking-book recipe takes exactly two ingredients; the Cheeseburger one uses the
        // finished burger as its first.
        Recipie Book(string name, FoodType a, FoodType b, FoodType result) =>
            new Recipie { receptNaam = name, benodigdeIngredienten = new List<FoodType> { a, b }, resultPrefab = Food(result) };
        manager.kookBoekRecipies.Add(Book("Burger", BurgerBun, MeatBurger, CompleteBurger));
        manager.kookBoekRecipies.Add(Book("Cheeseburger", CompleteBurger, Kaas, CheeseBurger));
        HeatableRecipie Heat(FoodType raw, FoodType done, FoodType burnt, GameObject minigame) => new HeatableRecipie
        { name = raw.ToString(), requirment = raw, succesPrefab = Food(done), FailedPrefab = Food(burnt), minigamePrefab = minigame };
        manager.heatingRecipies.Add(Heat(RawBurger, MeatBurger, BurnedBurger, flip3D));
        manager.heatingRecipies.Add(Heat(RawArmadilloBurger, ArmadilloBurger, BurntArmadilloBurger, flip));
        // FoodType.SalamiCut is qualified because a SalamiCut component type is also in scope; the
        // failed prefab is the same cached Salami prefab as the raw one.
        manager.heatingRecipies.Add(Heat(Salami, FoodType.SalamiCut, Salami, salami));

        var hud = Obj("HudManager").AddComponent<HudManager>();
        var h = hud.transform;
        hud.MainMenuHud = Obj("MainMenu", h);
        Txt("Title", hud.MainMenuHud.transform, "Kitchen");
        // One credits object, at the HUD root, is shared by HudManager and by the menu's
        // controller below.
        hud.creditsPanel = Txt("Credits", h, "Made by the kitchen crew").gameObject;
        hud.HighScorePanel = Obj("HighScores", hud.MainMenuHud.transform);
        hud.ScoresPanelChilds = new List<ScoreMenu>();
        // Three high-score rows, Name1/Score1 to Name3/Score3, each a pair of empty texts.
        for (int i = 1; i <= 3; i++)
            hud.ScoresPanelChilds.Add(new ScoreMenu
            {
                PlayerNameUI = Txt("Name" + i, hud.HighScorePanel.transform).gameObject,
                PlayerScoreUI = Txt("Score" + i, hud.HighScorePanel.transform).gameObject,
            });
        var menu = hud.MainMenuHud.AddComponent<MenuController>();
        menu.creditsPanel = hud.creditsPanel;
        menu.exitPanel = Txt("ExitPanel", hud.MainMenuHud.transform, "Quit?").gameObject;
        menu.exitPanel.SetActive(false);

        hud.GameOverMenu = Obj("GameOverMenu", h);
        hud.GameOverMenu.AddComponent<GameOver>();
        hud.GameOverPlayerName = Ui<InputField>("PlayerName", hud.GameOverMenu.transform).gameObject;
        hud.GameOverErrorText = Txt("ErrorText", hud.GameOverMenu.transform).gameObject;
        // A non-public field, so it is set by reflection like currentState.
        SetField(hud, "GameOverScoreText", Txt("ScoreText", hud.GameOverMenu.transform));

        hud.playHud = Obj("PlayHud", h);
        var info = hud.playHud.AddComponent<GameInfoUpdate>();
        info.TimeText = Txt("TimeText", hud.playHud.transform);
        info.PointsText = Txt("PointsText", hud.playHud.transform);
        hud.clockPointer = Obj("ClockPointer", hud.playHud.transform).transform;
        hud.normalCursor = Txt("NormalCursor", hud.playHud.transform, "+").gameObject;
        hud.foundObjectCursor = Txt("FoundCursor", hud.playHud.transform, "( )").gameObject;
        hud.dropObjectCursor = Txt("DropCursor", hud.playHud.transform, "v").gameObject;
        hud.cantDropObjectCursor = Txt("CantDropCursor", hud.playHud.transform, "x").gameObject;
        hud.pauseHud = Txt("PauseMenu", h, "Paused").gameObject;

        // One Settings object serves as both the HUD's settings screen and the menu's settings
        // panel.
        hud.SettingsHud = menu.SettingsPanel = Obj("Settings", h);
        var settings = hud.SettingsHud.AddComponent<SettingsController>();
        var s = hud.SettingsHud.transform;
        settings.d_quality = Ui<Dropdown>("Quality", s);
        settings.d_quality_text = Txt("QualityText", s);
        settings.d_Resolution = Ui<Dropdown>("Resolution", s);
        settings.d_Resolution_text = Txt("ResolutionText", s);
        settings.vSyncToggle = Ui<Toggle>("VSync", s);
        // The sliders and their texts are paired by index: 0 is sensitivity, 1 is field of view.
        settings.sliderValue = new[] { Ui<Slider>("Sensitivity", s), Ui<Slider>("FieldOfView", s) };
        settings.sliderValueText = new[] { Txt("SensitivityText", s), Txt("FieldOfViewText", s) };

        hud.TutorialImages = new List<GameObject>
        {
            Txt("Tutorial1", h, "Take food from a display with the left mouse button; click again to drop it").gameObject,
            Txt("Tutorial2", h, "Combine on the cutting board, cook on the heater, serve the order on the plate").gameObject,
        };

        var player = Obj("Player").AddComponent<PlayerController>();
        // A child of the player at eye height 1.6, so the body's turn carries the view with it.
        player.owningCamera = Obj("Camera", player.transform, new Vector3(0, 1.6f, 0)).AddComponent<Camera>();

        // Displays take ring slots 1, 2, 3, 5 and 6 at 0.7 m and eye height, leaving 0, 4 and 7
        // for the tables; Salami at slot 5, for instance, sits at about (-0.49, 1.6, -0.49),
        // behind on the left.
        foreach (var (type, ring) in new[] { (BurgerBun, 1), (RawBurger, 2), (Kaas, 3), (Salami, 5), (RawArmadilloBurger, 6) })
        {
            var display = Obj(type + "Display", null, Ring(ring, 0.7f, 1.6f));
            Box(display, Vector3.one * 0.2f);
            display.AddComponent<FoodItemDisplay>().ObjectToSpawn = Food(type);
        }

        // The table's 1.3 m box is centred at 0.65, so it spans 0 to 1.3; the station's centre at
        // local 0.775 puts its 0.25 m trigger from 1.3 to 1.55, on the tabletop.
        GameObject Station(string name, int ring)
        {
            var table = Obj(name + "Table", null, Ring(ring, 0.9f, 0.65f));
            Box(table, new Vector3(0.4f, 1.3f, 0.4f));
            var station = Obj(name, table.transform, new Vector3(0, 0.775f, 0));
            // A trigger, so the player's look ray, which ignores triggers, stops at the solid
            // table below instead.
            Box(station, new Vector3(0.4f, 0.25f, 0.4f), true);
            return station;
        }
        // Cutting board straight ahead, heater straight behind, plate ahead to the left.
        Station("SnijPlaat", 0).AddComponent<SnijPlaat>();
        Station("Heater", 4).AddComponent<Heater>();
        var plateObject = Station("DinnerPlate", 7);
        var plate = plateObject.AddComponent<DinnerPlate>();
        plate.doneSound = plateObject.AddComponent<AudioSource>();
        plate.picker = plateObject.AddComponent<RecepiePicker>();
        plate.picker.RecipieSheet = Txt("OrderText", plateObject.transform);

        var kookBoek = Engine.Prefab("KookBoek").AddComponent<KookBoek>();
        kookBoek.Name1 = Txt("Name", kookBoek.transform);
        kookBoek.Name2 = Txt("Ingredient1", kookBoek.transform);
        kookBoek.Name3 = Txt("Ingredient2", kookBoek.transform);
        // Centred 0.25 above the 1.6 m camera, so its 0.2 m box spans 1.75 to 1.95 and is reached
        // by looking straight up.
        var book = Obj("CookingBook", null, new Vector3(0, 1.85f, 0));
        Box(book, Vector3.one * 0.2f);
        // toSpawn holds the book prefab with its name and ingredient texts; the prefab itself is
        // never in the scene.
        book.AddComponent<CookingBookItem>().toSpawn = kookBoek.gameObject;
    }
}
