/*
 * Turns its own GameObject off whenever it is disabled, so re-enabling a parent leaves it hidden.
 */
using UnityEngine;

namespace Interection
{
    public class DisableOnParentDisable : MonoBehaviour
    {
        private void OnDisable()
        {
            gameObject.SetActive(false);
        }
    }
}
