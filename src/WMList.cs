/*
 * List with a stack-style Pop that removes and returns the last item; throws when empty.
 */
using System.Collections.Generic;

public class WMList<T> : List<T>
{
	public WMList() : base()
	{	
	}

	public T Pop()
	{
		T value=this[this.Count-1];
		this.RemoveAt(this.Count-1);
		return value;
	}
}
