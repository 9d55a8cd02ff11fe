/// <summary>
/// Two explicit values: SIN is 0 and COS is 1.
/// </summary>
public enum SIN_TYPE
    {
        SIN = 0,
        COS = 1
    }
