namespace Obvivo.Comms.Core.Drivers.ElgasII {
    public partial class ElgasIIDriver : IDeviceDriver {
    }
}
