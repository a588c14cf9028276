/*
 * Fades the alpha of every Image under target toward fully visible or fully clear over _duration
 * seconds, keeping their RGB.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ralmerex.Performance
{
	public class PeUIFade : PeNode 
	{
	    public enum Fade
	    {
	        FadeIn = 0,
	        FadeOut
	    }
		public RectTransform target;
		public float _duration;
	    public Fade fade;
		protected override void PerformanceStart ()
		{
			base.PerformanceStart ();
			// Resets the clock so each play starts from alpha 0 for a fade-in or 1 for a fade-out.
			_elapsedTime = 0;
		}
		protected override void PerformancUpdate ()
		{
			base.PerformancUpdate ();
			
			if( _elapsedTime <= _duration )
			{
	            if (fade == Fade.FadeIn)
	            {
	                // The Images are collected again each frame, so ones added during the fade are
	                // included.
	                Image[] images = target.GetComponentsInChildren<Image>();
	                foreach (Image image in images)
	                {
	                    // Alpha is elapsed time over _duration; for example, with _duration 2 and
	                    // 0.5 s elapsed, alpha is 0.25.
	                    image.color = new Color(image.color.r, image.color.g, image.color.b, _elapsedTime / _duration);
	                }
	            }
	            else if (fade == Fade.FadeOut)
	            {
	                Image[] images = target.GetComponentsInChildren<Image>();
	                foreach (Image image in images)
	                {
	                    image.color = new Color(image.color.r, image.color.g, image.color.b, 1 - _elapsedTime / _duration);
	                }
	            }
			}
			else
			{
				// The alpha reached on the last frame within _duration is left unchanged.
				PerformanceComplete();
			}
		}
	}
}
