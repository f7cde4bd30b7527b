/*
 * Reacts to letter puzzle checks. A mismatch plays the negative sound, and a match plays the
 * positive sound and reveals the hidden document group.
 */
using DefaultNamespace;
using UnityEngine;

namespace Puzzles
{
    public class PandoraBox: MonoBehaviour
    {
        [SerializeField] private LettersPuzzle puzzle;
        [SerializeField] private GameObject documentGroup;

        private void Awake()
        {
            puzzle.OnEvaluated += OnPuzzleEvaluated;

            documentGroup.SetActive(false);
        }

        /// <summary>
        /// The puzzle stops evaluating once solved, so the reveal happens at most once until Reset.
        /// </summary>
        private void OnPuzzleEvaluated(bool correct)
        {
            if (!correct)
            {
                AudioManager.instance.PlayNotAhaSound();
                return;
            }
            
            AudioManager.instance.PlayAhaSound();
            documentGroup.SetActive(true);
        }
    }
}
