/*
 * Plays the example's jobs end to end. Each test loads or builds a scene through Pond, then feeds
 * it clicks, drags, key presses and frames, and checks scene names, component fields and sprite
 * names. Pond.Until is asserted true where something must happen within a frame budget, and false
 * where it must not. Frames follow the stub clock at 0.02 s each, so 50 frames make a second and
 * the player's tick of 300 frames makes 6 s. Some tests fix the random seed or set fields such as
 * energy, fatness, season or oxygen directly to reach a state quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, played through the example's scenes with a player's input
public class JobTests
{
    [Fact]
    public void IntroFadesInThenLoadsTheMenu()
    {
        Pond.Load("Intro");
        // 2 s: the 1 s delay and half of the 2 s fade
        Pond.Frames(99);
        Assert.Equal("Intro", Pond.scene);
        // 99 frames are 1.98 s, just short of halfway through the fade, so the alpha is taken as
        // near 0.5 within a 0.3 to 0.7 window.
        Assert.InRange(Pond.Named("Intro").GetComponent<SpriteRenderer>().color.a, 0.3f, 0.7f);
        // 60 frames give 1.2 s for the fade's last second before the Menu scene must be loaded.
        Assert.True(Pond.Until(() => Pond.scene == "Menu", 60));
    }

    [Fact]
    public void PlayLoadsThePondInFreePlay()
    {
        // Starting with the tutorial flag set shows that Play clears it, rather than leaving an
        // earlier value.
        Pond.Load("Menu", tutorial: true);
        Pond.Click(Pond.Play);
        Assert.Equal("Fishes", Pond.scene);
        Assert.False(GameMode.m_Tutorial);
        // The step and the text are checked only after a frame has run in the new scene.
        Pond.Frames(1);
        Assert.Equal(-1, Pond.player.GetComponent<TutorialScript>().m_Step);
        Assert.Null(Pond.Named("TutorialText"));
    }

    [Fact]
    public void TutorialLoadsThePondInTutorialMode()
    {
        Pond.Load("Menu");
        Pond.Click(Pond.Tutorial);
        Assert.Equal("Fishes", Pond.scene);
        Assert.True(GameMode.m_Tutorial);
        Pond.Frames(1);
        Assert.Contains("Click anywhere to continue", Pond.Named("TutorialText").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void CreditsShowAndHideOnEachClick()
    {
        Pond.Load("Menu");
        Pond.Click(Pond.Credits);
        Assert.StartsWith("<b>Game by</b>", Pond.Named("credits").GetComponent<TextMesh>().text);
        // A second click on the same spot removes the credits object again instead of loading
        // another scene.
        Pond.Click(Pond.Credits);
        Assert.Null(Pond.Named("credits"));
        Assert.Equal("Menu", Pond.scene);
    }

    [Fact]
    public void ExitQuitsAndStaysInAStandalonePlayer()
    {
        Pond.Load("Menu");
        // With the stub's Application reporting neither a web player nor the editor, the Exit
        // button is expected to be present, and Application.Quit in the stub sets Host.quit.
        Assert.NotNull(Pond.Named("Exit"));
        Pond.Click(Pond.Exit);
        Assert.True(Host.quit);
    }

    [Fact]
    public void PondStartsWithInitializesSettings()
    {
        Pond.Build("Fishes");
        // The inspector's numbers of initial creatures (0 in the example's scene), before Start
        Initialize initialize = Pond.player.GetComponent<Initialize>();
        initialize.DaceNumber = 2;
        initialize.ClamNumber = 1;
        // One frame turns these numbers into 2 Dace and 1 Clam, as the counts below check.
        Pond.Frames(1);
        Player player = Pond.player;
        Assert.Equal(300, player.m_Tick);
        Assert.Equal(new Vector3(225, 225, 225), player.m_HouseScaleVector);
        // Oxygen starts at the medium sprite, which is 3 by the drag test, where one drag takes it
        // to 4.
        Assert.Equal("MediumOxygen", Pond.Sprite("Oxygen"));
        Assert.Equal("SpringAmbience", Pond.Find("Ambience").GetComponent<AudioSource>().clip.name);
        Assert.Equal(500, player.m_Energy);
        Assert.Equal(2, Pond.All<Dace>("Dace").Length);
        Assert.Single(Pond.All<Clam>("Clam"));
        // The algae gauge may lag the pool, so it is given up to 500 frames, 10 s, to reach 500.
        Assert.True(Pond.Until(() => Pond.Find("Algae").GetComponent<Algae>().m_AlgaeRepresentation == 500, 500));
    }

    [Fact]
    public void ClickingAHouseSpawnsUntilFiveFatlessOnes()
    {
        Pond.Load("Fishes");
        Pond.Click(Pond.DaceHouse);
        Dace dace = Pond.All<Dace>("Dace").Single();
        // One click makes exactly one Dace and switches the house to its Click state.
        Assert.Equal("Click", Pond.State("DaceHouse"));
        Vector3 start = dace.transform.position;
        // 200 frames, 4 s, are enough for the new Dace to have swum off its spawn point.
        Pond.Frames(200);
        Assert.NotEqual(start, dace.transform.position);
        for (int i = 0; i < 4; i++)
        {
            Pond.Click(Pond.DaceHouse);
        }
        Assert.Equal(5, Pond.All<Dace>("Dace").Length);
        // A sixth click is refused: the house shows NoClick and the count stays at 5, then one
        // frame later the house shows Shrivelled.
        Pond.Click(Pond.DaceHouse);
        Assert.Equal("NoClick", Pond.State("DaceHouse"));
        Assert.Equal(5, Pond.All<Dace>("Dace").Length);
        Pond.Frames(1);
        Assert.Equal("Shrivelled", Pond.State("DaceHouse"));
    }

    [Fact]
    public void OtterArrivesRoamsAndLeavesWhenStarved()
    {
        Pond.Load("Fishes");
        Pond.Click(Pond.OtterHouse);
        Otter otter = Pond.All<Otter>("Otter").Single();
        Assert.Equal("OtterHouseClick", Pond.Sprite("OtterHouse"));
        // Within 200 frames the otter finishes arriving, and it then stands between x -560 and
        // -500.
        Assert.True(Pond.Until(() => !otter.m_GTFI, 200));
        Assert.InRange(otter.transform.position.x, -560, -500);
        Vector3 arrived = otter.transform.position;
        Pond.Frames(100);
        Assert.NotEqual(arrived, otter.transform.position);
        // Low oxygen speeds up the clips of a kind that prefers it high
        Pond.Drag(700, 600);
        Pond.Drag(700, 600);
        // The speed is read after both drags, which take m_Oxygen one step each from 3 to 1, as
        // the oxygen test's steps show.
        Assert.Equal(1.2f, otter.GetComponent<Animator>().speed);
        // A click while the otter is in the pond only changes the house sprite; no second otter
        // comes.
        Pond.Click(Pond.OtterHouse);
        Assert.Equal("OtterHouseNoClick", Pond.Sprite("OtterHouse"));
        Assert.Single(Pond.All<Otter>("Otter"));
        // Starved, as a visit with no prey leaves it
        otter.m_Energy = 0;
        Assert.True(Pond.Until(() => otter.m_GTFO, 300));
        // Leaving is flagged within 300 frames, and the otter object may then take up to 3000
        // frames, 60 s, to be gone.
        Assert.True(Pond.Until(() => !Pond.Find("Otter"), 3000));
    }

    [Fact]
    public void DraggingSetsTheOxygenFromOneToFive()
    {
        Pond.Load("Fishes");
        Pond.Drag(600, 700);
        // One drag from 600 to 700 adds one to m_Oxygen, 3 to 4, and by the sprite names a higher
        // number means less oxygen.
        Assert.Equal(4, Pond.player.m_Oxygen);
        Assert.Equal("LowOxygen", Pond.Sprite("Oxygen"));
        for (int i = 0; i < 2; i++)
        {
            Pond.Drag(600, 700);
        }
        // Two more drags from 4 would give 6, so ending at 5 shows the upper limit.
        Assert.Equal(5, Pond.player.m_Oxygen);
        Assert.Equal("VeryLowOxygen", Pond.Sprite("Oxygen"));
        for (int i = 0; i < 5; i++)
        {
            Pond.Drag(700, 600);
        }
        // Five drags down from 5 would reach 0, so ending at 1 shows the lower limit.
        Assert.Equal(1, Pond.player.m_Oxygen);
        Assert.Equal("VeryHighOxygen", Pond.Sprite("Oxygen"));
        // The algae pool is capped for the level: 300 at level 1
        Assert.Equal(300, Pond.player.m_Energy);
    }

    [Fact]
    public void EscapeReturnsToTheMenu()
    {
        Pond.Load("Fishes");
        Pond.Key(KeyCode.Escape);
        Assert.Equal("Menu", Pond.scene);
        // Escape is checked in tutorial mode too, after a fresh load.
        Pond.Load("Fishes", tutorial: true);
        Pond.Key(KeyCode.Escape);
        Assert.Equal("Menu", Pond.scene);
    }

    [Fact]
    public void QuitButtonComesDownThenReturnsToTheMenu()
    {
        Pond.Load("Fishes");
        QuitButton quit = Pond.Find("Quit").GetComponent<QuitButton>();
        // The button is given 400 frames, 8 s, to rise and settle Up before the corner is clicked.
        Assert.True(Pond.Until(() => quit.m_Status == "Up", 400));
        Pond.Click(Pond.QuitCorner);
        Assert.Equal("GoingDown", quit.m_Status);
        Assert.True(Pond.Until(() => quit.m_Status == "Down", 100));
        // Down is reached within 100 frames, and the button then rests at y 404.
        Assert.Equal(404, quit.transform.position.y);
        Pond.Click(Pond.QuitCorner);
        // A click while it is Down loads the menu at once.
        Assert.Equal("Menu", Pond.scene);
    }

    [Fact]
    public void LifeInThePondEachTick()
    {
        Pond.Load("Fishes");
        Player player = Pond.player;
        // One Dace is added by hand so that its energy and age can be followed from the first
        // tick.
        player.Spawn(player.DacePrefab, "Dace", 1, 0);
        Dace dace = Pond.All<Dace>("Dace").Single();
        // Three ticks: one drain of 10, three years of age
        Pond.Frames(900);
        // 900 frames at 300 a tick are three ticks, and 40 after one drain of 10 means it began at
        // 50.
        Assert.Equal(40, dace.m_Energy);
        Assert.Equal(3, dace.m_Age);
        // At its consume level after the next drain it eats 30 from the algae pool and fattens on
        // what is over its 50; the algae sprite follows the pool
        Assert.True(Pond.Until(() => player.m_Energy == 470, 1500));
        // 30 after the drain plus 30 eaten is 60, so the 10 above 50 becomes fatness and energy
        // stays at 50.
        Assert.Equal(50, dace.m_Energy);
        Assert.Equal(10, dace.m_Fatness);
        Assert.True(Pond.Until(() => Pond.Find("Algae").GetComponent<Algae>().m_AlgaeRepresentation == 470, 100));
        // Starved but fat, as a long life leaves it: it dies into a corpse that sinks and rots away
        dace.m_Energy = 0;
        dace.m_Fatness = 3;
        // Within 400 frames a corpse appears, and the recorded cause is Fatness.
        Assert.True(Pond.Until(() => Pond.Find("Corpse"), 400));
        Assert.Equal("Fatness", dace.m_CauseOfDeath);
        Corpse corpse = Pond.All<Corpse>("Corpse").Single();
        Assert.True(Pond.Until(() => !corpse.m_Untouchable, 400));
        // Once it can be touched again it has sunk below y -364.9.
        Assert.True(corpse.transform.position.y < -364.9f);
        Assert.True(Pond.Until(() => !corpse, 1500));
        // Pollution drifts in (every third tick, half of the time) and the potency gauge shows it
        Assert.True(Pond.Until(() => player.m_Impot > 0 || player.m_Ferti > 0, 9000));
        Pond.Frames(1);
        // One frame after pollution appears, the potency gauge has a sprite.
        Assert.NotNull(Pond.Named("Potency").GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void PerchHuntsAGrownDace()
    {
        // Seed 3 fixes the random sequence that the hunt runs on.
        Pond.Load("Fishes", seed: 3);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.PerchPrefab, "Perch", 1, 0);
        Pond.Frames(1);
        Perch perch = Pond.All<Perch>("Perch").Single();
        // Hungry, at its consume level; at oxygen 1 a perch's hunt always goes ahead
        perch.m_Energy = 30;
        player.m_Oxygen = 1;
        // The perch picks the Dace as prey within 400 frames, and the Dace is gone within 3000.
        Assert.True(Pond.Until(() => perch.m_Prey == "Dace", 400));
        Assert.True(Pond.Until(() => !Pond.Find("Dace"), 3000));
        // After the hunt the perch is at 50 energy with some fatness, and the Dace has left a
        // corpse.
        Assert.Equal(50, perch.m_Energy);
        Assert.True(perch.m_Fatness > 0);
        Assert.NotNull(Pond.Find("Corpse"));
    }

    [Fact]
    public void EachMusicLoopMovesTheSeasonOn()
    {
        Pond.Load("Fishes");
        // The first music loop ends within 3100 frames, 62 s, and moves the season to Summer; the
        // sprite and ambience follow within 60 frames.
        Assert.True(Pond.Until(() => Pond.player.m_Season == "Summer", 3100));
        Pond.Frames(60);
        Assert.Equal("Summer", Pond.Sprite("Season"));
        Assert.Equal("SummerAmbience", Pond.Find("Ambience").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void DaceReproduceInSummer()
    {
        // Seed 2 fixes the random sequence behind spawning.
        Pond.Load("Fishes", seed: 2);
        Player player = Pond.player;
        // Summer, as the music's first loop leaves it, and two grown Dace
        player.m_Season = "Summer";
        player.Spawn(player.DacePrefab, "Dace", 2, 10);
        Assert.True(Pond.Until(() => Pond.All<Dace>("Dace").Any(dace => dace.m_Spawning), 300));
        Assert.True(Pond.Until(() => Pond.Find("DaceEgg"), 3000));
        Egg egg = Pond.All<Egg>("DaceEgg").Single();
        // A laid egg holds 100 energy.
        Assert.Equal(100, egg.m_Energy);
        // Eight ticks to hatch into two Dace of their born fatness
        Assert.True(Pond.Until(() => !egg, 2700));
        Assert.Equal(2, Pond.All<Dace>("Dace").Count(dace => dace.m_Fatness == 10 && dace.m_Age == 0));
        // One grown Dace at its maximum is not enough, whatever lean ones swim beside it
        Pond.Load("Fishes", seed: 2);
        player = Pond.player;
        player.m_Season = "Summer";
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.DacePrefab, "Dace", 1, 0);
        // 600 frames, two ticks, must pass without any Dace spawning.
        Assert.False(Pond.Until(() => Pond.All<Dace>("Dace").Any(dace => dace.m_Spawning), 600));
    }

    [Fact]
    public void OtterComesWhenEveryKindHasThreeGrown()
    {
        Pond.Load("Fishes");
        Vector2[] houses = { Pond.DaceHouse, Pond.PerchHouse, Pond.ClamHouse, Pond.CrayfishHouse, Pond.PikeHouse };
        // Rounds of five clicks on each house until the kinds have grown, the otter house never clicked
        for (int round = 0; round < 10 && !Pond.Find("Otter"); round++)
        {
            foreach (Vector2 house in houses.SelectMany(house => Enumerable.Repeat(house, 5)))
            {
                Pond.Click(house);
            }
            // After each round of 25 clicks up to 1000 frames are given for the otter to arrive,
            // and at most ten rounds are played.
            Pond.Until(() => Pond.Find("Otter"), 1000);
        }
        Assert.True(Pond.Find("Otter"));
        Assert.True(Pond.player.m_OtterVisit);
        // The otter house keeps its plain sprite, not the Click one that a player's click gives
        // it.
        Assert.Equal("OtterHouse", Pond.Sprite("OtterHouse"));
    }

    [Fact]
    public void TutorialStepsWaitForThePlayerThenHandOver()
    {
        Pond.Load("Fishes", tutorial: true);
        TutorialScript tutorial = Pond.player.GetComponent<TutorialScript>();
        TextMesh text = Pond.Named("TutorialText").GetComponent<TextMesh>();
        // Clicking open water moves the step on at once, while house clicks and drags are given up
        // to 300 frames.
        Pond.Click(Pond.Water);
        Assert.Equal(1, tutorial.m_Step);
        Pond.Frames(1);
        Assert.Contains("Dace", text.text);
        Pond.Click(Pond.DaceHouse);
        Assert.True(Pond.Until(() => tutorial.m_Step == 2, 300));
        Pond.Click(Pond.Water);
        Assert.Equal(3, tutorial.m_Step);
        Pond.Click(Pond.PerchHouse);
        Assert.True(Pond.Until(() => tutorial.m_Step == 4, 300));
        Pond.Drag(600, 700);
        Assert.True(Pond.Until(() => tutorial.m_Step == 5, 300));
        Pond.Click(Pond.ClamHouse);
        Assert.True(Pond.Until(() => tutorial.m_Step == 6, 300));
        Pond.Click(Pond.CrayfishHouse);
        Assert.True(Pond.Until(() => tutorial.m_Step == 7, 300));
        Pond.Click(Pond.PikeHouse);
        Assert.True(Pond.Until(() => tutorial.m_Step == 8, 300));
        Pond.Click(Pond.OtterHouse);
        Assert.True(Pond.Until(() => tutorial.m_Step == 9, 300));
        Pond.Frames(1);
        Assert.Contains("quit", text.text);
        // The quit hint brings the menu button down
        Assert.True(Pond.Until(() => Pond.Find("Quit").GetComponent<QuitButton>().m_Status == "Down", 200));
        Pond.Click(Pond.Water);
        // A last click on the water ends the tutorial, and within 300 frames the mode is off and
        // its text removed, in the same scene.
        Assert.Equal(10, tutorial.m_Step);
        Assert.True(Pond.Until(() => !GameMode.m_Tutorial, 300));
        Assert.Null(Pond.Named("TutorialText"));
        Assert.Equal("Fishes", Pond.scene);
    }

    [Fact]
    public void MKeySetsTheWatersDetailFade()
    {
        Pond.Load("Fishes");
        Pond.Key(KeyCode.M);
        // M leaves _DetailFade at 0.2 on the water's renderer material, read back through Host.
        Assert.Equal(0.2f, Host.FloatsOf(Pond.Named("Water").GetComponent<Renderer>())["_DetailFade"]);
    }
}
