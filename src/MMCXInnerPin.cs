namespace CYNOTEC.Controls
{
    /// <summary>
    /// The inner contact (signal) of an MMCX connector.
    /// </summary>
    public class MMCXInnerPin : RoundPin
    {
        public MMCXInnerPin(int pinIndex) : base(pinIndex, 16)
        {
        }
    }
}
