/*
 * Loading screen for a streamed build. Each frame it reads the stream progress of "Level1", moves
 * the slider, swaps the label at set percentages and loads the level at 100. Start shows the first
 * message, and from 61 percent on the label shows the rounded percentage.
 */
using UnityEngine;

public class PreLoader : MonoBehaviour
{

    private float percentage;
    public UILabel label;
    public UISlider progressBar;
    private float perc;
    string BratalinLink = "http://www.bratalin.example/?utm_source=PARKIT_3D_AMBULANCE_GAME&utm_medium=CPC&utm_content=BRATALIN_LOGO&utm_campaign=GAME";

    public void Start()
    {
        label.text = "Stopping All Traffic";
    }

    public void Update()
    {
        DownloadGame();
        // Below 61 the messages from DownloadGame stay on screen; from 61 on, the number
        // overwrites them each frame.
        if (percentage >= 61)
        {
            label.text = perc + "%";
        }
    }
    /// <summary>
    /// When download is done, Start gameplay.
    /// </summary>
    void DownloadGame()
    {
        percentage = Application.GetStreamProgressForLevel("Level1") * 100;
        perc = Mathf.RoundToInt(percentage);
        progressBar.value = Application.GetStreamProgressForLevel("Level1");
        Debug.Log(Application.streamedBytes);

        // Truncation shows a message only while progress is inside that whole percent, so 20.5
        // gives 20 and the second message; between steps the last text stays.
        switch ((int)percentage)
        {
            case 10:
                label.text = "Fixing the hospital";
                break;
            case 20:
                label.text = "Trying to restore order";
                break;
            case 30:
                label.text = "Check out Bratalin.example";
                break;
            case 40:
                label.text = "blocking the streets";
                break;
            case 50:
                label.text = "Weekly Games From Bratalin";
                break;
        }

        // At full progress the bar is hidden and the level is loaded.
        if (percentage >= 100)
        {
            progressBar.gameObject.SetActive(false);
            Application.LoadLevel("Level1");
        }

    }

    public void ClickedBratalin()
    {
        Application.OpenURL(BratalinLink);
    }

}
