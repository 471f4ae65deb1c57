/*
 * Runs the quiz: picks a random or fixed question, fills the answer buttons and strike icons,
 * grades clicks, and switches among the question, continue and lose panels on one canvas that
 * pauses the game while shown. Random questions are drawn without repeats from a static pool that
 * every QuestionManager shares and that survives scene loads; it refills from randomQuestions when
 * empty. A trigger calls RandomQuestion or SetQuestion, then UpdateCanvas, EnableCanvas and
 * QuestionPanel. ContinueGame then either chains the next random question or resumes play,
 * optionally loading nextSceneIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One quiz item; correctAnswer is the zero-based index into answers and is compared with the
/// button index passed to CheckAnswer.
/// </summary>
[System.Serializable]
public class Question //global
{
    public string question;
    public string[] answers = new string[4];
    public int correctAnswer;
}

public class QuestionManager : MonoBehaviour
{
    //question objects
    private static List<Question> availableQuestions = new List<Question>();
    /// <summary>
    /// The pool for RandomQuestion, copied into the static list whenever that list is empty.
    /// </summary>
    public Question[] randomQuestions;
    public Question[] fixedQuestions;
    /// <summary>
    /// The number of random questions still to show after the current one.
    /// </summary>
    public int remainingQuestions = 0;
    /// <summary>
    /// Counts wrong answers; three fail the level. Nothing here resets it, so strikes carry over
    /// between questions in the same scene.
    /// </summary>
    public int strikes = 0;
    /// <summary>
    /// The scene to load when the chain ends; 0 means the current scene just resumes.
    /// </summary>
    public int nextSceneIndex = 0;
    Question currentQuestion;
    ScoreManager scoreManager;

    //Game Objects
    public GameObject questionCanvas;
    public GameObject questionPanel;
    public GameObject continuePanel;
    public GameObject losePanel;
    public Text questionText;
    public Text scoreText;
    public Text gradeText;
    public GameObject[] answerButtons = new GameObject[4];
    public Text[] answersText = new Text[4];
    public Image[] strikeIcons = new Image[3];
    public AudioManager audioManager;


    //Sprites
    public Sprite strikeOnSprite;
    public Sprite strikeOffSprite;

    void Start ()
    {
        if (GameObject.FindGameObjectWithTag("ScoreManager") != null && GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>() != null)
        {
            scoreManager = GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>();
        }

        questionCanvas.SetActive(false);

        // Because the list is static, a manager in a later scene finds it already filled and adds
        // its own randomQuestions only once it has emptied.
        if (availableQuestions == null || availableQuestions.Count == 0)
        {
            foreach (Question question in randomQuestions)
            {
                availableQuestions.Add(question);
            }
        }
    }

    void Update () {
		
	}

    public void RandomQuestion(int _questions, int _sceneIndex)
    {
        // With _questions = 3 this sets 2 and picks one question now. ContinueGame later calls
        // back with 2 and then 1, leaving 1 and then 0, so three questions appear before the scene
        // changes.
        remainingQuestions = _questions - 1; //-1 because used once shortly after
        nextSceneIndex = _sceneIndex;

        if (availableQuestions == null || availableQuestions.Count == 0) //Reset the list if no new questions
        {
            foreach (Question question in randomQuestions)
            {
                availableQuestions.Add(question);
            }
        }

        // Random.Range with int bounds excludes the maximum, so the index is always in range.
        // Removing the pick prevents repeats until the pool refills.
        int questionIndex = Random.Range(0, availableQuestions.Count); //pick a random question
        currentQuestion = availableQuestions[questionIndex]; //copy location in the list
        availableQuestions.RemoveAt(questionIndex); //remove that item from available questions
    }

    /// <summary>
    /// A fixed question ends the chain: with both counters at 0, ContinueGame only resumes play.
    /// </summary>
    public void SetQuestion(int _questionIndex)
    {
        remainingQuestions = 0;
        nextSceneIndex = 0;
        currentQuestion = fixedQuestions[_questionIndex];
    }

    public void UpdateCanvas()
    {
        // Each question needs at least as many answers as there are answer texts. This loop also
        // re-enables buttons that earlier wrong picks disabled.
        for (int i = 0; i < answersText.Length; i++)
        {
            answersText[i].text = currentQuestion.answers[i];
            answersText[i].color = Color.white;
            answerButtons[i].GetComponent<Button>().enabled = true;
            answerButtons[i].GetComponent<Image>().color = Color.white;
        }
        for (int i = 0; i < strikeIcons.Length; i++)
        {
            if (i < strikes)
                strikeIcons[i].sprite = strikeOnSprite;
            else
                strikeIcons[i].sprite = strikeOffSprite;
        }
        questionText.text = currentQuestion.question;
        scoreText.text = "Score: " + scoreManager.score;
    }


    /// <summary>
    /// Every click counts as answered. A correct pick adds 10 points and 5 seconds, then shows the
    /// continue panel. A wrong pick paints that button red, disables it so it cannot be chosen
    /// twice, and lights one more strike icon; the third strike shows the lose panel with grade F.
    /// </summary>
    public void CheckAnswer(int _answer)
    {
        scoreManager.questionsAnswered++;
        if (_answer == currentQuestion.correctAnswer)
        {
            scoreManager.correctAnswers++;
            scoreManager.score += 10;
            scoreManager.timer += 5f;
            scoreText.text = "+5 Seconds";
            audioManager.PlaySound(0);
            ContinuePanel();
        }
        else
        {
            answerButtons[_answer].GetComponent<Image>().color = new Color32(159, 23, 23, 255);
            answerButtons[_answer].GetComponent<Button>().enabled = false;
            answersText[_answer].color = Color.white;
            audioManager.PlaySound(3);
            strikes++;
            for (int i = 0; i < strikeIcons.Length; i++)
            {
                if (i < strikes)
                    strikeIcons[i].sprite = strikeOnSprite;
                else
                    strikeIcons[i].sprite = strikeOffSprite;
            }

            if (strikes >= 3)
            {
                gradeText.text = "Grade: F";
                LosePanel();
            }
        }
    }

    public void EnableCanvas()
    {
        // A timeScale of 0 freezes scaled time, so movement, gravity and WaitForSeconds coroutines
        // stop while the canvas is up. The cursor is freed so answers can be clicked.
        Time.timeScale = 0f;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        questionCanvas.SetActive(true);
    }

    public void QuestionPanel()
    {
        continuePanel.SetActive(false);
        losePanel.SetActive(false);
        questionPanel.SetActive(true);
    }

    public void LosePanel()
    {
        questionPanel.SetActive(false);
        continuePanel.SetActive(false);
        losePanel.SetActive(true);
    }

    public void ContinuePanel()
    {
        questionPanel.SetActive(false);
        losePanel.SetActive(false);
        continuePanel.SetActive(true);
    }

    public void ResumeGame()
    {
        Time.timeScale = 1f;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        questionCanvas.SetActive(false);
        questionPanel.SetActive(false);
        losePanel.SetActive(false);
        continuePanel.SetActive(false);
    }

    /// <summary>
    /// Retrying always loads build index 1, whatever scene is current.
    /// </summary>
    public void RetryGame()
    {
        SceneManager.LoadScene(1);
    }

    public void ReturnToMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void ContinueGame()
    {
        if (remainingQuestions > 0)
        {
            RandomQuestion(remainingQuestions, nextSceneIndex);
            UpdateCanvas();
            QuestionPanel();
        }
        else
        {
            if (nextSceneIndex > 0)
            {
                // timeScale is global and outlives a scene load, so ResumeGame restores it before
                // the next scene loads.
                ResumeGame();
                SceneManager.LoadScene(nextSceneIndex);
            }
            else
            {
                ResumeGame();
            }
        }
    }
}
