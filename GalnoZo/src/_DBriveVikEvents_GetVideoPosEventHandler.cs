/*
 * Delegate that carries the control's unsigned position notification to handlers.
 */
using System.Runtime.InteropServices;

namespace GalnoZo
{
    [ComVisible(false)]
    public delegate void _DBriveVikEvents_GetVideoPosEventHandler(uint nPos);
}
