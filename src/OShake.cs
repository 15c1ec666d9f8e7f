/*
 * Jitters this object's local position and vibrates the device on every frame while a timed shake
 * is running. DoShake restarts the timer each call. The rest position is captured only when a
 * shake starts from rest, so overlapping shakes still return to it.
 */
using UnityEngine;
using System.Collections;

public class OShake : MonoBehaviour {

    bool mSwitch = false;
    float mValue = 0;

    Vector3 mDelta = Vector3.zero;
    Vector3 mOriginal = Vector3.zero;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (mSwitch) {
            // While IsMoney is false the frame is skipped and the current offset stays in place.
            if (!GameInfo.GameMgr.IsMoney) {
                return;
            }



            // Removing last frame's offset before adding the new one keeps the offsets from adding
            // up.
            transform.localPosition -= mDelta;
            mDelta = Random.insideUnitSphere * mValue;
            transform.localPosition += mDelta;


            Handheld.Vibrate();
        }

 

    }


    public void DoShake(float vTime, float vValue ) {
        mValue = vValue;



        // Stops the previous timer so it cannot end the new shake early; mSwitch stays true, so
        // mOriginal is not overwritten with a jittered position.
        StopAllCoroutines();
        StartCoroutine(Shake(vTime));
    }

	IEnumerator Shake (float vTime) {

        if (!mSwitch) {
            mOriginal = transform.localPosition;
        }
        mSwitch = true;

        yield return new WaitForSeconds(vTime);

        mSwitch = false;
        // Restores the position captured when shaking started.
        transform.localPosition = mOriginal;

    }
}
