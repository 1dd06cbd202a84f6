using System;
using System.Collections;
using System.Windows.Forms;

namespace BelneVel.DseRdw
{
    /// <summary>
    /// Global structure
    /// </summary>
    public struct Global
    {
        /// <summary>
        /// true: Menu item Test shows all user control tools for dia. and rep.
        /// false: Menu item Test shows only the user control tools for diagnosis
        /// </summary>
        public static bool IsExpert = false;
    }

    /// <summary>
    /// Delegate to assign all user control instances to an ArrayList
    /// </summary>
    public delegate MyUserControl UCInstance( uint dseBaseAdr );
}
