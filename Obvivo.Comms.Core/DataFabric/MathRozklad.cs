/*
 * Adds to a nested partial class a private three-value enum and a string array field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric {
    public unsafe partial class PARAM {

      public partial class MathRozklad {


        enum TYPSTAV { NEVYTVOREN, OPERACE, TRVALYVYSLEDEK };



            /// <summary>
            /// Starts as an empty array rather than null, so its Length is zero.
            /// </summary>
            private string[] ZnakyDelta = new string[] { };
      }

    }
}
