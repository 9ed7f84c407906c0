// The scenes the game loads, built from the game's own classes: engine scenes are not written as asset
// files, so these builders stand for them. Art is blank placeholder sprites and sound is silent clips,
// each named for what it stands for.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    // A 1366 x 768 screen and the scenes "Intro", "Menu" and "Fishes"
    public static void Register()
    {
        // The screen is set before any scene is built. In integer arithmetic 1366 * 9 / 16 is 768,
        // which is not more than the height, so AspectUtility's 16:9 area is the whole screen with
        // both offsets 0.
        Host.SetScreen(1366, 768);
        // Each name is what LoadScene looks up; Program starts with "Intro". Adding a builder
        // under a name already used replaces the earlier builder.
        Host.AddScene("Intro", BuildIntro);
        Host.AddScene("Menu", BuildMenu);
        Host.AddScene("Fishes", BuildFishes);
    }

    static void BuildIntro()
    {
        MakeCamera();
        GameObject intro = Make("Intro", "Untagged", 0, 0);
        //SolidColor's 100 x 100 sprite over the whole screen
        intro.transform.localScale = new Vector3(13.66f, 7.68f, 1);
        intro.AddComponent<SolidColor>();
        Fade fade = intro.AddComponent<Fade>();
        fade.autoStart = true;
        fade.curve = AnimationCurve.Linear(0, 0, 1, 1);
        fade.delay = 1;
        fade.time = 2;
        intro.AddComponent<JumpToMenu>();
    }

    static void BuildMenu()
    {
        MakeCamera();
        // The buttons sit 70 units apart (90, 20, -50, -120) and each box is 60 high, so the boxes
        // leave 10-unit gaps and never overlap; each covers x from -120 to 120.
        Menu menu = Make("Menu", "Untagged", 0, 0).AddComponent<Menu>();
        menu.playButton = MakeButton("Play", 90);
        menu.tutorialButton = MakeButton("Tutorial", 20);
        menu.creditsButton = MakeButton("Credits", -50);
        menu.exitButton = MakeButton("Exit", -120);
        menu.exitButton.gameObject.AddComponent<StandaloneOnly>();

        menu.credits = Make("credits", "Untagged", 0, -250);
        menu.credits.AddComponent<Credits>();
        // It is deactivated while the scene is still being built, so the wake after building skips
        // it and its Credits component gets no Awake at load.
        menu.credits.SetActive(false);

        menu.loading = Make("loading", "Untagged", 0, -300);
        TextAnimation animation = menu.loading.AddComponent<TextAnimation>();
        animation.frames = new List<string> { "Loading", "Loading.", "Loading..", "Loading..." };
        animation.delay = 0.25f;
        // As with credits, loading starts inactive and its TextAnimation is not woken at load.
        menu.loading.SetActive(false);
    }

    static void BuildFishes()
    {
        MakeCamera();

        GameObject playerObject = Make("Player", "Player", 0, 0);
        // Initialize is added before Player, and the host wakes and messages an object's
        // components in the order they were added, so Initialize's Awake and Start each run before
        // Player's.
        playerObject.AddComponent<Initialize>();
        Player player = playerObject.AddComponent<Player>();
        TutorialScript tutorial = playerObject.AddComponent<TutorialScript>();
        tutorial.text = Make("TutorialText", "Untagged", 0, 200).AddComponent<TextMesh>();
        // The prefab fields are filled while the scene is still being built, and no Awake runs
        // until the builder returns, so Player's Awake already finds them set.
        MakePrefabs(player);

        // Draw returns the renderer, so the chain reaches its object. The sprite drawn first is a
        // separate Blank from m_MediumOxygen: the two share a name but are different objects.
        OxygenTexture oxygen = Draw(Make("Oxygen", "Oxygen", -600, 300), "MediumOxygen").gameObject.AddComponent<OxygenTexture>();
        oxygen.m_VeryHighOxygen = Blank("VeryHighOxygen");
        oxygen.m_HighOxygen = Blank("HighOxygen");
        oxygen.m_MediumOxygen = Blank("MediumOxygen");
        oxygen.m_LowOxygen = Blank("LowOxygen");
        oxygen.m_VeryLowOxygen = Blank("VeryLowOxygen");

        GameObject ambience = Make("Ambience", "Ambience", 0, 0);
        // The AudioSource is added before AmbienceManager, so it exists when the manager is woken.
        ambience.AddComponent<AudioSource>().loop = true;
        AmbienceManager ambienceManager = ambience.AddComponent<AmbienceManager>();
        // Each ambience clip is 30 * 44100 samples at 44100 Hz, 30 seconds long.
        ambienceManager.m_Spring = Host.MakeClip("SpringAmbience", 30 * 44100, 44100);
        ambienceManager.m_Summer = Host.MakeClip("SummerAmbience", 30 * 44100, 44100);
        ambienceManager.m_Autumn = Host.MakeClip("AutumnAmbience", 30 * 44100, 44100);
        ambienceManager.m_Winter = Host.MakeClip("WinterAmbience", 30 * 44100, 44100);

        //Each loop of the music is a season
        GameObject music = Make("Music", "Untagged", 0, 0);
        AudioSource musicSource = music.AddComponent<AudioSource>();
        musicSource.clip = Host.MakeClip("Music", 60 * 44100, 44100);
        musicSource.loop = true;
        music.AddComponent<MusicManager>();

        Season season = Draw(Make("Season", "Season", 600, 300), "Spring").gameObject.AddComponent<Season>();
        season.m_SpringTexture = Blank("Spring");
        season.m_SummerTexture = Blank("Summer");
        season.m_AutumnTexture = Blank("Autumn");
        season.m_WinterTexture = Blank("Winter");
        // A second renderer at the same point as Season, held by the Season component as its
        // blendRenderer.
        season.blendRenderer = Draw(Make("SeasonBlend", "Untagged", 600, 300), "Spring");

        //Clear until winter
        GameObject ice = Make("Ice", "Ice", 0, 300);
        // With alpha 0 the ice is invisible, and "show" prints alpha=0.0 for it.
        Draw(ice, "Ice").color = new Color(1, 1, 1, 0);
        ice.AddComponent<Ice>();

        //30 by 30 is the algae's size with no energy
        GameObject algae = Make("Algae", "Algae", -52.76515f, -371.3588f);
        algae.transform.localScale = new Vector3(30, 30, 1);
        Draw(algae, "Algae");
        // The Algae component is added after its renderer and scale are in place.
        algae.AddComponent<Algae>();

        // Each of these five houses is placed from the click rect that Player.GetHouseRect gives
        // for its kind.
        MakeHouse(player, "Dace");
        MakeHouse(player, "Perch");
        MakeHouse(player, "Pike");
        MakeHouse(player, "Clam");
        MakeHouse(player, "Crayfish");

        Rect otterRect = player.GetHouseRect("Otter");
        // The otter's house uses the same rect-to-world conversion as MakeHouse, but it has its
        // own sprites for the normal, click and no-click looks.
        OtterHouse otterHouse = Draw(Make("OtterHouse", "OtterHouse", otterRect.x + otterRect.width / 2 - 683, 384 - otterRect.y - otterRect.height / 2), "OtterHouse").gameObject.AddComponent<OtterHouse>();
        otterHouse.m_Normal = Blank("OtterHouse");
        otterHouse.m_Click = Blank("OtterHouseClick");
        otterHouse.m_NoClick = Blank("OtterHouseNoClick");

        //Down at y 404, slides up out of sight
        Rect quitRect = player.GetHouseRect("Quit");
        // The camera shows world y from -384 to 384, so y 404 puts the button's centre 20 units
        // above the top edge of the view.
        Draw(Make("Quit", "Quit", quitRect.x + quitRect.width / 2 - 683, 404), "MenuButton").gameObject.AddComponent<QuitButton>();

        Potency potency = Draw(Make("Potency", "Untagged", -600, 200), "Potency").gameObject.AddComponent<Potency>();
        potency.m_Potency = Blank("Potency");
        potency.m_Impotency = Blank("Impotency");

        GameObject water = Make("Water", "Untagged", 0, 0);
        // This Renderer has no material here, so "show" lists no float values for Water unless one
        // is set later.
        water.AddComponent<Renderer>();
        water.AddComponent<ShaderManager>();
    }

    //The creatures' prefabs, with the inspector values that fit the code's comments and Egg.Chew's costs
    static void MakePrefabs(Player player)
    {
        // The arguments are the starting energy, its maximum, the energy per tick, the maximum age
        // and the oxygen preference; for example, the pike starts full at 100 of 100.
        player.DacePrefab = MakeCreature<Dace>("Dace", 50, 50, 10, 30, "High");
        player.PerchPrefab = MakeCreature<Perch>("Perch", 50, 50, 10, 40, "High");
        player.PikePrefab = MakeCreature<Pike>("Pike", 100, 100, 10, 50, "Low");
        player.ClamPrefab = MakeCreature<Clam>("Clam", 50, 50, 10, 60, "Low");
        player.CrayfishPrefab = MakeCreature<Crayfish>("Crayfish", 50, 50, 10, 40, "Low");
        player.OtterPrefab = MakeCreature<Otter>("Otter", 100, 100, 10, 120, "High");
        // The particle prefabs are engine objects, so every Clam cloned from this prefab holds
        // references to these same two prefabs rather than copies of them.
        player.ClamPrefab.GetComponent<Clam>().m_ImpotParticle = MakeParticle("ImpotParticle");
        player.ClamPrefab.GetComponent<Clam>().m_FertiParticle = MakeParticle("FertiParticle");

        // Each egg is tagged with its own name, so each kind of egg can be found by tag.
        player.DaceEggPrefab = MakeAnimated<Egg>("DaceEgg", "DaceEgg").gameObject;
        player.PerchEggPrefab = MakeAnimated<Egg>("PerchEgg", "PerchEgg").gameObject;
        player.PikeEggPrefab = MakeAnimated<Egg>("PikeEgg", "PikeEgg").gameObject;
        player.ClamEggPrefab = MakeAnimated<Egg>("ClamEgg", "ClamEgg").gameObject;
        player.CrayfishEggPrefab = MakeAnimated<Egg>("CrayfishEgg", "CrayfishEgg").gameObject;

        // All three corpses share the tag "Corpse", so a search for that tag finds corpses of
        // every kind.
        player.DaceCorpse = MakeAnimated<Corpse>("DaceCorpse", "Corpse").gameObject;
        player.PerchCorpse = MakeAnimated<Corpse>("PerchCorpse", "Corpse").gameObject;
        player.PikeCorpse = MakeAnimated<Corpse>("PikeCorpse", "Corpse").gameObject;
    }

    static GameObject MakeCreature<T>(string kind, int energy, int energyMax, int energyPerTick, int ageMax, string oxygenPreference) where T : Creature
    {
        // A creature's prefab name and tag are both its kind.
        T creature = MakeAnimated<T>(kind, kind);
        creature.m_Energy = energy;
        creature.m_EnergyMax = energyMax;
        creature.m_EnergyPerTick = energyPerTick;
        creature.m_AgeMax = ageMax;
        creature.m_OxygenPreference = oxygenPreference;
        return creature.gameObject;
    }

    //A prefab drawn with a blank sprite named for it, with an AnimatorWrapper and its class
    static T MakeAnimated<T>(string name, string tag) where T : MonoBehaviour
    {
        // A prefab stays outside the scene, so its components are never woken here; only its
        // clones are.
        GameObject prefab = Host.MakePrefab(name);
        prefab.tag = tag;
        Draw(prefab, name);
        // AnimatorWrapper comes before T, and clones copy components in order, so on every clone
        // the wrapper is woken before the class that uses it.
        prefab.AddComponent<AnimatorWrapper>();
        return prefab.AddComponent<T>();
    }

    static GameObject MakeParticle(string name)
    {
        GameObject prefab = Host.MakePrefab(name);
        prefab.tag = "ParticleSystem";
        // ParticleSystem is added before ParticleManager, the same order as AnimatorWrapper before
        // T in MakeAnimated.
        prefab.AddComponent<ParticleSystem>();
        prefab.AddComponent<ParticleManager>();
        return prefab;
    }

    //A house where its click rect (Player.GetHouseRect, from the top-left of the screen) is
    static void MakeHouse(Player player, string kind)
    {
        Rect rect = player.GetHouseRect(kind);
        // The rect is measured down from the top-left, so its centre is turned into world
        // coordinates. For example, a rect at x 100, y 50, 200 wide and 100 high has its centre at
        // world (100 + 100 - 683, 384 - 50 - 50) = (-483, 284).
        GameObject house = Make(kind + "House", kind + "House", rect.x + rect.width / 2 - 683, 384 - rect.y - rect.height / 2);
        house.AddComponent<AnimatorWrapper>();
        // m_Kind is set after AddComponent, which is fine because nothing is woken until the
        // builder returns.
        house.AddComponent<House>().m_Kind = kind;
    }

    //A menu button near the centre, at world height y
    static Collider2D MakeButton(string name, float y)
    {
        GameObject button = Make(name, "Untagged", 0, y);
        button.AddComponent<TextMesh>().text = name;
        BoxCollider2D box = button.AddComponent<BoxCollider2D>();
        // The clickable area is 240 by 60 world units, which is also 240 by 60 pixels with this
        // camera.
        box.size = new Vector2(240, 60);
        return box;
    }

    //Screen pixel (X, Y) from the bottom-left is world point (X - 683, Y - 384)
    static void MakeCamera()
    {
        // An orthographic size of 384 is half the 768-pixel height, so one world unit is one
        // screen pixel, and the 1366-wide screen spans x from -683 to 683.
        Make("Main Camera", "MainCamera", 0, 0).AddComponent<Camera>().orthographicSize = 384;
    }

    static GameObject Make(string name, string tag, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static SpriteRenderer Draw(GameObject obj, string sprite)
    {
        SpriteRenderer spriteRenderer = obj.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = Blank(sprite);
        return spriteRenderer;
    }

    //A blank placeholder for the art it is named for
    static Sprite Blank(string name)
    {
        // Each call makes a new 1 x 1 sprite at one pixel per unit with its pivot at the centre,
        // so two Blanks with the same name are still different objects.
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.one / 2, 1);
        sprite.name = name;
        return sprite;
    }
}
