/*
 * Numeric protocol codes; the values are fixed and not consecutive.
 */
namespace Obvivo.Comms.Core.Protocols
{
    public enum CommunicationProtocolType
    {
        Elgas = 0,
        Modbus = 3,
        CTR = 12,
        ModbusIGD = 13,
        ModbusTCP = 14,
        M900 = 11,
        GazModem = 15,
    }
}
