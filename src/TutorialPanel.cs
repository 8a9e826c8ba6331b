/*
 * Turns the tutorial off for later runs by saving its flag as false, then shows the touch panel
 * and hides itself.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour {

    [SerializeField] GameObject touchPanel;

	public void ExitPanel()
    {
        PlayerPrefsManager.SetTutorial(false);
        touchPanel.SetActive(true);
        gameObject.SetActive(false);
    }
}
