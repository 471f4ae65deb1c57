/*
 * Keeps the answer counts, score and timer in one object that survives scene loads, and maps the
 * share of correct answers to a letter grade.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    private static ScoreManager scoreManagerInstance;
    public int questionsAnswered;
    public int correctAnswers;
    public int score;

    public float timer; 
    void Awake()
    {
        DontDestroyOnLoad(this);
        // The first instance stays; any later copy, as in a reloaded scene, resets the kept
        // instance's counters and sets its timer to 60, then destroys itself, so a restart begins
        // a fresh run.
        if (scoreManagerInstance == null)
        {
            scoreManagerInstance = this;
        }
        else
        {
            scoreManagerInstance.timer = 60;
            scoreManagerInstance.questionsAnswered = 0;
            scoreManagerInstance.correctAnswers = 0;
            scoreManagerInstance.score = 0;
            
            Destroy(this.gameObject);
        }
    }
    private void Start()
    {
        timer = 60;
        questionsAnswered = 0;
        correctAnswers = 0;
    }
    // Update is called once per frame
    void Update()
    {
    }

    public string CalculateGrade()
    {
        if (questionsAnswered > 0)
        {
            float grade = ((float)correctAnswers / questionsAnswered) * 100;
            // Worked grades: 0 of 4 gives F, 1 of 4 (25) gives C, 3 of 4 (75) gives A, 4 of 4
            // gives A+; no answers at all also gives F.
            if (grade <= 0)
            {
                return "F";
            }
            else if (grade < 25)
            {
                return "D";
            }
            else if (grade < 50)
            {
                return "C";
            }
            else if (grade < 75)
            {
                return "B";
            }
            else if (grade < 100)
            {
                return "A";
            }
            else if (grade >= 100)
            {
                return "A+";
            }
            else
                return "F";
        }
        else return "F";
    }



}
