namespace scdesigner
{
    /// <summary>
    /// Holds an event list that is always empty; UpdateNode resets it.
    /// </summary>
    public class SCABBGateway
    {
        public SCEvent[] EventCollection = new SCEvent[0];

    
        public SCABBGateway()
        {
            this.UpdateNode();
        }
        public void UpdateNode()
        {
            EventCollection = new SCEvent[0];
        }
    }

}
