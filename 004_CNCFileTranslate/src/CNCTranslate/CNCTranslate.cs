/*
 * Forwards the XML and CNC paths to DataHanderHelp with a fixed machine name and returns its
 * string result.
 */
using CNCFileTranslate.BLL;

namespace CNCTranslate
{
    public class CNCTranslate
    {
        public static string ToEnDePTPZest(string XMLpath, string CNCpath)
        {
            string machineName = "恩德PTP";
            return DataHanderHelp.CreateEnDePTPMachineCNCZest(XMLpath, CNCpath, machineName);
        }
    }
}
