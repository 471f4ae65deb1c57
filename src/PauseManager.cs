/*
 * Escape toggles a pause that freezes time, unlocks the cursor and shows the pause canvas;
 * resuming undoes all of this unless a question canvas is open, in which case only the pause menu
 * closes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour
{
    public bool paused;

    public GameObject pauseCanvas;
    public GameObject questionCanvas;
    // Start is called before the first frame update
    void Start()
    {
        paused = false;
        pauseCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (paused)
            {
                ResumeGame();
            }
            else
                PauseGame();
        }
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        pauseCanvas.SetActive(true);
        paused = true;
    }

    public void ResumeGame()
    {
        if(questionCanvas != null)
        {
            // Leaves time frozen and the cursor free while the question canvas is on screen.
            if (questionCanvas.activeSelf)
            {
                pauseCanvas.SetActive(false);
                paused = false;
            }
            else
            {
                Time.timeScale = 1f;
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
                pauseCanvas.SetActive(false);
                paused = false;
            }
           
        }
        else
        {
            Time.timeScale = 1f;
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            pauseCanvas.SetActive(false);
            paused = false;
        }
    }

    public void RestartGame()
    {
        // Build index 1 is loaded without resetting Time.timeScale here; CameraController.Start
        // sets it back to 1.
        SceneManager.LoadScene(1);
    }

    public void ReturnToMenu()
    {
        SceneManager.LoadScene(0);
    }
}
