/*
 * A horizontally scrolling trophy tray. addPosition drags it and clamps x between 0 and 250 per
 * saved trophy beyond the first. applyVelocity turns the last drag step into a fling, and update
 * slows that fling by 0.9 each call until it stops.
 */
using System;
using System.Linq;
using UnityEngine;

public class TrophyTray : Element
{
	Vector3 	_lastPosition;
	Vector3 	_currentPosition;
	float		_maxDistance;
	const float _FRICTION = 0.9f;

	public TrophyTray(ElementProp pProp) : base(pProp)
	{
		_lastPosition		= _pos.vector3;
		_currentPosition	= _pos.vector3;
		// For example, 5 saved trophies allow x up to 1000, and zero or one trophy allows only 0.
		_maxDistance		= 250.0f * Mathf.Max(SaveData.savedGame.trophyData.Count - 1, 0);
	}

	public override void update(float dt)
	{
		base.update(dt);

		if (Math.Abs(_velocity.length) > Mathf.Epsilon)
		{
			_velocity.multiply(_FRICTION);

			if (_velocity.length < 0.01f)
			{
				_velocity.to(0, 0, 0);
			}

			_updatePosFromVelocity(dt);
		}
	}

	public void setVelocity(float x, float y)
	{
		_velocity.to(x, y, 0);
	}

	public void addPosition(float x, float y)
	{
		setVelocity(0f, 0f);

		_lastPosition = _pos.vector3;
		_pos.addTo(x, y, 0);

		if (pos.x < 0)
		{
			pos.x = 0f;
		}
		else if (pos.x > _maxDistance)
		{
			pos.x = _maxDistance;
		}
		_currentPosition = _pos.vector3;
	}

	public void applyVelocity()
	{
		_velocity.to(_currentPosition.x - _lastPosition.x, _currentPosition.y - _lastPosition.y, 0);
	}
}
