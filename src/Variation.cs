/*
 * A ScriptableObject asset that describes one layout, created from the "Variation" asset menu. It
 * holds separate arrays for target, red and green prefabs, their positions, and the rotation
 * angles of the red and green platforms.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Variation", menuName = "Variation")]
public class Variation : ScriptableObject
{

    public string name;

    [Header ("Prefabs")]
    public GameObject[] targetPrefabs;
    public GameObject[] redPrefabs;
    public GameObject[] greenPrefabs;

    [Space]
    [Header ("Prefab Positions")]
    public Vector3[] targetPositions;
    public Vector3[] redPositions;
    public Vector3[] greenPositions;

    [Space]
    [Header ("Platform Angles")]
    public Vector3[] redAngles;
    public Vector3[] greenAngles;

}
