/*
 * Easing curves that map progress to an interpolated value in linear, sine, power (quad to quint),
 * exponential, circular, elastic, back and bounce shapes, each with in, out and in-out forms. Each
 * curve has three overloads: one argument maps f in 0..1 to 0..1, three arguments map f in 0..1
 * from a to b, and the four-argument form does the work with start b, change c and duration d. The
 * shorter overloads forward to the four-argument one with change b - a and duration 1. No state is
 * kept between calls.
 */
using UnityEngine;
namespace ELLEDEX.Utils
{
	public static class Easing
	{
		public static float linear (float f)
		{
			return linear (f, 0f, 1f, 1f);
		}
		
		/// <summary>
		/// Turns the end value b into the change b - a, for example linear(0.25, 10, 20) gives
		/// 10*0.25 + 10 = 12.5.
		/// </summary>
		public static float linear (float f, float a, float b)
		{
			return linear (f, a, (b - a), 1f);
		}
	
		/// <summary>
		/// The value moves from b at t = 0 to b + c at t = d, and t outside 0..d extends the same
		/// line.
		/// </summary>
		public static float linear(float t, float b, float c, float d)
		{
			return c*t/d + b;
		}
		
		public static float easeInSine (float f)
		{
			return easeInSine (f, 0, 1, 1f);
		}
		
		public static float easeInSine (float f, float a, float b)
		{
			return easeInSine (f, a, (b - a), 1f);
		}
		
		/// <summary>
		/// A quarter cosine wave: at t = d the cosine is 0, so the result is b + c, and at t = d/2
		/// it is about b + 0.293c.
		/// </summary>
		public static float easeInSine(float t, float b, float c, float d)
		{
			return -c * Mathf.Cos(t/d * (Mathf.PI/2)) + c + b;
		}
		
		public static float easeOutSine (float f)
		{
			return easeOutSine (f, 0f, 1f, 1f);
		}
	
		public static float easeOutSine (float f, float a, float b)
		{
			return easeOutSine (f, a, (b - a), 1f);
		}
		
		public static float easeOutSine(float t, float b, float c, float d)
		{
			return c * Mathf.Sin(t/d * (Mathf.PI/2)) + b;
		}
		
		public static float easeInOutSine (float f)
		{
			return easeInOutSine(f, 0, 1, 1f);
		}
		
		public static float easeInOutSine (float f, float a, float b)
		{
			return easeInOutSine (f, a, (b - a), 1f);
		}
		
		public static float easeInOutSine(float t, float b, float c, float d)
		{
			// Half a cosine period, so t = d/2 gives b + c/2 and t = d gives b + c.
			return -c/2 * (Mathf.Cos(Mathf.PI*t/d) - 1f) + b;
		}
		
		public static float easeInQuad (float f)
		{
			return easeInQuad (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInQuad (float f, float a, float b)
		{
			return easeInQuad (f, a, (b - a), 1f);
		}
		
		public static float easeInQuad(float t, float b, float c, float d)
		{
			// t/=d runs first, and C# evaluates operands left to right, so the later t already
			// holds the normalized value, and easeInQuad(0.5) gives 0.25.
			return c*(t/=d)*t + b;
		}
		
		public static float easeOutQuad (float f)
		{
			return easeOutQuad (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutQuad (float f, float a, float b)
		{
			return easeOutQuad (f, a, (b - a), 1f);
		}
		
		public static float easeOutQuad(float t, float b, float c, float d)
		{
			// With t normalized, -t(t - 2) = 2t - t² rises from 0 to 1, so easeOutQuad(0.5) =
			// 0.75.
			return -c *(t/=d)*(t-2) + b;
		}
		
		public static float easeInOutQuad (float f)
		{
			return easeInOutQuad(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutQuad (float f, float a, float b)
		{
			return easeInOutQuad (f, a, (b - a), 1f);
		}
		
		public static float easeInOutQuad(float t, float b, float c, float d)
		{
			// t is divided by half the duration, so the first half runs t from 0 to 1 through a
			// quadratic scaled to c/2, for example t = 0.25 with d = 1 becomes 0.5 and gives
			// 0.125.
			if ((t/=d/2) < 1) return c/2*t*t + b;
			// --t moves the second half back to 0..1, and the ease-out adds the remaining c/2.
			return -c/2 * ((--t)*(t-2) - 1) + b;
		}
		
		public static float easeInCubic (float f)
		{
			return easeInCubic (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInCubic (float f, float a, float b)
		{
			return easeInCubic (f, a, (b - a), 1f);
		}
		
		public static float easeInCubic(float t, float b, float c, float d)
		{
			return c*(t/=d)*t*t + b;
		}
		
		public static float easeOutCubic (float f)
		{
			return easeOutCubic (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutCubic (float f, float a, float b)
		{
			return easeOutCubic (f, a, (b - a), 1f);
		}
		
		public static float easeOutCubic(float t, float b, float c, float d)
		{
			// t = t/d - 1 maps progress to -1..0, so t³ + 1 climbs from 0 to 1 with its steepest
			// slope at the start.
			return c*((t=t/d-1)*t*t + 1) + b;
		}
		
		public static float easeInOutCubic (float f)
		{
			return easeInOutCubic(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutCubic (float f, float a, float b)
		{
			return easeInOutCubic (f, a, (b - a), 1f);
		}
		
		public static float easeInOutCubic(float t, float b, float c, float d)
		{
			if ((t/=d/2) < 1) return c/2*t*t*t + b;
			return c/2*((t-=2)*t*t + 2) + b;
		}
		
		public static float easeInQuart (float f)
		{
			return easeInQuart (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInQuart (float f, float a, float b)
		{
			return easeInQuart (f, a, (b - a), 1f);
		}
		
		public static float easeInQuart(float t, float b, float c, float d)
		{
			return c*(t/=d)*t*t*t + b;
		}
		
		public static float easeOutQuart (float f)
		{
			return easeOutQuart (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutQuart (float f, float a, float b)
		{
			return easeOutQuart (f, a, (b - a), 1f);
		}
		
		public static float easeOutQuart(float t, float b, float c, float d)
		{
			return -c * ((t=t/d-1)*t*t*t - 1) + b;
		}
		
		public static float easeInOutQuart (float f)
		{
			return easeInOutQuart(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutQuart (float f, float a, float b)
		{
			return easeInOutQuart (f, a, (b - a), 1f);
		}
		
		public static float easeInOutQuart(float t, float b, float c, float d)
		{
			if ((t/=d/2) < 1) return c/2*t*t*t*t + b;
			return -c/2 * ((t-=2)*t*t*t - 2) + b;
		}
		
		public static float easeInQuint (float f)
		{
			return easeInQuint (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInQuint (float f, float a, float b)
		{
			return easeInQuint (f, a, (b - a), 1f);
		}
		
		public static float easeInQuint(float t, float b, float c, float d)
		{
			return c*(t/=d)*t*t*t*t + b;
		}
		
		public static float easeOutQuint (float f)
		{
			return easeOutQuint (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutQuint (float f, float a, float b)
		{
			return easeOutQuint (f, a, (b - a), 1f);
		}
		
		public static float easeOutQuint(float t, float b, float c, float d)
		{
			return c*((t=t/d-1)*t*t*t*t + 1) + b;
		}
		
		public static float easeInOutQuint (float f)
		{
			return easeInOutQuint(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutQuint (float f, float a, float b)
		{
			return easeInOutQuint (f, a, (b - a), 1f);
		}
		
		public static float easeInOutQuint(float t, float b, float c, float d)
		{
			if ((t/=d/2) < 1) return c/2*t*t*t*t*t + b;
			return c/2*((t-=2)*t*t*t*t + 2) + b;
		}
		
		public static float easeInExpo (float f)
		{
			return easeInExpo (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInExpo (float f, float a, float b)
		{
			return easeInExpo (f, a, (b - a), 1f);
		}
		
		public static float easeInExpo(float t, float b, float c, float d)
		{
			// At t = 0 the formula would give about 0.001c above b, so it returns b exactly.
			return (t==0) ? b : c * Mathf.Pow(2, 10 * (t/d - 1)) + b;
		}
		
		public static float easeOutExpo (float f)
		{
			return easeOutExpo (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutExpo (float f, float a, float b)
		{
			return easeOutExpo (f, a, (b - a), 1f);
		}
		
		public static float easeOutExpo(float t, float b, float c, float d)
		{
			// At t = d the formula would stop about 0.001c short, so it returns b + c exactly.
			return (t==d) ? b+c : c * (-Mathf.Pow(2, -10 * t/d) + 1) + b;
		}
		
		public static float easeInOutExpo (float f)
		{
			return easeInOutExpo(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutExpo (float f, float a, float b)
		{
			return easeInOutExpo (f, a, (b - a), 1f);
		}
		
		public static float easeInOutExpo(float t, float b, float c, float d)
		{
			// Both ends are pinned exactly, and the middle scales t to 0..2 with each half adding
			// c/2.
			if (t==0) return b;
			if (t==d) return b+c;
			if ((t/=d/2) < 1) return c/2 * Mathf.Pow(2, 10 * (t - 1)) + b;
			return c/2 * (-Mathf.Pow(2, -10 * --t) + 2) + b;
		}
		
		public static float easeInCirc (float f)
		{
			return easeInCirc (f, 0f, 1f, 1f);
		}
	
		public static float easeInCirc (float f, float a, float b)
		{
			return easeInCirc (f, a, (b - a), 1f);
		}

		
		public static float easeInCirc(float t, float b, float c, float d)
		{
			// Follows a quarter circle, and t outside 0..d makes the square root argument
			// negative, so the result is NaN.
			return -c * (Mathf.Sqrt(1 - (t/=d)*t) - 1) + b;
		}
		
		public static float easeOutCirc (float f)
		{
			return easeOutCirc(f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutCirc (float f, float a, float b)
		{
			return easeOutCirc (f, a, (b - a), 1f);
		}
		
		public static float easeOutCirc(float t, float b, float c, float d)
		{
			return c * Mathf.Sqrt(1 - (t=t/d-1)*t) + b;
		}
		
		public static float easeInOutCirc (float f)
		{
			return easeInOutCirc(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutCirc (float f, float a, float b)
		{
			return easeInOutCirc (f, a, (b - a), 1f);
		}
		
		public static float easeInOutCirc(float t, float b, float c, float d)
		{
			if ((t/=d/2) < 1) return -c/2 * (Mathf.Sqrt(1 - t*t) - 1) + b;
			return c/2 * (Mathf.Sqrt(1 - (t-=2)*t) + 1) + b;
		}
		
		public static float easeInElastic (float f)
		{
			return easeInElastic (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInElastic (float f, float a, float b)
		{
			return easeInElastic (f, a, (b - a), 1f);
		}
		
		public static float easeInElastic(float t, float b, float c, float d)
		{
			float s=-1;
			float p=-1;
			// Both ends are returned exactly, and otherwise the t/=d inside the check leaves t
			// normalized to 0..1.
			if (t==0) return b;  if ((t/=d)==1) return b+c;
			if (p==-1) p = d*.3f;
			// The period p is 0.3 of the duration, the phase s is a quarter period, and the
			// amplitude a is c.
			float a = -1; if (s==-1 || s < Mathf.Abs(c)) { a=c; s=p/4; }
			else s = p/(2*Mathf.PI) * Mathf.Asin (c/a);

			// t-=1 puts t in -1..0, so 2^(10t) grows from about 0.001 to 1 and the oscillation
			// around b widens until it reaches b + c.
			return -(a*Mathf.Pow(2,10*(t-=1)) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p )) + b;
		}
		
		public static float easeOutElastic (float f)
		{
			return easeOutElastic (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutElastic (float f, float a, float b)
		{
			return easeOutElastic (f, a, (b - a), 1f);
		}
		
		public static float easeOutElastic(float t, float b, float c, float d)
		{
			float s=-1;
			float p=-1;
			if (t==0) return b;  if ((t/=d)==1) return b+c;
			if (p==-1) p = d*.3f;
			float a = -1; if (s==-1 || s < Mathf.Abs(c)) { a=c; s=p/4; }
			else s = p/(2*Mathf.PI) * Mathf.Asin (c/a);
			return a*Mathf.Pow(2,-10*t) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p ) + c + b;
		}
		
		public static float easeInOutElastic (float f)
		{
			return easeInOutElastic(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutElastic (float f, float a, float b)
		{
			return easeInOutElastic (f, a, (b - a), 1f);
		}
		
		public static float easeInOutElastic(float t, float b, float c, float d)
		{
			float s=-1;
			float p=-1;
			// t is scaled to 0..2, so the end check compares against 2, and the period is 0.45d.
			if (t==0) return b;  if ((t/=d/2)==2) return b+c;
			if (p==-1) p = d*(.3f*1.5f);
			float a = -1; if (s==-1 || s < Mathf.Abs(c)) { a=c; s=p/4; }
			else s = p/(2*Mathf.PI) * Mathf.Asin (c/a);
			if (t < 1) return -.5f*(a*Mathf.Pow(2,10*(t-=1)) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p )) + b;
			return a*Mathf.Pow(2,-10*(t-=1)) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p )*.5f + c + b;
		}
		
		public static float easeInBack (float f)
		{
			return easeInBack (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInBack (float f, float a, float b)
		{
			return easeInBack (f, a, (b - a), 1f);
		}
		
		public static float easeInBack(float t, float b, float c, float d)
		{
			float s=-1;
			// s is the overshoot, so easeInBack(0.5) = 0.25*(2.70158*0.5 - 1.70158) ≈ -0.088 and
			// the value first dips below b.
			if (s==-1) s = 1.70158f;
			return c*(t/=d)*t*((s+1)*t - s) + b;
		}
		
		public static float easeOutBack (float f)
		{
			return easeOutBack (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutBack (float f, float a, float b)
		{
			return easeOutBack (f, a, (b - a), 1f);
		}
		
		public static float easeOutBack(float t, float b, float c, float d)
		{
			float s=-1;
			if (s==-1) s = 1.70158f;
			return c*((t=t/d-1)*t*((s+1)*t + s) + 1) + b;
		}
		
		public static float easeInOutBack (float f)
		{
			return easeInOutBack(f, 0f, 1f, 1f);
		}
		
		public static float easeInOutBack (float f, float a, float b)
		{
			return easeInOutBack (f, a, (b - a), 1f);
		}
		
		public static float easeInOutBack(float t, float b, float c, float d)
		{
			float s=-1;
			if (s==-1) s = 1.70158f;
			// s becomes about 2.595 after the *1.525, and only one branch runs per call, so it is
			// scaled once.
			if ((t/=d/2) < 1) return c/2*(t*t*(((s*=(1.525f))+1)*t - s)) + b;
			return c/2*((t-=2)*t*(((s*=(1.525f))+1)*t + s) + 2) + b;
		}
		
		public static float easeInBounce (float f)
		{
			return easeInBounce (f, 0f, 1f, 1f);
		}
	
		
		public static float easeInBounce (float f, float a, float b)
		{
			return easeInBounce (f, a, (b - a), 1f);
		}
		
		public static float easeInBounce(float t, float b, float c, float d)
		{
			// Plays easeOutBounce backwards and flips it as c - out(d - t), so the bounces come at
			// the start.
			return c - easeOutBounce (d-t, 0, c, d) + b;
		}
		
		public static float easeOutBounce (float f)
		{
			return easeOutBounce (f, 0f, 1f, 1f);
		}
	
		
		public static float easeOutBounce (float f, float a, float b)
		{
			return easeOutBounce (f, a, (b - a), 1f);
		}
		
		public static float easeOutBounce(float t, float b, float c, float d)
		{
			// Four parabola segments split at 1/2.75, 2/2.75 and 2.5/2.75, each later one touching
			// c at its edges and dipping to 0.75c, 0.9375c and 0.984375c.
			if ((t/=d) < (1/2.75f))
			{
				return c*(7.5625f*t*t) + b;
			}
			else if (t < (2/2.75f)) 
			{
				return c*(7.5625f*(t-=(1.5f/2.75f))*t + .75f) + b;
			}
			else if (t < (2.5f/2.75f)) 
			{
				return c*(7.5625f*(t-=(2.25f/2.75f))*t + .9375f) + b;
			}
			else
			{
				return c*(7.5625f*(t-=(2.625f/2.75f))*t + .984375f) + b;
			}
		}
		
		public static float easeInOutBounce(float f)
		{
			return easeInOutBounce (f, 0f, 1f, 1f);
		}
		
		public static float easeInOutBounce(float f, float a, float b)
		{
			return easeInOutBounce (f, a, (b - a), 1f);
		}
		
		public static float easeInOutBounce(float t, float b, float c, float d)
		{
			// Each half is scaled by 0.5 and the second adds c/2, so the halves meet at b + c/2.
			if (t < d/2) 
				return easeInBounce (t*2, 0, c, d) * .5f + b;
			else 
				return easeOutBounce (t*2-d, 0, c, d) * .5f + c*.5f + b;
		}
	}
}
