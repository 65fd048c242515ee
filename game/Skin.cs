using UnityEngine;
using System;


/// <summary>
/// Cada skin que exista tendra su propio id.
/// </summary>
[Serializable]
public class Skin
{
	public int id;
}
