/*
 * Collects objects tagged GamePlayTool that enter its trigger: each is moved to the origin,
 * parented here and deactivated, and its children form the pool.
 */
using UnityEngine;

public class GameplayPool : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag =="GamePlayTool")
        {
            TakeGameObject(collision);
        }
    }

    void TakeGameObject(Collider2D tool)
    {
        tool.transform.position = Vector3.zero;
        tool.transform.parent = transform;
        tool.gameObject.SetActive(false);
    }
    /// <summary>
    /// Returns the first child without detaching it; the caller must reparent it, as
    /// GameplaySpawner does, or the next call returns the same object.
    /// </summary>
    public GameObject CheckPool()
    {
        if(transform.childCount>0)
        {
            return transform.GetChild(0).gameObject;
        }
        else
        {
            return null;
        }
    }
}
