// Stand-in for DOTween's Tween, Tweener and Sequence: a tween waits its delay, captures its start value,
// runs its loops over its duration (eased, Yoyo loops run back), calls OnUpdate each step and OnComplete at the end.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete, onUpdate;
		internal bool active = true, isPlaying = true, started, completed;

		internal float FullDuration { get { return delay + (loops < 0 ? float.PositiveInfinity : duration * loops); } }

		internal bool IsRunning()
		{
			return active && isPlaying && !completed;
		}

		internal float Position { get { return Math.Max(0f, Math.Min(elapsed, FullDuration) - delay); } }

		internal virtual void Startup()
		{
		}

		internal abstract void Apply(float time);

		// Advances by dt; true when the tween has just completed.
		internal bool Step(float dt)
		{
			elapsed += dt;
			if (completed || elapsed < delay)
			{
				return false;
			}
			if (!started)
			{
				started = true;
				Startup();
			}
			bool done = elapsed >= FullDuration;
			Goto(Position);
			if (onUpdate != null)
			{
				onUpdate();
			}
			if (done)
			{
				completed = true;
				if (onComplete != null)
				{
					onComplete();
				}
			}
			return done;
		}

		void Goto(float position)
		{
			int loop = duration > 0f ? (int)(position / duration) : loops;
			float time = position - loop * duration;
			if (loops > 0 && loop >= loops)
			{
				loop = loops - 1;
				time = duration;
			}
			Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - time : time);
		}

		internal void Kill(bool complete)
		{
			if (!active)
			{
				return;
			}
			if (complete && !completed && loops >= 0)
			{
				Step(FullDuration - elapsed);
			}
			active = false;
			DOTween.Remove(this);
		}
	}

	public abstract class Tweener : Tween
	{
	}

	internal class Tweener<T> : Tweener
	{
		readonly Func<T> getter;
		readonly Func<T, T, float, T> lerp;
		readonly Action<T> setter;
		readonly T endValue;
		T startValue;

		internal Tweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Startup()
		{
			startValue = getter();
		}

		internal override void Apply(float time)
		{
			setter(lerp(startValue, endValue, duration > 0f ? Evaluate(ease, time / duration) : 1f));
		}

		static float Evaluate(Ease ease, float t)
		{
			const float s = 1.70158f;
			switch (ease)
			{
			case Ease.Linear:
				return t;
			case Ease.OutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case Ease.OutQuart:
				return 1f - (float)Math.Pow(1f - t, 4);
			case Ease.InBack:
				return t * t * ((s + 1f) * t - s);
			case Ease.OutBack:
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			default:
				return 1f - (1f - t) * (1f - t);
			}
		}
	}

	public sealed class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

		public Sequence()
		{
			ease = Ease.Linear;
		}

		internal void Add(Tween t)
		{
			DOTween.Remove(t);
			items.Add(new KeyValuePair<float, Tween>(duration, t));
			duration += t.FullDuration;
		}

		internal override void Apply(float time)
		{
			foreach (KeyValuePair<float, Tween> item in items)
			{
				float local = time - item.Key;
				// Nested tweens only ever step forward here and stay completed after the first
				// pass, so a looping Sequence does not replay them, unlike DOTween, which rewinds
				// and replays them on each loop.
				if (local >= 0f && item.Value.active && !item.Value.completed && local > item.Value.elapsed)
				{
					item.Value.Step(local - item.Value.elapsed);
				}
			}
		}
	}
}
