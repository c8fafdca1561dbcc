using System;
using UnityEngine;


namespace TMPro
{

    /// <summary>
    /// Sample implementation for a Digit Input Validator
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Function to validate characters input into the InputField.
        /// </summary>
        public override char Validate(ref string text, ref int pos,  char ch)
        {
            // Check if input character is a numeric character
            if (ch >= '0' && ch <= '9')
            {
                // The digit is always appended at the end, whatever pos is, and the caret moves
                // one step.
                text += ch.ToString();
                pos += 1;
                return ch;
            }

            // Returning char 0 rejects the keystroke.
            return (char) 0;
        }

    }
}
