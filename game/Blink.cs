using System.Collections;
using UnityEngine;
public class Blink : MonoBehaviour
{    
    public Renderer miRender;
    void OnEnable(){
        StartCoroutine(DoBlinks(3.0f,0.2F));   
    }    
    /// <summary>
    /// Toggles the renderer every blinkTime until duration has passed; it ends visible.
    /// </summary>
    IEnumerator DoBlinks(float duration, float blinkTime)
    {      
        while (duration > 0f)
        {            
            duration -= blinkTime;            
            miRender.enabled = !miRender.enabled;            
            yield return new WaitForSeconds(blinkTime);            
        }
        miRender.enabled = true;
    }
}
