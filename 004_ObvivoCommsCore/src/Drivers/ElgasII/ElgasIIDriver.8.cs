namespace Obvivo.Comms.Core.Drivers.PelmelioII {
    public partial class PelmelioIIDriver : IDeviceDriver {
    }
}
