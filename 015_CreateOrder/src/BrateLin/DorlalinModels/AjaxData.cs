/*
 * Response container with a data string, total count, string success flag, message and error code.
 */
namespace BrateLin.DorlalinModels
{
    public class AjaxData
    {
        public string Data { get; set; }
        public int Total { get; set; }
        public string Success { get; set; }
        public string Msg { get; set; }
        public int ErrorCode { get; set; }
    }
}
