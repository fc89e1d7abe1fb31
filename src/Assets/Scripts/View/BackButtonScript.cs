/// <summary>
/// Adds no members; it behaves exactly as ButtonScript does.
/// </summary>
public class BackButtonScript : ButtonScript {
}
