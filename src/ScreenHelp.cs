/*
 * A help screen that builds no elements. Its one handler sends the HELP_CLOSE flow event.
 */
using UnityEngine;

public class ScreenHelp : ScreenBase
{
	public ScreenHelp(SCREEN pId, Transform pParent, Camera pCamera)
		: base(pId, pParent, pCamera)
	{

	}

	public override void dispose()
	{
		base.dispose();
	}

	protected override void _buildScreen()
	{

	}

	private void _onBtnCloseClicked(WMEvent pEvent)
	{
		ConstantsEvent.dispatchFlowEvent(FLOW.HELP_CLOSE);
	}
}
