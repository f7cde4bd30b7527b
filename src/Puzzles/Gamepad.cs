/*
 * On each keypad entry, nudges the gamepad's rotation and shows the note only while the entry
 * matches. A later non-matching entry hides it again.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Puzzles
{
    public class Gamepad: MonoBehaviour
    {
        [SerializeField] private Keypad keypad;
        [SerializeField] private GameObject noteObject;
        [SerializeField] private DefaultNamespace.Animations.RotationNudgeTween rotTween;
        
        private void Awake()
        {
            keypad.OnKeypadUpdated += OnKeyUpdated;
        }

        private void OnKeyUpdated(bool isCorrect)
        {
            rotTween.StartAnimation();
            noteObject.SetActive(isCorrect);
        }
    }
}
