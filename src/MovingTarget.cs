/*
 * A target that moves back and forth horizontally between leftX and rightX at the shared
 * Targets.speed, turning around at each bound. Its starting direction depends on which side of x =
 * 0 it is on. That direction is set again on every enable, so a reused target restarts its patrol
 * from its current position.
 */
using UnityEngine;

public class MovingTarget : Targets
{

    bool right = true;
    [SerializeField] float leftX;
    [SerializeField] float rightX;


    void OnEnable()
    {
        // createdAlready is still false on the first enable, before Start has cached the
        // components. Components are therefore re-enabled only when the target is reused.
        if (createdAlready)
        {
            EnableComponents();
        }
        UpdateMoving();
    }


    void Start()
    {
        UpdateMoving();
        StartMethod();
        createdAlready = true;
    }

    void Update()
    {
        Moving();
    }


    void Moving()
    {
        // These are two separate ifs rather than an else. When the flag flips, the other branch
        // runs in the same frame and moves the target one step back.
        if (right)
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
            if (transform.position.x >= rightX)
            {
                right = false;
            }
        }
        if (!right)
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
            if (transform.position.x <= leftX)
            {
                right = true;
            }
        }
    }

    void UpdateMoving()
    {
        // At x = 1.5 the target starts moving left and at x = -1.5 it starts moving right. An x of
        // exactly 0 counts as the right side.
        if (transform.position.x >= 0)
        {
            right = false;
        }
        else
        {
            right = true;
        }
    }
}
