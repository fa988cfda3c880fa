public class PatientsHealth : BMBSingleton<PatientsHealth>
{
    public float Health;
}
