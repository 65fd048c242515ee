/*
 * Pulses the object's scale for as long as it stays enabled. The scale grows from one to Zoom over
 * duration seconds, holds for waittime, then shrinks back. OnDisable stops the coroutine, and the
 * next OnEnable resets the scale and the isScaling flag before starting again.
 */
using System.Collections;
using UnityEngine;
public class Scalador : MonoBehaviour
{
    public float waittime;

    bool isScaling;
	public Vector3 Zoom;
	public float duration = 0.5f;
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
            if (isScaling)
            {
                yield break;
            }
            isScaling = true;


            float startTime = Time.time;

            while (Time.time - startTime < duration)
            {
                // amount runs from 0 to 1. With duration 0.5, a time of 0.25 s gives the halfway
                // point between one and Zoom.
                float amount = (Time.time - startTime) / duration;
                transform.localScale = Vector3.Lerp(Vector3.one, Zoom, amount);
                yield return null;
            }

            transform.localScale = Zoom;


            yield return new WaitForSeconds(waittime); 

            startTime = Time.time;

            while (Time.time - startTime < duration)
            {
                float amount = (Time.time - startTime) / duration;
                transform.localScale = Vector3.Lerp(Zoom, Vector3.one, amount);
                yield return null;
            }

            transform.localScale = Vector3.one;
            isScaling = false;
		}
    }
}
