/*
 * Builds a dimmed backdrop and a tray whose content is picked from the Bluetooth state, which is
 * read once while the screen is built. Disconnected and Error_0 show help text, a help button and
 * an analytics event. CredentialsMismatch and BluetoothDisabled each show their own text and a
 * retry button that dispatches the BLE_CLOSE flow event. Opening slides the tray up, pulses its
 * scale and jiggles it before the base open runs. Closing bounces the tray out before the base
 * close runs.
 */
using System.Collections.Generic;

/// <summary>
/// Screen shown when the Bluetooth connection cannot be made, with help for the current state.
/// </summary>
public class ScreenBLE : ScreenBase
{

	/// <summary>
	/// Parent of all state-specific content, so the open and close tweens move every child along
	/// with it; it is cleared in dispose after base.dispose has run.
	/// </summary>
	private Element _tray;

	#region INIT_AND_OPEN_METHODS

	/// <summary>
	/// Creates and initializes an instance of ScreenBLE.
	/// </summary>
	/// <param name="pId">The id that will correspond to the newly created object's SCREEN id</param>
	/// <param name="pParent">Designated transform parent</param>
	/// <param name="pCamera">Camera that renders this screen</param>
	public ScreenBLE( SCREEN pId, UnityEngine.Transform pParent, UnityEngine.Camera pCamera ) : base( pId, pParent, pCamera ) { }

	/// <summary>
	/// Creates the screen elements/objects required for screen to function.
	/// </summary>
	protected override void _buildScreen()
	{
		// Full-screen dimming layer: a black sprite scaled 25 times at 35% alpha, placed at z 1
		// behind the tray.
		_elementManager.addElement<Element>( new Element( new ElementProp()
		{
			sprite = Manifest.Sprite.black_tone,
			z = 1f,
			alpha = 0.35f,
			scale = 25f
		} ) );

		_tray = _elementManager.addElement<Element>( new Element( new ElementProp()
		{
			asset = "Prefabs/BasicSprite",
			sprite = Manifest.Sprite.connecting_bg
		} ) );
		// Starts the tray 1000 units below its resting y of 0 so that _openScreen can slide it up
		// into place.
		_tray.y -= 1000f;

		//switch on BLE state...
		switch ( WorkbenchApiInterface.instance.GetBleState() )
		{
			// Disconnected falls through to Error_0, so both states get the same layout; a state
			// with no case leaves the tray empty.
			case WorkbenchApiInterface.BLE_State.Disconnected:
			case WorkbenchApiInterface.BLE_State.Error_0:
				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "ble_title",
					y = -100f,
					fontSize = 300f,
					width = 100f,
					height = 50f
				} ) );

				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "ble_desc1",
					y = -30f,
					fontSize = 135f,
					width = 100f,
					height = 50f
				} ) );

				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "ble_desc2",
					y = 45f,
					fontSize = 135f,
					width = 100f,
					height = 50f
				} ) );

				// This is the only button in these two states, so there is no retry path here,
				// only the help link.
				ButtonBase helpLinkButton = _tray.addElement<ButtonBase>( new ButtonBase( _tween, _camera, _clearButtonInput, new ElementProp()
				{
					sprite = Manifest.Sprite.morehelp_btn_2,
					y = 110f,
					z = -0.2f
				} ) );
				helpLinkButton.dispatcher.addEventListener( EVENT.CLICK, _onHelpLinkClicked );

				// Analytics
				ConstantsApp.requestAnalytics().LogEvent( EVENT_NAME.UnsupportedDevice.ToString(), new Dictionary<string, string>
				{
					{ PARAM_NAME.EventType.ToString(), EVENT_TYPE.ConnectEvent.ToString() }
				} );

				break;

			// Credentials mismatch has a single description and a retry button, with no help link.
			case WorkbenchApiInterface.BLE_State.CredentialsMismatch:
				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "ble_auth_title",
					y = -100f,
					fontSize = 300f,
					width = 100f,
					height = 50f
				} ) );

				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "ble_auth_desc",
					y = 0f,
					fontSize = 135f,
					width = 100f,
					height = 50f
				} ) );

				ButtonBase retryButton3 = _tray.addElement<ButtonBase>( new ButtonBase( _tween, _camera, _clearButtonInput, new ElementProp()
				{
					sprite = Manifest.Sprite.connection_tryagain_btn,
					y = 110f,
					z = -0.2f
				} ) );
				retryButton3.dispatcher.addEventListener( EVENT.CLICK, _onRetryClicked );

				break;

			// The Bluetooth-disabled layout adds a sprite between the second and third
			// descriptions.
			case WorkbenchApiInterface.BLE_State.BluetoothDisabled:
				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "bluetooth_title",
					y = -115f,
					fontSize = 300f,
					width = 100f,
					height = 50f
				} ) );

				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "bluetooth_desc1",
					y = -85f,
					fontSize = 135f,
					width = 100f,
					height = 50f
				} ) );

				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "bluetooth_desc2",
					y = -45f,
					fontSize = 135f,
					width = 100f,
					height = 50f
				} ) );

				_tray.addElement<Element>( new Element( new ElementProp()
				{
					sprite = Manifest.Sprite.android_bluetooth,
					y = 20f,
					z = -0.1f
				} ) );

				_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp()
				{
					text = "bluetooth_desc3",
					y = 70f,
					fontSize = 135f,
					width = 100f,
					height = 50f
				} ) );

				ButtonBase retryButton4 = _tray.addElement<ButtonBase>( new ButtonBase( _tween, _camera, _clearButtonInput, new ElementProp()
				{
					sprite = Manifest.Sprite.connection_tryagain_btn,
					y = 110f,
					z = -0.2f
				} ) );
				retryButton4.dispatcher.addEventListener( EVENT.CLICK, _onRetryClicked );

				break;
		}

		// Runs one update pass with zero elapsed time after every element has been added.
		update( 0f );
	}

	/// <summary>
	/// Destroy any instances here as this screen is going to go away and not revive.
	/// </summary>
	public override void dispose()
	{
		base.dispose();
		_tray = null;
	}

	/// <summary>
	/// Play a transition or animation in. Activate interactivity when finished.
	/// </summary>
	protected override void _openScreen()
	{
		// The sequence runs as follows: a 0.3333 s linear slide to y 0, then a 0.15 s scale to 1.1
		// and a 0.15 s scale back to 1, plus the jiggle. base._openScreen waits for the jiggle's
		// completion callback.
		_tween.tween( _tray, 0.3333f, new Dictionary<string, float>() { { "y", 0f } }, true, EASE.LINEAR, 0f, string.Empty )
			.onComplete( () => {
				_tween.tween( _tray, 0.15f, new Dictionary<string, float>() { { "scale", 1.1f } }, true, EASE.OUT, 0f, string.Empty );
				_tween.tween( _tray, 0.15f, new Dictionary<string, float>() { { "scale", 1f } }, false, EASE.IN, 0f, string.Empty );
				WMTweenUtils.jiggleRotation( _tray, _tween, .5f, .6f ).onComplete( () => {
					base._openScreen();
				} );
			} );
	}

	/// <summary>
	/// Play a transition or animation out.
	/// </summary>
	protected override void _closeScreen()
	{
		// base._closeScreen is passed as the bounce-out's completion callback, so the base close
		// runs only after the tray has animated out.
		WMTweenUtils.easeBounceOut( _tray, _tween ).onComplete( base._closeScreen );
	}

	#endregion

	#region CUSTOM_METHODS

	/// <summary>
	/// Used by both retry buttons. It only dispatches the flow event; whatever handles BLE_CLOSE
	/// decides what comes next.
	/// </summary>
	protected void _onRetryClicked( WMEvent pEvent )
	{
		ConstantsEvent.dispatchFlowEvent( FLOW.BLE_CLOSE );
	}

	private void _onHelpLinkClicked( WMEvent pEvent ) {
		// Opening the link is passed as a callback to a new AgeGate, so whether and when the URL
		// opens depends on AgeGate calling it.
		new AgeGate( () => {
			UnityEngine.Application.OpenURL( "https://www.support.example/static/contact/1.html" );
		});
	}

	#endregion
}
