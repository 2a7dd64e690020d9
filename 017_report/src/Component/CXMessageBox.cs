namespace report.Component
{
    /// <summary>
    /// 消息框类型
    /// </summary>
    public enum BoxType
    {
        Error,
        Info,
        Warrning,
        Ask
    }

    /// <summary>
    /// 消息提示框. A plain class that opens MessageBoxWindow in ShowDialog, so code that only
    /// creates it (OrderReport, App) does not need the WPF assemblies until a box is shown.
    /// </summary>
    public class CXMessageBox
    {
        public BoxType Type { get; private set; }
        public string Message { get; private set; }

        public CXMessageBox(BoxType type, string message)
        {
            Type = type;
            Message = message;
        }

        /// <summary>
        /// Shows the box modally: true when the user confirms, false when an Ask box is cancelled or closed.
        /// </summary>
        public bool? ShowDialog()
        {
            return new MessageBoxWindow(Type, Message).ShowDialog();
        }
    }
}
