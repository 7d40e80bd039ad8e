using UnityEngine;

namespace CoverShooter
{
    /// <summary>
    /// Describes a single gun recoil impulse.
    /// </summary>
    public struct RecoilImpulse
    {
        /// <summary>
        /// Impulse direction.
        /// </summary>
        public Vector3 Direction;

        /// <summary>
        /// Value from 0.0f to 1.0f depicting progress of this impulse.
        /// </summary>
        public float Progress;

        /// <summary>
        /// Initializes this impulse with the provided direction.
        /// </summary>
        public RecoilImpulse(Vector3 direction)
        {
            Direction = direction;
            // A new impulse always starts at zero progress, which is expected to advance toward
            // 1.0.
            Progress = 0.0f;
        }
    }
}
