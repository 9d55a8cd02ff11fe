/*
 * A star element whose on flag and visibility are switched together; the constructor starts it off
 * and hidden.
 */
using UnityEngine;
using Manifest;

internal class Star : Element
{
	private bool _flagOn;

	public Star (ElementProp pProp):base (pProp)
	{
		this.toggleOff ();
	}

	public bool flagOn
	{
		get
		{
			return this._flagOn;
		}
	}

	public void toggleOn()
	{
		this._flagOn = true;
		visible = true;
	}

	public void toggleOff()
	{
		this._flagOn = false;
		visible = false;
	}
}
