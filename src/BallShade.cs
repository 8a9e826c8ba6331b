using UnityEngine;

/// <summary>
/// Has no behaviour; it only marks the object it is attached to.
/// </summary>
public class BallShade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
