/*
 * A target that moves up and down between upY and downY, turning around at each bound. The
 * serialized bounds are offsets from the camera's y. UpdatePositions adds the camera's y in Start
 * and on each reuse, and OnDisable restores the base offsets so the camera's y is not added twice.
 * The target starts moving toward the camera's y.
 */
using UnityEngine;

public class VerticalTarget : Targets
{

    bool Up;
    [SerializeField] float upY;
    [SerializeField] float downY;

    /// <summary>
    /// The original offsets, saved in Start so ResetValues can restore them.
    /// </summary>
    float baseUpY;
    float basedownY;


    void OnEnable()
    {
        if (createdAlready)
        {
            EnableComponents();
            UpdatePositions();
        }
    }

    void Start()
    {
        baseUpY = upY;
        basedownY = downY;
        StartMethod();
        UpdatePositions();
        createdAlready = true;
    }

    void OnDisable()
    {
        ResetValues();
    }

    void Update()
    {
        Moving();
    }


    void Moving()
    {
        if (Up)
        {
            transform.position += Vector3.up * speed * Time.deltaTime;
            if (transform.position.y >= upY)
            {
                Up = false;
            }
        }

        // These are two separate ifs; after a flip, the other direction runs in the same frame.
        if (Up == false)
        {
            transform.position += Vector3.down * speed * Time.deltaTime;
            if (transform.position.y <= downY)
            {
                Up = true;
            }
        }

    }

    void UpdatePositions()
    {
        // For example, upY 2 with the camera at y 10 gives a top bound of 12.
        upY = upY + CameraManager.instance.transform.position.y;
        downY = downY + CameraManager.instance.transform.position.y;
        // A target above the camera starts moving down, and one below it starts moving up. A
        // target exactly at the camera's y keeps its previous direction.
        if (transform.position.y > CameraManager.instance.transform.position.y)
        {
            Up = false;
        }
        else if (transform.position.y < CameraManager.instance.transform.position.y)
        {
            Up = true;
        }
    }

    void ResetValues()
    {
        upY = baseUpY;
        downY = basedownY;
    }
}
