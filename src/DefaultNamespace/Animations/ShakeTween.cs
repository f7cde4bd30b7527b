/*
 * Empty component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace DefaultNamespace.Animations
{
    public class ShakeTween: MonoBehaviour
    {
    }
}
