/*
 * Declares two callback delegate types, one with no arguments and one taking a message string and
 * returning an int, plus an XML node text option enum.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using System.Timers;

namespace DRADAVAN
{
    public delegate void NotifyRoutine();
    public delegate int ReceiveRoutine(string theMessage);
    public enum XmlNodeTextOption
    {
        XNTO_FirstText,
        XNTO_AllText,
        XNTO_InnerText,
        XNTO_InnerXml,
        XNTO_FirstChildValue,
        XNTO_FirstChildInnerText,
        XNTO_FirstChildInnerXml,
        XNTO_Default
    };

}
