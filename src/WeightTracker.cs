using System.Collections.Generic;

/// <summary>
/// One weight session of WMRandom: objects with their weights in two lists kept in step, and the
/// running total of the weights.
/// </summary>
public class WeightTracker
{
	private List<object> _objects;
	private List<double> _values;
	private double _totalValue;

	public WeightTracker()
	{
		_objects = new List<object>();
		_values = new List<double>();
		_totalValue = 0;
	}

	public void dispose()
	{
		_objects = null;
		_values = null;
	}

	public List<object> objects
	{
		get { return _objects; }
	}

	public List<double> values
	{
		get { return _values; }
	}

	public double totalValue
	{
		get { return _totalValue; }
	}

	public int count
	{
		get { return _objects.Count; }
	}

	/// <summary>
	/// An object already in the session takes the new weight instead of being listed twice.
	/// </summary>
	public void add(object pObject, double pWeight)
	{
		int vIndex = _objects.IndexOf(pObject);
		if (vIndex < 0)
		{
			_objects.Add(pObject);
			_values.Add(pWeight);
		}
		else
		{
			_totalValue -= _values[vIndex];
			_values[vIndex] = pWeight;
		}
		_totalValue += pWeight;
	}

	public void remove(object pObject)
	{
		int vIndex = _objects.IndexOf(pObject);
		if (vIndex < 0)
		{
			return;
		}
		_totalValue -= _values[vIndex];
		_objects.RemoveAt(vIndex);
		_values.RemoveAt(vIndex);
	}

	public bool contains(object pObject)
	{
		return _objects.Contains(pObject);
	}
}
