/*
 * Apply gets skeleton, lastTime-to-time span, event list, alpha and two flags.
 */
namespace Spine {
	public interface Timeline {

		void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha, bool setupPose, bool mixingOut);

		int PropertyId { get; }
	}
}
