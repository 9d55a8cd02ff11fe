/*
 * A tray that draws four distinct random sticker types into vertical slots and handles drag and
 * drop with pointer input. A press over a sticker picks it up, moves drag it, and release asks the
 * sticker board screen whether it was placed. A placed sticker locks the tray against any further
 * input; otherwise the sticker snaps back to its slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StickerTray: Element
{
	const float _STICKER_START_Y = -140f;
	const float _STICKER_SPACING = 90;
	const int _STICKER_COUNT = 4;
	const float _INPUT_PADDING = 150;

	ScreenStickerboard _boardScreen;
	Sticker[] _stickers;
	Sticker _heldSticker;
	bool _flagHasSticker;
	bool _stickerPlaced;

	public StickerTray(ScreenStickerboard pStickerBoard, ElementProp pProp) : base(pProp)
	{
		_flagHasSticker = false;
		_stickerPlaced = false;
		_boardScreen = pStickerBoard;
		_stickers = new Sticker[_STICKER_COUNT];
		
		// Every StickerType except None is a candidate, and removing each pick keeps the four
		// types distinct, so at least four types besides None are needed.
		List<StickerType> stickerList = new List<StickerType>((from StickerType i in System.Enum.GetValues(typeof(StickerType)) select i).ToList());
		stickerList.Remove(StickerType.None);
		StickerType newSticker = StickerType.None;
		int index = 0;
		for (int i = 0; i < _stickers.Length; i++)
		{
			index = SoltaRa.instance.random.getRandomInt(0, stickerList.Count -1 );
			newSticker = stickerList[index];
			stickerList.RemoveAt(index);
			// Slot i sits at y -140 + 90*i, so slot 2 is at 40, and its z goes -0.1, -0.2 and so
			// on. The y is then raised by half the sticker's height.
			_stickers[i] = addElement<Sticker>( new Sticker(new StickerData(newSticker, 0, _STICKER_START_Y + _STICKER_SPACING * i, -0.1f*(i + 1)), i)  );
			_stickers[i].y += _stickers[i].height / 2;
		}
		stickerList.Clear();
		stickerList = null;
		render();
		update(0);
	}

	public override void dispose()
	{
		base.dispose();

		_boardScreen = null;
		_stickers = null;
		_heldSticker = null;
	}

	public void showStickers()
	{
		foreach (Sticker sticker in _stickers)
		{
			sticker.visible = true;
			sticker.setAnimation(0, "docked", 1, true, true);
		}
	}

	public void handleInput(INPUT_TYPE inputType, INPUT_PHASE inputPhase, float x, float y)
	{
		// Only pointer input is handled, and nothing is handled once a sticker has been placed.
		if (inputType != INPUT_TYPE.MOUSE || _stickerPlaced)
		{
			return;
		}

		switch (inputType)
		{
		case INPUT_TYPE.MOUSE:
			switch (inputPhase)
			{
			case INPUT_PHASE.DOWN:
				
				// Only one sticker can be held at a time, and the first one whose box contains the
				// point is taken.
				if (!_flagHasSticker)
				{
					foreach ( Sticker sticker in _stickers )
					{
						if (sticker.contains(x,y))
						{
							_flagHasSticker = true;
							_heldSticker = sticker;
							_heldSticker.scale = 0.9f;
							// Moved to z -0.5, which is below every docked z of -0.1 to -0.4.
							_heldSticker.z = -0.5f;
							_heldSticker.setAnimation(0, "pickup", 1, false, true);
							_heldSticker.addAnimation(0, "move", true, 0);
							break;
						}
					}
				}
				break;
			case INPUT_PHASE.MOVE:
				if (_flagHasSticker && _heldSticker != null)
				{
					_heldSticker.x	= x - _heldSticker.rootTransform.parent.position.x;
					_heldSticker.y	= y + _heldSticker.rootTransform.parent.position.y + _heldSticker.height / 3;
				}
				break;
			case INPUT_PHASE.UP:
				
				if (_flagHasSticker)
				{
					// The board decides placement, and a true result is final because
					// _stickerPlaced blocks all later input.
					if (_boardScreen.stickerPlaced(_heldSticker))
					{
						_stickerPlaced = true;
						_heldSticker.setAnimation(0, "place_down", 1, false , true);
						_heldSticker.addAnimation(0, "placed", true, 0);
					}
					else
					{
						_heldSticker.scale = 0.5f;
						_heldSticker.x = 0f;
						_heldSticker.y = _STICKER_START_Y + _STICKER_SPACING * _heldSticker.trayPosition;
						// Rendered first so the height is taken at the restored 0.5 scale, as in the
						// constructor, and the docked offset matches the layout built there.
						_heldSticker.render();
						_heldSticker.y += _heldSticker.height / 2;
						_heldSticker.z = -0.1f*(_heldSticker.trayPosition + 1);
						_heldSticker.setAnimation(0, "docked", 1, true, true);
					}

					_heldSticker = null;
					_flagHasSticker = false;
				}
				break;
			}
			break;
		}
	}
}
