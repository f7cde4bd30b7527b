/*
 * Animates a lock sprite. Breaking grows it to 1.5 times scale while its sprite fades out over
 * explodeDuration. Appearing sets the highlight to opaque white and then fades it out over 3
 * seconds.
 */
using UnityEngine;
using DG.Tweening;

namespace DefaultNamespace
{
    public class Padlock : MonoBehaviour
    {
        [SerializeField] private float explodeDuration = 3;
        [SerializeField] private float breakChargeDuration = 2;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private SpriteRenderer highlight;
        [SerializeField] private AnimationCurve curve;
        
        private Tween tween;

        public void StartBreakAnimation()
        {
            tween?.Kill();
            tween = transform.DOScale(1.5f, explodeDuration);
            spriteRenderer.DOFade(0, explodeDuration);
        }
        
        public void StartAppearAnimation()
        {
            highlight.color = Color.white;
            // Killing the stored tween keeps a second call from competing with the first.
            tween?.Kill();
            tween = highlight.DOFade(0, 3);
        }
    }
}
