/*
 * Confirms quitting: the screen builds no elements, and its two handlers send QUIT_GAME for yes or
 * QUIT_CONFIRM_CLOSE for no to the flow.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScreenQuitConfirm : ScreenBase {

  //=============================================================================
  // CONSTRUCTOR AND INIT
  //=============================================================================
  public ScreenQuitConfirm (SCREEN pId, Transform pParent, Camera pCamera) :
    base (pId, pParent, pCamera) {
  }

  //=============================================================================
  // DISPOSE
  //=============================================================================
  public override void dispose () {
    base.dispose ();
  }

  //=============================================================================
  // BUILD
  //=============================================================================
  protected override void _buildScreen () {
  }


  //=============================================================================
  // EVENT HANDLERS
  //=============================================================================

  private void _onClickButtonYes (WMEvent pEvent) {
    // Yes quits through the flow event rather than by calling Application.Quit directly.
    ConstantsEvent.dispatchFlowEvent (FLOW.QUIT_GAME);
  }

  private void _onClickButtonNo (WMEvent pEvent) {
    // No dispatches the flow event that closes this confirmation.
    ConstantsEvent.dispatchFlowEvent (FLOW.QUIT_CONFIRM_CLOSE);
  }
}
