/*
 * Wraps Unity's SceneManager to load a scene by build index, by name, or as the scene after the
 * active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	
	
	public void LoadLevel (int i)
    {
        SceneManager.LoadScene(i);
		if (i < 0)
        {
            Debug.Log("LevelManager Class");
            Debug.Log("Wrong level index");
        }
    }

    public void LoadLevel(string level)
    {
        SceneManager.LoadScene(level);
        if (level == null)
        {
            Debug.Log("LevelManager Class");
            Debug.Log("Wrong level name");
        }
    }

    public void LoadNextLevel()
    {
       // From build index 1 this loads index 2, so the next index must exist in the build
       // settings.
       SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
