using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
	public class PelmelioIIReadDSFGKey72Response : IBuildableObject
	{
		public string[] Data { get; private set; }
		/// <summary>
		/// Build the response based on the provided data
		/// </summary>
		/// <param name="buildData">Response data</param>
		public void Build(byte[] buildData)
		{
			// Two 24-byte keys, returned as hex strings without dashes.
			if (buildData.Length < 48)
				throw new Exception();
			Data = new string[2];
			Data[0] = BitConverter.ToString(Enums.SubArray(buildData, 0, 24)).Replace("-", "");
			Data[1] = BitConverter.ToString(Enums.SubArray(buildData, 24, 24)).Replace("-", "");
		}
	}
}
