/*
 * Stores the reply array as Data as it is, with no length or content check.
 */
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
	public class DSFGNative : IBuildableObject
	{
		public byte[] Data { get; private set; }

		public void Build(byte[] buildData)
		{
			Data = buildData;
		}
	}
}
