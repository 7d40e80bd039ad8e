using System;
using UnityEngine;

namespace CoverShooter
{
    /// <summary>
    /// Describes a single weapon in the weapon collection.
    /// </summary>
    [Serializable]
    public struct WeaponDescription
    {
        /// <summary>
        /// Link to the weapon object containg a Gun component.
        /// </summary>
        [Tooltip("Link to the weapon object containg a Gun component.")]
        public GameObject Item;

        /// <summary>
        /// Link to the holstered weapon object which is made visible when the weapon is not used.
        /// </summary>
        [Tooltip("Link to the holstered weapon object which is made visible when the weapon is not used.")]
        public GameObject Holster;

        /// <summary>
        /// Defines character animations used with this weapon.
        /// </summary>
        [Tooltip("Defines character animations used with this weapon.")]
        public WeaponType Type;

        /// <summary>
        /// Null when Item is unassigned or has no Gun. GetComponent runs on every read, so cache
        /// the result in hot code.
        /// </summary>
        public Gun Gun { get { return Item == null ? null : Item.GetComponent<Gun>(); } } 
    }
}
