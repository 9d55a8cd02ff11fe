using UnityEngine;

public class ScreenAppIntroHud : ScreenBase
{

	private Element _topBar;
	private ButtonMusicToggle _muteButton;

	private float _buttonStartX;
	private bool _closing;
	private const float _BUTTON_OFFSET_X = 65f;

	public ScreenAppIntroHud( SCREEN pId, Transform pParent, Camera pCamera ) : base( pId, pParent, pCamera ) {
		_closing = false;
	}

	protected override void _buildScreen()
	{
		// The mute button is placed relative to one fifth of the stage width left of centre.
		_buttonStartX = - ConstantsApp.STAGE_WIDTH / 5f;

		_topBar = _elementManager.addElement<Element>( new Element( new ElementProp() {
			y = -225f
		} ) );

		ButtonBase skipIntroButton = _elementManager.addElement<ButtonBase>( new ButtonBase( _tween, _camera, _clearButtonInput, new ElementProp() {
			sprite = Manifest.Sprite.ltsb_fastforward,
			x = ConstantsApp.STAGE_CENTER_X - 77f,
			y = 220f,
			z = -1f,
		} ) );
 		// The fast-forward sprite is drawn at 60% scale.
 		skipIntroButton.setOverrideScale( 0.6f, 0.6f, 0.6f );
		skipIntroButton.dispatcher.addEventListener( EVENT.CLICK, _onIntroSkipClicked );
		skipIntroButton = null;

		_muteButton = _topBar.addElement<ButtonMusicToggle>( new ButtonMusicToggle( _tween, _camera, _clearButtonInput, Manifest.Sprite.mute_off_btn, Manifest.Sprite.mute_on_btn, _buttonStartX - 130f, _topBar.spriteHeight / 2f, -1f ) );
		// Mute stays disabled until _onScreenOpen, so it can't be toggled during the open
		// transition.
		_muteButton.disable();
		// The icon is set to match the current music state at build time.
		_muteButton.refreshIcon();
	}

	public override void dispose()
	{
		base.dispose();

		_topBar = null;
		_muteButton = null;
	}

	/// <summary>
	/// once the screen is open.
	/// enable the mute button.
	/// </summary>
	protected override void _onScreenOpen () {
		_muteButton.enable();
		base._onScreenOpen();
	}

	/// <summary>
	/// Close this screen instance when close is requested.
	/// </summary>
	protected override void _closeScreen()
	{
		// Set before the base close, so skip clicks during the close don't dispatch
		// APP_INTRO_CLOSE again.
		_closing = true;
		base._closeScreen();
	}

	/// <summary>
	/// Add any events that this screen is going to need to listen for.
	/// </summary>
	protected override void _addEventListeners()
	{
		base._addEventListeners();
	}

	/// <summary>
	/// Clean up any event listeners later.
	/// </summary>
	protected override void _removeEventListeners()
	{

		base._removeEventListeners();
	}

	/// <summary>
	/// Fires when the skip intro button is tapped.
	/// tells flow manager that intro is done.
	/// </summary>
	/// <param name="pEvent">Native WMEvent - ignore.</param>
	protected void _onIntroSkipClicked( WMEvent pEvent )
	{
		// Skip clicks while closing are ignored.
		if ( _closing == true ) return;
		ConstantsEvent.dispatchFlowEvent( FLOW.APP_INTRO_CLOSE );
	}
}
