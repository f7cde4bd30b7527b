/*
 * On wake, sets each instance's animator speed to a random value between 0.8 and 1.2 and scales it
 * uniformly by 0.9 to 1.1.
 */
using UnityEngine;

namespace DefaultNamespace
{
    public class Flower: MonoBehaviour
    {
        [SerializeField] private Animator animator;

        private void Awake()
        {
            animator.speed = Random.Range(0.8f, 1.2f);
            var currentScale = transform.localScale;
            transform.localScale = currentScale * Random.Range(0.9f, 1.1f);
        }
    }
}
