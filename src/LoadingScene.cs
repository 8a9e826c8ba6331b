/*
 * When the scene starts, runs a coroutine that begins loading the "Menu" scene asynchronously,
 * yields one frame and ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadAsyncScene());
    }

    IEnumerator LoadAsyncScene()
    {
        SceneManager.LoadSceneAsync("Menu");
        yield return null;
    }
    
}
