namespace ZenneNo
{
    /// <summary>
    /// The delivery level's welcome pop-up, shown once when the level starts; OK removes it and
    /// the level goes on.
    /// </summary>
    class DeliverWelcomeScreenLevel1 : DialogScreenLevel1
    {
        public DeliverWelcomeScreenLevel1()
        {
            dialogText = "MenuItems/deliveryWelcome";
        }
    }
}
