/*
 * A letter-combination lock. Each text slot shows one character from letters, picked by an index
 * that up and down buttons step with wraparound. After a change, the combination can be compared
 * with the solution, ignoring case. A match marks the puzzle solved, fires OnSolved, and blocks
 * further clicks and checks until Reset.
 */
using System;
using TMPro;
using UnityEngine;

namespace Puzzles
{
    public class LettersPuzzle : MonoBehaviour
    {
        [SerializeField] private string letters = "abcdefghijklmnopqrstuvwxyz";
        [SerializeField] private string solution = "codexi";
        [SerializeField] private bool evaluateOnChange = true;
        [SerializeField] private LettersPuzzleButton[] buttons;
        [SerializeField] private TextMeshPro[] texts;
        
        /// <summary>
        /// Holds one index into letters per text slot, and each stays within 0 to letters.Length -
        /// 1.
        /// </summary>
        private int[] indexes;
        private bool isSolved = false;
        
        public event Action<bool> OnEvaluated;
        public event Action OnSolved;
        public bool IsSolved => isSolved;
        
        private void Awake()
        {
            indexes = new int[texts.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                indexes[i] = 0;
            }

            foreach (LettersPuzzleButton puzzleButton in buttons)
            {
                puzzleButton.OnClicked += OnClick;
            }

            UpdateDisplay();
        }

        private void OnDestroy()
        {
            foreach (LettersPuzzleButton puzzleButton in buttons)
            {
                puzzleButton.OnClicked -= OnClick;
            }
        }

        private void OnClick(LettersPuzzleButton btn)
        {
            if (isSolved)
            {
                return;
            }
            
            // btn.Index must be a valid slot below texts.Length.
            indexes[btn.Index] += btn.IsUp ? 1 : -1;
            
            // Wraps both ways: with 26 letters, up from 25 gives 0 and down from 0 gives 25.
            if (indexes[btn.Index] >= letters.Length)
            {
                indexes[btn.Index] = 0;
            }

            if (indexes[btn.Index] < 0)
            {
                indexes[btn.Index] = letters.Length - 1;
            }
            
            UpdateDisplay();

            // With evaluateOnChange off, checking waits for an explicit Evaluate call.
            if (evaluateOnChange)
            {
                Evaluate();
            }
        }

        private void UpdateDisplay()
        {
            for (int i = 0; i < indexes.Length; i++)
            {
                texts[i].text = letters[indexes[i]].ToString();
            }
        }

        public void Evaluate()
        {
            if (isSolved)
            {
                return;
            }
            
            bool result = string.Equals(GetCurrentCombination(), solution, StringComparison.OrdinalIgnoreCase);
            // Fires for every check made before solving, with false for each mismatch.
            OnEvaluated?.Invoke(result);

            if (result)
            {
                isSolved = true;
                OnSolved?.Invoke();
            }
        }
        
        public string GetCurrentCombination()
        {
            char[] chars = new char[indexes.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                // With the default letters, indexes 2 and 14 produce "co".
                chars[i] = letters[indexes[i]];
            }
            
            return new string(chars);
        }

        public void SetSolution(string newSolution)
        {
            // Replaces the target without clearing isSolved or the current letters.
            solution = newSolution.ToLower();
        }

        public void Reset()
        {
            // Allows clicks and checks again after a solve.
            isSolved = false;
            for (int i = 0; i < indexes.Length; i++)
            {
                indexes[i] = 0;
            }
            
            UpdateDisplay();
        }
    }
}
