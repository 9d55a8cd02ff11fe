// Stand-in for TextMesh Pro (TMPro): the 3D text component, keeping its text and style as values; no glyphs are drawn.
using UnityEngine;

namespace TMPro
{
	public enum TextAlignmentOptions { TopLeft, Left, Center }

	public enum TextContainerAnchors { Left, Middle }

	public class TextContainer
	{
		public TextContainerAnchors anchorPosition = TextContainerAnchors.Middle;
		public bool isAutoFitting;
		public float width = 20f;
		public float height = 5f;
	}

	public struct TMP_CharacterInfo
	{
		public Vector3 topLeft;
		public Vector3 topRight;
	}

	public class TMP_TextInfo
	{
		public int characterCount;
		public TMP_CharacterInfo[] characterInfo;
	}

	public class TextMeshPro : MonoBehaviour
	{
		public string text = string.Empty;
		public float fontSize = 36f;
		public float fontScale = 1f;
		public float lineSpacing;
		public float characterSpacing;
		public Color color = Color.white;
		public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
		public bool enableWordWrapping = true;
		public int sortingOrder;
		public TextContainer textContainer = new TextContainer();

		// Each character advances half an em (fontSize / 10 world units); whitespace has no glyph.
		public TMP_TextInfo GetTextInfo(string pText)
		{
			TMP_TextInfo vInfo = new TMP_TextInfo { characterCount = pText.Length, characterInfo = new TMP_CharacterInfo[pText.Length] };
			float vAdvance = fontSize * fontScale * 0.05f * (1f + characterSpacing / 100f);
			for (int i = 0; i < pText.Length; i++)
			{
				float vLeft = i * vAdvance;
				float vRight = char.IsWhiteSpace(pText[i]) ? vLeft : vLeft + fontSize * fontScale * 0.05f;
				vInfo.characterInfo[i] = new TMP_CharacterInfo { topLeft = new Vector3(vLeft, 0f, 0f), topRight = new Vector3(vRight, 0f, 0f) };
			}
			return vInfo;
		}
	}
}
