using UnityEngine;

/// <summary>
/// Custom interface for the Blueprint Selection screen's background.
/// </summary>
public class ScreenBlueprintsBackground : ScreenBase {
    /// <summary>
    /// Creates and initializes an instance of ScreenBlueprintsBackground.
    /// </summary>
    /// <param name="pId">The id that will correspond to the newly created object's SCREEN id</param>
    /// <param name="pParent">Designated transform parent</param>
    /// <param name="pCamera">Camera that renders this screen</param>
    public ScreenBlueprintsBackground( SCREEN pId, Transform pParent, Camera pCamera ) : base( pId, pParent, pCamera ) { }

    /// <summary>
    /// Builds nothing; this screen has no elements of its own.
    /// </summary>
    protected override void _buildScreen() {
    }
}
