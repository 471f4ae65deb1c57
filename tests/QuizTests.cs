/*
 * Plays the question flow in scene 1. Walking into triggers opens questions that stop time, and
 * answers change the score, timer, strike icons and grade. Panels then lead to continuing,
 * retrying or leaving. The managers are looked up by name on each access, and a private static
 * list of QuestionManager is reached by reflection. The object tagged ScoreManager survives a
 * reload of the level, which resets its counters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Lab;

public class QuizTests
{
    static QuestionManager Quiz { get { return Get<QuestionManager>("Question Manager"); } }
    static ScoreManager Score { get { return Get<ScoreManager>("Score Manager"); } }

    static void WalkInto(string trigger)
    {
        // Puts the player one unit along +z from the trigger and walks backward with S for 20
        // frames, which carries it through the trigger.
        Player.position = GameObject.Find(trigger).transform.position + new Vector3(0, 0, 1);
        Game.Frames(20, KeyCode.S);
    }

    [Fact]
    public void FixedQuestionPausesAndARightAnswerScoresThenContinueResumesTheLevel()
    {
        Game.Start(1);
        // 100 frames of S from the spawn reach the fixed question, which stops time and shows the
        // first fixed question.
        Game.Frames(100, KeyCode.S);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(Quiz.fixedQuestions[0].question, TextOf("Question"));
        float timer = Score.timer;

        // A right answer adds 10 points and 5 timer seconds before the Continue panel appears.
        // Continuing restores time, removes the question canvas and stays in scene 1.
        Game.Do("click Answer " + Quiz.fixedQuestions[0].correctAnswer);
        Assert.Equal(10, Score.score);
        Assert.Equal(timer + 5, Score.timer, 1);
        Assert.NotNull(GameObject.Find("Continue Panel"));
        Game.Do("click Continue");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Question Canvas"));
        Assert.Equal(1, Scene());
    }

    [Fact]
    public void WrongAnswersTurnRedAreDisabledAndTheThirdStrikeLoses()
    {
        Game.Start(1);
        WalkInto("Fixed Question");
        // A wrong answer disables its button, tints it to red 159/255 and lights the first of
        // three strike icons. The second strike shows no Lose panel, and the third shows it with
        // grade F. The clicks require answers 0, 1 and 3 all to be wrong.
        Game.Do("click Answer 0");
        Assert.False(Get<Button>("Answer 0").enabled);
        Assert.Equal(159 / 255f, Get<Image>("Answer 0").color.r, 3);
        Assert.Equal(new[] { "on", "off", "off" }, Quiz.strikeIcons.Select(i => i.sprite.name));
        Game.Do("click Answer 1");
        Assert.Null(GameObject.Find("Lose Panel"));
        Game.Do("click Answer 3");
        Assert.NotNull(GameObject.Find("Lose Panel"));
        Assert.Equal("Grade: F", TextOf("Grade"));
        Game.Do("click Retry");
        Assert.Equal(1, Scene());
    }

    [Fact]
    public void RandomChainAsksItsQuestionsWithoutRepeatsThenLoadsItsScene()
    {
        Game.Start(1);
        // availableQuestions is static, so it outlives each scene and each test. It is cleared
        // first, and every question asked must then be absent from it.
        List<Question> pool = (List<Question>)typeof(QuestionManager).GetField("availableQuestions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        pool.Clear();
        WalkInto("Random Questions");
        HashSet<string> asked = new HashSet<string>();
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(1, Scene());
            string question = TextOf("Question");
            Assert.DoesNotContain(pool, q => q.question == question);
            asked.Add(question);
            // The right answer is found by matching the shown text in randomQuestions. After three
            // answered questions, none repeated, the chain loads scene 2.
            Game.Do("click Answer " + Quiz.randomQuestions.First(q => q.question == question).correctAnswer);
            Game.Do("click Continue");
        }
        Assert.Equal(3, asked.Count);
        Assert.Equal(2, Scene());
    }

    [Fact]
    public void TimerCountsDownUnlessPausedAndLosesAtZero()
    {
        Game.Start(1);
        // 90 frames take 1.5 seconds off the timer, which then shows 00:58. While Escape has the
        // game paused, 120 more frames leave that text unchanged.
        Game.Frames(90);
        Assert.Equal("TIMER 00:58", TextOf("Timer"));
        Game.Do("frames 1 Escape");
        Game.Frames(120);
        Assert.Equal("TIMER 00:58", TextOf("Timer"));
        Game.Do("frames 1 Escape");

        // With 0.01 seconds left, one frame runs the timer out: the Lose panel shows grade F and
        // the timer canvas is gone.
        Score.timer = 0.01f;
        Game.Frames(1);
        Assert.NotNull(GameObject.Find("Lose Panel"));
        Assert.Equal("Grade: F", TextOf("Grade"));
        Assert.Null(GameObject.Find("Timer Canvas"));
    }

    [Fact]
    public void ConvertTimePadsMinutesAndSecondsUnderTen()
    {
        Game.Start(1);
        TimeManager time = Get<TimeManager>("Time Manager");
        // Minutes and seconds are each padded to two digits, so 65 gives 01:05 and 630 gives
        // 10:30.
        Assert.Equal("TIMER 01:05", time.ConvertTime(65));
        Assert.Equal("TIMER 10:30", time.ConvertTime(630));
    }

    [Fact]
    public void EscapePausesAndResumesAndMenuLeaves()
    {
        Game.Start(1);
        // Escape toggles the pause flag, timeScale and the Pause Canvas. From the pause menu,
        // Restart reloads scene 1 and Menu goes to scene 0.
        Game.Do("frames 1 Escape");
        Assert.True(Get<PauseManager>("Pause Manager").paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Pause Canvas"));
        Game.Do("frames 1 Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Pause Canvas"));
        Game.Do("frames 1 Escape");
        Game.Do("click Restart");
        Assert.Equal(1, Scene());
        Game.Do("frames 1 Escape");
        Game.Do("click Menu");
        Assert.Equal(0, Scene());
    }

    [Fact]
    public void ResumingFromPauseLeavesAnOpenQuestionPaused()
    {
        Game.Start(1);
        WalkInto("Fixed Question");
        Game.Do("frames 1 Escape");
        // Resume clears the pause flag but leaves timeScale at 0 while the question panel is still
        // open.
        Game.Do("click Resume");
        Assert.False(Get<PauseManager>("Pause Manager").paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Question Panel"));
    }

    [Fact]
    public void EndScreenShowsTheGradeAndLeads()
    {
        Game.Start(1);
        // Two right answers out of four falls in the B band on the end screen of scene 2.
        Score.questionsAnswered = 4;
        Score.correctAnswers = 2;
        Game.Do("load 2");
        Assert.Equal("Grade: B", TextOf("Grade"));
        Game.Do("click Restart");
        Assert.Equal(1, Scene());
        Game.Do("load 2");
        Game.Do("click Menu");
        Assert.Equal(0, Scene());
    }

    [Fact]
    public void GradeBandsFollowTheShareOfRightAnswers()
    {
        Game.Start(1);
        ScoreManager score = Score;
        string Grade(int answered, int correct)
        {
            score.questionsAnswered = answered;
            score.correctAnswers = correct;
            return score.CalculateGrade();
        }
        // Zero answered gives F rather than failing on a zero share. The shares asserted are 0 for
        // F, 20% for D, 25% for C, 50% for B, 75% for A and 100% for A+.
        Assert.Equal("F", Grade(0, 0));
        Assert.Equal("F", Grade(4, 0));
        Assert.Equal("D", Grade(5, 1));
        Assert.Equal("C", Grade(4, 1));
        Assert.Equal("B", Grade(2, 1));
        Assert.Equal("A", Grade(4, 3));
        Assert.Equal("A+", Grade(3, 3));
    }

    [Fact]
    public void LoadingTheLevelAgainResetsTheKeptScoreManager()
    {
        Game.Start(1);
        ScoreManager kept = Score;
        kept.score = 30;
        kept.questionsAnswered = 3;
        kept.correctAnswers = 2;
        kept.timer = 10;
        Game.Do("load 1");
        // The reload keeps the same tagged object but zeroes the score and both counts, and
        // refills the timer past 59.
        Assert.Same(kept.gameObject, GameObject.FindGameObjectWithTag("ScoreManager"));
        Assert.Equal(0, kept.score);
        Assert.Equal(0, kept.questionsAnswered);
        Assert.Equal(0, kept.correctAnswers);
        Assert.True(kept.timer > 59);
    }
}
