/*
 * Keypad-locked safe holding any number of objects. They stay hidden while it is closed. A correct
 * code hides the keypad, reveals all of them and shows the open sprite.
 */
using DefaultNamespace;
using UnityEngine;

namespace Puzzles
{
    public class SecondSafe : MonoBehaviour
    {
        [SerializeField] private Keypad keypad;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private Sprite closed;
        [SerializeField] private Sprite open;
        [SerializeField] private GameObject keypadGroup;
        [SerializeField] private GameObject[] safeContents;
        
        private void Awake()
        {
            spriteRenderer.sprite = closed;
            keypadGroup.SetActive(true);

            foreach (var content in safeContents)
            {
                // gameObject on a GameObject returns the same object.
                content.gameObject.SetActive(false);
            }
            
            keypad.OnKeypadUpdated += OnKeypadUpdated;
        }

        private void OnKeypadUpdated(bool isCorrect)
        {
            // Non-matching entries only play the negative sound.
            if (!isCorrect)
            {
                AudioManager.instance.PlayNotAhaSound();
                return;
            }
            
            AudioManager.instance.PlayAhaSound();
            keypadGroup.SetActive(false);

            foreach (var content in safeContents)
            {
                content.gameObject.SetActive(true);
            }
            
            spriteRenderer.sprite = open;
        }
    }
}
