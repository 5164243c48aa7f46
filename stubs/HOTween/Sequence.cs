// Stand-in for HOTween's Sequence: plays tweens one after another (Append) or at set times (Insert) on one timeline.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class Sequence : ABSTweenComponent
	{
		sealed class Item
		{
			public float startTime;
			public ABSTweenComponent member;
		}

		readonly List<Item> items = new List<Item>();

		/// A new, empty, paused sequence.
		public Sequence()
		{
			mIsPaused = true;
			HOTween.AddTween(this);
		}

		/// Adds the tween after everything already in the sequence.
		public void Append(IHOTweenComponent twMember)
		{
			Insert(mDuration, twMember);
		}

		/// Adds the tween to start at the time (seconds from the sequence's start).
		public void Insert(float time, IHOTweenComponent twMember)
		{
			ABSTweenComponent member = (ABSTweenComponent)twMember;
			member.contained = true;
			HOTween.RemoveTween(member);
			int index = items.Count;
			while (index > 0 && items[index - 1].startTime > time)
			{
				index--;
			}
			items.Insert(index, new Item { startTime = time, member = member });
			if (time + member.fullDuration > mDuration)
			{
				mDuration = time + member.fullDuration;
			}
		}

		/// Kills the sequence and its tweens.
		public override void Kill()
		{
			base.Kill();
			foreach (Item item in items)
			{
				item.member.mDestroyed = true;
			}
		}

		internal override void Startup()
		{
		}

		/// Each tween that the time has reached runs to its own time (reading its start values when first reached).
		internal override void ApplyTime(float time)
		{
			foreach (Item item in items)
			{
				if (!item.member.mIsComplete && !item.member.mDestroyed && time >= item.startTime)
				{
					float local = time - item.startTime;
					item.member.GoTo(local < item.member.fullDuration ? local : item.member.fullDuration);
				}
			}
		}

		internal override void Rewind()
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				items[i].member.Rewind();
			}
			base.Rewind();
		}
	}
}
