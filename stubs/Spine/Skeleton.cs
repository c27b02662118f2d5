// Stand-in for the Spine runtime's skeleton model (spine-csharp 2.x): SkeletonData, Skeleton, Bone, Slot, attachments,
// events, ExposedList and AtlasPage. No skeleton files can be read here, so the data is two plain settings: animation
// durations ("name:seconds,...", default 1 s each) and bone positions in skeleton space ("name:x:y,..."). Drawing is inert.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Spine
{
	public class SkeletonData
	{
		public const float DefaultDuration = 1f;
		public string animations = "", bones = "";

		static string[] Find(string list, string name)
		{
			foreach (string item in (list ?? "").Split(','))
			{
				string[] parts = item.Trim().Split(':');
				if (parts[0] == name)
				{
					return parts;
				}
			}
			return null;
		}

		static float Number(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		public float FindAnimationDuration(string animationName)
		{
			string[] parts = Find(animations, animationName);
			return parts != null && parts.Length > 1 ? Number(parts[1]) : DefaultDuration;
		}

		internal Bone FindBone(string boneName)
		{
			string[] parts = Find(bones, boneName);
			return parts == null ? null : new Bone(boneName, parts.Length > 1 ? Number(parts[1]) : 0f, parts.Length > 2 ? Number(parts[2]) : 0f);
		}
	}

	public class Bone
	{
		public string Name { get; private set; }
		public float WorldX { get; private set; }
		public float WorldY { get; private set; }

		internal Bone(string name, float x, float y)
		{
			Name = name;
			WorldX = x;
			WorldY = y;
		}
	}

	public class Attachment
	{
		public string Name { get; private set; }

		public Attachment(string name)
		{
			Name = name;
		}
	}

	public class RegionAttachment : Attachment
	{
		public RegionAttachment(string name) : base(name)
		{
		}
	}

	public class Slot
	{
		public string Name { get; private set; }
		public Attachment Attachment { get; set; }

		internal Slot(string name)
		{
			Name = name;
		}
	}

	public class Skeleton
	{
		readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
		readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();

		public SkeletonData Data { get; private set; }
		public string Skin { get; private set; }

		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public Bone FindBone(string boneName)
		{
			Bone bone;
			if (!bones.TryGetValue(boneName, out bone) && (bone = Data.FindBone(boneName)) != null)
			{
				bones[boneName] = bone;
			}
			return bone;
		}

		public Slot FindSlot(string slotName)
		{
			Slot slot;
			if (!slots.TryGetValue(slotName, out slot))
			{
				// Any name gets a slot here, made on first request. Spine's FindSlot gives null
				// for a slot the skeleton does not have.
				slots[slotName] = slot = new Slot(slotName);
			}
			return slot;
		}

		public void SetSkin(string skinName)
		{
			// Any name is kept here. Spine's SetSkin throws when the skeleton data has no skin of
			// that name.
			Skin = skinName;
		}
	}

	public class EventData
	{
		public string Name { get; private set; }
		public int Int;
		public float Float;
		public string String;

		public EventData(string name)
		{
			Name = name;
		}
	}

	public class Event
	{
		public EventData Data { get; private set; }
		public int Int;
		public float Float;
		public string String;

		public Event(EventData data)
		{
			Data = data;
		}
	}

	public class ExposedList<T> : IEnumerable<T>
	{
		public T[] Items = new T[4];
		public int Count;

		public void Add(T item)
		{
			if (Count == Items.Length)
			{
				Array.Resize(ref Items, Count * 2);
			}
			Items[Count++] = item;
		}

		public void Clear()
		{
			Array.Clear(Items, 0, Count);
			Count = 0;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
			{
				yield return Items[i];
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class AtlasPage
	{
		public string name;
	}
}
