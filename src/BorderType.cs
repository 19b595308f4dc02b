/// <summary>
/// Border styles a channel offers; each enables different border properties.
/// </summary>
public enum BorderType
{
    None,
    Blurred,
    Beveled,
    Solid
}
