// Stand-in for the Spine runtime (Spine): a skeleton instance: its skin, flips, colour and slot attachments.
using System;
using System.Collections.Generic;

namespace Spine
{
	public class Skeleton
	{
		internal readonly SkeletonData data;
		internal Skin skin;
		internal float r = 1, g = 1, b = 1, a = 1;
		readonly Dictionary<string, string> attachments = new Dictionary<string, string>();

		public Skeleton(SkeletonData data) { this.data = data; }

		public Skin Skin => skin;
		public bool FlipX { get; set; }
		public bool FlipY { get; set; }

		public void SetSkin(string skinName)
		{
			skin = data.FindSkin(skinName) ?? throw new ArgumentException("Skin not found: " + skinName + " (skeleton " + data.name + ")", nameof(skinName));
		}

		/// <summary>Drops the attachments set since the setup pose.</summary>
		public void SetToSetupPose() => attachments.Clear();

		public void SetAttachment(string slotName, string attachmentName) => attachments[slotName] = attachmentName;
	}
}
