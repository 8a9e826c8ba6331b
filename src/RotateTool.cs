/*
 * Controls the aiming arrow around the ball. The clip length in frames (animFrame) is converted to
 * seconds at 30 frames per second. The Animator speed is then scaled so one pass of the clip lasts
 * gamemanager.Firesec. ResetTool re-enables and re-zeroes the arrow and, after the first touch,
 * replays the animation and starts the manager's Fire coroutine.
 */
using UnityEngine;

public class RotateTool : MonoBehaviour {

    Animator animator;
    float angle;
    float offSet;
    float animSec;
    [SerializeField] GameObject ball;
    [SerializeField] GamePlayManager gamemanager;
    [SerializeField] float animFrame;




    private void Start()
    {
        animator = GetComponent<Animator>();
        // For example, animFrame 60 gives animSec 2. With Firesec 4 the speed becomes 0.5,
        // stretching the 2-second clip to 4 seconds.
        animSec = animFrame / 30;
        SetAnimationSpeed();
    }

    public void ResetTool()
    {
        gameObject.SetActive(true);
        transform.eulerAngles = Vector3.zero;
        SetAnimationSpeed();
        if (gamemanager.FirstTouch)
        {
            animator.SetTrigger("Play");
            StartCoroutine(gamemanager.Fire());
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "TopCollider")
        {
            // Touching the collider tagged "TopCollider" turns the arrow to 180 degrees.
            transform.eulerAngles = new Vector3(0, 0, 180f);
        }

    }

    public void SetAnimationSpeed()
    {
        animator.speed = animSec / gamemanager.Firesec;
    }
}
