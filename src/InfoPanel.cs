/*
 * Steps a three-page tutorial panel forward and back. The panel's current sprite decides which
 * page is shown. Each click swaps in a neighbouring sprite. CheckSprites then reads that sprite
 * back to set the state and the new neighbours, and CheckButtons shows the matching text and arrow
 * buttons. The two checks must run in that order, because CheckButtons reads the state that
 * CheckSprites sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanel : MonoBehaviour {
    public enum States { first, second, third }
    States myState;

    /// <summary>
    /// These are the sprites on either side of the current page. At an end the matching one is
    /// null, and CheckButtons hides the button that would use it.
    /// </summary>
    Sprite nextSprite;
    Sprite previousSprite;

    [SerializeField] Text tutoText1;
    [SerializeField] Text tutoText2;
    [SerializeField] Text tutoText3;
    [SerializeField] Image tutorialPanel;
    [SerializeField] Sprite thirdTutorial;
    [SerializeField] Sprite firstTutorial;
    [SerializeField] Sprite secondTutorial;
    [SerializeField] GameObject rightButton;
    [SerializeField] GameObject leftButton;



    /// <summary>
    /// Start forces page one, then derives the neighbours and the visible UI from it.
    /// </summary>
    void Start () {
        tutorialPanel.sprite = firstTutorial;
        myState = States.first;

        CheckSprites();
        CheckButtons();
    }

    public void ClickRightButton()
    {
        tutorialPanel.sprite = nextSprite;


        CheckSprites();
        CheckButtons();
    }

    public void ClickLeftButton()
    {
        tutorialPanel.sprite = previousSprite;

        CheckSprites();
        CheckButtons();
    }

    void CheckSprites()
    {
        // The sprite is compared against the three serialized sprites. If the panel shows any
        // other sprite, no branch matches, and the state and neighbours keep their previous
        // values.
        if(tutorialPanel.sprite == firstTutorial)
        {
            myState = States.first;
            nextSprite = secondTutorial;
            previousSprite = null;
        }
        else if (tutorialPanel.sprite == secondTutorial)
        {
            myState = States.second;
            nextSprite = thirdTutorial;
            previousSprite = firstTutorial;
        }
        else if (tutorialPanel.sprite == thirdTutorial)
        {
            myState = States.third;
            nextSprite = null;
            previousSprite = secondTutorial;
        }
    }

    void CheckButtons()
    {
        // The first page hides the left button and the last page hides the right one. Exactly one
        // of the three texts is visible on each page.
        if (myState == States.first)
        {
            leftButton.SetActive(false);
            rightButton.SetActive(true);
            tutoText1.gameObject.SetActive(true);
            tutoText2.gameObject.SetActive(false);
            tutoText3.gameObject.SetActive(false);
        }
        else if (myState == States.second)
        {
            leftButton.SetActive(true);
            rightButton.SetActive(true);
            tutoText1.gameObject.SetActive(false);
            tutoText2.gameObject.SetActive(true);
            tutoText3.gameObject.SetActive(false);
        }
        else if (myState == States.third)
        {
            leftButton.SetActive(true);
            rightButton.SetActive(false);
            tutoText1.gameObject.SetActive(false);
            tutoText2.gameObject.SetActive(false);
            tutoText3.gameObject.SetActive(true);
        }
    }
}
