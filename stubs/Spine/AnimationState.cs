// Stand-in for the Spine runtime's AnimationState and TrackEntry (spine-csharp 2.x): tracks play an animation
// for its duration (from the skeleton data, else a default), fire Start when set, Complete each time the
// duration has run (a looping track carries on), End when replaced or cleared; queued entries follow.
using System.Collections.Generic;

namespace Spine
{
	public class TrackEntry
	{
		internal string name;
		internal TrackEntry next;
		public float Time, EndTime, Delay, TimeScale = 1f;
		public bool Loop;

		public event AnimationState.StartEndDelegate Start, End;
		public event AnimationState.CompleteDelegate Complete;

		internal void OnStart(AnimationState state, int index) { if (Start != null) Start(state, index); }
		internal void OnEnd(AnimationState state, int index) { if (End != null) End(state, index); }
		internal void OnComplete(AnimationState state, int index, int count) { if (Complete != null) Complete(state, index, count); }

		public override string ToString()
		{
			return name;
		}
	}

	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

		public event StartEndDelegate Start, End;
		public event CompleteDelegate Complete;
		public event EventDelegate Event;

		SkeletonData data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public float TimeScale { get; set; }

		public AnimationState(SkeletonData data)
		{
			this.data = data;
			TimeScale = 1f;
		}

		// Starts over on other data without firing anything; listeners stay.
		internal void Restart(SkeletonData data)
		{
			this.data = data;
			tracks.Clear();
		}

		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null)
				{
					continue;
				}
				float lastTime = current.Time, time = lastTime + delta * current.TimeScale, endTime = current.EndTime;
				current.Time = time;
				if (endTime <= 0f || (current.Loop ? (int)(time / endTime) > (int)(lastTime / endTime) : lastTime < endTime && time >= endTime))
				{
					int count = endTime > 0f ? (int)(time / endTime) : 1;
					current.OnComplete(this, i, count);
					if (Complete != null)
					{
						Complete(this, i, count);
					}
					if (GetCurrent(i) != current)
					{
						continue;
					}
				}
				TrackEntry next = current.next;
				if (next != null && time >= next.Delay)
				{
					next.Time = time - next.Delay;
					SetCurrent(i, next);
				}
				else if (next == null && !current.Loop && time >= endTime)
				{
					ClearTrack(i);
				}
			}
		}

		/// <summary>
		/// Does nothing in this stub, unlike Spine, where it poses the skeleton from each track's
		/// animation and raises Event for the animation's events. So Event is never raised here.
		/// </summary>
		public void Apply(Skeleton skeleton)
		{
		}

		public void ClearTracks()
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				ClearTrack(i);
			}
			tracks.Clear();
		}

		public void ClearTrack(int trackIndex)
		{
			TrackEntry current = GetCurrent(trackIndex);
			if (current == null)
			{
				return;
			}
			tracks[trackIndex] = null;
			current.OnEnd(this, trackIndex);
			if (End != null)
			{
				End(this, trackIndex);
			}
		}

		void SetCurrent(int index, TrackEntry entry)
		{
			while (tracks.Count <= index)
			{
				tracks.Add(null);
			}
			ClearTrack(index);
			tracks[index] = entry;
			entry.OnStart(this, index);
			if (Start != null)
			{
				Start(this, index);
			}
		}

		TrackEntry NewEntry(string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry();
			entry.name = animationName;
			entry.Loop = loop;
			// An unknown name gets SkeletonData's default duration here, whereas Spine's
			// SetAnimation and AddAnimation throw when the animation is not found.
			entry.EndTime = data.FindAnimationDuration(animationName);
			return entry;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = NewEntry(animationName, loop);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		// A delay of 0 or less counts from the end of the entry before it.
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = NewEntry(animationName, loop);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null)
			{
				SetCurrent(trackIndex, entry);
				return entry;
			}
			while (last.next != null)
			{
				last = last.next;
			}
			last.next = entry;
			if (delay <= 0f)
			{
				// Spine also subtracts the mix time between the two animations at this point; this
				// stub has no mixing.
				delay += last.EndTime;
			}
			entry.Delay = delay;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}
	}
}
