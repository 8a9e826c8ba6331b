/*
 * Handles input for aiming. The first press marks the game as started and resets the arrow, and
 * dragging turns the arrow toward the pointer around the ball.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour
{
    [SerializeField] BallController ball;
    [SerializeField] GamePlayManager gamemanager;
    [SerializeField] RotateTool arrow;

    void Start () {
		
	}
	
	void Update () {
	
	    	
	}

    private void OnMouseDown()
    {
        // Only the first press of a run reaches ResetTool; later presses only aim through
        // dragging.
        if(gamemanager.FirstTouch == false)
        {
            gamemanager.FirstTouch = true;
            arrow.ResetTool();
        }
    }


    private void OnMouseDrag()
    {
        Vector3 diff = Camera.main.ScreenToWorldPoint(Input.mousePosition) - ball.transform.position;
        // Atan2 gives the angle from the ball to the pointer in world space. Subtracting 90 turns
        // it into the arrow's Z rotation, so a pointer straight above the ball (90°) sets the
        // arrow to 0°.
        float exitAngle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        arrow.transform.eulerAngles = new Vector3(0, 0, exitAngle - 90);
    }
}
