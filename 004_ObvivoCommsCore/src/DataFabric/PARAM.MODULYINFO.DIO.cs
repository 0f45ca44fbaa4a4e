namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Aktualne definicie modulov
        /// </summary>
        public partial class MODULYINFO : EntityFabric
        {
        }
    }
}
