/*
 * Property attributes for tagging serialized fields; SpineAttributeBase carries two string
 * settings, dataField and startsWith, both empty unless set.
 */
using UnityEngine;

namespace Spine.Unity
{
    public abstract class SpineAttributeBase : PropertyAttribute
    {
        public string dataField = string.Empty;
        public string startsWith = string.Empty;
    }

    /// <summary>
    /// Derives from PropertyAttribute directly rather than SpineAttributeBase, so it has no
    /// dataField or startsWith; atlasAssetField defaults to an empty string.
    /// </summary>
    public class SpineAtlasRegion : PropertyAttribute
    {
        public string atlasAssetField;
        public SpineAtlasRegion(string atlasAssetField = "")
        {
            this.atlasAssetField = atlasAssetField;
        }
    }
}
