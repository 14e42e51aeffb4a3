namespace CYNOTEC.Controls
{
    /// <summary>
    /// The outer contact (shield) of an MMCX connector.
    /// </summary>
    public class MMCXOuterPin : RoundPin
    {
        public MMCXOuterPin(int pinIndex) : base(pinIndex, 36)
        {
        }
    }
}
