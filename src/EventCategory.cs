/// <summary>
/// Analytics event category; MoreGame is reported when a game row is clicked.
/// </summary>
public enum EventCategory {
    MoreGame
}
