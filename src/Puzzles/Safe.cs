/*
 * Keypad-locked safe that starts closed with the keypad showing and its contents hidden. A correct
 * code plays the positive sound, hides the keypad, shows the puzzle piece and battery, and
 * switches to the open sprite.
 */
using DefaultNamespace;
using UnityEngine;

namespace Puzzles
{
    public class Safe : MonoBehaviour
    {
        [SerializeField] private Keypad keypad;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private Sprite closed;
        [SerializeField] private Sprite open;
        [SerializeField] private GameObject keypadGroup;
        [SerializeField] private GameObject puzzlePiece;
        [SerializeField] private GameObject battery;
        
        private void Awake()
        {
            spriteRenderer.sprite = closed;
            keypadGroup.SetActive(true);
            puzzlePiece.SetActive(false);
            battery.SetActive(false);
            keypad.OnKeypadUpdated += OnKeypadUpdated;
        }

        private void OnKeypadUpdated(bool isCorrect)
        {
            // Each non-matching entry plays the negative sound and changes nothing else.
            if (!isCorrect)
            {
                AudioManager.instance.PlayNotAhaSound();
                return;
            }
            
            AudioManager.instance.PlayAhaSound();
            keypadGroup.SetActive(false);
            puzzlePiece.SetActive(true);
            battery.SetActive(true);
            spriteRenderer.sprite = open;
        }
    }
}
