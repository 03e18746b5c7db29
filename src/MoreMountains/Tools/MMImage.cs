/*
 * Coroutine helpers that alternate a renderer's material color or a Spine skeleton's color at a
 * fixed interval for a set duration, then set a final color.
 */
using UnityEngine;
using System.Collections;
using System;
using MoreMountains.Tools;
using Spine.Unity;

namespace MoreMountains.Tools
{	
	/// <summary>
	/// This is a static helper class that lets you do image effects.
	/// </summary>
	public class MMImage : MonoBehaviour 
	{


        // With this class, you can apply a flicker effect to a sprite
        public static IEnumerator Flicker(Renderer renderer, Color flickerColor, float flickerSpeed, float flickerDuration, Action callback = null) {
            if (renderer == null) {
                yield break;
            }

            // Materials without a _Color property end the coroutine at once, so the callback is
            // not invoked.
            if (!renderer.material.HasProperty("_Color")) {
                yield break;
            }

            Color initialColor = renderer.material.color;
            float flickerStop = Time.time + flickerDuration;


            // Each loop spends two flickerSpeed waits, so duration 1 with speed 0.1 runs about
            // five cycles before the time check fails.
            while (Time.time < flickerStop) {
                renderer.material.color = initialColor;
                yield return new WaitForSeconds(flickerSpeed);
                renderer.material.color = flickerColor;
                yield return new WaitForSeconds(flickerSpeed);
            }

            // Ends on white rather than initialColor, then runs the optional callback.
            renderer.material.color = Color.white;
            if (callback != null) {
                callback();
            }
        }

        public static IEnumerator Flicker2 (SkeletonRenderer skeletonRenderer, Color initialColor, Color flickerColor, float flickerSpeed, float flickerDuration) {
            float flickerStop = Time.time + flickerDuration;

            while (Time.time < flickerStop) {
                skeletonRenderer.skeleton.SetColor(initialColor);
                yield return new WaitForSeconds(flickerSpeed);
                skeletonRenderer.skeleton.SetColor(flickerColor);
                yield return new WaitForSeconds(flickerSpeed);
            }

            // Unlike Flicker, this one restores the caller-supplied initial color.
            skeletonRenderer.skeleton.SetColor(initialColor);
            yield break;
        }
	}
}
