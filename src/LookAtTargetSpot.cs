/*
 * Turns this object toward a target each frame: GetTargetSpot picks the current patient from the
 * launcher's list, or the scene object named TargetSpot[S] once the index passes the list's end.
 */
using UnityEngine;

public class LookAtTargetSpot : BMBSingleton<LookAtTargetSpot>
{
	public GameObject _targetSpot;
	private float distance;

	void Start ()
	{

	}

	public void GetTargetSpot()
	{
		BMBSingleton<TurnOnTargetSpot>.I.CheckIfTargetSpotShouldBeTurnedOn(BMBSingleton<PatientLauncher>.I.PatientsToPickUp <= 0);

		if(BMBSingleton<PatientLauncher>.I.CurrentPatient >= BMBSingleton<PatientLauncher>.I.PatientList.Length)
		{
			_targetSpot = GameObject.Find("TargetSpot[S]");
		}
		else
		{
			_targetSpot = BMBSingleton<PatientLauncher>.I.PatientList[BMBSingleton<PatientLauncher>.I.CurrentPatient];
		}
	}
	
	void Update ()
	{
		if(_targetSpot == null)
			return;
		
		distance = Vector3.Distance(transform.position, _targetSpot.transform.position);

		// Within 5 units the last facing is kept.
		if(distance > 5)
			transform.LookAt(_targetSpot.transform.position);
	}
}
