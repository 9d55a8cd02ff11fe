using UnityEngine;

/// <summary>
/// Debug overlay screen.
/// </summary>
public class OverlayDebug : ScreenBase
{

	/// <summary>
	/// Creates and initializes an instance of OverlayDebug.
	/// </summary>
	/// <param name="pId">The id that will correspond to the newly created object's SCREEN id</param>
	/// <param name="pParent">Designated transform parent</param>
	/// <param name="pCamera">Camera that renders this screen</param>
	public OverlayDebug( SCREEN pId, Transform pParent, Camera pCamera ) : base( pId, pParent, pCamera ) { }

	/// <summary>
	/// Removes the click wall and creates the overlay element.
	/// </summary>
	protected override void _buildScreen()
	{
		// The click wall is destroyed and nulled so this overlay never blocks input to the screens
		// beneath it.
		Object.Destroy( _clickWall );
		_clickWall = null;

		// One plain element with default props is the overlay's only content.
		_elementManager.addElement<Element>( new Element( new ElementProp() ) );

		// A zero-time update lays out the new element before the first frame.
		update( 0f );
	}

	/// <summary>
	/// Add screen specific event listeners.
	/// </summary>
	protected override void _addEventListeners()
	{
		base._addEventListeners();

	}

	/// <summary>
	/// Removes listeners added to the dispatch objects.
	/// </summary>
	protected override void _removeEventListeners()
	{
		base._removeEventListeners();

	}

	/// <summary>
	/// Disposes this instance. Called before the object is cleaned up.
	/// </summary>
	public override void dispose()
	{
		base.dispose();

	}
	
}
