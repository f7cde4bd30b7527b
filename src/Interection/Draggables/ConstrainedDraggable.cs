/*
 * While dragged, keeps the object on the segment between the start and end transforms by
 * projecting the pointer onto it.
 */
using UnityEngine;

namespace Interection.Draggables
{
    public class ConstrainedDraggable: MonoBehaviour, IDraggable
    {
        [SerializeField] private Transform start;
        [SerializeField] private Transform end;
        
        public void OnDragStart()
        {
            
        }

        public void OnDrag(Vector2 position)
        {
            Vector3 startPos = start.position;
            Vector3 endPos = end.position;
            Vector3 p = position;
            Vector3 v = endPos - startPos;
            // Projection factor: start (0,0), end (10,0) and pointer (4,3) give 40/100 = 0.4,
            // which places the object at (4,0). Values outside 0..1 are clamped to the ends.
            float t = Vector3.Dot(p - startPos, v) / Vector3.Dot(v, v);
            t = Mathf.Clamp01(t);
            transform.position = startPos + v * t;
        }

        public void OnDragEnd()
        {
            
        }
    }
}
