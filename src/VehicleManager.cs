/*
 * Swaps a placeholder car for its real counterpart by index and restarts the background sound at
 * quarter volume.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    public static VehicleManager Instance;
    public GameObject[] DummyCars;
    public GameObject[] OriginalCars;
    // Use this for initialization
    void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// Index is 1-based, so index 1 uses slot 0 of both arrays; 0 throws.
    /// </summary>
    public GameObject ActivateOriginalCar(int index)
    {
        DummyCars[index - 1].SetActive(false);
        OriginalCars[index - 1].SetActive(true);
        if (SoundsHandler.Instance) { SoundsHandler.Instance._BGSoundsource.volume = 0.25f; SoundsHandler.Instance._BGSoundsource.Play(); }
        return OriginalCars[index - 1];
    }
}
