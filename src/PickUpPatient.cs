/*
 * Acts as a patient pickup: each instance adds itself to the launcher's patient count on Start and
 * builds up time while the player stays inside its trigger. Leaving resets the time, and after
 * five seconds it collects the patient, updates the launcher counters and HUD, and destroys
 * itself.
 */
using UnityEngine;

public class PickUpPatient : BMB
{
    public float Timer;
    public bool pickedUpPatient ;

	// Use this for initialization
	public void Start ()
    {
        BMBSingleton<PatientLauncher>.I.PatientsInLevel++;
	}
	
    public void OnTriggerStay(Collider other)
    {
        if (other.tag != "Player") return;
        Debug.Log("Found the player" );
        StartTimer();
    }

    void OnTriggerExit(Collider exit)
    {
        if (exit.tag != "Player") return;
        ResetTimer();
    }

    void StartTimer()
    {
        // Called only from OnTriggerStay, so time builds up only while the player stays inside.
        Timer += Time.deltaTime;
    }

    void CollectPatient()
    {
        BMBSingleton<PatientLauncher>.I.PickedUpPatient = true;
        BMBSingleton<PatientLauncher>.I.CurrentPatient += 1;
        BMBSingleton<PatientLauncher>.I.PatientsToPickUp -= 1;
        BMBSingleton<PatientLauncher>.I.PatientsInLevel -= 1;
        BMBSingleton<LookAtTargetSpot>.I.GetTargetSpot();
        BMBSingleton<Player>.I.ThisT.GetComponent<PatientsHealth>().Health = 100;
        BMBSingleton<P_HUD>.I.StartCoroutine (BMBSingleton<P_HUD>.I.enablePickedUpPatientLabelEnumerator ());
        // Destroying the object stops Update, so the collection counters change only once.
        Destroy(ThisT.gameObject);
    }

    public void Update()
    {
        if (Timer >= 5)
        {
            CollectPatient();
        }
    }

    void ResetTimer()
    {
        Timer = 0; 
    }
}
