/*
 * When an object named "MyChar" enters this trigger, the assigned character returns to the local
 * position recorded in Start.
 */
using UnityEngine;

public class ResetChar : MonoBehaviour {

    public GameObject Char;
    private Vector3 defualtPosition;

    void Start()
    {
        // With no character assigned, nothing is recorded, and the trigger check skips the reset.
        if (Char)
        {
            defualtPosition = Char.transform.localPosition;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "MyChar" && Char)
        {
            Char.transform.localPosition = defualtPosition;
        }
    }
}
