/*
 * Walls share one static colour state: green until the ball hits a wall, then red. Hitting a wall
 * while the state is red means the game is lost. Each wall checks the state every frame and swaps
 * its sprite to match. ResetWalls is a coroutine that sets the state back to green after 0.05
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class WallManager : MonoBehaviour {


    
    public enum States { wallGreen, wallRed }
    /// <summary>
    /// This is static, so every wall shares it and it keeps its value across scene loads until
    /// ResetWalls or a new hit changes it.
    /// </summary>
    public static States wallState = States.wallGreen;

    [SerializeField] Sprite redWall;
    [SerializeField] Sprite greenWall;

    SpriteRenderer spriteR;

	void Start () {
        spriteR = GetComponent<SpriteRenderer>();
        if (wallState == States.wallGreen)
        {
            spriteR.sprite = greenWall;
        }
        if (wallState == States.wallRed)
        {
            spriteR.sprite = redWall;
        }
    }
	
	void Update () {
        
        if(wallState == States.wallGreen)
        {
            spriteR.sprite = greenWall;
        }
        if(wallState == States.wallRed)
        {
            spriteR.sprite = redWall;
        }
	}

    public static IEnumerator ResetWalls()
    {
        // Because this method is static, a MonoBehaviour must start it with StartCoroutine for the
        // wait to run.
        yield return new WaitForSeconds(0.05f);
        wallState = States.wallGreen;
    }

    /// <summary>
    /// Checks the state and changes it in one call. On a green state it switches to red and returns
    /// false. On a red state it stays red, logs a message and returns true. Two wall hits without a
    /// ResetWalls between them therefore report a loss.
    /// </summary>
    public static bool IsWallRed()
    {
        if(wallState == States.wallGreen)
        {
            wallState = States.wallRed;
            return false;
        }
        else if(wallState == States.wallRed)
        {
            Debug.Log("LOSE GAME");
            return true;
        }

        return false;

    }
}
