/*
 * Collects digits from its buttons into a rolling display of at most maxNumber characters. After
 * every accepted press, it reports whether the display equals the code, ignoring case.
 */
using System;
using DefaultNamespace;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace Puzzles
{
    public class Keypad : MonoBehaviour
    {
        [SerializeField] private string code;
        [SerializeField] private int maxNumber = 4;
        [SerializeField] private TextMeshPro numberText;
        [SerializeField] private KeypadButtons[] buttons;

        /// <summary>
        /// Starts true, so the keypad accepts input until a caller turns it off.
        /// </summary>
        private bool canInput = true;

        public event Action<bool> OnKeypadUpdated;

        private void Awake()
        {
            foreach (KeypadButtons button in buttons)
            {
                button.OnClicked += OnButtonClicked;
            }
        }

        public void SetButtonsAlpha(float alpha)
        {
            foreach (KeypadButtons button in buttons)
            {
                var color = button.SpriteRenderer.color;
                color.a = alpha;
                button.SpriteRenderer.color = color;
            }
        }

        public void SetCanInput(bool on)
        {
            canInput = on;
        }

        private void OnButtonClicked(int number)
        {
            if (canInput == false)
            {
                return;
            }
            
            // When the display is full, the oldest digit is dropped: with maxNumber 4, pressing 5
            // on 1234 shows 2345.
            if (numberText.text.Length >= maxNumber)
            {
                numberText.text = numberText.text.Remove(0, 1);
            }

            numberText.text += number.ToString();
            
            Debug.Log($"NUMBER {number}, now code is {numberText.text}");
            // Fires on every accepted press, so listeners get false for each partial entry. A code
            // longer than maxNumber can never match.
            OnKeypadUpdated?.Invoke(numberText.text.Equals(code, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
