/*
 * Places gameplay sections in a vertical column, reusing one from GameplayPool when available and
 * instantiating one otherwise. Each placement moves the next position up by 19.2 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameplaySpawner : MonoBehaviour
{

    [SerializeField] GameObject gamePrefab;
    [SerializeField] GameplayPool pool;

    GameObject tempObject;

    float step;

    Vector3 nextPos;
    // Start is called before the first frame update
    void Start()
    {
        
        nextPos = new Vector3(0, 19.2f, 0);
        step = 19.2f;
    }

    public IEnumerator Spawn()
    {
        // Setting a reused object's parent to null below removes it from the pool's children, so
        // the next CheckPool returns a different one. For example, the first section goes to y
        // 19.2 and the second to 38.4.
        tempObject = pool.CheckPool();
        if(tempObject == null)
        {
            Instantiate(gamePrefab, nextPos, Quaternion.identity);

            nextPos = new Vector3(nextPos.x, nextPos.y + step, nextPos.z);
        }
        else if(tempObject)
        {
            tempObject.SetActive(true);
            tempObject.transform.parent = null;
            tempObject.transform.position = nextPos;
            
            nextPos = new Vector3(nextPos.x, nextPos.y + step, nextPos.z);
        }

        yield return null;
    }
}
