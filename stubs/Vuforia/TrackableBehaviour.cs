// Stand-in for the Vuforia AR tracker, plainly: a target's tracking status and the handlers told of
// each change. There is no camera image: the host says when the card of a target is in view.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

		readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
		Status status = Status.NOT_FOUND;

		static TrackableBehaviour()
		{
			// A target still found when the AR camera goes off is lost.
			Camera.Disabled += () =>
			{
				if (Camera.main) return;
				foreach (TrackableBehaviour t in Player.Components<TrackableBehaviour>(false))
					if (t.status != Status.NOT_FOUND) t.Seen(false);
			};
		}

		public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler) { handlers.Add(trackableEventHandler); }

		/// <summary>
		/// The host's call: the card of this target comes into (true) or leaves (false) the view of
		/// the AR camera. A card is not seen while no AR camera is active.
		/// </summary>
		public void Seen(bool inView)
		{
			if (inView && !Camera.main) return;
			Status previous = status;
			status = inView ? Status.TRACKED : Status.NOT_FOUND;
			foreach (ITrackableEventHandler handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, status);
		}
	}
}
