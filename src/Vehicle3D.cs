/*
 * Assembles and animates a 3D vehicle from child elements: a chassis block, nine port parts, two
 * side ports, two treads, bolts for ports one to eight and for both side ports, and one shared
 * spark effect. The current type of _port9 serves as the body type, and setPort and _attachBolt
 * pass it as the second setType argument so a changed part is laid out for that body. suggestPiece
 * shows a part as a preview, connectPiece brings it into place (either from the preview or
 * directly), positions the spark, bolts it on through _attachBolt and plays a sound, and
 * removePiece slides it out. A part's visibility is what these methods read to decide whether a
 * port is occupied, and every animation runs on the one tweener given to the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns all the vehicle parts as child elements and is the only place that changes their type,
/// visibility and position.
/// </summary>
public class Vehicle3D : Element
{
	/// <summary>
	/// Single spark effect reused for every connection; _setSparkFX moves and scales it before each
	/// bolt animation, and scale 0 is how it is hidden.
	/// </summary>
	private readonly SpineAnimatedElement _sparkFX;

	/// <summary>
	/// Shared tweener that drives every slide, slam, bolt and timer animation in this class.
	/// </summary>
	private WMTweener _tween;

	/// <summary>
	/// Chassis block, handled only through the CHASSIS sender and never given a type here.
	/// </summary>
	private VehiclePart3D _block;

	private VehiclePartPortItem _port1;

	private VehiclePartPortItem _port2;

	private VehiclePartPortItem _port3;

	private VehiclePartPortItem _port4;

	private VehiclePartPortItem _port5;

	private VehiclePartPortItem _port6;

	private VehiclePartPortItem _port7;

	private VehiclePartPortItem _port8;

	/// <summary>
	/// Body port; its currentType is read as the body type by setPort, _attachBolt and
	/// getCurrentBody, and it has no bolt of its own.
	/// </summary>
	private VehiclePartPortItem _port9;

	/// <summary>
	/// Side ports and their bolts are typed with a NONE body and animated only by attachSidePieces.
	/// </summary>
	private VehiclePartSidePort _sidePortLeft;

	private VehiclePartSidePort _sidePortRight;

	/// <summary>
	/// Treads start hidden and are toggled through the plain visible property by attachTread and
	/// removeTread.
	/// </summary>
	private VehiclePartTread _sideTreadLeft;

	private VehiclePartTread _sideTreadRight;

	/// <summary>
	/// Bolts for ports one to eight; each is hidden or shown separately from its port.
	/// </summary>
	private VehiclePartBolt _port1Bolt;

	private VehiclePartBolt _port2Bolt;

	private VehiclePartBolt _port3Bolt;

	private VehiclePartBolt _port4Bolt;

	private VehiclePartBolt _port5Bolt;

	private VehiclePartBolt _port6Bolt;

	private VehiclePartBolt _port7Bolt;

	private VehiclePartBolt _port8Bolt;

	private VehiclePartBolt _sidePortLeftBolt;

	private VehiclePartBolt _sidePortRightBolt;

	/// <summary>
	/// The transform arguments are packed into an ElementProp for the base element; the tweener is
	/// kept for all later animations.
	/// </summary>
	public Vehicle3D(WMTweener pTween, string id = "Vehicle", float x = 0f, float y = 0f, float z = 0f, float rotX = 0f, float rotY = 0f, float rotZ = 0f, float scale = 1f, float scaleX = 1f, float scaleY = 1f, float scaleZ = 1f)
		: base(new ElementProp
		{
			id = id,
			x = x,
			y = y,
			z = z,
			rotX = rotX,
			rotY = rotY,
			rotZ = rotZ,
			scale = scale,
			scaleX = scaleX,
			scaleY = scaleY,
			scaleZ = scaleZ
		})
	{
		_tween = pTween;
		// Each part is created and attached through addElement, which hands back the same instance
		// so it can be stored in its field.
		_block = addElement<VehiclePartSmartBlock>(new VehiclePartSmartBlock());
		_port1 = addElement<VehiclePartPort1>(new VehiclePartPort1());
		_port2 = addElement<VehiclePartPort2>(new VehiclePartPort2());
		_port3 = addElement<VehiclePartPort3>(new VehiclePartPort3());
		_port4 = addElement<VehiclePartPort4>(new VehiclePartPort4());
		_port5 = addElement<VehiclePartPort5>(new VehiclePartPort5());
		_port6 = addElement<VehiclePartPort6>(new VehiclePartPort6());
		_port7 = addElement<VehiclePartPort7>(new VehiclePartPort7());
		_port8 = addElement<VehiclePartPort8>(new VehiclePartPort8());
		_port9 = addElement<VehiclePartPort9>(new VehiclePartPort9());
		// The -1 and 1 arguments pick the left and right side; the same pair is used for treads
		// and side bolts.
		_sidePortLeft = addElement<VehiclePartSidePort>(new VehiclePartSidePort(-1));
		_sidePortRight = addElement<VehiclePartSidePort>(new VehiclePartSidePort(1));
		_sideTreadLeft = addElement<VehiclePartTread>(new VehiclePartTread(-1));
		_sideTreadRight = addElement<VehiclePartTread>(new VehiclePartTread(1));
		// Treads begin hidden so attachTread can slide one in later; no other part is hidden here.
		_sideTreadLeft.visible = false;
		_sideTreadRight.visible = false;
		_port1Bolt = addElement<VehiclePartBoltPort1>(new VehiclePartBoltPort1());
		_port2Bolt = addElement<VehiclePartBoltPort2>(new VehiclePartBoltPort2());
		_port3Bolt = addElement<VehiclePartBoltPort3>(new VehiclePartBoltPort3());
		_port4Bolt = addElement<VehiclePartBoltPort4>(new VehiclePartBoltPort4());
		_port5Bolt = addElement<VehiclePartBoltPort5>(new VehiclePartBoltPort5());
		_port6Bolt = addElement<VehiclePartBoltPort6>(new VehiclePartBoltPort6());
		_port7Bolt = addElement<VehiclePartBoltPort7>(new VehiclePartBoltPort7());
		_port8Bolt = addElement<VehiclePartBoltPort8>(new VehiclePartBoltPort8());
		_sidePortLeftBolt = addElement<VehiclePartBoltSide>(new VehiclePartBoltSide(-1));
		_sidePortRightBolt = addElement<VehiclePartBoltSide>(new VehiclePartBoltSide(1));
		// The spark effect is loaded at scale 0, so it stays invisible until _setSparkFX or
		// playCompletionAnimation gives it a size.
		_sparkFX = addElement(new SpineAnimatedElement(new ElementProp
		{
			asset = "Prefabs/FX/BlueprintsFX",
			scale = 0f
		}));
		// Layer 9 is set after all children are added, then every part is typed as a truck so the
		// vehicle starts in a consistent state.
		layer = 9;
		setAll(CHASSIS_ITEM.TRUCK);
	}

	public override void dispose()
	{
		// The base element is disposed first, then the part references are cleared; _sparkFX is
		// readonly and so keeps its reference.
		base.dispose();
		_tween = null;
		_block = null;
		_port1 = null;
		_port2 = null;
		_port3 = null;
		_port4 = null;
		_port5 = null;
		_port6 = null;
		_port7 = null;
		_port8 = null;
		_port9 = null;
		_sidePortLeft = null;
		_sidePortRight = null;
		_sideTreadLeft = null;
		_sideTreadRight = null;
		_port1Bolt = null;
		_port2Bolt = null;
		_port3Bolt = null;
		_port4Bolt = null;
		_port5Bolt = null;
		_port6Bolt = null;
		_port7Bolt = null;
		_port8Bolt = null;
		_sidePortLeftBolt = null;
		_sidePortRightBolt = null;
	}

	/// <summary>
	/// Gives the same type to every port, side port and bolt, passing pType as both the part type
	/// and the body type, so no part depends on the old body; treads are not touched.
	/// </summary>
	public void setAll(CHASSIS_ITEM pType)
	{
		_port9.setType(pType, pType);
		_port1.setType(pType, pType);
		_port2.setType(pType, pType);
		_port3.setType(pType, pType);
		_port4.setType(pType, pType);
		_port5.setType(pType, pType);
		_port6.setType(pType, pType);
		_port7.setType(pType, pType);
		_port8.setType(pType, pType);
		_sidePortLeft.setType(pType, pType);
		_sidePortRight.setType(pType, pType);
		_port1Bolt.setType(pType, pType);
		_port2Bolt.setType(pType, pType);
		_port3Bolt.setType(pType, pType);
		_port4Bolt.setType(pType, pType);
		_port5Bolt.setType(pType, pType);
		_port6Bolt.setType(pType, pType);
		_port7Bolt.setType(pType, pType);
		_port8Bolt.setType(pType, pType);
		_sidePortLeftBolt.setType(pType, pType);
		_sidePortRightBolt.setType(pType, pType);
	}

	/// <summary>
	/// Changes the type of one port and its bolt, laying them out for the body type _port9 holds
	/// before the call; CHASSIS and any other value change nothing.
	/// </summary>
	public void setPort(CHASSIS_SENDER pPort, CHASSIS_ITEM pType)
	{
		switch (pPort)
		{
		case CHASSIS_SENDER.PORT_1:
			_port1.setType(pType, _port9.currentType);
			_port1Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_2:
			_port2.setType(pType, _port9.currentType);
			_port2Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_3:
			_port3.setType(pType, _port9.currentType);
			_port3Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_4:
			_port4.setType(pType, _port9.currentType);
			_port4Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_5:
			_port5.setType(pType, _port9.currentType);
			_port5Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_6:
			_port6.setType(pType, _port9.currentType);
			_port6Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_7:
			_port7.setType(pType, _port9.currentType);
			_port7Bolt.setType(pType, _port9.currentType);
			break;
		case CHASSIS_SENDER.PORT_8:
			_port8.setType(pType, _port9.currentType);
			_port8Bolt.setType(pType, _port9.currentType);
			break;
		// For the body port the second argument is its own type before the change, and the other
		// ports keep their old layout until updatePositionsOnBody is called.
		case CHASSIS_SENDER.PORT_9:
			_port9.setType(pType, _port9.currentType);
			break;
		}
	}

	/// <summary>
	/// Shows a part as a preview near its connected point; pOverrideVisible lets a part that is
	/// already visible be replaced, otherwise an occupied port is left alone.
	/// </summary>
	public void suggestPiece(CHASSIS_SENDER pPort, CHASSIS_ITEM pType, bool pOverrideVisible = false)
	{
		// A part that is still sliding out after removePiece counts as visible until its tween
		// completes, so a suggestion during that time is ignored.
		if (!pOverrideVisible && isPortVisible(pPort))
		{
			return;
		}
		// The type is set before any animation so the preview shows the new part; for CHASSIS
		// setPort does nothing and only suggestBlock runs.
		setPort(pPort, pType);
		switch (pPort)
		{
		case CHASSIS_SENDER.CHASSIS:
			suggestBlock();
			break;
		case CHASSIS_SENDER.PORT_1:
			// The bolt is hidden so the preview shows a loose part; ports five to nine leave their
			// bolts as they are.
			_port1Bolt.setVisible(false);
			_port1.setVisible(true);
			// The part is reset to its connected point and then pushed 50 units along x, so the
			// slam-in starts from a known offset no matter where the part was before.
			_port1.pos.toPoint(_port1.connectedPos);
			_port1.x += 50f;
			WMTweenUtils.easeSlamInFromDir(_port1, _tween, TWEEN_DIR.RIGHT, 0f, true);
			break;
		case CHASSIS_SENDER.PORT_2:
			_port2Bolt.setVisible(false);
			_port2.setVisible(true);
			_port2.pos.toPoint(_port2.connectedPos);
			_port2.x -= 50f;
			WMTweenUtils.easeSlamInFromDir(_port2, _tween, TWEEN_DIR.LEFT, 0f, true);
			break;
		case CHASSIS_SENDER.PORT_3:
			_port3Bolt.setVisible(false);
			_port3.setVisible(true);
			_port3.pos.toPoint(_port3.connectedPos);
			_port3.x += 50f;
			WMTweenUtils.easeSlamInFromDir(_port3, _tween, TWEEN_DIR.RIGHT, 0f, true);
			break;
		case CHASSIS_SENDER.PORT_4:
			_port4Bolt.setVisible(false);
			_port4.setVisible(true);
			_port4.pos.toPoint(_port4.connectedPos);
			_port4.x -= 50f;
			WMTweenUtils.easeSlamInFromDir(_port4, _tween, TWEEN_DIR.LEFT, 0f, true);
			break;
		case CHASSIS_SENDER.PORT_5:
			_port5.setVisible(true);
			_port5.pos.toPoint(_port5.connectedPos);
			// Port five is pushed 350 units out on z, then tweened over 0.3 seconds to 60 units
			// past its connected z, so the preview stops short of its seat; for connectedPos.z 100
			// it goes 450 to 160.
			_port5.z += 350f;
			_tween.tween(_port5, 0.3f, new Dictionary<string, float> {
			{
				"z",
				_port5.connectedPos.z + 60f
			} }, true, EASE.IN, 0f, string.Empty);
			break;
		case CHASSIS_SENDER.PORT_6:
			_port6.setVisible(true);
			_port6.pos.toPoint(_port6.connectedPos);
			_port6.z -= 300f;
			// Port six mirrors port five on the other z side: 300 units out and stopping 50 units
			// short of its connected z.
			_tween.tween(_port6, 0.3f, new Dictionary<string, float> {
			{
				"z",
				_port6.connectedPos.z - 50f
			} }, true, EASE.IN, 0f, string.Empty);
			break;
		case CHASSIS_SENDER.PORT_7:
			_port7.setVisible(true);
			_port7.pos.toPoint(_port7.connectedPos);
			_port7.y -= 60f;
			WMTweenUtils.easeSlamInFromDir(_port7, _tween, TWEEN_DIR.TOP, 0f, true);
			break;
		case CHASSIS_SENDER.PORT_8:
			_port8.setVisible(true);
			_port8.pos.toPoint(_port8.connectedPos);
			_port8.y -= 45f;
			WMTweenUtils.easeSlamInFromDir(_port8, _tween, TWEEN_DIR.TOP, 0f, true);
			break;
		case CHASSIS_SENDER.PORT_9:
			_port9.setVisible(true);
			// The body port's alpha is set to 0 and it is raised 100 units before sliding in from
			// the top.
			_port9.alpha = 0f;
			_port9.pos.toPoint(_port9.connectedPos);
			_port9.y -= 100f;
			WMTweenUtils.easeSlamInFromDir(_port9, _tween, TWEEN_DIR.TOP, 0f, true);
			break;
		}
	}

	/// <summary>
	/// Slides a visible part out and hides it only when the tween completes; a part that is already
	/// hidden is left alone.
	/// </summary>
	public void removePiece(CHASSIS_SENDER pPort)
	{
		// The chassis block is handled before the switch and returns early, since it has no bolt.
		if (pPort == CHASSIS_SENDER.CHASSIS)
		{
			if (!_block.visible)
			{
				return;
			}
			WMTweenUtils.easeSlideOutToDir(_block, _tween, TWEEN_DIR.TOP, 0f).onComplete(delegate
			{
				_block.setVisible(false);
			});
			return;
		}
		switch (pPort)
		{
		case CHASSIS_SENDER.PORT_1:
			if (!_port1.visible)
			{
				break;
			}
			// The bolt vanishes at once while the port itself stays visible until its exit tween
			// finishes.
			_port1Bolt.setVisible(false);
			WMTweenUtils.easeSlideOutToDir(_port1, _tween, TWEEN_DIR.RIGHT, 0f).onComplete(delegate
			{
				_port1.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_2:
			if (!_port2.visible)
			{
				break;
			}
			_port2Bolt.setVisible(false);
			WMTweenUtils.easeSlideOutToDir(_port2, _tween, TWEEN_DIR.LEFT, 0f).onComplete(delegate
			{
				_port2.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_3:
			if (!_port3.visible)
			{
				break;
			}
			_port3Bolt.setVisible(false);
			WMTweenUtils.easeSlideOutToDir(_port3, _tween, TWEEN_DIR.RIGHT, 0f).onComplete(delegate
			{
				_port3.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_4:
			if (!_port4.visible)
			{
				break;
			}
			_port4Bolt.setVisible(false);
			WMTweenUtils.easeSlideOutToDir(_port4, _tween, TWEEN_DIR.LEFT, 0f).onComplete(delegate
			{
				_port4.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_5:
			if (!_port5.visible)
			{
				break;
			}
			_port5Bolt.setVisible(false);
			// Ports five and six leave along z, 1000 units past their connected point over 0.5
			// seconds, instead of using a slide helper.
			_tween.tween(_port5, 0.5f, new Dictionary<string, float> {
			{
				"z",
				_port5.connectedPos.z + 1000f
			} }, true, EASE.IN, 0f, string.Empty).onComplete(delegate
			{
				_port5.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_6:
			if (!_port6.visible)
			{
				break;
			}
			_port6Bolt.setVisible(false);
			_tween.tween(_port6, 0.5f, new Dictionary<string, float> {
			{
				"z",
				_port6.connectedPos.z - 1000f
			} }, true, EASE.IN, 0f, string.Empty).onComplete(delegate
			{
				_port6.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_7:
			if (!_port7.visible)
			{
				break;
			}
			_port7Bolt.setVisible(false);
			WMTweenUtils.easeSlideOutToDir(_port7, _tween, TWEEN_DIR.TOP, 0f).onComplete(delegate
			{
				_port7.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_8:
			if (!_port8.visible)
			{
				break;
			}
			_port8Bolt.setVisible(false);
			WMTweenUtils.easeSlideOutToDir(_port8, _tween, TWEEN_DIR.TOP, 0f).onComplete(delegate
			{
				_port8.setVisible(false);
			});
			break;
		case CHASSIS_SENDER.PORT_9:
			if (!_port9.visible)
			{
				break;
			}
			WMTweenUtils.easeSlideOutToDir(_port9, _tween, TWEEN_DIR.TOP, 0f).onComplete(delegate
			{
				_port9.setVisible(false);
			});
			break;
		}
	}

	/// <summary>
	/// Seats a part on its port; pIsSuggested means suggestPiece already set the type and placed a
	/// preview, so the part tweens from there instead of entering fresh. pCallback is only reached
	/// through _attachBolt, so it never runs for the body port or when pConnectBolt is false.
	/// </summary>
	public void connectPiece(CHASSIS_SENDER pPort, CHASSIS_ITEM pType, bool pIsSuggested, Action pCallback = null, bool pConnectBolt = true, bool pUseColored = false, bool pShowSparkFX = true)
	{
		// The chassis block gets no spark, bolt or sound, because this branch returns before them.
		if (pPort == CHASSIS_SENDER.CHASSIS)
		{
			_block.setVisible(true);
			if (pIsSuggested)
			{
				_block.tweenToConnectedPos(_tween);
			}
			else
			{
				// Snapping to the connected point first gives the slam-in a fixed place to start
				// from.
				_block.pos.toPoint(_block.connectedPos);
				WMTweenUtils.easeSlamInFromDir(_block, _tween, TWEEN_DIR.TOP, 0f, true);
			}
			return;
		}
		// The type is only set here for a direct connection; a suggested part already has it from
		// suggestPiece.
		if (!pIsSuggested)
		{
			setPort(pPort, pType);
		}
		// The spark is placed for this port and type before the bolt starts, because _attachBolt
		// plays it when its first tween completes.
		_setSparkFX(pPort, pType);
		switch (pPort)
		{
		case CHASSIS_SENDER.PORT_1:
			_port1.setVisible(true);
			if (pIsSuggested)
			{
				_port1.tweenToConnectedPos(_tween);
			}
			else
			{
				WMTweenUtils.easeSlamInFromDir(_port1, _tween, TWEEN_DIR.RIGHT, 0f, true);
			}
			// With pConnectBolt false the part is seated without a bolt, and attachPortBolt can
			// add the bolt later with the same settings.
			if (pConnectBolt)
			{
				_attachBolt(_port1Bolt, pType, pUseColored, "x", "rotationX", -1, -1, null, pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_2:
			_port2.setVisible(true);
			if (pIsSuggested)
			{
				_port2.tweenToConnectedPos(_tween);
			}
			else
			{
				WMTweenUtils.easeSlamInFromDir(_port2, _tween, TWEEN_DIR.LEFT, 0f, true);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port2Bolt, pType, pUseColored, "x", "rotationX", 1, -1, null, pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_3:
			_port3.setVisible(true);
			if (pIsSuggested)
			{
				_port3.tweenToConnectedPos(_tween);
			}
			else
			{
				WMTweenUtils.easeSlamInFromDir(_port3, _tween, TWEEN_DIR.RIGHT, 0f, true);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port3Bolt, pType, pUseColored, "x", "rotationX", -1, -1, null, pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_4:
			_port4.setVisible(true);
			if (pIsSuggested)
			{
				_port4.tweenToConnectedPos(_tween);
			}
			else
			{
				WMTweenUtils.easeSlamInFromDir(_port4, _tween, TWEEN_DIR.LEFT, 0f, true);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port4Bolt, pType, pUseColored, "x", "rotationX", 1, 1, null, pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_5:
			_port5.setVisible(true);
			if (pIsSuggested)
			{
				_port5.tweenToConnectedPos(_tween);
			}
			else
			{
				// A direct connection on port five starts 300 units out on z and tweens to exactly
				// its connected z over 0.3 seconds, unlike the preview which stops short.
				_port5.z += 300f;
				_tween.tween(_port5, 0.3f, new Dictionary<string, float> {
				{
					"z",
					_port5.connectedPos.z
				} }, true, EASE.IN, 0f, string.Empty);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port5Bolt, pType, pUseColored, "z", "rotationX", -1, 1, null, pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_6:
			_port6.setVisible(true);
			if (pIsSuggested)
			{
				_port6.tweenToConnectedPos(_tween);
			}
			else
			{
				_port6.z -= 300f;
				_tween.tween(_port6, 0.3f, new Dictionary<string, float> {
				{
					"z",
					_port6.connectedPos.z
				} }, true, EASE.IN, 0f, string.Empty);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port6Bolt, pType, pUseColored, "z", "rotationX", 1, -1, null, pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_7:
			_port7.setVisible(true);
			if (pIsSuggested)
			{
				_port7.tweenToConnectedPos(_tween);
			}
			else
			{
				WMTweenUtils.easeSlamInFromDir(_port7, _tween, TWEEN_DIR.TOP, 0f, true);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port7Bolt, pType, pUseColored, "y", "rotationY", 1, -1, "spark_top_short", pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_8:
			_port8.setVisible(true);
			if (pIsSuggested)
			{
				_port8.tweenToConnectedPos(_tween);
			}
			else
			{
				// Port eight slides in from the top, while the other ports here slam in.
				WMTweenUtils.easeSlideInFromDir(_port8, _tween, TWEEN_DIR.TOP, 0f, true);
			}
			if (pConnectBolt)
			{
				_attachBolt(_port8Bolt, pType, pUseColored, "y", "rotationY", 1, -1, "spark_top_short", pCallback, pShowSparkFX);
			}
			break;
		case CHASSIS_SENDER.PORT_9:
			_port9.setVisible(true);
			if (pIsSuggested)
			{
				_port9.tweenToConnectedPos(_tween);
			}
			else
			{
				WMTweenUtils.easeSlamInFromDir(_port9, _tween, TWEEN_DIR.TOP, 0f, true);
			}
			// The body port has no bolt, so the spark positioned by _setSparkFX is hidden again.
			_sparkFX.scale = 0f;
			break;
		}
		// Sound is chosen by port and type; combinations with no clip return null and play
		// nothing.
		var pieceSFX = _getPieceSFX(pPort, pType);
		if (pieceSFX != null)
		{
			SoltaRa.instance.sound.playClip(pieceSFX, 1f, true, false, false, 1f);
		}
	}

	/// <summary>
	/// Reports whether the part on a port is shown, using the block for CHASSIS; any other sender
	/// gives false.
	/// </summary>
	public bool isPortVisible(CHASSIS_SENDER pPort)
	{
		switch (pPort)
		{
		case CHASSIS_SENDER.CHASSIS:
			if (_block.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_1:
			if (_port1.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_2:
			if (_port2.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_3:
			if (_port3.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_4:
			if (_port4.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_5:
			if (_port5.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_6:
			if (_port6.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_7:
			if (_port7.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_8:
			if (_port8.visible)
			{
				return true;
			}
			break;
		case CHASSIS_SENDER.PORT_9:
			if (_port9.visible)
			{
				return true;
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Types both side ports and their bolts with a NONE body and slides them in from their own
	/// sides.
	/// </summary>
	public void attachSidePieces(CHASSIS_ITEM pType)
	{
		_sidePortLeft.setType(pType, CHASSIS_ITEM.NONE);
		_sidePortRight.setType(pType, CHASSIS_ITEM.NONE);
		_sidePortLeftBolt.setType(pType, CHASSIS_ITEM.NONE);
		_sidePortRightBolt.setType(pType, CHASSIS_ITEM.NONE);
		WMTweenUtils.easeSlideInFromDir(_sidePortLeft, _tween, TWEEN_DIR.LEFT, 0f, true);
		WMTweenUtils.easeSlideInFromDir(_sidePortRight, _tween, TWEEN_DIR.RIGHT, 0f, true);
		// The bolts use a 0.5 delay argument, so they follow the side ports in rather than moving
		// with them.
		WMTweenUtils.easeSlideInFromDir(_sidePortLeftBolt, _tween, TWEEN_DIR.LEFT, 0.5f, true);
		WMTweenUtils.easeSlideInFromDir(_sidePortRightBolt, _tween, TWEEN_DIR.RIGHT, 0.5f, true);
	}

	/// <summary>
	/// A side of 0 or more means the right tread and a negative side the left, so 0 counts as
	/// right.
	/// </summary>
	public void attachTread(int pSide, CHASSIS_ITEM pType)
	{
		// The type is set before the tread becomes visible so it slides in already showing the new
		// part.
		if (pSide >= 0)
		{
			_sideTreadRight.setType(pType, CHASSIS_ITEM.NONE);
			_sideTreadRight.visible = true;
			WMTweenUtils.easeSlideInFromDir(_sideTreadRight, _tween, TWEEN_DIR.RIGHT, 0f, true);
		}
		else
		{
			_sideTreadLeft.setType(pType, CHASSIS_ITEM.NONE);
			_sideTreadLeft.visible = true;
			WMTweenUtils.easeSlideInFromDir(_sideTreadLeft, _tween, TWEEN_DIR.LEFT, 0f, true);
		}
	}

	/// <summary>
	/// Uses the same side rule as attachTread; a tread that is hidden is left alone, and one
	/// sliding out is hidden only when its tween completes.
	/// </summary>
	public void removeTread(int pSide)
	{
		if (pSide >= 0)
		{
			if (_sideTreadRight.visible)
			{
				WMTweenUtils.easeSlideOutToDir(_sideTreadRight, _tween, TWEEN_DIR.RIGHT, 0f).onComplete(delegate
				{
					_sideTreadRight.visible = false;
				});
			}
		}
		else if (_sideTreadLeft.visible)
		{
			WMTweenUtils.easeSlideOutToDir(_sideTreadLeft, _tween, TWEEN_DIR.LEFT, 0f).onComplete(delegate
			{
				_sideTreadLeft.visible = false;
			});
		}
	}

	/// <summary>
	/// The body type is whatever the body port holds, even while that port is hidden.
	/// </summary>
	public CHASSIS_ITEM getCurrentBody()
	{
		return _port9.currentType;
	}

	/// <summary>
	/// Flies a bolt in along one axis and spins it into place in two tweens, plays the spark
	/// between them and calls pCallback one second after the spin ends. pSetup picks which side the
	/// bolt comes from, and pRotDirection sets the spin direction.
	/// </summary>
	protected void _attachBolt(VehiclePartBolt pBolt, CHASSIS_ITEM pType, bool pUseColored, string pTransformAxis, string pRotAxis, int pSetup = 1, int pRotDirection = 1, string pFXAnimation = null, Action pCallback = null, bool pShowSparkFX = true)
	{
		// The six tests are joined with and, so the method logs and returns only when the move
		// axis and the rotation name are both outside their lists.
		if (pTransformAxis != "x" && pTransformAxis != "y" && pTransformAxis != "z" && pRotAxis != "rotationX" && pRotAxis != "rotationY" && pRotAxis != "rotationZ")
		{
			Debug.Log("[Vehicle3DBase](_attachBolt) Invalid axis parameter(s) given");
			return;
		}
		pBolt.setUseColoredBolt(pUseColored);
		// The bolt is laid out for the current body type, so a body change made after this call
		// needs updatePositionsOnBody.
		pBolt.setType(pType, _port9.currentType);
		var num = 0f;
		pBolt.setVisible(true);
		// Alpha is set to 0 before the bolt is moved away from its seat.
		pBolt.alpha = 0f;
		switch (pTransformAxis)
		{
		case "x":
			// The bolt is pushed 1000 units from where it is now, not from its connected point;
			// pSetup -1 sends it 1000 units the positive way, and num keeps the connected
			// coordinate as the goal.
			pBolt.x -= pSetup * 1000;
			num = pBolt.connectedPos.x;
			break;
		case "y":
			pBolt.y -= pSetup * 1000;
			num = pBolt.connectedPos.y;
			break;
		case "z":
			pBolt.z -= pSetup * 1000;
			num = pBolt.connectedPos.z;
			break;
		}
		// The first tween stops 50 units short of the seat on the incoming side; with pSetup -1
		// and connected x 20 it goes to 70. Its completion plays the given spark animation or
		// spark_side_short, unless pShowSparkFX is false.
		_tween.tween(pBolt, 0.5f, new Dictionary<string, float> { [pTransformAxis] = num - pSetup * 50 }, true, EASE.IN, 0f, string.Empty).onComplete(delegate
		{
			if (pShowSparkFX)
			{
				_sparkFX.setAnimation(0, pFXAnimation ?? "spark_side_short", 1f, false, true);
			}
		});
		// The second tween carries the bolt the last stretch to its seat and turns it to 420
		// degrees times pRotDirection, more than a full turn, so -1 ends at -420.
		_tween.tween(pBolt, 0.8f, new Dictionary<string, float>
		{
			[pTransformAxis] = num,
			[pRotAxis] = pRotDirection * 420
		}, false, EASE.IN, 0.2f, string.Empty).onComplete(delegate
		{
			// The callback runs from a one-second timer after the spin, so callers hear back only
			// once the bolt has settled.
			_tween.timer(1f, 0f).onComplete(pCallback);
		});
	}

	/// <summary>
	/// Bolts a port with the same axis, side, spin and spark settings connectPiece uses; CHASSIS
	/// and the body port have no bolt, do nothing and never call pCallback.
	/// </summary>
	public void attachPortBolt(CHASSIS_SENDER pSender, CHASSIS_ITEM pType, bool pUseColored = true, Action pCallback = null, bool pShowSparkFX = true)
	{
		switch (pSender)
		{
		case CHASSIS_SENDER.PORT_1:
			_attachBolt(_port1Bolt, pType, pUseColored, "x", "rotationX", -1, -1, null, pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_2:
			_attachBolt(_port2Bolt, pType, pUseColored, "x", "rotationX", 1, -1, null, pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_3:
			_attachBolt(_port3Bolt, pType, pUseColored, "x", "rotationX", -1, -1, null, pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_4:
			_attachBolt(_port4Bolt, pType, pUseColored, "x", "rotationX", 1, 1, null, pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_5:
			_attachBolt(_port5Bolt, pType, pUseColored, "z", "rotationX", -1, 1, null, pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_6:
			_attachBolt(_port6Bolt, pType, pUseColored, "z", "rotationX", 1, -1, null, pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_7:
			_attachBolt(_port7Bolt, pType, pUseColored, "y", "rotationY", 1, -1, "spark_top_short", pCallback, pShowSparkFX);
			break;
		case CHASSIS_SENDER.PORT_8:
			_attachBolt(_port8Bolt, pType, pUseColored, "y", "rotationY", 1, -1, "spark_top_short", pCallback, pShowSparkFX);
			break;
		}
	}

	public void suggestBlock()
	{
		// The vehicle itself is set back to y 0 and the block then slams in from the top.
		y = 0f;
		_block.setVisible(true);
		WMTweenUtils.easeSlamInFromDir(_block, _tween, TWEEN_DIR.TOP, 0f, true);
	}

	public void connectBlock()
	{
		_block.setVisible(true);
		// Lifts the whole vehicle, not just the block, to y 75 over 0.15 seconds; suggestBlock
		// sets it back to 0.
		_tween.tween(this, 0.15f, new WMDictionary<string, float>
		{
			{"y", 75f}
		}, true, EASE.LINEAR, 0f, string.Empty);
	}

	/// <summary>
	/// Hides only the bolt of ports one to eight and leaves the port part shown.
	/// </summary>
	public void setBoltInvisible(CHASSIS_SENDER pPort)
	{
		switch (pPort)
		{
		case CHASSIS_SENDER.PORT_1:
			_port1Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_2:
			_port2Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_3:
			_port3Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_4:
			_port4Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_5:
			_port5Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_6:
			_port6Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_7:
			_port7Bolt.setVisible(false);
			break;
		case CHASSIS_SENDER.PORT_8:
			_port8Bolt.setVisible(false);
			break;
		}
	}

	/// <summary>
	/// Covers every part including treads and side bolts, unlike setAll which leaves the treads
	/// out; it is virtual so subclasses can add their own parts.
	/// </summary>
	public virtual void setAllVisible(bool pVisible)
	{
		_block.setVisible(pVisible);
		_port1.setVisible(pVisible);
		_port2.setVisible(pVisible);
		_port3.setVisible(pVisible);
		_port4.setVisible(pVisible);
		_port5.setVisible(pVisible);
		_port6.setVisible(pVisible);
		_port7.setVisible(pVisible);
		_port8.setVisible(pVisible);
		_port9.setVisible(pVisible);
		_sidePortLeft.setVisible(pVisible);
		_sidePortRight.setVisible(pVisible);
		_sideTreadLeft.setVisible(pVisible);
		_sideTreadRight.setVisible(pVisible);
		_port1Bolt.setVisible(pVisible);
		_port2Bolt.setVisible(pVisible);
		_port3Bolt.setVisible(pVisible);
		_port4Bolt.setVisible(pVisible);
		_port5Bolt.setVisible(pVisible);
		_port6Bolt.setVisible(pVisible);
		_port7Bolt.setVisible(pVisible);
		_port8Bolt.setVisible(pVisible);
		_sidePortLeftBolt.setVisible(pVisible);
		_sidePortRightBolt.setVisible(pVisible);
	}

	public void playCompletionAnimation()
	{
		// Moves the shared spark to a fixed spot, turns it and gives it scale 0.4 to play the
		// reward animation.
		_sparkFX.pos.to(150f, -15f, -120f);
		_sparkFX.rotationY = -130f;
		_sparkFX.scale = 0.4f;
		_sparkFX.setAnimation(0, "reward", 1f, true, true);
	}

	/// <summary>
	/// Chooses the clip path for a port and type; ports one to four share clips, and any
	/// combination not listed, such as a bulldozer on port five, CHASSIS or NONE, gives null.
	/// </summary>
	private string _getPieceSFX(CHASSIS_SENDER pPort, CHASSIS_ITEM pType)
	{
		switch (pPort)
		{
		case CHASSIS_SENDER.PORT_1:
		case CHASSIS_SENDER.PORT_2:
		case CHASSIS_SENDER.PORT_3:
		case CHASSIS_SENDER.PORT_4:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				return "Sound/sfx/SFX_APP_32";
			case CHASSIS_ITEM.BULLDOZER:
				return "Sound/sfx/SFX_APP_33";
			case CHASSIS_ITEM.TRUCK:
				return "Sound/sfx/SFX_APP_32";
			}
			break;
		// Port five has no bulldozer clip, matching _setSparkFX, which hides the spark for that
		// case.
		case CHASSIS_SENDER.PORT_5:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				return "Sound/sfx/SFX_APP_41";
			case CHASSIS_ITEM.TRUCK:
				return "Sound/sfx/SFX_APP_42";
			}
			break;
		case CHASSIS_SENDER.PORT_6:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				return "Sound/sfx/SFX_APP_39";
			case CHASSIS_ITEM.BULLDOZER:
				return "Sound/sfx/SFX_APP_40";
			case CHASSIS_ITEM.TRUCK:
				return "Sound/sfx/SFX_APP_39";
			}
			break;
		case CHASSIS_SENDER.PORT_7:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				return "Sound/sfx/SFX_APP_35";
			case CHASSIS_ITEM.BULLDOZER:
				return "Sound/sfx/SFX_APP_36";
			case CHASSIS_ITEM.TRUCK:
				return "Sound/sfx/SFX_APP_38";
			}
			break;
		case CHASSIS_SENDER.PORT_8:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				return "Sound/sfx/SFX_APP_41";
			case CHASSIS_ITEM.BULLDOZER:
				return "Sound/sfx/SFX_APP_44";
			case CHASSIS_ITEM.TRUCK:
				return "Sound/sfx/SFX_APP_45";
			}
			break;
		case CHASSIS_SENDER.PORT_9:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				return "Sound/sfx/SFX_APP_29";
			case CHASSIS_ITEM.BULLDOZER:
				return "Sound/sfx/SFX_APP_30";
			case CHASSIS_ITEM.TRUCK:
				return "Sound/sfx/SFX_APP_31";
			}
			break;
		}
		return null;
	}

	private void _setSparkFX(CHASSIS_SENDER pPort, CHASSIS_ITEM pType)
	{
		// A base scale of 0.1 is set first, so a type with no case here keeps that size and the
		// spark's last position.
		_sparkFX.scale = 0.1f;
		switch (pPort)
		{
		case CHASSIS_SENDER.PORT_1:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.pos.to(89f, -26f, 71f);
				_sparkFX.rotationY = -50f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(82f, -33f, 71f);
				_sparkFX.rotationY = -50f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(82f, -32f, 70f);
				_sparkFX.rotationY = -50f;
				_sparkFX.scaleX = 0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_2:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				// Ports two, four and six use a negative scaleX to mirror the spark for the other
				// side, while each type gets its own spot because the parts differ in size.
				_sparkFX.pos.to(-96f, -34f, 73f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(-80f, -47f, 81f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(-87f, -41f, 71f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_3:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.pos.to(96f, -31f, -96f);
				_sparkFX.rotationY = -50f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(75f, -33f, -94f);
				_sparkFX.rotationY = -50f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(79f, -35f, -93f);
				_sparkFX.rotationY = -50f;
				_sparkFX.scaleX = 0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_4:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.pos.to(-92f, -31f, -96f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(-74f, -39f, -90f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(-72f, -32f, -98f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_5:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.scaleX = 0.1f;
				_sparkFX.rotationY = 60f;
				_sparkFX.pos.to(-13f, -45f, 182f);
				break;
			case CHASSIS_ITEM.BULLDOZER:
				// A bulldozer on port five gets no spark, since scale 0 hides the effect.
				_sparkFX.scale = 0f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(17f, -35f, 187f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = 0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_6:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.pos.to(29f, -55f, -170f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(-21f, -45f, -165f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(-15f, -32f, -150f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = -0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_7:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.pos.to(31f, -89f, 115f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(40f, -91f, 81f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(42f, -99f, 109f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = 0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_8:
			switch (pType)
			{
			case CHASSIS_ITEM.CAR:
				_sparkFX.pos.to(-27f, -100f, -79f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.BULLDOZER:
				_sparkFX.pos.to(-21f, -95f, -79f);
				_sparkFX.rotationY = 28f;
				_sparkFX.scaleX = 0.1f;
				break;
			case CHASSIS_ITEM.TRUCK:
				_sparkFX.pos.to(-25f, -99f, -81f);
				_sparkFX.rotationY = 60f;
				_sparkFX.scaleX = 0.1f;
				break;
			}
			break;
		case CHASSIS_SENDER.PORT_9:
			// The body port never shows the spark.
			_sparkFX.scale = 0f;
			break;
		}
	}

	/// <summary>
	/// Every port and bolt keeps its own current part type, laid out for pType.
	/// </summary>
	public void updatePositionsOnBody(CHASSIS_ITEM pType)
	{
		// Call this after the body type changes, for example after setPort on the body port,
		// because setPort re-lays out only the part it changes.
		_port1.setType(_port1.currentType, pType);
		_port2.setType(_port2.currentType, pType);
		_port3.setType(_port3.currentType, pType);
		_port4.setType(_port4.currentType, pType);
		_port5.setType(_port5.currentType, pType);
		_port6.setType(_port6.currentType, pType);
		_port7.setType(_port7.currentType, pType);
		_port8.setType(_port8.currentType, pType);
		_port9.setType(_port9.currentType, pType);
		// Each bolt takes its port's type, not its own, so after this call a bolt matches the part
		// it holds; side ports, side bolts and treads are not re-laid out here.
		_port1Bolt.setType(_port1.currentType, pType);
		_port2Bolt.setType(_port2.currentType, pType);
		_port3Bolt.setType(_port3.currentType, pType);
		_port4Bolt.setType(_port4.currentType, pType);
		_port5Bolt.setType(_port5.currentType, pType);
		_port6Bolt.setType(_port6.currentType, pType);
		_port7Bolt.setType(_port7.currentType, pType);
		_port8Bolt.setType(_port8.currentType, pType);
	}

	public CHASSIS_ITEM getTallestWheelType()
	{
		// Ranks the wheel ports one to four as car 1, bulldozer 2 and truck 3 and keeps the
		// highest; car, truck, NONE and bulldozer give 3, so truck.
		var array = new VehiclePartPortItem[4] { _port1, _port2, _port3, _port4 };
		var num = 0;
		foreach (var vehiclePartPortItem in array)
		{
			switch (vehiclePartPortItem.currentType)
			{
			case CHASSIS_ITEM.CAR:
				if (num < 1)
				{
					num = 1;
				}
				break;
			case CHASSIS_ITEM.BULLDOZER:
				if (num < 2)
				{
					num = 2;
				}
				break;
			case CHASSIS_ITEM.TRUCK:
				if (num < 3)
				{
					num = 3;
				}
				break;
			}
		}
		// If none of the four holds a ranked type the count stays 0 and car is returned, same as
		// for a rank of 1; visibility is not checked.
		return num switch
		{
			2 => CHASSIS_ITEM.BULLDOZER,
			3 => CHASSIS_ITEM.TRUCK,
			_ => CHASSIS_ITEM.CAR,
		};
	}

	/// <summary>
	/// True only when the port holds that type and is visible, so a part still sliding out after
	/// removePiece counts as connected; CHASSIS and other senders give false.
	/// </summary>
	public bool isPieceConnected(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem)
	{
		return pSender switch
		{
			CHASSIS_SENDER.PORT_1 => _port1.currentType == pItem && _port1.visible,
			CHASSIS_SENDER.PORT_2 => _port2.currentType == pItem && _port2.visible,
			CHASSIS_SENDER.PORT_3 => _port3.currentType == pItem && _port3.visible,
			CHASSIS_SENDER.PORT_4 => _port4.currentType == pItem && _port4.visible,
			CHASSIS_SENDER.PORT_5 => _port5.currentType == pItem && _port5.visible,
			CHASSIS_SENDER.PORT_6 => _port6.currentType == pItem && _port6.visible,
			CHASSIS_SENDER.PORT_7 => _port7.currentType == pItem && _port7.visible,
			CHASSIS_SENDER.PORT_8 => _port8.currentType == pItem && _port8.visible,
			CHASSIS_SENDER.PORT_9 => _port9.currentType == pItem && _port9.visible,
			_ => false,
		};
	}
}
