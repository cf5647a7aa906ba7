/*
 * Eases a float toward targetValue with a critically damped spring step on each Update, keeping
 * its velocity between calls; while enabled is off, CurrentValue returns the target itself.
 */
namespace ABand
{
	public class FloatDamper : BaseCriticalDamper
	{
		public float targetValue;

		private float currentValue;

		private float velocity;

		public float CurrentValue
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

		public FloatDamper(float currentValue, float smoothTime)
		{
			this.currentValue = currentValue;
			// Starts at rest on its own target, so Update leaves it unchanged until targetValue is
			// set.
			this.targetValue = currentValue;
			this.velocity = 0f;
			this.SmoothTime = smoothTime;
		}

		public override void Update(float timeElapsed)
		{
			float exp = CalculateExp(timeElapsed);

			float value = currentValue - targetValue;
			float num4 = (velocity + (omega * value)) * timeElapsed;
			velocity = (velocity - (omega * num4)) * exp;
			currentValue = targetValue + (value + num4) * exp;
		}
	}
}
