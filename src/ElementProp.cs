/// <summary>
/// Settings read by the Element constructor; zero scaleX/Y/Z means unset, so the uniform scale,
/// default 1, applies.
/// </summary>
public class ElementProp {
	public SpriteIndex sprite;

	public string asset = string.Empty;

	public string id = "Element";
	public float x;
	public float y;
	public float z;
	public float rotX;
	public float rotY;
	public float rotZ;
	public float scale = 1;

    public float scaleX;
    public float scaleY;
    public float scaleZ;

	public bool visible = true;
	public float alpha = 1;
}
