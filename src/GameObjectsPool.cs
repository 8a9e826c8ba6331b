/*
 * Keeps nine first-in-first-out stores of inactive objects, one per recognised tag, so spawners
 * can reuse objects instead of instantiating new ones. TakeToThePool deactivates an object and
 * appends it to the list for its tag, and the three target tags also get their scale set to zero.
 * CheckPool removes and returns the oldest stored object for a tag. It returns null when that list
 * is empty or the tag is unknown, and the caller then positions and reactivates what it gets. The
 * lists start empty, so the first request for any tag returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectsPool : MonoBehaviour
{
    /// <summary>
    /// Each list holds inactive objects of exactly one tag, in the order they were returned, and an
    /// object leaves its list only through CheckPool.
    /// </summary>
    List<GameObject> targets = new List<GameObject>();
    List<GameObject> movTargets = new List<GameObject>();
    List<GameObject> vertTargets = new List<GameObject>();
    List<GameObject> redSmall = new List<GameObject>();
    List<GameObject> redMedium = new List<GameObject>();  
    List<GameObject> redLarge = new List<GameObject>();
    List<GameObject> greenSmall = new List<GameObject>();
    List<GameObject> greenMedium = new List<GameObject>();
    List<GameObject> greenLarge = new List<GameObject>();

    /// <summary>
    /// Takes from index 0, so the object returned is the one pooled longest. RemoveAt(0) takes it
    /// out of the list, so two calls never get the same stored entry. Tag matching is exact and
    /// case-sensitive: "RedSmall" matches, but "redSmall" falls through to null.
    /// </summary>
    public GameObject CheckPool(string tag)
    {
       
        if (tag == "Target")
        {
            if (targets.Count>0)
            {
                GameObject tempObject = targets[0];
                targets.RemoveAt(0);
                return tempObject;
            }
            else
            {
                return null;
            }
        }
        else if(tag == "movTarget")
        {
            if (movTargets.Count > 0)
            {
                GameObject tempObject = movTargets[0];
                movTargets.RemoveAt(0);
                return tempObject;
            }
            else
            {
                return null;
            }
        }
        else if(tag == "vertTarget")
        {
            if (vertTargets.Count > 0)
            {
                GameObject tempObject = vertTargets[0];
                vertTargets.RemoveAt(0);
                return tempObject;
            }
            else
            {
                return null;
            }
        }
        else if(tag == "RedSmall")
        {
            if(redSmall.Count >0)
            {
                GameObject tempObject = redSmall[0];
                redSmall.RemoveAt(0);
                return tempObject;
            }else
            {
                return null;
            }
        }else if (tag == "RedMedium")
        {
            if (redMedium.Count > 0)
            {
                GameObject tempObject = redMedium[0];
                redMedium.RemoveAt(0);
                return tempObject;
            }
            else
            {
                return null;
            }
        }
        else if(tag == "RedLarge")
        {
            if(redLarge.Count>0)
            {
                GameObject tempobject = redLarge[0];
                redLarge.RemoveAt(0);
                return tempobject;
            }else
            {
                return null;
            }
        }else if(tag=="GreenSmall")
        {
            if(greenSmall.Count>0)
            {
                GameObject tempobject = greenSmall[0];
                greenSmall.RemoveAt(0);
                return tempobject;
            }else
            {
                return null;
            }
        }
        else if(tag== "GreenMedium")
        {
            if(greenMedium.Count > 0)
            {
                GameObject tempobject = greenMedium[0];
                greenMedium.RemoveAt(0);
                return tempobject;
            }else
            {
                return null;
            }
        }else if(tag == "GreenLarge")
        {
            if(greenLarge.Count > 0)
            {
                GameObject tempobject = greenLarge[0];
                greenLarge.RemoveAt(0);
                return tempobject;
            }else
            {
                return null;
            }
        }
        // Reached only for a tag none of the branches knows; a null here makes GameObjectsSpawner
        // instantiate a fresh prefab.
        return null;
    }

    /// <summary>
    /// An object whose tag matches no branch is left untouched: it stays active and is kept in no
    /// list. Adding an object that is already in a list would store it twice and let CheckPool hand
    /// it out twice. GamePlayManager.PhaseWon passes only active platforms, which avoids this.
    /// </summary>
    public void TakeToThePool(GameObject tempobject)
    {
        if (tempobject.tag == "Target")
        {
            // Only the three target kinds are shrunk to zero scale before being hidden; platform
            // kinds keep their scale.
            tempobject.transform.localScale = Vector3.zero;
            tempobject.SetActive(false);
            targets.Add(tempobject);
        }
        else if(tempobject.tag=="movTarget")
        {
            tempobject.transform.localScale = Vector3.zero;
            tempobject.SetActive(false);
            movTargets.Add(tempobject);
        }
        else if(tempobject.tag=="vertTarget")
        {
            tempobject.transform.localScale = Vector3.zero;
            tempobject.SetActive(false);
            vertTargets.Add(tempobject);
        }
        else if(tempobject.tag=="RedSmall")
        {
            tempobject.SetActive(false);
            redSmall.Add(tempobject);
        }else if(tempobject.tag == "RedMedium")
        {
            tempobject.SetActive(false);
            redMedium.Add(tempobject);
        }else if(tempobject.tag == "RedLarge")
        {
            tempobject.SetActive(false);
            redLarge.Add(tempobject);
        }else if(tempobject.tag == "GreenSmall")
        {
            tempobject.SetActive(false);
            greenSmall.Add(tempobject);
        }else if(tempobject.tag == "GreenMedium")
        {
            tempobject.SetActive(false);
            greenMedium.Add(tempobject);
        }else if(tempobject.tag == "GreenLarge")
        {
            tempobject.SetActive(false);
            greenLarge.Add(tempobject);
        }
    }
}
