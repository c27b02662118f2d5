// Stand-in for the DOTween tweening library (DG.Tweening): the static entry points, settings enums and
// the hidden driver that advances every running tween once a frame by Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, OutQuad, OutSine, OutQuart, InBack, OutBack }

	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast, LocalAxisAdd }

	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public interface IDOTweenInit
	{
		IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
	}

	public class DOTween : IDOTweenInit
	{
		public static bool useSafeMode = true;
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenDriver driver;

		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			if (useSafeMode.HasValue)
			{
				DOTween.useSafeMode = useSafeMode.Value;
			}
			return new DOTween();
		}

		/// <summary>
		/// Capacity is ignored in this stub, unlike DOTween, which reserves room for that many
		/// tweens and sequences.
		/// </summary>
		public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity)
		{
			return this;
		}

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		public static bool IsTweening(object targetOrId)
		{
			// In this stub a paused tween does not count as tweening, while DOTween by default
			// counts any active tween, paused or not.
			return tweens.Exists(t => t.active && t.target == targetOrId && t.IsRunning());
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			List<Tween> found = tweens.FindAll(t => t.active && t.target == targetOrId);
			foreach (Tween t in found)
			{
				t.Kill(complete);
			}
			return found.Count;
		}

		internal static T Add<T>(T t) where T : Tween
		{
			if (driver == null)
			{
				// first use, or the driver went with the scene it lived in: start afresh
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<DOTweenDriver>();
			}
			tweens.Add(t);
			return t;
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !t.isPlaying)
				{
					continue;
				}
				if (useSafeMode && t.target is Object && (Object)t.target == null)
				{
					t.Kill(false);
					continue;
				}
				if (t.Step(dt))
				{
					t.Kill(false);
				}
			}
		}
	}

	internal class DOTweenDriver : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}
}
