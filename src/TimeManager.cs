/*
 * Counts down the shared ScoreManager timer while the game is not paused, shows it as minutes and
 * seconds, and at zero shows the lose panel through QuestionManager with an F grade; the three
 * managers are found by tag once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour
{
    public GameObject timerCanvas;
    public Text timerText;
    ScoreManager scoreManager;
    QuestionManager questionManager;
    PauseManager pauseManager;
    // Start is called before the first frame update
    void Start()
    {
        timerCanvas.SetActive(true);
        if (GameObject.FindGameObjectWithTag("ScoreManager") != null && GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>() != null)
        {
            scoreManager = GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>();
        }
        if (GameObject.FindGameObjectWithTag("QuestionManager") != null && GameObject.FindGameObjectWithTag("QuestionManager").GetComponent<QuestionManager>() != null)
        {
            questionManager = GameObject.FindGameObjectWithTag("QuestionManager").GetComponent<QuestionManager>();
        }
        if (GameObject.FindGameObjectWithTag("PauseManager") != null && GameObject.FindGameObjectWithTag("PauseManager").GetComponent<PauseManager>() != null)
        {
            pauseManager = GameObject.FindGameObjectWithTag("PauseManager").GetComponent<PauseManager>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!pauseManager.paused)
        {
            // Unscaled time keeps the countdown running even while Time.timeScale is 0; only
            // PauseManager's paused flag stops it.
            scoreManager.timer -= Time.unscaledDeltaTime;
            timerText.text = ConvertTime(scoreManager.timer);

            if (scoreManager.timer <= 0)
            {
                questionManager.gradeText.text = "Grade: F";
                questionManager.EnableCanvas();
                questionManager.LosePanel();
                timerCanvas.SetActive(false);
            }
        }
    }

    public string ConvertTime(float _time)
    {
        // Example: 75.4 gives 15 seconds and 1 minute, shown as "TIMER 01:15"; 60 gives "TIMER
        // 01:00".
        int seconds = Mathf.FloorToInt(_time % 60);
        int minutes = Mathf.FloorToInt(_time / 60);

        string tempSeconds = seconds.ToString();
        string tempMinutes = minutes.ToString();

        // Adding the int 0 to a string concatenates, padding a single digit with a leading zero.
        if (seconds < 10)
            tempSeconds = 0 + tempSeconds;

        if (minutes < 10)
            tempMinutes = 0 + tempMinutes;
        return "TIMER " + tempMinutes + ":" + tempSeconds;
    }
}
