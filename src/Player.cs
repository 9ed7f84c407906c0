using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour {

    //Variables
    public int m_Energy;
    public int m_Oxygen;
    public int m_Tick;
    private int m_Time;
    public string m_Season;

    private int m_SeasonTimer;
    private int m_SubstanceTimer;
    private int m_AlgaeTimer;

    public Vector3 m_CreatureScaleVector;
    public Vector3 m_CorpseScaleVector;
    public Vector3 m_EggScaleVector;
    public Vector3 m_HouseScaleVector;

    //Energy
    public int m_DrainTicks;
    public int m_SubstanceTicks;
    public int m_EggTicks;
    public int m_SubstanceAmount;
    public int m_AlgaeTicks;
    public int m_AlgaeVeryLow;
    public int m_AlgaeLow;
    public int m_AlgaeNormal;
    public int m_AlgaeHigh;
    public int m_AlgaeVeryHigh;

    //Positions
    //Queues of all positions
    public List<Vector3> m_DacePositionList;
    public List<Vector3> m_PerchPositionList;
    public List<Vector3> m_PikePositionList;
    public List<Vector3> m_ClamPositionList;
    public List<Vector3> m_CrayfishPositionList;
    public List<Vector3> m_CorpsePositionList;
    public List<Vector3> m_OtterPositionList;
    public List<Vector3> m_EatPositionList;
    //Directly at otterhouse
    public List<Vector3> m_MovementPoints;
    //At fish houses
    public Vector3 m_DaceEggPosition;
    public Vector3 m_PerchEggPosition;
    public Vector3 m_PikeEggPosition;
    public Vector3 m_CrayfishEggPosition;
    public Vector3 m_OtterPos;
    public Node m_DaceNode;
    public Node m_PerchNode;
    public Node m_PikeNode;
    public Node m_CrayfishNode;

    //Spawning
    //Inits
    public int DaceNumber;
    public int PerchNumber;
    public int PikeNumber;
    public int ClamNumber;
    public int CrayfishNumber;
    //Prefabs
    public GameObject DacePrefab;
    public GameObject PerchPrefab;
    public GameObject PikePrefab;
    public GameObject ClamPrefab;
    public GameObject CrayfishPrefab;
    public GameObject OtterPrefab;
    public GameObject DaceEggPrefab;
    public GameObject PerchEggPrefab;
    public GameObject PikeEggPrefab;
    public GameObject ClamEggPrefab;
    public GameObject CrayfishEggPrefab;
    public GameObject DaceCorpse;
    public GameObject PerchCorpse;
    public GameObject PikeCorpse;
    //For eggs of other fish than clams
    public int m_DaceBornFatness;
    public int m_PerchBornFatness;
    public int m_PikeBornFatness;
    public int m_ClamBornFatness;
    public int m_CrayfishBornFatness;
    //For eggs
    public int m_Impot;
    public int m_Ferti;

    //GUI
    public List<Rect> m_GUIRectList;
    public List<Node> m_NodeList;
    public List<Node> m_CrayfishNodeList;
    public Rect GUIRect;
    private Vector3 m_OldMousePosition;
    private bool m_MouseDown;

    //Otter
    public bool m_OtterVisit;
    private int m_PreyNumber;

	// Use this for initialization
	void Start () {
        m_OtterVisit = false;
        m_Oxygen = 3;
        m_Season = "Spring";
        m_SeasonTimer = 0;
        m_SubstanceTimer = 0;
        m_AlgaeTimer = 0;
        m_Time = 0;
        m_Impot = 0;
        m_Ferti = 0;
        //Hack to initialize oxygen level texture at game start.
        GameObject.FindGameObjectWithTag("Oxygen").GetComponent<OxygenTexture>().ChangeOxygen(m_Oxygen);
        GetEnergy();
        AddPositions();
        //Spawn initial number of fish in the pond
        Spawn(DacePrefab, "Dace", DaceNumber, 0);
        Spawn(PerchPrefab, "Perch", PerchNumber, 0);
        Spawn(PikePrefab, "Pike", PikeNumber, 0);
        Spawn(ClamPrefab, "Clam", ClamNumber, 0);
        Spawn(CrayfishPrefab, "Crayfish", CrayfishNumber, 0);
        //Spawn the otter prey in the otter house
        Spawn(OtterPrefab, "Otter", 0, 0);

        GameObject.FindGameObjectWithTag("Ambience").GetComponent<AmbienceManager>().SetAmbience(m_Season);

        GUIRect = new Rect();
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        //Make sure the oxygen level is not higher than the maximum energy available for that oxygen level.
        OxygenState();
        m_Time ++;

        //If game is in fishingmode
        if (!GameMode.m_Tutorial)
        {
            //Check input
            CheckInput();
        }
        //If gamemode is in tutorial, and the step is past 2 (adding fish in game).
        else
        {
            //Quit level if ESCAPE key is pressed
            if (Input.GetKeyDown (KeyCode.Escape)) {
                Application.LoadLevel("Menu");
            }
            if (gameObject.GetComponent<TutorialScript>().m_Step >= 3)
            {
                //Check input
                CheckInput();
            }
        }
        //Every tick
        if (m_Time >= m_Tick)
        {
            CheckOtter();
            m_Time = 0;
            m_SeasonTimer++;
            m_SubstanceTimer++;
            m_AlgaeTimer++;
            //Run season function
            SeasonReproduce(m_Season);
            //If substancetimer is at maximum ticks
            if (m_SubstanceTimer == m_SubstanceTicks)
            {
                //If not in tutorial.
                if (!GameMode.m_Tutorial)
                {
                    //Add substance to the environment depending on the oxygen level.
                    AddSubstance();
                }
                //Reset substancetimer.
                m_SubstanceTimer = 0;
            }
            if (m_AlgaeTimer == m_AlgaeTicks)
            {
                GetEnergy();
                //Reset algaetimer.
                m_AlgaeTimer = 0;
            }
        }
	}

    //Spawn object functions
    //Use Prefab, Name of prefab/fish, number inits, fatness of the fish
    public void Spawn(GameObject Prefab, string Name, int Number, int Fatness)
    {
        for(int i = 0; i < Number; i++)
        {
            //Give positions for the fish types.
            Vector3 Position;
            //Dace have 4 option of positions to spawn in.
            if (Name == "Dace")
            {
                //If the list has positions
                if (m_DacePositionList.Count > 0)
                {
                    //Set position to the last position in the list
                    Position = m_DacePositionList[m_DacePositionList.Count - 1];
                    //Remove the last position from the list
                    m_DacePositionList.RemoveAt(m_DacePositionList.Count - 1);
                }
                else
                {
                    //Default position of type, right beside the otterhouse. Shouldn't happen.
                    Position.x = 904.1604f;
                    Position.y = -391.7972f;
                    Position.z = -543.0899f;
                }
            }
            //Perch have 4 options of positions to spawn in.
            else if (Name == "Perch")
            {
                //If the list has positions
                if (m_PerchPositionList.Count > 0)
                {
                    //Set position to the last position in the list
                    Position = m_PerchPositionList[m_PerchPositionList.Count - 1];
                    //Remove the last position from the list
                    m_PerchPositionList.RemoveAt(m_PerchPositionList.Count - 1);
                }
                else
                {
                    //Default position of type, right beside the otterhouse. Shouldn't happen.
                    Position.x = 904.1604f;
                    Position.y = -391.7972f;
                    Position.z = -543.0899f;
                }
            }
            //Pike have 4 options of positions to spawn in.
            else if (Name == "Pike")
            {
                //If the list has positions
                if (m_PikePositionList.Count > 0)
                {
                    //Set position to the last position in the list
                    Position = m_PikePositionList[m_PikePositionList.Count - 1];
                    //Remove the last position from the list
                    m_PikePositionList.RemoveAt(m_PikePositionList.Count - 1);
                }
                else
                {
                    //Default position of type, right beside the otterhouse. Shouldn't happen.
                    Position.x = 904.1604f;
                    Position.y = -391.7972f;
                    Position.z = -543.0899f;
                }
            }
            //Clam have 4 options of positions to spawn in.
            else if (Name == "Clam")
            {
                //If the list has positions
                if (m_ClamPositionList.Count > 0)
                {
                    //Set position to the last position in the list
                    Position = m_ClamPositionList[m_ClamPositionList.Count - 1];
                    //Remove the last position from the list
                    m_ClamPositionList.RemoveAt(m_ClamPositionList.Count - 1);
                }
                else
                {
                    //Default position of type, right beside the otterhouse. Shouldn't happen.
                    Position.x = 904.1604f;
                    Position.y = -391.7972f;
                    Position.z = -543.0899f;
                }
            }
            //Crayfish have 4 options of positions to spawn in.
            else if (Name == "Crayfish")
            {
                //If the list has positions
                if (m_CrayfishPositionList.Count > 0)
                {
                    //Set position to the last position in the list
                    Position = m_CrayfishPositionList[m_CrayfishPositionList.Count - 1];
                    //Remove the last position from the list
                    m_CrayfishPositionList.RemoveAt(m_CrayfishPositionList.Count - 1);
                }
                else
                {
                    //Default position of type, right beside the otterhouse. Shouldn't happen.
                    Position.x = 904.1604f;
                    Position.y = -391.7972f;
                    Position.z = -543.0899f;
                }
            }
            //Otter is used for the prey in the otterhouse.
            else if (Name == "Otter")
            {
                //Get the otterhouse.
                Position = m_OtterPos;
            }
            //Default position of type, right beside the otterhouse. Shouldn't happen.
            else {
                Position.x = 1;
                Position.y = 1;
                Position.z = 1;
            }
            //Spawn the fish prefab.
            GameObject NewFish = (GameObject)Instantiate(Prefab, Position, Quaternion.identity);
            //Scale the output.
            NewFish.transform.localScale += m_CreatureScaleVector;
            //Set the fish tag name.
            NewFish.transform.tag = Name;
            //Defines which script should be grabbed,
            //then set the fatness and then run the resizing function.
            if(Name == "Dace")
            {
                NewFish.GetComponent<Dace>().m_Fatness = Fatness;
                NewFish.GetComponent<Dace>().ResizeFatnessStart();
            }
            else if (Name == "Perch")
            {
                NewFish.GetComponent<Perch>().m_Fatness = Fatness;
                NewFish.GetComponent<Perch>().ResizeFatnessStart();
            }
            else if (Name == "Pike")
            {
                NewFish.GetComponent<Pike>().m_Fatness = Fatness;
                NewFish.GetComponent<Pike>().ResizeFatnessStart();
            }
            else if (Name == "Clam")
            {
                NewFish.GetComponent<Clam>().m_Fatness = Fatness;
                NewFish.GetComponent<Clam>().ResizeFatnessStart();
            }
            else if (Name == "Crayfish")
            {
                NewFish.GetComponent<Crayfish>().m_Fatness = Fatness;
                NewFish.GetComponent<Crayfish>().ResizeFatnessStart();
            }
            //Otter don't have a fatness level to give.
            else if (Name == "Otter")
            {
                NewFish.GetComponent<Otter>().m_Fatness = 0;
            }
        }

    }

    public void SpawnCorpse(GameObject Fish)
    {
        if (Fish.tag == "Dace")
        {
            GameObject CorpseObj = (GameObject)Instantiate(DaceCorpse, Fish.transform.position, Quaternion.identity);
            CorpseObj.transform.localScale = Fish.transform.localScale;
            CorpseObj.transform.tag = "Corpse";
            CorpseObj.GetComponent<Corpse>().m_CauseOfDeath = Fish.GetComponent<Dace>().m_CauseOfDeath;
            CorpseObj.GetComponent<Corpse>().m_Fatness = Fish.GetComponent<Dace>().m_FatnessRepresentation;
            if (Fish.GetComponent<Dace>().m_SubstanceLevel > 0)
            {
                CorpseObj.GetComponent<Corpse>().m_Impot = Fish.GetComponent<Dace>().m_Impot;
                CorpseObj.GetComponent<Corpse>().m_Ferti = Fish.GetComponent<Dace>().m_Ferti;
            }
            CorpseObj.renderer.material = Fish.renderer.material;
        }

        if (Fish.tag == "Perch")
        {
            GameObject CorpseObj = (GameObject)Instantiate(PerchCorpse, Fish.transform.position, Quaternion.identity);
            CorpseObj.transform.localScale = Fish.transform.localScale;
            CorpseObj.transform.tag = "Corpse";
            CorpseObj.GetComponent<Corpse>().m_CauseOfDeath = Fish.GetComponent<Perch>().m_CauseOfDeath;
            CorpseObj.GetComponent<Corpse>().m_Fatness = Fish.GetComponent<Perch>().m_Fatness;
            if (Fish.GetComponent<Perch>().m_SubstanceLevel > 0)
            {
                CorpseObj.GetComponent<Corpse>().m_Impot = Fish.GetComponent<Perch>().m_Impot;
                CorpseObj.GetComponent<Corpse>().m_Ferti = Fish.GetComponent<Perch>().m_Ferti;
            }
            CorpseObj.renderer.material = Fish.renderer.material;
        }

        if (Fish.tag == "Pike")
        {
            GameObject CorpseObj = (GameObject)Instantiate(PikeCorpse, Fish.transform.position, Quaternion.identity);
            CorpseObj.transform.localScale = Fish.transform.localScale;
            CorpseObj.transform.tag = "Corpse";
            CorpseObj.GetComponent<Corpse>().m_CauseOfDeath = Fish.GetComponent<Pike>().m_CauseOfDeath;
            CorpseObj.GetComponent<Corpse>().m_Fatness = Fish.GetComponent<Pike>().m_Fatness;
            CorpseObj.GetComponent<Corpse>().m_Kind = "Pike";
            if (Fish.GetComponent<Pike>().m_SubstanceLevel > 0)
            {
                CorpseObj.GetComponent<Corpse>().m_Impot = Fish.GetComponent<Pike>().m_Impot;
                CorpseObj.GetComponent<Corpse>().m_Ferti = Fish.GetComponent<Pike>().m_Ferti;
            }
            CorpseObj.renderer.material = Fish.renderer.material;
        }
    }

    private void GetEnergy()
    {
        //Oxygen energy levels
        //Very low
        if (m_Oxygen == 1)
        {
            m_Energy = m_AlgaeVeryLow;
        }
        //Low
        else if (m_Oxygen == 2)
        {
            m_Energy = m_AlgaeLow;
        }
        //Normal
        else if (m_Oxygen == 3)
        {
            m_Energy = m_AlgaeNormal;
        }
        //High
        else if (m_Oxygen == 4)
        {
            m_Energy = m_AlgaeHigh;
        }
        //Very high
        else if (m_Oxygen == 5)
        {
            m_Energy = m_AlgaeVeryHigh;
        }
    }

    private void SeasonReproduce(string season)
    {
        //General use, used for finding all fish that fits the lookup
        //Fx "Perch"
        List<GameObject> CheckLookup = new List<GameObject>();
        //Check the season
        switch(season){
            //Spring
            case "Spring":
                //Check FindObjectWithTag = PerchEgg
                CheckLookup.AddRange(GameObject.FindGameObjectsWithTag("PerchEgg"));
                //If no perch eggs exist
                if (CheckLookup.Count == 0)
                {
                    bool PerchReproduce = true;
                    //Find all perch
                    foreach (GameObject SpawnCheck in GameObject.FindGameObjectsWithTag("Perch"))
                    {
                        //If any perch exist which is spawning, then no new perch can be created.
                        if (SpawnCheck.GetComponent<Perch>().m_Spawning == true)
                        {
                            PerchReproduce = false;
                        }
                    }
                    //If it is true that no perch exist
                    if (PerchReproduce == true)
                    {
                        Impregnate("Perch");
                    }
                }
                //fflush buffer
                CheckLookup.Clear();

                //Check FindObjectWithTag = ClamEgg
                CheckLookup.AddRange(GameObject.FindGameObjectsWithTag("ClamEgg"));
                //If no clam eggs exist
                if (CheckLookup.Count == 0)
                {
                    Impregnate("Clam");
                }
                //fflush buffer
                CheckLookup.Clear();
                break;

            //Summer
            case "Summer":
                //Check FindObjectWithTag = DaceEgg
                CheckLookup.AddRange(GameObject.FindGameObjectsWithTag("DaceEgg"));
                //If no dace eggs exist
                if (CheckLookup.Count == 0)
                {
                    bool DaceReproduce = true;
                    //Find all dace
                    foreach (GameObject SpawnCheck in GameObject.FindGameObjectsWithTag("Dace"))
                    {
                        //If any dace exist which is spawning, then no new dace can be created.
                        if (SpawnCheck.GetComponent<Dace>().m_Spawning == true)
                        {
                            DaceReproduce = false;
                        }
                    }
                    //If it is true that no dace exist
                    if (DaceReproduce == true)
                    {
                        Impregnate("Dace");
                    }
                }
                //fflush buffer
                CheckLookup.Clear();

                //Check FindObjectWithTag = PikeEgg
                CheckLookup.AddRange(GameObject.FindGameObjectsWithTag("PikeEgg"));
                //If no pike eggs exist
                if (CheckLookup.Count == 0)
                {
                    bool PikeReproduce = true;
                    //Find all pike
                    foreach (GameObject SpawnCheck in GameObject.FindGameObjectsWithTag("Pike"))
                    {
                        //If any pike exist which is spawning, then no new pike can be created.
                        if (SpawnCheck.GetComponent<Pike>().m_Spawning == true)
                        {
                            PikeReproduce = false;
                        }
                    }
                    //If it is true that no pike exist
                    if (PikeReproduce == true)
                    {
                        Impregnate("Pike");
                    }
                }
                //fflush buffer
                CheckLookup.Clear();
                break;

            //Autumn
            case "Autumn":
                //Check FindObjectWithTag = CrayfishEgg
                CheckLookup.AddRange(GameObject.FindGameObjectsWithTag("CrayfishEgg"));
                //If no crayfish eggs exist
                if (CheckLookup.Count == 0)
                {
                    bool CrayfishReproduce = true;
                    //Find all crayfish
                    foreach (GameObject SpawnCheck in GameObject.FindGameObjectsWithTag("Crayfish"))
                    {
                        //If any crayfish exist which is spawning, then no new crayfish can be created.
                        if (SpawnCheck.GetComponent<Crayfish>().m_Spawning == true)
                        {
                            CrayfishReproduce = false;
                        }
                    }
                    //If it is true that no crayfish exist
                    if (CrayfishReproduce == true)
                    {
                        Impregnate("Crayfish");
                    }
                }
                //fflush buffer
                CheckLookup.Clear();
                break;
        }
    }


    public void UpdateSeason()
    {
        //Logical order of seasons
        if (m_Season == "Spring")
        {
            m_Season = "Summer";
            //Change season gui
            GameObject.FindGameObjectWithTag("Season").GetComponent<Season>().ChangeSeason();
        }
        else if (m_Season == "Summer")
        {
            m_Season = "Autumn";
            //Change season gui
            GameObject.FindGameObjectWithTag("Season").GetComponent<Season>().ChangeSeason();
        }
        else if (m_Season == "Autumn")
        {
            m_Season = "Winter";
            //Change season gui
            GameObject.FindGameObjectWithTag("Season").GetComponent<Season>().ChangeSeason();
            //Change ice object to winter
            GameObject.FindGameObjectWithTag("Ice").GetComponent<Ice>().WinterIsComing();
        }
        else if (m_Season == "Winter")
        {
            m_Season = "Spring";
            //Change season gui
            GameObject.FindGameObjectWithTag("Season").GetComponent<Season>().ChangeSeason();
            //Change ice object to spring
            GameObject.FindGameObjectWithTag("Ice").GetComponent<Ice>().WinterIsComing();
        }
        //Change ambience
        GameObject.FindGameObjectWithTag("Ambience").GetComponent<AmbienceManager>().SetAmbience(m_Season);
        GetEnergy();
        m_AlgaeTimer = 0;
    }

    //Impregation of all fish, main functionality of the game.
    public void Impregnate(string Name)
    {
        int TotalEnergy = 0;
        int TotalImpot = 0;
        int TotalFerti = 0;

        //If the name is Dace
        if (Name == "Dace")
        {
            //Find all dace in the environment.
            foreach (GameObject DaceEgg in GameObject.FindGameObjectsWithTag("Dace"))
            {
                //If the dace is an egg, then look in the energy total.
                if (DaceEgg.GetComponent<Dace>().m_Untouchable == false)
                {
                    //Calculate the total energy in the environment.
                    TotalEnergy = 0;
                    TotalImpot = 0;
                    TotalFerti = 0;
                    foreach (GameObject EnergyCount in GameObject.FindGameObjectsWithTag("Dace"))
                    {
                        //Only when the fish is bigger than an egg, count the energy.
                        if (EnergyCount.GetComponent<Dace>().m_Fatness > 0)
                        {
                            TotalEnergy += EnergyCount.GetComponent<Dace>().m_Energy;
                            TotalEnergy += EnergyCount.GetComponent<Dace>().m_Ferti;
                            TotalEnergy -= EnergyCount.GetComponent<Dace>().m_Impot;
                            TotalImpot += EnergyCount.GetComponent<Dace>().m_Impot;
                            TotalFerti += EnergyCount.GetComponent<Dace>().m_Ferti;
                        }
                    }

                    //If the fish has sufficient energy to reproduce.
                    if (TotalEnergy > DaceEgg.GetComponent<Dace>().m_EnergyMax)
                    {
                        //Run spawning function on this egg / fish.
                        DaceEgg.GetComponent<Dace>().Spawning(TotalEnergy, TotalImpot, TotalFerti);
                        break;
                    }
                }
            }
        }
        //If the name is Perch
        else if (Name == "Perch")
        {
            //Find all perch in the environment.
            foreach (GameObject PerchEgg in GameObject.FindGameObjectsWithTag("Perch"))
            {
                //If the perch is an egg, then look in the energy total.
                if (PerchEgg.GetComponent<Perch>().m_Untouchable == false)
                {
                    //Calculate the total energy in the environment.
                    TotalEnergy = 0;
                    TotalImpot = 0;
                    TotalFerti = 0;
                    foreach (GameObject EnergyCount in GameObject.FindGameObjectsWithTag("Perch"))
                    {
                        //Only when the fish is bigger than an egg, count the energy.
                        if (EnergyCount.GetComponent<Perch>().m_Fatness > 0)
                        {
                            TotalEnergy += EnergyCount.GetComponent<Perch>().m_Energy;
                            TotalEnergy += EnergyCount.GetComponent<Perch>().m_Ferti;
                            TotalEnergy -= EnergyCount.GetComponent<Perch>().m_Impot;
                            TotalImpot += EnergyCount.GetComponent<Perch>().m_Impot;
                            TotalFerti += EnergyCount.GetComponent<Perch>().m_Ferti;
                        }
                    }

                    //If the fish has sufficient energy to reproduce.
                    if (TotalEnergy > PerchEgg.GetComponent<Perch>().m_EnergyMax)
                    {
                        //Run spawning function on this egg / fish.
                        PerchEgg.GetComponent<Perch>().Spawning(TotalEnergy, TotalImpot, TotalFerti);
                        break;
                    }
                }
            }
        }
        //If the name is Pike
        else if (Name == "Pike")
        {
            //Find all pike in the environment.
            foreach (GameObject PikeEgg in GameObject.FindGameObjectsWithTag("Pike"))
            {
                //If the pike is an egg, then look in the energy total.
                if (PikeEgg.GetComponent<Pike>().m_Untouchable == false)
                {
                    //Calculate the total energy in the environment.
                    TotalEnergy = 0;
                    TotalImpot = 0;
                    TotalFerti = 0;
                    foreach (GameObject EnergyCount in GameObject.FindGameObjectsWithTag("Pike"))
                    {
                        //Only when the fish is bigger than an egg, count the energy.
                        if (EnergyCount.GetComponent<Pike>().m_Fatness > 0)
                        {
                            TotalEnergy += EnergyCount.GetComponent<Pike>().m_Energy;
                            TotalEnergy += EnergyCount.GetComponent<Pike>().m_Ferti;
                            TotalEnergy -= EnergyCount.GetComponent<Pike>().m_Impot;
                            TotalImpot += EnergyCount.GetComponent<Pike>().m_Impot;
                            TotalFerti += EnergyCount.GetComponent<Pike>().m_Ferti;
                        }
                    }

                    //If the fish has sufficient energy to reproduce.
                    if (TotalEnergy > PikeEgg.GetComponent<Pike>().m_EnergyMax)
                    {
                        //Run spawning function on this egg / fish.
                        PikeEgg.GetComponent<Pike>().Spawning(TotalEnergy, TotalImpot, TotalFerti);
                        break;
                    }
                }
            }
        }
        //If the name is Clam
        else if (Name == "Clam")
        {
            //Find all clam in the environment.
            foreach (GameObject ClamEgg in GameObject.FindGameObjectsWithTag("Clam"))
            {
                //If the clam is an egg, then look in the energy total.
                if (ClamEgg.GetComponent<Clam>().m_Untouchable == false)
                {
                    //Calculate the total energy in the environment.
                    TotalEnergy = 0;
                    TotalImpot = 0;
                    TotalFerti = 0;
                    foreach (GameObject EnergyCount in GameObject.FindGameObjectsWithTag("Clam"))
                    {
                        //Only when the fish is bigger than an egg, count the energy.
                        if (EnergyCount.GetComponent<Clam>().m_Fatness > 0)
                        {
                            TotalEnergy += EnergyCount.GetComponent<Clam>().m_Energy;
                            TotalEnergy += EnergyCount.GetComponent<Clam>().m_Ferti;
                            TotalEnergy -= EnergyCount.GetComponent<Clam>().m_Impot;
                            TotalImpot += EnergyCount.GetComponent<Clam>().m_Impot;
                            TotalFerti += EnergyCount.GetComponent<Clam>().m_Ferti;
                        }
                    }

                    //If the fish has sufficient energy to reproduce.
                    if (TotalEnergy > ClamEgg.GetComponent<Clam>().m_EnergyMax)
                    {
                        //Run spawning function on this egg / fish.
                        ClamEgg.GetComponent<Clam>().Spawning(TotalEnergy, TotalImpot, TotalFerti);
                        break;
                    }
                }
            }
        }
        //If the name is Crayfish
        else if (Name == "Crayfish")
        {
            //Find all crayfish in the environment.
            foreach (GameObject CrayfishEgg in GameObject.FindGameObjectsWithTag("Crayfish"))
            {
                //If the crayfish is an egg, then look in the energy total.
                if (CrayfishEgg.GetComponent<Crayfish>().m_Untouchable == false)
                {
                    //Calculate the total energy in the environment.
                    TotalEnergy = 0;
                    TotalImpot = 0;
                    TotalFerti = 0;
                    foreach (GameObject EnergyCount in GameObject.FindGameObjectsWithTag("Crayfish"))
                    {
                        //Only when the fish is bigger than an egg, count the energy.
                        if (EnergyCount.GetComponent<Crayfish>().m_Fatness > 0)
                        {
                            TotalEnergy += EnergyCount.GetComponent<Crayfish>().m_Energy;
                            TotalEnergy += EnergyCount.GetComponent<Crayfish>().m_Ferti;
                            TotalEnergy -= EnergyCount.GetComponent<Crayfish>().m_Impot;
                            TotalImpot += EnergyCount.GetComponent<Crayfish>().m_Impot;
                            TotalFerti += EnergyCount.GetComponent<Crayfish>().m_Ferti;
                        }
                    }

                    //If the fish has sufficient energy to reproduce.
                    if (TotalEnergy > CrayfishEgg.GetComponent<Crayfish>().m_EnergyMax)
                    {
                        //Run spawning function on this egg / fish.
                        CrayfishEgg.GetComponent<Crayfish>().Spawning(TotalEnergy, TotalImpot, TotalFerti);
                        break;
                    }
                }
            }
        }
    }

    //Spawn eggs and set the variables.
    public void Reproduce(string Name, int EggLoad, int Impot, int Ferti)
    {
        if (Name == "Dace")
        {
            GameObject NewEgg = (GameObject)Instantiate(DaceEggPrefab, m_DaceNode.m_Position, Quaternion.identity);
            NewEgg.transform.localScale += EggSize(EggLoad, GameObject.FindGameObjectWithTag("Dace").GetComponent<Dace>().m_EnergyMax);
            NewEgg.transform.tag = "DaceEgg";
            NewEgg.GetComponent<Egg>().m_Energy = EggLoad;
            NewEgg.GetComponent<Egg>().m_Cost = GameObject.FindGameObjectWithTag("Dace").GetComponent<Dace>().m_EnergyMax;
            NewEgg.GetComponent<Egg>().CheckImpotFerti(Impot, Ferti);
        }

        if (Name == "Perch")
        {
            GameObject NewEgg = (GameObject)Instantiate(PerchEggPrefab, m_PerchNode.m_Position, Quaternion.identity);
            NewEgg.transform.localScale += EggSize(EggLoad, GameObject.FindGameObjectWithTag("Perch").GetComponent<Perch>().m_EnergyMax);
            NewEgg.transform.tag = "PerchEgg";
            NewEgg.GetComponent<Egg>().m_Energy = EggLoad;
            NewEgg.GetComponent<Egg>().m_Cost = GameObject.FindGameObjectWithTag("Perch").GetComponent<Perch>().m_EnergyMax;
            NewEgg.GetComponent<Egg>().CheckImpotFerti(Impot, Ferti);
        }

        if (Name == "Pike")
        {
            GameObject NewEgg = (GameObject)Instantiate(PikeEggPrefab, m_PikeNode.m_Position, Quaternion.identity);
            NewEgg.transform.localScale += EggSize(EggLoad, GameObject.FindGameObjectWithTag("Pike").GetComponent<Pike>().m_EnergyMax);
            NewEgg.transform.tag = "PikeEgg";
            NewEgg.GetComponent<Egg>().m_Energy = EggLoad;
            NewEgg.GetComponent<Egg>().m_Cost = GameObject.FindGameObjectWithTag("Pike").GetComponent<Pike>().m_EnergyMax;
            NewEgg.GetComponent<Egg>().CheckImpotFerti(Impot, Ferti);
        }

        if (Name == "Clam")
        {
            int NumberOfEggs = EggLoad / GameObject.FindGameObjectWithTag("Clam").GetComponent<Clam>().m_EnergyMax;
            for (int i = 0; i < NumberOfEggs; i++)
            {
                //Give positions for the fish types.
                Vector3 Position;
                //If the list has positions
                if (m_ClamPositionList.Count > 0)
                {
                    //Set position to the last position in the list
                    Position = m_ClamPositionList[m_ClamPositionList.Count - 1];
                    //Remove the last position from the list
                    m_ClamPositionList.RemoveAt(m_ClamPositionList.Count - 1);
                }
                else
                {
                    //Default position of type, right beside the otterhouse. Shouldn't happen.
                    Position.x = 904.1604f;
                    Position.y = -391.7972f;
                    Position.z = -543.0899f;
                }
                GameObject NewEgg = (GameObject)Instantiate(ClamEggPrefab, Position, Quaternion.identity);
                NewEgg.transform.localScale += m_EggScaleVector;
                NewEgg.transform.tag = "ClamEgg";
            }
        }

        if (Name == "Crayfish")
        {
            GameObject NewEgg = (GameObject)Instantiate(CrayfishEggPrefab, m_CrayfishNodeList[2].m_Position, Quaternion.identity);
            NewEgg.transform.localScale += EggSize(EggLoad, GameObject.FindGameObjectWithTag("Crayfish").GetComponent<Crayfish>().m_EnergyMax);
            NewEgg.transform.tag = "CrayfishEgg";
            NewEgg.GetComponent<Egg>().m_Energy = EggLoad;
            NewEgg.GetComponent<Egg>().m_Cost = GameObject.FindGameObjectWithTag("Crayfish").GetComponent<Crayfish>().m_EnergyMax;
            NewEgg.GetComponent<Egg>().CheckImpotFerti(Impot, Ferti);
        }
    }

    //Used to scale eggs depending on how much energy they contain.
    private Vector3 EggSize(int Energy, int Cost)
    {
        Vector3 Output = m_EggScaleVector;
        float Scalar = Energy / Cost;
        Scalar *= 0.1f;
        Scalar += 1;
        Output.x *= Scalar;
        Output.y *= Scalar;

        return Output;
    }

    //Holds all positions from which objects will be spawned.
    //Also holds the positions for every entry of the eggs.
    //All GUI objects.
    //All nodes, is nodes that the crayfish will have the possibility to swim between.
    private void AddPositions()
    {
        //Get all pike positions, they span from right to left and bottom to top.
        Vector3 Position;
        float Increment;
        for (int i = 0; i < 7; i++)
        {
            Position.x = -637.2544f;
            Position.y = 133.4468f;
            Position.z = -576.8386f;
            Increment = i * 200.0f;
            Position.x += Increment;
            m_PikePositionList.Add(Position);
        }
        for (int i = 0; i < 7; i++)
        {
            Position.x = -627.2544f;
            Position.y = 73.4543f;
            Position.z = -576.8386f;
            Increment = i * 200.0f;
            Position.x += Increment;
            m_PikePositionList.Add(Position);
        }
        for (int i = 0; i < 7; i++)
        {
            Position.x = -565.2544f;
            Position.y = 133.4468f;
            Position.z = -576.8386f;
            Increment = i * 200.0f;
            Position.x += Increment;
            m_PikePositionList.Add(Position);
        }
        for (int i = 0; i < 7; i++)
        {
            Position.x = -545.2544f;
            Position.y = 73.4543f;
            Position.z = -576.8386f;
            Increment = i * 200.0f;
            Position.x += Increment;
            m_PikePositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_PikePositionList.Reverse();

        //Get all perch positions, they span from right to left and bottom to top.
        for (int i = 0; i < 10; i++)
        {
            Position.x = -615.104f;
            Position.y = 19.06863f;
            Position.z = -576.8386f;
            Increment = i * 125.0f;
            Position.x += Increment;
            m_PerchPositionList.Add(Position);
        }
        for (int i = 0; i < 10; i++)
        {
            Position.x = -560.856f;
            Position.y = -62.6301f;
            Position.z = -576.8386f;
            Increment = i * 125.0f;
            Position.x += Increment;
            m_PerchPositionList.Add(Position);
        }
        for (int i = 0; i < 10; i++)
        {
            Position.x = -565.104f;
            Position.y = 19.06863f;
            Position.z = -576.8386f;
            Increment = i * 125.0f;
            Position.x += Increment;
            m_PerchPositionList.Add(Position);
        }
        for (int i = 0; i < 10; i++)
        {
            Position.x = -480.856f;
            Position.y = -62.6301f;
            Position.z = -576.8386f;
            Increment = i * 125.0f;
            Position.x += Increment;
            m_PerchPositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_PerchPositionList.Reverse();

        //Get all dace positions, they span from right to left and bottom to top.
        for (int i = 0; i < 15; i++)
        {
            Position.x = -581.8159f;
            Position.y = -130.81075f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_DacePositionList.Add(Position);
        }
        for (int i = 0; i < 15; i++)
        {
            Position.x = -546.2434f;
            Position.y = -197.8715f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_DacePositionList.Add(Position);
        }
        for (int i = 0; i < 15; i++)
        {
            Position.x = -520.838f;
            Position.y = -243.5582f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_DacePositionList.Add(Position);
        }
        for (int i = 0; i < 15; i++)
        {
            Position.x = -615.8159f;
            Position.y = -130.81075f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_DacePositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_DacePositionList.Reverse();

        //Get all clam positions, they span from right to left and bottom to top.
        for (int i = 0; i < 7; i++)
        {
            Position.x = 65.95259f;
            Position.y = -360.5295f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_ClamPositionList.Add(Position);
        }
        for (int i = 0; i < 9; i++)
        {
            Position.x = 65.95259f;
            Position.y = -324.9991f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_ClamPositionList.Add(Position);
        }
        for (int i = 0; i < 10; i++)
        {
            Position.x = 65.95259f;
            Position.y = -276.7769f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_ClamPositionList.Add(Position);
        }
        for (int i = 0; i < 10; i++)
        {
            Position.x = 65.95259f;
            Position.y = -248.8586f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_ClamPositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_ClamPositionList.Reverse();

        //Get all crayfish positions, they span from right to left and bottom to top.
        for (int i = 0; i < 5; i++)
        {
            Position.x = -405.4763f;
            Position.y = -349.8867f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_CrayfishPositionList.Add(Position);
        }
        for (int i = 0; i < 6; i++)
        {
            Position.x = -458.8015f;
            Position.y = -314.3508f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_CrayfishPositionList.Add(Position);
        }
        for (int i = 0; i < 7; i++)
        {
            Position.x = -491.8346f;
            Position.y = -283.8911f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_CrayfishPositionList.Add(Position);
        }
        for (int i = 0; i < 8; i++)
        {
            Position.x = -522.3293f;
            Position.y = -250.8968f;
            Position.z = -576.8385f;
            Increment = i * 75.0f;
            Position.x += Increment;
            m_CrayfishPositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_CrayfishPositionList.Reverse();

        //Get eggs starting positions
        Position.x = 495.8094f;
        Position.y = -271.4861f;
        Position.z = -576.8385f;
        m_DaceEggPosition = Position;
        Position.x = -52.76515f;
        Position.y = -371.3588f;
        Position.z = -576.8385f;
        m_DaceNode.m_Position = Position;
        m_DaceNode.m_Rect.width = 100f;
        m_DaceNode.m_Rect.height = 100f;
        m_DaceNode.m_Rect.x = Position.x - m_DaceNode.m_Rect.width / 2;
        m_DaceNode.m_Rect.y = Position.y - m_DaceNode.m_Rect.height / 2;

        Position.x = -103.8233f;
        Position.y = -345.2538f;
        Position.z = -576.8385f;
        m_PerchEggPosition = Position;
        Position.x = -636.7677f;
        Position.y = -142.8134f;
        Position.z = -576.8385f;
        m_PerchNode.m_Position = Position;
        m_PerchNode.m_Rect.width = 100f;
        m_PerchNode.m_Rect.height = 100f;
        m_PerchNode.m_Rect.x = Position.x - m_PerchNode.m_Rect.width / 2;
        m_PerchNode.m_Rect.y = Position.y - m_PerchNode.m_Rect.height / 2;

        Position.x = -564.1945f;
        Position.y = -218.0768f;
        Position.z = -576.8385f;
        m_PikeEggPosition = Position;
        Position.x = 629.166f;
        Position.y = -155.0607f;
        Position.z = -576.8385f;
        m_PikeNode.m_Position = Position;
        m_PikeNode.m_Rect.width = 100f;
        m_PikeNode.m_Rect.height = 100f;
        m_PikeNode.m_Rect.x = Position.x - m_PikeNode.m_Rect.width / 2;
        m_PikeNode.m_Rect.y = Position.y - m_PikeNode.m_Rect.height / 2;

        Position.x = -500.6418f;
        Position.y = -257.6789f;
        Position.z = -576.8385f;
        m_CrayfishEggPosition = Position;

        //Otter prey positions
        for (int i = 0; i < 6; i++)
        {
            Position.x = -195.2338f;
            Position.y = -343.573f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_CorpsePositionList.Add(Position);
        }
        for (int i = 0; i < 6; i++)
        {
            Position.x = -145.2338f;
            Position.y = -368.6147f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_CorpsePositionList.Add(Position);
        }
        for (int i = 0; i < 6; i++)
        {
            Position.x = -222.9415f;
            Position.y = -382.4815f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_CorpsePositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_CorpsePositionList.Reverse();

        //Corpses that are eaten placement
        //Move right then move up 30 pixels.
        for (int i = 0; i < 8; i++)
        {
            Position.x = -159.4983f;
            Position.y = -303.457f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_EatPositionList.Add(Position);
        }
        for (int i = 0; i < 8; i++)
        {
            Position.x = -159.4983f;
            Position.y = -333.457f;
            Position.z = -576.8385f;
            Increment = i * 50.0f;
            Position.x += Increment;
            m_EatPositionList.Add(Position);
        }
        //Reverse the list to correct spawn order.
        m_EatPositionList.Reverse();

        //Add all fish and egg positions for absolute placements
        Rect GUIRect1 = new Rect();
        //Red flag, x 657 y 658 width 200 height 40
        GUIRect1.x = 657f;
        GUIRect1.y = 658f;
        GUIRect1.width = 200f;
        GUIRect1.height = 40f;
        m_GUIRectList.Add(GUIRect1);
        //Gold coin, x 266 y 437 width 80 height 80
        GUIRect1.x = 266f;
        GUIRect1.y = 437f;
        GUIRect1.width = 80f;
        GUIRect1.height = 80f;
        m_GUIRectList.Add(GUIRect1);
        //Arrow, x 1261 y 432 width 105 height 105
        GUIRect1.x = 1261f;
        GUIRect1.y = 432f;
        GUIRect1.width = 105f;
        GUIRect1.height = 105f;
        m_GUIRectList.Add(GUIRect1);
        //Otterhouse, x 1050 y 602 width 160 height 65
        GUIRect1.x = 1050f;
        GUIRect1.y = 602f;
        GUIRect1.width = 160f;
        GUIRect1.height = 65f;
        m_GUIRectList.Add(GUIRect1);
        //Highscores, x 408 y 629 width 135 height 50
        GUIRect1.x = 408f;
        GUIRect1.y = 629f;
        GUIRect1.width = 135f;
        GUIRect1.height = 50f;
        m_GUIRectList.Add(GUIRect1);
        //Left arrow, x 0 y 0 width 50 height 50
        GUIRect1.x = 0f;
        GUIRect1.y = 0f;
        GUIRect1.width = 50f;
        GUIRect1.height = 50f;
        m_GUIRectList.Add(GUIRect1);
        //Right arrow, x 0 y 50 width 50 height 50
        GUIRect1.x = 0f;
        GUIRect1.y = 50f;
        GUIRect1.width = 50f;
        GUIRect1.height = 50f;
        m_GUIRectList.Add(GUIRect1);


        //All nodes for the crayfish, points where crayfish can move between in the pond.
        Rect TempRect = new Rect();
        m_NodeList = new List<Node>();
        Position.x = -439.7108f;
        Position.y = 117.9106f;
        Position.z = -576.8385f;
        TempRect.height = 100;
        TempRect.width = 100;
        //First node
        for (int i = 0; i < 450; i++)
        {

            Node NewNode = new Node();
            Position.y -= 20;

            if (Position.y < -300)
            {
                Position.y = 117.9106f;
                Position.x += 50f;
            }
            TempRect.x = Position.x - TempRect.width / 2;
            TempRect.y = Position.y - TempRect.height / 2;
            NewNode.m_Position = Position;
            NewNode.m_Rect = TempRect;
            m_NodeList.Add(NewNode);
        }

        //CrayfishNodes
        //Holds nodes for a crayfish starting position, two nodes will be linked beside the otterhouse because crayfish prefab are split in two.
        //Nodes span from right to left and top to bottom.
        m_CrayfishNodeList = new List<Node>();
        Node NewCrayNode = new Node();
        Position.x = -625.512f;
        Position.y = -147.1784f;
        Position.z = -576.8385f;
        TempRect.height = 25;
        TempRect.width = 25;
        TempRect.x = Position.x - TempRect.width / 2;
        TempRect.y = Position.y - TempRect.height / 2;
        NewCrayNode.m_Position = Position;
        NewCrayNode.m_Rect = TempRect;
        NewCrayNode.m_ID = 0;
        m_CrayfishNodeList.Add(NewCrayNode);

        NewCrayNode = new Node();
        Position.x = -556.427f;
        Position.y = -245.8077f;
        Position.z = -576.8385f;
        TempRect.height = 25;
        TempRect.width = 25;
        TempRect.x = Position.x - TempRect.width / 2;
        TempRect.y = Position.y - TempRect.height / 2;
        NewCrayNode.m_Position = Position;
        NewCrayNode.m_Rect = TempRect;
        NewCrayNode.m_ID = 1;
        m_CrayfishNodeList.Add(NewCrayNode);

        NewCrayNode = new Node();
        Position.x = -450.4812f;
        Position.y = -365.5132f;
        Position.z = -576.8385f;
        TempRect.height = 25;
        TempRect.width = 25;
        int IDHolder = 2;
        for (int i = 2; i < 20; i++)
        {
            NewCrayNode = new Node();
            Position.x += 50f;
            if(i > 5 && i < 7){
                Position.y -=10;
            }
            if (i > 16 && i < 20)
            {
                Position.y += 10;
            }
            TempRect.x = Position.x - TempRect.width / 2;
            TempRect.y = Position.y - TempRect.height / 2;
            NewCrayNode.m_Position = Position;
            NewCrayNode.m_Rect = TempRect;
            NewCrayNode.m_ID = IDHolder;
            IDHolder += 1;
            m_CrayfishNodeList.Add(NewCrayNode);
        }

        NewCrayNode = new Node();
        Position.x = 574.46564f;
        Position.y = -220.2405f;
        Position.z = -576.8385f;
        TempRect.height = 25;
        TempRect.width = 25;
        TempRect.x = Position.x - TempRect.width / 2;
        TempRect.y = Position.y - TempRect.height / 2;
        NewCrayNode.m_Position = Position;
        NewCrayNode.m_Rect = TempRect;
        NewCrayNode.m_ID = 20;
        m_CrayfishNodeList.Add(NewCrayNode);

        NewCrayNode = new Node();
        Position.x = 625.3669f;
        Position.y = -161.8036f;
        Position.z = -576.8385f;
        TempRect.height = 25;
        TempRect.width = 25;
        TempRect.x = Position.x - TempRect.width / 2;
        TempRect.y = Position.y - TempRect.height / 2;
        NewCrayNode.m_Position = Position;
        NewCrayNode.m_Rect = TempRect;
        NewCrayNode.m_ID = 21;
        m_CrayfishNodeList.Add(NewCrayNode);

        Position.x = -708.0844f;
        Position.y = 229.3647f;
        Position.z = -576.8385f;
        m_OtterPos = Position;

    }

    private void CheckInput()
    {
        //Check if escape key is pressed, then quit to main menu.
        if (Input.GetKeyDown (KeyCode.Escape)) {
            Application.LoadLevel("Menu");
        }
        //Check if mouse button is released
        if(m_MouseDown == true && !Input.GetMouseButton(0)){
            m_MouseDown = false;
        }
        //Check if mousebutton press and released once
        if(m_MouseDown == false && Input.GetMouseButton(0)){
            m_MouseDown = true;
            m_OldMousePosition = AspectUtility.mousePosition;
        }
        //If mouse button is pressed
        if (m_MouseDown == true)
        {
            //Left dragging
            float PosIncreaseLeft = m_OldMousePosition.x + 75;
            float PosIncreaseRight = m_OldMousePosition.x - 75;
            if (AspectUtility.mousePosition.x > PosIncreaseLeft)
            {
                //Increase oxygen
                if (m_Oxygen != 5)
                {
                    m_Oxygen ++;
                }
                //Update oxygen level texture
                GameObject.FindGameObjectWithTag("Oxygen").GetComponent<OxygenTexture>().ChangeOxygen(m_Oxygen);
                m_OldMousePosition = AspectUtility.mousePosition;
            }
            //Right dragging
            else if (AspectUtility.mousePosition.x < PosIncreaseRight)
            {
                //Decrease oxygen
                if (m_Oxygen != 1)
                {
                    m_Oxygen --;
                }
                //Update oxygen level texture
                GameObject.FindGameObjectWithTag("Oxygen").GetComponent<OxygenTexture>().ChangeOxygen(m_Oxygen);
                m_OldMousePosition = AspectUtility.mousePosition;
            }
        }
    }

    //If substance is above 100 or below 0, reset
    public void CheckMinMaxSubstance()
    {
        if (m_Impot > 100)
        {
            m_Impot = 100;
        }
        if (m_Impot < 0)
        {
            m_Impot = 0;
        }
        if (m_Ferti > 100)
        {
            m_Ferti = 100;
        }
        if (m_Ferti < 0)
        {
            m_Ferti = 0;
        }
    }

    //Pollution function
    private void AddSubstance()
    {
        //Extraneous substance is added to the environment 50% of the times that the function is called.
        int RandomNumber = Random.Range(0, 100);
        //Under 50, 100-50;
        if (RandomNumber < 50)
        {
            int PollutionAmount = Random.Range(5, m_SubstanceAmount);
            RandomNumber = Random.Range(0, 2);

            //Random pollution flavor
            if (RandomNumber == 0)
            {
                if (m_Ferti == 0)
                {
                    m_Impot += PollutionAmount;
                }
            }
            else if (RandomNumber == 1)
            {
                if (m_Impot == 0)
                {
                    m_Ferti += PollutionAmount;
                }
            }
        }

        switch (m_Oxygen)
        {
            //Very low oxygen level, more impot less ferti
            case 1:
                m_Impot += 4;
                m_Ferti -= 4;
                break;
            //Low oxygen level, more impot less ferti
            case 2:
                m_Impot += 2;
                m_Ferti -= 2;
                break;
            //Very high oxygen level, more ferti less impot
            case 5:
                m_Impot -= 4;
                m_Ferti += 4;
                break;
            //High oxygen level, more ferti less impot
            case 4:
                m_Impot -= 2;
                m_Ferti += 2;
                break;
        }
        //Check maximum values
        CheckMinMaxSubstance();
    }

    //Remove substance, used when impregnating.
    public void RemoveSubstance(string Substance)
    {
        if (Substance == "Impot")
        {
            m_Impot -= 5;
        }
        if (Substance == "Ferti")
        {
            m_Ferti -= 5;
        }
        //Check maximum values
        CheckMinMaxSubstance();
    }

    //Function for generating prey in otter house.
    public int GetPreyNumber()
    {
        m_PreyNumber++;
        if (m_PreyNumber > 1000000000)
        {
            m_PreyNumber = 1;
        }
        return m_PreyNumber;
    }

    //GUI button functionality
    public Rect GetHouseRect(string type)
    {
        //Adjusting the placement of the houses
        int XOffset = AspectUtility.xOffset;
        int YOffset = AspectUtility.yOffset;
        switch(type)
        {
                //Dace house
            case "Dace":
                GUIRect.x = XOffset + AspectUtility.screenWidth/2.475f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/1.1005f;
                GUIRect.width = AspectUtility.screenWidth/7f;
                GUIRect.height = AspectUtility.screenHeight/14f;
                break;
                //Perch house
            case "Perch":
                GUIRect.x = XOffset + AspectUtility.screenWidth/11.72495f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/1.7249993f;
                GUIRect.width = AspectUtility.screenWidth/17f;
                GUIRect.height = AspectUtility.screenHeight/7.5f;
                break;
                //Pike house
            case "Pike":
                GUIRect.x = XOffset + AspectUtility.screenWidth/1.174982f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/1.674993f;
                GUIRect.width = AspectUtility.screenWidth/14f;
                GUIRect.height = AspectUtility.screenHeight/6.5f;
                break;
                //Crayfish house
            case "Crayfish":
                GUIRect.x = XOffset + AspectUtility.screenWidth/5.24993f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/1.174993f;
                GUIRect.width = AspectUtility.screenWidth/10f;
                GUIRect.height = AspectUtility.screenHeight/12f;
                break;
                //Clam house
            case "Clam":
                GUIRect.x = XOffset + AspectUtility.screenWidth/1.399982f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/1.224993f;
                GUIRect.width = AspectUtility.screenWidth/11.5f;
                GUIRect.height = AspectUtility.screenHeight/11f;
                break;
                //Otterhouse
            case "Otter":
                GUIRect.x = XOffset + AspectUtility.screenWidth/65.27666f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/7.175012f;
                GUIRect.width = AspectUtility.screenWidth/13.5f;
                GUIRect.height = AspectUtility.screenHeight/7f;
                break;
                //Quitbutton
            case "Quit":
                GUIRect.x = XOffset + AspectUtility.screenWidth/1.15f;
                GUIRect.y = YOffset + AspectUtility.screenHeight/250f;
                GUIRect.width = AspectUtility.screenWidth/15f;
                GUIRect.height = AspectUtility.screenHeight/7f;
                break;
        }
        return GUIRect;
    }

    //GUI
    //Check functionality of buttons INPUT
    void OnGUI()
    {
        //Dace house
        if (GUI.Button(GetHouseRect("Dace"), string.Empty, GUIStyle.none))
        {
            //If not tutorial
            if (!GameMode.m_Tutorial)
            {
                int SpawnCheck = 0;
                foreach (GameObject DaceCount in GameObject.FindGameObjectsWithTag("Dace"))
                {
                    if (DaceCount.GetComponent<Dace>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("DaceHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(DacePrefab, "Dace", 1, 0);
                    GameObject.FindGameObjectWithTag("DaceHouse").GetComponent<House>().Click();
                }
            }
            //If tutorial and has achieved step 2 or above
            else if (gameObject.GetComponent<TutorialScript>().m_Step >= 1)
            {
                int SpawnCheck = 0;
                foreach (GameObject DaceCount in GameObject.FindGameObjectsWithTag("Dace"))
                {
                    if (DaceCount.GetComponent<Dace>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("DaceHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(DacePrefab, "Dace", 1, 0);
                    GameObject.FindGameObjectWithTag("DaceHouse").GetComponent<House>().Click();
                }
            }
        }

        //Perch house
        if (GUI.Button(GetHouseRect("Perch"), string.Empty, GUIStyle.none))
        {
            //If not tutorial
            if (!GameMode.m_Tutorial)
            {
                int SpawnCheck = 0;
                foreach (GameObject PerchCount in GameObject.FindGameObjectsWithTag("Perch"))
                {
                    if (PerchCount.GetComponent<Perch>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("PerchHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(PerchPrefab, "Perch", 1, 0);
                    GameObject.FindGameObjectWithTag("PerchHouse").GetComponent<House>().Click();
                }
            }
            //If tutorial and has achieved step 4 or above
            else if (gameObject.GetComponent<TutorialScript>().m_Step >= 3)
            {
                int SpawnCheck = 0;
                foreach (GameObject PerchCount in GameObject.FindGameObjectsWithTag("Perch"))
                {
                    if (PerchCount.GetComponent<Perch>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("PerchHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(PerchPrefab, "Perch", 1, 0);
                    GameObject.FindGameObjectWithTag("PerchHouse").GetComponent<House>().Click();
                }
            }
        }

        //Pike house
        if (GUI.Button(GetHouseRect("Pike"), string.Empty, GUIStyle.none))
        {
            //If not tutorial
            if (!GameMode.m_Tutorial)
            {
                int SpawnCheck = 0;
                foreach (GameObject PikeCount in GameObject.FindGameObjectsWithTag("Pike"))
                {
                    if (PikeCount.GetComponent<Pike>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("PikeHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(PikePrefab, "Pike", 1, 0);
                    GameObject.FindGameObjectWithTag("PikeHouse").GetComponent<House>().Click();
                }
            }
            //If tutorial and has achieved step 8 or above
            else if (gameObject.GetComponent<TutorialScript>().m_Step >= 7)
            {
                int SpawnCheck = 0;
                foreach (GameObject PikeCount in GameObject.FindGameObjectsWithTag("Pike"))
                {
                    if (PikeCount.GetComponent<Pike>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("PikeHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(PikePrefab, "Pike", 1, 0);
                    GameObject.FindGameObjectWithTag("PikeHouse").GetComponent<House>().Click();
                }
            }
        }

        //Clam house
        if (GUI.Button(GetHouseRect("Clam"), string.Empty, GUIStyle.none))
        {
            //If not tutorial
            if (!GameMode.m_Tutorial)
            {
                int SpawnCheck = 0;
                foreach (GameObject ClamCount in GameObject.FindGameObjectsWithTag("Clam"))
                {
                    if (ClamCount.GetComponent<Clam>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("ClamHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(ClamPrefab, "Clam", 1, 0);
                    GameObject.FindGameObjectWithTag("ClamHouse").GetComponent<House>().Click();
                }
            }
            //If tutorial and has achieved step 6 or above
            else if (gameObject.GetComponent<TutorialScript>().m_Step >= 5)
            {
                int SpawnCheck = 0;
                foreach (GameObject ClamCount in GameObject.FindGameObjectsWithTag("Clam"))
                {
                    if (ClamCount.GetComponent<Clam>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("ClamHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(ClamPrefab, "Clam", 1, 0);
                    GameObject.FindGameObjectWithTag("ClamHouse").GetComponent<House>().Click();
                }
            }
        }

        //Crayfish house
        if (GUI.Button(GetHouseRect("Crayfish"), string.Empty, GUIStyle.none))
        {
            //If not tutorial
            if (!GameMode.m_Tutorial)
            {
                int SpawnCheck = 0;
                foreach (GameObject CrayfishCount in GameObject.FindGameObjectsWithTag("Crayfish"))
                {
                    if (CrayfishCount.GetComponent<Crayfish>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("CrayfishHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(CrayfishPrefab, "Crayfish", 1, 0);
                    GameObject.FindGameObjectWithTag("CrayfishHouse").GetComponent<House>().Click();
                }
            }
            //If tutorial and has achieved step 7 or above
            else if (gameObject.GetComponent<TutorialScript>().m_Step >= 6)
            {
                int SpawnCheck = 0;
                foreach (GameObject CrayfishCount in GameObject.FindGameObjectsWithTag("Crayfish"))
                {
                    if (CrayfishCount.GetComponent<Crayfish>().m_Fatness == 0)
                    {
                        SpawnCheck++;
                    }
                }
                if (SpawnCheck >= 5)
                {
                    GameObject.FindGameObjectWithTag("CrayfishHouse").GetComponent<House>().NoClick();
                }
                else
                {
                    Spawn(CrayfishPrefab, "Crayfish", 1, 0);
                    GameObject.FindGameObjectWithTag("CrayfishHouse").GetComponent<House>().Click();
                }
            }
        }

        //Otterhouse
        if (GUI.Button(GetHouseRect("Otter"), string.Empty, GUIStyle.none))
        {
            //If not tutorial
            if (!GameMode.m_Tutorial)
            {
                bool CanSpawn = true;
                foreach (GameObject OtterCount in GameObject.FindGameObjectsWithTag("Otter"))
                {
                    CanSpawn = false;
                }
                if (CanSpawn == true)
                {
                    Spawn(OtterPrefab, "Otter", 1, 0);
                    GameObject.FindGameObjectWithTag("OtterHouse").GetComponent<OtterHouse>().Click();
                }
                else
                {
                    GameObject.FindGameObjectWithTag("OtterHouse").GetComponent<OtterHouse>().NoClick();
                }
            }
            //If tutorial and has achieved step 9 or above
            else if (gameObject.GetComponent<TutorialScript>().m_Step >= 8)
            {
                bool CanSpawn = true;
                foreach (GameObject OtterCount in GameObject.FindGameObjectsWithTag("Otter"))
                {
                    CanSpawn = false;
                }
                if (CanSpawn == true)
                {
                    Spawn(OtterPrefab, "Otter", 1, 0);
                    GameObject.FindGameObjectWithTag("OtterHouse").GetComponent<OtterHouse>().Click();
                }
                else
                {
                    GameObject.FindGameObjectWithTag("OtterHouse").GetComponent<OtterHouse>().NoClick();
                }
            }

        }

        //Quitbutton, has to be clicked twice.
        if (GUI.Button(GetHouseRect("Quit"), string.Empty, GUIStyle.none))
        {
            GameObject.FindGameObjectWithTag("Quit").GetComponent<QuitButton>().Click();
        }
    }

    //Check when otter is due for visit
    public void CheckOtter()
    {
        bool Otter = true;
        int DaceNumber = 0;
        int PerchNumber = 0;
        int PikeNumber = 0;
        int ClamNumber = 0;
        int CrayfishNumber = 0;

        foreach (GameObject OtterCount in GameObject.FindGameObjectsWithTag("Otter"))
        {
            Otter = false;
        }

        foreach (GameObject DaceCount in GameObject.FindGameObjectsWithTag("Dace"))
        {
            if (DaceCount.GetComponent<Dace>().m_Fatness > 0)
            {
                DaceNumber++;
            }
        }
        foreach (GameObject PerchCount in GameObject.FindGameObjectsWithTag("Perch"))
        {
            if (PerchCount.GetComponent<Perch>().m_Fatness > 0)
            {
                PerchNumber++;
            }
        }
        foreach (GameObject PikeCount in GameObject.FindGameObjectsWithTag("Pike"))
        {
            if (PikeCount.GetComponent<Pike>().m_Fatness > 0)
            {
                PikeNumber++;
            }
        }
        foreach (GameObject ClamCount in GameObject.FindGameObjectsWithTag("Clam"))
        {
            if (ClamCount.GetComponent<Clam>().m_Fatness > 0)
            {
                ClamNumber++;
            }
        }
        foreach (GameObject CrayfishCount in GameObject.FindGameObjectsWithTag("Crayfish"))
        {
            if (CrayfishCount.GetComponent<Crayfish>().m_Fatness > 0)
            {
                CrayfishNumber++;
            }
        }

        if (Otter && !m_OtterVisit && DaceNumber > 2 && PerchNumber > 2 && PikeNumber > 2 && ClamNumber > 2 && CrayfishNumber > 2)
        {
            Spawn(OtterPrefab, "Otter", 1, 0);
            m_OtterVisit = true;
        }
    }

    //Oxygen level
    public void OxygenState()
    {
        int MaxEnergy = 0;
        switch (m_Oxygen)
        {
            case 1:
                MaxEnergy = m_AlgaeVeryLow;
                break;
            case 2:
                MaxEnergy = m_AlgaeLow;
                break;
            case 3:
                MaxEnergy = m_AlgaeNormal;
                break;
            case 4:
                MaxEnergy = m_AlgaeHigh;
                break;
            case 5:
                MaxEnergy = m_AlgaeVeryHigh;
                break;
        }
        if (m_Energy > MaxEnergy)
        {
            m_Energy = MaxEnergy;
        }
    }
}
