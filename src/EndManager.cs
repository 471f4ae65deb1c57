/*
 * Shows the end screen: it looks up the persistent ScoreManager by tag, writes its letter grade
 * into the text field, frees the cursor for the buttons, and loads scene 1 or scene 0 on request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndManager : MonoBehaviour
{
    public Text gradeText;
    ScoreManager scoreManager;
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("ScoreManager") != null && GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>() != null)
        {
            scoreManager = GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>();
        }

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        // With no ScoreManager found, the grade text keeps whatever it was set to in the scene.
        if (scoreManager != null)
            gradeText.text = "Grade: " + scoreManager.CalculateGrade();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RestartGame()
    {
        SceneManager.LoadScene(1);
    }

    public void ReturnToMenu()
    {
        SceneManager.LoadScene(0);
    }
}
