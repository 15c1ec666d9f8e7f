/*
 * Holds inspector-set delay, ramp-down and emission values, and defines no behaviour.
 */
using UnityEngine;
public class RampDownParticle : MonoBehaviour {
	public float delayTime;
	public float delayPlusTime;	
	public float rampDownTime = 1.0f;		
	public float origMinEmission;
	public float origMaxEmission;
}
