/*
 * Checks the game's rules one case at a time through the Pond helper. Each test loads a scene,
 * usually Fishes and often in the tutorial. It then either plays it with clicks, drags and keys or
 * sets fields on Player and the creatures and calls their methods directly. Results are read back
 * from public fields, tags, animator states and sprite names. Frames are run with Pond.Frames or
 * Pond.Until wherever an effect needs the game loop. Pond.Load sets Random.seed, so the seed
 * passed in fixes the random outcomes that a test asserts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on, related cases together
public class RuleTests
{
    [Fact]
    public void IntroSkipsOnReturnEscapeSpaceOrAClickOnly()
    {
        // The intro is loaded again before each key, since a skip leaves Menu as the current
        // scene.
        foreach (KeyCode key in new[] { KeyCode.Return, KeyCode.Escape, KeyCode.Space })
        {
            Pond.Load("Intro");
            Pond.Key(key);
            Assert.Equal("Menu", Pond.scene);
        }
        Pond.Load("Intro");
        Pond.Click(Pond.Water);
        Assert.Equal("Menu", Pond.scene);
        Pond.Load("Intro");
        // M is outside the skip keys, so the scene stays Intro.
        Pond.Key(KeyCode.M);
        Assert.Equal("Intro", Pond.scene);
    }

    [Fact]
    public void LoadingTextCyclesItsFrames()
    {
        Pond.Load("Menu");
        // Shown as Menu.ShowLoading shows it while the pond loads
        GameObject loading = Pond.Named("Menu").GetComponent<Menu>().loading;
        // The loading object is switched on by hand here, and its text is then sampled once per
        // frame.
        loading.SetActive(true);
        TextMesh text = loading.GetComponent<TextMesh>();
        List<string> shown = new List<string>();
        // Only changes are recorded, so the list holds the distinct texts seen over 70 frames: the
        // dots grow to three, drop back to none and start again.
        for (int i = 0; i < 70; i++)
        {
            Pond.Frames(1);
            if (shown.Count == 0 || shown[shown.Count - 1] != text.text)
            {
                shown.Add(text.text);
            }
        }
        Assert.Equal(new[] { "Loading", "Loading.", "Loading..", "Loading...", "Loading", "Loading." }, shown);
    }

    [Fact]
    public void HousesSpawnTheirKindAndGrownOnesDoNotCountToTheLimit()
    {
        Pond.Load("Fishes");
        Pond.Click(Pond.PerchHouse);
        Pond.Click(Pond.PikeHouse);
        Pond.Click(Pond.ClamHouse);
        Pond.Click(Pond.CrayfishHouse);
        // One click on each house must give exactly one creature of its kind and leave that
        // house's animator in its Click state.
        foreach (string kind in new[] { "Perch", "Pike", "Clam", "Crayfish" })
        {
            Assert.Single(GameObject.FindGameObjectsWithTag(kind));
            Assert.Equal("Click", Pond.State(kind + "House"));
        }
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.DacePrefab, "Dace", 4, 0);
        // With five dace present, one click adds a sixth and a second click adds none, so here the
        // house refuses to spawn once its count is reached.
        Pond.Click(Pond.DaceHouse);
        Assert.Equal(6, Pond.All<Dace>("Dace").Length);
        Pond.Click(Pond.DaceHouse);
        Assert.Equal(6, Pond.All<Dace>("Dace").Length);
    }

    [Fact]
    public void TutorialOpensEachHouseAndTheOxygenAtItsStep()
    {
        Pond.Load("Fishes", tutorial: true);
        TutorialScript tutorial = Pond.player.GetComponent<TutorialScript>();
        // A house, the kind it spawns, a step before it opens that a click does not pass, its step
        var gates = new[]
        {
            (Pond.PerchHouse, "Perch", 1, 3),
            (Pond.ClamHouse, "Clam", 4, 5),
            (Pond.CrayfishHouse, "Crayfish", 5, 6),
            (Pond.PikeHouse, "Pike", 6, 7),
            (Pond.OtterHouse, "Otter", 7, 8),
        };
        // For each gate, a click at the earlier step must leave no creature of that kind, and the
        // same click at the house's own step must spawn one.
        foreach (var (house, kind, closed, open) in gates)
        {
            tutorial.m_Step = closed;
            Pond.Click(house);
            Assert.Null(Pond.Find(kind));
            tutorial.m_Step = open;
            Pond.Click(house);
            Assert.NotNull(Pond.Find(kind));
        }
        // The oxygen drag runs along y 500 from x 600 to 700. At step 2 it leaves oxygen at 3,
        // while at step 3 the same drag raises it to 4.
        tutorial.m_Step = 2;
        Pond.Drag(600, 700);
        Assert.Equal(3, Pond.player.m_Oxygen);
        tutorial.m_Step = 3;
        Pond.Drag(600, 700);
        Assert.Equal(4, Pond.player.m_Oxygen);
    }

    [Fact]
    public void LakeSubstancesStayWithin0And100()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        // Out-of-range values are written straight to the fields. CheckMinMaxSubstance must clamp
        // 120 down to 100 and -5 up to 0.
        player.m_Impot = 120;
        player.m_Ferti = -5;
        player.CheckMinMaxSubstance();
        Assert.Equal(100, player.m_Impot);
        Assert.Equal(0, player.m_Ferti);
        // Removal takes 5 off Impot (100 to 95) but never drives Ferti below 0.
        player.RemoveSubstance("Impot");
        player.RemoveSubstance("Ferti");
        Assert.Equal(95, player.m_Impot);
        Assert.Equal(0, player.m_Ferti);
    }

    [Fact]
    public void OxygenLevelCapsAndRefillsTheAlgaePool()
    {
        Pond.Load("Fishes");
        Player player = Pond.player;
        int[] pool = { 300, 400, 500, 600, 700 };
        // At each oxygen level, OxygenState caps the pool from 1000 down to that level's size: 300
        // at level 1, rising by 100 a level to 700 at level 5. A season change then refills an
        // emptied pool to the same size.
        for (int level = 1; level <= 5; level++)
        {
            player.m_Oxygen = level;
            player.m_Energy = 1000;
            player.OxygenState();
            Assert.Equal(pool[level - 1], player.m_Energy);
            // A new season refills the pool for the level
            player.m_Energy = 0;
            player.UpdateSeason();
            Assert.Equal(pool[level - 1], player.m_Energy);
        }
    }

    [Fact]
    public void DrainFollowsOxygenPreferenceAndSubstances()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 0);
        // One frame runs so the new dace has had its first frame before its fields are changed.
        Pond.Frames(1);
        Dace dace = Pond.All<Dace>("Dace").Single();
        // Energy drained at oxygen levels 1 to 5 for a High and a Low preference
        int[] high = { 5, 5, 10, 15, 20 };
        int[] low = { 20, 15, 10, 5, 5 };
        // Energy is reset to 40 before each Drain, so each assertion checks a single drain. For
        // example, at level 3 both preferences lose 10, leaving 30.
        for (int level = 1; level <= 5; level++)
        {
            player.m_Oxygen = level;
            dace.m_OxygenPreference = "High";
            dace.m_Energy = 40;
            dace.Drain();
            Assert.Equal(40 - high[level - 1], dace.m_Energy);
            dace.m_OxygenPreference = "Low";
            dace.m_Energy = 40;
            dace.Drain();
            Assert.Equal(40 - low[level - 1], dace.m_Energy);
        }
        // Impot feeds an eighth of itself, over the maximum into fatness; Ferti costs an eighth
        player.m_Oxygen = 3;
        // At oxygen 3 the drain is 10, and 100 Impot feeds 100/8 = 12, giving 50 - 10 + 12 = 52.
        // The expected 50 energy and 2 fatness show the 2 over the maximum going to fatness.
        dace.m_Impot = 100;
        dace.m_Energy = 50;
        dace.Drain();
        Assert.Equal(50, dace.m_Energy);
        Assert.Equal(2, dace.m_Fatness);
        dace.m_Impot = 0;
        // Ferti 80 costs 10 on top of the drain of 10, so 15 would reach -5. The test expects 0.
        dace.m_Ferti = 80;
        dace.m_Energy = 15;
        dace.Drain();
        Assert.Equal(0, dace.m_Energy);
    }

    [Fact]
    public void PerchAndPikeHuntOddsFollowOxygen()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.PerchPrefab, "Perch", 1, 0);
        player.Spawn(player.PikePrefab, "Pike", 1, 0);
        Pond.Frames(1);
        Dace dace = Pond.All<Dace>("Dace").Single();
        Perch perch = Pond.All<Perch>("Perch").Single();
        Pike pike = Pond.All<Pike>("Pike").Single();
        // The roll of 1 to 5 that a hunt needs at oxygen levels 1 to 5; 6 never comes
        int[] perchHit = { 0, 2, 3, 4, 6 };
        int[] pikeHit = { 6, 4, 3, 2, 0 };
        for (int level = 1; level <= 5; level++)
        {
            player.m_Oxygen = level;
            // Twenty seeds give a spread of rolls at each level. The perch needs 0 at level 1, so
            // it always hits, and 6 at level 5, so it never does. The pike's table runs the other
            // way.
            for (int seed = 0; seed < 20; seed++)
            {
                Random.seed = seed;
                // Random.Range with int bounds excludes the upper one, so the roll is 1 to 5.
                int roll = Random.Range(1, 6);
                Creature[] hunters = { perch, pike };
                int[] hits = { perchHit[level - 1], pikeHit[level - 1] };
                for (int i = 0; i < 2; i++)
                {
                    // The dace's Untouchable flag and the hunter's prey are cleared, so each hunt
                    // starts from the same state whatever the last one changed.
                    dace.m_Untouchable = false;
                    hunters[i].m_Prey = "";
                    // Reseeding right before the hunt lets the hunter draw the same roll as the
                    // one computed above.
                    Random.seed = seed;
                    if (i == 0)
                    {
                        perch.Consume();
                    }
                    else
                    {
                        pike.Consume();
                    }
                    // The dace must be the prey exactly when the roll meets that hunter's
                    // threshold.
                    Assert.Equal(roll >= hits[i], hunters[i].m_Prey == "Dace");
                }
            }
        }
    }

    [Fact]
    public void PikeHuntsAGrownPerchBeforeADace()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.PerchPrefab, "Perch", 1, 10);
        player.Spawn(player.PikePrefab, "Pike", 1, 0);
        Pond.Frames(1);
        Pike pike = Pond.All<Pike>("Pike").Single();
        // At oxygen 5 a pike's hunt always goes ahead
        player.m_Oxygen = 5;
        // With a grown perch and a dace both present, the pike picks the perch first, and the
        // perch's own prey is marked Self.
        pike.Consume();
        Assert.Equal("Perch", pike.m_Prey);
        Assert.Equal("Self", Pond.All<Perch>("Perch").Single().m_Prey);
        // Clearing the prey lets a second hunt choose again, and this time it goes for the dace.
        pike.m_Prey = "";
        pike.Consume();
        Assert.Equal("Dace", pike.m_Prey);
    }

    [Fact]
    public void ClamEatsFromThePoolAndFiltersWithAPuff()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.ClamPrefab, "Clam", 1, 0);
        Pond.Frames(1);
        Clam clam = Pond.All<Clam>("Clam").Single();
        // One meal takes 25 from the pool (500 to 475) and gives 25 to the clam (20 to 45). Pool
        // Impot drops by 5 (30 to 25).
        player.m_Impot = 30;
        player.m_Energy = 500;
        clam.m_Energy = 20;
        clam.Consume();
        Assert.Equal(475, player.m_Energy);
        Assert.Equal(45, clam.m_Energy);
        Assert.Equal(25, player.m_Impot);
        // The filtering leaves one ImpotParticle puff tagged ParticleSystem. Until waits up to 150
        // frames for it to be destroyed.
        ParticleManager puff = Pond.All<ParticleManager>("ParticleSystem").Single();
        Assert.Equal("ImpotParticle(Clone)", puff.gameObject.name);
        Assert.Equal(76, puff.m_SubstanceLevel);
        Assert.True(Pond.Until(() => !puff, 150));
        // A meal past the maximum of 50 turns the overflow into fatness
        clam.Consume();
        // From 45, another 25 would reach 70. Energy stays at 50 and the 20 over goes to fatness.
        Assert.Equal(50, clam.m_Energy);
        Assert.Equal(20, clam.m_Fatness);
        // Under 25 in the pool, nothing is eaten
        player.m_Energy = 20;
        // With 20 left in the pool, below the meal of 25, Consume changes neither the pool nor the
        // clam.
        clam.Consume();
        Assert.Equal(20, player.m_Energy);
        Assert.Equal(50, clam.m_Energy);
    }

    [Fact]
    public void CrayfishEatsCorpsesThenClamsThenEggsThenCrayfish()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.ClamPrefab, "Clam", 1, 10);
        player.Spawn(player.CrayfishPrefab, "Crayfish", 2, 10);
        Pond.Frames(1);
        // The corpse is made from the spawned dace and starts untouchable.
        player.SpawnCorpse(Pond.Find("Dace"));
        Corpse corpse = Pond.All<Corpse>("Corpse").Single();
        Clam clam = Pond.All<Clam>("Clam").Single();
        Crayfish crayfish = Pond.All<Crayfish>("Crayfish")[0];
        // Still falling, the corpse is not taken
        crayfish.Consume();
        // So the first hunt passes over the corpse and takes the clam.
        Assert.Equal("Clam", crayfish.m_Prey);
        // The clam is then marked untouchable to keep it out of the next choice, and the test
        // waits up to 400 frames for the corpse to become takeable.
        clam.m_Untouchable = true;
        Assert.True(Pond.Until(() => !corpse.m_Untouchable, 400));
        crayfish.m_Prey = "";
        crayfish.Consume();
        Assert.Equal("Corpse", crayfish.m_Prey);
        // Another grown crayfish, wandered off, is taken when a roll of 0 to 5 reaches the oxygen level
        Pond.All<Crayfish>("Crayfish")[1].transform.position = new Vector3(0, -365, 0);
        crayfish.m_Prey = "";
        player.m_Oxygen = 1;
        // Seed 1 rolls 0, seed 2 rolls 2
        Random.seed = 1;
        // At oxygen 1, the roll of 0 falls short and the prey stays empty, while the roll of 2
        // reaches it and a crayfish is taken.
        crayfish.Consume();
        Assert.Equal("", crayfish.m_Prey);
        Random.seed = 2;
        crayfish.Consume();
        Assert.Equal("Crayfish", crayfish.m_Prey);
        // After a dace egg with 100 energy is laid, clearing the prey again makes the crayfish go
        // for the egg.
        player.Reproduce("Dace", 100, 0, 0);
        crayfish.m_Prey = "";
        crayfish.Consume();
        Assert.Equal("DaceEgg", crayfish.m_Prey);
    }

    [Fact]
    public void CrayfishReachesAndEatsACorpse()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        player.Spawn(player.CrayfishPrefab, "Crayfish", 1, 0);
        Pond.Frames(1);
        player.SpawnCorpse(Pond.Find("Dace"));
        Corpse corpse = Pond.All<Corpse>("Corpse").Single();
        Crayfish crayfish = Pond.All<Crayfish>("Crayfish").Single();
        Assert.True(Pond.Until(() => !corpse.m_Untouchable, 400));
        // Energy is set low so that any gain from eating shows. Up to 5000 frames are run for the
        // crayfish to reach and finish the corpse.
        crayfish.m_Energy = 20;
        crayfish.Consume();
        Assert.True(Pond.Until(() => !corpse, 5000));
        Assert.True(crayfish.m_Energy > 20);
    }

    [Fact]
    public void OtterHuntsFishBeforeClams()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.ClamPrefab, "Clam", 1, 10);
        player.Spawn(player.PerchPrefab, "Perch", 1, 10);
        player.Spawn(player.OtterPrefab, "Otter", 1, 0);
        // The otter is read back with no frame run. Until then waits up to 200 frames for m_GTFI
        // to clear before the otter is asked to hunt.
        Otter otter = Pond.All<Otter>("Otter").Single();
        Assert.True(Pond.Until(() => !otter.m_GTFI, 200));
        otter.Consume();
        Assert.Equal("Perch", otter.m_Prey);
        // The perch must be eaten within 3000 frames, leaving the otter at 100 energy. Once
        // m_Eating clears, the next hunt goes to the clam.
        Assert.True(Pond.Until(() => !Pond.Find("Perch"), 3000));
        Assert.Equal(100, otter.m_Energy);
        Assert.True(Pond.Until(() => !otter.m_Eating, 100));
        otter.Consume();
        Assert.Equal("Clam", otter.m_Prey);
    }

    [Fact]
    public void OtterLeavesWhenPoisonedOrOld()
    {
        Pond.Load("Fishes", tutorial: true, seed: 4);
        Player player = Pond.player;
        player.Spawn(player.OtterPrefab, "Otter", 1, 0);
        Otter otter = Pond.All<Otter>("Otter").Single();
        Assert.True(Pond.Until(() => !otter.m_GTFI, 200));
        // Substance 100 must make the otter leave within 300 frames. The flag and the level are
        // then reset so the age case is tested on its own.
        otter.m_SubstanceLevel = 100;
        Assert.True(Pond.Until(() => otter.m_GTFO, 300));
        otter.m_GTFO = false;
        otter.m_SubstanceLevel = 0;
        // Past its age each tick has about a third of a chance to send it off
        otter.m_Age = otter.m_AgeMax;
        Assert.True(Pond.Until(() => otter.m_GTFO, 3000));
        // The otter must have aged at least once past its maximum before it leaves.
        Assert.True(otter.m_Age > otter.m_AgeMax);
    }

    [Fact]
    public void EggChewGivesBackPartOfItsEnergy()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 0);
        player.Spawn(player.PikePrefab, "Pike", 1, 0);
        // The pike egg is laid with 250 energy and the dace egg with 120.
        player.Reproduce("Pike", 250, 0, 0);
        player.Reproduce("Dace", 120, 0, 0);
        Egg pikeEgg = Pond.All<Egg>("PikeEgg").Single();
        Egg daceEgg = Pond.All<Egg>("DaceEgg").Single();
        // A costly (100) egg: 50 a bite over 100, else half of what is left and it is gone
        Assert.Equal(50, pikeEgg.Chew());
        // So one bite of the pike egg takes 100 (250 to 150) and gives back half of that, 50.
        Assert.Equal(150, pikeEgg.m_Energy);
        pikeEgg.m_Energy = 80;
        // At 80, which is not over 100, half the energy (40) comes back.
        Assert.Equal(40, pikeEgg.Chew());
        // Any other: 25 a bite over 50, else half
        Assert.Equal(25, daceEgg.Chew());
        // A dace bite takes 50 (120 to 70) and gives back 25, and the egg is still there.
        Assert.Equal(70, daceEgg.m_Energy);
        Assert.True(daceEgg);
        daceEgg.m_Energy = 30;
        Assert.Equal(15, daceEgg.Chew());
        // Eggs chewed down to nothing are destroyed, and Unity applies that destruction only after
        // the frame runs.
        Pond.Frames(1);
        Assert.False(pikeEgg);
        Assert.False(daceEgg);
    }

    [Fact]
    public void CorpseLeaksFasterAbove50AndCancelsTheOtherSubstanceFirst()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 10);
        Dace dace = Pond.All<Dace>("Dace").Single();
        // The dace's Impot of 60 is carried over as the corpse's 60.
        dace.m_Impot = 60;
        dace.m_SubstanceLevel = 60;
        player.SpawnCorpse(dace.gameObject);
        Corpse corpse = Pond.All<Corpse>("Corpse").Single();
        Assert.Equal(60, corpse.m_Impot);
        // One tick each
        Pond.Frames(300);
        // Above 50, a tick takes 4 from the corpse and adds half of that, 2, to an empty pool.
        Assert.Equal(56, corpse.m_Impot);
        Assert.Equal(2, player.m_Impot);
        player.m_Ferti = 10;
        // With Ferti 10 in the pool, the 2 cancels Ferti (10 to 8) and pool Impot stays at 2.
        Pond.Frames(300);
        Assert.Equal(52, corpse.m_Impot);
        Assert.Equal(8, player.m_Ferti);
        corpse.m_Impot = 20;
        Pond.Frames(300);
        // From 20, a tick takes 2, which cancels 1 Ferti in the pool.
        Assert.Equal(18, corpse.m_Impot);
        Assert.Equal(7, player.m_Ferti);
        // 50 leaks as below it, 1 leaks nothing
        corpse.m_Impot = 50;
        corpse.m_Ferti = 1;
        Pond.Frames(300);
        Assert.Equal(48, corpse.m_Impot);
        Assert.Equal(1, corpse.m_Ferti);
        Assert.Equal(2, player.m_Impot);
        Assert.Equal(6, player.m_Ferti);
        corpse.m_Impot = 0;
        corpse.m_Ferti = 60;
        Pond.Frames(300);
        // Ferti 60 leaks 4, and its 2 first cancels the pool's Impot of 2, leaving Ferti at 6. On
        // the next tick, with no Impot left, it adds 2 to Ferti (6 to 8).
        Assert.Equal(56, corpse.m_Ferti);
        Assert.Equal(0, player.m_Impot);
        Assert.Equal(6, player.m_Ferti);
        Pond.Frames(300);
        Assert.Equal(8, player.m_Ferti);
    }

    [Fact]
    public void OtterComesByItselfOnlyOnceAndOnlyWhenEveryKindHasThreeGrown()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        // Pike has three in all, but one is spawned with 0, so CheckOtter brings no otter.
        player.Spawn(player.DacePrefab, "Dace", 3, 10);
        player.Spawn(player.PerchPrefab, "Perch", 3, 10);
        player.Spawn(player.PikePrefab, "Pike", 2, 10);
        player.Spawn(player.PikePrefab, "Pike", 1, 0);
        player.Spawn(player.ClamPrefab, "Clam", 3, 10);
        player.Spawn(player.CrayfishPrefab, "Crayfish", 3, 10);
        player.CheckOtter();
        Assert.Null(Pond.Find("Otter"));
        // Spawning a further pike with 10 is enough: one otter comes, and a second check adds no
        // other.
        player.Spawn(player.PikePrefab, "Pike", 1, 10);
        player.CheckOtter();
        Assert.Single(Pond.All<Otter>("Otter"));
        player.CheckOtter();
        Assert.Single(Pond.All<Otter>("Otter"));
        // Gone again, as the visit's end leaves it
        Object.Destroy(Pond.Find("Otter"));
        // The frame lets Destroy take effect, and a later check still brings no new otter.
        Pond.Frames(1);
        player.CheckOtter();
        Assert.Null(Pond.Find("Otter"));
    }

    [Fact]
    public void SeasonsFollowInOrderWithIceAndAmbience()
    {
        Pond.Load("Fishes");
        SpriteRenderer ice = Pond.Find("Ice").GetComponent<SpriteRenderer>();
        string[] seasons = { "Summer", "Autumn", "Winter", "Spring" };
        float[] iceAlpha = { 0, 0, 1, 0 };
        // Each UpdateSeason moves one season on, with the first call here giving Summer. The 60
        // frames let the sprite, the ambience clip and the ice alpha catch up, and the ice shows
        // only in Winter.
        for (int i = 0; i < 4; i++)
        {
            Pond.player.UpdateSeason();
            Pond.Frames(60);
            Assert.Equal(seasons[i], Pond.player.m_Season);
            Assert.Equal(seasons[i], Pond.Sprite("Season"));
            Assert.Equal(seasons[i] + "Ambience", Pond.Find("Ambience").GetComponent<AudioSource>().clip.name);
            Assert.Equal(iceAlpha[i], ice.color.a);
        }
    }

    [Fact]
    public void QuitButtonReturnsAtOnceWhenDownOrGoingUpAndStaysDownForTheTutorialsHint()
    {
        Pond.Load("Fishes");
        // Clicking the corner right after loading goes straight back to Menu.
        Pond.Click(Pond.QuitCorner);
        Assert.Equal("Menu", Pond.scene);
        Pond.Load("Fishes");
        // After 252 frames the status is GoingUp, and a click then also returns to Menu.
        Pond.Frames(252);
        Assert.Equal("GoingUp", Pond.Find("Quit").GetComponent<QuitButton>().m_Status);
        Pond.Click(Pond.QuitCorner);
        Assert.Equal("Menu", Pond.scene);
        // The quit hint brings it down once it is up, and it stays down while the hint shows
        Pond.Load("Fishes", tutorial: true);
        QuitButton quit = Pond.Find("Quit").GetComponent<QuitButton>();
        // The test waits for the button to be fully up before the hint step is set.
        Assert.True(Pond.Until(() => quit.m_Status == "Up", 400));
        Pond.player.GetComponent<TutorialScript>().m_Step = 9;
        Pond.Frames(400);
        Assert.Equal("Down", quit.m_Status);
    }

    [Fact]
    public void EggsLookImpotentOrPotentAfterPollutionAndGrowWithEnergy()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 1, 0);
        // An egg laid with more Impot than Ferti looks impotent, one with more Ferti looks potent,
        // and one with neither looks like an ordinary egg.
        player.Reproduce("Dace", 100, 30, 10);
        player.Reproduce("Dace", 100, 10, 30);
        player.Reproduce("Dace", 100, 0, 0);
        player.Reproduce("Dace", 200, 0, 0);
        Pond.Frames(1);
        Egg[] eggs = Pond.All<Egg>("DaceEgg");
        string[] looks = eggs.Select(egg => Host.StateOf(egg.GetComponent<Animator>())).ToArray();
        Assert.Equal(new[] { "EggImpotent", "EggPotent", "Egg", "Egg" }, looks);
        // The egg laid with 200 energy is larger than the one laid with 100.
        Assert.True(eggs[3].transform.localScale.x > eggs[2].transform.localScale.x);
    }

    [Fact]
    public void ClamsLayEggsInFreeSlotsThatHatchIntoClams()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        player.Spawn(player.ClamPrefab, "Clam", 2, 0);
        Clam[] clams = Pond.All<Clam>("Clam");
        // They drain to their consume level, and the meal past their maximum makes them fat
        Assert.True(Pond.Until(() => clams.All(clam => clam.m_Fatness > 0 && !clam.m_Untouchable), 3000));
        // The free slot count and the last slot are recorded before any egg is laid.
        int free = player.m_ClamPositionList.Count;
        Vector3 slot = player.m_ClamPositionList[free - 1];
        // Their energy of 50 each makes two eggs, laid in the last free slots
        player.Impregnate("Clam");
        Assert.True(Pond.Until(() => Pond.Find("ClamEgg"), 100));
        Egg[] eggs = Pond.All<Egg>("ClamEgg");
        Assert.Equal(2, eggs.Length);
        // The first egg sits in that last slot, and the two eggs take two slots off the list.
        Assert.Equal(slot, eggs[0].transform.position);
        Assert.Equal(free - 2, player.m_ClamPositionList.Count);
        // The test waits up to 2700 frames for both eggs to be destroyed, then one frame for the
        // hatched clams. It expects two new clams with fatness 10 and age 0, and the slots stay
        // taken.
        Assert.True(Pond.Until(() => eggs.All(egg => !egg), 2700));
        Pond.Frames(1);
        Assert.Equal(2, Pond.All<Clam>("Clam").Count(clam => clam.m_Fatness == 10 && clam.m_Age == 0));
        Assert.Equal(free - 2, player.m_ClamPositionList.Count);
    }

    [Fact]
    public void PotencyGaugeShowsImpotFirstAndRisesWithIt()
    {
        Pond.Load("Fishes", tutorial: true);
        Player player = Pond.player;
        SpriteRenderer gauge = Pond.Named("Potency").GetComponent<SpriteRenderer>();
        float bottom = gauge.transform.position.y;
        // With both substances at 2, after 40 frames the gauge shows Impotency and sits 3 above
        // its bottom.
        player.m_Impot = 2;
        player.m_Ferti = 2;
        Pond.Frames(40);
        Assert.Equal("Impotency", gauge.sprite.name);
        Assert.Equal(bottom + 3, gauge.transform.position.y);
        // With Impot gone, the sprite switches to Potency on the next frame. With both gone, the
        // sprite clears and the gauge returns to its bottom.
        player.m_Impot = 0;
        Pond.Frames(1);
        Assert.Equal("Potency", gauge.sprite.name);
        player.m_Ferti = 0;
        Pond.Frames(40);
        Assert.Null(gauge.sprite);
        Assert.Equal(bottom, gauge.transform.position.y);
    }

    [Fact]
    public void CreaturesSickenAndDieOfHungerPollutionOrAge()
    {
        Pond.Load("Fishes", tutorial: true, seed: 5);
        Player player = Pond.player;
        player.Spawn(player.DacePrefab, "Dace", 3, 0);
        Pond.Frames(1);
        Dace[] dace = Pond.All<Dace>("Dace");
        // Impot 40 must show as a _SickAmount of 0.4 in the renderer's shader floats.
        dace[0].m_Impot = 40;
        Pond.Frames(1);
        Assert.Equal(0.4f, Host.FloatsOf(dace[0].renderer)["_SickAmount"]);
        // Each dace gets one cause: no energy, full substance, or age at its maximum. All must die
        // within 1000 frames and report their causes in that order.
        dace[0].m_Energy = 0;
        dace[1].m_SubstanceLevel = 100;
        dace[2].m_Age = dace[2].m_AgeMax;
        Assert.True(Pond.Until(() => dace.All(fish => fish.m_Dying), 1000));
        Assert.Equal(new[] { "Energy", "Substance", "Age" }, dace.Select(fish => fish.m_CauseOfDeath));
        // Starved with no fatness, none leaves a corpse
        Assert.True(Pond.Until(() => !Pond.Find("Dace"), 100));
        // None of the three leaves a Corpse behind.
        Assert.Null(Pond.Find("Corpse"));
    }
}
