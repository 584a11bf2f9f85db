/// <summary>
/// Plain shared enums; the order of their values matters if they are stored as integers.
/// </summary>
public enum DataType
{
    Data,
    Cath
}

public enum MaterialType
{
    Renderer,
    Image
}

public enum PivotAxis
{
    Free,
    Y,
    Z
}

public enum UnregularButtonState
{
    Active,
    Inactive
}
