/*
 * Holds references for the gameplay scene (vehicle prefabs, camera, mobile controls, character),
 * publishes itself through obj, and forwards checkpoint save and close calls to
 * newcheckpointmanager.inst.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class RVehicleStarter : MonoBehaviour
{
    public static RVehicleStarter obj;
    public GameObject[] vehicleprefabs;
    public GameObject carcamera , mobilecontrols , character ;

    /// <summary>
    /// Maps each key from C1 to C33 to its number minus one, e.g. C10 gives 9.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, int> vehvalues = new System.Collections.Generic.Dictionary<string, int>(){
  { "C1", 0},
   { "C2", 1},
   { "C3", 2},
   { "C4", 3 },
   { "C5", 4 },
   { "C6", 5 },
   { "C7", 6 },
   { "C8", 7 },
   { "C9", 8 },
   { "C10", 9 },
   { "C11", 10 },
   { "C12", 11 },
   { "C13", 12 },
   { "C14", 13 },
   { "C15", 14 },
   { "C16", 15 },
   { "C17", 16 },
   { "C18", 17 },
   { "C19", 18 },
   { "C20", 19 },
   { "C21", 20 },
   { "C22", 21 },
   { "C23", 22 },
   { "C24", 23 },
   { "C25", 24 },
   { "C26", 25 },
   { "C27", 26 },
   { "C28", 27 },
   { "C29", 28 },
   { "C30", 29 },
   { "C31", 30 },
   { "C32", 31 },
   { "C33", 32 }
};


    void Start()
    {
       
            // LevelComplete reaches mobilecontrols through this reference.
            obj = this;
            SetTrue();

    }


    void SetTrue(){

        if(character)
        character.SetActive(true);

    }



    public void SavePlayer()
    {
        newcheckpointmanager.inst.SavePlayer();
    }


    public void CloseSaveMe()
    {
        newcheckpointmanager.inst.closesave();
    }

}
