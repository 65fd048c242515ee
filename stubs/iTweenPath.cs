// Stand-in for the iTween plug-in's path holder: the scene sets its nodes, the enemies follow them.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>();
}
