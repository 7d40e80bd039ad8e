using UnityEngine;

namespace CoverShooter
{
    /// <summary>
    /// Describes information about a bullet impact.
    /// </summary>
    public struct Hit
    {
        /// <summary>
        /// World position of the bullet impact.
        /// </summary>
        public Vector3 Position;

        /// <summary>
        /// World direction of the bullet impact.
        /// </summary>
        public Vector3 Normal;

        /// <summary>
        /// Damage to be applied on the bullet impact.
        /// </summary>
        public float Damage;

        /// <summary>
        /// Link to the weapon the bullet was fired from.
        /// </summary>
        public GameObject Attacker;

        /// <summary>
        /// Initializes this struct using the provided information.
        /// </summary>
        public Hit(Vector3 position, Vector3 normal, float damage, GameObject attacker)
        {
            Position = position;
            Normal = normal;
            Damage = damage;
            Attacker = attacker;
        }
    }

    /// <summary>
    /// Component defining bullet impact effects.
    /// </summary>
    public class HitEffect : MonoBehaviour
    {
        /// <summary>
        /// Effect to be instantiated on the point of bullet impact.
        /// </summary>
        [Tooltip("Effect to be instantiated on the point of bullet impact.")]
        public GameObject Effect;

        /// <summary>
        /// Time to wait before destroying an instantiated effect object.
        /// </summary>
        [Tooltip("Time to wait before destroying an instantiated effect object.")]
        public float DestroyAfter = 5.0f;

        /// <summary>
        /// Called when a bullet impact occurs.
        /// </summary>
        public void OnHit(Hit hit)
        {
            if (Effect == null)
                return;

            var obj = (GameObject)Instantiate(Effect);
            // Keep the effect at the scene root so it is never moved or destroyed along with this
            // object.
            obj.transform.parent = null;
            // Offset 0.1 units along the normal so the effect sits just off the hit surface
            // instead of inside it.
            obj.transform.position = hit.Position + hit.Normal * 0.1f;
            // Activate in case the Effect prefab is stored inactive.
            obj.SetActive(true);

            Destroy(obj, DestroyAfter);
        }

        void OnValidate()
        {
            // Clamp negative values entered in the inspector to zero.
            DestroyAfter = Mathf.Max(0, DestroyAfter);
        }
    }
}
