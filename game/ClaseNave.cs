/*
 * Tags its GameObject with a public TypoNave value and has no behaviour.
 */
using UnityEngine;

public class ClaseNave : MonoBehaviour {

	public TypoNave miClase;

}
