/*
 * Shows the sticker board over a fading black overlay: a frame with a title, a hidden trophy
 * background, a sticker tray and the stickers already saved. Pointer input is converted to world
 * coordinates and passed to the tray. stickerPlaced accepts a sticker only inside a rectangle on
 * the board and saves it to SaveData. A placement that brings the saved count to five or more
 * bounces every sticker, shrinks them into a trophy and starts particles. Any other placement
 * starts the one-second timer that brings in the continue button, which dispatches
 * STICKERBOARD_CLOSE.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class ScreenStickerboard : ScreenBase
{
	private const float _BOARD_POS_Y = 55;
	private const float _CLOSE_TIME = 1;
	
	private Element _frame;
	private Element _fadeBG;
	private StickerTray _stickerTray;
	
	private TextLocalized _title;
	
	private Trophy _trophy;
	private Element _trophyBG;
	private ParticleSystemElement _ps;
	
	private ButtonBase _continueBtn;
	
	private List<Sticker> _appliedStickers;
	/// <summary>
	/// Seconds until the continue button is enabled and bounced in; zero means no reveal is
	/// pending.
	/// </summary>
	private float _closeTimer = 0;
	
	/// <summary>
	/// Set once the trophy has bounced in; update then turns _trophyBG by 20 per second.
	/// </summary>
	private bool _trophyBGRotating = false;

	public ScreenStickerboard(SCREEN pId, Transform pParent, Camera pCamera) : base(pId, pParent, pCamera)
	{
	}

	public override void dispose()
	{
		_appliedStickers.Clear();
		base.dispose();
		_stickerTray = null;
		_title = null;
		_frame = null;
		_fadeBG = null;
		_appliedStickers = null;
		_trophy = null;
		_trophyBG = null;
		_ps = null;
		_continueBtn = null;
	}
	
	protected override void _addEventListeners()
	{
		base._addEventListeners();
		SoltaRa.instance.input.inputEvent += _onEventInput;
	}
	
	protected override void _removeEventListeners()
	{
		base._removeEventListeners();
		SoltaRa.instance.input.inputEvent -= _onEventInput;
	}

	protected override void _buildScreen()
	{
		// Scale 25 stretches the black sprite; _openScreen fades it to alpha 1 and _closeScreen
		// back to 0.
		_fadeBG = _elementManager.addElement<Element>(new Element(new ElementProp() {
			sprite = Manifest.Sprite.black_tone,
			alpha = 0,
			scale = 25
		}));
		_frame = _elementManager.addElement<Element>(new Element(new ElementProp() {
			sprite = Manifest.Sprite.stickers_bg,
			z = -1,
			y = _BOARD_POS_Y,
			alpha = 0
		}));
		
		_title = _frame.addElement<TextLocalized>(new TextLocalized(new TextBaseProp() {
			text = "stickers_title",
			x = -110,
			y = -187,
			fontSize = 300,
			width = 100,
			height = 50
		}));
		
		// Trophy BG
		_trophyBG = _frame.addElement<Element>(new Element(new ElementProp() {
			sprite = Manifest.Sprite.trophyreward_bg, 
			x = 25, 
			z = -0.1f,
			scale = 0
		}));
		_trophyBG.render();

		// Tray of stickers on left side
		_stickerTray = _frame.addElement<StickerTray>(new StickerTray(this, new ElementProp() {
			x = -260,
		}));

		_appliedStickers = new List<Sticker>();
		if (SaveData.savedGame.stickerData != null) {
			// Reaching five saved stickers triggers the trophy, so a saved set of five or more
			// starts the board empty again.
			if (SaveData.savedGame.stickerData.Count >= 5) {
				SaveData.savedGame.stickerData.Clear();
			}
			foreach (StickerData _data in SaveData.savedGame.stickerData) {
				_appliedStickers.Add(_frame.addElement<Sticker>(new Sticker(_data, 0)));
			}
		}

		// Continue Button
		_continueBtn = _frame.addElement<ButtonBase>(new ButtonBase(_tween, _camera, ()=>{return true;}, new ElementProp()
		{
			sprite = Manifest.Sprite.continue_btn,
			x = 275,
			y = 280 - _frame.y - 60,
			z = -5,
			scale = 0
		}));
		_continueBtn.dispatcher.addEventListener(EVENT.CLICK, _onCloseScreenClicked);
		// Stays disabled until _closeTimer runs out in update.
		_continueBtn.disable();
	}

	protected override void _openScreen()
	{
		_tween.tween(_fadeBG, 0.4f, new Dictionary<string, float>()
		{
			{ "alpha", 1 }
		});
		// The frame's slide completes the opening.
		WMTweenUtils.easeSlideInFromDir(_frame, _tween, TWEEN_DIR.BOTTOM, 0).onComplete(_onOpenComplete);
		_frame.alpha = 1;
		
		_title.alpha = 0;
		_title.render();
		_title.alpha = 1;
		
		_stickerTray.showStickers();
		
		foreach (Sticker _appliedSticker in _appliedStickers) {
			_appliedSticker.scale = 0.9f;
			_appliedSticker.visible = true;
			_appliedSticker.setAnimation(0, _getRandomStickerIdle());
		}

		// stopAllClips silences anything still playing; VO_152 is chained to start when VO_151
		// finishes.
		SoltaRa.instance.sound.stopAllClips();
		SoltaRa.instance.sound.playClip("Sound/vo/VO_151", 1, true).onComplete(()=>
		{
			SoltaRa.instance.sound.playClip("Sound/vo/VO_152", 1, true);
		});
	}

	protected override void _closeScreen()
	{
		_tween.tween(_fadeBG, 0.4f, new Dictionary<string, float>()
		{
			{ "alpha", 0 }
		});
		WMTweenUtils.easeSlideOutToDir(_frame, _tween, TWEEN_DIR.BOTTOM).onComplete(_onCloseComplete);
	}

	public override void update(float dt)
	{
		base.update(dt);
		
		if (_closeTimer > 0) {
			_closeTimer -= dt;
			if (_closeTimer <= 0) {
				_continueBtn.enable();
				WMTweenUtils.easeBounceIn(_continueBtn, _tween);
			}
		}
		
		if (_trophyBGRotating) {
			_trophyBG.rotationZ += dt * 20;
		}
	}
	
	public bool stickerPlaced(Sticker pSticker)
	{
		// Coordinates are shifted by the parent's world position, and y is lowered by a quarter of
		// the sticker's height before the test.
		float _stickerX = pSticker.x + pSticker.rootTransform.parent.position.x;
		float _stickerY = pSticker.y - pSticker.height/ 4 - pSticker.rootTransform.parent.position.y;
		
		// The accepted area runs from -w/4.8 to w/2.7 across and from -h/3.2 to h/3 about
		// _BOARD_POS_Y, using the frame sprite's size. With a 960-wide sprite, that is -200 to
		// about 356 in x. Outside it the method returns false and the sticker is left to the
		// caller.
		if (_stickerX > -(_frame.spriteWidth/4.8f) && _stickerX < _frame.spriteWidth/2.7f &&
			_stickerY > -(_frame.spriteHeight/ 3.2f) + _BOARD_POS_Y && _stickerY < _frame.spriteHeight/3 + _BOARD_POS_Y)
		{
			SaveData.savedGame.addSticker(pSticker.type, _stickerX, _stickerY, -0.1f);
			SaveData.Save();
			SoltaRa.instance.sound.stopAllClips();
			
			// After 0.1 s every loaded sticker and the new one bounce. Only the new sticker's
			// bounce carries a callback, which waits 0.05 s more and then runs _doRewardTrophy.
			if (SaveData.savedGame.stickerData.Count >= 5) {
				_tween.timer(0.1f).onComplete(()=> {
					foreach (Sticker _sticker in _appliedStickers) {
						_doStickerPreTrophyBounce(_sticker);
					}
					_doStickerPreTrophyBounce(pSticker, ()=> {
						_tween.timer(0.05f).onComplete(()=> {
							_doRewardTrophy(pSticker);
						});
					});
				});
			} else {
				_closeTimer = _CLOSE_TIME;
			}
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Three chained tweens: scale up to 1.05 over 0.15 s, a rotation jiggle with a random 0 to
	/// 0.05 value, then scale back to 1 over 0.15 s; pOnComplete may be null.
	/// </summary>
	private void _doStickerPreTrophyBounce(Element pTarget, Action pOnComplete=null)
	{
		_tween.tween(pTarget, 0.15f, new Dictionary<string, float>()
		{
			{ "scale", 1.05f }
		}, true, EASE.IN).onComplete(()=> {
			WMTweenUtils.jiggleRotation(pTarget, _tween, 0.5f, 0.6f, SoltaRa.instance.random.getRandomFloat(0, 0.05f)).onComplete(()=> {
				_tween.tween(pTarget, 0.15f, new Dictionary<string, float>()
				{
					{ "scale", 1 },
				}, false, EASE.OUT).onComplete(pOnComplete);
			});
		});
	}
	
	private void _doRewardTrophy(Sticker pSticker)
	{
		_trophy = _frame.addElement<Trophy>(new Trophy(25, 100, -1));
		_ps = _trophy.addElement<ParticleSystemElement>(new ParticleSystemElement(
			ParticleSystemElement.PARTICLE_TYPE.SPARKLE, 0, 0));
		_ps.setSparkleTrophyBounds();
		_trophy.scale = 0.6f;
		_trophy.alpha = 0;

		SoltaRa.instance.sound.playClip("Sound/vo/VO_153", 1, true);
		
		// Loaded stickers shrink toward (25, 100), the trophy's position. The new sticker's target
		// is offset by its parent's world position, as in stickerPlaced.
		foreach (Sticker _sticker in _appliedStickers) {
			_tween.tween(_sticker, 0.7f, new Dictionary<string, float>()
			{
				{ "x", 25 },
				{ "y", 100 },
				{ "scale", 0 },
			}, true, EASE.IN);
		}
		_tween.tween(pSticker, 0.7f, new Dictionary<string, float>()
		{
			{ "x", 25 - pSticker.rootTransform.parent.position.x },
			{ "y", 100 + pSticker.rootTransform.parent.position.y },
			{ "scale", 0 },
		}, true, EASE.IN).onComplete(()=> {
			// The trophy appears only after the new sticker has shrunk. Particles, the background
			// spin, the BOOL_NEW_TROPHY flag and the continue timer all wait for the trophy's own
			// bounce.
			WMTweenUtils.easeBounceIn(_trophyBG, _tween);
			WMTweenUtils.easeBounceIn(_trophy, _tween, true, 0, 0.75f).onComplete(()=> {
				_ps.startParticleEmission();
				
				_trophyBGRotating = true;
				SoltaRa.instance.setBool(CLOUD.BOOL_NEW_TROPHY, true);
				_closeTimer = _CLOSE_TIME;
			});
		});
	}
	
	protected override void _onEventInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer)
	{
		base._onEventInput(pInput, pPhase, pPointer);
		
		if (pPointer != null) {
			// The pointer is converted from screen to world space, and y is negated before the
			// tray receives it; input without a pointer is ignored.
			Vector3 diff = _camera.ScreenToWorldPoint(new Vector3(pPointer.currentPos.x, pPointer.currentPos.y, pPointer.currentPos.z));
			if (_stickerTray != null) {
				_stickerTray.handleInput(pInput, pPhase, diff.x, -diff.y);
			}
		}
	}
	
	private void _onCloseScreenClicked(WMEvent pEvent)
	{
		_close();
	}
	
	private void _close()
	{
		// _ps exists only after a trophy reward, so the null check covers closes without one.
		if (_ps != null) {
			_ps.stopParticleEmission();
		}
		ConstantsEvent.dispatchFlowEvent(FLOW.STICKERBOARD_CLOSE);
	}
	
	private string _getRandomStickerIdle()
	{
		return SoltaRa.instance.random.getRandomObject(new string[] {
			"idle_1",
			"idle_2",
			"idle_3",
			"idle_4"
		});
	}
}
