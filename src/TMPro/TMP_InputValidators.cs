/*
 * Input validators for TextMesh Pro fields. Each Validate call receives the whole text and the
 * caret position by reference, plus the typed character, and returns the character to accept or
 * (char)0. One validator accepts digits only; the other builds the format (###) ###-#### as digits
 * are typed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace TMPro
{
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // A digit is appended and moves the caret forward one place; any other character leaves
            // the text and caret unchanged.
            if (ch >= '0' && ch <= '9')
            {
                text += ch.ToString();
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }

    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom phone number validator with (###) ###-#### format.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            // Allow digits only
            if (ch < '0' || ch > '9')
                return (char)0;

            int length = text.Length;

            // Only the iteration where i equals the current length appends text; the others just
            // set pos, so the last case reached sets the final caret. Typing 1 through 0 into an
            // empty field gives (1, (12, (123) , (123) 4 and so on up to (123) 456-7890, with the
            // caret at 14. Cases 1, 4, 5 and 9 add missing punctuation when the text arrives at
            // those lengths, so (123 plus 4 becomes (123) 4. Beyond 14 characters no case appends,
            // pos stays at 14, and ch is still returned.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0: if (i == length) { text = "(" + ch.ToString(); } pos = 2; break;
                    case 1: if (i == length) { text += ch.ToString(); } pos = 2; break;
                    case 2: if (i == length) { text += ch.ToString(); } pos = 3; break;
                    case 3: if (i == length) { text += ch.ToString() + ") "; } pos = 6; break;
                    case 4: if (i == length) { text += ") " + ch.ToString(); } pos = 7; break;
                    case 5: if (i == length) { text += " " + ch.ToString(); } pos = 7; break;
                    case 6: if (i == length) { text += ch.ToString(); } pos = 7; break;
                    case 7: if (i == length) { text += ch.ToString(); } pos = 8; break;
                    case 8: if (i == length) { text += ch.ToString() + "-"; } pos = 10; break;
                    case 9: if (i == length) { text += "-" + ch.ToString(); } pos = 11; break;
                    case 10: if (i == length) { text += ch.ToString(); } pos = 11; break;
                    case 11: if (i == length) { text += ch.ToString(); } pos = 12; break;
                    case 12: if (i == length) { text += ch.ToString(); } pos = 13; break;
                    case 13: if (i == length) { text += ch.ToString(); } pos = 14; break;
                }
            }

            return ch;
        }
    }
}
