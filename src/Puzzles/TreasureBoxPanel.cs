/*
 * Chest that opens when its item spot fires. The sprite changes to the open chest, and the hidden
 * mask and key appear.
 */
using UnityEngine;

namespace Puzzles
{
    public class TreasureBoxPanel : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private Sprite closedChest;
        [SerializeField] private Sprite openChest;
        [SerializeField] private GameObject mask;
        [SerializeField] private GameObject key;
        [SerializeField] private ItemSpot spot;
        
        private void Awake()
        {
            spot.OnItemSpotExecuted += OnKeyInserted;
            mask.gameObject.SetActive(false);
            key.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Public, so it can also be called directly without the spot event.
        /// </summary>
        public void OnKeyInserted()
        {
            spriteRenderer.sprite = openChest;
            mask.gameObject.SetActive(true);
            key.gameObject.SetActive(true);
        }
    }
}
