namespace ZenneNo
{
    /// <summary>
    /// The cannon below the road: Enemy4Bonus_1's shot turned upward, so the shell rises to the
    /// road, explodes there and reports a hit on the tractor.
    /// </summary>
    class Enemy3Bonus_1 : Enemy4Bonus_1
    {
        public Enemy3Bonus_1()
        {
            missileSpeed = -6;
        }
    }
}
