using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the patients of the loaded map and how many are left to pick up.
/// </summary>
public class PatientLauncher : BMBSingleton<PatientLauncher>
{
    public int PatientsToPickUp;
    public int CurrentPatient;
    public int PatientsInLevel;
    public bool PickedUpPatient;
    public GameObject[] PatientList = new GameObject[0];

    public void ResetVars()
    {
        CurrentPatient = 0;
        PatientsToPickUp = 0;
        PickedUpPatient = false;
    }

    /// <summary>
    /// Lists the active patients of the loaded map; the map templates are inactive.
    /// </summary>
    public void CheckPatientsWithinMap()
    {
        ResetVars();
        PatientList = FindObjectsOfType<PickUpPatient>().Select(p => p.gameObject).ToArray();
        PatientsToPickUp = PatientList.Length;
    }
}
