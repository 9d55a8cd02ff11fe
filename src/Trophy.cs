/*
 * A trophy built from stacked bottom, middle and top sprites, with the bottom and middle tinted
 * one of three colors. The parameterless constructor picks every part and the color at random and
 * saves the result, while the other rebuilds a trophy from given types without saving. The color
 * must be made first for tinting. The bottom comes next, then the middle, whose choice and
 * position depend on the bottom, and then the top, which is placed from the middle.
 */
using System;
using System.Linq;
using UnityEngine;

public class Trophy: Element
{
	static readonly 		Color 						_YELLOW					= new Color(0.937f, 0.737f, 0.227f);
	static readonly 		Color 						_RED					= new Color(0.58f, 0.26f, 0.15f);
	static readonly 		Color 						_BROWN					= new Color(0.337f, 0.19f, 0.027f);
	Element 											_bottom					, _mid;
	Color												_baseColor;
	TrophyColor											_colorType;
	TrophyTop											_topType;
	TrophyBase											_midType;
	TrophyBase											_bottomType;

	public 				Trophy						(float pX=0, float pY=0, float pZ=0):base(new ElementProp{ x=pX, y=pY, z=pZ })
	{
		_baseColor									= _generateColor();
		_bottom										= _generateBottom();
		_mid										= _generateMiddle();
		_generateTop();

		// Stores the chosen types in the saved game, in the same order the second constructor
		// takes them.
		SaveData.savedGame.addTrophy(_topType, _midType, _bottomType, _colorType);

		SaveData.Save();
	}

	public 				Trophy						(TrophyTop pTop, TrophyBase pMid, TrophyBase pBottom, TrophyColor pColor,
													float pX=0, float pY=0, float pZ=0):base(new ElementProp{ x=pX, y=pY, z=pZ })
	{
		_topType									= pTop;
			_midType								= pMid;
			_bottomType								= pBottom;
			_colorType								= pColor;
		// A NONE argument is still drawn at random, because each generator checks for NONE.
		_baseColor									= _generateColor(pColor);
		_bottom										= _generateBottom(pBottom);
		_mid										= _generateMiddle(pMid);
		_generateTop(pTop);
	}





	//============ disposing ===========
	public override void dispose					()
	{
		base.dispose								();
		_bottom										= null;
		_mid										= null;
	}





	//============ display ===========
	Color 												_generateColor			(TrophyColor pColor=TrophyColor.NONE)
	{
		// A given YELLOW or RED maps straight to its color. BROWN and any other value except NONE
		// reach the default and give brown, and only NONE goes on to the random pick, which also
		// records _colorType.
		switch (pColor)
		{
		case TrophyColor.YELLOW:
			return _YELLOW;
		case TrophyColor.RED:
			return _RED;
		case TrophyColor.NONE:
			break;
		default:
			return _BROWN;
		}

		// A roll of 0 gives yellow, 1 gives red, and any other result gives brown.
		switch (SoltaRa.instance.random.getRandomInt(0, 2))
		{
			case 0:
				_colorType									= TrophyColor.YELLOW;
				return _YELLOW;
			case 1:
				_colorType									= TrophyColor.RED;
				return _RED;
			default:
				_colorType									= TrophyColor.BROWN;
				return _BROWN;
		}
	}

	Element												_generateBottom		(TrophyBase	pBottom=TrophyBase.NONE)
	{
		SpriteIndex base_1;

		// The constructor has already stored a given bottom in _bottomType, so only NONE draws at
		// random from every TrophyBase except NONE.
		if (pBottom == TrophyBase.NONE)
		{
			var trophyBottomList = Enum.GetValues(typeof(TrophyBase)).Cast<TrophyBase>().ToList();
			trophyBottomList.Remove(TrophyBase.NONE);
			_bottomType = trophyBottomList[SoltaRa.instance.random.getRandomInt(0, trophyBottomList.Count -1)];
			trophyBottomList.Clear();
			trophyBottomList = null;
		}

		// BASE_10 and any unlisted value use the base_10 sprite.
		switch(_bottomType)
		{
			case TrophyBase.BASE_1:
				base_1 = Manifest.Sprite.base_1;
				break;
			case TrophyBase.BASE_2:
				base_1 = Manifest.Sprite.base_2;
				break;
			case TrophyBase.BASE_3:
				base_1 = Manifest.Sprite.base_3;
				break;
			case TrophyBase.BASE_4:
				base_1 = Manifest.Sprite.base_4;
				break;
			case TrophyBase.BASE_5:
				base_1 = Manifest.Sprite.base_5;
				break;
			case TrophyBase.BASE_6:
				base_1 = Manifest.Sprite.base_6;
				break;
			case TrophyBase.BASE_7:
				base_1 = Manifest.Sprite.base_7;
				break;
			case TrophyBase.BASE_8:
				base_1 = Manifest.Sprite.base_8;
				break;
			case TrophyBase.BASE_9:
				base_1 = Manifest.Sprite.base_9;
				break;
			default:
				base_1 = Manifest.Sprite.base_10;
				break;
		}
		Element returnElement = addElement<Element>( new Element(new ElementProp{ sprite=base_1, scale=1 }) );
		// Shifts the bottom by half its scaled sprite height, so a 100-high sprite at scale 1
		// moves to y -50.
		returnElement.y -= returnElement.spriteHeight * returnElement.scale / 2;
		returnElement.layer = 5;
		returnElement.setColor(_baseColor.r, _baseColor.g, _baseColor.b, 1);
		return returnElement;
	}

	Element												_generateMiddle		(TrophyBase	pMid=TrophyBase.NONE)
	{
		SpriteIndex base2;

		// The random middle leaves out NONE, BASE_1 and the bottom's type, so a drawn middle never
		// matches the bottom. A given middle is not checked.
		if (pMid == TrophyBase.NONE)
		{
			var trophyMiddleList = Enum.GetValues(typeof(TrophyBase)).Cast<TrophyBase>().ToList();
			trophyMiddleList.Remove(TrophyBase.NONE);
			trophyMiddleList.Remove(TrophyBase.BASE_1);
			trophyMiddleList.Remove(_bottomType);
			_midType = trophyMiddleList[SoltaRa.instance.random.getRandomInt(0, trophyMiddleList.Count -1)];
			trophyMiddleList.Clear();
			trophyMiddleList = null;
		}

		switch(_midType)
		{
			case TrophyBase.BASE_2:
				base2 = Manifest.Sprite.base_2;
				break;
			case TrophyBase.BASE_3:
				base2 = Manifest.Sprite.base_3;
				break;
			case TrophyBase.BASE_4:
				base2 = Manifest.Sprite.base_4;
				break;
			case TrophyBase.BASE_5:
				base2 = Manifest.Sprite.base_5;
				break;
			case TrophyBase.BASE_6:
				base2 = Manifest.Sprite.base_6;
				break;
			case TrophyBase.BASE_7:
				base2 = Manifest.Sprite.base_7;
				break;
			case TrophyBase.BASE_8:
				base2 = Manifest.Sprite.base_8;
				break;
			case TrophyBase.BASE_9:
				base2 = Manifest.Sprite.base_9;
				break;
			default:
				base2 = Manifest.Sprite.base_10;
				break;
		}
		Element returnElement = addElement<Element>( new Element(new ElementProp{ sprite=base2, scale=1 }) );
		// Offset from the bottom by half the bottom's scaled height plus the middle's scaled
		// height over 2.2, so the two overlap a little. For example, with a bottom 100 high at y
		// -50 and a middle 60 high, y = -50 - (50 + 27.27) = -127.27.
		returnElement.y = _bottom.y;
		returnElement.y -= _bottom.spriteHeight * _bottom.scale / 2 + returnElement.spriteHeight * returnElement.scale / 2.2f;
		returnElement.z = 0.1f;
		returnElement.layer = 5;
		returnElement.setColor(_baseColor.r, _baseColor.g, _baseColor.b, 1);
		return returnElement;
	}

	Element												_generateTop		(TrophyTop pTop=TrophyTop.NONE)
	{
		SpriteIndex pTopSprite;
		// Tops draw at 0.7 scale, and every offset below except the saw's applies this factor a
		// second time.
		float pScale = 0.7f;

		if (pTop == TrophyTop.NONE)
		{
			var trophyTopList = Enum.GetValues(typeof(TrophyTop)).Cast<TrophyTop>().ToList();
			trophyTopList.Remove(TrophyTop.NONE);
			_topType = trophyTopList[SoltaRa.instance.random.getRandomInt(0, trophyTopList.Count - 1)];
			trophyTopList.Clear();
			trophyTopList = null;
		}

		switch (_topType)
		{
			case TrophyTop.CUP:
				pTopSprite = Manifest.Sprite.trophy_cup;
				break;
			case TrophyTop.HAMMER:
				pTopSprite = Manifest.Sprite.trophy_hammer;
				break;
			case TrophyTop.NAIL:
				pTopSprite = Manifest.Sprite.trophy_nail;
				break;
			case TrophyTop.PLAQUE:
				pTopSprite = Manifest.Sprite.trophy_plaque;
				break;
			case TrophyTop.ROUND:
				pTopSprite = Manifest.Sprite.trophy_round;
				break;
			case TrophyTop.SAW:
				pTopSprite = Manifest.Sprite.trophy_saw;
				break;
			case TrophyTop.SCREW:
				pTopSprite = Manifest.Sprite.trophy_screw;
				break;
			case TrophyTop.TOOLBOX:
				pTopSprite = Manifest.Sprite.trophy_toolbox;
				break;
			default:
				pTopSprite = Manifest.Sprite.trophy_wheel;
				break;
		}
		Element returnElement = addElement<Element>( new Element(new ElementProp{ sprite=pTopSprite, scale=pScale }) );
		returnElement.y = _mid.y;
		// Each top shape uses its own divisor: saw 2.5, screw 3, hammer 2, and others 1.5. For
		// example, a 100-high default top sits 100*0.7*0.7/1.5 = 32.67 beyond half the middle's
		// scaled height.
		if (pTopSprite == Manifest.Sprite.trophy_saw)
		{
			returnElement.y -= _mid.spriteHeight * _mid.scale / 2 + returnElement.spriteHeight * returnElement.scale / 2.5f;
		}
		else if (pTopSprite == Manifest.Sprite.trophy_screw)
		{
			returnElement.y -= _mid.spriteHeight * _mid.scale / 2 + returnElement.spriteHeight * returnElement.scale * pScale / 3f;
		}
		else if (pTopSprite == Manifest.Sprite.trophy_hammer)
		{
			returnElement.y -= _mid.spriteHeight * _mid.scale / 2 + returnElement.spriteHeight * returnElement.scale * pScale / 2;
		}
		else
		{
			returnElement.y -= _mid.spriteHeight * _mid.scale / 2 + returnElement.spriteHeight * returnElement.scale * pScale / 1.5f;
		}
		returnElement.z -= 0.1f;
		returnElement.layer = 5;

		// Neither constructor keeps the returned top.
		return returnElement;
	}
}
