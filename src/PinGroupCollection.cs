/*
 * Ordered list of pin groups, using Collection's default equality for lookups.
 */
using System.Collections.ObjectModel;

namespace CYNOTEC.Controls
{
    public class PinGroupCollection : Collection<PinGroup>
    {
    }
}
