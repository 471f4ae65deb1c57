/*
 * Drives the main menu, the drawer and the two input validators through the Game harness, then
 * checks the scene objects, flags and field text they produce.
 */
using UnityEngine;
using Xunit;
using static Lab;

public class MenuTests
{
    [Fact]
    public void MenuTogglesCreditsQuitsAndPlays()
    {
        Game.Start();
        // Clicking Credits twice shows its panel and then removes it, and Quit only sets
        // Game.quit, so Play still loads build index 1.
        Game.Do("click Credits");
        Assert.NotNull(GameObject.Find("Credits Panel"));
        Game.Do("click Credits");
        Assert.Null(GameObject.Find("Credits Panel"));
        Game.Do("click Quit");
        Assert.True(Game.quit);
        Game.Do("click Play");
        Assert.Equal(1, Scene());
    }

    [Fact]
    public void ETogglesTheDrawer()
    {
        Game.Start(1);
        Animator drawer = Get<Animator>("Drawer");
        // One frame without E separates the two presses that toggle IsOpening.
        Game.Frames(2, KeyCode.E);
        Assert.True(drawer.GetBool("IsOpening"));
        Game.Frames(1);
        Game.Frames(1, KeyCode.E);
        Assert.False(drawer.GetBool("IsOpening"));
    }

    [Fact]
    public void DigitValidatorKeepsDigitsAndPhoneValidatorFormats()
    {
        // Each result reads back the field text and the caret index, and ten phone digits grow to
        // fourteen characters with the caret at the end.
        Assert.Equal("text \"12\" caret 2", Game.Do("type digits 1a2"));
        Assert.Equal("text \"(123) 456-7890\" caret 14", Game.Do("type phone 1234567890"));
    }

    [Fact]
    public void PhoneValidatorTurnsDownANonDigit()
    {
        // The letter is dropped and the digits on either side of it are still formatted.
        Assert.Equal("text \"(123) \" caret 6", Game.Do("type phone 12a3"));
    }
}
