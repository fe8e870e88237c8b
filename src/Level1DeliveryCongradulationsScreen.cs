namespace ZenneNo
{
    /// <summary>
    /// The delivery level's win pop-up, the victory pop-up of Level1: OK returns to the menu. The
    /// bonus level is open only while levels.txt holds 11, which OK writes again.
    /// </summary>
    class Level1DeliveryCongradulationsScreen : VictoryScreenLevel1
    {
    }
}
