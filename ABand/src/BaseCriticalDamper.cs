/*
 * Base for critically damped smoothing: setting SmoothTime stores omega as 2 / time, and
 * CalculateExp approximates exp(-omega * t) with a rational expression.
 */
using Microsoft.Xna.Framework;

namespace ABand
{
	public abstract class BaseCriticalDamper
	{
		protected bool enabled = true;
		protected float SmoothTime
		{
			get 
			{ 
				return 2.0f / omega; 
			}
			set 
			{ 
				omega = MathHelper.Max(2.0f / value, MINIMUM_SMOOTH_TIME);
				enabled = value >= MINIMUM_SMOOTH_TIME;
			}
		}
		private const float MINIMUM_SMOOTH_TIME = 0.0001f;
		private const float TAYLOR_COEFFICIENT1 = 0.48f;
		private const float TAYLOR_COEFFICIENT2 = 0.235f;
		protected float omega;


		public abstract void Update(float timeElapsed);

		protected float CalculateExp(float timeElapsed)
		{
			float x = omega * timeElapsed;
			float x2 = x*x;
			float x3 = x2*x;
			// For x = 1 this gives 1 / 2.715, about 0.368.
			return 1.0f / (1.0f + x + TAYLOR_COEFFICIENT1 * x2 + TAYLOR_COEFFICIENT2 * x3);
		}
	}
}
