// Stand-in for ZdfFlatUI.ZMessageBox (a flat-styled message box): WPF's MessageBox with the icon the prompt type names.
using System.Windows;

namespace ZdfFlatUI
{
    /// <summary>The kind of prompt a ZMessageBox shows.</summary>
    public enum EnumPromptType
    {
        Info,
        Warn,
        Error,
        Success
    }

    public static class ZMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, EnumPromptType.Info);
        }

        public static MessageBoxResult Show(string messageBoxText, EnumPromptType type)
        {
            MessageBoxImage image = MessageBoxImage.Information;
            if (type == EnumPromptType.Warn) image = MessageBoxImage.Warning;
            else if (type == EnumPromptType.Error) image = MessageBoxImage.Error;
            return MessageBox.Show(messageBoxText, "", MessageBoxButton.OK, image);
        }
    }
}
