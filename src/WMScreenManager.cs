using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the registered screens under the scene's UIContent, seen by UICamera, and keeps them in
/// a stack in the order they were opened, overlays above all of them. The top screen sits at z 0
/// and each one below _LEVEL_DEPTH further back, so every click wall lies in front of the buttons
/// of the screens beneath it. A screen is disposed once it has finished closing.
/// </summary>
public class WMScreenManager
{
	private const float _LEVEL_DEPTH = 50f;

	private Dictionary<SCREEN, Type> _screenTypes;
	private Dictionary<SCREEN, ScreenBase> _screens;
	private List<SCREEN> _stack;
	private List<SCREEN> _overlays;
	private Transform _parent;
	private Camera _camera;

	public WMScreenManager()
	{
		_screenTypes = new Dictionary<SCREEN, Type>();
		_screens = new Dictionary<SCREEN, ScreenBase>();
		_stack = new List<SCREEN>();
		_overlays = new List<SCREEN>();
		GameObject vContent = GameObject.Find("UIContent");
		GameObject vCamera = GameObject.Find("UICamera");
		_parent = (vContent != null) ? vContent.transform : null;
		_camera = (vCamera != null) ? vCamera.GetComponent<Camera>() : null;
	}

	public void addScreen(SCREEN pId, Type pType)
	{
		_screenTypes[pId] = pType;
	}

	public void openScreen(SCREEN pId, bool pAnimate = true)
	{
		_open(pId, pAnimate, _stack);
	}

	/// <summary>
	/// Overlays stay above every screen and changeScreenTo leaves them alone.
	/// </summary>
	public void openOverlay(SCREEN pId, bool pAnimate = true)
	{
		_open(pId, pAnimate, _overlays);
	}

	/// <summary>
	/// Does nothing unless the screen is opening or open; the screen then plays its outro and is
	/// disposed once it has finished.
	/// </summary>
	public void closeScreen(SCREEN pId, bool pAnimate = true)
	{
		if (!_screens.ContainsKey(pId))
		{
			return;
		}
		ScreenBase vScreen = _screens[pId];
		if (vScreen.state == SCREEN_STATE.IN || vScreen.state == SCREEN_STATE.OPEN)
		{
			vScreen.close(pAnimate);
		}
	}

	/// <summary>
	/// Closes every other screen, then opens this one (or brings it to the top).
	/// </summary>
	public void changeScreenTo(SCREEN pId, bool pAnimate = true)
	{
		foreach (SCREEN iId in _stack.ToArray())
		{
			if (iId != pId)
			{
				closeScreen(iId, pAnimate);
			}
		}
		openScreen(pId, pAnimate);
	}

	/// <summary>
	/// Screens may open and close screens while they update, so the update walks a copy and skips
	/// any screen removed meanwhile; closed screens are disposed afterwards.
	/// </summary>
	public void update(float dt)
	{
		List<ScreenBase> vScreens = new List<ScreenBase>();
		foreach (SCREEN iId in _stack)
		{
			vScreens.Add(_screens[iId]);
		}
		foreach (SCREEN iId in _overlays)
		{
			vScreens.Add(_screens[iId]);
		}
		foreach (ScreenBase iScreen in vScreens)
		{
			if (_screens.ContainsValue(iScreen))
			{
				iScreen.update(dt);
			}
		}
		foreach (SCREEN iId in new List<SCREEN>(_screens.Keys))
		{
			if (_screens[iId].state == SCREEN_STATE.NONE)
			{
				_remove(iId);
			}
		}
	}

	/// <summary>
	/// A screen that is open or still closing is moved to the top of pList; one that has finished
	/// closing is disposed and built anew, as is one that isn't there.
	/// </summary>
	private void _open(SCREEN pId, bool pAnimate, List<SCREEN> pList)
	{
		if (_screens.ContainsKey(pId) && _screens[pId].state == SCREEN_STATE.NONE)
		{
			_remove(pId);
		}
		if (!_screens.ContainsKey(pId))
		{
			_screens.Add(pId, (ScreenBase)Activator.CreateInstance(_screenTypes[pId], pId, _parent, _camera));
			pList.Add(pId);
			_arrange();
			_screens[pId].open(pAnimate);
			return;
		}
		_stack.Remove(pId);
		_overlays.Remove(pId);
		pList.Add(pId);
		_arrange();
	}

	private void _remove(SCREEN pId)
	{
		ScreenBase vScreen = _screens[pId];
		_screens.Remove(pId);
		_stack.Remove(pId);
		_overlays.Remove(pId);
		vScreen.dispose();
		_arrange();
	}

	private void _arrange()
	{
		for (int i = 0; i < _stack.Count; i++)
		{
			_screens[_stack[i]].placeInStack((_stack.Count - 1 - i) * _LEVEL_DEPTH, i == _stack.Count - 1);
		}
		for (int i = 0; i < _overlays.Count; i++)
		{
			_screens[_overlays[i]].placeInStack(-(_overlays.Count - i) * _LEVEL_DEPTH, false);
		}
	}
}
