using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Age gate screen that asks for a number code before continuing.
/// </summary>
public class ScreenAgeGate : ScreenBase
{

	private Element _tray;

	private TextLocalized _inputPlaceholder;
	private TextBase _inputValue;

	/// <summary>
	/// Creates and initializes an instance of ScreenAgeGate.
	/// </summary>
	/// <param name="pId">The id that will correspond to the newly created object's SCREEN id</param>
	/// <param name="pParent">Designated transform parent</param>
	/// <param name="pCamera">Camera that renders this screen</param>
	public ScreenAgeGate( SCREEN pId, Transform pParent, Camera pCamera ) : base( pId, pParent, pCamera ) { }

	/// <summary>
	/// Creates the screen elements/objects required to display the age gate.
	/// </summary>
	protected override void _buildScreen()
	{
		// Dimmed backdrop behind the tray; scale 25 lets it cover the stage and z 1 keeps it
		// behind the tray.
		_elementManager.addElement<Element>( new Element( new ElementProp() {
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
		// The tray starts 1000 units off its resting place, and _openScreen tweens y back to 0.
		_tray.y -= 1000f;

		_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp() {
			text = "agegate_title",
			y = -115f,
			z = -0.1f,
			fontSize = 300f
		} ) );

		_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp() {
			text = "agegate_desc",
			y = -85f,
			z = -0.1f,
			fontSize = 135f
		} ) );

		_tray.addElement<TextLocalized>( new TextLocalized( new TextBaseProp() {
			text = "agegate_number",
			y = -50f,
			z = -0.1f,
			fontSize = 215f
		} ) );

		Element entertextBg = _tray.addElement<Element>( new Element( new ElementProp() {
			sprite = Manifest.Sprite.entertext_bg,
			y = -15f,
			z = -0.1f
		} ) );

		_inputPlaceholder = entertextBg.addElement<TextLocalized>( new TextLocalized( new TextBaseProp() {
			text = "agegate_input_placeholder",
			x = -65f,
			fontSize = 135f,
			alpha = 0.5f,
			width = 0f,
			alignment = TMPro.TextAlignmentOptions.Left
		} ) );

		_inputValue = entertextBg.addElement<TextBase>( new TextBase( new TextBaseProp() {
			text = string.Empty,
			fontSize = 175f,
			font = "Prefabs/Fonts/Cocogoose"
		}) );
		entertextBg = null;

		ButtonBase btn;
		float buttonGap = 65f;
		float rowGap = 60f;
		// Digits in keypad order: 1-5 on the first row, 6-9 then 0 on the second.
		int[] buttonVals = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 0 };
		for ( int i = 0; i < buttonVals.Length; ++i )
		{
			btn = _tray.addElement<ButtonBase>( new ButtonBase( _tween, _camera, _clearButtonInput, new ElementProp() {
				sprite = Manifest.Sprite.number_bg,
				x = -buttonGap * 2f + buttonGap * ( i % 5 ),
				y = 35f + Mathf.Floor( i/5 ) * rowGap,
				z = -0.1f
			} ) );

			btn.addElement<TextBase>( new TextBase( new TextBaseProp() {
				text = buttonVals[ i ].ToString(),
				fontSize = 360f,
				font = "Prefabs/Fonts/Cocogoose"
			} ) );
			// The digit rides on the click event and is read back as data["num"] in _onNumClicked.
			btn.addDispatchData( "num", buttonVals[ i ] );
			btn.dispatcher.addEventListener( EVENT.CLICK, _onNumClicked );
		}

		update( 0f );
	}

	public override void dispose()
	{
		base.dispose();
		_tray = null;
	}

	/// <summary>
	/// Plays the transition in animation.
	/// </summary>
	protected override void _openScreen()
	{
		// Slide in, then a bounce to 1.1 and back plus a jiggle; base._openScreen runs only after
		// the jiggle ends.
		_tween.tween( _tray, 0.3333f, new Dictionary<string,float>() { { "y", 0f } }, true, EASE.LINEAR, 0f, string.Empty )
			.onComplete( () => {
				_tween.tween( _tray, 0.15f, new Dictionary<string, float>() { { "scale", 1.1f } }, true, EASE.OUT, 0f, string.Empty );
				_tween.tween( _tray, 0.15f, new Dictionary<string, float>() { { "scale", 1f } }, false, EASE.IN, 0f, string.Empty );
				WMTweenUtils.jiggleRotation( _tray, _tween, .5f, .6f ).onComplete( () => {
					base._openScreen();
				} );
			} );
	}

	/// <summary>
	/// Plays the animation that transitions the screen out of view.
	/// </summary>
	protected override void _closeScreen()
	{
		// The base close is deferred until the bounce-out tween completes.
		WMTweenUtils.easeBounceOut( _tray, _tween ).onComplete( base._closeScreen );
	}

	/// <summary>
	/// When a number is clicked.
	/// Update UI to show amount.
	/// Check for success on 4 inputs.
	/// </summary>
	/// <param name="pEvent">P event.</param>
	private void _onNumClicked( WMEvent pEvent )
	{
		_inputPlaceholder.visible = false;
		// Input is capped at four digits, so clicks after the fourth are ignored.
		if ( _inputValue.text.Length < 4 )
		{
			_inputValue.text += pEvent.data[ "num" ].ToString();

			// The check runs once, on exactly the fourth digit, and either result closes the gate
			// through a flow event.
			if ( _inputValue.text.Length == 4 )
			{
				if ( _inputValue.text == "8642" )
				{
					_doSuccess();
				}
				else
				{
					_doFail();
				}
			}
		}
	}

	/// <summary>
	/// Do when succeeds the age gate.
	/// continue to close the screen. 
	/// </summary>
	private void _doSuccess()
	{
		ConstantsEvent.dispatchFlowEvent( FLOW.AGE_GATE_SUCCESS_CLOSE );
	}

	/// <summary>
	/// Do when the age gate fails.
	/// play a fail buzz SFX.
	/// close the screen.
	/// </summary>
	private void _doFail()
	{
		SoltaRa.instance.sound.playClip( "Sound/sfx/SFX_APP_25" );
		ConstantsEvent.dispatchFlowEvent( FLOW.AGE_GATE_CLOSE );
	}
}
