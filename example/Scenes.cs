// The scenes, built in code as the editor would have saved them (blank placeholder sprites, named placeholder
// sounds), the Resources prefabs, and the game's data: monsters, unlock tree, shop items.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each scene name is tied to a builder method; "ITWUS" builds only the camera.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("Game", Game);
        Engine.RegisterScene("ITWUS", MainCamera);
        Engine.RegisterResource("LineLeaderBoard", Engine.Prefab(() =>
        {
            // A leaderboard row: name, level (with an icon under it) and score texts, all empty
            // until filled.
            var row = Ui("LineLeaderBoard", null);
            Label("Nick", row.transform);
            Picture("Icon", Label("Levels", row.transform).transform, "level");
            Label("Score", row.transform);
            return row;
        }));
        Engine.RegisterResource("MultiplayerPanel", Engine.Prefab(() =>
        {
            var panel = Ui("MultiplayerPanel", null);
            panel.AddComponent<Canvas>();
            panel.AddComponent<MultiplayerPanel>();
            // The leaderboard writes into the "Table" child of the panel.
            panel.AddComponent<MultiplayerLeaderboard>().textTable = Ui("Table", panel.transform);
            return panel;
        }));
        Engine.RegisterResource("ShopUI", Engine.Prefab(() =>
        {
            var root = Ui("ShopUI", null);
            root.AddComponent<Canvas>();
            var shop = root.AddComponent<ShopUI>();
            // The shop window starts hidden; the gold label and item container sit inside it.
            shop.mainWindow = Ui("ShopWindow", root.transform, false).GetComponent<RectTransform>();
            shop.currentGold = Label("Gold", shop.mainWindow);
            shop.itemsContainer = Ui("Items", shop.mainWindow).GetComponent<RectTransform>();
            shop.success = new AudioClip("success");
            shop.error = new AudioClip("error");
            // Prefab for one shop item entry; the shop keeps the ShopItemButton component rather
            // than the object.
            shop.shopItemButtonPrefab = Engine.Prefab(() =>
            {
                var go = Ui("ShopItemButton", null);
                var b = go.AddComponent<ShopItemButton>();
                b.icon = Picture("Icon", go.transform, null);
                b.nameText = Label("Name", go.transform);
                b.priceText = Label("Price", go.transform);
                b.buyButton = Press("Buy", go.transform, null);
                return go;
            }).GetComponent<ShopItemButton>();
            return root;
        }));
    }

    /// <summary>
    /// Every UI object gets a RectTransform; SetParent with false keeps local layout values instead
    /// of world position, and active false is used for panels hidden at start.
    /// </summary>
    static GameObject Ui(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        var label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent, string sprite)
    {
        var image = Ui(name, parent).AddComponent<Image>();
        // A null sprite name gives an image without a sprite, which Show prints as "-".
        image.sprite = sprite == null ? null : new Sprite(sprite);
        return image;
    }

    static Button Press(string name, Transform parent, UnityAction onClick)
    {
        var button = Ui(name, parent).AddComponent<Button>();
        // A null listener leaves the button unwired, so callers can add their own, as the follow
        // and more-apps buttons do.
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A parentless object named after its role, carrying one component.
    /// </summary>
    static T Root<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void MainCamera()
    {
        // An orthographic size of 5 spans 10 world units vertically; the camera sits at z -10, in
        // front of objects at z 0.
        var camera = Root<Camera>("Main Camera");
        camera.orthographicSize = 5f;
        camera.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>Ids 0-3 form the unlock tree; 10-12 are unlocked by the shop.</summary>
    static MonsterInfo[] Monsters()
    {
        // Arguments are id, type, weight, speed, DNA cost and fusion cost; ids 0-3 use fusion
        // costs 0 to 6, the shop ones 10-12 use 8 to 10.
        return new[] { Monster(0, 0, 5, 1.5f, 5, 0), Monster(1, 1, 8, 1.2f, 8, 3), Monster(2, 1, 6, 1.8f, 7, 3), Monster(3, 2, 12, 1f, 12, 6),
            Monster(10, 2, 10, 1.4f, 10, 8), Monster(11, 3, 14, 1.2f, 14, 9), Monster(12, 3, 16, 1f, 16, 10) };
    }

    static MonsterInfo Monster(int id, int type, int weight, float speed, int dna, int fusion)
    {
        // dnaPerKill is half the DNA cost in integer division (7 gives 3); every monster waits 2 s
        // to spawn and gets sprites named by id, such as "icon3", "monster3a" and "monster3b".
        return new MonsterInfo { id = id, type = type, weight = weight, moveSpeed = speed, DNACost = dna, dnaPerKill = dna / 2, fusionCost = fusion, spawnDelay = 2f,
            icon = new Sprite("icon" + id), anim = new[] { new Sprite("monster" + id + "a"), new Sprite("monster" + id + "b") } };
    }

    /// <summary>Indexed by monster id: 1 and 2 open after 0, 3 after both 1 and 2.</summary>
    static MonsterNode[] Nodes()
    {
        // Thirteen nodes, so the array index equals the id up to 12; ids 4-9 get nodes but no
        // monsters, and every node starts with no parents.
        var nodes = Enumerable.Range(0, 13).Select(i => new MonsterNode { id = i, parents = new int[0] }).ToArray();
        nodes[1].parents = new[] { 0 };
        nodes[2].parents = new[] { 0 };
        nodes[3].parents = new[] { 1, 2 };
        return nodes;
    }

    static MonsterManager Manager()
    {
        // Shared by both scenes; Game adds the world, sounds, effects and prefab on top of this.
        var manager = Root<MonsterManager>("MonsterManager");
        manager.monsters = Monsters();
        manager.nodes = Nodes();
        return manager;
    }

    static void Menu()
    {
        // Builds the menu scene: a camera, one canvas holding MainMenu, the laboratory and every
        // panel, and the root objects the menu works with.
        MainCamera();
        var canvas = Ui("MainMenu", null);
        canvas.AddComponent<Canvas>();
        var menu = canvas.AddComponent<MainMenu>();
        // On the canvas, which stays active, so the laboratory starts with the menu.
        var lab = canvas.AddComponent<Laboratory>();
        // Both login and the internet requirement are switched on.
        menu.login = menu.requireInternet = true;
        Transform c = canvas.transform;

        // The Init panel is active at start and its Confirm button goes through BackButton; the
        // other panels start hidden.
        menu.initPanel = Ui("Init", c);
        menu.notify = Label("Notice", menu.initPanel.transform);
        menu.confirmButton = Press("Confirm", menu.initPanel.transform, menu.BackButton).gameObject;

        menu.mainPanel = Ui("Main", c, false);
        Transform main = menu.mainPanel.transform;
        Press("Play", main, menu.PlayButton);
        Press("Multiplayer", main, menu.MultiplayerButton);
        Press("Profile", main, menu.AchievementsButton);
        Press("Shop", main, menu.ShopButton_OnClick);
        Press("Leaderboard", main, menu.LeaderboardButton_OnClick);
        Press("Settings", main, menu.SettingsButton);
        menu.exitButton = Press("Quit", main, menu.ExitButton);
        // The OpenURL component is added after the button is made, so its OnClick is wired
        // separately.
        menu.followUsButton = Press("FollowUs", main, null).gameObject.AddComponent<OpenURL>();
        menu.followUsButton.GetComponent<Button>().onClick.AddListener(menu.followUsButton.OnClick);
        menu.moreAppsButton = Press("MoreApps", main, null).gameObject.AddComponent<OpenURL>();
        menu.moreAppsButton.GetComponent<Button>().onClick.AddListener(menu.moreAppsButton.OnClick);

        menu.settingsPanel = Ui("Settings", c, false);
        Press("Back", menu.settingsPanel.transform, menu.BackButton);
        menu.levelsPanel = Ui("Levels", c, false);
        Press("Back", menu.levelsPanel.transform, menu.BackButton);
        menu.exitPanel = Ui("Exit", c, false);
        Label("Question", menu.exitPanel.transform, "Quit the game?");
        Press("Yes", menu.exitPanel.transform, menu.ExitButton);
        Press("No", menu.exitPanel.transform, menu.BackButton);

        menu.loadingPanel = Ui("Loading", c, false);
        // The loader is its own root object, while its bar and text live in the Loading panel.
        var loader = Root<LevelLoader>("LevelLoader");
        loader.loadingBar = Picture("Fill", Ui("Bar", menu.loadingPanel.transform).transform, "bar");
        loader.loadingText = Label("LoadingText", menu.loadingPanel.transform, "Loading");

        menu.socialPanel = Ui("Social", c, false);
        Press("Facebook", menu.socialPanel.transform, menu.FBButton_OnClick);
        Press("Email", menu.socialPanel.transform, menu.EmailButton_OnClick);
        Press("Skip", menu.socialPanel.transform, menu.BackButton);
        menu.emailPanel = Ui("Email", c, false);
        menu.emailInputField = Ui("EmailField", menu.emailPanel.transform).AddComponent<InputField>();
        Press("Confirm", menu.emailPanel.transform, menu.ConfirmEmailButton_OnClick);
        Press("Back", menu.emailPanel.transform, menu.BackButton);

        menu.laboratoryPanel = Ui("Laboratory", c, false);
        Transform l = menu.laboratoryPanel.transform;
        var locked = new Sprite("locked");
        var needBuy = new Sprite("needbuy");
        // One lab button per monster in Monsters() order, named "Monster" plus the id; all share
        // the same locked and need-buy sprites.
        lab.buttons = Monsters().Select(m =>
        {
            var button = Picture("Monster" + m.id, l, "slot").gameObject.AddComponent<MonsterLabButton>();
            button.id = m.id;
            button.monsterIcon = Picture("Icon", button.transform, null);
            button.selectImage = Picture("Selected", button.transform, "selected");
            button.lockedSprite = locked;
            button.needBuySprite = needBuy;
            return button;
        }).ToArray();
        lab.preview = Ui("Preview", l).AddComponent<MonsterPreview>();
        lab.preview.icon = Picture("Icon", lab.preview.transform, null);
        // A two-frame idle animation at 4 fps whose frame slots start empty.
        lab.preview.icon.gameObject.AddComponent<ImageAnimator>().animations = new[]
        {
            new SpriteAnimator.Animation { name = "Idle", fps = 4f, frames = new Sprite[2] }
        };
        lab.preview.klass = Label("Class", lab.preview.transform);
        lab.preview.speed = Label("Speed", lab.preview.transform);
        lab.preview.weight = Label("Weight", lab.preview.transform);
        lab.preview.dna = Label("DNA", lab.preview.transform);
        lab.buyButton = Press("Buy", l, null);
        lab.selectButton = Press("Select", l, null);
        lab.fusionBar = Picture("FusionBar", l, "fusion");
        // Up to three monsters can be chosen; chosen buttons use green, the rest white.
        lab.maxMonsters = 3;
        lab.selectedColor = Color.green;
        lab.unselectColor = Color.white;
        lab.select = new AudioClip("select");
        lab.error = new AudioClip("error");
        lab.buy = new AudioClip("buy");
        Press("Play", l, menu.PlayButton);
        Press("Back", l, menu.BackButton);

        // The custom shop sits on the canvas and stays active, but its window starts hidden until
        // the laboratory's OpenCustomShop button shows it.
        var custom = Ui("CustomShop", c).AddComponent<CustomShop>();
        Press("OpenCustomShop", l, custom.ShowShopWindow);
        custom.shopWindow = Ui("CustomShopWindow", custom.transform, false);
        custom.goldText = Label("Gold", custom.shopWindow.transform);
        custom.container = Ui("Items", custom.shopWindow.transform).GetComponent<RectTransform>();
        custom.success = new AudioClip("success");
        custom.error = new AudioClip("error");
        // Four items: 3 fusion for 50 gold, monster 12 for 200 gold (once), 100 gold per ad up to
        // 300, and 1000 gold as a consumable in-app product with the same store id on each
        // platform.
        custom.items = new[]
        {
            new CustomShopItem { id = "CustomFusion", description = "3 fusion", cost = 50, paymentType = CustomShopItemPaymentType.GOLD, type = CustomShopItemType.FUSION, count = 3 },
            new CustomShopItem { id = "CustomMonster", description = "Monster 12", cost = 200, paymentType = CustomShopItemPaymentType.GOLD, type = CustomShopItemType.MONSTER, count = 1, maxCount = 1, monsterID = 12 },
            new CustomShopItem { id = "CustomGoldAds", description = "100 gold", paymentType = CustomShopItemPaymentType.ADS, type = CustomShopItemType.GOLD, count = 100, maxCount = 300 },
            new CustomShopItem { id = "CustomGoldInApp", description = "1000 gold", cost = 2, paymentType = CustomShopItemPaymentType.INAPP, type = CustomShopItemType.GOLD, count = 1000,
                inappIds = new CustomShopItemIDs { id = "gold1000", googleID = "gold1000", appleID = "gold1000", type = ProductType.Consumable } }
        };
        // Prefab for one custom shop entry; its Buy button also carries an Image, set to one of
        // the gold, ads or in-app sprites.
        custom.buttonPrefab = Engine.Prefab(() =>
        {
            var go = Ui("CustomShopButton", null);
            var b = go.AddComponent<CustomShopButton>();
            b.icon = Picture("Icon", go.transform, null);
            b.description = Label("Description", go.transform);
            b.costText = Label("Cost", go.transform);
            b.buyButton = Press("Buy", go.transform, null);
            b.buttonIcon = b.buyButton.gameObject.AddComponent<Image>();
            b.goldButton = new Sprite("gold");
            b.adsButton = new Sprite("ads");
            b.inappButton = new Sprite("inapp");
            return go;
        }).GetComponent<CustomShopButton>();

        // A separate root; the ProfileWindow child gets its own Canvas because
        // AchievementsUI.Awake reads that Canvas and hides the window.
        var achievements = Ui("Achievements", null).AddComponent<AchievementsUI>();
        var profile = Ui("Profile", achievements.transform).AddComponent<ProfileWindow>();
        profile.gameObject.AddComponent<Canvas>();
        achievements.profileWindow = profile;
        profile.playerNameField = Ui("PlayerName", profile.transform).AddComponent<InputField>();
        // Finishing an edit of the name field calls OnEndEditPlayerName.
        profile.playerNameField.onEndEdit.AddListener(profile.OnEndEditPlayerName);
        profile.playerLvlField = Label("Level", profile.transform);
        profile.playerGoldField = Label("Gold", profile.transform);
        profile.playerXPBar = Picture("XPBar", profile.transform, "xp");
        profile.achievementsContainer = Ui("Rows", profile.transform);
        profile.achievementPrefab = Engine.Prefab(() =>
        {
            var row = Ui("Achievement", null).AddComponent<AchievementPanel>();
            row.nameText = Label("Name", row.transform);
            row.progressText = Label("Progress", row.transform);
            row.progressBar = Picture("Bar", row.transform, "progress");
            row.doneMark = Picture("Done", row.transform, "done").gameObject;
            return row.gameObject;
        }).GetComponent<AchievementPanel>();

        // The menu's manager gets only the monster data and unlock tree.
        Manager();
        var shop = Root<Shop>("Shop");
        shop.gameObject.AddComponent<ShopListener>();
        shop.useSharing = false;
        // Sharing is off, though one item is paid by sharing; the three "Unit" items are named
        // after monsters 10 to 12 and can be bought once each.
        shop.items = new List<ShopItem>
        {
            new ShopItem { id = "GoldInApp1", name = "500 gold", paymentType = ShopItemPaymentType.INAPP, buyCount = 500 },
            new ShopItem { id = "GoldInApp2", name = "50 gold for a post", paymentType = ShopItemPaymentType.SHARING, buyCount = 50 },
            new ShopItem { id = "GoldAds", name = "50 gold for a video", paymentType = ShopItemPaymentType.VIDEOADS, buyCount = 50 },
            new ShopItem { id = "10Resource", name = "A tenth of the fusion", paymentType = ShopItemPaymentType.GOLD, price = 50, buyCount = 1 },
            new ShopItem { id = "FullResource", name = "Full fusion", paymentType = ShopItemPaymentType.GOLD, price = 150, buyCount = 1 },
            new ShopItem { id = "Unit1", name = "Monster 10", paymentType = ShopItemPaymentType.GOLD, price = 300, buyCount = 1, maxCount = 1 },
            new ShopItem { id = "Unit2", name = "Monster 11", paymentType = ShopItemPaymentType.GOLD, price = 400, buyCount = 1, maxCount = 1 },
            new ShopItem { id = "Unit3", name = "Monster 12", paymentType = ShopItemPaymentType.GOLD, price = 500, buyCount = 1, maxCount = 1 }
        };
        // AppInfo keeps its first copy across scenes, so the copy made when Menu loads again
        // destroys itself.
        var info = Root<AppInfo>("AppInfo");
        info.FacebookPublicUrl = "https://facebook.example/monsterlab";
        info.AccountUrl = "https://apps.example/monsterlab-maker";
        info.AppUrl = "https://apps.example/monsterlab";
        Root<AudioSource>("SoundPlayer").gameObject.AddComponent<SoundPlayer>();
        Root<AppUsers>("AppUsers");
        Root<AdsManager>("AdsManager");
        Root<Sharing>("Sharing");
        Root<SharingUI>("SharingUI");
        Root<NotificationDebug>("NotificationDebug").icon = new Sprite("bell");
    }

    static void Game()
    {
        // Builds the game scene: background, two laboratories facing each other, the game canvas
        // with its controllers, and the monster and bonus spawners.
        MainCamera();
        var background = Root<SpriteRenderer>("Background");
        // A 10 by 10 background sprite that AutoStretchSprite is given to fit.
        background.sprite = new Sprite("background", 10f, 10f);
        background.gameObject.AddComponent<AutoStretchSprite>();
        var world = new GameObject("World");
        // Player at x -7 on team 0, enemy at x 7 on team 1; each is set as the other's opponent,
        // the player driven by touch input and the enemy by the AI with 4 monsters.
        Laborant player = Lab("PlayerLab", world.transform, -7f, 0), enemy = Lab("EnemyLab", world.transform, 7f, 1);
        player.opponent = enemy;
        enemy.opponent = player;
        player.gameObject.AddComponent<LaborantUserControl>();
        enemy.gameObject.AddComponent<LaborantAI>().awalableMonstersCount = 4;

        var canvas = Ui("GameUI", null);
        canvas.AddComponent<Canvas>();
        Transform c = canvas.transform;
        player.overlayIcon = Picture("PlayerHit", c, "hit");
        enemy.overlayIcon = Picture("EnemyHit", c, "hit");
        var game = canvas.AddComponent<GameController>();
        game.player = player;
        game.notify = Label("TapHint", c, "Tap your spawn area to start").gameObject;
        game.levelText = Label("LevelText", c);
        game.findPanel = Ui("FindPanel", c, false);
        game.findText = Label("FindText", game.findPanel.transform);
        var menu = canvas.AddComponent<GameMenu>();
        // The end panel is active when the scene is built.
        menu.endPanel = Ui("EndPanel", c);
        Transform end = menu.endPanel.transform;
        menu.endTitle = Label("Title", end);
        // These result labels belong to GameController but live inside the end panel.
        game.kMonsters = Label("Killed", end);
        game.lMonsters = Label("Lost", end);
        game.cDNA = Label("DNA", end);
        game.cFusion = Label("Fusion", end);
        game.gTime = Label("Time", end);
        Press("Replay", end, menu.ReplayButton);
        Press("Menu", end, menu.MenuButton);
        var bars = canvas.AddComponent<GameUI>();
        bars.lab1 = player;
        bars.lab2 = enemy;
        bars.substanceBar1 = Picture("PlayerSubstance", c, "substance");
        bars.substanceBar2 = Picture("EnemySubstance", c, "substance");
        bars.DNABar = Picture("DNABar", c, "dna");
        bars.FusionBar = Picture("FusionBar", c, "fusion");
        var selector = Ui("MonsterSelector", c).AddComponent<MonsterSelector>();
        // The selector's buttons go under its own transform, and its list starts empty.
        selector.container = selector.transform;
        selector.buttons = new List<Button>();
        selector.selectColor = Color.green;
        selector.unselectColor = Color.white;
        // The prefab keeps a Button added to its root, next to the Image added first.
        selector.buttonPrefab = Engine.Prefab(() =>
        {
            var go = Ui("MonsterButton", null);
            go.AddComponent<Image>();
            var b = go.AddComponent<MonsterButton>();
            b.icon = Picture("Icon", go.transform, null);
            b.overlayImage = Picture("Overlay", go.transform, null);
            b.dnaCost = Label("Cost", go.transform);
            return go;
        }).AddComponent<Button>();
        Ui("Notifications", c).AddComponent<NotifySpawner>();

        var manager = Manager();
        manager.world = world.transform;
        manager.spawnSound = new AudioClip("spawn");
        manager.spawnParticles = Particles("SpawnEffect");
        manager.monsterPrefab = Engine.Prefab(() =>
        {
            // Spawned monsters are tagged "Monster" and carry a renderer, an animator and their
            // death effect and sound.
            var go = new GameObject("Monster") { tag = "Monster" };
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<SpriteAnimator>();
            var m = go.AddComponent<Monster>();
            m.destroyParticles = Particles("DeathEffect");
            m.destroySound = new AudioClip("death");
            return go;
        }).GetComponent<Monster>();
        // The bonus spawner gets one prefab for DNA and one for fusion.
        var bonuses = Root<BonusSpawner>("BonusSpawner");
        bonuses.dna = BonusPrefab("DNABonus", Bonus.BonusType.DNA);
        bonuses.fusion = BonusPrefab("FusionBonus", Bonus.BonusType.FUSION);
    }

    /// <summary>A laboratory: its base collider (tagged Base) and, towards the middle, its spawn area (tagged Spawn).</summary>
    static Laborant Lab(string name, Transform world, float x, int team)
    {
        // The base is a 2 by 10 collider tagged "Base"; the player's spans x -8 to -6.
        var go = new GameObject(name) { tag = "Base" };
        go.transform.SetParent(world, false);
        go.transform.localPosition = new Vector3(x, 0f);
        go.AddComponent<BoxCollider2D>().size = new Vector2(2f, 10f);
        var area = new GameObject("SpawnArea") { tag = "Spawn" };
        area.transform.SetParent(go.transform, false);
        // The spawn area is offset 2.6 towards the middle: the player's centre is at -4.4 and, 2.8
        // wide, covers -5.8 to -3.0; the enemy's is mirrored at 4.4.
        area.transform.localPosition = new Vector3(team == 0 ? 2.6f : -2.6f, 0f);
        var lab = go.AddComponent<Laborant>();
        lab.spawnArea = area.AddComponent<BoxCollider2D>();
        lab.spawnArea.size = new Vector2(2.8f, 10f);
        lab.team = team;
        // self is set to the laborant itself.
        lab.self = lab;
        // Each laboratory holds up to 100 substance and 50 DNA.
        lab.maxSubstance = 100;
        lab.maxDNA = 50;
        return lab;
    }

    static ParticleSystem Particles(string name)
    {
        // A prefab whose only component is a ParticleSystem.
        return Engine.Prefab(() => new GameObject(name)).AddComponent<ParticleSystem>();
    }

    static Bonus BonusPrefab(string name, Bonus.BonusType type)
    {
        return Engine.Prefab(() =>
        {
            var go = new GameObject(name) { tag = "Bonus" };
            go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
            go.AddComponent<BoxCollider2D>().isTrigger = true;
            var bonus = go.AddComponent<Bonus>();
            bonus.type = type;
            bonus.collectSound = new AudioClip("collect");
            // The Sparkle object is the bonus's only child, so GetChild(0) reaches it; its
            // particles live 0.5 s.
            new GameObject("Sparkle").transform.SetParent(go.transform, false);
            go.transform.GetChild(0).gameObject.AddComponent<ParticleSystem>().startLifetime = 0.5f;
            return go;
        }).GetComponent<Bonus>();
    }
}
