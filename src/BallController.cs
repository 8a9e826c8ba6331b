/*
 * Launches the ball toward the arrow image once other code sets fired, then reacts to what it
 * touches. Target triggers score, park the ball on the target and recycle the target after a
 * second. Red obstacles, lose colliders and walls while WallManager reports red stop the ball and
 * start GamePlayManager's lose coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallController : MonoBehaviour
{
    
    
    private Rigidbody2D m_rigidbody; 


    public static BallController instance;
    /// <summary>
    /// Within this class only Update writes myState, setting OnFire on launch.
    /// </summary>
    public enum States
    {
        OnFire,
        OnPlacement
    }
    [HideInInspector]
    public States myState = States.OnPlacement;
    /// <summary>
    /// Set from outside; Update consumes it, so each true gives exactly one launch.
    /// </summary>
    [HideInInspector]
    public bool fired = false;

    [SerializeField]
    private RotateTool m_tool;
    [SerializeField]
    private GamePlayManager gamemanager;
    [SerializeField]
    private float speed;
   
    [SerializeField]
    private GameObjectsSpawner spawner;
    [SerializeField]
    private GameObjectsPool gameObjectPool;
    [SerializeField]
    private GameObject arrowImage;

    private CircleCollider2D mcollider;
    private Animator animator;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        mcollider = GetComponent<CircleCollider2D>();
        m_rigidbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        
    }
    void Update()
    {
        if(fired)
        {
            myState = States.OnFire;
            Fire();
            fired = false;     
        }
    }
    private void Fire()
    {

        // Normalizing makes launch speed equal speed whatever the arrow's distance, e.g. arrow 2
        // units straight above with speed 10 gives velocity (0, 10).
        Vector3 direction = (arrowImage.transform.position-this.transform.position).normalized;
        
       

        m_rigidbody.velocity = new Vector2(direction.x * speed, direction.y * speed);
        m_tool.gameObject.SetActive(false);
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        // Tags are compared as strings; any of the three target tags counts as a hit.
        if(collision.gameObject.tag == "Target" || collision.gameObject.tag == "movTarget" 
            || collision.gameObject.tag == "vertTarget")
        {

            StartCoroutine(TargetHit(collision));

        }
        if(collision.gameObject.tag == "LoseCollider")
        {
            BallLose();
            // A lose collider always ends the game whatever the wall colour; the call only turns
            // green walls red.
            WallManager.IsWallRed();
            StartCoroutine(GamePlayManager.instance.GameLose());
            

        }
            
            
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Plays for every collision, before any tag is checked.
        GamePlayAudio.instance.HitWallVoice();
        if (collision.gameObject.tag == "Walls")
        {

            // Walls end the game only while IsWallRed returns true.
            if (WallManager.IsWallRed())
            {
                BallLose();
                StartCoroutine(GamePlayManager.instance.GameLose());
            }
                
            
        }

        if (collision.gameObject.tag == "RedSmall" || collision.gameObject.tag == "RedMedium" 
            || collision.gameObject.tag == "RedLarge")  
        {
            BallLose();
            StartCoroutine(GamePlayManager.instance.GameLose());
        }
            
    }
    /// <summary>
    /// Stops and straightens the ball, snaps it onto the hit target, asks the spawner to check for
    /// new targets and resets the walls, then leaves the target in place for one second before
    /// returning it to the pool.
    /// </summary>
    IEnumerator TargetHit(Collider2D target)
    {
        GamePlayAudio.instance.HitTargetSound();
        target.GetComponent<Targets>().PlayParticle();
        ScoreMaster.instance.TargetPoints();
        m_rigidbody.velocity = Vector3.zero;
        transform.eulerAngles = Vector3.zero;
        // Keeps the target's x and y but uses z of -1 rather than the target's own z.
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y, -1);
        spawner.CheckSpawn();
        StartCoroutine(WallManager.ResetWalls());
        yield return new WaitForSeconds(1f);
        gameObjectPool.TakeToThePool(target.gameObject);
    }
    /// <summary>
    /// Disabling the collider stops further trigger and collision callbacks, so one loss cannot
    /// also count as a target hit.
    /// </summary>
    public void BallLose()
    {
        mcollider.enabled = false;
        m_rigidbody.velocity = Vector3.zero;

        animator.SetTrigger("Lose");
    }
}
