/*
 * Keeps a hoMove-driven vehicle kinematic until the Player hits it, then hands it to physics.
 */
using UnityEngine;

public class AiCollisionHandler : MonoBehaviour
{
    private hoMove script_hoMove;
    private Rigidbody rgb_vehicle;

    void Start()
    {
        rgb_vehicle = GetComponent<Rigidbody>();
        script_hoMove = GetComponent<hoMove>();
        rgb_vehicle.isKinematic = true;
    }

    void OnCollisionEnter(Collision _colEnter)
    {
        if (_colEnter.gameObject.tag == "Player")
        {
            
            rgb_vehicle.isKinematic = false;
            rgb_vehicle.useGravity = true;
            script_hoMove.Stop();

            // Gives the vehicle the player's velocity at impact; the Player object needs a
            // Rigidbody.
            rgb_vehicle.velocity = _colEnter.gameObject.GetComponent<Rigidbody>().velocity;
        }
    }
}
