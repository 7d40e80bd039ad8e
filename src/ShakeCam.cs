/*
 * Shakes this object's position with iTween for one second after a delay.
 */
using UnityEngine;

public class ShakeCam : MonoBehaviour
{

    public void ShakeTheCam(float delay)
    {
        iTween.ShakePosition(gameObject, iTween.Hash("amount", Vector3.one * 1.1f, "time", 1, "delay", delay));

    }
}
