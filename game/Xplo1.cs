/*
 * Shrinks the object from full size to nothing over half a second each time it is enabled, after
 * resetting its scale.
 */
using System.Collections;
using UnityEngine;
public class Xplo1 : MonoBehaviour
{
	bool isScaling;
	float duration = 0.5f;
    void OnEnable()
    {
        isScaling = false;
        transform.localScale = Vector3.one;
        StartCoroutine(DoScaleThing());
    }
    void OnDisable()
    {
        StopAllCoroutines();
    }
    public IEnumerator DoScaleThing()
    {
        while (true)
        {
            // On the second pass isScaling is still set, so the coroutine ends and the shrink runs
            // once per enable.
            if (isScaling)
            {
                yield break;
            }
            isScaling = true;

            float startTime = Time.time;

            while (Time.time - startTime < duration)
            {
                float amount = (Time.time - startTime) / duration;
                transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, amount);
                yield return null;
            }
            transform.localScale = Vector3.zero;            
        }
    }
}
