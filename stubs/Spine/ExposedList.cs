// Stand-in for the Spine runtime (Spine): the list type its timelines collect fired events into.
using System.Collections.Generic;

namespace Spine
{
	public class ExposedList<T> : List<T> { }
}
