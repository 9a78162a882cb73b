/// <summary>
/// Three custom event kinds numbered zero to two: bag, message, fight.
/// </summary>
public enum CustomEventType
{
    OpenBag = 0,
    LookAtMessage = 1,
    Fight = 2
}
