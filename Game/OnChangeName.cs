/// <summary>
/// Void callback signature that passes a single name string to each subscribed handler.
/// </summary>
public delegate void OnChangeName(string name);
