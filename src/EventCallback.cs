/// <summary>
/// Parameterless void callback type, for handlers that need no event data.
/// </summary>
public delegate void EventCallback();
