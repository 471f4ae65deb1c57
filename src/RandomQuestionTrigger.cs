/*
 * Sets the QuestionManager up for a chain of random questions, with sceneIndex loaded when the
 * chain ends, before the base trigger shows the first one.
 */
using UnityEngine;

public class RandomQuestionTrigger : QuestionTrigger
{
    public int questions;
    public int sceneIndex;

    void Start ()
    {
       
    }
    // Update is called once per frame
    void Update () {
		
	}

    public override void TriggerQuestion()
    {
        questionManager.RandomQuestion(questions, sceneIndex);
        base.TriggerQuestion();
    }
}
