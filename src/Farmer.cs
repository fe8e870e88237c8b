namespace ZenneNo
{
    /// <summary>
    /// Names for the values of Farmer1's farmerState and farmerStatus.
    /// </summary>
    static class Farmer
    {
        /// <summary>
        /// farmerState: 0 idle, 1-4 plough that field, 5 the trip to the pump.
        /// </summary>
        public static class WorkerState
        {
            public const int doesnt_work = 0;
            public const int wantsToWorkField1 = 1;
            public const int wantsToWorkField2 = 2;
            public const int wantsToWorkField3 = 3;
            public const int wantsToWorkField4 = 4;
            public const int drainwater1 = 5;
        }

        /// <summary>
        /// farmerStatus: 1 is the outbound and working leg, where a new job starts.
        /// </summary>
        public static class Select
        {
            public const int notSelected = 1;
        }
    }
}
