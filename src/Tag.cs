/// <summary>
/// Thirteen tags; None comes first, so a default Tag is None.
/// </summary>
public enum Tag
{
    None,
    Tomato,
    Cheese,
    Corn,
    Brocolli,
    Carrot,
    Pizza,
    Burger,
    Apple,
    Knife,
    Pot,
    Pan,
    Spatula,
}
