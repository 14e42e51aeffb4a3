namespace CYNOTEC.Controls
{
    /// <summary>
    /// Pins that take their values from the bits of one port.
    /// </summary>
    public class PinGroup
    {
        public PinGroup(string name, int port)
        {
            Name = name;
            Port = port;
        }

        public string Name { get; }
        public int Port { get; }
    }
}
