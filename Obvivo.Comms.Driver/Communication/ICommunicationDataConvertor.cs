
namespace Obvivo.Comms.Driver.Communication
{
    /// <summary>
    /// Data convertor
    /// </summary>
    public interface ICommunicationDataConvertor
    {
        /// <summary>
        /// 8 data bit with even parity bit add
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        byte[] ConvertToEvenParityBytes(byte[] data);
        /// <summary>
        ///  7 normal bits
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        byte[] ConvertToSevenDataBitsBytes(byte[] data);
    }
}
