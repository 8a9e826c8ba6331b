/*
 * Builds each phase's layout from a Variation, a set of parallel arrays of prefabs, positions and
 * angles with one entry per step. SelectVariation picks a variation from one or two difficulty
 * bands according to GamePlayManager.phase, and sets targetCount to its number of targets. Each
 * CheckSpawn call then either runs Spawn to place the next step or, once targetCount has reached
 * zero, resets Index and calls PhaseWon. Spawn takes an object from GameObjectsPool when one with
 * the prefab's tag is stored, and instantiates otherwise. Four index lists act as shuffle bags, so
 * no variation in a band repeats until all of them have been used.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectsSpawner : MonoBehaviour
{
    //REFERENCES

    [SerializeField] GamePlayManager gamemanager;

    /// <summary>
    /// Variation arrays per difficulty band; which arrays are drawn from depends on the phase
    /// ranges in SelectVariation.
    /// </summary>
    [SerializeField] Variation[] easyVariations;
    [SerializeField] Variation[] emVariations;
    [SerializeField] Variation[] mediumVariations;
    [SerializeField] Variation[] hardVariations;  
    /// <summary>
    /// Set by SelectVariation and read by Spawn, so SelectVariation must run before the first
    /// Spawn, as GamePlayManager.Start does.
    /// </summary>
    Variation selectedVariation;

    [Space]
    [SerializeField] GameObject targets;
    [SerializeField] GameObject platforms;
    [SerializeField] GameObjectsPool gamepool;
    [SerializeField] RotateTool arrow;

    /// <summary>
    /// Targets still to place in the current variation; starts at targetPrefabs.Length and drops by
    /// one per Spawn.
    /// </summary>
    int targetCount;
    /// <summary>
    /// Position in the selected variation's parallel arrays; Spawn advances it, and CheckSpawn sets
    /// it back to 0 when the variation is finished. For a three-target variation, Spawn uses
    /// entries 0, 1 and 2, and the next CheckSpawn then sees targetCount 0.
    /// </summary>
    int Index;

    //List that used on Select Variation
    List<int> easyList = new List<int>();
    /// <summary>
    /// Each list holds indices into the matching Variation array that have not been picked since
    /// the last refill.
    /// </summary>
    List<int> emList = new List<int>();
    List<int> mediumList = new List<int>();
    List<int> hardList = new List<int>();
    
    
    /// <summary>
    /// Fills all four index lists once before any selection; the variation arrays are already set
    /// from the inspector at this point.
    /// </summary>
    private void Start()
    {
        ResetAllLists();
    }
    /// <summary>
    /// Places the target, then an optional red platform and an optional green platform, all from
    /// entry Index of the selected variation. Stored positions are relative to this spawner's
    /// height: only y is offset by transform.position.y, and x and z are used as stored. For
    /// example, a stored (1, 3, 0) with the spawner at y 20 places the object at (1, 23, 0).
    /// </summary>
    public void Spawn()
    {
        //Targets Spawn ---------------------------------
        GameObject tempObject =  gamepool.CheckPool(selectedVariation.targetPrefabs[Index].tag);
        // A pooled target gets a new position and is reactivated; its rotation and parent are left
        // as they were.
        if(tempObject != null)
        {
           
                tempObject.transform.position = new Vector3(selectedVariation.targetPositions[Index].x, selectedVariation.targetPositions[Index].y + transform.position.y, selectedVariation.targetPositions[Index].z);           
                tempObject.SetActive(true);
            

        }
        else
        {
            // Targets are instantiated unrotated, unlike platforms, which take Euler angles from
            // redAngles or greenAngles.
            GameObject newTarget = Instantiate(selectedVariation.targetPrefabs[Index], new Vector3(selectedVariation.targetPositions[Index].x, selectedVariation.targetPositions[Index].y + transform.position.y, selectedVariation.targetPositions[Index].z), Quaternion.identity);
            newTarget.transform.parent = targets.transform;
        }

        //Platfrom Spawn ----------------------------------
        
        //Red platforms check & spawn
        if(selectedVariation.redPrefabs.Length>0)
        {
            // Platforms are optional per step. An empty redPrefabs array skips red platforms for
            // the whole variation, and a null entry skips only this step. When a prefab is
            // present, redPositions and redAngles are read at the same Index.
            if (selectedVariation.redPrefabs[Index] != null)
            {
                GameObject tempRedObject = gamepool.CheckPool(selectedVariation.redPrefabs[Index].tag);
                if (tempRedObject != null)
                {

                    tempRedObject.transform.position = new Vector3(selectedVariation.redPositions[Index].x, selectedVariation.redPositions[Index].y + transform.position.y, selectedVariation.redPositions[Index].z);
                    // Rotation is set from the stored angles because a pooled platform keeps the
                    // rotation from its previous use.
                    tempRedObject.transform.rotation = Quaternion.Euler(selectedVariation.redAngles[Index].x, selectedVariation.redAngles[Index].y, selectedVariation.redAngles[Index].z);
                    tempRedObject.SetActive(true);
                }
                else
                {
                    GameObject newRedTarget = Instantiate(selectedVariation.redPrefabs[Index], new Vector3(selectedVariation.redPositions[Index].x, selectedVariation.redPositions[Index].y + transform.position.y, selectedVariation.redPositions[Index].z), Quaternion.Euler(selectedVariation.redAngles[Index].x, selectedVariation.redAngles[Index].y, selectedVariation.redAngles[Index].z));
                    newRedTarget.transform.parent = platforms.transform;
                }
            }
        }
        

        //Green platforms check & spawn
        if(selectedVariation.greenPrefabs.Length>0)
        {
            // Green platforms follow the same rules as red ones, using greenPositions and
            // greenAngles.
            if (selectedVariation.greenPrefabs[Index] != null)
            {
                GameObject tempGreenObject = gamepool.CheckPool(selectedVariation.greenPrefabs[Index].tag);
                if (tempGreenObject != null)
                {

                    tempGreenObject.transform.position = new Vector3(selectedVariation.greenPositions[Index].x, selectedVariation.greenPositions[Index].y + transform.position.y, selectedVariation.greenPositions[Index].z);
                    tempGreenObject.transform.rotation = Quaternion.Euler(selectedVariation.greenAngles[Index].x, selectedVariation.greenAngles[Index].y, selectedVariation.greenAngles[Index].z);
                    tempGreenObject.SetActive(true);
                }
                else
                {
                    GameObject newgreenTarget = Instantiate(selectedVariation.greenPrefabs[Index], new Vector3(selectedVariation.greenPositions[Index].x, selectedVariation.greenPositions[Index].y + transform.position.y, selectedVariation.greenPositions[Index].z), Quaternion.Euler(selectedVariation.greenAngles[Index].x, selectedVariation.greenAngles[Index].y, selectedVariation.greenAngles[Index].z));
                    newgreenTarget.transform.parent = platforms.transform;
                }
            }
        }
        

        // Advanced only after all three objects for this step are placed, so every array is read
        // at the same index within one call.
        Index++;
        targetCount--;
    }

    /// <summary>
    /// Each band draws a random entry from its index list and removes it, and refills the list from
    /// the full array once it is empty. For example, with three easy variations the list starts as
    /// [0, 1, 2]. Drawing position 1 selects variation 1 and leaves [0, 2]. After the third draw
    /// the list is empty, and the next call refills it. A band needs at least one variation,
    /// because after a refill the draw indexes the list directly.
    /// </summary>
    public void SelectVariation()
    {
        // Phase bands: 1 to 5 easy, 6 to 15 EM, 16 to 25 medium, 26 to 45 medium or EM, 46 to 55
        // hard, 56 to 75 medium or hard, above 75 hard.
        if(GamePlayManager.phase>0 && GamePlayManager.phase <= 5)//easy
        {
            if (easyList.Count <= 0)
            {
                // The refill comes before the draw because indexing an empty list throws.
                ResetList("Easy");
                int temp = Random.Range(0, easyList.Count);
                int index = easyList[temp];
                selectedVariation = easyVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                easyList.RemoveAt(temp);
            }
            else
            {
                int temp = Random.Range(0, easyList.Count);
                int index = easyList[temp];
                selectedVariation = easyVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                easyList.RemoveAt(temp);
            }
        }
        else if(GamePlayManager.phase >5 && GamePlayManager.phase <= 15)//EM
        {
            if(emList.Count<=0)
            {
                ResetList("EM");
                int temp = Random.Range(0, emList.Count);
                int index = emList[temp];
                selectedVariation = emVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                emList.RemoveAt(temp);
            }else
            {
                int temp = Random.Range(0, emList.Count);
                int index = emList[temp];
                selectedVariation = emVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                emList.RemoveAt(temp);
            }
        }
        else if(GamePlayManager.phase > 15 && GamePlayManager.phase <=25)//medium
        {
            if(mediumList.Count <= 0)
            {
                ResetList("Medium");
                int temp = Random.Range(0, mediumList.Count);
                int index = mediumList[temp];
                selectedVariation = mediumVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                mediumList.RemoveAt(temp);
            }else
            {
                int temp = Random.Range(0, mediumList.Count);
                int index = mediumList[temp];
                selectedVariation = mediumVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                mediumList.RemoveAt(temp);
            }
        }
        else if(GamePlayManager.phase >25 && GamePlayManager.phase <=45)
        {
            // Random.Range with int arguments excludes the upper bound, so this returns 0 or 1
            // with equal chance, splitting these phases evenly between medium and EM.
            int getList = Random.Range(0, 2);

            if(getList == 0)//medium
            {
                if (mediumList.Count <= 0)
                {
                    ResetList("Medium");
                    int temp = Random.Range(0, mediumList.Count);
                    int index = mediumList[temp];
                    selectedVariation = mediumVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    mediumList.RemoveAt(temp);
                }
                else
                {
                    int temp = Random.Range(0, mediumList.Count);
                    int index = mediumList[temp];
                    selectedVariation = mediumVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    mediumList.RemoveAt(temp);
                }
            }

            if(getList == 1)//EM
            {
                if(emList.Count<=0)
                {
                    ResetList("EM");
                    int temp = Random.Range(0, emList.Count);
                    int index = emList[temp];
                    selectedVariation = emVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    emList.RemoveAt(temp);
                }else
                {
                    int temp = Random.Range(0, emList.Count);
                    int index = emList[temp];
                    selectedVariation = emVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    emList.RemoveAt(temp);
                }
            }
        }
        else if(GamePlayManager.phase > 45 && GamePlayManager.phase <= 55)//Hard
        {
            if(hardList.Count <= 0)
            {
                ResetList("Hard");
                int temp = Random.Range(0, hardList.Count);
                int index = hardList[temp];
                selectedVariation = hardVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                hardList.RemoveAt(temp);
            }else
            {
                int temp = Random.Range(0, hardList.Count);
                int index = hardList[temp];
                selectedVariation = hardVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                hardList.RemoveAt(temp);
            }
        }
        else if(GamePlayManager.phase> 55 && GamePlayManager.phase <= 75)
        {
            // Same even split, here between medium and hard.
            int getList = Random.Range(0, 2);
            
            if(getList == 0)//Medium
            {
                if(mediumList.Count<=0)
                {
                    ResetList("Medium");
                    int temp = Random.Range(0, mediumList.Count);
                    int index = mediumList[temp];
                    selectedVariation = mediumVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    mediumList.RemoveAt(temp);
                }else
                {
                    int temp = Random.Range(0, mediumList.Count);
                    int index = mediumList[temp];
                    selectedVariation = mediumVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    mediumList.RemoveAt(temp);
                }
            }
            if(getList==1)//Hard
            {
                if(hardList.Count<=0)
                {
                    ResetList("Hard");
                    int temp = Random.Range(0, hardList.Count);
                    int index = hardList[temp];
                    selectedVariation = hardVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    hardList.RemoveAt(temp);
                }else
                {
                    int temp = Random.Range(0, hardList.Count);
                    int index = hardList[temp];
                    selectedVariation = hardVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    hardList.RemoveAt(temp);
                }
            }
        }
        else if(GamePlayManager.phase> 75)
        {
            // Phases above 75 draw only from the hard band, with no upper limit.
            if(hardList.Count <= 0)
            {
                ResetList("Hard");
                int temp = Random.Range(0, hardList.Count);
                int index = hardList[temp];
                selectedVariation = hardVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                hardList.RemoveAt(temp);
            }else
            {
                int temp = Random.Range(0, hardList.Count);
                int index = hardList[temp];
                selectedVariation = hardVariations[index];
                targetCount = selectedVariation.targetPrefabs.Length;
                hardList.RemoveAt(temp);
            }
        }
        else
        {
            

            // Reached only when phase is 0 or negative, since every positive value falls in one of
            // the bands above. It logs a warning and still picks a variation, choosing easy,
            // medium or hard with equal chance, so targetCount is still set.
            Debug.LogWarning("Select Variation Failed");
            int getList = Random.Range(0, 3);
            if(getList==0)
            {
                if (easyList.Count <= 0)
                {
                    ResetList("Easy");
                    int temp = Random.Range(0, easyList.Count);
                    int index = easyList[temp];
                    selectedVariation = easyVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    easyList.RemoveAt(temp);
                }
                else
                {
                    int temp = Random.Range(0, easyList.Count);
                    int index = easyList[temp];
                    selectedVariation = easyVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    easyList.RemoveAt(temp);
                }
            }
            if(getList == 1)
            {
                if (mediumList.Count <= 0)
                {
                    ResetList("Medium");
                    int temp = Random.Range(0, mediumList.Count);
                    int index = mediumList[temp];
                    selectedVariation = mediumVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    mediumList.RemoveAt(temp);
                }
                else
                {
                    int temp = Random.Range(0, mediumList.Count);
                    int index = mediumList[temp];
                    selectedVariation = mediumVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    mediumList.RemoveAt(temp);
                }
            }
            if(getList == 2)
            {
                if (hardList.Count <= 0)
                {
                    ResetList("Hard");
                    int temp = Random.Range(0, hardList.Count);
                    int index = hardList[temp];
                    selectedVariation = hardVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    hardList.RemoveAt(temp);
                }
                else
                {
                    int temp = Random.Range(0, hardList.Count);
                    int index = hardList[temp];
                    selectedVariation = hardVariations[index];
                    targetCount = selectedVariation.targetPrefabs.Length;
                    hardList.RemoveAt(temp);
                }
            }
        }
        

        

    }

    /// <summary>
    /// When targetCount has reached 0 the variation is finished: Index is reset for the next
    /// variation and the phase is reported won. Otherwise the rotate tool is reset before the next
    /// step is placed.
    /// </summary>
    public void CheckSpawn()
    {
        if(targetCount<=0)
        {
            Index = 0;
            
            gamemanager.PhaseWon();
        }
        else
        {
            arrow.ResetTool();
            Spawn();
        }
    }

    /// <summary>
    /// Rebuilds every index list as 0 to Length - 1 of its array, so all variations become
    /// available again; clearing first keeps any index from appearing twice.
    /// </summary>
    public void ResetAllLists()
    {
        easyList.Clear();
        emList.Clear();
        mediumList.Clear();
        hardList.Clear();

        for (int i = 0; i<easyVariations.Length; i++)
        {
            easyList.Add(i);
        }

        for (int i = 0; i<emVariations.Length; i++)
        {
            emList.Add(i);
        }

        for(int i = 0; i<mediumVariations.Length; i++)
        {
            mediumList.Add(i);
        }

        for(int i = 0; i<hardVariations.Length; i++)
        {
            hardList.Add(i);
        }
    }

    /// <summary>
    /// Refills a single list by name. Names must match exactly; any other name only logs a warning
    /// and leaves all lists as they were.
    /// </summary>
    void ResetList(string listname)
    {
        if(listname == "Easy")
        {
            easyList.Clear();
            for(int i = 0; i<easyVariations.Length; i++)
            {
                easyList.Add(i);
            }
        }
        else if(listname == "EM")
        {
            emList.Clear();
            for(int i = 0; i<emVariations.Length;i++)
            {
                emList.Add(i);
            }
        }
        else if(listname == "Medium")
        {
            mediumList.Clear();
            for(int i = 0; i<mediumVariations.Length; i++)
            {
                mediumList.Add(i);
            }
        }
        else if(listname == "Hard")
        {
            hardList.Clear();
            for(int i = 0; i<hardVariations.Length; i++)
            {
                hardList.Add(i);
            }
        }
        else
        {
            Debug.LogWarning("Resetlist did not work properly");
        }
    }
}
