/*
 * Lets a sheet be torn off by dragging. It follows the pointer and fades with distance. On release
 * it either raises OnCleared and is removed, or snaps back fully opaque.
 */
using System;
using UnityEngine;

namespace Interection.Draggables
{
    public class PaperDraggable: MonoBehaviour, IDraggable
    {
        [SerializeField] private float minDistance = 5;
        [SerializeField] private float distance = 20;
        [SerializeField] private int dragSortingOrder = 999;
        [SerializeField] private SpriteRenderer spriteRenderer;
        
        private Vector3 startPos;
        private float currentDistance;
        private Camera cam;

        public event Action<PaperDraggable> OnCleared;
        
        public void OnDragStart()
        {
            cam = Camera.main;
            startPos = transform.position;
            spriteRenderer.sortingOrder = dragSortingOrder;
        }


        public void OnDrag(Vector2 position)
        {
            currentDistance = Vector2.Distance(startPos, position);
            // With distance 20, a pointer 10 units from the start gives alpha 0.5, and 20 or more
            // units gives alpha 0.
            float normalizedDistance = Mathf.Clamp01(currentDistance / distance);
            Color c = spriteRenderer.color;
            c.a = 1 - normalizedDistance;
            spriteRenderer.color = c;
            
            transform.position = position;
        }

        public void OnDragEnd()
        {
            // With minDistance 5, a release 4 units away restores the sheet, and 5 or more units
            // clears it.
            if (currentDistance >= minDistance)
            {
                // Listeners run before Destroy, which takes effect at the end of the frame.
                OnCleared?.Invoke(this);
                Destroy(gameObject);
                return;
            }
            
            Color c = spriteRenderer.color;
            c.a = 1;
            spriteRenderer.color = c;
            transform.position = startPos;
        }
    }
}
