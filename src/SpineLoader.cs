/*
 * A spine loader that shakes in a loop until loadComplete queues an end shake. Once that finishes,
 * it waits 0.3 seconds and then dispatches the loading-close flow event.
 */
using UnityEngine;
using Spine;

public class SpineLoader: SpineAnimatedElement
{
	float _timer					= 0;
	const float _DELAY_CLOSE_TIME	= 0.3f;

	public SpineLoader() : base(new ElementProp{asset="Prefabs/UI/Loader", scale=0.5f})
	{
	}

	public void startIdleAnim()
	{
		clearTrack(0);
		setAnimation(0, "shake", 1, true, true);
	}

	public void loadComplete()
	{
		addAnimation(0, "end_shake", false, 0);
	}





	protected override void _handleAnimationComplete(TrackEntry t)
	{
		base._handleAnimationComplete(t);
			
		switch (t.animation.name)
		{
			case "end_shake":
				_timer = _DELAY_CLOSE_TIME;
				break;
		}
	}

	public override void update(float dt)
	{
		base.update(dt);

		// _timer stays zero until the end shake completes, so the close event is sent once per end
		// shake.
		if (_timer > 0)
		{
			_timer -= dt;
			if (_timer <= 0)
			{
				ConstantsEvent.dispatchFlowEvent(FLOW.LOADING_CLOSE);
			}
		}
	}


}
