/// <summary>
/// An event id with a data dictionary; the data is never null.
/// </summary>
public class WMEvent
{
	private EVENT _id;
	private WMDictionary<string, object> _data;

	public WMEvent(EVENT pId, WMDictionary<string, object> pData = null)
	{
		_id = pId;
		_data = (pData != null) ? pData : new WMDictionary<string, object>();
	}

	public EVENT id
	{
		get { return _id; }
	}

	public WMDictionary<string, object> data
	{
		get { return _data; }
	}

	/// <summary>
	/// Takes key/value pairs, e.g. ("id", FLOW.SPLASH_OPEN), or one WMDictionary that becomes the
	/// data itself.
	/// </summary>
	public static WMEvent eventWithKeysAndObjects(EVENT pId, params object[] pKeysAndObjects)
	{
		if (pKeysAndObjects.Length == 1 && pKeysAndObjects[0] is WMDictionary<string, object>)
		{
			return new WMEvent(pId, (WMDictionary<string, object>)pKeysAndObjects[0]);
		}
		WMDictionary<string, object> vData = new WMDictionary<string, object>();
		for (int i = 0; i + 1 < pKeysAndObjects.Length; i += 2)
		{
			vData[(string)pKeysAndObjects[i]] = pKeysAndObjects[i + 1];
		}
		return new WMEvent(pId, vData);
	}
}
