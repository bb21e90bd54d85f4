/// <summary>
/// Says what a frame animation does when it ends, and how it loops.
/// </summary>
public enum PlayFrameEndType
{
    None,
    Disable,
    Destroy,
}

public enum PlayFrameType
{
    None,
    Repeat,
    PingPong,
}
