namespace A
{
    /// <summary>
    /// Factory for the node pool; each call gives a new BJM.
    /// </summary>
    internal class AJM : NHM
    {
        public override OHM I()
        {
            return new BJM();
        }
    }
}
