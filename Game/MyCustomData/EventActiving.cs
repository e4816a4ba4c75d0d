using System;

namespace MyCustomData
{
    /// <summary>
    /// One game event as the server lists it: its state and the seconds left in that state (until
    /// it starts while incoming, until it ends while active), then the seconds it stays active.
    /// </summary>
    [Serializable]
    public class EventActiving
    {
        public TypeEventGame typeEvent;
        public StateEvenGame state;
        public double timeLeftEndEvent;
        public double timeActive;
    }
}
