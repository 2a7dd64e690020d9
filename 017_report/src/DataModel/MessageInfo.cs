/*
 * Holds one state string, StandardState, which starts empty rather than null.
 */
namespace report.DataModel
{
	public class MessageInfo
	{
        private string standardState = "";

        public string StandardState
        {
            get { return standardState; }
            set { standardState = value; }
        }
		
	}
}
