using System.Collections;
using UnityEngine;
public class Blink : MonoBehaviour
{    
    public Renderer miRender;
    void OnEnable(){
        StartCoroutine(DoBlinks(3.0f,0.2F));   
    }    
    /// <summary>
    /// Toggles the renderer every blinkTime, but duration only loses one frame's deltaTime per
    /// toggle, so blinking lasts far longer than 3 s; it ends visible.
    /// </summary>
    IEnumerator DoBlinks(float duration, float blinkTime)
    {      
        while (duration > 0f)
        {            
            duration -= Time.deltaTime;            
            miRender.enabled = !miRender.enabled;            
            yield return new WaitForSeconds(blinkTime);            
        }
        miRender.enabled = true;
    }
}
