using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public bool levelLoaded;   //Checks to see if the level has finished loading to load the next part before the exit is reached
    public string genStyle; //Chooses the genration style

    //Slot Enters
    public bool SlotN1Loaded; // Checks wether a scene part has been loaded in a given slot
    public bool SlotN2Loaded;
    public bool SlotS1Loaded;
    public bool SlotS2Loaded;
    public bool SlotE1Loaded;
    public bool SlotE2Loaded;
    public bool SlotW1Loaded;
    public bool SlotW2Loaded;

    //Style B
    public bool SlotStep1Loaded;
    public bool SlotR1Loaded;
    public bool SlotStep2Loaded;
    public bool SlotR2Loaded;
    public bool SlotStep3Loaded;
    public bool SlotR3Loaded;
    public bool SlotR4Loaded;
    public bool SlotRELoaded;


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

    public void Awake()
    {
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 1;
    }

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
        if (Application.targetFrameRate != 60)
        {
            Application.targetFrameRate = 60;
        }
    }

    private void loadSceneWithName(string sceneName)
    {
        //Load's scenes additively to allow for persistant player and spawning of different sections
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
    }

    public void LoadChunksStyleA()
    {
        //Loads random Inner Level Parts into the N Spot
        if (SlotN1Loaded == false)
        {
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
            switch (Random.Range(1, 6))
            {
                case 1:
                    loadSceneWithName("PartNC1");

                    break;

                case 2:
                    loadSceneWithName("PartNC2");

                    break;

                case 3:
                    loadSceneWithName("PartNC3");

                    break;

                case 4:
                    loadSceneWithName("PartNT");

                    break;

                case 5:
                    loadSceneWithName("PartNShop");

                    break;
            }
            SlotN2Loaded = true;
        }

        //Loads random Middle Parts into the S Spot
        if (SlotS2Loaded == false)
        {
            switch (Random.Range(1, 6))
            {
                case 1:
                    loadSceneWithName("PartSC1");

                    break;

                case 2:
                    loadSceneWithName("PartSC2");

                    break;

                case 3:
                    loadSceneWithName("PartSC3");

                    break;

                case 4:
                    loadSceneWithName("PartST");

                    break;

                case 5:
                    loadSceneWithName("PartSShop");

                    break;
            }
            SlotS2Loaded = true;
        }

        //Loads random Middle Parts into the E Spot
        if (SlotE2Loaded == false)
        {
            switch (Random.Range(1, 6))
            {
                case 1:
                    loadSceneWithName("PartEC1");

                    break;

                case 2:
                    loadSceneWithName("PartEC2");

                    break;

                case 3:
                    loadSceneWithName("PartEC3");

                    break;

                case 4:
                    loadSceneWithName("PartET");

                    break;

                case 5:
                    loadSceneWithName("PartEShop");

                    break;
            }
            SlotE2Loaded = true;
        }

        //Loads random Middle Parts into the W Spot
        if (SlotW2Loaded == false)
        {
            switch (Random.Range(1, 6))
            {
                case 1:
                    loadSceneWithName("PartWC1");

                    break;

                case 2:
                    loadSceneWithName("PartWC2");

                    break;

                case 3:
                    loadSceneWithName("PartWC3");

                    break;

                case 4:
                    loadSceneWithName("PartWT");

                    break;

                case 5:
                    loadSceneWithName("PartWShop");

                    break;
            }
            SlotW2Loaded = true;
        }
    }

    public void LoadChunksStyleB()
    {
        if (SlotStep1Loaded == false)
        {
            switch (Random.Range(1, 10))
            {
                case 1:
                    loadSceneWithName("N1A");
                    SlotStep1Loaded = true;

                    break;
                case 2:
                    loadSceneWithName("N1B");
                    SlotStep1Loaded = true;

                    break;

                case 3:
                    loadSceneWithName("N1C");
                    SlotStep1Loaded = true;

                    break;

                case 4:
                    loadSceneWithName("N2A");
                    SlotStep1Loaded = true;

                    break;

                case 5:
                    loadSceneWithName("N2B");
                    SlotStep1Loaded = true;

                    break;
                case 6:
                    loadSceneWithName("N2C");
                    SlotStep1Loaded = true;

                    break;
                case 7:
                    loadSceneWithName("N3A");
                    SlotStep1Loaded = true;

                    break;

                case 8:
                    loadSceneWithName("N3B");
                    SlotStep1Loaded = true;

                    break;

                case 9:
                    loadSceneWithName("N3C");
                    SlotStep1Loaded = true;

                    break;
            }

        }

        if (SlotStep2Loaded == false)
        {
            switch (Random.Range(1, 10))
            {
                case 1:
                    loadSceneWithName("Z1A");
                    SlotStep2Loaded = true;

                    break;
                case 2:
                    loadSceneWithName("Z1B");
                    SlotStep2Loaded = true;

                    break;

                case 3:
                    loadSceneWithName("Z1C");
                    SlotStep2Loaded = true;

                    break;

                case 4:
                    loadSceneWithName("Z2A");
                    SlotStep2Loaded = true;

                    break;

                case 5:
                    loadSceneWithName("Z2B");
                    SlotStep2Loaded = true;

                    break;
                case 6:
                    loadSceneWithName("Z2C");
                    SlotStep2Loaded = true;

                    break;
                case 7:
                    loadSceneWithName("Z3A");
                    SlotStep2Loaded = true;

                    break;

                case 8:
                    loadSceneWithName("Z3B");
                    SlotStep2Loaded = true;

                    break;

                case 9:
                    loadSceneWithName("Z3C");
                    SlotStep2Loaded = true;

                    break;
            }

        }

        if (SlotStep3Loaded == false)
        {
            switch (Random.Range(1, 10))
            {
                case 1:
                    loadSceneWithName("X1A");
                    SlotStep3Loaded = true;

                    break;
                case 2:
                    loadSceneWithName("X1B");
                    SlotStep3Loaded = true;

                    break;

                case 3:
                    loadSceneWithName("X1C");
                    SlotStep3Loaded = true;

                    break;

                case 4:
                    loadSceneWithName("X2A");
                    SlotStep3Loaded = true;

                    break;

                case 5:
                    loadSceneWithName("X2B");
                    SlotStep3Loaded = true;

                    break;
                case 6:
                    loadSceneWithName("X2C");
                    SlotStep3Loaded = true;

                    break;
                case 7:
                    loadSceneWithName("X3A");
                    SlotStep3Loaded = true;

                    break;

                case 8:
                    loadSceneWithName("X3B");
                    SlotStep3Loaded = true;

                    break;

                case 9:
                    loadSceneWithName("X3C");
                    SlotStep3Loaded = true;

                    break;
            }

        }

        if (SlotR1Loaded == false)
        {
            switch (Random.Range(1, PARTK + 1))
            {
                case 1:
                    loadSceneWithName("LCA1");
                    SlotR1Loaded = true;

                    break;

                case 2:
                    loadSceneWithName("LCA2");
                    SlotR1Loaded = true;

                    break;

                case 3:
                    loadSceneWithName("LCA3");
                    SlotR1Loaded = true;

                    break;

                case 4:
                    loadSceneWithName("LCA3");
                    SlotR1Loaded = true;

                    break;

                case 5:
                    loadSceneWithName("LCA4");
                    SlotR1Loaded = true;

                    break;

                case 6:
                    loadSceneWithName("LCA5");
                    SlotR1Loaded = true;

                    break;

                case 7:
                    loadSceneWithName("LCA6");
                    SlotR1Loaded = true;

                    break;

                case 8:
                    loadSceneWithName("LCA7");
                    SlotR1Loaded = true;

                    break;

                case 9:
                    loadSceneWithName("LCA8");
                    SlotR1Loaded = true;

                    break;

                case 10:
                    loadSceneWithName("LSA1");
                    SlotR1Loaded = true;

                    break;


                case 11:
                    loadSceneWithName("LTA1");
                    SlotR1Loaded = true;

                    break;


            }
        }

        if (SlotR2Loaded == false)
        {
            switch (Random.Range(1, PARTK + 1))
            {
                case 1:
                    loadSceneWithName("LCB1");
                    SlotR2Loaded = true;

                    break;

                case 2:
                    loadSceneWithName("LCB2");
                    SlotR2Loaded = true;

                    break;

                case 3:
                    loadSceneWithName("LCB3");
                    SlotR2Loaded = true;

                    break;

                case 4:
                    loadSceneWithName("LCB3");
                    SlotR2Loaded = true;

                    break;

                case 5:
                    loadSceneWithName("LCB4");
                    SlotR2Loaded = true;

                    break;

                case 6:
                    loadSceneWithName("LCB5");
                    SlotR2Loaded = true;

                    break;

                case 7:
                    loadSceneWithName("LCB6");
                    SlotR2Loaded = true;

                    break;

                case 8:
                    loadSceneWithName("LCB7");
                    SlotR2Loaded = true;

                    break;

                case 9:
                    loadSceneWithName("LCB8");
                    SlotR2Loaded = true;

                    break;

                case 10:
                    loadSceneWithName("LSB1");
                    SlotR2Loaded = true;

                    break;


                case 11:
                    loadSceneWithName("LTB1");
                    SlotR2Loaded = true;

                    break;


            }
        }

        if (SlotR3Loaded == false)
        {
            switch (Random.Range(1, PARTK + 1))
            {
                case 1:
                    loadSceneWithName("LCC1");
                    SlotR3Loaded = true;

                    break;

                case 2:
                    loadSceneWithName("LCC2");
                    SlotR3Loaded = true;

                    break;

                case 3:
                    loadSceneWithName("LCC3");
                    SlotR3Loaded = true;

                    break;

                case 4:
                    loadSceneWithName("LCC3");
                    SlotR3Loaded = true;

                    break;

                case 5:
                    loadSceneWithName("LCC4");
                    SlotR3Loaded = true;

                    break;

                case 6:
                    loadSceneWithName("LCC5");
                    SlotR3Loaded = true;

                    break;

                case 7:
                    loadSceneWithName("LCC6");
                    SlotR3Loaded = true;

                    break;

                case 8:
                    loadSceneWithName("LCC7");
                    SlotR3Loaded = true;

                    break;

                case 9:
                    loadSceneWithName("LCC8");
                    SlotR3Loaded = true;

                    break;

                case 10:
                    loadSceneWithName("LCCS1");
                    SlotR3Loaded = true;

                    break;


                case 11:
                    loadSceneWithName("LCCT1");
                    SlotR3Loaded = true;

                    break;


            }
        }
        if (SlotRELoaded == false)
        {
            loadSceneWithName("Style B Exit");
        }
    }

    public void LoadFourRowLarge()
    {
        if (SlotR1Loaded == false)
        {
            switch (Random.Range(1, 3))
            {
                case 1:
                    loadSceneWithName("Row1Large1");
                    SlotR1Loaded = true;

                    break;

                case 2:
                    loadSceneWithName("Row1Small1");
                    SlotR1Loaded = true;

                    break;
            }
        }
        if (SlotStep1Loaded == false)
        {
            loadSceneWithName("Row1Hallway1");
            SlotStep1Loaded = true;
        }


        if (SlotR2Loaded == false)
        {
            switch (Random.Range(1, 3))
            {
                case 1:
                    loadSceneWithName("Row1Large2");
                    SlotR2Loaded = true;

                    break;

                case 2:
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
            switch (Random.Range(1, 3))
            {
                case 1:
                    loadSceneWithName("Row1Large3");
                    SlotR3Loaded = true;

                    break;

                case 2:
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
            switch (Random.Range(1, 3))
            {
                case 1:
                    loadSceneWithName("Row1Large4");
                    SlotR4Loaded = true;

                    break;

                case 2:
                    loadSceneWithName("Row1Small4");
                    SlotR4Loaded = true;

                    break;
            }
        }
    }
}
