/*
 * Moves the camera vertically to keep its starting offset from the ball. CalculatePosition picks
 * the new height, keeps x and z, and asks the spawner for a variation. Update then moves there
 * and, on arrival, reactivates the top collider, resets the arrow and spawns targets.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    [SerializeField]
    private GameObject ball;
    [SerializeField]
    private float camSpeed;
    [SerializeField]
    private GameObject topCollider;
    [SerializeField]
    private RotateTool arrow;

    private Vector3 offSet;
    private Vector3 newPos;
    private float distance = 0;
    private bool camMoving;
    private GameObjectsSpawner targetSpawner;
    public static CameraManager instance;

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        targetSpawner = FindObjectOfType<GameObjectsSpawner>();
        // Taken once, so later moves keep this same vertical gap to the ball.
        offSet = transform.position - ball.transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(camMoving)
        {
            // Step is distance / camSpeed per second, so each move lasts about camSpeed seconds,
            // e.g. distance 4 and camSpeed 2 gives 2 units per second for 2 seconds.
            transform.position = Vector3.MoveTowards(transform.position, newPos, (distance / camSpeed) * Time.deltaTime);
            // Exact equality is reached because MoveTowards returns the target itself once it is
            // within one step.
            if (transform.position == newPos)
            {
                camMoving = false;
                topCollider.SetActive(true);
                arrow.ResetTool();
                targetSpawner.Spawn();
            }
        }
    }
    public void CalculatePosition()
    {

        
        Vector3 ballPosition = ball.transform.position + offSet;
        newPos = new Vector3(transform.position.x, ballPosition.y, transform.position.z);
        distance = Vector3.Magnitude(newPos - transform.position);

        camMoving = true;
        targetSpawner.SelectVariation();
    }
}
