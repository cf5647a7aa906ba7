/*
 * Smooths a Vector2 toward targetValue with the same critically damped step as the float damper,
 * applied to both components at once; while enabled is off, CurrentValue reports the target.
 */
using Microsoft.Xna.Framework;

namespace ABand
{
	public class Vector2Damper : BaseCriticalDamper
	{
		public Vector2 targetValue;

		private Vector2 currentValue;

		private Vector2 velocity;

		public Vector2 CurrentValue
		{
			get
			{
				if (!enabled) return targetValue;
				return currentValue;
			}
			set
			{
				currentValue = value;
			}
		}

		public Vector2Damper(Vector2 currentValue, float smoothTime)
		{
			this.currentValue = currentValue;
			this.targetValue = currentValue;
			this.velocity = Vector2.Zero;
			this.SmoothTime = smoothTime;
		}

		public override void Update(float timeElapsed)
		{
			float exp = CalculateExp(timeElapsed);

			Vector2 value = currentValue - targetValue;
			// Offset from the target and velocity both shrink by the factor from CalculateExp, so
			// a damper resting on its target with zero velocity stays put.
			Vector2 num4 = (velocity + (omega * value)) * timeElapsed;
			velocity = (velocity - (omega * num4)) * exp;
			currentValue = targetValue + (value + num4) * exp;
		}
	}
}
