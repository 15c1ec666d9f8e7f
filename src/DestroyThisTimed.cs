/*
 * Destroys the GameObject it sits on destroyTime seconds after Start, five by default.
 */
using UnityEngine;

public class DestroyThisTimed : MonoBehaviour {
	public float destroyTime = 5f;
	void Start () {
		Destroy(gameObject,destroyTime);
	}
}
