/*
 * Declares three plain enums, holding application result codes, datagram command kinds and IP
 * status values, with no behavior of their own.
 */
using System.Collections.Generic;


using System.Net.Sockets;
using System.Windows.Forms;
using System.Timers;

namespace DRADAVAN
{
    public enum AppErrorCode
    {
        APP_OK,
        APP_Error_NoSearchKey_QRZ,
        APP_Error_NoURL,
        APP_Error_NoFilename,
        APP_Error_NoDocument,
        APP_Error_NoUserID_QRZ,
        APP_Error_NoPassword_QRZ,
        APP_Error_NoSessionKey_QRZ,
        APP_Error_CallsignNotFound_QRZ,
        APP_Error_Exception,
        APP_Error
    };

    /// <summary>
    /// Values follow declaration order from zero, so Login is 0 and None is 4, and reordering
    /// changes each member's number.
    /// </summary>
    public enum DataGramCommand { Login, Logout, Message, List, None };

    public enum IP_Status
    {
        IP_Inactive,
        IP_UDP_Active,
        IP_TCP_Active,
        IP_TCP_Connected,
        IP_TCP_UnableToConnect,
        IP_Error,
        IP_Unknown
    };

}
