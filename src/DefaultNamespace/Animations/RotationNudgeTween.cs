/*
 * Snaps the target to a random local rotation and eases it back to identity. The running tween is
 * kept so that a new call or destruction stops it first.
 */
using DG.Tweening;
using UnityEngine;

namespace DefaultNamespace.Animations
{
    public class RotationNudgeTween : MonoBehaviour
    {
        [SerializeField] private float strength = 15;
        [SerializeField] private float duration = 0.3f;
        [SerializeField] private Transform target;
        [SerializeField] private AnimationCurve ease;
        
        private Tween tween;
        
        public void StartAnimation()
        {
            tween?.Kill();
            // With strength 15, each axis gets an angle in degrees from -15 to 15.
            float xRot = Random.Range(-strength, strength);
            float yRot = Random.Range(-strength, strength);
            float zRot = Random.Range(-strength, strength);
            target.localRotation = Quaternion.Euler(xRot, yRot, zRot);
            
            tween = target
                .DOLocalRotateQuaternion(Quaternion.identity, duration)
                .SetEase(ease);
        }

        private void OnDestroy()
        {
            tween?.Kill();
        }
    }
}
