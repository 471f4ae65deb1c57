/*
 * Base trigger fired by PlayerCollision on contact: it shows whatever question the QuestionManager
 * currently holds, pauses the game, and destroys itself so it fires only once.
 */
using UnityEngine;

public class QuestionTrigger : MonoBehaviour
{
    public QuestionManager questionManager;

    void Start ()
    {
       
    }
    // Update is called once per frame
    void Update () {
		
	}

    public virtual void TriggerQuestion()
    {
        questionManager.UpdateCanvas();
        questionManager.EnableCanvas();
        questionManager.QuestionPanel();
        Destroy(this.gameObject);
    }
}
