namespace ZenneNo
{
    /// <summary>
    /// The delivery level's win pop-up: OK returns to the menu and leaves levels.txt as it is.
    /// </summary>
    class Level1DeliveryCongradulationsScreen : VictoryScreenLevel1
    {
        public Level1DeliveryCongradulationsScreen()
        {
            savesProgress = false;
        }
    }
}
