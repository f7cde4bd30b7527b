/*
 * Empty component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Interection
{
    public class DraggableSpot : MonoBehaviour
    {
    }
}
