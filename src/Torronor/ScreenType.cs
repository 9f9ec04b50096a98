/*
 * Layouts of the more-games screen: Landscape uses Item rows, Portrait ItemP rows.
 */
namespace Torronor {
    public enum ScreenType {
        Landscape,
        Portrait
    }
}
