/*
 * Opens the age gate popup on construction and then listens for flow events. A success close runs
 * the success callback, and a plain close runs the optional fail callback; either one then
 * unsubscribes and drops both callbacks.
 */
using System;

public class AgeGate
{
	Action 													_success;
	Action 													_fail;



	public			AgeGate										(Action pSuccess, Action pFail=null)
	{
		_success											= pSuccess;
		_fail												= pFail;

		//open popup
		ConstantsEvent.dispatchFlowEvent(FLOW.AGE_GATE_OPEN);

		_addEventListeners();
	}


	void			_dispose									()
	{
		_removeEventListeners();
		_success											= null;
		_fail												= null;
	}


	protected void	_addEventListeners							()	{ SoltaRa.instance.dispatcher.addEventListener(EVENT.FLOW, _onFlowEvent); }
	protected void	_removeEventListeners						()	{ SoltaRa.instance.dispatcher.removeEventListener(EVENT.FLOW, _onFlowEvent); }

	void			_onFlowEvent								(WMEvent e)
	{
		// The event id is parsed into FLOW by name, and Enum.Parse throws if the id is not a FLOW
		// member name.
		if ( (FLOW)Enum.Parse(typeof(FLOW), e.data["id"].ToString()) == FLOW.AGE_GATE_SUCCESS_CLOSE )
		{
			_success.Invoke();
			_dispose();
		}
		else if ( (FLOW)Enum.Parse(typeof(FLOW), e.data["id"].ToString()) == FLOW.AGE_GATE_CLOSE )
		{
			if ( _fail != null )
				_fail.Invoke();

			_dispose();
		}
	}
}
