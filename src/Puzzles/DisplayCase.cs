/*
 * Gates a display case behind two steps. Slotting the battery enables and brightens the keypad. A
 * correct code then opens the case, makes its objects fully opaque and turns their colliders on.
 * Until then the objects are dimmed and their colliders are off.
 */
using UnityEngine;

namespace Puzzles
{
    public class DisplayCase: MonoBehaviour
    {
        [SerializeField] private ItemSpot batterySlot;
        [SerializeField] private Keypad keypad;
        [SerializeField] private SpriteRenderer[] objectRenderers;
        [SerializeField] private Collider2D[] objectColliders;
        [SerializeField] private SpriteRenderer caseRenderer;
        [SerializeField] private SpriteRenderer batteryRenderer;
        [SerializeField] private Sprite opened;
        [SerializeField] private Sprite closed;
        [SerializeField] private Sprite batteryOff;
        [SerializeField] private Sprite batteryOn;
        
        private void Awake()
        {
            caseRenderer.sprite = closed;
            batteryRenderer.sprite = batteryOff;
            
            keypad.SetButtonsAlpha(0.2f);
            // Keypad presses are ignored until OnBatterySlotted turns input on.
            keypad.SetCanInput(false);
            
            // Objects start partly transparent until the case opens.
            SetObjectsAlpha(0.4470588f);
            batterySlot.OnItemSpotExecuted += OnBatterySlotted;
            keypad.OnKeypadUpdated += OnKeyUpdated;

            foreach (var objectCollider in objectColliders)
            {
                objectCollider.enabled = false;
            }
        }

        /// <summary>
        /// Runs on every accepted keypad press, so each non-matching entry plays the negative
        /// sound.
        /// </summary>
        private void OnKeyUpdated(bool isCorrect)
        {
            if (!isCorrect)
            {
                AudioManager.instance.PlayNotAhaSound();
                return;
            }
            
            AudioManager.instance.PlayAhaSound();
            caseRenderer.sprite = opened;

            // Turns back on the colliders that Awake disabled.
            foreach (var objectCollider in objectColliders)
            {
                objectCollider.enabled = true;
            }
            
            SetObjectsAlpha(1f);
        }

        private void OnBatterySlotted()
        {
            batteryRenderer.sprite = batteryOn;
            keypad.SetCanInput(true);
            keypad.SetButtonsAlpha(1f);
        }

        /// <summary>
        /// Changes only the alpha of each renderer and keeps its RGB.
        /// </summary>
        private void SetObjectsAlpha(float alpha)
        {
            foreach (var renderer in objectRenderers)
            {
                var color = renderer.color;
                color.a = alpha;
                renderer.color = color;
            }
        }
    }
}
