/*
 * Builds a level from scene chunks loaded additively on top of the current scene. Start reads
 * genStyle and calls one of three layout methods. Each method walks a fixed list of slots, draws a
 * number with Random.Range, maps it through the PART constants to a scene name and loads that
 * scene. The Slot...Loaded flags mark filled slots, so a slot whose flag is already true is
 * skipped, and Style B and Four Row share the Step and R flags. Awake and Update hold the frame
 * rate target at 60 with vSync on.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public bool levelLoaded;   //Checks to see if the level has finished loading to load the next part before the exit is reached
    /// <summary>
    /// Start compares this by exact, case-sensitive string equality; only "Style A", "Style B" and
    /// "Four Row" load any chunks, and any other value loads none.
    /// </summary>
    public string genStyle; //Chooses the genration style

    //Slot Enters
    public bool SlotN1Loaded; // Checks wether a scene part has been loaded in a given slot
    /// <summary>
    /// Style A uses these eight flags. For each direction N, S, E and W, slot 1 holds an inner part
    /// and slot 2 holds a middle part.
    /// </summary>
    public bool SlotN2Loaded;
    public bool SlotS1Loaded;
    public bool SlotS2Loaded;
    public bool SlotE1Loaded;
    public bool SlotE2Loaded;
    public bool SlotW1Loaded;
    public bool SlotW2Loaded;

    //Style B
    public bool SlotStep1Loaded;
    /// <summary>
    /// Step1-3 and R1-3 serve both Style B and Four Row, R4 only Four Row, and RE only the Style B
    /// exit. These are public serialized fields, so a flag ticked in the inspector skips its slot.
    /// </summary>
    public bool SlotR1Loaded;
    public bool SlotStep2Loaded;
    public bool SlotR2Loaded;
    public bool SlotStep3Loaded;
    public bool SlotR3Loaded;
    public bool SlotR4Loaded;
    public bool SlotRELoaded;


    /// <summary>
    /// These are case labels for the random draws. Random.Range with int arguments excludes the
    /// upper bound, so Random.Range(1, 4) yields 1, 2 or 3 and can only reach PARTA to PARTC; the
    /// upper bound in each call fixes how many cases are reachable.
    /// </summary>
    public const int PARTA = 1;
    public const int PARTB = 2;
    public const int PARTC = 3;
    public const int PARTD = 4;
    public const int PARTE = 5;
    public const int PARTF = 6;
    public const int PARTG = 7;
    public const int PARTH = 8;
    public const int PARTI = 9;
    public const int PARTJ = 10;
    public const int PARTK = 11;

    /// <summary>
    /// Awake runs before any Start, so these settings are in place before Start begins loading
    /// chunks; vSyncCount 1 asks for one frame per display refresh.
    /// </summary>
    public void Awake()
    {
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 1;
    }

    /// <summary>
    /// The three genStyle checks are separate ifs, but the strings differ, so at most one layout
    /// runs.
    /// </summary>
    public void Start()
    {


        //Loads chunks via their Style
        if (genStyle == "Style A")
        {
            LoadChunksStyleA();
        }

        if (genStyle == "Style B")
        {
            LoadChunksStyleB();
        }

        if (genStyle == "Four Row")
        {
            LoadFourRowLarge();
        }
    }

    private void Update()
    {
        // Restores the 60 target whenever other code has changed it, checked once per frame.
        if (Application.targetFrameRate != 60)
        {
            Application.targetFrameRate = 60;
        }
    }

    /// <summary>
    /// Additive mode keeps every loaded object, so each chunk adds to the level instead of
    /// replacing it. Unity performs the load on the next frame, so a chunk's objects do not exist
    /// yet when its slot flag is set. Every name passed here must be a scene added to the build.
    /// </summary>
    private void loadSceneWithName(string sceneName)
    {
        //Load's scenes additively to allow for persistant player and spawning of different sections
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
    }

    /// <summary>
    /// Fills eight slots in the order N1, S1, E1, W1, then N2, S2, E2, W2. Each slot 1 takes one of
    /// three inner scenes and each slot 2 one of five middle scenes. Names are Part plus direction
    /// plus piece, for example PartEB.
    /// </summary>
    public void LoadChunksStyleA()
    {
        //Loads random Inner Level Parts into the N Spot
        if (SlotN1Loaded == false)
        {
            // Random.Range(1, 4) gives 1 to 3 and every value has a case, so the slot is always
            // filled, each piece with a 1-in-3 chance; for example, 2 matches PARTB and loads
            // PartNB.
            switch (Random.Range(1, 4))
            {
                case PARTA:
                    loadSceneWithName("PartNA");
                    SlotN1Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("PartNB");
                    SlotN1Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("PartNC");
                    SlotN1Loaded = true;

                    break;
            }
        }

        //Loads random Inner Level Parts into the S Spot
        if (SlotS1Loaded == false)
        {
            // Same three-way draw as the N slot, giving PartSA, PartSB or PartSC.
            switch (Random.Range(1, 4))
            {
                case PARTA:
                    loadSceneWithName("PartSA");
                    SlotS1Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("PartSB");
                    SlotS1Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("PartSC");
                    SlotS1Loaded = true;

                    break;
            }
        }

        //Loads random Inner Level Parts into the E Spot
        if (SlotE1Loaded == false)
        {
            // Same three-way draw for the E slot.
            switch (Random.Range(1, 4))
            {
                case PARTA:
                    loadSceneWithName("PartEA");
                    SlotE1Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("PartEB");
                    SlotE1Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("PartEC");
                    SlotE1Loaded = true;

                    break;
            }
        }

        //Loads random Inner Level Parts into the W Spot
        if (SlotW1Loaded == false)
        {
            // Same three-way draw for the W slot.
            switch (Random.Range(1, 4))
            {
                case PARTA:
                    loadSceneWithName("PartWA");
                    SlotW1Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("PartWB");
                    SlotW1Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("PartWC");
                    SlotW1Loaded = true;

                    break;
            }
        }

        //Loads random Middle Parts into the N Spot
        if (SlotN2Loaded == false)
        {
            // Random.Range(1, 6) gives 1 to 5, so each of the five middle scenes has a 1-in-5
            // chance; for example, 4 matches PARTD and loads PartNT. Here the flag is set once
            // after the switch rather than inside each case.
            switch (Random.Range(1, 6))
            {
                case PARTA:
                    loadSceneWithName("PartNC1");

                    break;

                case PARTB:
                    loadSceneWithName("PartNC2");

                    break;

                case PARTC:
                    loadSceneWithName("PartNC3");

                    break;

                case PARTD:
                    loadSceneWithName("PartNT");

                    break;

                case PARTE:
                    loadSceneWithName("PartNShop");

                    break;
            }
            SlotN2Loaded = true;
        }

        //Loads random Middle Parts into the S Spot
        if (SlotS2Loaded == false)
        {
            // Same five-way draw for S: PartSC1-3, PartST or PartSShop.
            switch (Random.Range(1, 6))
            {
                case PARTA:
                    loadSceneWithName("PartSC1");

                    break;

                case PARTB:
                    loadSceneWithName("PartSC2");

                    break;

                case PARTC:
                    loadSceneWithName("PartSC3");

                    break;

                case PARTD:
                    loadSceneWithName("PartST");

                    break;

                case PARTE:
                    loadSceneWithName("PartSShop");

                    break;
            }
            SlotS2Loaded = true;
        }

        //Loads random Middle Parts into the E Spot
        if (SlotE2Loaded == false)
        {
            // Same five-way draw for E.
            switch (Random.Range(1, 6))
            {
                case PARTA:
                    loadSceneWithName("PartEC1");

                    break;

                case PARTB:
                    loadSceneWithName("PartEC2");

                    break;

                case PARTC:
                    loadSceneWithName("PartEC3");

                    break;

                case PARTD:
                    loadSceneWithName("PartET");

                    break;

                case PARTE:
                    loadSceneWithName("PartEShop");

                    break;
            }
            SlotE2Loaded = true;
        }

        //Loads random Middle Parts into the W Spot
        if (SlotW2Loaded == false)
        {
            // Same five-way draw for W.
            switch (Random.Range(1, 6))
            {
                case PARTA:
                    loadSceneWithName("PartWC1");

                    break;

                case PARTB:
                    loadSceneWithName("PartWC2");

                    break;

                case PARTC:
                    loadSceneWithName("PartWC3");

                    break;

                case PARTD:
                    loadSceneWithName("PartWT");

                    break;

                case PARTE:
                    loadSceneWithName("PartWShop");

                    break;
            }
            SlotW2Loaded = true;
        }
    }

    /// <summary>
    /// Fills three step slots, each from nine scenes, then three R slots, each from eleven cases,
    /// then loads the exit scene, calling the loads in that order.
    /// </summary>
    public void LoadChunksStyleB()
    {
        if (SlotStep1Loaded == false)
        {
            // Random.Range(1, PARTI + 1) is Random.Range(1, 10), so values 1 to 9 match PARTA to
            // PARTI and every draw loads a scene. Step 1 names are N plus a number plus a letter;
            // for example, 5 matches PARTE and loads N2B.
            switch (Random.Range(1, PARTI + 1))
            {
                case PARTA:
                    loadSceneWithName("N1A");
                    SlotStep1Loaded = true;

                    break;
                case PARTB:
                    loadSceneWithName("N1B");
                    SlotStep1Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("N1C");
                    SlotStep1Loaded = true;

                    break;

                case PARTD:
                    loadSceneWithName("N2A");
                    SlotStep1Loaded = true;

                    break;

                case PARTE:
                    loadSceneWithName("N2B");
                    SlotStep1Loaded = true;

                    break;
                case PARTF:
                    loadSceneWithName("N2C");
                    SlotStep1Loaded = true;

                    break;
                case PARTG:
                    loadSceneWithName("N3A");
                    SlotStep1Loaded = true;

                    break;

                case PARTH:
                    loadSceneWithName("N3B");
                    SlotStep1Loaded = true;

                    break;

                case PARTI:
                    loadSceneWithName("N3C");
                    SlotStep1Loaded = true;

                    break;
            }

        }

        if (SlotStep2Loaded == false)
        {
            // Same nine-way draw for step 2 using the Z scenes; for example, 7 loads Z3A.
            switch (Random.Range(1, PARTI + 1))
            {
                case PARTA:
                    loadSceneWithName("Z1A");
                    SlotStep2Loaded = true;

                    break;
                case PARTB:
                    loadSceneWithName("Z1B");
                    SlotStep2Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("Z1C");
                    SlotStep2Loaded = true;

                    break;

                case PARTD:
                    loadSceneWithName("Z2A");
                    SlotStep2Loaded = true;

                    break;

                case PARTE:
                    loadSceneWithName("Z2B");
                    SlotStep2Loaded = true;

                    break;
                case PARTF:
                    loadSceneWithName("Z2C");
                    SlotStep2Loaded = true;

                    break;
                case PARTG:
                    loadSceneWithName("Z3A");
                    SlotStep2Loaded = true;

                    break;

                case PARTH:
                    loadSceneWithName("Z3B");
                    SlotStep2Loaded = true;

                    break;

                case PARTI:
                    loadSceneWithName("Z3C");
                    SlotStep2Loaded = true;

                    break;
            }

        }

        if (SlotStep3Loaded == false)
        {
            // Same nine-way draw for step 3 using the X scenes.
            switch (Random.Range(1, PARTI + 1))
            {
                case PARTA:
                    loadSceneWithName("X1A");
                    SlotStep3Loaded = true;

                    break;
                case PARTB:
                    loadSceneWithName("X1B");
                    SlotStep3Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("X1C");
                    SlotStep3Loaded = true;

                    break;

                case PARTD:
                    loadSceneWithName("X2A");
                    SlotStep3Loaded = true;

                    break;

                case PARTE:
                    loadSceneWithName("X2B");
                    SlotStep3Loaded = true;

                    break;
                case PARTF:
                    loadSceneWithName("X2C");
                    SlotStep3Loaded = true;

                    break;
                case PARTG:
                    loadSceneWithName("X3A");
                    SlotStep3Loaded = true;

                    break;

                case PARTH:
                    loadSceneWithName("X3B");
                    SlotStep3Loaded = true;

                    break;

                case PARTI:
                    loadSceneWithName("X3C");
                    SlotStep3Loaded = true;

                    break;
            }

        }

        if (SlotR1Loaded == false)
        {
            // Random.Range(1, PARTK + 1) is Random.Range(1, 12), so values 1 to 11 reach every
            // case from PARTA to PARTK. LCA scenes fill the first nine cases, 10 loads LSA1 and 11
            // loads LTA1.
            switch (Random.Range(1, PARTK + 1))
            {
                case PARTA:
                    loadSceneWithName("LCA1");
                    SlotR1Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("LCA2");
                    SlotR1Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("LCA3");
                    SlotR1Loaded = true;

                    break;

                case PARTD:
                    loadSceneWithName("LCA3");
                    SlotR1Loaded = true;

                    break;

                case PARTE:
                    loadSceneWithName("LCA4");
                    SlotR1Loaded = true;

                    break;

                case PARTF:
                    loadSceneWithName("LCA5");
                    SlotR1Loaded = true;

                    break;

                case PARTG:
                    loadSceneWithName("LCA6");
                    SlotR1Loaded = true;

                    break;

                case PARTH:
                    loadSceneWithName("LCA7");
                    SlotR1Loaded = true;

                    break;

                case PARTI:
                    loadSceneWithName("LCA8");
                    SlotR1Loaded = true;

                    break;

                case PARTJ:
                    loadSceneWithName("LSA1");
                    SlotR1Loaded = true;

                    break;


                case PARTK:
                    loadSceneWithName("LTA1");
                    SlotR1Loaded = true;

                    break;


            }
        }

        if (SlotR2Loaded == false)
        {
            // Same eleven-way draw for R2 with the LCB scenes; 10 loads LSB1 and 11 loads LTB1.
            switch (Random.Range(1, PARTK + 1))
            {
                case PARTA:
                    loadSceneWithName("LCB1");
                    SlotR2Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("LCB2");
                    SlotR2Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("LCB3");
                    SlotR2Loaded = true;

                    break;

                case PARTD:
                    loadSceneWithName("LCB3");
                    SlotR2Loaded = true;

                    break;

                case PARTE:
                    loadSceneWithName("LCB4");
                    SlotR2Loaded = true;

                    break;

                case PARTF:
                    loadSceneWithName("LCB5");
                    SlotR2Loaded = true;

                    break;

                case PARTG:
                    loadSceneWithName("LCB6");
                    SlotR2Loaded = true;

                    break;

                case PARTH:
                    loadSceneWithName("LCB7");
                    SlotR2Loaded = true;

                    break;

                case PARTI:
                    loadSceneWithName("LCB8");
                    SlotR2Loaded = true;

                    break;

                case PARTJ:
                    loadSceneWithName("LSB1");
                    SlotR2Loaded = true;

                    break;


                case PARTK:
                    loadSceneWithName("LTB1");
                    SlotR2Loaded = true;

                    break;


            }
        }

        if (SlotR3Loaded == false)
        {
            // Same eleven-way draw for R3; here 10 loads LCCS1 and 11 loads LCCT1.
            switch (Random.Range(1, PARTK + 1))
            {
                case PARTA:
                    loadSceneWithName("LCC1");
                    SlotR3Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("LCC2");
                    SlotR3Loaded = true;

                    break;

                case PARTC:
                    loadSceneWithName("LCC3");
                    SlotR3Loaded = true;

                    break;

                case PARTD:
                    loadSceneWithName("LCC3");
                    SlotR3Loaded = true;

                    break;

                case PARTE:
                    loadSceneWithName("LCC4");
                    SlotR3Loaded = true;

                    break;

                case PARTF:
                    loadSceneWithName("LCC5");
                    SlotR3Loaded = true;

                    break;

                case PARTG:
                    loadSceneWithName("LCC6");
                    SlotR3Loaded = true;

                    break;

                case PARTH:
                    loadSceneWithName("LCC7");
                    SlotR3Loaded = true;

                    break;

                case PARTI:
                    loadSceneWithName("LCC8");
                    SlotR3Loaded = true;

                    break;

                case PARTJ:
                    loadSceneWithName("LCCS1");
                    SlotR3Loaded = true;

                    break;


                case PARTK:
                    loadSceneWithName("LCCT1");
                    SlotR3Loaded = true;

                    break;


            }
        }
        // The exit has no draw: the Style B Exit scene loads whenever SlotRELoaded is false.
        if (SlotRELoaded == false)
        {
            loadSceneWithName("Style B Exit");
        }
    }

    /// <summary>
    /// Lays out four rooms with a fixed hallway between each pair, calling the loads in the order
    /// R1, Step1, R2, Step2, R3, Step3, R4. Each room is Row1Large or Row1Small with the room's
    /// number, and each hallway is Row1Hallway with the number of the room before it.
    /// </summary>
    public void LoadFourRowLarge()
    {
        if (SlotR1Loaded == false)
        {
            // Random.Range(1, 3) gives 1 or 2, an even chance between Row1Large1 (PARTA) and
            // Row1Small1 (PARTB). Both values have cases, so the flag is always set.
            switch (Random.Range(1, 3))
            {
                case PARTA:
                    loadSceneWithName("Row1Large1");
                    SlotR1Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("Row1Small1");
                    SlotR1Loaded = true;

                    break;
            }
        }
        if (SlotStep1Loaded == false)
        {
            // The hallway after room 1 is fixed, with no random choice.
            loadSceneWithName("Row1Hallway1");
            SlotStep1Loaded = true;
        }


        if (SlotR2Loaded == false)
        {
            // Same two-way draw for room 2.
            switch (Random.Range(1, 3))
            {
                case PARTA:
                    loadSceneWithName("Row1Large2");
                    SlotR2Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("Row1Small2");
                    SlotR2Loaded = true;

                    break;
            }
        }
        if (SlotStep2Loaded == false)
        {
            loadSceneWithName("Row1Hallway2");
            SlotStep2Loaded = true;
        }


        if (SlotR3Loaded == false)
        {
            // Same two-way draw for room 3.
            switch (Random.Range(1, 3))
            {
                case PARTA:
                    loadSceneWithName("Row1Large3");
                    SlotR3Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("Row1Small3");
                    SlotR3Loaded = true;

                    break;
            }
        }
        if (SlotStep3Loaded == false)
        {
            loadSceneWithName("Row1Hallway3");
            SlotStep3Loaded = true;
        }


        if (SlotR4Loaded == false)
        {
            // This is the last room and no hallway follows it, so the Step slots stop at 3.
            switch (Random.Range(1, 3))
            {
                case PARTA:
                    loadSceneWithName("Row1Large4");
                    SlotR4Loaded = true;

                    break;

                case PARTB:
                    loadSceneWithName("Row1Small4");
                    SlotR4Loaded = true;

                    break;
            }
        }
    }
}
