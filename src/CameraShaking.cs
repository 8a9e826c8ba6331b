/*
 * Shakes the transform for duration seconds by random x and y offsets up to 0.1 from its starting
 * position, then puts it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShaking : MonoBehaviour
{
    public IEnumerator Shake (float duration)
    {
        Vector3 originalPos = transform.position;
        float elapsedTime = 0f;
        
        while(elapsedTime < duration)
        {
            float x = Random.Range(-0.1f, 0.1f);
            float y = Random.Range(-0.1f, 0.1f);

           
            transform.position = new Vector3(originalPos.x + x, originalPos.y + y, originalPos.z);

            elapsedTime += Time.deltaTime;
            yield return null;
        }
        // With duration zero or less, the loop never runs and the position is unchanged.
        transform.position = originalPos;
    }
}
