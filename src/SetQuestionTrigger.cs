/*
 * Shows the fixed question at questionIndex; afterwards play just resumes, with no scene change.
 */
using UnityEngine;

public class SetQuestionTrigger : QuestionTrigger
{
    public int questionIndex;

    void Start()
    {
       
    }
    
    void Update()
    {
		
	}

    public override void TriggerQuestion()
    {
        questionManager.SetQuestion(questionIndex);
        base.TriggerQuestion();
    }
}
