/*
 * Holds the game's tuning values and, on Start, pushes them onto the Player component of the
 * object tagged Player. Most values are overwritten with hard-coded numbers before copying. The
 * starting creature counts keep whatever the scene assigned. Each integer scale becomes a uniform
 * Vector3. Other scripts, such as Egg and House, read these Player fields in their own Start, so
 * they see these values only after this Start has run.
 */
using UnityEngine;

public class Initialize : MonoBehaviour
{
    // Game behavior variables
    public int Tick;

    public bool TurnBased;

    /// <summary>
    /// Game ticks between Drain calls in Dace.
    /// </summary>
    public int DrainTicks;

    public int SeasonTicks;

    public int SubstanceTicks;

    public int SubstanceAmount;

    /// <summary>
    /// Game ticks an egg waits before rupturing.
    /// </summary>
    public int EggTicks;

    public int AlgaeTicks;

    public int AlgaeVeryLow;

    public int AlgaeLow;

    public int AlgaeNormal;

    public int AlgaeHigh;

    public int AlgaeVeryHigh;

    public int CreatureScale;

    public int CorpseScale;

    public int EggScale;

    public int HouseScale;

    /// <summary>
    /// The counts are not assigned in Start, so their inspector values reach Player unchanged.
    /// </summary>
    public int DaceNumber;

    public int PerchNumber;

    public int PikeNumber;

    public int ClamNumber;

    public int CrayfishNumber;

    /// <summary>
    /// Fatness given to a newly hatched creature. Egg passes the matching Player copy to Spawn.
    /// </summary>
    public int DaceBornFatness;

    public int PerchBornFatness;

    public int PikeBornFatness;

    public int ClamBornFatness;

    public int CrayfishBornFatness;

    /// <summary>
    /// Editing any field assigned below in the inspector has no effect, because Start replaces it.
    /// </summary>
    void Start()
    {
        Tick = 300;
        DrainTicks = 3;

        AlgaeTicks = 16;

        SubstanceTicks = 3;
        SubstanceAmount = 20;

        EggTicks = 8;

        // Five algae levels that rise in steps of 100 from 300 to 700.
        AlgaeVeryLow = 300;
        AlgaeLow = 400;
        AlgaeNormal = 500;
        AlgaeHigh = 600;
        AlgaeVeryHigh = 700;

        CreatureScale = 100;
        CorpseScale = 225;
        EggScale = 275;

        HouseScale = 225;
        
        DaceBornFatness = 10;
        PerchBornFatness = 20;
        PikeBornFatness = 20;
        ClamBornFatness = 10;
        CrayfishBornFatness = 10;

        GameObject gameObj = GameObject.FindGameObjectWithTag("Player");

        gameObj.GetComponent<Player>().DaceNumber = DaceNumber;
        gameObj.GetComponent<Player>().PerchNumber = PerchNumber;
        gameObj.GetComponent<Player>().PikeNumber = PikeNumber;
        gameObj.GetComponent<Player>().ClamNumber = ClamNumber;
        gameObj.GetComponent<Player>().CrayfishNumber = CrayfishNumber;

        gameObj.GetComponent<Player>().m_Tick = Tick;
        gameObj.GetComponent<Player>().m_AlgaeVeryLow = AlgaeVeryLow;
        gameObj.GetComponent<Player>().m_AlgaeLow = AlgaeLow;
        gameObj.GetComponent<Player>().m_AlgaeNormal = AlgaeNormal;
        gameObj.GetComponent<Player>().m_AlgaeHigh = AlgaeHigh;
        gameObj.GetComponent<Player>().m_AlgaeVeryHigh = AlgaeVeryHigh;
        gameObj.GetComponent<Player>().m_DrainTicks = DrainTicks;
        gameObj.GetComponent<Player>().m_SubstanceTicks = SubstanceTicks;
        gameObj.GetComponent<Player>().m_EggTicks = EggTicks;
        gameObj.GetComponent<Player>().m_SubstanceAmount = SubstanceAmount;
        gameObj.GetComponent<Player>().m_AlgaeTicks = AlgaeTicks;

        gameObj.GetComponent<Player>().m_DaceBornFatness = DaceBornFatness;
        gameObj.GetComponent<Player>().m_PerchBornFatness = PerchBornFatness;
        gameObj.GetComponent<Player>().m_PikeBornFatness = PikeBornFatness;
        gameObj.GetComponent<Player>().m_ClamBornFatness = ClamBornFatness;
        gameObj.GetComponent<Player>().m_CrayfishBornFatness = CrayfishBornFatness;

        // Vector3 is a struct, so each assignment to Player stores a copy. Reusing this local does
        // not change fields that were already set.
        Vector3 newScaleVector;

        newScaleVector.x = CreatureScale;
        newScaleVector.y = CreatureScale;
        newScaleVector.z = CreatureScale;

        gameObj.GetComponent<Player>().m_CreatureScaleVector = newScaleVector;


        newScaleVector.x = CorpseScale;
        newScaleVector.y = CorpseScale;
        newScaleVector.z = CorpseScale;

        gameObj.GetComponent<Player>().m_CorpseScaleVector = newScaleVector;

        newScaleVector.x = EggScale;
        newScaleVector.y = EggScale;
        newScaleVector.z = EggScale;

        gameObj.GetComponent<Player>().m_EggScaleVector = newScaleVector;

        newScaleVector.x = HouseScale;
        newScaleVector.y = HouseScale;
        newScaleVector.z = HouseScale;

        // House.Start adds this vector to each house's scale.
        gameObj.GetComponent<Player>().m_HouseScaleVector = newScaleVector;
    }
}
