/*
 * Declares a serializable MonoBehaviour component with no fields and no behavior.
 */
using UnityEngine;

[System.Serializable]
public class LangDemoJS : MonoBehaviour
{
    public LangDemoJS()
    {
    }
}
