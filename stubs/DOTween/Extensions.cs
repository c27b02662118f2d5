// Stand-in for DOTween's extension methods: the shortcut tweens on engine components (ShortcutExtensions),
// the chained settings (TweenSettingsExtensions) and the tween controls (TweenExtensions) the game calls.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener Make<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			return DOTween.Add(new Tweener<T>(target, getter, setter, endValue, duration, lerp));
		}

		static Tweener Move(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool snapping)
		{
			return Make(target, getter, setter, endValue, duration, (a, b, t) => snapping ? Round(Lerp(a, b, t)) : Lerp(a, b, t));
		}

		static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * t;
		}

		static Vector3 Round(Vector3 v)
		{
			return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, () => target.position, v => target.position = v, endValue, duration, snapping);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Move(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; target.localPosition = new Vector3(x, p.y, p.z); }, endValue, duration, (a, b, t) => snapping ? (float)Math.Round(Lerp(a, b, t)) : Lerp(a, b, t));
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; target.localPosition = new Vector3(p.x, y, p.z); }, endValue, duration, (a, b, t) => snapping ? (float)Math.Round(Lerp(a, b, t)) : Lerp(a, b, t));
		}

		// LocalAxisAdd turns by endValue about the object's own axes from where it stands; Fast turns to endValue.
		static Tweener Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			Quaternion start = Quaternion.identity;
			Vector3 startAngles = Vector3.zero;
			// In Fast mode DOLocalRotate lerps the local Euler angles, so it also turns the long
			// way, where DOTween would turn the shortest way.
			return Make(target, () => { start = target.localRotation; startAngles = target.localEulerAngles; return 0f; }, f => target.localRotation = mode == RotateMode.LocalAxisAdd ? start * Quaternion.Euler(Lerp(Vector3.zero, endValue, f)) : Quaternion.Euler(Lerp(startAngles, endValue, f)), 1f, duration, Lerp);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			if (mode == RotateMode.Fast)
			{
				// Fast mode lerps the Euler angles in this stub, so going from 350 to 10 degrees
				// turns 340 degrees back through 180, while DOTween's Fast mode turns 20 degrees
				// the shortest way.
				return Make(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, Lerp);
			}
			return Rotate(target, endValue, duration, mode);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, endValue, duration, mode);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return Make(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerp);
		}

		public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
		{
			return Make(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration, Lerp);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(t);
			return s;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}
	}

	public static class TweenExtensions
	{
		public static float Elapsed(this Tween t, bool includeLoops = true)
		{
			float position = t.Position;
			return includeLoops || t.duration <= 0f ? position : position - (float)Math.Floor(position / t.duration) * t.duration;
		}

		public static bool IsPlaying(this Tween t)
		{
			return t.IsRunning();
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			t.Kill(complete);
		}
	}
}
