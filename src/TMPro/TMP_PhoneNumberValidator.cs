/*
 * Formats digits typed one at a time into "(ddd) ddd-dddd" and rejects any non-digit by returning
 * the null character.
 */
using System;
using UnityEngine;


namespace TMPro
{

    /// <summary>
    /// Sample Implementation of a custom input validator for Phone number.
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {

        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            if (ch < '0' || ch > '9')  // Allow only numeric input.
                return (char) 0;
                
            int length = text.Length;

            // Only the case equal to the current length changes the text, but every pass
            // overwrites pos, so the caret ends at that case's value: empty text and '5' give "(5"
            // with pos 2, and "(555" with '1' gives "(555) 1" with pos 7.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0: { if (i == length) text = "(" + ch; pos = 2; break; }
                    case 1: { if (i == length) text += ch; pos = 2; break; }
                    case 2: { if (i == length) text += ch; pos = 3; break; }
                    case 3: { if (i == length) text += ch + ") "; pos = 6; break; }
                    case 4: { if (i == length) text += ") " + ch; pos = 7; break; }
                    case 5: { if (i == length) text += " " + ch; pos = 7; break; }
                    case 6: { if (i == length) text += ch; pos = 7; break; }
                    case 7: { if (i == length) text += ch; pos = 8; break; }
                    case 8: { if (i == length) text += ch + "-"; pos = 10; break; }
                    case 9: { if (i == length) text += "-" + ch; pos = 11; break; }
                    case 10: { if (i == length) text += ch; pos = 11; break; }
                    case 11: { if (i == length) text += ch; pos = 12; break; }
                    case 12: { if (i == length) text += ch; pos = 13; break; }
                    // For text of 14 or more characters, no case matches the length, so the text
                    // stays unchanged while pos ends at 14.
                    case 13: { if (i == length) text += ch; pos = 14; break; }
                }
            }

            return ch;  // Return the character
        }
    }
}
