/*
 * Drives the phase cycle of a round. Start prepares texts and the tutorial, selects and places the
 * first variation, and records the starting fire delay. PhaseWon advances the static phase
 * counter, shortens the fire delay and raises target speed at fixed phases. It also moves the
 * camera, starts the next section spawn and returns active platforms to the pool. GameLose resets
 * phase and fire delay, then opens the lose panel after the camera shake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static GamePlayManager instance;
    [HideInInspector] public bool checkTargets;
    
    [SerializeField] GameObject losePanel;
    [SerializeField] GameObject targets;
    
    [Space]
    [SerializeField] CameraManager cameramanager;
    [SerializeField] GameplaySpawner gamSpawner;
    [SerializeField] BallController ball;
    [SerializeField] GameObject platforms;
    [SerializeField] GameObjectsPool gamePool;
    [SerializeField] GameObject topCollider;
    [SerializeField] GameObjectsSpawner gameobjectspawner;
    [SerializeField] RotateTool rotateTool;

    /// <summary>
    /// Static, so the value outlives this component. GameObjectsSpawner reads it to choose
    /// difficulty, and GameLose sets it back to 1.
    /// </summary>
    public static int phase = 1;
    
    [Space]
    [SerializeField] float fireSec;
    [SerializeField] float cameraShakeDuration;
    [SerializeField] CameraShaking camerashake;

    private float baseFireSec;
    private bool firsttouch;

    [SerializeField] GameObject touchPanel;
    [SerializeField] GameObject tutorialPanel;

    Animator losePanelAnim;

    GameTextManager textmanager;
    public bool FirstTouch { get => firsttouch; set => firsttouch = value; }
    public float Firesec { get => fireSec; set => fireSec = value; }

    void Awake()
    {
        instance = this;
        textmanager = GetComponent<GameTextManager>();
    }

    // Start is called before the first frame update
    void Start()
    {
        losePanelAnim = losePanel.GetComponent<Animator>();
        textmanager.ChangeTexts();
        CheckTutorial();
        
        gameobjectspawner.SelectVariation();
        gameobjectspawner.Spawn();
        StartCoroutine(WallManager.ResetWalls());

        Targets.speed = 2;
        baseFireSec = fireSec;
    }

    /// <summary>
    /// Waits fireSec before setting the ball's fired flag, so lowering fireSec in PhaseWon shortens
    /// this delay.
    /// </summary>
    public IEnumerator Fire()
    {
        yield return new WaitForSeconds(fireSec);
        ball.fired = true;
    }

    public void PhaseWon()
    {
        phase++;

        // Seven thresholds each lower fireSec by 0.1, so from phase 110 on it is 0.7 below the
        // value stored in baseFireSec.
        if(phase == 26||phase == 36||phase == 56||phase == 66||phase == 76||phase == 90||phase == 110)
        {
            fireSec -= 0.1f;
        }

        // Targets.speed, set to 2 in Start, becomes 3 at phase 26 and 4 at phase 36.
        if(phase == 26 || phase == 36)
        {
            Targets.speed++;
        }

        topCollider.SetActive(false);
        
        cameramanager.CalculatePosition();
        StartCoroutine(gamSpawner.Spawn());

        if (platforms.transform.childCount > 0)
        {
            foreach (Transform platform in platforms.transform)
            {
                // Inactive children are skipped, so a platform pooled in an earlier phase is not
                // added to a pool list a second time.
                if (platform.gameObject.activeSelf)
                {
                    gamePool.TakeToThePool(platform.gameObject);
                }
            }

        }
    }

    public IEnumerator GameLose()
    {
        AddMobManager.loseStreak++;
        AddMobManager.instance.CheckAndRequestAd();

        StartCoroutine(camerashake.Shake(cameraShakeDuration));
        
        phase = 1;
        fireSec = baseFireSec;
        ScoreMaster.instance.SetLoseScreenScores();
        // The lose panel waits half a second beyond the shake so the shake finishes first.
        yield return new WaitForSeconds(cameraShakeDuration+0.5f);
        
        losePanel.SetActive(true);
        losePanelAnim.SetTrigger("Open");
    }

    void CheckTutorial()
    {
        if(PlayerPrefsManager.IsTutorialOn())
        {
            touchPanel.SetActive(false);
            tutorialPanel.SetActive(true);
        }

    }
}
