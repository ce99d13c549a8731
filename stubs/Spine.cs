// Stand-in for the Spine runtime (spine-csharp and spine-unity). Not Spine's code: there is no skeleton
// data here, so every animation lasts one fixed length and fires Complete each time it ends.
using UnityEngine;

namespace Spine
{
	public class TrackEntry
	{
	}

	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		public event TrackEntryDelegate Complete;

		internal void End() { Complete?.Invoke(new TrackEntry()); }
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		//Every animation lasts 0.5 s
		public const int lengthInFrames = 25;

		public Spine.AnimationState state = new Spine.AnimationState();
		string animationName;
		int frames;

		//Setting another name restarts; the same name does nothing
		public string AnimationName
		{
			get { return animationName; }
			set
			{
				if (value == animationName) return;
				animationName = value;
				frames = 0;
			}
		}

		void Update()
		{
			if (animationName == null || ++frames < lengthInFrames) return;
			frames = 0;
			state.End();
		}
	}
}
